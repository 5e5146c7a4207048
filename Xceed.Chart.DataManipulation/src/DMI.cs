/*
 * Computes the directional indicators from close, high and low series: the negative line, the
 * positive line, and the directional movement index built from both. A shared base checks that
 * each takes three array children (close, high, low) and one scalar period, and sizes the result
 * to the shortest of the three series. Each function resets its running state in OnBeforeEval,
 * then GetAt carries the previous bar and the smoothed sums from one call to the next, so it
 * expects indices in ascending order after that reset. Directional movement and true range are
 * smoothed with weight 1/period, and the first value seeds each average.
 */
namespace Xceed.Chart.DataManipulation
{
  using System;

  internal class FuncCHLPArgs : FuncArrayRes
  {
    internal void ValidateArgs( System.Type type )
    {
      base.ValidateArguments();

      // The count check passes true to FunctionException.Throw, while the kind checks pass false.
      if( m_arrChild.Count != 4 )
        FunctionException.Throw( type, true );

      if( GetChild(0).IsArrayResult() == false )
        FunctionException.Throw( type, false );

      if( GetChild(1).IsArrayResult() == false )
        FunctionException.Throw( type, false );

      if( GetChild(2).IsArrayResult() == false )
        FunctionException.Throw( type, false );

      if( GetChild(3).IsArrayResult() == true )
        FunctionException.Throw( type, false );
    }

