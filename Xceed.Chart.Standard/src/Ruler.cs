/*
 * Draws a ruler strip with tick marks into an off-screen bitmap and copies it onto a caller's
 * Graphics at Position. Callers set Position, MinValue, MaxValue and Horz, then call OnPaint.
 * SetMouseTrack stores a clamped pixel offset, which OnPaint draws as a line across the strip when
 * mouse tracking is on. Horizontal rulers put their ticks on the bottom edge, and vertical ones on
 * the right edge.
 */
namespace Xceed.Chart.Standard
{
	//************************************************************
	// Dummy component that provide attributes like in Word
	// for 2D editors.
	//************************************************************


	internal class Ruler
	{	
		// variables declaration
		protected int m_nMinorTickSize;
		protected int m_nMajorTickSize;
		protected int m_nMaxValue;
		protected int m_nMinValue;
		/// <summary>
		/// Pixel offset of the tracking line along the ruler's axis. SetMouseTrack keeps it between
		/// 0 and Width or Height.
		/// </summary>
		protected int m_nMouseTrack;

		protected bool m_bDrawMouseTrack;
		protected bool m_bNeedRepaintMouseTrack;
		protected bool m_bHorz;
		/// <summary>
		/// Destination rectangle on the target Graphics. Its size also sets the off-screen buffer's
		/// size, so both sides must be positive for the bitmap to be created.
		/// </summary>
		protected System.Drawing.Rectangle m_rcPosition;


		//************************************************************
		// Constructor
		//************************************************************
		public Ruler()
		{
			m_nMouseTrack = 0;
			m_bNeedRepaintMouseTrack = false;
			
			m_nMinorTickSize = 3;
			m_nMajorTickSize = 7;			
			m_bHorz = false;			
			m_bDrawMouseTrack = true;

			m_nMaxValue = 0;
			m_nMinValue = 100;

			m_nMouseTrack = 0;
		}

		//************************************************************
		// Properties
		//************************************************************
		public System.Drawing.Rectangle Position
		{
			set
			{
				m_rcPosition = value;
			}

			get
			{
				return m_rcPosition;
			}
		}

		public int MaxValue
		{
			set
			{
				m_nMaxValue = value;
			}

			get
			{
				return m_nMaxValue;
			}
		}

		public int MinValue
		{
			set
			{
				m_nMinValue = value;
			}

			get
			{
				return m_nMinValue;
			}
		}

		public bool Horz
		{
			set
			{
				m_bHorz = value;
			}

			get
			{
				return m_bHorz;
			}
		}

		//************************************************************
		// Misc functions
		//************************************************************
		public void OnPaint(System.Drawing.Graphics graphics)
		{	
			System.Drawing.Rectangle rc = new System.Drawing.Rectangle(0,0, m_rcPosition.Width, m_rcPosition.Height);	

			System.Drawing.Bitmap bmpBuffer = new System.Drawing.Bitmap(m_rcPosition.Width, m_rcPosition.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);			
			System.Drawing.Graphics pGraphicsBuffer = System.Drawing.Graphics.FromImage(bmpBuffer);			
			pGraphicsBuffer.FillRectangle(System.Drawing.Brushes.White, rc);
			int nStep=1;
			int nCount;
			// Grows the step by tens until the range holds at most one step. For a range of 100,
			// step 10 gives a count of 10, then step 100 gives 1 and the loop stops. A range of
			// zero or less stops at step 10.
			do
			{
				nStep = nStep * 10;
				nCount = (m_nMaxValue-m_nMinValue)/nStep;
			}
			while ( nCount> 1 );
			
			// Backs off one power of ten and halves it. For example, 100 becomes 10 and then 5, so
			// a range of 100 gets a tick every 5 units. A step of 10 becomes 0 here and is raised
			// to 1.
			nStep = nStep / 10;
			nStep = nStep / 2;
			if (nStep < 1)
				nStep = 1;

			if(m_bHorz)
			{
				int pos;
				// Pixels per value unit. With a width of 200 and a range of 100 this is 2, so
				// value 25 lands at pixel 50.
				float dStep =(float) rc.Width/(float)(m_nMaxValue-m_nMinValue);

				int i=0;
				// Ticks start at value 0 and stop before MaxValue, all rising from the bottom
				// edge. Every fifth tick (i = 0, 5, 10...) is drawn long and the rest short.
				for (int nValue=0; nValue<m_nMaxValue; nValue+=nStep )
				{
					pos = (int)(nValue*dStep);
					if((i%5)!=0)//Petite tick
						pGraphicsBuffer.DrawLine(System.Drawing.Pens.Black, pos, rc.Bottom, pos , rc.Bottom-m_nMinorTickSize );
					else
						pGraphicsBuffer.DrawLine(System.Drawing.Pens.Black, pos, rc.Bottom, pos , rc.Bottom-m_nMajorTickSize );
					i++;
				}

			}
			else
			{
				int pos;
				float dStep =(float) rc.Height/(float)(m_nMaxValue-m_nMinValue);

				int i=0;
				// Same layout as the horizontal branch, but the ticks extend left from the right
				// edge and positions run down from the top.
				for (int nValue=0; nValue<m_nMaxValue; nValue+=nStep )
				{
					pos = (int)(nValue*dStep);

					if((i%5)!=0)//Petite tick
						pGraphicsBuffer.DrawLine(System.Drawing.Pens.Black, rc.Right,pos,  rc.Right-m_nMinorTickSize , pos);
					else
						pGraphicsBuffer.DrawLine(System.Drawing.Pens.Black, rc.Right,pos,  rc.Right-m_nMajorTickSize , pos);
					i++;
				}
			}
			
			//draw the mouse track
			if(m_bDrawMouseTrack)
			{
				if(m_bHorz)
					pGraphicsBuffer.DrawLine (System.Drawing.Pens.Black, m_nMouseTrack ,rc.Top ,m_nMouseTrack ,rc.Bottom+1);
				else
					pGraphicsBuffer.DrawLine (System.Drawing.Pens.Black, rc.Left ,m_nMouseTrack,rc.Right+1 ,m_nMouseTrack );
			}

			graphics.DrawImage( bmpBuffer, m_rcPosition,0,0,m_rcPosition.Width,m_rcPosition.Height,System.Drawing.GraphicsUnit.Pixel);
			
			bmpBuffer.Dispose();
			pGraphicsBuffer.Dispose();
		}
	
		//************************************************************
		// To keep track of mouse in the ruler
		//************************************************************
		public void SetMouseTrack(int nMouseTrack)
		{
			// Values past the ruler's length snap to its end and negatives snap to 0, so the
			// tracking line falls inside the buffer.
			m_nMouseTrack = nMouseTrack;
			if(m_bHorz)
			{
				if (m_nMouseTrack > m_rcPosition.Width)
					m_nMouseTrack = m_rcPosition.Width;
			}
			else
			{
				if(m_nMouseTrack>m_rcPosition.Height)
					m_nMouseTrack = m_rcPosition.Height;
			}
			if (m_nMouseTrack<0)
				m_nMouseTrack=0;
		}

		//************************************************************
		// Events for the sample control
		//************************************************************
		private void Ruler_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			OnPaint(e.Graphics);
		}
	}
}
