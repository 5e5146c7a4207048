/*
 * Measures and draws a single legend header or footer text through its ChartText, on both the 2D
 * and the 3D device. MeasureItem sizes m_rcItem, and both render methods draw into that rectangle,
 * so measuring comes first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The header or the footer of a legend: one text drawn across the legend's width. An empty
	/// text takes no room.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class LegendText : LegendComponent
	{
		protected string m_sText;
		protected ChartText m_TextProps;

		public LegendText()
		{
			// m_sText starts as an empty string and never becomes null, so the Length checks below
			// are safe to make.
			m_sText = "";
			m_TextProps = new ChartText();
			// The text is drawn without a backplane unless the caller turns it back on.
			m_TextProps.Backplane.Visible = false;
		}

		[DefaultValue( "" )]
		[Category( "General" )]
		[Description( "The text of the legend header or footer." )]
		public string Text
		{
			get
			{
				return m_sText;
			}
			set
			{
				// A null value is stored as "", which keeps the text non-null.
				m_sText = ( value == null ) ? "" : value;
			}
		}

		[Category( "General" )]
		[Description( "The text properties of the legend header or footer." )]
		public ChartText TextProps
		{
			get
			{
				return m_TextProps;
			}
			set
			{
				m_TextProps = value;
			}
		}

		internal override void MeasureItem( GraphicsDeviceBase device )
		{
			// The base sizing runs first. An empty text leaves the rectangle exactly as the base
			// class set it.
			base.MeasureItem( device );

			if ( m_sText.Length == 0 )
				return;

			SizeF szText = m_TextProps.MeasureString( device, m_sText );
			// The size is rounded up so the box covers the whole measured text: 80.2 by 13.1
			// becomes 81 by 14.
			m_rcItem.Size = new Size( ( int )Math.Ceiling( szText.Width ), ( int )Math.Ceiling( szText.Height ) );
		}

		internal override void Render2D( GraphicsDeviceGDI device, Legend legend )
		{
			if ( m_sText.Length == 0 )
				return;

			m_TextProps.Render2D( device, ( RectangleF )m_rcItem, m_sText );
		}

		internal override void Render( GLDevice device, Legend legend )
		{
			if ( m_sText.Length == 0 )
				return;

			// The text is anchored at the middle of its band.
			Vector vecOrigin = new Vector( m_rcItem.Left + m_rcItem.Width / 2.0f, m_rcItem.Top + m_rcItem.Height / 2.0f, 0.001f );
			m_TextProps.Render( device, null, vecOrigin, m_sText );
		}
	}
}
