/*
 * Draws a dropdown-style button whose right edge carries either a small down arrow or three dots,
 * separated from the rest of the face by an etched divider. The constructor wires the control's
 * own mouse, paint and click events to virtual handlers. The mouse handlers only invalidate, so
 * every hover change or release goes through OnPaint again. OnPaint and GetDrawRectangle share
 * m_nBorderDistance and m_nArrowWidth, so the glyph strip and the framed area stay next to each
 * other.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
  [EditorBrowsable( EditorBrowsableState.Never ), ToolboxItem(false)]
  public class BaseOwnerDrawButton : System.Windows.Forms.Button
  {
    /// <summary>
    /// Inset in pixels from every client edge, used both for the framed rectangle and for the top
    /// and bottom ends of the divider.
    /// </summary>
    protected int m_nBorderDistance;
    /// <summary>
    /// Width of the strip on the right reserved for the glyph and divider; all glyph x positions
    /// are offsets from ClientRectangle.Width minus this value.
    /// </summary>
    protected int m_nArrowWidth;

    protected bool m_bDrawImageBoundRect;
    
    protected ButtonImageType m_nButtonImageType;

    public BaseOwnerDrawButton()
    {
      this.MouseEnter += new System.EventHandler(OnMouseEnter);
      this.MouseLeave += new System.EventHandler(OnMouseLeave);
      this.MouseUp += new MouseEventHandler(OnMouseUp);
      this.Paint += new PaintEventHandler(OnPaint);
      this.Click += new EventHandler( OnClick );
      // don't draw the text
      this.Text = "";

      // Arrow width follows from this value, so it must be set before m_nArrowWidth is computed
      // below.
      m_nBorderDistance = 5;
      m_nButtonImageType = ButtonImageType.Arrow;
      m_bDrawImageBoundRect = true;

      // With the default inset of 5 this gives a 16 pixel glyph strip.
      m_nArrowWidth = m_nBorderDistance + 11;
    }
 
    #region Public Properties

    public bool DrawImageBoundRect
    {
      get
      {
        return m_bDrawImageBoundRect;
      }
      set
      {
        m_bDrawImageBoundRect = value;
      }
    }
    
    public ButtonImageType ButtonImageType
    {
      get
      {
        return m_nButtonImageType;
      }
      set
      {
        m_nButtonImageType = value;
      }
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Hover, leave and release each force a repaint so the overlay is drawn again on the newly
    /// painted button face.
    /// </summary>
    protected virtual void OnMouseEnter( object sender, EventArgs e )
    {
      this.Invalidate();
    }

    protected virtual void OnMouseLeave( object sender, EventArgs e )
    {
      this.Invalidate();
    }

    protected virtual void OnMouseUp( object sender, MouseEventArgs e )
    {
      this.Invalidate();
    }

    /// <summary>
    /// Draws the optional frame, then the chosen glyph. Worked example for a 100x24 client area and
    /// an arrow width of 16: the arrow rows run from x 88 to 92 at y 11, then from 89 to 91 at y
    /// 12, then x 90 at y 12 to 13. The dark divider is at x 85 and the light one at x 86, both
    /// from y 5 to 18.
    /// </summary>
    protected virtual void OnPaint( object sender, PaintEventArgs e )
    {
      Rectangle rcClient = this.ClientRectangle;
      Graphics g = e.Graphics;
      // The frame ends one pixel left of the divider and leaves the glyph strip clear.
      Rectangle rcDraw = GetDrawRectangle();
					
      // draw image bound draw rect
      Pen pn = new System.Drawing.Pen( Color.Black );

      if ( m_bDrawImageBoundRect )
        g.DrawRectangle( pn, rcDraw );

      pn.Dispose();

	    // With None no glyph or divider is drawn, but GetDrawRectangle then widens the frame
	    // across the whole width.
	    switch ( m_nButtonImageType )
      {
        case ButtonImageType.Arrow:
          // draw the arrow
          // draw the symbol
          if ( this.Enabled )
            pn = new System.Drawing.Pen( Color.Black );
          else
            pn = new System.Drawing.Pen( Color.FromKnownColor( KnownColor.ControlDark ) );

          // Three ever-shorter horizontal rows of 5, 3 and 1 pixels (the last a short vertical
          // tick) build a downward pointing triangle centred vertically.
          Point p1 = new Point( rcClient.Width - m_nArrowWidth + 4, rcClient.Height/2 - 1 );
          Point p2 = new Point( rcClient.Width - m_nArrowWidth + 8, rcClient.Height/2 - 1 );
          g.DrawLine( pn, p1, p2 );

          p1.X = rcClient.Width - m_nArrowWidth + 5;
          p1.Y = rcClient.Height/2;
          p2.X = rcClient.Width - m_nArrowWidth + 7;
          p2.Y = rcClient.Height/2;
          g.DrawLine( pn, p1, p2 );

          p1.X = rcClient.Width - m_nArrowWidth + 6;
          p1.Y = rcClient.Height/2;
          p2.X = rcClient.Width - m_nArrowWidth + 6;
          p2.Y = rcClient.Height/2 + 1;
          g.DrawLine( pn, p1, p2 );

          pn.Dispose();
			  
          // draw the divider
          pn = new System.Drawing.Pen( SystemColors.ControlDark );

          // A dark line followed by a light line one pixel to its right gives the divider an
          // etched look.
          p1.X = rcClient.Width - m_nArrowWidth + 1;
          p1.Y = m_nBorderDistance;
          p2.X = rcClient.Width - m_nArrowWidth + 1;
          p2.Y = rcClient.Height - m_nBorderDistance - 1;
          g.DrawLine( pn, p1, p2 );

          pn.Dispose();

          pn = new System.Drawing.Pen( SystemColors.ControlLightLight );
          p1.X = rcClient.Width - m_nArrowWidth + 2;
          p1.Y = m_nBorderDistance;
          p2.X = rcClient.Width - m_nArrowWidth + 2;
          p2.Y = rcClient.Height - m_nBorderDistance - 1;
          g.DrawLine( pn, p1, p2 );

          pn.Dispose(); 
          break;

         case ButtonImageType.Dots:
          // draw the dots
          // draw the symbol
          if ( this.Enabled )
            pn = new System.Drawing.Pen( Color.Black );
          else
            pn = new System.Drawing.Pen( Color.FromKnownColor( KnownColor.ControlDark ) );

          // For a 100x24 client area this gives x 84 and y 18, so the three dots sit at x 88, 90
          // and 92 on the bottom inset line, and the divider runs from y 5 down to that same line.
          int x = rcClient.Width - m_nArrowWidth;
          int y = rcClient.Height - m_nBorderDistance - 1;

          g.DrawEllipse( pn, x + 4, y, 1, 1 );
          g.DrawEllipse( pn, x + 6, y, 1, 1 );
          g.DrawEllipse( pn, x + 8, y, 1, 1 );

          pn.Dispose();
			  
          // draw the divider
          pn = new System.Drawing.Pen( SystemColors.ControlDark );

          p1 = new Point( x + 1, m_nBorderDistance );
          p2 = new Point( x + 1, y );

          g.DrawLine( pn, p1, p2 );

          pn.Dispose();

          pn = new System.Drawing.Pen( SystemColors.ControlLightLight );
          p1.X = x + 2;
          p1.Y = m_nBorderDistance;
          p2.X = x + 2;
          p2.Y = y;

          g.DrawLine( pn, p1, p2 );

          pn.Dispose();
  			  
          break;

        case ButtonImageType.None:
          break;
      }
    }

    /// <summary>
    /// Does nothing here; derived buttons can override it to react to clicks.
    /// </summary>
    protected virtual void OnClick( object sender, EventArgs e )
    {
    }
    #endregion

    #region Private Methods
	  private void InitializeComponent()
    {
    }
    #endregion

    #region Protected Utility Methods
    /// <summary>
    /// Returns the rectangle framed by OnPaint. For a 100x24 client area with an inset of 5 it is
    /// (5, 5, 78, 13) when a glyph is shown, because width 100 minus 5 minus 16 minus 1 is 78, and
    /// (5, 5, 89, 13) with None. The trailing minus 1 keeps the right and bottom pen strokes inside
    /// the client area.
    /// </summary>
    protected Rectangle GetDrawRectangle()
    {
      Rectangle rc;
      Rectangle rcClient = this.ClientRectangle;
      
      if ( m_nButtonImageType != ButtonImageType.None )
        rc = new Rectangle( rcClient.Left + m_nBorderDistance,
                         rcClient.Top + m_nBorderDistance,
                         rcClient.Width - m_nBorderDistance - m_nArrowWidth - 1,
                         rcClient.Height - m_nBorderDistance * 2 - 1 );
      else
        rc = new Rectangle( rcClient.Left + m_nBorderDistance,
                          rcClient.Top + m_nBorderDistance,
                          rcClient.Width - m_nBorderDistance * 2 - 1,
                          rcClient.Height - m_nBorderDistance * 2 - 1 );
      
      return rc;
    }
    #endregion
  }
}
