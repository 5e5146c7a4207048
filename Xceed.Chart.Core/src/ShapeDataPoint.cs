using System;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A data point drawn as a box: each axis gets a begin and end coordinate from a centre value
	/// and a size.
	/// </summary>
	[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
	internal class ShapeDataPoint: XYScatterDataPoint
	{
		[NonSerialized] protected ShapeSeries	m_ShapeSeries;
		[NonSerialized] protected DataSeries	m_ZValues;
		
		public ShapeDataPoint()
		{
		}

		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never ) ]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			// Cached after the base call sets m_Series, so the Calculate methods can read sizes,
			// units and Z values without casting.
			m_ShapeSeries = (ShapeSeries)m_Series;
			m_ZValues = m_ShapeSeries.m_ZValues;
		}

		/// <summary>
		/// Performs the calculations pertinent to the point's X dimension coordinates
		/// </summary>
		public override void CalculateXDimCoordinates()
		{
			double xValue = 0.0;
			if(m_ShapeSeries.m_bUseXValues == true) 
			{
				xValue = CommonFunctions.ToDouble(m_XValues.GetValueForIndex(m_nIndex));
			} 
			else 
			{
				// Without X values the point's index is the centre, so points sit at 0, 1, 2 along
				// the axis.
				xValue = m_nIndex;
			}
			double dx = CommonFunctions.ToDouble(m_ShapeSeries.m_XSizes.GetValueForIndex(m_nIndex));
			double dhx = dx / 2;

			MeasurementUnits sizeUnits = m_ShapeSeries.m_XSizesUnits;
			switch(sizeUnits) 
			{
				case(MeasurementUnits.Model):
					// Model units: the size is added in model space around the mapped centre, so
					// the box width does not follow the axis scale. For centre coordinate 10 and
					// size 4 the span is 8..12.
					m_fXEnd =  m_fXBegin = m_Series.m_HorizontalAxis.GetValueCoordinate(xValue);
					m_fXBegin -= (float)dhx;
					m_fXEnd += (float)dhx;
					break;
				case(MeasurementUnits.Scale):
					// Scale units: the half size is added in data values before mapping, so the
					// box follows the axis scale. For value 5 and size 2 the ends map 4 and 6.
					m_fXBegin = m_Series.m_HorizontalAxis.GetValueCoordinate(xValue - dhx);
					m_fXEnd = m_Series.m_HorizontalAxis.GetValueCoordinate(xValue + dhx);
					break;
				case(MeasurementUnits.Pixel):
					// Pixel units leave begin and end as they were.
					break;
			}
		}

		/// <summary>
		/// Performs the calculations pertinent to the point's Y dimension coordinates
		/// </summary>
		public override void CalculateYDimCoordinates()
		{
			double	yValue = CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex));
			double dy = CommonFunctions.ToDouble(m_ShapeSeries.m_YSizes.GetValueForIndex(m_nIndex));
			double	dhy = dy / 2;

			MeasurementUnits sizeUnits = m_ShapeSeries.m_YSizesUnits;
			switch(sizeUnits) 
			{
				case(MeasurementUnits.Model):
					// Same rule as for X: model offsets around the mapped value.
					m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate(yValue);
					m_fYBegin -= (float)dhy;
					m_fYEnd += (float)dhy;
					break;
				case(MeasurementUnits.Scale):
					m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate(yValue - dhy);
					m_fYEnd = m_Series.m_VerticalAxis.GetValueCoordinate(yValue + dhy);
					break;
				case(MeasurementUnits.Pixel):
					break;
			}
		}

		/// <summary>
		/// Performs the calculations pertinent to the point's Z dimension coordinates
		/// </summary>
		public override void CalculateZDimCoordinates()
		{
			double	zValue = 0.0;
			if(m_ShapeSeries.m_bUseZValues == true)
			{
				zValue = CommonFunctions.ToDouble(m_ZValues.GetValueForIndex(m_nIndex));

			}
			else 
			{
				// Without Z values each series sits at its own series index on the depth axis.
				zValue = m_Series.GetSeriesIndex();
			}					

			double dz = CommonFunctions.ToDouble(m_ShapeSeries.m_ZSizes.GetValueForIndex(m_nIndex));
			double	dhz = dz / 2;

			MeasurementUnits sizeUnits = m_ShapeSeries.m_ZSizesUnits;
			switch(sizeUnits)
			{
				case(MeasurementUnits.Model):
					m_fZEnd = m_fZBegin = m_Series.m_DepthAxis.GetValueCoordinate(zValue);
					m_fZBegin -= (float)dhz;
					m_fZEnd += (float)dhz;
					break;
				case(MeasurementUnits.Scale):
					m_fZBegin = m_Series.m_DepthAxis.GetValueCoordinate(zValue - dhz);
					m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate(zValue + dhz);
					break;
				case(MeasurementUnits.Pixel):
					break;
			}
		}

		/// <summary>
		/// Determines the appearance for the polygons of each data point
		/// </summary>
		public override void DetermineFillAppearance()
		{
			// Series mode uses the series' shape fill; other modes use the base rule.
			if(m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series) 
			{
				m_FillEffect = m_ShapeSeries.m_ShapeFillEffect;
			}
			else 
			{
				base.DetermineFillAppearance();
			}
		}

		/// <summary>
		/// Determines the appearance for the lines of each data point
		/// </summary>
		public override void DetermineLineAppearance()
		{
			if(m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series) 
			{
				m_LineProps = m_ShapeSeries.m_ShapeBorder;
			}
			else 
			{
				base.DetermineLineAppearance();
			}
		}

		/// <summary>
		/// Returns whether or not the specified indexed point contains values that can be 
		/// represented in the graph
		/// </summary>
		/// <returns>Whether or not the specified indexed point contains values that can be 
		/// represented in the graph
		/// </returns>
		internal override bool CanProduceValidValues()
		{
			// A point is drawable only if the base values exist and none of its Z value (when
			// used) or three sizes is DBNull.
			if(!base.CanProduceValidValues()) 
			{
				return false;
			}

			if(m_ShapeSeries.UseZValues && m_ZValues.GetValueForIndex(m_nIndex) == System.DBNull.Value) 
			{
				return false;
			}

			if(m_ShapeSeries.m_XSizes.GetValueForIndex(m_nIndex) == System.DBNull.Value) 
			{
				return false;
			}

			if(m_ShapeSeries.m_YSizes.GetValueForIndex(m_nIndex) == System.DBNull.Value) 
			{
				return false;
			}

			if(m_ShapeSeries.m_ZSizes.GetValueForIndex(m_nIndex) == System.DBNull.Value) 
			{
				return false;
			}

			return true;
		}
	}
}
