/*
 * Base for selectable thumbnail panels. It holds a position, a border inset, a four-value
 * tracking/selection state and a redraw flag. PanelPaint fills with the control color, draws a
 * state-dependent background, then calls the virtual OnPanelPaintContents, and clears the redraw
 * flag. Changing PanelState or calling Invalidate sets the flag again. TogglePanelState and
 * UpgradedTrackState only compute a state, which callers assign through PanelState.
 */
using System;
using System.Drawing;

namespace Xceed.Chart.Standard
{
	internal class BasePanel
	{
		protected int m_nDistanceFromBorder;
		protected PanelState m_nPanelState;
		protected ImageSelector m_imageSelector;
		protected Rectangle m_Position;
		protected bool m_bNeedsRedraw;
		protected bool m_bEnableAlphaChannel;

		public BasePanel(ImageSelector imageSelector, int nDistanceFromBorder)
		{
			m_imageSelector = imageSelector;
			m_nDistanceFromBorder = nDistanceFromBorder;
			m_nPanelState = PanelState.psNormal;
			m_bNeedsRedraw = true;
		}

		/// <summary>
		/// Flips the selected part while keeping tracking on: Normal and Track give TrackSelected,
		/// Selected and TrackSelected give Track. The current state is not changed.
		/// </summary>
		public PanelState TogglePanelState()
		{
			if (m_nPanelState == PanelState.psNormal)
				return PanelState.psTrackSelected;
			
			if (m_nPanelState == PanelState.psTrack)
					return PanelState.psTrackSelected;
				
			if (m_nPanelState == PanelState.psSelected)
				return PanelState.psTrack;

			if (m_nPanelState == PanelState.psTrackSelected)
				return PanelState.psTrack;

			return m_nPanelState;						
		}

		/// <summary>
		/// Adds tracking: Normal gives Track and Selected gives TrackSelected. Any state that
		/// already tracks is returned as is.
		/// </summary>
		public PanelState UpgradedTrackState()
		{
			if (m_nPanelState == PanelState.psNormal)
				return PanelState.psTrack;
			
			if (m_nPanelState == PanelState.psSelected)
				return PanelState.psTrackSelected;

			return m_nPanelState;
		}

		public bool IsPointInPanel(Point pt)
		{
			return m_Position.Contains(pt);
		}

		public virtual void OnPanelPaintContents(Graphics graphics)
		{}

		public virtual void PanelPaint(Graphics graphicsTarget)
		{
			SolidBrush backgroundBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
			// Drawing uses panel-local coordinates: the origin is 0,0 and Position only supplies
			// the size.
			graphicsTarget.FillRectangle(backgroundBrush, 0, 0, m_Position.Width, m_Position.Height);

			PaintBackground(graphicsTarget);
			OnPanelPaintContents(graphicsTarget);

			m_bNeedsRedraw = false;
		}

		public bool EnableAlphaChannel
		{
			get
			{
				return m_bEnableAlphaChannel;
			}
			set
			{
				m_bEnableAlphaChannel = value;
			}
		}

		public int DistanceFromBorder
		{
			get
			{
				return m_nDistanceFromBorder;
			}
			set
			{
				m_nDistanceFromBorder = value;
			}
		}

		public bool NeedsRedraw
		{
			get
			{
				return m_bNeedsRedraw;
			}
		}

		public Rectangle Position
		{
			get
			{
				return m_Position;
			}
			set
			{
				m_Position = value;
			}
		}

		public Rectangle InflatedPosition
		{
			get
			{
				// One pixel larger on every side; for example (10,10,50,50) becomes (9,9,52,52).
				return new Rectangle(m_Position.Left - 1, m_Position.Top - 1, m_Position.Width + 2, m_Position.Height + 2);
			}
		}

		public virtual void SetAlpha(int nAlpha)
		{}

		public PanelState PanelState
		{
			get
			{
				return m_nPanelState;
			}
			set
			{
				// Invalidate runs only on a real change, so assigning the same state does not
				// force a repaint.
				PanelState oldState = m_nPanelState;

				m_nPanelState = value;

				if (oldState != value)
					Invalidate();
			}
		}

