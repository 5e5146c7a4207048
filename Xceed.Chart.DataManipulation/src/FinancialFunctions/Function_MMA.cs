/*
 * Before each evaluation, sets the inherited smoothing weight to one over the period in the second
 * child and clears the previous result.
 */
using System;

namespace Xceed.Chart.DataManipulation.FinancialFunctions
{
	/// <summary>
	/// Exponential Moving Average
	/// </summary>
	internal class Function_MMA: FuncExpMovAvg
	{
		#region BaseNode members

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			int nVal = 1;
			object objVal = GetChild( 1 ).GetAt( 0 );
			if( objVal != System.DBNull.Value )
			{
				nVal = (int)(double)objVal;
			}
			// A period of 4 gives 0.25; a missing period or one below 1 counts as 1, after
			// truncation toward zero.
			m_dExpPercent = 1.0 / Math.Max( 1, nVal );
			m_prevResult = System.DBNull.Value;
		}

		internal override void ValidateArguments()
		{
			ValidateArgs( GetType() );
		}

		#endregion
	}
}
