/*
 * Supplies gamma helpers to derived function nodes. Gamma returns an exact factorial for
 * whole-number arguments and otherwise exponentiates GammaLn, which approximates the natural log
 * of gamma with a fixed six-coefficient series.
 */
using System;

using Xceed.Chart.Core;


namespace Xceed.Chart.DataManipulation
{
	/// <summary>
	/// FuncBetaGamma contains support for functions Beta, BetaLn, Gamma and GammaLn.
	/// </summary>
	/// 
	internal class FuncBetaGamma: FunctionNode
	{
		#region Internal methods

		internal double Gamma( double z )
		{
			int nz = (int)z;
			// Whole numbers take the exact path: the loop multiplies 2 through n - 1, so Gamma(5)
			// = 24 and Gamma(1) = Gamma(2) = 1.
			if( nz == z )
			{
				// included in Gamma cathegory
				// (n-1)!, n-integer
				// ---
				if( nz - 1 == 0 )
				{
					return 1.0;
				}
				double dResFact = 1.0;
				for( int i = 2 ; i < nz ; ++i )
				{
					dResFact *= i;
				}
				return dResFact;
			}
			// none of exceptions met, go on
			return Math.Exp( GammaLn( z ) );
		}

		internal double GammaLn( double xx )
		{
			// Non-positive input gives NaN, which Gamma then passes through Math.Exp for
			// non-integer arguments.
			if( xx <= 0.0 )
			{
				return double.NaN;
			}
            double x;
            double t;
            double ser;
            double[] cof = new double[6];			
            cof[0] = 76.18009172947146;
			cof[1] = -86.50532032941678;
			cof[2] = 24.01409824083091;
			cof[3] = -1.231739572450155;
			cof[4] = 1.208650973866179e-3;
			cof[5] = -.5395239384953e-5;
            x = xx;
            t = x;
            t += 5.5;
            t -= (x + 0.5) * Math.Log(t);

            ser = 1.000000000190015;
            for (int j = 0; j <= 5; j++)
            {
                x = x + 1;
                ser += (cof[j] / x);
            }

            return -t + Math.Log(2.5066282746310007 * ser / xx);
		}

		#endregion
	}
}