    /// <summary>
    /// Smallest length among the three price series, for example sizes 50, 48 and 52 give 48.
    /// </summary>
    internal override int GetResultSize()
    {
      int nRes1 = GetChild(0).GetResultSize();
      int nRes2 = GetChild(1).GetResultSize();
      int nRes3 = GetChild(2).GetResultSize();

      if( nRes2 < nRes1 )
        nRes1 = nRes2;

      if( nRes3 < nRes1 )
        nRes1 = nRes3;

      return nRes1;
    }
  }
}

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	using Xceed.Chart.DataManipulation;

  // Negative Directional Indicator
	internal class Function_DINEG : FuncCHLPArgs
	{
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      m_prevClose = System.DBNull.Value;
      m_prevHigh = System.DBNull.Value;
      m_prevLow = System.DBNull.Value;
      m_prevADM = System.DBNull.Value;
      m_prevATR = System.DBNull.Value;

      // The period is read once as element 0 of the scalar child; DBNull gives 1, otherwise the
      // double is truncated and raised to at least 1, so 14.7 gives 14 and -3 gives 1.
      object valuePeriod = GetChild(3).GetAt( 0 );
      if( valuePeriod == System.DBNull.Value )
      {
        m_nPeriod = 1;
      }
      else
      {
        int nPeriod = Math.Max( 1, (int)((double)valuePeriod) );
        m_nPeriod = nPeriod;
      }

      // Weight of the newest bar in the smoothing: a period of 14 gives about 0.0714, and a period
      // of 1 gives 1, which makes the smoothed values equal the raw ones.
      m_dExpPercent = 1.0 / (double)m_nPeriod;

      // Counts bars that produced a movement value, not calls; a bar that returns DBNull early
      // leaves it unchanged.
      m_nPointIndex = 0;
    }

    internal override object GetAt( int index )
		{
      // The previous bar is captured before the fields are overwritten, and the current bar is
      // stored even when the result is DBNull, so the next call compares against the latest bar.
      object prevHigh = m_prevHigh;
      object prevLow = m_prevLow;
      object prevClose = m_prevClose;

      object currHigh = GetChild(1).GetAt( index );
      object currLow = GetChild(2).GetAt( index );
			m_prevClose = GetChild(0).GetAt( index );
			m_prevHigh = currHigh;
			m_prevLow = currLow;

			// Index 0 returns here because no previous bar exists yet; a bar with a missing value
			// also skips the update but leaves the smoothed sums and the count as they were.
			if( (prevClose == System.DBNull.Value)||(prevHigh == System.DBNull.Value)||(prevLow == System.DBNull.Value)||(currHigh == System.DBNull.Value)||(currLow == System.DBNull.Value) )
				return System.DBNull.Value;

			double dDMPO;
			double dDMMN;

			dDMPO = (double)currHigh - (double)prevHigh;
			if( dDMPO < 0 )
				dDMPO = 0;

			dDMMN = (double)prevLow - (double)currLow;
			if( dDMMN < 0 )
				dDMMN = 0;

			// -DM is kept only when it exceeds the up move: high up 1 and low down 3 keeps 3,
			// while up 3 and down 3 keeps 0.
			if( dDMPO >= dDMMN )
				dDMMN = 0;

			double dATR = FunctionNode.CalcTrueRange( (double)prevClose, (double)currHigh, (double)currLow );

      double dPrevADM, dPrevATR;

      // The first computed bar seeds both averages with the raw values; later bars blend them, so
      // with weight 0.5 a previous -DM of 2 and a new one of 4 give 3.
      if( m_prevADM != System.DBNull.Value )
      {
        dPrevADM = dDMMN * m_dExpPercent + (double)m_prevADM * ( 1.0 - m_dExpPercent );
        dPrevATR = dATR * m_dExpPercent + (double)m_prevATR * ( 1.0 - m_dExpPercent );
      }
      else
      {
        dPrevADM = dDMMN;
        dPrevATR = dATR;
      }

      m_prevADM = dPrevADM;
      m_prevATR = dPrevATR;

      m_nPointIndex++;

      // With period 3 the first non-DBNull result appears at index 3: index 0 only stores the bar,
      // and indices 1 to 3 raise the count to 3.
      if( m_nPointIndex < m_nPeriod )
        return System.DBNull.Value;

			// The result is 100 times smoothed -DM over smoothed true range, so 1.5 over 6 gives
			// 25; a zero true range returns 0 instead of dividing.
			if( dPrevATR != 0.0 )
			{
				return 100.0 * dPrevADM / dPrevATR;
			}
			else
				return 0.0;
		}

    internal override void ValidateArguments()
    {
      this.ValidateArgs( this.GetType() );
    }

    private object m_prevClose;
    private object m_prevHigh;
    private object m_prevLow;
    private object m_prevADM;
    private object m_prevATR;
    private double m_dExpPercent;
    private int m_nPeriod;
    private int m_nPointIndex;
	}

	// Positive Directional Indicator
	internal class Function_DIPOS : FuncCHLPArgs
	{
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      m_prevClose = System.DBNull.Value;
      m_prevHigh = System.DBNull.Value;
      m_prevLow = System.DBNull.Value;
      m_prevADM = System.DBNull.Value;
      m_prevATR = System.DBNull.Value;

      object valuePeriod = GetChild(3).GetAt( 0 );
      if( valuePeriod == System.DBNull.Value )
      {
        m_nPeriod = 1;
      }
      else
      {
        int nPeriod = Math.Max( 1, (int)((double)valuePeriod) );
        m_nPeriod = nPeriod;
      }

      m_dExpPercent = 1.0 / (double)m_nPeriod;

      m_nPointIndex = 0;
    }

    internal override object GetAt( int index )
		{
      object prevHigh = m_prevHigh;
      object prevLow = m_prevLow;
      object prevClose = m_prevClose;

      object currHigh = GetChild(1).GetAt( index );
      object currLow = GetChild(2).GetAt( index );
			m_prevClose = GetChild(0).GetAt( index );
			m_prevHigh = currHigh;
			m_prevLow = currLow;

			if( (prevClose == System.DBNull.Value)||(prevHigh == System.DBNull.Value)||(prevLow == System.DBNull.Value)||(currHigh == System.DBNull.Value)||(currLow == System.DBNull.Value) )
				return System.DBNull.Value;

			double dDMPO;
			double dDMMN;

			dDMPO = (double)currHigh - (double)prevHigh;
			if( dDMPO < 0 )
				dDMPO = 0;

			dDMMN = (double)prevLow - (double)currLow;
			if( dDMMN < 0 )
				dDMMN = 0;

			// Mirror of the negative line: +DM is kept only when it exceeds the down move, so on a
			// tie it becomes 0 and neither directional line moves for that bar.
			if( dDMMN >= dDMPO )
				dDMPO = 0;

      double dATR = FunctionNode.CalcTrueRange( (double)prevClose, (double)currHigh, (double)currLow );

      double dPrevADM, dPrevATR;

      if( m_prevADM != System.DBNull.Value )
      {
        dPrevADM = dDMPO * m_dExpPercent + (double)m_prevADM * ( 1.0 - m_dExpPercent );
        dPrevATR = dATR * m_dExpPercent + (double)m_prevATR * ( 1.0 - m_dExpPercent );
      }
      else
      {
        dPrevADM = dDMPO;
        dPrevATR = dATR;
      }

      m_prevADM = dPrevADM;
      m_prevATR = dPrevATR;

      m_nPointIndex++;

      if( m_nPointIndex < m_nPeriod )
        return System.DBNull.Value;

			if( dPrevATR != 0.0 )
			{
				return 100.0 * dPrevADM / dPrevATR;
			}
			else
				return 0.0;
		}

    internal override void ValidateArguments()
    {
      this.ValidateArgs( this.GetType() );
    }

    private object m_prevClose;
    private object m_prevHigh;
    private object m_prevLow;
    private object m_prevADM;
    private object m_prevATR;
    private double m_dExpPercent;
    private int m_nPeriod;
    private int m_nPointIndex;
	}

  // Directional Movement Indicator
	internal class Function_DMI : FuncCHLPArgs
	{
    internal override void OnBeforeEval()
    {
      base.OnBeforeEval();

      m_prevClose = System.DBNull.Value;
      m_prevHigh = System.DBNull.Value;
      m_prevLow = System.DBNull.Value;
      m_prevADMP = System.DBNull.Value;
      m_prevADMM = System.DBNull.Value;
      m_prevATR = System.DBNull.Value;

      object valuePeriod = GetChild(3).GetAt( 0 );
      if( valuePeriod == System.DBNull.Value )
      {
        m_nPeriod = 1;
      }
      else
      {
        int nPeriod = Math.Max( 1, (int)((double)valuePeriod) );
        m_nPeriod = nPeriod;
      }

      m_dExpPercent = 1.0 / (double)m_nPeriod;

      m_nPointIndex = 0;
    }

    internal override object GetAt( int index )
		{
      object prevHigh = m_prevHigh;
      object prevLow = m_prevLow;
      object prevClose = m_prevClose;

      object currHigh = GetChild(1).GetAt( index );
      object currLow = GetChild(2).GetAt( index );
			m_prevClose = GetChild(0).GetAt( index );
			m_prevHigh = currHigh;
			m_prevLow = currLow;

			if( (prevClose == System.DBNull.Value)||(prevHigh == System.DBNull.Value)||(prevLow == System.DBNull.Value)||(currHigh == System.DBNull.Value)||(currLow == System.DBNull.Value) )
				return System.DBNull.Value;

			double dDMPO;
			double dDMMN;

			dDMPO = (double)currHigh - (double)prevHigh;
			if( dDMPO < 0 )
				dDMPO = 0;

			dDMMN = (double)prevLow - (double)currLow;
			if( dDMMN < 0 )
				dDMMN = 0;

			// The original +DM is saved so the second comparison still sees it after dDMPO may
			// have been zeroed; a tie therefore zeroes both moves, so up 2 and down 2 give 0 and
			// 0.
			double dDMIResult = dDMPO;

			//// We do NOT want to include the else statments!!!
			if( dDMMN >= dDMIResult )
				dDMPO = 0;

			if( dDMIResult >= dDMMN )
				dDMMN = 0;
		
			double dATR = FunctionNode.CalcTrueRange( (double)prevClose, (double)currHigh, (double)currLow );

      double dPrevADMP, dPrevADMM, dPrevATR;

      // m_prevATR is set together with both movement sums, so its DBNull state tells whether all
      // three are seeded.
      if( m_prevATR != System.DBNull.Value )
      {
        dPrevADMP = dDMPO * m_dExpPercent + (double)m_prevADMP * ( 1.0 - m_dExpPercent );
        dPrevADMM = dDMMN * m_dExpPercent + (double)m_prevADMM * ( 1.0 - m_dExpPercent );
        dPrevATR = dATR * m_dExpPercent + (double)m_prevATR * ( 1.0 - m_dExpPercent );
      }
      else
      {
        dPrevADMP = dDMPO;
        dPrevADMM = dDMMN;
        dPrevATR = dATR;
      }

      m_prevADMP = dPrevADMP;
      m_prevADMM = dPrevADMM;
      m_prevATR = dPrevATR;

      m_nPointIndex++;

      if( m_nPointIndex < m_nPeriod )
        return System.DBNull.Value;

      double dADMTemp;
			// Each smoothed movement is divided by the smoothed true range; dPrevADMM is reused to
			// hold the negative ratio.
			if( dPrevATR != 0.0 )
			{
        dADMTemp = dPrevADMP / dPrevATR;
        dPrevADMM = dPrevADMM / dPrevATR;
			}
			else
			{
        dADMTemp = 0;
        dPrevADMM = 0;
			}

      // The index is 100 times the gap between the two ratios over their sum: 0.3 and 0.1 give 100
      // × 0.2 / 0.4 = 50, and a zero sum returns 0.
      dDMIResult = dADMTemp + dPrevADMM;
			if( dDMIResult == 0 )
				return dDMIResult;

			return 100.0 * ( Math.Abs( dADMTemp - dPrevADMM ) / dDMIResult );
    }

    internal override void ValidateArguments()
    {
      this.ValidateArgs( this.GetType() );
    }

    private object m_prevClose;
    private object m_prevHigh;
    private object m_prevLow;
    private object m_prevADMP;
    private object m_prevADMM;
    private object m_prevATR;
    private double m_dExpPercent;
    private int m_nPeriod;
    private int m_nPointIndex;
	}
}
