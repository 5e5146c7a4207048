/*
 * Maintains a category-style axis scale where each data point, level or series sits at an integer
 * index. CalculateMinMax counts the dimension for the axis orientation and stores it in
 * m_nDimensionCount. It sets the range to 0 through count minus 1, widened by half a unit when
 * points sit between ticks. Major ticks then step by NumberOfDataPointsBetweenTicks across that
 * index range. The 3D and 2D text renderers walk the indices by NumberOfDataPointsBetweenLabels,
 * drawing either the index number or a manual label. Both renderers share CalcTextsOffset to push
 * text away from the axis.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Data.OracleClient;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	[ClassInterface(ClassInterfaceType.None)]		
	[Serializable]	
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AxisScaleDimension : AxisScale
	{
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public AxisScaleDimension()
		{
			m_nNumberOfDataPointsBetweenTicks = 1;
			m_nNumberOfDataPointsBetweenLabels = 1;
			// The ticks start at -0.5 and end at the last point +0.5 (there is always a last tick)
			m_bDisplayDataPointsBetweenTicks = true;
		}

		public override void UpdateBackpointers(IRebindableParent parent)
		{
			base.UpdateBackpointers(parent);
			// Range rounding is switched off, so the major tick calculator keeps the exact index
			// range set in CalculateMajorTicks.
			m_MajorTickCalc.SetOrigin(false, 0);
			m_MajorTickCalc.SetRangeModifiers(false, false);
		}


		[Category("Ticks")]
		[Description(@"Controls the number of data points that lay between two data ticks")]
		[DefaultValue(1)]
		public int NumberOfDataPointsBetweenTicks
		{
			set
			{
				// Values below 1 are clamped to 1. This keeps the tick step positive and keeps the
				// label loops, which add this value each pass, from looping forever.
				if(value < 1)
				{
					m_nNumberOfDataPointsBetweenTicks = 1;
					return;
				}

				m_nNumberOfDataPointsBetweenTicks = value;
			}

			get
			{
				return m_nNumberOfDataPointsBetweenTicks;
			}
		}

		[Category("Ticks")]
		[Description("Controls the number of data points that lay between two labels")]
		[DefaultValue(1)]
		public int NumberOfDataPointsBetweenLabels
		{
			set
			{
				// Clamped to at least 1 because RenderTexts and RenderTexts2D advance their index
				// by this value; 0 would never end the loop.
				if(value < 1)
				{
					m_nNumberOfDataPointsBetweenLabels = 1;
					return;
				}
				m_nNumberOfDataPointsBetweenLabels = value;
			}

			get
			{
				return m_nNumberOfDataPointsBetweenLabels;
			}
		}

		[Category("Ticks")]
		[Description(@"Controls the position of the data point relative to the tick positions")]
		[DefaultValue(true)]
		public bool DisplayDataPointsBetweenTicks
		{
			set
			{
				m_bDisplayDataPointsBetweenTicks = value;
			}

			get
			{
				return m_bDisplayDataPointsBetweenTicks;
			}
		}

		internal override void InflateWithSeries()
		{
			// Series report how much the scale needs to grow; without any inflate request the
			// range stays as computed.
			InflateInfo _Info = new InflateInfo();
			GetInflateInfo(ref _Info);

			if(!_Info.HasInflate()) return;

			double dScaleMin = 0;
			double dScaleMax = 0;
			
			_Info.GetSizeMinMaxInflate(m_Axis, ref dScaleMin, ref dScaleMax);

			// Each side takes the larger of the size-based and scale-based inflation. For example,
			// a size value of 0.2 and a scale value of 0.3 lowers the minimum by 0.3.
			if(_Info.m_dScaleMin > dScaleMin) dScaleMin = _Info.m_dScaleMin;
			if(_Info.m_dScaleMax > dScaleMax) dScaleMax = _Info.m_dScaleMax;
			
			m_dMin -= dScaleMin;
			m_dMax += dScaleMax;
		}

		internal override void CalculateMajorTicks()
		{
			// major ticks are calculated on different dimensions
			if( m_bDisplayDataPointsBetweenTicks )
			{
				// With 4 points and a step of 1, ticks fall at -0.5, 0.5, 1.5, 2.5 and 3.5, on the
				// boundaries between points. The else branch gives 0 to 3, so ticks fall on the
				// points.
				m_MajorTickCalc.SetRange( -0.5, m_nDimensionCount - 0.5 );
			}
			else
			{
				m_MajorTickCalc.SetRange( 0, m_nDimensionCount - 1 );
			}
			// this translates directly into the NumberOfDataPointsBetweenTicks
			m_MajorTickCalc.SetStep(m_nNumberOfDataPointsBetweenTicks);
			m_MajorTickCalc.Calculate();
		}

		internal override void CalculateMinorTicks()
		{			
			m_MinorTickCalc.SetDensity(m_nMinorTickCount);
			m_MinorTickCalc.Calculate();
		}

		internal override void RenderTexts(SceneGL scene)
		{			
			ViewBase view = m_Axis.m_Chart.m_View;
			Vector vOrg = new Vector();	
			float fOffset = CalcTextsOffset();
			
			if(m_bAutoLabels)
			{
				// Auto labels print the index itself. With 10 points and a step of 3, labels 0, 3,
				// 6 and 9 are drawn.
				for(int n = 0; n < m_nDimensionCount; n += m_nNumberOfDataPointsBetweenLabels)
				{				
					if(m_Axis.GetTextOrigin(ref vOrg, n, n, fOffset))	// The 2nd value is arbitrary, because the labels are auto.
					{
						m_Axis.m_Text.Render(scene, view, vOrg, n.ToString());
					}
				}
			}
			else
			{
				TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
				// Manual labels stop at whichever is shorter, the label list or the dimension
				// count, so no index past either is read.
				int _nMax = Math.Min( arrLabels.Count, m_nDimensionCount );
				for(int n = 0; n < _nMax; n += m_nNumberOfDataPointsBetweenLabels)
				{					
					if(m_Axis.GetTextOrigin(ref vOrg, n, n, fOffset))	// The 2nd value is arbitrary, because the labels are manual here.
					{
						m_Axis.m_Text.Render(scene, view, vOrg, (string)arrLabels[n]);
					}
				}
			}
		}

		internal override void RenderTexts2D(SceneGDI scene)
		{					
			ViewBase view = m_Axis.m_Chart.m_View;
			Vector vOrg = new Vector();				
			float fOffset = CalcTextsOffset();
			
			if(m_bAutoLabels)
			{
				for(int n = 0; n < m_nDimensionCount; n += m_nNumberOfDataPointsBetweenLabels)
				{				
					if(m_Axis.GetTextOrigin(ref vOrg, n, n, fOffset))	// The 2nd value is arbitrary, because the labels are auto.
					{
						// The 2D path projects the same 3D text origin to screen coordinates
						// before drawing.
						m_Axis.RenderText2D(scene, view.Project(vOrg.x, vOrg.y), n.ToString());
					}
				}
			}
			else
			{
				TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
				int _nMax = Math.Min( arrLabels.Count, m_nDimensionCount );
				for(int n = 0; n < _nMax; n += m_nNumberOfDataPointsBetweenLabels)
				{						
					if(m_Axis.GetTextOrigin(ref vOrg, n, n, fOffset))	// The 2nd value is arbitrary, because the labels are manual here.
					{
						m_Axis.RenderText2D(scene, view.Project(vOrg.x, vOrg.y), (string)arrLabels[n]);
					}
				}
			}
		}

		// This method calculates the additional offset for the text of the label and the title.
		private float CalcTextsOffset()
		{
			// The offset starts at half a unit and grows with tick length and axis thickness.
			float fOffset = 0.5f;			

			// Outer tick length is added only when points sit on ticks; between-tick mode leaves
			// it out.
			if(!m_bDisplayDataPointsBetweenTicks)
			{
				if(m_Axis.m_OuterTickLineProps.CanRender())
				{
					fOffset += m_Axis.m_fOuterTickLength; // add the length of the outer tick line
				}
			}

			if(m_Axis.m_AxisStyle != AxisStyle.No3DEffect)
			{
				fOffset += m_Axis.m_fWidth / 2f; // if the axis has a 3D effect we need to offset the texts( depending on the axis thickness )
			}

			// For these three positions the offset is negated. For example, a tick length of 2 and
			// a width of 1 on FrontLeft, with points on ticks, gives -(0.5 + 2 + 0.5) = -3.
			switch( m_Axis.m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft  :
				case AxisPredefinedPosition.FrontBottom:
				case AxisPredefinedPosition.BottomRight: fOffset = -fOffset; break;
			}

			return fOffset;
		}

		internal override void CalculateMinMax()
		{			
			m_dMin = 0;
			m_dMax = 0;
			int nResult = 0;
			
			// Vertical axes count the largest level count, and horizontal axes the largest
			// category count, among series on this axis. Depth counts every series in the chart.
			switch( m_Axis.m_AxisOrientation ) 
			{
				case AxisOrientation.Vertical:
				{
					TypedArrayList arrSeries = new TypedArrayList(typeof(int));
					m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrSeries);
					SeriesBase sb;
					int nIndex = 0;
					for( ; nIndex < arrSeries.Count; nIndex++ ) 
					{
						sb = m_Axis.m_Chart.m_Series[(int)(arrSeries[nIndex])];
						if(nResult < sb.GetLevelsCount())
							nResult = sb.GetLevelsCount();

					}
				}break;
				case AxisOrientation.Horizontal:
				{
					TypedArrayList arrSeries = new TypedArrayList(typeof(int));
					m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrSeries);
					SeriesBase sb;
					int nIndex = 0;
					for( ; nIndex < arrSeries.Count; nIndex++ ) 
					{
						sb = m_Axis.m_Chart.m_Series[(int)(arrSeries[nIndex])];
						if(nResult < sb.GetCategoriesCount())
							nResult = sb.GetCategoriesCount();

					}									
				}break;
				case AxisOrientation.Depth:
				{
					nResult = m_Axis.m_Chart.Series.GetSeriesCount();					
				}break;
			}

			// With 5 points between ticks, the range is -0.5 to 4.5; with points on ticks, it is 0
			// to 4.
			if(nResult > 1)
			{
				m_dMax = nResult - 1;
				
				if(m_bDisplayDataPointsBetweenTicks)
				{
					m_dMax += 0.5;
					m_dMin -= 0.5;
				}
			}
			else
			{
				// With zero or one point, the range is fixed at -0.5 to 0.5 whatever
				// DisplayDataPointsBetweenTicks says.
				m_dMax = 0.5;
				m_dMin = -0.5;
			}

			// m_nDimensionCount is set only here and is read by CalculateMajorTicks and both text
			// renderers.
			m_nDimensionCount = nResult;
		}
		
		internal int m_nNumberOfDataPointsBetweenTicks;
		internal int m_nNumberOfDataPointsBetweenLabels;
		internal bool m_bDisplayDataPointsBetweenTicks;
		/// <summary>
		/// Not serialized; CalculateMinMax refills it.
		/// </summary>
		[NonSerialized]
		internal int m_nDimensionCount;
	}
}
