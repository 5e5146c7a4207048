/*
 * Places one bar of a bar series in chart space for a single category index. It computes the bar's
 * x span inside its cluster, its z span along the depth axis, and its y span for a plain, stacked
 * or percent-stacked bar. Calculate runs these steps in a fixed order, using the series and group
 * references set by UpdateBackpointers. The group's StackGroup clusters set the stack mode and
 * supply the per-category sums that place a stacked bar on top of earlier ones.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
  #region BarDataPoint class internal implementation

  //************************************************************
  // BarDataPoint class internal implementation
  //************************************************************

  [
    ClassInterface( ClassInterfaceType.AutoDual ),
	EditorBrowsable(EditorBrowsableState.Advanced)
  ]
  internal class BarDataPoint : DataPoint
  {
    // fields
    public StackMode m_StackMode;
    /// <summary>
    /// Extent of the whole stack that holds this bar. Only the stacked and percent-stacked paths
    /// set it; a plain bar leaves it as it was.
    /// </summary>
    public float m_fStackBeginY, m_fStackEndY;

    protected int m_nBarCluster, m_nBarIndexInCluster;

    protected BarSeries m_BarSeries;
    protected BarGroup m_BarGroup;

    // sums per stack, used to build a bar stack of modes StackMode.Stack, StackMode.StackPercent
    protected double m_dTotalNegSum, m_dTotalPosSum,
                     m_dCurNegSum, m_dCurPosSum;


    // ctors
    public BarDataPoint()
    {
    }

    /// <summary>
    /// Runs the base first and then reads m_Series. The cast throws if the series is not a
    /// BarSeries, and the group is taken from that series.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      base.UpdateBackpointers( parent );

      this.m_BarSeries = (BarSeries) m_Series;
      this.m_BarGroup = m_BarSeries.m_BarGroup;
    }

    /// <summary>
    /// The cluster and index are copied before the coordinate steps because the x span and the
    /// stack lookup both read them.
    /// </summary>
    public override void Calculate()
    {
      // fill the base values
      this.m_dCurValue = CommonFunctions.ToDouble( m_BarSeries.m_Values.GetValueForIndex( m_nIndex ) );

      // store the bar cluster and index in cluster
      this.m_nBarCluster = m_BarSeries.m_nBarCluster;
      this.m_nBarIndexInCluster = m_BarSeries.m_nBarIndexInCluster;

      // now, calculate the remaining settings
      this.CalculateXDimCoordinates();
      this.CalculateZDimCoordinates();
      this.CalculateYDimCoordinates();
      this.DetermineVertOrientation();
    }

    public override void CalculateXDimCoordinates()
    {
      // Shrinks the category to the series' width percent, then cuts it into one slot per cluster.
      // For example, a category 1.0 wide with WidthPercent 80 loses 0.2, or 0.1 per side. If
      // GetAbsXSize then returns 0.8 with 4 clusters, each slot is 0.2 wide, and cluster 2 starts
      // 0.4 past the begin. GapPercent 50 then trims 0.2*50/200 = 0.05 from each side, leaving
      // 0.1.
      m_BarSeries.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, out m_fXBegin, out m_fXEnd );
      float fExcessX = GetAbsXSize() * (100 - m_BarSeries.m_nWidthPercent)/100;
      m_fXBegin += fExcessX / 2;
      m_fXEnd -= fExcessX / 2;

      float fHorzInterval = GetAbsXSize() / m_BarGroup.GetClusterCount();
      float fGapInterval = fHorzInterval * m_BarSeries.GapPercent / 200;
      m_fXBegin += m_nBarCluster * fHorzInterval;
      m_fXEnd = m_fXBegin + fHorzInterval;
      m_fXBegin += fGapInterval;
      m_fXEnd -= fGapInterval;
    }

    public override void CalculateZDimCoordinates()
    {
      int nSeriesIndex = m_BarSeries.GetSeriesIndex();
      m_BarSeries.m_DepthAxis.GetSeriesBeginEnd( nSeriesIndex, ref m_fZBegin, ref m_fZEnd );
      // Moving begin (the larger z) down and end up shrinks the span when DepthPercent is below 100.
      float fExcessZ = GetAbsZSize() * (100 - m_BarSeries.DepthPercent)/100;
      m_fZBegin -= fExcessZ / 2;
      m_fZEnd += fExcessZ / 2;
    }
    public override void CalculateYDimCoordinates()
    {
      // With no stacking the bar takes the plain path. Otherwise the group's sums for this
      // category are gathered first, and a DBNull sum leaves that total at zero. A mode other than
      // Stack or StackPercent leaves the y coordinates unchanged.
      m_StackMode = m_BarGroup.GetClusterStackMode( m_nBarCluster );

      if( m_StackMode == StackMode.None )
      {
        CalculateYDimCoordinatesForNormalBar();
        return;
      }

      StackGroup stackGroup = (StackGroup) m_BarGroup.m_arrClusters[ m_nBarCluster ];

      // get totals for the cluster at the category
      // get the total negative sum
      m_dTotalNegSum = 0;
      object value = stackGroup.GetSumForCategory( m_nIndex, false );

      if( value != System.DBNull.Value )
      {
          m_dTotalNegSum = CommonFunctions.ToDouble(value);
      }

      // get the total positive sum
      m_dTotalPosSum = 0;
      value = stackGroup.GetSumForCategory( m_nIndex, true );

      if( value != System.DBNull.Value )
          m_dTotalPosSum = CommonFunctions.ToDouble( value );

      // get the sums upto and including this bar, by the index
      stackGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex, m_nBarIndexInCluster, ref m_dCurPosSum, ref m_dCurNegSum );

      if( m_StackMode == StackMode.Stack )
      {
        CalculateYDimCoordinatesForStackedBar();
        return;
      }

      if( m_StackMode == StackMode.StackPercent )
      {
        CalculateYDimCoordinatesForStackedPercentBar();
      }
    }

    public override void DetermineFillAppearance()
    {
      // Series fill mode uses the series' bar fill; any other mode falls back to the base choice.
      // The line appearance below follows the same rule with the bar border.
      if( m_BarSeries.m_Appearance.m_FillMode == AppearanceFillMode.Series )
        m_FillEffect = m_BarSeries.m_BarFillEffect;
      else
        base.DetermineFillAppearance();
    }

    public override void DetermineLineAppearance()
    {
      if( m_BarSeries.m_Appearance.m_LineMode == AppearanceLineMode.Series )
        m_LineProps = m_BarSeries.m_BarBorder;
      else
        base.DetermineLineAppearance();
    }

    public override void DetermineVertOrientation()
    {
      StackMode bgsm = m_BarGroup.GetClusterStackMode( m_nBarCluster );

      // A plain bar points down only when an origin is used and its value lies below that origin.
      // A stacked bar follows the sign of its value. A percent-stacked bar always points up, since
      // its span is built from absolute values.
      switch( bgsm )
      {
        case StackMode.None:
          if( m_BarSeries.m_bUseOrigin && m_dCurValue < m_BarSeries.m_dOrigin )
            m_VertOrientation = VerticalOrientation.Down;
          else
            m_VertOrientation = VerticalOrientation.Up;
          break;

        case StackMode.Stack:
          m_VertOrientation = ( m_dCurValue >= 0 ) ? VerticalOrientation.Up : VerticalOrientation.Down;
          break;

        case StackMode.StackPercent:
          m_VertOrientation = VerticalOrientation.Up;
          break;
      }
    }

    public float GetStackCenterY()
      { return ( m_fStackBeginY + m_fStackEndY ) / 2; }

    /// <summary>
    /// Abs keeps the height positive whichever end is larger. A negative stack sets its begin from
    /// the negative total and its end from zero.
    /// </summary>
    public float GetAbsStackSizeY()
      { return Math.Abs( m_fStackEndY - m_fStackBeginY ); }

    /// <summary>
    /// Without an origin, the bar starts at the minimum of m_Values instead.
    /// </summary>
    protected void CalculateYDimCoordinatesForNormalBar()
    {
      Axis vertAxis = m_BarSeries.m_VerticalAxis;

      // if bar has an origin
      if( m_BarSeries.UseOrigin )
        m_fYBegin = vertAxis.GetValueCoordinate( m_BarSeries.Origin );
      else
        m_fYBegin = vertAxis.GetValueCoordinate( CommonFunctions.ToDouble(m_Values.GetMinValueDbl()) );

      m_fYEnd = vertAxis.GetValueCoordinate( m_dCurValue );
    }

    /// <summary>
    /// Positive and negative values stack on separate running sums, both anchored at zero. For
    /// example, if the positive sum arrives as 3 and the value is 2, the bar spans 3 to 5 and the
    /// stack spans 0 to the positive total. A value of -1 with a negative sum of -2 spans -2 to -3.
    /// </summary>
    protected void CalculateYDimCoordinatesForStackedBar()
    {
      Axis vertAxis = m_BarSeries.m_VerticalAxis;

      // calculate the coordinates
      if( m_dCurValue >= 0 )
      {
        m_fYBegin = vertAxis.GetValueCoordinate( m_dCurPosSum );
        m_dCurPosSum += m_dCurValue;
        m_fYEnd = vertAxis.GetValueCoordinate( m_dCurPosSum );

        // assing the total stack's extent
        m_fStackBeginY = vertAxis.GetValueCoordinate( 0 );
        m_fStackEndY = vertAxis.GetValueCoordinate(m_dTotalPosSum);
      }
      else
      {
        m_fYBegin = vertAxis.GetValueCoordinate( m_dCurNegSum );
        m_dCurNegSum += m_dCurValue;
        m_fYEnd = vertAxis.GetValueCoordinate( m_dCurNegSum );

        // assing the total stack's extent
        m_fStackEndY = vertAxis.GetValueCoordinate( 0 );
        m_fStackBeginY = vertAxis.GetValueCoordinate(m_dTotalNegSum);
      }
    }

    /// <summary>
    /// Works on absolute values, and each bar becomes a fraction of the whole on a 0 to 1 axis. For
    /// example, totals of 7 and -1 give 8. With running sums 3 and 0 and a value of -1, the bar
    /// spans 3/8 = 0.375 to 4/8 = 0.5.
    /// </summary>
    protected void CalculateYDimCoordinatesForStackedPercentBar()
    {
      Axis vertAxis = m_BarSeries.m_VerticalAxis;

      // now calculate the coordinates
      // count the absolute sum for this bar => all the positives + the negatives absolute sum
      m_dTotalPosSum += Math.Abs( m_dTotalNegSum );
      m_dCurPosSum += Math.Abs( m_dCurNegSum );

      // we divide BY the abs sum, not the total pos sum...
      // note.. the total neg sum is alreay negative
      if( m_dTotalPosSum == 0 )
      {
        // A zero total would divide by zero below, so the bar and its stack collapse to the zero
        // coordinate.
        m_fYEnd = m_fYBegin = vertAxis.GetValueCoordinate( 0 );
        m_fStackBeginY = m_fStackEndY = vertAxis.GetValueCoordinate( 0 );
        return;
      }

      m_fYBegin = vertAxis.GetValueCoordinate( m_dCurPosSum / m_dTotalPosSum );

      m_dCurPosSum += Math.Abs( m_dCurValue );
      m_fYEnd = vertAxis.GetValueCoordinate( m_dCurPosSum / m_dTotalPosSum );

      // assing the total stack's extent
      m_fStackBeginY = vertAxis.GetValueCoordinate( 0 );
      m_fStackEndY = vertAxis.GetValueCoordinate( 1 );
    }
  }

  #endregion
}
