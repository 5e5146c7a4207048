/*
 * Maintains a numeric axis scale. CalculateMinMax builds the range from the series on this axis,
 * or from the custom Min and Max when auto is off. When all data collapse to one value, it widens
 * that value through the series. InflateWithSeries and InflateMinMaxWithMajorTicks only push
 * m_dMin and m_dMax outward from there. The 3D and 2D renderers label each major tick with its
 * formatted value or with a manual label paired by index. Both renderers place text with
 * CalcTextsOffset.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data.OracleClient;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	[ClassInterface(ClassInterfaceType.None)]		
	[Serializable]
	public class AxisScaleValue : AxisScale
	{		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public AxisScaleValue()
		{
			// By default both ends are automatic and rounded to ticks, with at most 10 ticks. The
			// custom Min and Max of 0 matter only once auto is turned off.
			m_bAutoMinorTicks = true;
			m_bAutoMin = true;
			m_bAutoMax = true;
			m_bRoundToTickMax = true;
			m_bRoundToTickMin = true;
			m_nMaxTickCount = 10;
			m_bAutoLabels = true;
			m_dCustomMin = 0;
			m_dCustomMax = 0;
		}

		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			// m_StepCalc is not serialized, so it is recreated here. The null check keeps an
			// existing instance.
			if(m_StepCalc==null)
			{
				m_StepCalc = new AxisStepCalculator();
			}
		}


		[Category("Ticks")]
		[Description("Specifies whether minor ticks are automatically generated.")]
		[DefaultValue(true)]
		public bool AutoMinorTicks
		{
			set
			{
				m_bAutoMinorTicks = value;
			}

			get
			{
				return m_bAutoMinorTicks;
			}
		}

		[Category("Scale")]
		[Description( "When set to true the component automatically determines the maximum of the axis scale. "
						+"When set to false the Max property specifies the maximum value of the axis scale.")]		
		[DefaultValue(true)]
		public bool AutoMax
		{
			set
			{
				m_bAutoMax = value;
			}

			get
			{
				return m_bAutoMax;
			}
		}

		[Category("Scale")]
		[Description("When set to true the component automatically determines the minimum of the axis scale. "
						+"When set to false the Min property specifies the minimum value of the axis scale.")]
		[DefaultValue(true)]
		public bool AutoMin
		{
			set
			{
				m_bAutoMin = value;
			}

			get
			{
				return m_bAutoMin;
			}
		}

		[Category("Scale")]
		[Description("Specifies the maximal value of the axis when the AutoMax property is set to false.")]		
		[DefaultValue(0.0)]
		public double Max
		{
			set
			{
				// This value is used only when AutoMax is false, either alone or with a manual
				// minimum.
				m_dCustomMax = value;
			}

			get
			{
				return m_dCustomMax;
			}
		}
		[Category("Scale")]
		[Description("Specifies the minimal value of the axis when the AutoMin property is set to false.")]		
		[DefaultValue(0.0)]
		public double Min
		{
			set
			{
				m_dCustomMin = value;
			}

			get
			{
				return m_dCustomMin;
			}
		}
		[Category("Ticks")]
		[Description(@"Controls the density of the major ticks when they are automatically calculated.")]		
		[DefaultValue(10)]
		public int MaxTickCount
		{
			set
			{
				// This limit is passed to the step calculator when the tick step is chosen
				// automatically.
				m_nMaxTickCount = value;
			}

			get
			{
				return m_nMaxTickCount;
			}
		}
		
		[Category("Scale")]
		[Description("Specifies whether the scale should begin from an exact tick value.")]
		[DefaultValue(true)]
		public bool RoundToTickMin
		{
			set
			{
				m_bRoundToTickMin = value;
			}

			get
			{
				return m_bRoundToTickMin;
			}
		}


		[Category("Scale")]
		[Description("Specifies whether the scale should end on an exact tick value.")]
		[DefaultValue(true)]
		public bool RoundToTickMax
		{
			set
			{
				m_bRoundToTickMax = value;
			}

			get
			{
				return m_bRoundToTickMax;
			}
		}
  
		internal override void CalculateMinMax () 
		{      
			m_dMin = 0;
			m_dMax = 0;
     
			// With both ends manual, the custom values are used as given and return before the
			// swap at the end, so Min greater than Max is not reordered here.
			if( ! m_bAutoMin && ! m_bAutoMax ) 
			{         
				m_dMin = m_dCustomMin;
				m_dMax = m_dCustomMax;
				return;
			}      

			DimensionType eDimension = DimensionType.XDimension;         
     
			// The axis orientation selects which data dimension the series report their extremes
			// for.
			switch( m_Axis.m_AxisOrientation ) 
			{
				case AxisOrientation.Horizontal:
				{
					eDimension = DimensionType.XDimension;						
					break;
				}
				case AxisOrientation.Vertical:
				{
					eDimension = DimensionType.YDimension;
					break;
				}
				case AxisOrientation.Depth:
				{
					eDimension = DimensionType.ZDimension;						
					break;
				}
			}
		
			TypedArrayList arrSeries = new TypedArrayList(typeof(int));
			m_Axis.m_Chart.Axes.GetAllSeriesForAxis( m_Axis.m_nAxisId, ref arrSeries);
     
			SeriesBase sb;
			int nIndex = 0;
			bool bFirstFound = false;
			double dGlobalMin = 0.0, dGlobalMax = 0.0, dLocalMin = 0.0, dLocalMax = 0.0;
			//look for minimum and maximum:
			for( ; nIndex < arrSeries.Count; nIndex++ ) 
			{
				sb = m_Axis.m_Chart.Series[(int) arrSeries[nIndex]];
				if( sb.GetMinMaxValueDbl( eDimension, m_Axis.m_nAxisId, ref dLocalMin, ref dLocalMax ) )
				{
					dGlobalMin = dLocalMin;
					dGlobalMax = dLocalMax;				
					bFirstFound = true;
					break;
				}
			}
		
			// If no series reports a range, the result is 0 to 0, even when one end is set
			// manually.
			if( !bFirstFound ) 
			{
				m_dMin = 0;
				m_dMax = 0;
				return;
			}
		
			// Scans the remaining series, widening the global range to cover each reported range.
			for( int i = nIndex + 1; i < arrSeries.Count; i++ ) 
			{
				sb = m_Axis.m_Chart.Series[(int) arrSeries[i]];
				if( sb.GetMinMaxValueDbl( eDimension, m_Axis.m_nAxisId, ref dLocalMin, ref dLocalMax ) ) 
				{
					if( dGlobalMax < dLocalMax ) dGlobalMax = dLocalMax;
					if( dGlobalMin > dLocalMin ) dGlobalMin = dLocalMin;
				}
			}

			// A zero-width range, such as every value being 7, is widened by the series before
			// auto and custom ends are mixed.
			if( dGlobalMax == dGlobalMin )
			{
				ApplyEqualMinMaxInflate(arrSeries, ref dGlobalMin, ref dGlobalMax);
			}

			m_dMin = m_bAutoMin ? dGlobalMin : m_dCustomMin ;
			m_dMax = m_bAutoMax ? dGlobalMax : m_dCustomMax ;

			// A custom end can cross the data. For example, with an auto minimum of 50 and a
			// custom maximum of 10, the swap yields 10 to 50.
			if( m_dMin > m_dMax )
			{
				double dTmp = m_dMax;
				m_dMax = m_dMin;
				m_dMin = dTmp;
			}
		}

		internal override void InflateWithSeries()
		{			
			InflateInfo _Info = new InflateInfo();
			GetInflateInfo(ref _Info);

			// Without an inflate request from any series, the range is left as computed.
			if(!_Info.HasInflate()) return;

			double dScaleMin = 0;
			double dScaleMax = 0;
			
			_Info.GetSizeMinMaxInflate(m_Axis, ref dScaleMin, ref dScaleMax);

			// Each side grows by the larger of the size-based and scale-based inflation.
			if(_Info.m_dScaleMin > dScaleMin) dScaleMin = _Info.m_dScaleMin;
			if(_Info.m_dScaleMax > dScaleMax) dScaleMax = _Info.m_dScaleMax;
			
			m_dMin -= dScaleMin;
			m_dMax += dScaleMax;
		}

		internal override void RenderTexts(SceneGL scene)
		{		
			float fOffset = CalcTextsOffset();
			Vector vOrg = new Vector(); 
			ChartText text = m_Axis.m_Text;
			ViewBase view = m_Axis.m_Chart.m_View;

			if(m_bAutoLabels)
			{
				ValueFormatting format = m_Axis.m_ValueFormat;			
				// Each major tick's index and value locate the label, and the value is formatted
				// as its text.
				for(int i=0; i<m_arrMajorTicks.Count; i++)
				{
					double dValue = CommonFunctions.ToDouble( m_arrMajorTicks[i] );
					if(m_Axis.GetTextOrigin(ref vOrg, i, dValue, fOffset))
					{
						text.Render(scene, view, vOrg, format.FormatValue( dValue ) );
					}
				}
			}
			else
			{
				TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
				int nLabel = 0;				
				// Manual labels pair with ticks by index, up to the shorter of the two lists.
				int nMax = Math.Min(arrLabels.Count, m_arrMajorTicks.Count);				
				while(nLabel < nMax)
				{
					double dValue = CommonFunctions.ToDouble( m_arrMajorTicks[nLabel] );
					if(m_Axis.GetTextOrigin(ref vOrg, nLabel, dValue, fOffset))
					{
						text.Render(scene, view, vOrg, (string)arrLabels[nLabel]);
					}					
					nLabel++;
				}
			}
		}

		internal override void RenderTexts2D(SceneGDI scene)
		{		
			float fOffset = CalcTextsOffset();
			Vector vOrg = new Vector(); 
			ViewBase view = m_Axis.m_Chart.m_View;

			if(m_bAutoLabels)
			{
				ValueFormatting format = m_Axis.m_ValueFormat;
				for(int i=0; i<m_arrMajorTicks.Count; i++)
				{
					double dValue = CommonFunctions.ToDouble( m_arrMajorTicks[i] );
					if(m_Axis.GetTextOrigin(ref vOrg, i, dValue, fOffset))
					{
						m_Axis.RenderText2D(scene, view.Project(vOrg.x, vOrg.y), format.FormatValue( dValue ) );
					}
				}
			}
			else
			{
				TypedArrayList arrLabels = m_Axis.m_arrManualLabels;
				int nLabel = 0;				
				int nMax = Math.Min(arrLabels.Count, m_arrMajorTicks.Count);				
				while(nLabel < nMax)
				{
					double dValue = CommonFunctions.ToDouble( m_arrMajorTicks[nLabel] );
					if(m_Axis.GetTextOrigin(ref vOrg, nLabel, dValue, fOffset))
					{ 
						m_Axis.RenderText2D(scene, view.Project(vOrg.x, vOrg.y), (string)arrLabels[nLabel]);
					}					
					nLabel++;
				}
			}
		}
		
		
		/// <summary>
		/// Every series widens the same collapsed range, and the narrowest positive width below 10
		/// wins. For example, results of 5 to 7 and 4 to 9 pick 5 to 7. If every result is
		/// zero-width or at least 10 wide, the input stays unchanged.
		/// </summary>
		internal virtual void ApplyEqualMinMaxInflate(TypedArrayList arrSeries, ref double rMin, ref double rMax)
		{
			double dGlobalMin = rMin;
			double dGlobalMax = rMax;

			double dMin;
			double dMax;
			double dYLimit = 10;

			SeriesCollection seriesCollection = m_Axis.m_Chart.Series;
			{
				SeriesBase sb;
				for(int i = 0; i < arrSeries.Count; i++)
				{
					sb = seriesCollection[(int) arrSeries[i]];
					dMin = rMin;
					dMax = rMax;
					sb.GetEqualMinMaxInflate (ref dMin, ref dMax);
					double dLocal = dMax - dMin;
					if(dLocal > 0 && dLocal < dYLimit)
					{
						dGlobalMin = dMin;
						dGlobalMax = dMax;

						dYLimit = dLocal;
					}
				}
			}

			rMin = dGlobalMin;
			rMax = dGlobalMax;
		}

		// This method calculates the additional offset for the text of the label and the title.
		private float CalcTextsOffset()
		{
			float fOffset = 0.5f;			

			// Unlike the dimension scale, the outer tick length is always added when outer ticks
			// render.
			if(m_Axis.m_OuterTickLineProps.CanRender())
			{
				fOffset += m_Axis.m_fOuterTickLength; // add the length of the outer tick line
			}

			if(m_Axis.m_AxisStyle != AxisStyle.No3DEffect)
			{
				fOffset += m_Axis.m_fWidth / 2f; // if the axis has a 3D effect we need to offset the texts( depending on the axis thickness )
			}

			// These three positions negate the offset so the text goes to the other side of the
			// axis.
			switch( m_Axis.m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft  :
				case AxisPredefinedPosition.FrontBottom:
				case AxisPredefinedPosition.BottomRight: fOffset = -fOffset; break;
			}

			return fOffset;
		}

		protected void InflateMinMaxWithMajorTicks()
		{ 
			// With no major ticks there is nothing to widen toward.
			if(m_arrMajorTicks.Count == 0) return;

			// Each side widens only if rounding and auto are both on, and only outward. For
			// example, ticks from 0 to 100 with a minimum of 5 move the minimum to 0.
			if(m_bRoundToTickMin && m_bAutoMin)
			{
				double dMin = m_arrMajorTicks.GetMinValueDbl();
				if(dMin < m_dMin) m_dMin = dMin;
			}

			if(m_bRoundToTickMax && m_bAutoMax)
			{
				double dMax = m_arrMajorTicks.GetMaxValueDbl();
				if(dMax > m_dMax) m_dMax = dMax;
			}
		}		
		
		internal bool m_bAutoMinorTicks;
		internal bool m_bAutoMax;
		internal bool m_bAutoMin;
		internal bool m_bRoundToTickMax;
		internal bool m_bRoundToTickMin;
		internal double m_dCustomMax;
		internal double m_dCustomMin;
		internal int m_nMaxTickCount;

		/// <summary>
		/// Not serialized; CreateNonSerializedObjects recreates it when null.
		/// </summary>
		[NonSerialized, ChildField()]
		internal AxisStepCalculator m_StepCalc;
	}
}
