using System;
using System.Collections;
using System.ComponentModel;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// A list of chart objects that is itself a link in the parent chain: Add makes the list the
	/// parent of the new item, and rebinding the list rebinds its items.
	/// </summary>
	[Serializable]
	public class RebindableArrayList : ArrayList, IRebindable, IRebindableParent
	{
		protected Type m_Type;

		[NonSerialized]
		protected IRebindableParent m_Parent;

		public RebindableArrayList( Type type )
		{
			m_Type = type;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public IRebindableParent Parent
		{
			get
			{
				return m_Parent;
			}
			set
			{
				m_Parent = value;
			}
		}

		/// <summary>
		/// Adds the item and binds it to this list.
		/// </summary>
		public override int Add( object value )
		{
			int index = base.Add( value );
			if ( value is IRebindable )
				( ( IRebindable )value ).UpdateBackpointers( this );
			return index;
		}

		/// <summary>
		/// Adds the item as it is, for items that are bound later or already are.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void AddNoRebind( object value )
		{
			base.Add( value );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			foreach ( object item in this )
			{
				if ( item is IRebindable )
					( ( IRebindable )item ).UpdateBackpointers( this );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			foreach ( object item in this )
			{
				if ( item is IRebindable )
					( ( IRebindable )item ).ClearBackpointers();
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			foreach ( object item in this )
			{
				if ( item is IRebindable )
					( ( IRebindable )item ).CreateNonSerializedObjects();
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			return parentType.IsInstanceOfType( this ) || ( m_Parent != null && m_Parent.CanConvertTo( parentType ) );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return this;
			if ( m_Parent != null )
				return m_Parent.ConvertTo( parentType );
			return null;
		}
	}
}
