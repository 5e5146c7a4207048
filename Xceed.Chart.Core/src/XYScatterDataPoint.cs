/*
 * Extends the data point with an optional x value. When the series uses x values, the point sits
 * at one x coordinate taken from its own x value; otherwise it occupies its category slot.
 * UpdateBackpointers caches the scatter series and its x values. Validity and emptiness then also
 * depend on the x value, but only while x values are in use.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;


namespace Xceed.Chart.Core
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
	internal class XYScatterDataPoint : DataPoint
	{
		[NonSerialized()]
		protected DataSeries	m_XValues;
		[NonSerialized()]
		protected XYScatterSeries m_XYScatterSeries;

		public XYScatterDataPoint()
		{
		}

		#region IRebindable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers( Utilities.IRebindableParent parent )
		{
			base.UpdateBackpointers (parent);
			m_XYScatterSeries	= (XYScatterSeries) m_Series;
			m_XValues 			= m_XYScatterSeries.m_XValues;
		}

		#endregion


		public override void CalculateXDimCoordinates()
		{
			if ( m_XYScatterSeries.m_bUseXValues )
			{
				double valueX = CommonFunctions.ToDouble(m_XValues.GetValueForIndex(m_nIndex));
				// A point placed by x value has zero width: begin and end share one coordinate.
				m_fXBegin = m_fXEnd = m_XYScatterSeries.m_HorizontalAxis.GetValueCoordinate( valueX );
			}
			else
			{
				m_Series.m_HorizontalAxis.GetCategoryBeginEnd(m_nIndex, out m_fXBegin, out m_fXEnd);
			}
		}


		internal override bool CanProduceValidValues()
		{
			if ( !base.CanProduceValidValues() )
			{
				return false;
			}

			if ( !m_XYScatterSeries.m_bUseXValues )
			{
				return true;
			}
			
			// With x values in use, a DBNull x also makes the point invalid even when y is
			// present.
			return m_XValues.GetValueForIndex( m_nIndex ) != (object)System.DBNull.Value;
		}

		internal override void CheckForEmptyDP()
		{
			// The x value counts toward emptiness only while the series uses x values.
			m_bIsEmptyDP = m_Values[m_nIndex] == (object)System.DBNull.Value || (m_XYScatterSeries.m_bUseXValues && m_XValues[m_nIndex] == (object)System.DBNull.Value);
		}
	}
}
