/*
 * Lets the user edit an AdvancedGradientFill visually. The gradient is rendered once into a square
 * bitmap, stretched over the area bounded by a horizontal and a vertical ruler, and each gradient
 * point gets a small square marker at its percent position. Pressing the mouse near a marker makes
 * that point active and starts a drag; each move then rewrites the point's X and Y, raises
 * GradientChanged and redraws with a rebuilt bitmap. A gradient must be assigned through
 * AdvancedGradientDescription before points are added, deleted or dragged; painting simply returns
 * while it is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <exclude/>
	[System.ComponentModel.ToolboxItem( false )]
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public class AGEditorUC : UserControl
	{
		/// <summary>
		/// Backing delegate for GradientChanged, raised when a point is picked in MouseDown or
		/// moved in MouseMove; AddPoint and DeletePoint do not raise it.
		/// </summary>
		private EventHandler m_GradientChanged;
		private System.ComponentModel.Container components = null;
		private Ruler nHorizontalRuler;
		private Ruler nVerticalRuler;
		/// <summary>
		/// Gradient rendered at m_nRenderSize square, reused by every paint until ClearCachedBitmap
		/// disposes it and sets it to null.
		/// </summary>
		private Bitmap m_CachedBitmap;

		/// <summary>
		/// True from a MouseDown that hits a point until the next MouseUp; the mouse is captured
		/// for that whole span.
		/// </summary>
		protected bool m_bDraggingPoint;
		/// <summary>
		/// Index into the gradient's Points; a value outside the list (for example -1 after the
		/// last point is deleted) means no active point, and ActivePoint then returns null.
		/// </summary>
		protected int m_nActivePointIndex;
		/// <summary>
		/// Half the side, in pixels, of each point marker; MouseDown also uses it to size its
		/// search radius in percent units.
		/// </summary>
		protected int m_nHotSpotArea;
		/// <summary>
		/// Side in pixels of the offscreen gradient bitmap, independent of the control size because
		/// DrawImage stretches it over the paint area.
		/// </summary>
		protected int m_nRenderSize;
		protected AdvancedGradientFill m_GradientDescription;

		public AGEditorUC()
		{
			InitializeComponent();

			nHorizontalRuler = new Ruler();
			nVerticalRuler = new Ruler();

			m_bDraggingPoint = false;

			m_nHotSpotArea = 3;
			m_nRenderSize = 128;

			// Both rulers span 0 to 100, the same percent range used for point X and Y.
			nHorizontalRuler.MinValue = 0;
			nHorizontalRuler.MaxValue = 100;
			nHorizontalRuler.Horz = true;
			nVerticalRuler.MinValue = 0;
			nVerticalRuler.MaxValue = 100;
			nVerticalRuler.Horz = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		public int ActivePointIndex
		{
			get { return m_nActivePointIndex; }
			set { m_nActivePointIndex = value; }
		}

		public AdvancedGradientPoint ActivePoint
		{
			get
			{
				if( m_nActivePointIndex >= 0 &&
					m_nActivePointIndex < m_GradientDescription.Points.Count )
				{
					return (AdvancedGradientPoint)m_GradientDescription.Points[m_nActivePointIndex];
				}
				return null;
			}
		}

		public AdvancedGradientFill AdvancedGradientDescription
		{
			get { return m_GradientDescription; }
			set { m_GradientDescription = value; }
		}

		public void AddPoint()
		{
			// The new point sits at the center (50, 50) and becomes the active point before the
			// preview is redrawn.
			m_GradientDescription.Points.Add( new AdvancedGradientPoint( Color.White, 50.0f, 50.0f, 0.0f, 50.0f,
													AGPointShape.ELLIPTIC ) );
			m_nActivePointIndex = m_GradientDescription.Points.Count - 1;
			UpdatePreview();
		}

		public void DeletePoint( int nIndex )
		{
			if( nIndex < 0 || nIndex >= m_GradientDescription.Points.Count )
			{
				return;
			}

			m_GradientDescription.Points.RemoveAt( nIndex );

			// Keeps the active index on the same point when an earlier one is removed; removing
			// the active point itself selects the one before it. Example: active 3, delete 1,
			// active becomes 2.
			if( m_nActivePointIndex >= nIndex )
			{
				m_nActivePointIndex--;
			}
			// Deleting index 0 while it is active drops the index to -1, so it wraps to the last
			// point; with an empty list it stays -1.
			if( m_nActivePointIndex < 0 )
			{
				m_nActivePointIndex = m_GradientDescription.Points.Count - 1;
			}
			UpdatePreview();
		}

		#region Events
		public event EventHandler GradientChanged
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscribers
			// do not lose updates to the delegate.
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add { m_GradientChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(
				 System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove { m_GradientChanged -= value; }
		}

		protected void OnGradientChanged()
		{
			if( m_GradientChanged != null ) m_GradientChanged( this, new EventArgs() );
		}
		#endregion

		public void UpdatePreview()
		{
			ClearCachedBitmap();
			// Repaints at once through a window Graphics instead of invalidating, so the cleared
			// bitmap is rebuilt immediately.
			OnPaint( null );
		}

		protected void ClearCachedBitmap()
		{
			if( m_CachedBitmap != null )
			{
				m_CachedBitmap.Dispose();
				m_CachedBitmap = null;
			}
		}

		protected void OnPaint( Graphics graphics )
		{
			if( m_GradientDescription == null )
			{
				return;
			}

			Graphics grfx;
			if( graphics == null )
			{
				// A null argument means the call came from code rather than the Paint event; the
				// Graphics created here is disposed at the end, while one passed in is left to its
				// owner.
				grfx = Graphics.FromHwnd( this.Handle );
			}
			else
			{
				grfx = graphics;
			}

			if( m_CachedBitmap == null )
			{
				m_CachedBitmap = m_GradientDescription.GetBitmap( new Size( m_nRenderSize, m_nRenderSize ),
																  System.Drawing.Imaging.PixelFormat.Format32bppArgb );
			}

			// Stretches the whole m_nRenderSize square onto the paint area, so the gradient
			// preview scales with the control.
			grfx.DrawImage( m_CachedBitmap, GetPaintArea(),
							0, 0, m_nRenderSize, m_nRenderSize, GraphicsUnit.Pixel );

			for( int i = 0; i < m_GradientDescription.Points.Count; i++ )
			{
				AdvancedGradientPoint agp = (AdvancedGradientPoint)m_GradientDescription.Points[i];
				// X and Y are truncated to whole percents before being mapped to pixels.
				Point ptMid = GetPaintPoint( new Point( (int)( agp.X ), (int)( agp.Y ) ) );
				Color trackColor = GetTrackColorFromPoint( m_GradientDescription.BackgroundColor, agp );

				Pen pen = new Pen( trackColor, 1.0f );
				pen.ResetTransform();
				grfx.DrawRectangle( pen, ptMid.X - m_nHotSpotArea, ptMid.Y - m_nHotSpotArea,
									m_nHotSpotArea * 2, m_nHotSpotArea * 2 );

				// The active point also gets a cross inside its square, one pixel short of each
				// edge.
				if( m_nActivePointIndex == i )
				{
					grfx.DrawLine( pen, ptMid.X, ptMid.Y - ( m_nHotSpotArea - 1 ),
									ptMid.X, ptMid.Y + ( m_nHotSpotArea - 1 ) );
					grfx.DrawLine( pen, ptMid.X - ( m_nHotSpotArea - 1 ), ptMid.Y,
									ptMid.X + ( m_nHotSpotArea - 1 ), ptMid.Y );
				}
				pen.Dispose();
			}

			nHorizontalRuler.OnPaint( grfx );
			nVerticalRuler.OnPaint( grfx );

			// Passing ControlDark as the light color and ControlLightLight as the dark one draws a
			// sunken border: dark on top and left, light on bottom and right.
			Draw3DFrame( grfx, new Rectangle( 0, 0, Width, Height ),
						 System.Drawing.SystemColors.ControlDark,
						 System.Drawing.SystemColors.ControlLightLight );

			if( graphics == null )
			{
				grfx.Dispose();
			}
		}

		protected Color GetTrackColorFromPoint( Color backgroundColor, AdvancedGradientPoint advancedGradientPoint )
		{
			double dLuminosity;

			// When a point's Intensity is under 5, contrast is judged against the background color
			// instead of the point's own color.
			if( advancedGradientPoint.Intensity < 5f )
			{
				dLuminosity = backgroundColor.R * backgroundColor.R + backgroundColor.G * backgroundColor.G
							   + backgroundColor.B * backgroundColor.B;
			}
			else
			{
				dLuminosity = advancedGradientPoint.Color.R * advancedGradientPoint.Color.R
							   + advancedGradientPoint.Color.G * advancedGradientPoint.Color.G
							   + advancedGradientPoint.Color.B * advancedGradientPoint.Color.B;
			}

			// The sum of squared channels is compared with 49152. White gives 3 × 255² = 195075,
			// so its marker is black; (100, 100, 100) gives 30000, so its marker is white.
			if( dLuminosity > 256.0 * 256.0 * 0.75 )
			{
				return Color.Black;
			}
			else
			{
				return Color.White;
			}
		}

		protected void Draw3DFrame( Graphics graphics, System.Drawing.Rectangle rect,
									Color colorLight, Color colorDark )
		{
			Pen pLight = new Pen( colorLight, 1 );
			Pen pDark = new Pen( colorDark, 1 );

			graphics.DrawLine( pLight, rect.Left, rect.Top, rect.Right - 1, rect.Top );
			graphics.DrawLine( pLight, rect.Left, rect.Top, rect.Left, rect.Bottom - 1 );
			graphics.DrawLine( pDark, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1 );
			graphics.DrawLine( pDark, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1 );

			pLight.Dispose();
			pDark.Dispose();
		}

		protected Rectangle GetPaintArea()
		{
			// The paint area takes its horizontal extent from the horizontal ruler and its
			// vertical extent from the vertical ruler.
			return new Rectangle( nHorizontalRuler.Position.Left, nVerticalRuler.Position.Top,
								  nHorizontalRuler.Position.Width, nVerticalRuler.Position.Height );
		}

		protected Point GetPaintPoint( Point ptPercentPoint )
		{
			System.Drawing.Rectangle paintArea = GetPaintArea();
			if( paintArea.Width == 0 || paintArea.Height == 0 )
			{
				return new Point( 0, 0 );
			}
			// Percent to pixel with rounding. With the default 288-pixel control the area is 276
			// wide from x = 11, so 50% gives 50 × 276 / 100 + 0.5 = 138.5, truncated to 138, drawn
			// at 149.
			int x = (int)( (float)ptPercentPoint.X * (float)paintArea.Width / 100f + 0.5f );
			int y = (int)( (float)ptPercentPoint.Y * (float)paintArea.Height / 100f + 0.5f );

			return new Point( paintArea.Left + x, paintArea.Top + y );
		}

		protected Point GetPercentPoint( Point ptMouse )
		{
			System.Drawing.Rectangle paintArea = GetPaintArea();
			if( paintArea.Width == 0 || paintArea.Height == 0 )
			{
				return new Point( 0, 0 );
			}

			ptMouse.X = ptMouse.X - paintArea.Left;
			ptMouse.Y = ptMouse.Y - paintArea.Top;

			// Integer division truncates toward zero and the result is then clamped to 0–100.
			// Example: mouse x 149 gives 138 × 100 / 276 = 50; a point left of the area clamps to
			// 0.
			int x = ptMouse.X * 100 / paintArea.Width;
			int y = ptMouse.Y * 100 / paintArea.Height;

			if( x < 0 )
			{
				x = 0;
			}
			if( x > 100 )
			{
				x = 100;
			}
			if( y < 0 )
			{
				y = 0;
			}
			if( y > 100 )
			{
				y = 100;
			}

			return new Point( x, y );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "AGEditorUC";
			this.Size = new System.Drawing.Size( 288, 288 );
			this.Load += new System.EventHandler( this.AGEditorUC_Load );
			this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.AGEditorUC_MouseUp );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.AGEditorUC_Paint );
			this.MouseEnter += new System.EventHandler( this.AGEditorUC_MouseEnter );
			this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.AGEditorUC_MouseMove );
			this.MouseLeave += new System.EventHandler( this.AGEditorUC_MouseLeave );
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.AGEditorUC_MouseDown );
			this.ResumeLayout( false );
		}

		private void AGEditorUC_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			System.Drawing.Rectangle paintArea = GetPaintArea();
			System.Drawing.Point pointMouse = GetPercentPoint( new Point( e.X, e.Y ) );

			//we check if the mouse is inside the hot spot of any of the points.
			m_bDraggingPoint = false;
			AdvancedGradientPoint pt;
			Rectangle rectHotspot;
			// The search grows a square around the mouse in percent units. With the defaults the
			// radius limit is 3 × 128 / 100 + 1 = 4, so rings of half-size 0 through 4 are tried
			// and the nearest ring that holds a point wins.
			for( int nMaxSize = m_nHotSpotArea * m_nRenderSize / 100 + 1, i = 0; i <= nMaxSize; i++ )
			{
				// Contains excludes the right and bottom edges, so the size-0 square at i = 0
				// matches nothing and each ring covers percents from mouse − i to mouse + i − 1.
				rectHotspot = new Rectangle( pointMouse.X - i, pointMouse.Y - i, i * 2, i * 2 );
				for( int j = 0; j < m_GradientDescription.Points.Count; j++ )
				{
					pt = (AdvancedGradientPoint)m_GradientDescription.Points[j];
					//if we encounter 2 points within 1 pixel
					//we advantage the earlier points because they are before in the order.
					if( rectHotspot.Contains( new Point( (int)pt.X, (int)pt.Y ) ) )
					{
						// Setting i to the limit makes the outer loop's increment end it after the
						// inner break, so the first match in list order within the smallest ring
						// stays selected.
						i = nMaxSize;	//to break the upper for loop
						m_nActivePointIndex = j;

						m_bDraggingPoint = true;
						Capture = true;
						// Repaints first so the new active marker shows before GradientChanged
						// handlers run.
						OnPaint( null );
						OnGradientChanged();

						break;
					}
				}
			}
		}

		private void AGEditorUC_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Ruler tracking positions are relative to each ruler's own origin, not to the
			// control.
			int nX = e.X - nHorizontalRuler.Position.Left;
			int nY = e.Y - nVerticalRuler.Position.Top;
			nHorizontalRuler.SetMouseTrack( nX );
			nVerticalRuler.SetMouseTrack( nY );

			if( m_bDraggingPoint )
			{
				Point ptPoint = GetPercentPoint( new Point( e.X, e.Y ) );

				( (AdvancedGradientPoint)m_GradientDescription.Points[m_nActivePointIndex] ).X = ptPoint.X;
				( (AdvancedGradientPoint)m_GradientDescription.Points[m_nActivePointIndex] ).Y = ptPoint.Y;

				OnGradientChanged();
				UpdatePreview();
			}
			else
			{
				// Without a drag only the rulers are redrawn, to move their mouse tracking; the
				// gradient and markers are left as they are.
				Graphics grfx = Graphics.FromHwnd( this.Handle );
				nHorizontalRuler.OnPaint( grfx );
				nVerticalRuler.OnPaint( grfx );
				grfx.Dispose();
			}
		}

		private void AGEditorUC_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if( m_bDraggingPoint )
			{
				// Capture is released only if MouseDown had taken it.
				Capture = false;
			}
			m_bDraggingPoint = false;
		}

		private void AGEditorUC_MouseLeave( object sender, System.EventArgs e )
		{
		}

		private void AGEditorUC_MouseEnter( object sender, System.EventArgs e )
		{
		}

		private void AGEditorUC_Load( object sender, System.EventArgs e )
		{
			int nMargin = 1;

			// Lays out the rulers with a 1-pixel margin and 10-pixel thickness. For the default
			// 288-pixel size the horizontal ruler is (11, 1, 276, 10) and the vertical one is (1,
			// 11, 10, 276), which makes the paint area (11, 11, 276, 276).
			nHorizontalRuler.Position = new Rectangle( 10 + nMargin, nMargin,
												  ClientRectangle.Width - 10 - nMargin * 2, 10 );
			nVerticalRuler.Position = new Rectangle( nMargin, 10 + nMargin,
												10, ClientRectangle.Height - 10 - nMargin * 2 );
		}

		private void AGEditorUC_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			OnPaint( e.Graphics );
		}
	}
}
