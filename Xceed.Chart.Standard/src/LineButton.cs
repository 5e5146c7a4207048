/*
 * Owner-drawn button that previews a line style and lets the user change it. OnPaint draws the
 * color, width, 16-bit pattern and pattern factor fields as a band of dashed columns. A click
 * opens either the full line properties dialog or a drop-down selection form, depending on the
 * image type. An accepted change is written back, reported through LineChanged and repainted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class LineButton: BaseOwnerDrawButton
	{
		public event EventHandler LineChanged;
		protected Color m_cLineColor;
		protected int m_nLineWidth;
		protected int m_nLinePattern;
		protected int m_nLineFactor;
		protected LineImageType m_nLineImageType;
		
		public LineButton()
		{
			m_nLineImageType = LineImageType.litWidhts;
			m_cLineColor = Color.Black;
			m_nLinePattern = 0xFFF;
			m_nLineWidth = 1;
			m_nLineFactor = 1;
			m_bDrawImageBoundRect = false;
		}

		public Color LineColor
		{
			set
			{
				m_cLineColor = value;
				Invalidate();	
			}

			get
			{
				return m_cLineColor;
			}

		}

		public int LinePattern
		{
			set
			{
				m_nLinePattern = value;
				Invalidate();
			}

			get
			{
				return m_nLinePattern;
			}
		}

		public int LineWidth
		{
			set
			{
				m_nLineWidth = value;
				Invalidate();
			}

			get
			{
				return m_nLineWidth;
			}
		}

		public int LineFactor
		{
			set
			{
				m_nLineFactor = value;
				Invalidate();
			}

			get
			{
				return m_nLineFactor;
			}
		}

		public LineImageType LineImageType
		{
			set
			{
				m_nLineImageType = value;
			}
			get
			{
				return m_nLineImageType;
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LineProperties LineProperties
		{
			get
			{
				LineProperties lp = new LineProperties(m_nLineWidth, m_cLineColor, m_nLinePattern, m_nLineFactor);
				return lp;
			}
			set
			{
				m_cLineColor = value.Color;
				m_nLineWidth = value.Width;
				// Only the low 16 bits of pattern and factor are kept, which matches the 16
				// pattern bits that OnPaint tests.
				m_nLinePattern = (ushort)value.Pattern;
				m_nLineFactor = (ushort)value.Factor;
				OnLineChanged();
				Invalidate();
			}	
		}

		override protected void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle rectangle = GetDrawRectangle();

			// Centres a band LineWidth pixels tall: with Top 0, Bottom 46 and width 4, t is 21 and
			// b is 25.
			int t = (rectangle.Top + rectangle.Bottom-m_nLineWidth)/2;
			int k;
			int b = t+m_nLineWidth;
			Pen pen = new Pen(m_cLineColor,1);
			
			bool bOk;
			int nWidth=0;
			for( int x=rectangle.Left+2; x<rectangle.Right-2; x++ )
			{
				// Each pattern bit covers LineFactor consecutive columns, and the pattern repeats
				// every 16 bits. With factor 2 and pattern 0x00FF, columns 0 to 15 are drawn and
				// columns 16 to 31 are left blank. LineFactor must not be zero here, because it is
				// a divisor.
				k = nWidth/m_nLineFactor%16;
				bOk = ( (1 << k) & m_nLinePattern ) != 0;
				if( bOk )
					graphics.DrawLine( pen, x, t, x, b );
				nWidth++;
			}
			pen.Dispose();	
			
			base.OnPaint (sender, e);
		}

		override protected void OnClick(object sender, EventArgs e)
		{
			// Bottom-left corner of the button in screen coordinates, where the selection form is
			// placed.
			Point point = new Point(0, Height);
			point = PointToScreen( point );

			if( m_nLineImageType == LineImageType.litEditor )
			{
				LinePropertiesDialog dlg = new LinePropertiesDialog();
				dlg.LineProperties = LineProperties;
				if( dlg.ShowDialog() == DialogResult.OK )
				{
					LineProperties = dlg.LineProperties;
				}
			}
			else
			{
				LineSelectForm selectForm = new LineSelectForm( point, Size, m_cLineColor, m_nLinePattern, m_nLineWidth, m_nLineImageType );
				selectForm.ShowDialog();

				if( selectForm.DialogResult == DialogResult.OK )
				{
					// Only color, pattern and width come back from the selection form; the current
					// factor is kept.
					m_cLineColor = selectForm.LineColor;
					m_nLinePattern = selectForm.LinePattern;
					m_nLineWidth = selectForm.LineWidth;
					OnLineChanged();
					Invalidate();
				}
				selectForm.Dispose();
			}
		}

		protected void OnLineChanged()
		{
			if( LineChanged != null )
				LineChanged(this, new EventArgs());
		}

	}
}
