/*
 * Holds one data point's index, value and computed 3D box, with its fill, line, cursor and
 * tooltip. It derives sizes, centers and label anchors from that box. UpdateBackpointers must run
 * before any calculation, which reads the series and values through the cached fields. Calculate
 * reads the value, then fills x, y and z, orientation and interactivity in that order, and
 * subclasses override single steps. DetermineAppearance takes fill and line from the series
 * appearance or, for a point whose value is DBNull, from the empty-point settings.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;


namespace Xceed.Chart.Core
{
	[EditorBrowsable(EditorBrowsableState.Never), ClassInterface(ClassInterfaceType.AutoDual)]
	internal class DataPoint : IRebindable
	{
		/// <summary>
		/// Up or Down as computed; GetDisplayVertOrientation flips it when the vertical ruler is
		/// inverted.
		/// </summary>
		public VerticalOrientation	m_VertOrientation;
		/// <summary>
		/// Category index into the series values; -1 until assigned, so IsFirst is false then.
		/// </summary>
		public int					m_nIndex;
		public bool 				m_bIsEmptyDP;

		protected double			m_dCurValue;
		public float				m_fZBegin;
		public float				m_fZEnd;
		public float				m_fXBegin;
		public float				m_fXEnd;
		/// <summary>
		/// Begin is not guaranteed below end, so the size getters use absolute differences.
		/// </summary>
		public float				m_fYBegin;
		public float				m_fYEnd;
		public FillEffect			m_FillEffect;
		public LineProperties		m_LineProps;
		public CursorType			m_Cursor;
		public string				m_sTooltip;
		protected Series			m_Series;
		protected DataSeries 		m_Values;
		protected IRebindableParent 	m_Parent;


		public DataPoint()
		{	
			m_fZBegin   = 0;
			m_fZEnd 	= 0;
			m_fXBegin   = 0;
			m_fXEnd 	= 0;
			m_fYBegin   = 0;
			m_fYEnd 	= 0;

			//initial state
			m_VertOrientation    = VerticalOrientation.Up;
			m_nIndex             = -1;
			
			// These should be null at startup, they get initialized via DetermineAppearance()
			m_FillEffect			= null;
			m_LineProps 			= null;
		}


		#region IRebindable Members


		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent 			= parent;
			m_Series			= (Series) m_Parent.ConvertTo(typeof(Series)) ;
			m_Values			= m_Series.Values;
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void ClearBackpointers()
		{
			// Until UpdateBackpointers runs again, any method that reads the series or values
			// dereferences null.
			m_Parent	= null;
			m_Series	= null;
			m_Values	= null;
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void CreateNonSerializedObjects()
		{ }


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{ 
			return m_Parent;
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void SetParent( IRebindableParent parent )
		{ 
			m_Parent = parent;
			return;
		}


		#endregion


		public virtual void Calculate()
		{
			// The base y calculation reads the value again rather than using m_dCurValue.
			m_dCurValue = CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex));

			CalculateXDimCoordinates();
			CalculateYDimCoordinates();
			CalculateZDimCoordinates();
			DetermineVertOrientation();
			DetermineInteractivity();
		}


		public virtual void CalculateXDimCoordinates()
		{
			m_Series.m_HorizontalAxis.GetCategoryBeginEnd(m_nIndex, out m_fXBegin, out m_fXEnd);
		}


		public virtual void CalculateYDimCoordinates()
		{
			// A plain point has zero height: begin and end share the value's coordinate.
			m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate(
				CommonFunctions.ToDouble(m_Values.GetValueForIndex(m_nIndex))
			);
		}


		public virtual void CalculateZDimCoordinates()
		{
			m_Series.m_DepthAxis.GetSeriesBeginEnd(
				m_Series.GetSeriesIndex(), ref m_fZBegin, ref m_fZEnd
			);
		}


		public virtual bool CanRenderPolygons( SceneGL scene )
		{
			return scene.CanRenderFE(m_FillEffect);
		}


		public virtual bool CanRenderLines()
		{
			return m_LineProps.CanRender();
		}


		public virtual void CalculateForAppearance()
		{
		}


		public virtual void DetermineAppearance()
		{
			// An empty point uses the normal appearance in Normal mode and the empty-point fill
			// and line in DifferentAppearance mode. Any other mode leaves both fields as they
			// were.
			if ( m_bIsEmptyDP )
			{
				switch(m_Series.m_EDPAppearance.m_Mode)
				{
					case EmptyDataPointsAppearanceMode.Normal:
						DetermineFillAppearance();
						DetermineLineAppearance();
						break;
					case EmptyDataPointsAppearanceMode.DifferentAppearance:
						m_FillEffect  	= m_Series.m_EDPAppearance.m_FillEffect;
						m_LineProps 	= m_Series.m_EDPAppearance.m_LineProps;
						break;
				}
			}
			else
			{
				DetermineFillAppearance();
				DetermineLineAppearance();
			}
		}


		public virtual void DetermineFillAppearance()
		{
			switch ( m_Series.m_Appearance.m_FillMode )
			{
				case AppearanceFillMode.Series:
					// Series mode gives the point no fill of its own; the area point overrides
					// this with the series-wide fill.
					m_FillEffect = null;
					break;

				case AppearanceFillMode.DataPoints:
				case AppearanceFillMode.Predefined:
					m_FillEffect = m_Series.m_Appearance.GetFillEffectForIndex(m_nIndex);
					break;
			}
		}

		public virtual void DetermineLineAppearance()
		{
			switch ( m_Series.m_Appearance.m_LineMode )
			{
				case AppearanceLineMode.Series:
					m_LineProps = null;
					break;

				case AppearanceLineMode.DataPoints:
				case AppearanceLineMode.Predefined:
					m_LineProps = m_Series.m_Appearance.GetLinePropsForIndex(m_nIndex);
					break;
			}
		}

		public virtual void DetermineVertOrientation()
		{
			m_VertOrientation = VerticalOrientation.Up;
		}

		public virtual void DetermineInteractivity()
		{
			m_Cursor   = m_Series.Interactivity.GetCursorForIndex(m_nIndex);
			m_sTooltip = m_Series.Interactivity.GetTooltipForIndex(m_nIndex);
		}

		public virtual VerticalOrientation GetDisplayVertOrientation()
		{
			// On an inverted ruler Up displays as Down and the other way round.
			if( m_Series.m_VerticalAxis.m_AxisRuler.m_bInverted == true )
			{
				if( m_VertOrientation == VerticalOrientation.Up )
					return VerticalOrientation.Down;
				else
					return VerticalOrientation.Up;
			}
			else
			{
				return m_VertOrientation;
			}
		}

		public virtual float GetAbsXSize()
		{
			return Math.Abs(m_fXEnd - m_fXBegin);
		}

		public virtual float GetAbsYSize()
		{
			return Math.Abs(m_fYEnd - m_fYBegin);
		}

		public virtual float GetAbsZSize()
		{
			return Math.Abs(m_fZEnd - m_fZBegin);
		}

		public virtual float GetXCenter()
		{
			return (m_fXBegin + m_fXEnd) / 2;
		}

		public virtual float GetYCenter()
		{
			return (m_fYBegin + m_fYEnd) / 2;
		}

		public virtual float GetZCenter()
		{
			return (m_fZBegin + m_fZEnd) / 2;
		}

		public virtual void GetDimensions(ref Vector vec)
		{
			vec.x = GetAbsXSize();
			vec.y = GetAbsYSize();
			vec.z = GetAbsZSize();
		}

		public virtual void GetCenter(ref Vector vec)
		{
			vec.x = GetXCenter();
			vec.y = GetYCenter();
			vec.z = GetZCenter();
		}

		public virtual Vector GetLabelBeginVector()
		{
			Vector v = new Vector();
			v.x = GetXCenter();
			v.z = GetZCenter();
			// Top and Outside anchor the label at the end y, Bottom at the begin y, and Center
			// midway.
			switch( m_Series.m_DataLabels.m_VertAlign )
			{
				case VertAlign.Center:
					v.y = GetYCenter();
					break;
				case VertAlign.Top:
				case VertAlign.Outside:
					v.y = m_fYEnd;
					break;
				case VertAlign.Bottom:
					v.y = m_fYBegin;
					break;
			}
			return v;
		}

		public virtual Vector GetLabelEndVector()
		{
			Vector v = GetLabelBeginVector();
			switch( m_Series.m_DataLabels.m_VertAlign )
			{
				case VertAlign.Top:
				case VertAlign.Outside:
					// The arrow points away from the box in the displayed direction. With the Top
					// alignment, an end y of 10 and an arrow of 2, an Up point gives 12 and a Down
					// point gives 8.
					if( GetDisplayVertOrientation() == VerticalOrientation.Up )
						v.y += m_Series.m_DataLabels.m_fArrowLength;
					else
						v.y -= m_Series.m_DataLabels.m_fArrowLength;
					break;
				case VertAlign.Bottom:
					if( GetDisplayVertOrientation() == VerticalOrientation.Up )
						v.y -= m_Series.m_DataLabels.m_fArrowLength;
					else
						v.y += m_Series.m_DataLabels.m_fArrowLength;
					break;
				case VertAlign.Center:
					break;
			}
			return v;
		}

		internal virtual bool CanRenderDataLabel()
		{
			Vector v = GetLabelBeginVector();

			// The vertical position is checked only when the vertical ruler pages, while the
			// horizontal and depth positions are always checked.
			if( m_Series.m_VerticalAxis.m_AxisRuler.m_PagingMode != RulerPagingMode.None )
			{
				if(m_Series.m_VerticalAxis.IsCoordinateInRuler(v.y) == false)
					return false;
			}

			if(m_Series.m_HorizontalAxis.IsCoordinateInRuler(v.x) == false)
				return false;
			if(m_Series.m_DepthAxis.IsCoordinateInRuler(v.z) == false)
				return false;
			return true;
		}

		
		internal virtual bool CanProduceValidValues()
		{
			// A DBNull value means the point cannot produce a value.
			return m_Values.GetValueForIndex( m_nIndex ) != (object)System.DBNull.Value;
		}


		internal virtual void CheckForEmptyDP()
		{
			m_bIsEmptyDP = m_Values[m_nIndex] == (object)System.DBNull.Value;
		}


		/// <summary>
		/// Recomputes the flag on each call, so it reflects the current values.
		/// </summary>
		internal bool IsEmptyDP()
		{
			CheckForEmptyDP();
			return m_bIsEmptyDP;
		}

		public virtual float GetMarkerDepth()
		{
			return GetAbsZSize();
		}


		public bool IsFirst()
		{
			return (m_nIndex == 0);
		}

		public bool IsLast()
		{
			// Compares against the series' category count, so the last category is at count minus
			// one.
			return (m_nIndex == m_Series.m_nCategoriesCount-1);
		}
	}
}
