/*
 * Builds image-selector panels that preview line styles. LineImageSelector fills its panel list
 * with either solid lines in ten widths or one line per public static member of LinePattern, and
 * it rebuilds the list whenever the image type changes. Each LinePanel paints its own line.
 * LinePatternImageSelector instead shows sixteen toggle panels, one per bit of a 16-bit pattern,
 * and converts between their selection states and the pattern value.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class LineImageSelector : ImageSelector
	{
		protected LineImageType				m_nLineImageType;

		public LineImageSelector( Size panelSize, Size panelDistance, LayoutStrategy layoutStrategy, LineImageType nLineImageType )
			: base( panelSize, panelDistance, layoutStrategy )
		{
			// The type must be stored before Init runs, because Init chooses the panels from it.
			m_nLineImageType = nLineImageType;

			Init();
		}

		public LineImageSelector() : base( new Size( 40,22 ), new Size( 2,2 ), LayoutStrategy.lsVertical )
		{
			m_nLineImageType = LineImageType.litWidhts;
			Init();
		}

		public LineImageType LineImageType
		{
			set
			{
				m_nLineImageType = value;
				Init();
			}

			get
			{
				return m_nLineImageType;
			}
		}

		protected void Init()
		{
			// Clearing first lets Init run again safely. An image type that the switch does not
			// handle leaves the selector with no panels.
			m_arrPanels.Clear();

			LinePanel newPanel;
			switch( m_nLineImageType )
			{
				case LineImageType.litWidhts:

					for( int i=0; i<10; i++ )
					{
						// Solid pattern, with widths 0 through 9.
						newPanel = new LinePanel( this, Color.Black, 0xFFFF, i, 2 );
						m_arrPanels.Add( newPanel );
					}
					
					break;

				case LineImageType.litPatterns:

					FieldInfo[] fieldInfo = typeof( LinePattern ).GetFields( BindingFlags.Static|BindingFlags.Public );

					foreach( FieldInfo field in fieldInfo )
					{
						// Each enum value is read as an int, then narrowed to its low 16 bits for
						// the panel's pattern.
						newPanel = new LinePanel( this, Color.Black, (ushort)(int)field.GetValue( null ), 1, 2 );
						m_arrPanels.Add( newPanel );
					}

					break;
			}
			RearrangePanels();
		}
	}

	internal class LinePanel : BasePanel
	{
		protected Color m_cLineColor;
		protected ushort m_nLinePattern;
		protected int m_nLineWidth;

		public LinePanel( ImageSelector imageSelector, Color cLineColor, ushort nLinePattern, int nLineWidth, int nDistanceFromBorder )
			: base( imageSelector, nDistanceFromBorder )
		{
			m_cLineColor		= cLineColor;
			m_nLinePattern	= nLinePattern;
			m_nLineWidth		= nLineWidth;
		}

		public Color LineColor
		{
			set
			{
				m_cLineColor = value;
			}
			get
			{
				return m_cLineColor;
			}
		}

		public ushort LinePattern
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

		public override void OnPanelPaintContents( Graphics graphics )
		{
			Rectangle paintRect = GetPaintRectangle();

			int t = (paintRect.Top + paintRect.Bottom - m_nLineWidth)/2;
			int b = t + m_nLineWidth;
			Pen pen = new Pen( m_cLineColor, 1 );

			int nWidth = 0;
			bool bOk;
			for( int x=paintRect.Left; x<paintRect.Right; x++ )
			{
				// The column index wraps every 16 pixels, so column x is drawn when bit (x - Left)
				// mod 16 of the pattern is set. No factor stretches the pattern here.
				nWidth %= 16;
				bOk = ( (1 << nWidth) & m_nLinePattern ) != 0;
				if( bOk )
					graphics.DrawLine( pen, x, t, x, b );
				nWidth++;
			}
			pen.Dispose();	
		}
	}

	internal class LinePatternImageSelector : ImageSelector
	{
		private void InitializeComponent()
		{
			this.Name = "LinePatternImageSelector";
			this.Size = new System.Drawing.Size(295, 142);
		}

		public LinePatternImageSelector() : base( new Size( 11,11 ), new Size( 1,1 ), LayoutStrategy.lsHorizontalOverflow )
		{
			m_arrPanels.Clear();

			{
				StateColorPanel newPanel;
				for( int i=0; i<16; i++ )
				{
					newPanel = new StateColorPanel( this, Color.Red, Color.Blue, 2 );
					m_arrPanels.Add( newPanel );
				}
			}
			RearrangePanels();
		}

		public ushort LinePattern
		{
			set
			{
				ResetSelectedState( null );
				ColorPanel cp;
				// Panel k stands for bit k, with i holding 2 to the power k. Setting 0x0005
				// selects panels 0 and 2.
				for( int i=1,k=0; k<m_arrPanels.Count; k++, i*=2 )
				{
					cp = (ColorPanel)m_arrPanels[k];
					if( ( value & i ) != 0 ) // panel is set
						cp.PanelState = PanelState.psSelected;
				}
				SmartInvalidate();
			}

			get
			{
				ushort nRes = 0;
				for( int i=1,k=0; k<m_arrPanels.Count; k++, i*=2 )
				{
					ColorPanel cp = (ColorPanel)m_arrPanels[k];
					// Track-selected panels count as set, so with panels 0 and 2 selected the
					// getter returns 1 + 4 = 5.
					if( cp.PanelState == PanelState.psSelected ||
						cp.PanelState == PanelState.psTrackSelected )
						nRes += (ushort)i;
				}
				return nRes;	
			}
		}
	}
}
