/*
 * Computes where a single open/high/low/close data point sits in chart space, and picks its fill
 * and line from whether the close is above the open. UpdateBackpointers must run first, because
 * every other member reads the owning series through m_StockSeries. Calculate runs the X, Y and Z
 * passes and then the orientation step. The Y pass also sets m_bRising, which the two Determine
 * methods read, so it has to run before them. A point counts as empty or invalid when any of the
 * four prices is DBNull, or its X value is DBNull while X values are in use.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{

  [System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  internal class StockDataPoint : XYScatterDataPoint
  {
    public StockDataPoint()
    {
      m_fOpenY = 0;
      m_fHighY = 0;
      m_fLowY = 0;
      m_fCloseY = 0;
    }

    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public override void UpdateBackpointers(IRebindableParent parent)
    {
      base.UpdateBackpointers( parent );
      // The cast requires the owning series to be a StockSeries; all later passes read stock
      // values and candle settings through this field.
      this.m_StockSeries = ( StockSeries )m_Series;
    }

    public override bool CanRenderLines()
    {
      // A point whose own line cannot render still reports renderable lines when the series'
      // high-low line can render.
      return ( m_LineProps.CanRender() || m_StockSeries.m_HighLowLineProps.CanRender() );
    }

    public override void Calculate()
    {
      this.CalculateXDimCoordinates();
      this.CalculateYDimCoordinates();
      this.CalculateZDimCoordinates();

      this.DetermineVertOrientation();
    }

    public override void CalculateXDimCoordinates()
    {
      base.CalculateXDimCoordinates();

      // The X extent is recentred on the base extent's midpoint with the candle width; for
      // example, begin 10, end 30 and width 8 give 16 to 24.
      float fCenter = ( m_fXBegin + m_fXEnd ) / 2;
      m_fXBegin = ( fCenter - ( m_StockSeries.m_fCandleWidth / 2 ) );
      m_fXEnd = ( fCenter + ( m_StockSeries.m_fCandleWidth / 2 ) );
    }

    public override void CalculateYDimCoordinates()
    {
      double theOpen, theHigh, theClose, theLow;

      Axis verticalAxis = m_Series.m_VerticalAxis;

      // find the open position
      theOpen = CommonFunctions.ToDouble( m_StockSeries.m_Values.GetValueForIndex( m_nIndex ) );
      m_fOpenY = verticalAxis.GetValueCoordinate( theOpen );

      // find the high position
      theHigh = CommonFunctions.ToDouble( m_StockSeries.m_HighValues.GetValueForIndex( m_nIndex ) );
      m_fHighY = verticalAxis.GetValueCoordinate( theHigh );

      // find the close position
      theClose = CommonFunctions.ToDouble( m_StockSeries.m_CloseValues.GetValueForIndex( m_nIndex ) );
      m_fCloseY = verticalAxis.GetValueCoordinate( theClose );
      m_bRising = ( theOpen < theClose );

      // find the low position
      theLow = CommonFunctions.ToDouble( m_StockSeries.m_LowValues.GetValueForIndex( m_nIndex ) );
      m_fLowY = verticalAxis.GetValueCoordinate( theLow );

      // find the absolute maximum and minimum
      m_fYBegin = m_fOpenY;
      m_fYEnd = m_fOpenY;

      // The loop keeps the smallest and largest of the four coordinates, so the range holds
      // whatever the axis direction; for example, open 50, high 20, low 90 and close 40 give begin
      // 20 and end 90.
      float [] values = new float []
      {
        m_fHighY,
        m_fLowY,
        m_fCloseY
      };

      for( int i = 0; i < values.Length; i++ )
      {
        float pointValue = values[ i ];

        if( m_fYBegin > pointValue )
        {
          m_fYBegin = pointValue;
        }

        if( m_fYEnd < pointValue )
        {
          m_fYEnd = pointValue;
        }
      }
    }

    public override void CalculateZDimCoordinates()
    {
      m_Series.m_DepthAxis.GetSeriesBeginEnd(
        m_Series.GetSeriesIndex(),
        ref m_fZBegin,
        ref m_fZEnd );

      switch( m_StockSeries.m_CandleStyle )
      {
      case ( CandleStyle.Bar ):
        {
          // With a Z size of 40 and a depth of 75 percent, fDepthSize is 10, so m_fZBegin drops by
          // 5 and m_fZEnd rises by 5.
          float fDepthSize = ( ( GetAbsZSize() * ( 100 - m_StockSeries.m_nCandleDepthPercent ) ) / 100 );
          m_fZBegin -= ( fDepthSize / 2 );
          m_fZEnd += ( fDepthSize / 2 );
          break;
        }

      case( CandleStyle.Stick ):
        {
          // Stick style collapses the Z range to its centre, giving zero depth; styles with no
          // case here keep the depth axis range unchanged.
          float fCenter = ( m_fZBegin + m_fZEnd ) / 2;
          m_fZBegin = fCenter;
          m_fZEnd = fCenter;

          break;
        }
      }
    }

    public override void CalculateForAppearance()
    {
      // Only the Y pass is rerun, since it is the one that refreshes m_bRising before fill and
      // line are chosen.
      this.CalculateYDimCoordinates();
    }

    public override void DetermineFillAppearance()
    {
      if( (int)this.m_Series.m_Appearance.m_FillMode == (int)DataPointFillMode.Auto )
      {
        // Rising or falling is judged on the open and close values, whatever the axis direction;
        // an equal open and close counts as falling.
        m_FillEffect = m_bRising ? m_StockSeries.m_UpFillEffect : m_StockSeries.m_DownFillEffect;
      } else
      {
        base.DetermineFillAppearance();
      }
    }

    public override void DetermineLineAppearance()
    {
      if( (int)this.m_Series.m_Appearance.m_LineMode == (int)DataPointLineMode.Auto )
      {
        // The chosen up or down line replaces m_LineProps, which CanRenderLines then tests.
        m_LineProps = m_bRising ? m_StockSeries.m_UpLineProps : m_StockSeries.m_DownLineProps;
      } else
      {
        base.DetermineLineAppearance();
      }
    }

    internal override bool CanProduceValidValues()
    {
      // Applies the same five DBNull tests as CheckForEmptyDP, but returns the result instead of
      // storing a flag.
      if( ( m_StockSeries.m_bUseXValues ) && ( m_StockSeries.XValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value ) )
        return false;

      if( m_StockSeries.HighValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
        return false;

      if( m_StockSeries.LowValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
        return false;

      if( m_StockSeries.OpenValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
        return false;

      if( m_StockSeries.CloseValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
        return false;

      return true;
    }

    internal override void CheckForEmptyDP()
    {
      m_bIsEmptyDP = ( m_StockSeries.OpenValues[ m_nIndex ] == System.DBNull.Value )
        || ( m_StockSeries.HighValues[ m_nIndex ] == System.DBNull.Value )
        || ( m_StockSeries.LowValues[ m_nIndex ] == System.DBNull.Value )
        || ( m_StockSeries.CloseValues[ m_nIndex ] == System.DBNull.Value )
        || ( ( m_StockSeries.m_bUseXValues ) && ( m_StockSeries.XValues[ m_nIndex ] == System.DBNull.Value ) );
    }

    /// <summary>
    /// Null until UpdateBackpointers assigns it.
    /// </summary>
    internal StockSeries m_StockSeries;

    /// <summary>
    /// Vertical-axis coordinates of the four prices, written by CalculateYDimCoordinates.
    /// </summary>
    internal float m_fOpenY;
    internal float m_fHighY;
    internal float m_fLowY;
    internal float m_fCloseY;
    /// <summary>
    /// True only when open is strictly below close.
    /// </summary>
    internal bool m_bRising;
  }
}
