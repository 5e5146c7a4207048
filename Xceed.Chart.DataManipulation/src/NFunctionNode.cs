/*
 * Default function node and base of all function nodes; for an unknown function name it returns
 * DBNull at every index. By default, children are validated recursively, and the size is the
 * smallest size among children reporting one (-1 if none). The result is an array if any child's
 * is, and X values come from the first array child. CalcTrueRange is used by NFunction_DINEG.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart.DataManipulation
{
	internal class NFunctionNode : NBaseNode
	{
		internal override object GetAt( int index )
		{
			return DBNull.Value;
		}

		internal override void ValidateArguments()
		{
			foreach( NBaseNode node in m_arrChild )
			{
				node.ValidateArguments();
			}
		}

		internal override int GetResultSize()
		{
			int nResultSize;
			int nMin = int.MaxValue;
			foreach( NBaseNode node in m_arrChild )
			{
				nResultSize = node.GetResultSize();
				// -1 marks scalars, which don't limit length; for example, sizes 10, -1 and 7 give
				// 7.
				if( (nResultSize != -1) && (nResultSize < nMin) )
				{
					nMin = nResultSize;
				}
			}

			if( nMin == int.MaxValue )
			{
				return -1;
			}
			return nMin;
		}

		internal override bool IsArrayResult()
		{
			foreach( NBaseNode node in m_arrChild )
			{
				if( node.IsArrayResult() )
				{
					return true;
				}
			}
			return false;
		}

		internal override DataSeries GetXDataSeries( int nElementsCount )
		{
			NBaseNode arrayNode = null;
			foreach( NBaseNode node in m_arrChild )
			{
				if( node.IsArrayResult() )
				{
					arrayNode = node;
					break;
				}
			}
			if( arrayNode == null )
			{
				return null;
			}

			return arrayNode.GetXDataSeries( nElementsCount );
		}

		/// <summary>
		/// Returns the largest of high minus low, high minus close, and close minus low; for
		/// example, close 12, high 10 and low 9 give 3.
		/// </summary>
		internal static double CalcTrueRange( double dCloseY, double dHi, double dLo )
		{
			double dTR = dHi - dLo;
			double dTemp = dHi - dCloseY;
			if( dTemp > dTR ) 
			{
				dTR = dTemp;
			}
			dTemp = dCloseY - dLo;
			if( dTemp > dTR )
			{
				dTR = dTemp;
			}
			return dTR;
		}
	}
}
