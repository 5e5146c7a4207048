using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The colour zones of a surface: entries of a value and a colour, kept in ascending order
	/// of value. Each pair of adjacent entries bounds one zone, which takes the colour of its
	/// lower entry.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class Palette
	{
		private ArrayList m_arrValues;
		private ArrayList m_arrColors;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public Palette()
		{
			m_arrValues = new ArrayList();
			m_arrColors = new ArrayList();
		}

		/// <summary>
		/// Adds an entry in value order; an entry of a value already there replaces its colour.
		/// </summary>
		public void Add( double dValue, Color color )
		{
			int nIndex = 0;
			while ( nIndex < m_arrValues.Count && (double)m_arrValues[nIndex] < dValue )
				nIndex++;

			if ( nIndex < m_arrValues.Count && (double)m_arrValues[nIndex] == dValue )
			{
				m_arrColors[nIndex] = color;
				return;
			}

			m_arrValues.Insert( nIndex, dValue );
			m_arrColors.Insert( nIndex, color );
		}

		public void Clear()
		{
			m_arrValues.Clear();
			m_arrColors.Clear();
		}

		public int Count
		{
			get { return m_arrValues.Count; }
		}

		public double ValueByIndex( int nIndex )
		{
			return (double)m_arrValues[nIndex];
		}

		public Color ColorByIndex( int nIndex )
		{
			return (Color)m_arrColors[nIndex];
		}
	}
}
