using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Provides the hit test result. The HitTestResult provides the 
	/// properties for getting the results.
	/// </summary>
	public class HitTestResult
	{
		#region "Constructor"
		/// <summary>
		/// Used by the ChartControl supplying the raw description object and its own handle
		/// as parameter. It then creates a properly populated HitTestResult object that  
		/// can be returned via HitTestResult method.
		/// </summary>
		/// <param name="objectDescription">Object description to be used at HitTestResult</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public HitTestResult( ref ObjectDescription objectDescription, ChartControlBase chartControlBase )
		{
			// The indices are not resolved here. Each getter looks them up in the control's
			// collections when it is read, so the result reflects those collections at read time.
			m_ObjectDescription = objectDescription;
			m_ChartControlBase = chartControlBase;
		}
		#endregion

		#region "Properties"

		/// <summary>
		/// Provides acess to the object actually under the mouse cursor position supplied
		/// in the calling of Chart.HitTest method.
		/// </summary>
		public object Object
		{
			get
			{
				// This is the raw hit object. The typed properties below expose the same result
				// through the index path.
				return m_ObjectDescription.m_Object;
			}
		}

		/// <summary>
		/// Provides access to the chart element ( surface, instance of chart object etc. )
		/// that the mouse cursor is over.
		/// </summary>
		public ChartElement ChartElement
		{
			get
			{
				return m_ObjectDescription.m_nChartElement;
			}
		}

		/// <summary>
		/// Provides access to the chart that is under the mouse cursor position. When the
		/// Type of object reported in m_Object is Chart, this method can be used to directly
		/// access the Object.
		/// </summary>
		public Chart Chart
		{
			get
			{
				// Element kinds outside this list (label, watermark, legend, background) are not
				// chart-scoped. They report no chart and a chart index of -1.
				switch ( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.DATAPOINT:
					case ChartElement.SURFACE_POINT:
					case ChartElement.AXIS_LABEL:
					case ChartElement.AXIS_STRIPE:
					case ChartElement.CHART_WALL:
						// Every chart-scoped element kind stores the chart position in slot 0. The
						// index is used without a range check, so it must match the current
						// m_Charts. A chart removed after the hit test can make this throw or
						// return a different chart.
						return m_ChartControlBase.m_Charts[ m_ObjectDescription.m_arrIndices[0] ];

					default:
						return null;
				}
			}
		}
		
		/// <summary>
		/// Provides the index where the Chart is located inside the ChartControl. You don't have to
		/// know all charts to obtain the Object returned in HitTestResult.Chart. You can use it to
		/// enumerate through all charts of a collection using its indexer.
		/// </summary>
		public int ChartIndex
		{
			get
			{
				switch ( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.DATAPOINT:
					case ChartElement.SURFACE_POINT:
					case ChartElement.AXIS_LABEL:
					case ChartElement.AXIS_STRIPE:
					case ChartElement.CHART_WALL:
						return m_ObjectDescription.m_arrIndices[0];
					
					default:
						return -1;
				}
			}
		}

		/// <summary>
		/// Provides access to the ChartWall that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.CHART_WALL is reported via the ChartElement property.
		/// </summary>
		public ChartWall ChartWall
		{
			get
			{
				// Every getter follows the same rule: a kind that does not apply yields null for
				// an object and -1 for an index, and the index array is never read in that case.
				if ( m_ObjectDescription.m_nChartElement != ChartElement.CHART_WALL )
					return null;

				// Slot 0 selects the chart and slot 1 selects the wall within it. This relies on
				// CHART_WALL staying in the Chart property's switch, or this.Chart is null.
				return (ChartWall)((ArrayList)( this.Chart.m_Walls ))[m_ObjectDescription.m_arrIndices[1]];
			}
		}

		/// <summary>
		/// Provides the index where the ChartWall is located inside the Chart. You don't have to know all 
		/// the charts and their walls to obtain the Object returned in HitTestResult.ChartWall. You can use it to
		/// enumerate through all walls using Chart.Walls collection.
		/// </summary>
		public int ChartWallIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.CHART_WALL )
					return -1;

				return m_ObjectDescription.m_arrIndices[1];
			}
		}

		/// <summary>
		/// Provides access to the Series that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.DATAPOINT, ChartElement.SURFACE_POINT 
		/// is valid.
		/// </summary>
		public SeriesBase Series
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.SURFACE_POINT ) &&
					( m_ObjectDescription.m_nChartElement != ChartElement.DATAPOINT ) )
					return null;

				// Surface cells and data points share the same slot layout. Slot 0 is the chart
				// and slot 1 is the series, which is why both kinds reach the series through
				// this.Chart.
				return this.Chart.m_Series[ m_ObjectDescription.m_arrIndices[1] ];
			}
		}

		/// <summary>
		/// Provides the index where the series is located inside the Chart. You don't have to know all 
		/// the series ( with Object type being DataPoint or Surface ) to obtain the Object 
		/// returned in HitTestResult.Series. You can use it to enumerate through all series using 
		/// Chart.Series collection.
		/// </summary>
		public int SeriesIndex
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.SURFACE_POINT ) &&
					( m_ObjectDescription.m_nChartElement != ChartElement.DATAPOINT ) )
					return -1;

				return m_ObjectDescription.m_arrIndices[1];
			}
		}

		/// <summary>
		/// Provides access to the Axis that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.AXIS_LABEL, ChartElement.AXIS_STRIPE 
		/// is valid.
		/// </summary>
		public Axis Axis
		{
			get
			{
				switch ( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.AXIS_LABEL:
					case ChartElement.AXIS_STRIPE:
						// Labels and stripes both keep the axis position in slot 1. Only a stripe
						// uses slot 2 as well.
						return (Axis)((ArrayList)(this.Chart.m_Axes))[m_ObjectDescription.m_arrIndices[1]];

					default:
						return null;
				}
			}
		}

		/// <summary>
		/// Provides the index where the axis is located inside the Chart. You don't have to know all 
		/// the axes ( with Object type being AxisLabel or AxisStripe ) to obtain the Object 
		/// returned in HitTestResult.Axis. You can use it to enumerate through all Axes using 
		/// Chart.Axes collection.
		/// </summary>
		public int AxisIndex
		{
			get
			{
				switch ( m_ObjectDescription.m_nChartElement )
				{
					case ChartElement.AXIS_LABEL:
					case ChartElement.AXIS_STRIPE:
						return m_ObjectDescription.m_arrIndices[1];

					default:
						return -1;
				}
			}
		}

		/// <summary>
		/// Provides access to the AxisStripe that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.AXIS_STRIPE is valid.
		/// </summary>
		public AxisStripe AxisStripe
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.AXIS_STRIPE )
					return null;

				// The stripe lookup goes through the Axis property, so it relies on AXIS_STRIPE
				// also being one of the kinds Axis accepts. Slot 1 picks the axis inside the chart
				// and slot 2 picks the stripe inside that axis. Dropping AXIS_STRIPE from either
				// switch would make Axis return null here and throw.
				return this.Axis.m_AxisStripes[ m_ObjectDescription.m_arrIndices[2] ];
			}
		}

		/// <summary>
		/// Provides the index where the AxisStripe is located inside the Axis. You don't have to know all 
		/// the AxisStripes ( when ChartElement is ChartElement.AXIS_STRIPE  ) to obtain the Object 
		/// returned in HitTestResult.AxisStripe. You can use it to enumerate through all AxisStripes of the Axis.
		/// </summary>
		public int AxisStripeIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.AXIS_STRIPE )
					return -1;

				return m_ObjectDescription.m_arrIndices[2];
			}
		}

		/// <summary>
		/// Provides access to the ChartLabel that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.LABEL is valid.
		/// </summary>
		public ChartLabel Label
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.LABEL )
					return null;

				// Labels are owned by the control rather than a chart, so slot 0 is the label
				// position and no other slot is read.
				return m_ChartControlBase.m_Labels[m_ObjectDescription.m_arrIndices[0]];
			}
		}

		/// <summary>
		/// Provides the index where the ChartLabel is located inside the ChartControl. You don't have to know all 
		/// labels to obtain the Object returned in HitTestResult.Label. You can use it to enumerate through all
		/// labels using ChartControl.m_Labels collection.
		/// </summary>
		public int LabelIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.LABEL )
					return -1;

				return m_ObjectDescription.m_arrIndices[0];
			}
		}

		/// <summary>
		/// Provides access to the Watermark that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.WATERMARK is valid.
		/// </summary>
		public Watermark Watermark
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.WATERMARK )
					return null;

				// Watermarks are control-level like labels, so only slot 0 applies.
				return m_ChartControlBase.m_Watermarks[ m_ObjectDescription.m_arrIndices[0] ];
			}
		}

		/// <summary>
		/// Provides the index where the Watermark is located inside the ChartControl.
		/// </summary>
		public int WatermarkIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.WATERMARK )
					return -1;

				return m_ObjectDescription.m_arrIndices[0];
			}
		}

		/// <summary>
		/// Provides access to the Legend that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.LEGEND_DATA_ITEM or ChartElement.LEGEND valid.
		/// </summary>
		public Legend Legend
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.LEGEND ) &&
					( m_ObjectDescription.m_nChartElement != ChartElement.LEGEND_DATA_ITEM ) )
					return null;

				// Both LEGEND and LEGEND_DATA_ITEM keep the legend position in slot 0. Slot 1 is
				// meaningful only for a data item.
				return m_ChartControlBase.m_Legends[m_ObjectDescription.m_arrIndices[0]];
			}
		}

		/// <summary>
		/// Provides the index where the Legend is located inside the ChartControl. You don't have to know all 
		/// legends to obtain the Object returned in HitTestResult.Legend. You can use it to 
		/// enumerate through all legends using ChartControl.m_Legends collection.
		/// </summary>
		public int LegendIndex
		{
			get
			{
				if ( ( m_ObjectDescription.m_nChartElement != ChartElement.LEGEND ) &&
					( m_ObjectDescription.m_nChartElement != ChartElement.LEGEND_DATA_ITEM ) )
					return -1;

				return m_ObjectDescription.m_arrIndices[0];
			}
		}

		/// <summary>
		/// Provides access to the LegendDataItem that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.LEGEND_DATA_ITEM is valid.
		/// </summary>
		public LegendDataItem LegendDataItem
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.LEGEND_DATA_ITEM )
					return null;

				// Slot 0 selects the legend through the Legend property and slot 1 selects the
				// item in its data. LEGEND_DATA_ITEM must stay accepted by Legend, or this
				// dereferences null.
				return 
					( (LegendDataItem)((ArrayList)this.Legend.Data.m_Items)[m_ObjectDescription.m_arrIndices[1]] );
			}
		}

		/// <summary>
		/// Provides the index where the LegendDataItem is located inside the Legend. You don't have to know all 
		/// LegendDataItems to obtain the Object returned in HitTestResult.LegendDataItem. 
		/// You can use it to enumerate through all LegendDataItem using Legend.m_Data collection.
		/// </summary>
		public int LegendDataItemIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.LEGEND_DATA_ITEM )
					return -1;

				return m_ObjectDescription.m_arrIndices[1];
			}
		}

		/// <summary>
		/// Provides access to the Background that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.BACKGROUND is valid.
		/// </summary>
		public Background Background
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.BACKGROUND )
					return null;

				// The control has a single background, so no index is read for this kind.
				return m_ChartControlBase.m_Background;
			}
		}

		/// <summary>
		/// Provides the index where the datapoint is located inside the Series that is under the mouse cursor position. This property only
		/// returns a valid object when ChartElement.DATAPOINT is valid.
		/// </summary>
		public int DataPointIndex
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.DATAPOINT )
					return -1;

				// For DATAPOINT, slot 2 is the position of the point within the series chosen by
				// slot 1.
				return m_ObjectDescription.m_arrIndices[2];
			}
		}

		/// <summary>
		/// Provides the column number inside the Surface ( x-direction ). Thie property only
		/// returns a valid object when ChartElement.SURFACE_POINT is valid.
		/// </summary>
		public int SurfaceDataPointX
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.SURFACE_POINT )
					return -1;

				// Slot 2 means the surface column only for SURFACE_POINT. For DATAPOINT the same
				// slot holds the point index instead.
				return m_ObjectDescription.m_arrIndices[2];
			}
		}

		/// <summary>
		/// Provides the row number inside the Surface ( z-direction ). Thie property only
		/// returns a valid object when ChartElement.SURFACE_POINT is valid.
		/// </summary>
		public int SurfaceDataPointZ
		{
			get
			{
				if ( m_ObjectDescription.m_nChartElement != ChartElement.SURFACE_POINT )
					return -1;

				// For a surface cell, slot 2 holds the column (x) and slot 3 holds the row (z).
				// For example, indices {0, 1, 4, 7} mean chart 0, series 1, column 4, row 7.
				return m_ObjectDescription.m_arrIndices[3];
			}
		}

		#endregion

		#region Class Variables

		/// <summary>
		/// Holds the hit object, its ChartElement kind and the index path. Which slots of the index
		/// path are filled depends on the kind.
		/// </summary>
		protected ObjectDescription m_ObjectDescription;
		/// <summary>
		/// The collections are looked up through this control, so it has to be the control the hit
		/// test ran against.
		/// </summary>
		protected ChartControlBase m_ChartControlBase;

		#endregion
	}
}
