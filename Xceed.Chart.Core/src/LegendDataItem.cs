using System;
using System.Collections;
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
	/// One entry of a legend: a mark of the given shape, border and fill, followed by a text.
	/// Series add these to automatic legends; manual legends hold the ones put in their data.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class LegendDataItem : ICloneable
	{
		protected string m_sText;
		internal LegendMarkShape m_MarkShape;
		internal LineProperties m_MarkLineProps;
		internal FillEffect m_MarkFillEffect;

		/// <summary>
		/// The cell of the item in the legend grid, set by LegendData.MeasureItem.
		/// </summary>
		[NonSerialized]
		internal Rectangle m_rcItem;

		public LegendDataItem()
			: this( "", LegendMarkShape.Rectangle, new LineProperties(), new FillEffect() )
		{
		}

		public LegendDataItem( LegendMarkShape markShape )
			: this( "", markShape, new LineProperties(), new FillEffect() )
		{
		}

		/// <summary>
		/// The border and fill are kept by reference, so an item added by a series shows the
		/// series' current appearance.
		/// </summary>
		public LegendDataItem( string sText, LegendMarkShape markShape, LineProperties markLineProps, FillEffect markFillEffect )
		{
			m_sText = ( sText == null ) ? "" : sText;
			m_MarkShape = markShape;
			m_MarkLineProps = markLineProps;
			m_MarkFillEffect = markFillEffect;
		}

		public object Clone()
		{
			ReflectorReplicator r = new ReflectorReplicator();
			return r.Replicate( this );
		}

		[Category( "General" )]
		[Description( "The text of the legend item." )]
		public string Text
		{
			get
			{
				return m_sText;
			}
			set
			{
				m_sText = ( value == null ) ? "" : value;
			}
		}

		internal Rectangle ItemRectangle
		{
			get
			{
				return m_rcItem;
			}
			set
			{
				m_rcItem = value;
			}
		}

		/// <summary>
		/// The room the item needs: the mark, the text offset and the text side by side, inflated
		/// on each side by the data's cell inflate. Scale2DObjectProperties must have run.
		/// </summary>
		internal Size Measure( GraphicsDeviceBase device, LegendData data )
		{
			SizeF szText = data.TextProps.MeasureString( device, m_sText );

			int nWidth = data.m_nScaledMarkSize + data.m_nScaledTextOffset + ( int )Math.Ceiling( szText.Width ) +
				2 * data.m_nScaledInflateCellWidth;
			int nHeight = Math.Max( data.m_nScaledMarkSize, ( int )Math.Ceiling( szText.Height ) ) +
				2 * data.m_nScaledInflateCellHeight;

			return new Size( nWidth, nHeight );
		}

		/// <summary>
		/// The mark sits at the left of the cell, centred vertically.
		/// </summary>
		private RectangleF GetMarkRectangle( LegendData data )
		{
			int nMarkSize = data.m_nScaledMarkSize;
			return new RectangleF( m_rcItem.Left + data.m_nScaledInflateCellWidth,
				m_rcItem.Top + ( m_rcItem.Height - nMarkSize ) / 2, nMarkSize, nMarkSize );
		}

		/// <summary>
		/// The text fills the rest of the cell after the mark and the text offset.
		/// </summary>
		private RectangleF GetTextRectangle( LegendData data )
		{
			int nLeft = m_rcItem.Left + data.m_nScaledInflateCellWidth + data.m_nScaledMarkSize + data.m_nScaledTextOffset;
			return new RectangleF( nLeft, m_rcItem.Top, m_rcItem.Right - data.m_nScaledInflateCellWidth - nLeft, m_rcItem.Height );
		}

		private Xceed.Chart.Graphics2D.Shapes.ShapeBase GetMarkPrimitive2D( GraphicsDeviceGDI device )
		{
			switch ( m_MarkShape )
			{
				case LegendMarkShape.Ellipse:
					return device.Ellipse;
				case LegendMarkShape.Triangle:
					return device.Triangle;
				case LegendMarkShape.InvertedTriangle:
					return device.InvertedTriangle;
				case LegendMarkShape.Cross:
					return device.Cross;
				case LegendMarkShape.DiagonalCross:
					return device.DiagonalCross;
				case LegendMarkShape.Pentagram:
					return device.Pentagram;
			}
			return device.Rectangle;
		}

		internal void Render2D( GraphicsDeviceGDI device, LegendData data )
		{
			Xceed.Chart.Graphics2D.Shapes.ShapeBase shape = GetMarkPrimitive2D( device );
			device.ActivateFillEffect( m_MarkFillEffect );
			device.ActivateLineProperties( m_MarkLineProps, 0 );
			shape.m_Rect = GetMarkRectangle( data );
			shape.Render();

			data.TextProps.Render2D( device, GetTextRectangle( data ), m_sText );
		}

		internal void Render( GLDevice device, LegendData data )
		{
			// The OpenGL path outlines the mark's square.
			RectangleF rcMark = GetMarkRectangle( data );
			GLLine line = device.Line;

			device.Activate2DLines( false );
			device.ActivateLineProperties( ( LinePropertiesBase )m_MarkLineProps );
			line.v1.z = 0f;
			line.v2.z = 0f;
			float[] arrX = new float[] { rcMark.Left, rcMark.Right, rcMark.Right, rcMark.Left, rcMark.Left };
			float[] arrY = new float[] { rcMark.Top, rcMark.Top, rcMark.Bottom, rcMark.Bottom, rcMark.Top };
			for ( int i = 0; i < 4; i++ )
			{
				line.v1.x = arrX[ i ];
				line.v1.y = arrY[ i ];
				line.v2.x = arrX[ i + 1 ];
				line.v2.y = arrY[ i + 1 ];
				line.RenderBorderSinglePass();
			}
			device.Deactivate2DLines();

			RectangleF rcText = GetTextRectangle( data );
			Vector vecOrigin = new Vector( rcText.Left, rcText.Top + rcText.Height / 2.0f, 0.001f );
			data.TextProps.Render( device, null, vecOrigin, m_sText );
		}
	}

	/// <summary>
	/// The items of a legend's data, in the order the grid shows them.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class LegendDataItemCollection : TypedArrayList
	{
		[NonSerialized]
		internal IRebindableParent m_Parent;

		public LegendDataItemCollection()
			: base( typeof( LegendDataItem ) )
		{
		}

		/// <summary>
		/// Adds the item and returns its index.
		/// </summary>
		public int AddEx( LegendDataItem item )
		{
			return Add( item );
		}

		/// <summary>
		/// Empties the list; automatic legends are refilled at the next paint.
		/// </summary>
		public void Reset()
		{
			Clear();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
		}
	}
}
