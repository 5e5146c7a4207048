using System ;
using System.Runtime.InteropServices ;

using Xceed.Chart.Utilities ;

namespace Xceed.Chart.Core
{
	/// <summary>
	///  The AxisRuler class translates values coordinate mapping from the scale to the ruler
	///  and vice versa
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.None )] 
	public class AxisRuler:
		System.ICloneable,
		IRebindable
	{
		#region ATTRIBUTES

		//
		// Nomenclature: Begin and end refers to coordinates along the wall plane
		//				 Start and end refers to a % of this wall plane
		//
	
		///////////////////////////////////////////////////////////////////////
		// Saved member variables
		///////////////////////////////////////////////////////////////////////

		//
		// This variables is used for percentage based start and end positioning;
		//
		internal int m_nUserPositionStartPercent;
		internal int m_nUserPositionEndPercent;

		//
		// Controls the inversion of the axis
		//
		internal bool m_bInverted;

		//
		// Fields related to the paging features
		//
		internal RulerPagingMode m_PagingMode;
		internal int m_nPageCount;
		internal double m_dPageSize;
		internal RulerCurrentPageMode m_CurrentPageMode;
		internal int m_nCurrentPageIndex;
		internal double m_dCurrentPageBegin;

		///////////////////////////////////////////////////////////////////////
		// Non-saved member variables
		///////////////////////////////////////////////////////////////////////

		[NonSerialized]
		Axis m_Axis;

		[NonSerialized]
		internal IRebindableParent m_Parent;

		//
		// These variables are initialized when the size of the ruler is calculated
		//
		[NonSerialized]
		internal int m_nPositionStartPercent;

		[NonSerialized]
		internal int m_nPositionEndPercent;

		//
		// fBegin always corresponds to the min value of the scale and 
		// fEnd to the max value of the scale.
		//
		[NonSerialized]
		internal float m_fBegin;

		[NonSerialized]
		internal float m_fEnd;

		//
		// This variable is initialized each time the scene is updated.
		//
		[NonSerialized]
		internal double m_dMin;

		[NonSerialized]
		internal double m_dMax;

		[NonSerialized]
		internal double m_dTotal;

		[NonSerialized]
		internal double m_dScaleFactor;

		[NonSerialized]
		internal double m_dScaleBegin;

		#endregion

		#region CONSTRUCTION

		///////////////////////////////////////////////////////////////////////
		// Construction
		///////////////////////////////////////////////////////////////////////
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public AxisRuler( )
		{
			//
			// In case width or depth is
			// equal to zero, we ensure that data will be displayed with
			// this dimension to 0.
			//
			m_fBegin = 0.0f;
			m_fEnd = 0.0f;

			m_nPositionStartPercent = 0;
			m_nPositionEndPercent = 100;

			//
			// Saved member variables
			//
			m_nUserPositionStartPercent = 0;
			m_nUserPositionEndPercent = 100;

			m_PagingMode = RulerPagingMode.None;
			m_nPageCount = 5;
			m_dPageSize = 10.0d;
			m_CurrentPageMode = RulerCurrentPageMode.Index;
			m_nCurrentPageIndex = 0;
			m_dCurrentPageBegin = 0.0d;

			//
			// Non-saved member variable
			//
			CreateNonSerializedObjects( );
		}

		#endregion

		#region IRebindable

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void UpdateBackpointers(	IRebindableParent parent )
		{
			// m_Axis is refreshed from the parent here. It is not serialized, so every method that
			// uses it depends on this being called after deserialization or cloning.
			m_Parent = parent;
			m_Axis = ( Axis )m_Parent.ConvertTo( typeof( Axis ) );

			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.UpdateBackpointers( this, parent );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void ClearBackpointers()
		{
			m_Parent = null;
			m_Axis = null;

			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.ClearBackpointers( this );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public void CreateNonSerializedObjects()
		{
            ReflectorReplicator replicator = new ReflectorReplicator();
            replicator.CreateNonSerializedObjects(this);
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}
		#endregion

		#region ICLONABLE implementation
		public object Clone( )
		{
			ReflectorReplicator replicator = new ReflectorReplicator( );
			AxisRuler ruler = ( AxisRuler )replicator.Replicate( this );

			// The replicated copy keeps the same parent, so the clone maps values against the same
			// axis.
			if ( m_Parent != null )
				ruler.UpdateBackpointers( m_Parent );
			return ruler;
		}

		#endregion

		#region ACCESSOR/MUTATOR

		[System.ComponentModel.CategoryAttribute("Paging")]
		[System.ComponentModel.DefaultValueAttribute(RulerPagingMode.None)]
		[System.ComponentModel.DescriptionAttribute("Controls the paging mode of the axis")]
		public RulerPagingMode PagingMode
		{
			set { m_PagingMode = value; }
			get { return m_PagingMode; }
		}

		[System.ComponentModel.CategoryAttribute("Paging")]
		[System.ComponentModel.DefaultValueAttribute(5)]
		[System.ComponentModel.DescriptionAttribute("Specifies the number of axis pages when the PagingMode is set FixedPageCount")]
		public int PageCount
		{
			set { m_nPageCount = value; }
			get { return m_nPageCount; }
		}

		[System.ComponentModel.CategoryAttribute("Paging")]
		[System.ComponentModel.DefaultValueAttribute(10.0d)]
		[System.ComponentModel.DescriptionAttribute("Specifies the size of axis pages when the PagingMode is FixedPageSize")]
		public double PageSize
		{
			set { m_dPageSize = value; }
			get { return m_dPageSize; }
		}

		[System.ComponentModel.CategoryAttribute("Paging")]
		[System.ComponentModel.DefaultValueAttribute(RulerCurrentPageMode.Index)]
		[System.ComponentModel.DescriptionAttribute("Specifies the mode of the current page displayed by the axis")]
		public RulerCurrentPageMode CurrentPageMode
		{
			set { m_CurrentPageMode = value; }
			get { return m_CurrentPageMode; }
		}

		[System.ComponentModel.CategoryAttribute("Paging")]
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("Specifies the index the current page when the CurrentPageMode property is set to Index")]
		public int CurrentPageIndex
		{
			set { m_nCurrentPageIndex = value; }
			get { return m_nCurrentPageIndex; }
		}

		[System.ComponentModel.CategoryAttribute("Paging")]
		[System.ComponentModel.DefaultValueAttribute(0.0d)]
		[System.ComponentModel.DescriptionAttribute("Specifies the begin value of the current page when the CurrentPageMode property is set to BeginValue")]
		public double CurrentPageBeginValue
		{
			set { m_dCurrentPageBegin = value; }
			get { return m_dCurrentPageBegin; }
		}

		[System.ComponentModel.CategoryAttribute("General")]
		[System.ComponentModel.DefaultValueAttribute(false)]
		[System.ComponentModel.DescriptionAttribute("When set to true the axis ruler is displayed in inverted manner")]
		public bool Inverted
		{
			set
			{	m_bInverted = value;	}

			get
			{	return m_bInverted;		}
		}

		[System.ComponentModel.CategoryAttribute("Position")]
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("Specifies the start of the axis ruler in percents of the axis length")]
		public int PositionStartPercent
		{
			set
			{
				//
				// Clamp to the [0, 100] range
				//
				if ( value < 0 )
				{
					m_nUserPositionStartPercent = 0;
					return;
				} 
				if ( value > 100 )
				{
					m_nUserPositionStartPercent = 100;
					return;
				}
				m_nUserPositionStartPercent = value;
			}

			get
			{	return m_nUserPositionStartPercent;		}
		}

		[System.ComponentModel.CategoryAttribute("Position")]
		[System.ComponentModel.DefaultValueAttribute(100)]
		[System.ComponentModel.DescriptionAttribute("Specifies the end of the axis ruler in percents of the axis length")]
		public int PositionEndPercent
		{
			set
			{
				//
				// Clamp to the [0, 100] range
				//
				if ( value < 0 )
				{
					m_nUserPositionEndPercent = 0;
					return;
				} 
				if ( value > 100 )
				{
					m_nUserPositionEndPercent = 100;
					return;
				}
				m_nUserPositionEndPercent = value;
			}

			get
			{	return m_nUserPositionEndPercent;	}
		}

		#endregion

		#region GENERAL USAGE
		///
		/// Calculates the size of the ruler
		///
		internal void CalculateSize()
		{
			// This must run before CalculateTransformation, because the scale factor is derived
			// from m_fBegin and m_fEnd.
			Chart chart = m_Axis.m_Chart;

			//
			// Find min/max for startpercent/endpercent
			//
			if ( m_nUserPositionStartPercent <= m_nUserPositionEndPercent )
			{
				m_nPositionStartPercent =	m_nUserPositionStartPercent;
				m_nPositionEndPercent = m_nUserPositionEndPercent;
			} 
			else 
			{
				m_nPositionStartPercent = m_nUserPositionEndPercent;
				m_nPositionEndPercent = m_nUserPositionStartPercent;
			}

			//
			// Percent for start and end refers always to the wall along
			// the axis orientation
			//
			switch( m_Axis.m_AxisOrientation )
			{
				case AxisOrientation.Depth:
				{
					float fDepth = chart.Depth;

					// Along depth the begin subtracts and the end adds, the opposite of the X and
					// Y cases. The Z coordinates run the other way along the wall.
					m_fBegin = chart.m_fBeginZ - ( m_nPositionStartPercent * fDepth ) / 100.0f;
					m_fEnd = chart.m_fEndZ + ( ( 100 - m_nPositionEndPercent ) * fDepth ) / 100.0f;
				}
				break;
				
				case AxisOrientation.Horizontal:
				{
					float fWidth = chart.Width;

					m_fBegin = chart.m_fBeginX + ( m_nPositionStartPercent * fWidth ) / 100.0f;	
					m_fEnd = chart.m_fEndX - ( ( 100 - m_nPositionEndPercent ) * fWidth ) / 100.0f;
				}
				break;
				
				case AxisOrientation.Vertical:
				{
					float fHeight;
					float fControlBeginY;
					float fControlEndY;

					// The axis ids 6 and 5 are mapped to PolarAxis and RadarAxis by these casts.
					// Those axes measure along their Y radius starting from 0, not along the chart
					// height.
					if ( m_Axis.m_nAxisId == (int)StandardAxis.Polar )
					{
						fHeight = ( ( PolarAxis )m_Axis ).m_fYRadius;
						fControlBeginY = 0.0f;
						fControlEndY = fHeight;
					} 
					else if ( m_Axis.m_nAxisId == (int)StandardAxis.Radar )
					{
						fHeight = ( ( RadarAxis )m_Axis ).m_fYRadius;
						fControlBeginY = 0.0f;
						fControlEndY = fHeight;
					}
					else 
					{
						fHeight = chart.Height;
						fControlBeginY = chart.m_fBeginY;
						fControlEndY = chart.m_fEndY;
					}
					
					// For example, a height of 200 from 0, with start 10% and end 90%, gives a
					// begin of 20 and an end of 180.
					m_fBegin = fControlBeginY + ( m_nPositionStartPercent * fHeight ) / 100.0f;
					m_fEnd = fControlEndY - ( ( 100 - m_nPositionEndPercent ) * fHeight ) / 100.0f;
				}
				break;
				
			}//switch( m_Axis.m_AxisOrientation )
		}


		/// <summary>
		/// This must use the same page size and page begin rules as CalculateTransformation, so
		/// that clamped values fall inside the visible page.
		/// </summary>
		internal void ClampValueToRuler( ref double dValue )
		{
			double dgRangeBegin = m_Axis.m_Scale.m_dMin;
			double dgRangeEnd = m_Axis.m_Scale.m_dMax;

			if ( m_PagingMode == RulerPagingMode.None )
			{
				//
				// No paging, simple
				//
				CommonFunctions.ClampValueDouble( dgRangeBegin, dgRangeEnd, ref dValue );
				return;
			}

			double dPageSize = 0.0d;
			double dTotal = m_Axis.m_Scale.GetTotal();

			if ( m_PagingMode == RulerPagingMode.FixedPageCount )
			{
				// Unlike CalculateTransformation, this page size has no cast or clamp. A page
				// count of zero gives an infinite page size here.
				dPageSize = dTotal / m_nPageCount;
			}
			else // FIX
			{
				dPageSize = m_dPageSize;
				CommonFunctions.ClampValueDouble( 0.0d, dTotal, ref dPageSize );
			}

			double dPageBegin;

			if ( m_CurrentPageMode == RulerCurrentPageMode.BeginValue )
			{
				dPageBegin = m_dCurrentPageBegin;
				CommonFunctions.ClampValueDouble( dgRangeBegin, dgRangeEnd - dPageSize, ref dPageBegin );
			}
			else // INDEX
			{
				dPageBegin = dgRangeBegin + ( dPageSize * m_nCurrentPageIndex );
				CommonFunctions.ClampValueDouble( dgRangeBegin, dgRangeEnd - dPageSize, ref dPageBegin );
			}

			// With paging, values outside the current page are pulled to the page edges, not to
			// the scale limits.
			CommonFunctions.ClampValueDouble( dPageBegin, dPageBegin + dPageSize, ref dValue );
		}


		///
		/// Retrieves the stored transformation factors
		///
		internal void CalculateTransformation()
		{
			//
			// Get total
			//
			m_dTotal = m_Axis.m_Scale.GetTotal();

			//
			// Get max/min for current scale
			//
			m_dMin = m_Axis.m_Scale.m_dMin;
			m_dMax = m_Axis.m_Scale.m_dMax;

			//
			// Calculate 
			//
			if ( m_PagingMode == RulerPagingMode.None )
			{
				// Without paging the whole scale range maps onto the ruler. For example, a ruler
				// from 0 to 200 and a scale from 10 to 60 give a factor of 200 / 50 = 4, so the
				// value 35 lands at 0 + 4 * (35 - 10) = 100. If m_dTotal is zero the factor is not
				// finite, but the value mappings check m_dTotal before they use it.
				m_dScaleFactor = ( m_fEnd - m_fBegin ) / m_dTotal;
				m_dScaleBegin = m_dMin;
				return;
			}
	
			double dPageSize = 0.0d;

			if ( m_PagingMode == RulerPagingMode.FixedPageCount )
			{
				// Only one page of the range fills the ruler. For example, a total of 100, 5 pages
				// and a 200 long ruler give a factor of 200 * 5 / 100 = 10 per unit and a page
				// size of 20. A page count of zero makes the page size infinite.
				m_dScaleFactor = ( ( m_fEnd - m_fBegin ) * m_nPageCount ) / m_dTotal;
				dPageSize = m_dTotal / (double) m_nPageCount;
			}
			else
			{
				// The page size is clamped to [0, total], so a page never spans more than the
				// whole scale. A page size of zero makes the factor infinite.
				dPageSize = m_dPageSize;
				CommonFunctions.ClampValueDouble( 0.0d, m_dTotal, ref dPageSize );
				m_dScaleFactor = ( m_fEnd - m_fBegin ) / dPageSize;
			}

			if ( m_CurrentPageMode == RulerCurrentPageMode.BeginValue )
			{
				m_dScaleBegin = m_dCurrentPageBegin;
				// The page begin is clamped so the whole page stays inside [min, max]. When the
				// page size equals the total, the only allowed begin is min.
				CommonFunctions.ClampValueDouble( m_dMin, m_dMax - dPageSize, ref m_dScaleBegin );
			}
			else // INDEX
			{
				// For example, with min 0, a page size of 20 and an index of 7, the begin is 140.
				// It is then clamped down to max - 20, so an out of range index shows the last
				// page.
				m_dScaleBegin = m_dMin + ( dPageSize * (double)m_nCurrentPageIndex );
				CommonFunctions.ClampValueDouble( m_dMin, m_dMax - dPageSize, ref m_dScaleBegin );
			}
		}

		///
		/// Convert a value to a coordinate
		///
		internal float GetValueCoordinate( double dValue )
		{
			//
			// We use relative begin and end here because they are
			// relative to the wall in 3D space and not to the control !
			//
			return ValueToCoordinate( dValue, m_fBegin, m_fEnd );
		}

		///
		/// Returns the size/height/length of the axis ruler
		///
		internal float GetSize()
		{
			// The absolute value keeps the size positive on axes whose begin is greater than their
			// end.
			return Math.Abs(m_fEnd - m_fBegin);
		}

		///
		/// Clamps a coordinate to both beginning and end of the axis
		///
		internal void Clamp( ref float fCoord )
		{
			//
			// Test normal condition : begin < end for all axes
			//
			if ( m_fBegin < m_fEnd )
			{
				CommonFunctions.ClampValueFloat( m_fBegin, m_fEnd, ref fCoord );
			}
			else
			{
				CommonFunctions.ClampValueFloat( m_fEnd, m_fBegin, ref fCoord );
			}
		}

		///
		/// Private helper method to translate a value coordinate to the axis
		///
		private float ValueToCoordinate( double dValue, float fBegin, float fEnd )
		{
			//
			// Check range validity
			//
			if( m_Axis.m_Scale.m_bValidScale == false )
			{
				// With an invalid scale, a zero total, or a non-positive logarithmic value, the
				// position falls back to the ruler end that stands for the minimum.
				return ( m_bInverted == false ) ? (fBegin) : (fEnd);
			}

			//
			// Check domain validity
			//
			if ( m_dTotal == 0.0d )
			{
				return ( m_bInverted == false ) ? (fBegin) : (fEnd);
			}

			//
			// Query axis scaling type
			//
			if ( m_Axis.ScaleMode == AxisScaleMode.Logarithmic )
			{
				//
				// Test for log of a non-positive number
				//
				if ( dValue <= 0 )
				{
					return ( m_bInverted == false ) ? (fBegin) : (fEnd);
				}

				//
				// Cut the value to a log
				//
				dValue = CommonFunctions.Logarithm( m_Axis.LogarithmicScale.m_dLogarithmBase, dValue );
			}

			//
			// Translate a value to a coordinate
			//
			float fResult;

			//
			// Invert the axis if necessary
			//
			if ( m_bInverted == false )
			{
				fResult = (float)(fBegin + ( m_dScaleFactor * (dValue - m_dScaleBegin)));
			}
			else
			{
				// Inverted axes measure from fEnd backwards, so the minimum sits at fEnd.
				fResult = (float)(fEnd - ( m_dScaleFactor * (dValue - m_dScaleBegin)));
			}

			return fResult;
		}
		#endregion

		///
		/// Transformation from ruler to data (Dotnet utility)
		///
		public double CoordinateToValue( float fCoord )
		{
			float fBegin = m_fBegin;
			float fEnd = m_fEnd;
			
			//
			// Check range validity
			//
			if( m_Axis.m_Scale.m_bValidScale == false )
			{
				return 0.0d;
			}

			//
			// Check domain validity
			//
			if ( m_dTotal == 0.0d )
			{
				return 0.0d;
			}

			//
			// Validate scale
			//
			if ( m_dScaleFactor == 0.0d )
			{
				return 0.0d;
			}

			double dValue;

			//
			// Invert the axis if necessary
			//
			if ( m_bInverted == false )
			{
				dValue = m_dScaleBegin + ( (fCoord - fBegin ) / m_dScaleFactor );
			}
			else
			{
				dValue = m_dScaleBegin - ( (fCoord - fEnd ) / m_dScaleFactor );
			}

			//
			// Query axis scaling type
			//
			if ( m_Axis.ScaleMode == AxisScaleMode.Logarithmic )
			{
				double dBase = m_Axis.LogarithmicScale.m_dLogarithmBase;
				// This undoes the logarithm: base^x = 10^(x * log10(base)). For example, base 2
				// with x = 3 gives 8.
				dValue = Math.Pow(10, dValue * Math.Log10( dBase ) );
			}

			//
			// Translate a coordinate to a value
			//
			return dValue;
		}	
	}
}
