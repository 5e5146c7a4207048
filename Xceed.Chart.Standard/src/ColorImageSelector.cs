/*
 * Provides a palette selector and the panel type it draws. ColorImageSelector fills the base
 * ImageSelector's panel list with one ColorPanel per entry of a fixed 48-colour table, then has
 * the base arrange them. SelectedColor reads and writes the choice through each panel's PanelState
 * and falls back to a stored default colour when no panel is selected. ColorPanel holds one
 * colour, paints it as a black-outlined filled square, and can have its alpha replaced.
 */
using System;
using System.Drawing;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Summary description for ColorImageSelector.
	/// </summary>
	internal class ColorImageSelector : ImageSelector
	{
		/// <summary>
		/// Init runs once the base constructor has finished, so the palette is built and arranged
		/// with the size, spacing and strategy passed in.
		/// </summary>
		public ColorImageSelector( System.Drawing.Size panelSize, System.Drawing.Size panelDistance, LayoutStrategy layoutStrategy
			) : base( panelSize, panelDistance, layoutStrategy )
		{
			Init();
		}

		/// <summary>
		/// Defaults are 22x22 panels, 2-pixel gaps both ways and horizontal overflow layout.
		/// </summary>
		public ColorImageSelector()
			: base( new System.Drawing.Size( 22, 22 ) , new System.Drawing.Size( 2, 2 ), LayoutStrategy.lsHorizontalOverflow )
		{
			Init();
		}

		/// <summary>
		/// The getter scans panels in order and returns the colour of the first one in psSelected
		/// or psTrackSelected state; if there is none, it returns m_DefaultColor, which Init sets
		/// to black.
		/// </summary>
		public System.Drawing.Color SelectedColor
		{
			get
			{
				for ( int i = 0; i < m_arrPanels.Count; ++i )
				{
					ColorPanel colorPanel = (ColorPanel)m_arrPanels[i];

					if ( colorPanel.PanelState == PanelState.psSelected || colorPanel.PanelState == PanelState.psTrackSelected )
						return colorPanel.Color;
				}

				return m_DefaultColor;
			}
			set
			{
				// Selection state is reset before the search, so the getter can fall through to
				// the stored default when no panel matches.
				ResetSelectedState( null );

				for ( int i = 0; i < m_arrPanels.Count; ++i )
				{
					ColorPanel colorPanel = (ColorPanel)m_arrPanels[i];

					// Compared through ToArgb because Color equality also compares names, so
					// Color.Black would not equal FromArgb(0, 0, 0). Alpha counts: after
					// SetAlpha(128), a (255, 0, 0) panel is ARGB (128, 255, 0, 0) and no longer
					// matches opaque red. The first matching panel wins.
					if ( colorPanel.Color.ToArgb() == value.ToArgb() )
					{
						colorPanel.PanelState = PanelState.psSelected;
						return;
					}
				}

				// Only a colour with no matching panel becomes the default; a matched colour
				// leaves m_DefaultColor unchanged.
				m_DefaultColor = value;
			}
		}

		/// <summary>
		/// Rebuilds the palette from scratch: it clears the panels, resets the default to black,
		/// adds one ColorPanel per table entry in table order with a border distance of 4, then
		/// re-lays them out, so a panel's index equals its table index.
		/// </summary>
		protected void Init()
		{
			m_arrPanels.Clear();
			m_DefaultColor = Color.Black;

			for ( int i = 0; i < s_Colors.Length; ++i )
			{
				ColorPanel colorPanel = new ColorPanel( this, s_Colors[i], 4 );
				m_arrPanels.Add( colorPanel );
			}

			RearrangePanels();
		}

		/// <summary>
		/// Returned by SelectedColor when no panel is selected; it holds the last colour that was
		/// set and had no matching panel.
		/// </summary>
		private System.Drawing.Color m_DefaultColor;

		/// <summary>
		/// Palette in display order; FromArgb with three components makes every entry fully opaque.
		/// </summary>
		private static Color[] s_Colors = 
		{
			Color.FromArgb(   255,   128,   128   ),
			Color.FromArgb(   255,   255,   128   ),
			Color.FromArgb(   128,   255,   128   ),
			Color.FromArgb(   0,    255,   128    ),
			Color.FromArgb(   128,   255,   255   ),
			Color.FromArgb(   0,   128,   255     ),
			Color.FromArgb(   255,   128,   192   ),
			Color.FromArgb(   255,   128,   255   ),
			Color.FromArgb(   255,   0  ,     0   ),
			Color.FromArgb(   255,   255,   0     ),
			Color.FromArgb(   128,   255,   0     ),
			Color.FromArgb(   0,   255,   64      ),
			Color.FromArgb(   0  ,   255,   255   ),
			Color.FromArgb(   0,   128,   192     ),
			Color.FromArgb(   128,   128,   192   ),
			Color.FromArgb(   255,   0  ,   255   ),
			Color.FromArgb(   128,   64,   64     ),
			Color.FromArgb(   255,   128,  64     ),
			Color.FromArgb(   0,   255,   0       ),
			Color.FromArgb(   0,   128,   128     ),
			Color.FromArgb(   0,   64,    128     ),
			Color.FromArgb(   128,  128,  255     ),
			Color.FromArgb(   128  ,   0  ,   64  ),
			Color.FromArgb(   255,   0  ,   128   ),
			Color.FromArgb(   128,   0   ,    0   ),
			Color.FromArgb(   255,   128,   0     ),
			Color.FromArgb(   0  ,   128,   0     ),
			Color.FromArgb(   0  ,     128,  64   ),
			Color.FromArgb(   0  ,   0  ,   255   ),
			Color.FromArgb(   0  ,   0  ,   160   ),
			Color.FromArgb(   128,   0  ,   128   ),
			Color.FromArgb(   128,   0  ,   255   ),
			Color.FromArgb(   64 ,   0  ,   0     ),
			Color.FromArgb(   128,   64 ,   0     ),
			Color.FromArgb(   0  ,    64,   0     ),
			Color.FromArgb(   0  ,   64 ,   64    ),
			Color.FromArgb(   0  ,   0  ,   128   ),
			Color.FromArgb(   0  ,   0  ,   64    ),
			Color.FromArgb(   64 ,   0  ,   64    ),
			Color.FromArgb(   64 ,   0  ,   128   ),
			Color.FromArgb(   0  ,   0   ,   0    ),
			Color.FromArgb(   128,   128,    0    ),
			Color.FromArgb(   128  ,   128,  64   ),
			Color.FromArgb(   128,   128,  128    ),
			Color.FromArgb(   64  ,   128,  128   ),
			Color.FromArgb(   192,   192, 192     ),
			Color.FromArgb(   64   ,    0 ,   64  ),
			Color.FromArgb(   255,   255, 255     )
		};

	}

	/// <summary>
	/// Summary description for ColorPanel.
	/// </summary>
	internal class ColorPanel : BasePanel
	{
		public ColorPanel( ImageSelector imageSelector, Color color, int nDistanceFromBorder
			) : base( imageSelector, nDistanceFromBorder )
		{
			m_Color = color;
		}

		public Color Color
		{
			get
			{
				return m_Color;
			}
		}

		/// <summary>
		/// With the alpha channel enabled, a gray and white trellis hatch is painted first so a
		/// translucent colour lets the pattern show through. Otherwise FromArgb(255, colour) forces
		/// the colour opaque while keeping its RGB. In both cases the fill gets a 1-pixel black
		/// outline, and the brushes and pen made here are disposed before the method returns.
		/// </summary>
		public override void OnPanelPaintContents( System.Drawing.Graphics graphics )
		{
			System.Drawing.Color color;

			if ( m_bEnableAlphaChannel )
				color = m_Color;
			else
				color = System.Drawing.Color.FromArgb( 255, m_Color );

			System.Drawing.Rectangle paintRectangle = GetPaintRectangle();

			if ( m_bEnableAlphaChannel )
			{
				System.Drawing.Drawing2D.HatchBrush hatchBrush
					= new System.Drawing.Drawing2D.HatchBrush( System.Drawing.Drawing2D.HatchStyle.Trellis,
						System.Drawing.Color.Gray,
						System.Drawing.Color.White
						);

				graphics.FillRectangle( hatchBrush, paintRectangle );
				hatchBrush.Dispose();

				color = m_Color;
			}
			else
				color = System.Drawing.Color.FromArgb( 255, m_Color );

			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush( color );
			System.Drawing.Pen pen = new System.Drawing.Pen( System.Drawing.Color.Black, 1.0F );

			graphics.FillRectangle( brush, paintRectangle );
			graphics.DrawRectangle( pen, paintRectangle );

			pen.Dispose();
			brush.Dispose();
		}

		#region ICloneable members

		/// <summary>
		/// A shallow copy; Color is a struct, so SetAlpha on the clone does not change the
		/// original's colour.
		/// </summary>
		public override object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion ICloneable members

		/// <summary>
		/// Keeps RGB and replaces alpha; for example, SetAlpha(64) on (0, 0, 255) gives ARGB (64,
		/// 0, 0, 255). Values outside 0 to 255 make FromArgb throw.
		/// </summary>
		public override void SetAlpha( int nAlpha )
		{
			m_Color = System.Drawing.Color.FromArgb( nAlpha, m_Color );
		}

		#region instance variables

		protected Color m_Color;

		#endregion instance variables
	}
}
