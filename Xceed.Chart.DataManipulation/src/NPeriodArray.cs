using System;
using System.Collections;

namespace Xceed.Chart.DataManipulation
{
	//array used by calculations
	internal class NPeriodArray
	{
		//internal arraylist used as a reference
		private ArrayList m_arrValues;
		//total number of periods
		internal int m_nPeriod;
		internal NPeriodArray()
		{
			m_nPeriod = 0;
			m_arrValues = new ArrayList();
		}
		//initialize array
		internal void Init(int nPeriod)
		{
			m_nPeriod = nPeriod;
			m_arrValues.Clear();
		}
		//store a new value, does not verify that the array is within the period length
		internal void Store(object val)
		{
			m_arrValues.Add(val);
		}
		//discard the old values that should not anymore be taken into account and store new value
		internal void ShiftAndStore(object val)
		{
			// Removes the oldest value, so callers must first fill the array to full length with
			// Store.
			m_arrValues.RemoveAt(0);
			m_arrValues.Add(val);
		}
		//retrieve element at specific location
		internal object GetAt(int index)
		{
			return m_arrValues[index];
		}
		//returns sum of all elements inside array
		internal object CalcElementsSum()
		{
			// Reads the first m_nPeriod slots, so the array must already hold at least that many.
			object val;
			double sum = 0.0;
			for (int i = 0; i < m_nPeriod; i++)
			{
				val = m_arrValues[i];
				if (val == DBNull.Value)
					return DBNull.Value;
				sum += (double)val;
			}
			return sum;
		}
		//returns weighted average
		internal object CalcWeightedAverage(int nIndex)
		{
			object val;
			double sum = 0.0;
			double weightSum = 0.0;
			// Weights run from 1 for the oldest value up to N for the newest, whatever the index.
			// For example with N=3, values 4,5,6 give (4+10+18)/6 = 32/6.
			nIndex = 1;
			for (int i = 0; i < m_nPeriod; i++)
			{
				val = m_arrValues[i];
				if (val == DBNull.Value)
					return DBNull.Value;
				sum       += nIndex       * (double)val;
				weightSum += nIndex;
				nIndex++;
			}
			return sum / weightSum;
		}
		//returns lowest element inside the array
		internal object CalcMinValue()
		{
			object val;
			double minVal = double.MaxValue;
			// Any null in the window makes the minimum null; the same rule applies to the maximum
			// below.
			for (int i = 0; i < m_nPeriod; i++)
			{
				val = m_arrValues[i];
				if (val == DBNull.Value)
					return DBNull.Value;
				if ((double)val < minVal)
					minVal = (double)val;
			}
			return minVal;
		}
		//returns highest element inside the array
		internal object CalcMaxValue()
		{
			object val;
			double maxVal = double.MinValue;
			for (int i = 0; i < m_nPeriod; i++)
			{
				val = m_arrValues[i];
				if (val == DBNull.Value)
					return DBNull.Value;
				if ((double)val > maxVal)
					maxVal = (double)val;
			}
			return maxVal;
		}
	}
}
