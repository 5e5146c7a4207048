/*
 * Computes the true range of each point from close, high and low series, using the close kept from
 * the previous call. OnBeforeEval must clear that close first, and GetAt must then run in index
 * order.
 */
using System;

namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// Calc true range.
	/// </summary>
	internal class NFunction_TR : NFuncArrayRes
	{
		private object m_prevClose;

		internal override void OnBeforeEval()
		{
			base.OnBeforeEval ();
			m_prevClose = DBNull.Value;
		}

		internal override object GetAt(int index)
		{
			// ----------
			// TR = Maximum(ABS(n(high)-n(low)), ABS(n(high)-n-1(close)), ABS(n(low)-n-1(close))
			// ----------
			object prevClose = m_prevClose;
			// The close is stored before any null check, so the first point is always null and a
			// null close makes the next point null.
			m_prevClose = GetChild(0).GetAt(index);

			object high = GetChild(1).GetAt(index);
			object low = GetChild(2).GetAt(index);
			if (prevClose == DBNull.Value)
			{
				return DBNull.Value;
			}
			if (high == DBNull.Value)
			{
				return DBNull.Value;
			}
			if (low == DBNull.Value)
			{
				return DBNull.Value;
			}

			return CalcTrueRange((double)prevClose, (double)high, (double)low);
		}

		internal override void ValidateArguments()
		{
			base.ValidateArguments();
			if (m_arrChild.Count != 3)
			{
				FunctionException.Throw(FunctionType.TrueRange, true);
			}
			// All three arguments must be series rather than single values.
			if (!GetChild(0).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.TrueRange, false);
			}
			if (!GetChild(1).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.TrueRange, false);
			}
			if (!GetChild(2).IsArrayResult())
			{
				FunctionException.Throw(FunctionType.TrueRange, false);
			}
		}

		internal override int GetResultSize()
		{
			// -------
			// Determine smallest result.
			// -------.
			int nCloseSize = GetChild(0).GetResultSize();
			int nHighSize = GetChild(1).GetResultSize();
			int nLowSize = GetChild(2).GetResultSize();
			// The result is as long as the shortest series: sizes 10, 8 and 9 give 8.
			int size = nCloseSize;
			if (nHighSize < size)
			{
				size = nHighSize;
			}
			if (nLowSize < size)
			{
				size = nLowSize;
			}
			return size;
		}
	}
}
