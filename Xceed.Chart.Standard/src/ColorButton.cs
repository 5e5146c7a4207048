/*
 * Draws a button filled with a color swatch and opens a ColorPopupWindow beneath it for picking a
 * color. Clicking toggles the popup: each time it pops up it is first seeded with the button's
 * current color. When the popup reports a change, the color is copied into the Color property,
 * which raises ColorChanged and repaints the button.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Xceed.Chart.UIControls;

namespace Xceed.Chart.Standard
{
	//**********************************************************
	/// <summary>
	/// ColorButton class
	/// </summary>
	[ToolboxItem(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ColorButton : BaseOwnerDrawButton
	{
		public event EventHandler ColorChanged;
		private Color m_Color;
        private ColorPopupWindow m_Window;

		//**************************************+**********
		public ColorButton()
		{
			// Transparent has white RGB values, so because OnPaint forces alpha to 255, the
			// default swatch paints as opaque white.
			m_Color = Color.FromKnownColor( KnownColor.Transparent );

            m_Window = new ColorPopupWindow();
            m_Window.ColorMode = ColorSelectMode.Standard;
            m_Window.ColorChanged += new EventHandler( Window_ColorChanged );
            m_Window.WindowPopup += new EventHandler( Window_WindowPopup );
		}
		//**********************************************************
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color Color
		{
			get { return m_Color; }
			set
			{
				// Assigning an equal color returns early, so neither ColorChanged nor a repaint
				// happens.
				if ( m_Color == value )
					return ;

				m_Color = value;

				OnColorChanged();
				Invalidate();
			}
		}
		//**************************************+**********
		protected override void OnPaint( object sender, PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle rect = GetDrawRectangle();

			// Alpha is forced to 255, so a translucent color still shows as a solid swatch.
			SolidBrush brush = new SolidBrush( Color.FromArgb( 255, m_Color ) );
			g.FillRectangle( brush, rect );
			brush.Dispose();

			base.OnPaint( sender, e );
		}
		//**************************************+**********
		protected override void OnClick( object sender, EventArgs e )
		{
            // hide/ send of the window, if visible
            if( m_Window.Visible )
            {
                // A second click closes a popup that is already open instead of opening it again.
                m_Window.HidePopupWindow();
            }
            else
            {
                // show the popup window in default mode
                Rectangle rect = this.RectangleToScreen( this.ClientRectangle );
                // The screen rectangle of the button is passed so the popup can position itself
                // relative to the button.
                m_Window.ShowPopupWindow( rect, this );
            }
		}
		//**************************************+***********
		protected void OnColorChanged()
		{
			if ( ColorChanged != null )
				ColorChanged( this, new EventArgs() );
		}
		//**************************************+**********
        private void Window_ColorChanged( object sender, EventArgs e )
        {
            // Goes through the property setter so the equality check, the event and the repaint
            // all apply.
            this.Color = m_Window.Color;
        }
		//**************************************+**********
        private void Window_WindowPopup( object sender, EventArgs e )
        {
            // Runs when the popup opens, so it starts from the button's current color rather than
            // its last selection.
            m_Window.InitColor( m_Color );
        }
		//**************************************+**********
	}
}
