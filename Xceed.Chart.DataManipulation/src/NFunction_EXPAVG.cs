using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Exponential average in which the weight argument is used directly and clamped to the range
	/// [0,1]; a missing weight means 0.
	/// </summary>
	internal class NFunction_EXPAVG : NFuncArrayRes
	{
		//Previous result
		private object m_prev;
		//Exponential percentage
		private double m_dExpWeight;

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval();
			m_prev = DBNull.Value;
			object weight = GetChild(1).GetAt(0);
			if (weight == DBNull.Value)
			{
				m_dExpWeight = 0;
				return;
			}
			m_dExpWeight = (double)weight;
			if (m_dExpWeight < 0)
			{
				m_dExpWeight = 0;
			}
			if (m_dExpWeight > 1)
			{
				m_dExpWeight = 1;
			}
		}

		internal override object GetAt(int index)
		{
			// The previous result is kept, so each output blends the input with the previous
			// average. For example with a=0.5, inputs 10, 20 and 30 give 10, 15 and 22.5.
			object prev = m_prev;
			object current = GetChild(0).GetAt(index);
			// Update prev
			m_prev = current;
			// A null input also resets the previous value, so the next point is returned
			// unblended.
			if (current == DBNull.Value)
			{
				return DBNull.Value;
			}
			if (prev == DBNull.Value)
			{
				// 1st point
				return current;
			}
			else
			{
				// EWMA(today) = exponential weight (or smoothing constant) * (today’s value) + (1 – exponential weight) * (EWMA - 1)
				//             = a*c + (1-a)*p
				m_prev = m_dExpWeight * (double)current + (1 - m_dExpWeight) * (double)prev;
				return m_prev;
			}
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count != 2)
			{
				FunctionException.Throw(FunctionType.ExpAvg, true);
			}
			if (!GetChild(0).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.ExpAvg, false);
			}
			if (GetChild(1).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.ExpAvg, false);
			}
		}
	}
}
