using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// A list whose items are all of one type: added values are converted to it, and a value that
	/// cannot be converted is refused with ArgumentException.
	/// </summary>
	[Serializable,
	Editor( typeof( TypedArrayListEditor ), typeof( UITypeEditor ) )]
	public class TypedArrayList : ArrayList
	{
		public Type m_Type;
		public string m_sName;

		public TypedArrayList( Type type )
			: this( String.Empty, type )
		{
		}

		public TypedArrayList( string sName, Type type )
		{
			m_sName = sName;
			m_Type = type;
		}

		public override object this[ int index ]
		{
			get
			{
				return base[ index ];
			}
			set
			{
				base[ index ] = ToItemType( value );
			}
		}

		public override int Add( object value )
		{
			return base.Add( ToItemType( value ) );
		}

		public override void Insert( int index, object value )
		{
			base.Insert( index, ToItemType( value ) );
		}

		public override void AddRange( ICollection c )
		{
			foreach ( object value in c )
			{
				Add( value );
			}
		}

		public override object Clone()
		{
			TypedArrayList copy = new TypedArrayList( m_sName, m_Type );
			copy.AddRange( this );
			return copy;
		}

		/// <summary>
		/// Index of the first item equal to nValue, or -1.
		/// </summary>
		public int FindInt( int nValue )
		{
			for ( int i = 0; i < Count; i++ )
			{
				if ( ( int )this[ i ] == nValue )
					return i;
			}
			return -1;
		}

		public double GetMinValueDbl()
		{
			double dMin = 0;
			for ( int i = 0; i < Count; i++ )
			{
				double dValue = CommonFunctions.ToDouble( this[ i ] );
				if ( i == 0 || dValue < dMin )
					dMin = dValue;
			}
			return dMin;
		}

		public double GetMaxValueDbl()
		{
			double dMax = 0;
			for ( int i = 0; i < Count; i++ )
			{
				double dValue = CommonFunctions.ToDouble( this[ i ] );
				if ( i == 0 || dValue > dMax )
					dMax = dValue;
			}
			return dMax;
		}

		private object ToItemType( object value )
		{
			// the editor form adds DBNull for a row left blank
			if ( value == null || value == DBNull.Value || m_Type.IsInstanceOfType( value ) )
				return value;
			try
			{
				if ( m_Type.IsEnum )
					return Enum.ToObject( m_Type, value );
				return Convert.ChangeType( value, m_Type );
			}
			catch ( Exception )
			{
				throw new ArgumentException( "The value cannot be converted to " + m_Type.Name );
			}
		}
	}
}
