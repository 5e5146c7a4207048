namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	using System;

	internal class Function_MFI : FuncArrayRes
	{
		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();

			object valuePeriod = GetChild(4).GetAt( 0 );
			if( valuePeriod == System.DBNull.Value )
			{
				m_prevValues.Init( 2 );
				m_prevVolumes.Init( 1 );
				return;
			}

			// The window holds period+1 typical prices, giving period day-to-day comparisons;
			// volume windows are one shorter.
			int nPeriod = Math.Max( (int)((double)valuePeriod + 1.0), 2 );
			m_prevValues.Init( nPeriod );
			m_prevVolumes.Init( nPeriod - 1 );
		}

		internal override object GetAt( int index )
		{	
			object currHigh = GetChild(0).GetAt( index );
			object currLow = GetChild(1).GetAt( index );
      object currClose = GetChild(2).GetAt( index );
      object currValue = System.DBNull.Value;

      // (HLC/3) is 'typical price' (Tip)
      if( (currHigh != System.DBNull.Value) && (currLow != System.DBNull.Value) && (currClose != System.DBNull.Value) )
      {
        currValue = ( (double)currClose + (double)currLow + (double)currHigh )/ 3.0;
      }

			// We need the first m_prevValues.m_nPeriod entries to set the inital (skipped) values.
			if( index == 0 )
				m_prevValues.Store( System.DBNull.Value );

      object currVolume = GetChild(3).GetAt( index );

			// Uses index+1 because one slot was already taken by the leading empty entry.
			if( (index + 1) < m_prevValues.m_nPeriod )
			{
				m_prevValues.Store( currValue );
				m_prevVolumes.Store( currVolume );
			}
			else
			{
				m_prevValues.ShiftAndStore( currValue );
				m_prevVolumes.ShiftAndStore( currVolume );
			}

			// MFR = 10-day Sum of Up Money Flow / 10-day Sum of Down Money Flow over 10 days 

			// Raw Money Flow = Typical Price x Volume
			// Positive Money Flow = the sum of the Raw Money Flow on days when the Typical Price was higher than the previous day

			// We need at least m_prevValues.m_nPeriod entries to start displaying the GRAPH.
			if( (index + 2) < m_prevValues.m_nPeriod )
				return System.DBNull.Value;

			double dPositiveMoneyFlow = 0;
			double dNegativeMoneyFlow = 0;

			object objData;
			object objDataBefore = m_prevValues.GetAt( 0 );
			for( int i=1; i < m_prevValues.m_nPeriod; i++ )
			{
				objData = m_prevValues.GetAt( i );
				// Volume i-1 belongs to the price at i, since the price window is shifted by that
				// leading entry.
				currVolume = m_prevVolumes.GetAt( i-1 );

				// Any gap skips the comparison but still advances the previous price.
				if( (objDataBefore == System.DBNull.Value)||(objData == System.DBNull.Value)||(currVolume == System.DBNull.Value) )
				{
					objDataBefore = objData;
					continue;
				}

				// Equal prices count as neither positive nor negative flow.
				if( (double)objData > (double)objDataBefore )
					dPositiveMoneyFlow += (double)objData * (double)currVolume;

				if( (double)objData < (double)objDataBefore )
					dNegativeMoneyFlow += (double)objData * (double)currVolume;

				objDataBefore = objData;
			}

			// No negative flow gives 100, whether the window rose or stayed flat.
			if( dNegativeMoneyFlow == 0.0 )
				return 100.0;

			double dRatio = dPositiveMoneyFlow / dNegativeMoneyFlow;

			// Example: positive 300, negative 100 gives ratio 3 and result 75.
			double dResult = 100.0 - ( 100.0 / ( 1 + dRatio ) );

			return dResult;
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();

			if( m_arrChild.Count != 5 )
				FunctionException.Throw( this.GetType(), true );

			if( GetChild(0).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(1).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(2).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(3).IsArrayResult() == false )
				FunctionException.Throw( this.GetType(), false );

			if( GetChild(4).IsArrayResult() == true )
				FunctionException.Throw( this.GetType(), false );
		}

		internal override int GetResultSize()
		{
			int nRes1 = GetChild(0).GetResultSize();
			int nRes2 = GetChild(1).GetResultSize();
			int nRes3 = GetChild(2).GetResultSize();
			int nRes4 = GetChild(3).GetResultSize();

			if( nRes2 < nRes1 )
				nRes1 = nRes2;

			if( nRes3 < nRes1 )
				nRes1 = nRes3;

			if( nRes4 < nRes1 )
				nRes1 = nRes4;

			return nRes1;
		}

		internal NPeriodArray m_prevValues;
		internal NPeriodArray m_prevVolumes;

		public Function_MFI()
		{
			m_prevValues = new NPeriodArray();
			m_prevVolumes = new NPeriodArray();
		}
	}
}
