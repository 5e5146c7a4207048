/*
 * Holds the shared state of an axis scale: the value range, a validity flag, the tick lists and
 * the two tick calculators. UpdateBackpointers binds the scale to its owning Axis, which the range
 * and tick methods here rely on to reach the chart. It also points the scale and both calculators
 * at the axis's displayed tick arrays. The calculation hooks are empty virtual methods. GetTotal
 * gives the span of the range, and GetInflateInfo merges the inflate ranges of every series bound
 * to the axis.
 */
using System;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsGL;

using Xceed.Chart.Utilities;
using System.ComponentModel;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Base class for the scales of an axis.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.None )]
	public class AxisScale
		: System.ICloneable, IRebindable
	{

		// Data
		internal bool m_bAutoLabels;
		internal int m_nMinorTickCount;

		[NonSerialized]
		internal TypedArrayList m_arrMajorTicks;
		[NonSerialized]
		internal TypedArrayList m_arrMinorTicks;
		/// <summary>
		/// Within this class it is set to true only in UpdateBackpointers; AxisRuler returns a
		/// fallback coordinate or value while it is false.
		/// </summary>
		[NonSerialized]
		internal bool m_bValidScale;
		/// <summary>
		/// Nothing in this class assigns these; GetTotal reads them, and AxisRuler reads them as
		/// the range to map.
		/// </summary>
		[NonSerialized]
		internal double m_dMin, m_dMax;
		[NonSerialized]
		[ChildField]		
		internal AxisMajorTickCalculator m_MajorTickCalc;
		[NonSerialized]
		[ChildField]		
		internal AxisMinorTickCalculator m_MinorTickCalc;
		[NonSerialized]
		internal Axis m_Axis;
		[NonSerialized]
		internal IRebindableParent m_Parent;


		//default constructor
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public AxisScale( )
		{
			m_bAutoLabels = true;
			m_nMinorTickCount = 0;
			// The calculators are created only when null, so calling this again keeps existing
			// calculators.
			CreateNonSerializedObjects();
		}

		#region ICloneable
		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			// The copy is rebound only when this scale has a parent; otherwise its m_Axis stays
			// unset until UpdateBackpointers is called.
			AxisScale cloned = (AxisScale)replicator.Replicate(this);
			
			//Set the non serializable fields
			if(m_Parent != null)
				cloned.UpdateBackpointers(m_Parent);
		
			return(cloned);
		}

		#endregion

		#region IRebindable

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{		
			m_Parent = parent;
			// The cast throws if ConvertTo returns something other than an Axis.
			m_Axis = ( Axis )m_Parent.ConvertTo( typeof( Axis ) );

			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.UpdateBackpointers( this, m_Parent );
			m_bValidScale = true;

			//Set the ticks arrays
			m_arrMajorTicks = m_Axis.m_arrDisplayedMajorTicks;
			// The scale does not own these lists: they are the axis's displayed tick arrays, so
			// m_Axis must be set before this point.
			m_arrMinorTicks = m_Axis.m_arrDisplayedMinorTicks;

			//Update the tick-array for the tick calculators
			m_MajorTickCalc.SetTickArray(m_arrMajorTicks);
			// The minor calculator is given the major list as its master, alongside the minor list
			// it fills.
			m_MinorTickCalc.SetMasterTickArray(m_arrMajorTicks);
			m_MinorTickCalc.SetTickArray(m_arrMinorTicks);
		}
	
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			// Only the replicator's clearing runs here; this method itself does not reset m_Parent
			// or m_Axis.
			replicator.ClearBackpointers(this);
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			if ( m_MajorTickCalc == null )
			{
				m_MajorTickCalc = new AxisMajorTickCalculator();
			}
			if ( m_MinorTickCalc == null )
			{
				m_MinorTickCalc = new AxisMinorTickCalculator();
			}
		}
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return( m_Parent );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		#endregion

		#region ACCESSOR/MUTATOR


		[System.ComponentModel.CategoryAttribute("Axis Texts")]
		[System.ComponentModel.DefaultValueAttribute(true)]
		[System.ComponentModel.DescriptionAttribute("When set to false labels are extracted from the Labels " + 
			"collection of the axis. When set to true labels are " + 
			"automatically generated from this axis scale (if it is the "+
			"active one)")]
		public bool AutoLabels
		{
			set
			{
				m_bAutoLabels = value;
			}
			get
			{
				return( m_bAutoLabels );
			}
		}

		[System.ComponentModel.CategoryAttribute("Ticks")]
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("Controls the count of the automatic minor ticks between two major ticks")]
		public int MinorTickCount
		{
			set{ m_nMinorTickCount = value; }
			get{ return m_nMinorTickCount; }
		}

		#endregion ACCESSOR/MUTATOR

		#region GENERAL USAGE

		/// <summary>
		/// Convert the min/max values
		/// </summary>
		internal virtual void ConvertMinMax()
		{
		}

		/// <summary>
		/// Calculate the min and max for this axis.
		/// </summary>
		internal virtual void CalculateMinMax()
		{
		}

		/// <summary>
		/// Asks the series and resets the majorticks variable if
		/// we need a different (unit) distances passing through the series
		/// </summary>
		internal virtual void InflateWithSeries()
		{
		}

		/// <summary>
		/// Call this function to let the scale calculate
		/// it's major ticks.
		/// </summary>
		internal virtual void CalculateMajorTicks()
		{
		}

		/// <summary>
		/// Call this function to let the scale calculate
		/// it's minor ticks.
		/// </summary>
		internal virtual void CalculateMinorTicks()
		{
		}

		internal virtual double GetTotal()
		{
			// The absolute value makes the span positive even if min exceeds max: min 10 and max
			// -5 give 15. Equal bounds give 0, which AxisRuler treats as an invalid domain.
			return Math.Abs(m_dMax - m_dMin);
		}

		internal virtual void RenderTexts( SceneGL scene )
		{
		}

		internal virtual void RenderTexts2D( SceneGDI scene )
		{
		}

		internal void GetInflateInfo(ref InflateInfo infInfo)
		{
			// Resetting first keeps results from an earlier call out of the total; with no series
			// bound to the axis, infInfo stays in its reset state.
			infInfo.Reset();

			// Query the series
			TypedArrayList arrSeriesIds = new TypedArrayList(typeof(int));
			int nIndex;

			// Fills arrSeriesIds with the indices of the series bound to this axis id.
			m_Axis.m_Chart.Axes.GetAllSeriesForAxis(m_Axis.m_nAxisId, ref arrSeriesIds);
			SeriesBase actSeries;
			InflateInfo infThisInf = new InflateInfo();

			for (nIndex = 0; nIndex < arrSeriesIds.Count; nIndex++)
			{
				actSeries = m_Axis.m_Chart.Series[(int)arrSeriesIds[nIndex]];
				// One InflateInfo is reused for every series: each series fills it, and its range
				// is then merged into infInfo.
				actSeries.GetInflateMinMax(m_Axis, infThisInf);
				infInfo.AccumulateMinMax(infThisInf);
			}
		}

		#endregion GENERAL USAGE
	}
}