		protected void Draw3DFrame(Graphics graphics, Rectangle rect, Color colorLight, Color colorDark)
		{
			Pen lightPen = new Pen(colorLight, 1);
			Pen darkPen = new Pen(colorDark, 1);

			// Top and left edges get the first color, right and bottom the second; Right and
			// Bottom are exclusive, hence the -1. Callers swap the colors to invert which edges
			// are light.
			graphics.DrawLine(lightPen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
			graphics.DrawLine(lightPen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
			graphics.DrawLine(darkPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
			graphics.DrawLine(darkPen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);

			lightPen.Dispose();
			darkPen.Dispose();
		}

		protected TextureBrush InitSelectBackgroundBrush(Color color1, Color color2)
		{
			// Builds an 8x8 checkerboard in which colors alternate per pixel and each row is
			// shifted by one; the brush tiles it over the area it fills.
			Bitmap bitmapTmp = new Bitmap(8, 8, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			int j, i;

			for (j = 0; j < 8; j++)
			{
				for (i = 0; i < 8; i += 2)
				{
					if (j % 2 == 0)
					{
						bitmapTmp.SetPixel(i, j, color1);
						bitmapTmp.SetPixel(i + 1, j, color2);
					}
					else
					{	
						bitmapTmp.SetPixel(i, j, color2);
						bitmapTmp.SetPixel(i + 1, j, color1);
					}
				}
			}

			TextureBrush tmpBrush = new TextureBrush(bitmapTmp);
			bitmapTmp.Dispose();

			return tmpBrush;
		}

		protected Rectangle GetPaintRectangle()
		{
			// Insets by the distance on every side, with one more pixel off the size because
			// DrawRectangle covers Width+1 pixels. For example, width 60 and distance 4 give x=4
			// and width 51, so the outline ends at column 55.
			return new Rectangle(m_nDistanceFromBorder, m_nDistanceFromBorder, m_Position.Width - m_nDistanceFromBorder * 2 - 1, m_Position.Height - m_nDistanceFromBorder * 2 - 1);
		}

		protected void PaintBackground(Graphics graphics)
		{
			Rectangle rect = new Rectangle(0, 0, m_Position.Width, m_Position.Height);

			// Normal adds nothing over the plain control fill. Selected draws the checkerboard,
			// and Track draws a frame lit at top-left. Selected and TrackSelected both draw a
			// frame that is dark at top-left; TrackSelected uses a solid control fill instead of
			// the checkerboard.
			switch (m_nPanelState)
			{
				case PanelState.psNormal:
					break;
				case PanelState.psSelected:
					TextureBrush brush = InitSelectBackgroundBrush(Color.FromKnownColor(KnownColor.Control), Color.FromKnownColor(KnownColor.ControlLightLight));
					graphics.FillRectangle(brush, rect);
						
					Draw3DFrame(graphics, rect, Color.FromKnownColor(KnownColor.ControlDark), Color.FromKnownColor(KnownColor.ControlLightLight));

					brush.Dispose();
					break;
				case PanelState.psTrack:
					Draw3DFrame(graphics, rect, Color.FromKnownColor(KnownColor.ControlLightLight), Color.FromKnownColor(KnownColor.ControlDark));
					break;
				case PanelState.psTrackSelected:
					SolidBrush brushTrackXorSelected = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
					graphics.FillRectangle(brushTrackXorSelected, rect);

					Draw3DFrame(graphics, rect, Color.FromKnownColor(KnownColor.ControlDark), Color.FromKnownColor(KnownColor.ControlLightLight));

					brushTrackXorSelected.Dispose();
					break;
			}
		}

		public void Invalidate()
		{
			m_bNeedsRedraw = true;
		}

		public virtual void Clear()
		{}

		public virtual object Clone()
		{
			// This is a shallow copy; derived panels override it to copy what they own.
			return this.MemberwiseClone();
		}
	}
}
