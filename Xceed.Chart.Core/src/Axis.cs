using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Base class of the chart axes. An axis takes its range from the series displayed on it (or
	/// from a fixed range) through its active scale, which produces the major and minor ticks; its
	/// ruler maps scale values to chart coordinates and back. Const lines, stripes and custom
	/// labels are attached to the axis.
	/// </summary>
	[Serializable]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[TypeConverter( typeof( AxisConverter ) )]
	public abstract class Axis : ICloneable, IRebindable, IRebindableParent, IInteractivityCallback
	{
		#region Fields

		internal int m_nAxisId;
		internal bool m_bVisible;
		internal AxisOrientation m_AxisOrientation;
		internal AxisPredefinedPosition m_PredefinedPos;
		internal AxisStyle m_AxisStyle;
		internal AxisScaleMode m_AxisScaleMode;

		internal float m_fWidth;
		internal float m_fPositionOffset;
		internal float m_fInnerTickLength;
		internal float m_fOuterTickLength;
		internal float m_fMinorTickLength;

		internal bool m_bStaggerTexts;
		internal int m_nStaggerLevels;
		internal float m_fStaggerOffset;

		internal string m_sTitle;
		internal ChartText m_Text;
		internal ChartText m_TitleText;
		internal ValueFormatting m_ValueFormat;

		internal FillEffect m_FillEffect;
		internal LineProperties m_Border;
		internal LineProperties m_InnerTickLineProps;
		internal LineProperties m_OuterTickLineProps;
		internal LineProperties m_MinorTickLineProps;
		internal LineProperties m_MajorLineProps;
		internal LineProperties m_MinorLineProps;
		internal Interactivity m_Interactivity;

		internal AxisScaleNumeric m_NumericScale;
		internal AxisScaleLogarithmic m_LogarithmicScale;
		internal AxisScaleDateTime m_DateTimeScale;
		internal AxisScaleDimension m_DimensionScale;
		internal AxisRuler m_AxisRuler;

		internal AxisConstLineCollection m_AxisConstlines;
		internal AxisLabelCollection m_AxisCustomLabels;
		internal AxisStripeCollection m_AxisStripes;

		// walls on which the major / minor grid lines of this axis are drawn
		internal TypedArrayList m_arrMajorLineWalls;
		internal TypedArrayList m_arrMinorLineWalls;

		// ticks and labels used by the Manual tick modes and by AutoLabels = false
		internal TypedArrayList m_arrManualMajorTicks;
		internal TypedArrayList m_arrManualMinorTicks;
		internal TypedArrayList m_arrManualLabels;

		internal AxisPositionCollection m_arrAxisPositions;

		// Rebuilt by CreateNonSerializedObjects after loading; a copy keeps them.
		[NonSerialized, ChildField]
		internal AxisScale m_Scale;
		[NonSerialized, ChildField]
		internal TypedArrayList m_arrDisplayedMajorTicks;
		[NonSerialized, ChildField]
		internal TypedArrayList m_arrDisplayedMinorTicks;
		// walls on which the stripes of this axis may be shown
		[NonSerialized, ChildField]
		internal TypedArrayList m_arrAllowedWalls;
		[NonSerialized, ChildField]
		internal Vector m_CenterVector;
		[NonSerialized, ChildField]
		internal Vector m_DimensionsVector;
		[NonSerialized]
		internal RenderPass m_RenderPass;
		// in the 2D label pass: the middle of the axis on the surface, the unit step out to its
		// labels' side, and how far the labels drawn so far reach out, in pixels
		[NonSerialized]
		private PointF m_ptAxis2D, m_vecOut2D;
		[NonSerialized]
		private float m_fLabelsReach2D;
		[NonSerialized]
		internal Chart m_Chart;
		[NonSerialized]
		internal AxisCollection m_AxisCollection;
		[NonSerialized]
		internal IRebindableParent m_Parent;

		#endregion

		#region Construction

		[EditorBrowsable( EditorBrowsableState.Never )]
		public Axis()
		{
			m_nAxisId = 0;
			m_bVisible = true;
			m_AxisOrientation = AxisOrientation.Vertical;
			m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
			m_AxisStyle = AxisStyle.Line;

			m_fWidth = 1.0f;
			m_fPositionOffset = 0.0f;
			m_fInnerTickLength = 1.0f;
			m_fOuterTickLength = 2.0f;
			m_fMinorTickLength = 1.0f;

			m_bStaggerTexts = false;
			m_nStaggerLevels = 2;
			m_fStaggerOffset = 2.0f;

			m_sTitle = String.Empty;
			m_Text = new ChartText();
			m_TitleText = new ChartText();
			m_ValueFormat = new ValueFormatting();

			m_FillEffect = new FillEffect();
			m_Border = new LineProperties();
			m_InnerTickLineProps = new LineProperties();
			m_OuterTickLineProps = new LineProperties();
			m_MinorTickLineProps = new LineProperties();
			m_MajorLineProps = new LineProperties();
			m_MinorLineProps = new LineProperties();
			m_Interactivity = new Interactivity();

			m_NumericScale = new AxisScaleNumeric();
			m_LogarithmicScale = new AxisScaleLogarithmic();
			m_DateTimeScale = new AxisScaleDateTime();
			m_DimensionScale = new AxisScaleDimension();
			m_AxisScaleMode = AxisScaleMode.Numeric;
			m_AxisRuler = new AxisRuler();

			m_AxisConstlines = new AxisConstLineCollection();
			m_AxisCustomLabels = new AxisLabelCollection();
			m_AxisStripes = new AxisStripeCollection();

			m_arrMajorLineWalls = new TypedArrayList( typeof( ChartWallType ) );
			m_arrMinorLineWalls = new TypedArrayList( typeof( ChartWallType ) );
			m_arrManualMajorTicks = new TypedArrayList( "Manual Major Ticks", typeof( double ) );
			m_arrManualMinorTicks = new TypedArrayList( "Manual Minor Ticks", typeof( double ) );
			m_arrManualLabels = new TypedArrayList( "Manual Labels", typeof( string ) );
			m_arrAxisPositions = new AxisPositionCollection();

			CreateNonSerializedObjects();
		}

		#endregion

		#region IRebindable, IRebindableParent, ICloneable

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			m_Chart = (Chart)m_Parent.ConvertTo( typeof( Chart ) );
			m_AxisCollection = (AxisCollection)m_Parent.ConvertTo( typeof( AxisCollection ) );

			// children (scales, ruler, collections) find this axis through ConvertTo
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.UpdateBackpointers( this, this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			m_Chart = null;
			m_AxisCollection = null;

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.ClearBackpointers( this );
		}

		/// <summary>
		/// Rebuilds the state that is not serialized: the displayed tick arrays, the active scale,
		/// the allowed stripe walls and the placement vectors.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			if ( m_arrDisplayedMajorTicks == null )
				m_arrDisplayedMajorTicks = new TypedArrayList( typeof( double ) );
			if ( m_arrDisplayedMinorTicks == null )
				m_arrDisplayedMinorTicks = new TypedArrayList( typeof( double ) );
			if ( m_arrAllowedWalls == null )
				m_arrAllowedWalls = new TypedArrayList( typeof( ChartWallType ) );

			m_CenterVector = new Vector();
			m_DimensionsVector = new Vector();
			m_Scale = GetScaleFromMode();

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return true;

			if ( m_Parent != null )
				return m_Parent.CanConvertTo( parentType );

			return false;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return this;

			if ( m_Parent != null )
				return m_Parent.ConvertTo( parentType );

			return null;
		}

		/// <summary>
		/// Describes the axis for a server postback: its chart's index and its own index.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string GetEventDescription( int nID )
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "<Axis> <parameter value = \"" );
			sb.AppendFormat( "{0:}\"", m_Chart.m_ChartCollection.IndexOf( m_Chart ) );
			sb.Append( "/> <parameter value = \"" );
			sb.AppendFormat( "{0:}\"", m_AxisCollection.LastIndexOf( this ) );
			sb.Append( "/>  </Axis>" );
			return sb.ToString();
		}

		/// <summary>
		/// Hits on the axis (its line, ticks and labels) report the axis element, for which
		/// HitTestResult.Axis returns the axis.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement()
		{
			return ChartElement.Axis;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.Axis;
			objectDescription.m_arrIndices = new int[2];
			objectDescription.m_arrIndices[0] = m_Chart.m_ChartCollection.IndexOf( m_Chart );
			objectDescription.m_arrIndices[1] = m_AxisCollection.LastIndexOf( this );
		}

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			Axis axis = (Axis)replicator.Replicate( this );

			if ( m_Parent != null )
				axis.UpdateBackpointers( m_Parent );

			return axis;
		}

		#endregion

		#region Properties

		[Browsable( false )]
		[Description( "The id of the axis; the standard axes have the ids of the StandardAxis values" )]
		public int AxisId
		{
			get { return m_nAxisId; }
		}

		[Category( "General" )]
		[Description( "Specifies whether the axis is visible" )]
		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		[Category( "Position" )]
		[Description( "Specifies the predefined position of the axis" )]
		public AxisPredefinedPosition PredefinedPosition
		{
			get { return m_PredefinedPos; }
			set { m_PredefinedPos = value; }
		}

		[Category( "Position" )]
		[DefaultValue( 0.0f )]
		[Description( "Moves the axis from its predefined position, in model units" )]
		public float PositionOffset
		{
			get { return m_fPositionOffset; }
			set { m_fPositionOffset = value; }
		}

		[Category( "Appearance" )]
		[DefaultValue( AxisStyle.Line )]
		[Description( "Specifies the shape in which the axis is drawn" )]
		public AxisStyle AxisStyle
		{
			get { return m_AxisStyle; }
			set { m_AxisStyle = value; }
		}

		[Category( "Appearance" )]
		[DefaultValue( 1.0f )]
		[Description( "Specifies the thickness of the axis" )]
		public float Width
		{
			get { return m_fWidth; }
			set { m_fWidth = value; }
		}

		[Category( "Appearance" )]
		[Description( "Line properties of the axis line and of the border of a 3D axis" )]
		public LineProperties Border
		{
			get { return m_Border; }
			set { m_Border = value; }
		}

		[Category( "Appearance" )]
		[Description( "Fill effect of a 3D axis" )]
		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
			set { m_FillEffect = value; }
		}

		[Category( "Texts" )]
		[Description( "Text properties of the axis labels" )]
		public ChartText Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		[Category( "Texts" )]
		[Description( "Specifies the axis title" )]
		public string Title
		{
			get { return m_sTitle; }
			set { m_sTitle = ( value == null ) ? String.Empty : value; }
		}

		[Category( "Texts" )]
		[Description( "Text properties of the axis title" )]
		public ChartText TitleText
		{
			get { return m_TitleText; }
			set { m_TitleText = value; }
		}

		[Category( "Texts" )]
		[Description( "Formatting of the automatic labels of a value scale" )]
		public ValueFormatting ValueFormatting
		{
			get { return m_ValueFormat; }
			set { m_ValueFormat = value; }
		}

		[Category( "Ticks" )]
		[DefaultValue( 1.0f )]
		[Description( "Length of the inner major ticks" )]
		public float InnerTickLength
		{
			get { return m_fInnerTickLength; }
			set { m_fInnerTickLength = value; }
		}

		[Category( "Ticks" )]
		[DefaultValue( 2.0f )]
		[Description( "Length of the outer major ticks" )]
		public float OuterTickLength
		{
			get { return m_fOuterTickLength; }
			set { m_fOuterTickLength = value; }
		}

		[Category( "Ticks" )]
		[DefaultValue( 1.0f )]
		[Description( "Length of the minor ticks" )]
		public float MinorTickLength
		{
			get { return m_fMinorTickLength; }
			set { m_fMinorTickLength = value; }
		}

		[Category( "Ticks" )]
		[Description( "Line properties of the inner major ticks" )]
		public LineProperties InnerTickLine
		{
			get { return m_InnerTickLineProps; }
			set { m_InnerTickLineProps = value; }
		}

		[Category( "Ticks" )]
		[Description( "Line properties of the outer major ticks" )]
		public LineProperties OuterTickLine
		{
			get { return m_OuterTickLineProps; }
			set { m_OuterTickLineProps = value; }
		}

		[Category( "Ticks" )]
		[Description( "Line properties of the minor ticks" )]
		public LineProperties MinorTickLine
		{
			get { return m_MinorTickLineProps; }
			set { m_MinorTickLineProps = value; }
		}

		[Category( "Grid" )]
		[Description( "Line properties of the grid lines at the major ticks" )]
		public LineProperties MajorGridLine
		{
			get { return m_MajorLineProps; }
			set { m_MajorLineProps = value; }
		}

		[Category( "Grid" )]
		[Description( "Line properties of the grid lines at the minor ticks" )]
		public LineProperties MinorGridLine
		{
			get { return m_MinorLineProps; }
			set { m_MinorLineProps = value; }
		}

		[Category( "Scaling" )]
		[Description( "Controls the axis scale mode" )]
		public virtual AxisScaleMode ScaleMode
		{
			get { return m_AxisScaleMode; }
			set
			{
				m_AxisScaleMode = value;
				m_Scale = GetScaleFromMode();
			}
		}

		[Category( "Scaling" )]
		[Description( "The scale used when ScaleMode is Numeric" )]
		public AxisScaleNumeric NumericScale
		{
			get { return m_NumericScale; }
		}

		[Category( "Scaling" )]
		[Description( "The scale used when ScaleMode is Logarithmic" )]
		public AxisScaleLogarithmic LogarithmicScale
		{
			get { return m_LogarithmicScale; }
		}

		[Category( "Scaling" )]
		[Description( "The scale used when ScaleMode is DateTime" )]
		public AxisScaleDateTime DateTimeScale
		{
			get { return m_DateTimeScale; }
		}

		[Category( "Scaling" )]
		[Description( "The scale used when ScaleMode is Dimension" )]
		public AxisScaleDimension DimensionScale
		{
			get { return m_DimensionScale; }
		}

		[Category( "Scaling" )]
		[Description( "The ruler of the axis: its extent, inversion and paging" )]
		public AxisRuler Ruler
		{
			get { return m_AxisRuler; }
		}

		[Category( "Attributes" )]
		[Description( "The const lines of the axis" )]
		public AxisConstLineCollection ConstLines
		{
			get { return m_AxisConstlines; }
			set
			{
				m_AxisConstlines = value;
				m_AxisConstlines.UpdateBackpointers( this );
			}
		}

		[Category( "Attributes" )]
		[Description( "The stripes of the axis" )]
		public AxisStripeCollection Stripes
		{
			get { return m_AxisStripes; }
			set
			{
				m_AxisStripes = value;
				m_AxisStripes.UpdateBackpointers( this );
			}
		}

		[Category( "Attributes" )]
		[Description( "The custom labels of the axis" )]
		public AxisLabelCollection CustomLabels
		{
			get { return m_AxisCustomLabels; }
			set
			{
				m_AxisCustomLabels = value;
				m_AxisCustomLabels.UpdateBackpointers( this );
			}
		}

		#endregion

		#region Editors

		public bool ShowAxisConstLinesEditor()
		{
			System.Collections.ArrayList col = ShowCollectionEditor( new AxisConstLineCollectionForm( true ), m_AxisConstlines );
			if ( col != null )
				ConstLines = (AxisConstLineCollection)col;
			return col != null;
		}

		public bool ShowAxisStripesEditor()
		{
			System.Collections.ArrayList col = ShowCollectionEditor( new AxisStripeCollectionForm( true ), m_AxisStripes );
			if ( col != null )
				Stripes = (AxisStripeCollection)col;
			return col != null;
		}

		public bool ShowAxisLabelsEditor()
		{
			System.Collections.ArrayList col = ShowCollectionEditor( new AxisLabelCollectionForm( true ), m_AxisCustomLabels );
			if ( col != null )
				CustomLabels = (AxisLabelCollection)col;
			return col != null;
		}

		// Edits a copy of the collection; the edited collection, or null when cancelled.
		private System.Collections.ArrayList ShowCollectionEditor( CollectionForm form, System.Collections.ArrayList collection )
		{
			form.m_CollectionIn = collection;
			if ( form.ShowDialog() == DialogResult.Cancel )
				return null;

			return form.m_CollectionOut;
		}

		#endregion

		#region Walls

		public bool GetMajorShowAtWall( ChartWallType wall )
		{
			return m_arrMajorLineWalls.Contains( wall );
		}

		public void SetMajorShowAtWall( ChartWallType wall, bool bShow )
		{
			SetShowAtWall( m_arrMajorLineWalls, wall, bShow );
		}

		public bool GetMinorShowAtWall( ChartWallType wall )
		{
			return m_arrMinorLineWalls.Contains( wall );
		}

		public void SetMinorShowAtWall( ChartWallType wall, bool bShow )
		{
			SetShowAtWall( m_arrMinorLineWalls, wall, bShow );
		}

		private void SetShowAtWall( TypedArrayList arrWalls, ChartWallType wall, bool bShow )
		{
			if ( bShow )
			{
				if ( !arrWalls.Contains( wall ) )
					arrWalls.Add( wall );
			}
			else
			{
				arrWalls.Remove( wall );
			}
		}

		#endregion

		#region Internal: set-up

		/// <summary>
		/// Settings every axis of the collection shares; called once all standard axes are in
		/// the collection, and for each custom axis.
		/// </summary>
		internal void InitCommonProperties()
		{
			m_Border.Color = Color.Black;
			m_InnerTickLineProps.Color = Color.Black;
			m_OuterTickLineProps.Color = Color.Black;
			m_MinorTickLineProps.Color = Color.Black;
			m_MajorLineProps.Color = Color.DarkGray;
			m_MinorLineProps.Color = Color.LightGray;
			m_FillEffect.SetSolidColor( Color.Gray );
		}

		/// <summary>
		/// Turns the title along the axis as it appears in the given chart style: the axes that
		/// run up the screen get a title turned by 90 degrees; aligns the labels to the side they
		/// stand on.
		/// </summary>
		internal void InitTitlesAndTexts( PredefinedChartStyle style )
		{
			bool bRunsUp;

			switch ( m_AxisOrientation )
			{
				case AxisOrientation.Vertical:
					bRunsUp = ( style == PredefinedChartStyle.Vertical );
					break;
				case AxisOrientation.Horizontal:
					bRunsUp = ( style != PredefinedChartStyle.Vertical );
					break;
				default:
					bRunsUp = false;
					break;
			}

			m_TitleText.Orientation = bRunsUp ? 90.0f : 0.0f;

			// the labels stand level with their ticks, on the axis's side, facing the axis
			if ( bRunsUp )
			{
				m_Text.HorzAlign = IsOnNegativeSide() ? HorzAlign.Right : HorzAlign.Left;
				m_Text.VertAlign = VertAlign.Middle;
			}
			else
			{
				m_Text.HorzAlign = HorzAlign.Center;
				m_Text.VertAlign = IsOnNegativeSide() ? VertAlign.Top : VertAlign.Bottom;
			}
		}

		/// <summary>
		/// The scale that matches the scale mode.
		/// </summary>
		internal AxisScale GetScaleFromMode()
		{
			switch ( m_AxisScaleMode )
			{
				case AxisScaleMode.Dimension:
					return m_DimensionScale;
				case AxisScaleMode.Logarithmic:
					return m_LogarithmicScale;
				case AxisScaleMode.DateTime:
					return m_DateTimeScale;
				default:
					return m_NumericScale;
			}
		}

		/// <summary>
		/// The name the axis editor lists the axis under.
		/// </summary>
		internal string GetName()
		{
			switch ( m_nAxisId )
			{
				case (int)StandardAxis.Left: return "Vertical Left Axis";
				case (int)StandardAxis.Right: return "Vertical Right Axis";
				case (int)StandardAxis.Bottom: return "Horizontal Bottom Axis";
				case (int)StandardAxis.Top: return "Horizontal Top Axis";
				case (int)StandardAxis.Depth: return "Depth Axis";
				case (int)StandardAxis.Radar: return "Radar Axis";
				case (int)StandardAxis.Polar: return "Polar Axis";
			}

			return "Custom " + ( ( m_AxisOrientation == AxisOrientation.Horizontal ) ? "Horizontal" : "Vertical" ) +
				" Axis " + m_nAxisId.ToString();
		}

		internal virtual bool IsSpecialAxis()
		{
			return false;
		}

		/// <summary>
		/// Indices (in the chart's series collection) of the displayed series that show on this
		/// axis, as each series reports it (the reading side of SeriesBase.DisplayOnAxis).
		/// </summary>
		internal void GetDirectSeries( ref TypedArrayList arrSeries )
		{
			arrSeries.Clear();

			SeriesCollection series = m_Chart.Series;
			int nSeries = series.GetFirstDisplayed();
			while ( nSeries != -1 )
			{
				if ( series[nSeries].GetDisplayOnAxis( m_nAxisId ) )
					arrSeries.Add( nSeries );

				nSeries = series.GetNextDisplayed( nSeries );
			}
		}

		#endregion

		#region Internal: scale and ruler

		/// <summary>
		/// Works out the range of the active scale from its series, its ticks, and the ruler
		/// extent and transformation.
		/// </summary>
		internal void CalculateScaleAndRuler()
		{
			m_Scale = GetScaleFromMode();
			m_Scale.m_bValidScale = true;

			m_Scale.CalculateMinMax();
			m_Scale.InflateWithSeries();
			m_Scale.ConvertMinMax();

			if ( m_Scale.m_bValidScale )
			{
				m_Scale.CalculateMajorTicks();
				m_Scale.CalculateMinorTicks();
			}
			else
			{
				m_arrDisplayedMajorTicks.Clear();
				m_arrDisplayedMinorTicks.Clear();
			}

			m_AxisRuler.CalculateSize();
			m_AxisRuler.CalculateTransformation();
		}

		/// <summary>
		/// Places the axis: its center and dimensions in model coordinates.
		/// </summary>
		internal abstract void CalculateCenterAndDimensions();

		internal void PrepareForRender()
		{
			CalculateScaleAndRuler();
			CalculateCenterAndDimensions();
		}

		/// <summary>
		/// Model coordinate of a scale value along the axis.
		/// </summary>
		internal virtual float GetValueCoordinate( double dValue )
		{
			return m_AxisRuler.GetValueCoordinate( dValue );
		}

		internal bool IsCoordinateInRuler( float fCoord )
		{
			float fMin = Math.Min( m_AxisRuler.m_fBegin, m_AxisRuler.m_fEnd );
			float fMax = Math.Max( m_AxisRuler.m_fBegin, m_AxisRuler.m_fEnd );

			// tolerance for coordinates that miss the ruler end only by rounding
			float fEps = ( fMax - fMin ) * 1e-5f;

			return fCoord >= fMin - fEps && fCoord <= fMax + fEps;
		}

		internal void ClampToRuler( ref float fCoord )
		{
			m_AxisRuler.Clamp( ref fCoord );
		}

		/// <summary>
		/// The scale range in data units (the logarithmic scale keeps exponents, raised back here).
		/// </summary>
		private void GetScaleRange( out double dMin, out double dMax )
		{
			dMin = Math.Min( m_Scale.m_dMin, m_Scale.m_dMax );
			dMax = Math.Max( m_Scale.m_dMin, m_Scale.m_dMax );

			if ( m_AxisScaleMode == AxisScaleMode.Logarithmic )
			{
				dMin = Math.Pow( m_LogarithmicScale.m_dLogarithmBase, dMin );
				dMax = Math.Pow( m_LogarithmicScale.m_dLogarithmBase, dMax );
			}
		}

		internal bool IsValueInScale( double dValue )
		{
			if ( !m_Scale.m_bValidScale )
				return false;

			double dMin, dMax;
			GetScaleRange( out dMin, out dMax );

			return dValue >= dMin && dValue <= dMax;
		}

		internal void ClampToScale( ref double dValue )
		{
			double dMin, dMax;
			GetScaleRange( out dMin, out dMax );

			CommonFunctions.ClampValueDouble( dMin, dMax, ref dValue );
		}

		internal bool CanRenderMinorTicks()
		{
			return m_MinorTickLineProps.CanRender() && m_fMinorTickLength > 0 && m_Scale.m_arrMinorTicks.Count > 0;
		}

		/// <summary>
		/// Model coordinates of the two ends of a stripe, clamped to the scale and the ruler.
		/// </summary>
		internal void GetStriplineCoordinates( AxisStripe stripe, out float fFrom, out float fTo )
		{
			double dFrom = stripe.From;
			double dTo = stripe.To;

			ClampToScale( ref dFrom );
			ClampToScale( ref dTo );

			fFrom = GetValueCoordinate( dFrom );
			fTo = GetValueCoordinate( dTo );

			ClampToRuler( ref fFrom );
			ClampToRuler( ref fTo );
		}

		/// <summary>
		/// Model coordinates of the slot of category nIndex, which takes the scale from
		/// nIndex - 0.5 to nIndex + 0.5, with begin the smaller coordinate. With an empty scale the
		/// category takes the whole chart width.
		/// </summary>
		internal void GetCategoryBeginEnd( int nIndex, out float fBegin, out float fEnd )
		{
			if ( m_Scale.GetTotal() == 0 )
			{
				fBegin = m_Chart.m_fBeginX;
				fEnd = m_Chart.m_fEndX;
				return;
			}

			fBegin = GetValueCoordinate( nIndex - 0.5 );
			fEnd = GetValueCoordinate( nIndex + 0.5 );

			if ( fBegin > fEnd )
			{
				float fTemp = fBegin;
				fBegin = fEnd;
				fEnd = fTemp;
			}
		}

		#endregion

		#region Internal: geometry

		internal virtual Vector GetBeginVector()
		{
			Vector vec = m_CenterVector;
			SetAlong( ref vec, GetAlong( m_CenterVector ) - GetAlong( m_DimensionsVector ) / 2.0f );
			return vec;
		}

		internal virtual Vector GetEndVector()
		{
			Vector vec = m_CenterVector;
			SetAlong( ref vec, GetAlong( m_CenterVector ) + GetAlong( m_DimensionsVector ) / 2.0f );
			return vec;
		}

		internal virtual Vector GetDirectionVector()
		{
			Vector vecDir = new Vector();
			Vector vecBegin = GetBeginVector();
			Vector vecEnd = GetEndVector();

			vecDir.Subtract( ref vecEnd, ref vecBegin );

			return vecDir;
		}

		/// <summary>
		/// Position of the label of tick nIndex (value dValue), fOffset away from the axis;
		/// false when the value lies outside the ruler.
		/// </summary>
		internal virtual bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
		{
			float fCoord = GetValueCoordinate( dValue );
			if ( !IsCoordinateInRuler( fCoord ) )
				return false;

			vecOrigin = m_CenterVector;
			SetAlong( ref vecOrigin, fCoord );

			float fAcross = GetAcross( m_CenterVector ) + fOffset;
			if ( m_bStaggerTexts && m_nStaggerLevels > 0 )
			{
				// the rows move away from the chart
				float fStagger = m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
				fAcross += ( fOffset < 0 ) ? -fStagger : fStagger;
			}

			SetAcross( ref vecOrigin, fAcross );
			return true;
		}

		/// <summary>
		/// True where the labels and outer ticks point to the negative side of the axis (left of
		/// a vertical axis, below a horizontal one).
		/// </summary>
		internal bool IsOnNegativeSide()
		{
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontLeft:
				case AxisPredefinedPosition.FrontBottom:
				case AxisPredefinedPosition.BottomRight:
					return true;
			}

			return false;
		}

		// The coordinate along which the axis runs.
		private float GetAlong( Vector vec )
		{
			switch ( m_AxisOrientation )
			{
				case AxisOrientation.Vertical: return vec.y;
				case AxisOrientation.Horizontal: return vec.x;
				default: return vec.z;
			}
		}

		// Sets the coordinate along which the axis runs.
		private void SetAlong( ref Vector vec, float fValue )
		{
			switch ( m_AxisOrientation )
			{
				case AxisOrientation.Vertical: vec.y = fValue; break;
				case AxisOrientation.Horizontal: vec.x = fValue; break;
				default: vec.z = fValue; break;
			}
		}

		// The coordinate in which ticks and labels stand off the axis.
		private float GetAcross( Vector vec )
		{
			return ( m_AxisOrientation == AxisOrientation.Vertical ) ? vec.x : vec.y;
		}

		private void SetAcross( ref Vector vec, float fValue )
		{
			if ( m_AxisOrientation == AxisOrientation.Vertical )
				vec.x = fValue;
			else
				vec.y = fValue;
		}

		#endregion

		#region Rendering (3D)

		/// <summary>
		/// Draws the parts of the axis that belong to the pass: the 3D axis body and plane const
		/// lines with the polygons, the axis line, ticks and const lines with the lines, and the
		/// labels, title and custom labels with the texts.
		/// </summary>
		internal virtual void Render( SceneGL scene, RenderPass rp )
		{
			m_RenderPass = rp;

			if ( !m_bVisible )
				return;

			switch ( rp )
			{
				case RenderPass.PolygonRendering:
					if ( HasVolume() && scene.CanRenderFE( m_FillEffect ) )
					{
						scene.ActivateFillEffect( m_FillEffect );
						scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Background );
						RenderVolumetricAxis( scene, GetAxisPrimitive( scene ), false );
					}
					RenderConstLinesPolygons( scene );
					break;

				case RenderPass.LineRendering:
					scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Border );
					if ( m_Border.CanRender() )
					{
						scene.ActivateLineProperties( m_Border );
						if ( HasVolume() )
						{
							RenderVolumetricAxis( scene, GetAxisPrimitive( scene ), true );
						}
						else
						{
							scene.Line.v1 = GetBeginVector();
							scene.Line.v2 = GetEndVector();
							scene.Line.RenderBorder();
						}
					}
					RenderMajorTicks( scene );
					RenderMinorTicks( scene );
					RenderConstLinesBorders( scene );
					RenderCustomLabelsLines( scene );
					break;

				case RenderPass.LabelRendering:
					m_Scale.RenderTexts( scene );
					RenderTitle( scene );
					RenderCustomLabels( scene );
					break;
			}
		}

		private bool HasVolume()
		{
			return m_AxisStyle != AxisStyle.Line && m_AxisStyle != AxisStyle.No3DEffect;
		}

		private GLAxisParallelPrimitive GetAxisPrimitive( SceneGL scene )
		{
			return ( m_AxisStyle == AxisStyle.Tube ) ? scene.Cylinder : scene.Bar;
		}

		/// <summary>
		/// Draws the axis body: a bar (or a tube) around the axis line.
		/// </summary>
		protected virtual void RenderVolumetricAxis( SceneGL scene, GLAxisParallelPrimitive prim, bool bBorders )
		{
			float fLength = m_AxisRuler.GetSize();

			scene.BeginTransform();
			scene.SetTranslationNF( m_CenterVector.x, m_CenterVector.y, m_CenterVector.z );

			prim.Center.SetXYZ( 0, 0, 0 );
			if ( m_AxisStyle == AxisStyle.Tube )
			{
				// the tube runs along z: it is turned onto the axis direction
				prim.Dimensions.SetXYZ( m_fWidth, m_fWidth, fLength );
				if ( m_AxisOrientation == AxisOrientation.Vertical )
					scene.SetRotationNF( 90, 1, 0, 0 );
				else
					scene.SetRotationNF( 90, 0, 1, 0 );
			}
			else if ( m_AxisOrientation == AxisOrientation.Vertical )
			{
				prim.Dimensions.SetXYZ( m_fWidth, fLength, m_fWidth );
			}
			else
			{
				prim.Dimensions.SetXYZ( fLength, m_fWidth, m_fWidth );
			}

			if ( bBorders )
				prim.RenderBorder();
			else
				prim.Render();

			scene.EndTransform();
		}

		/// <summary>
		/// Inner ticks point into the chart, outer ticks away from it, both from the edge of a 3D
		/// axis.
		/// </summary>
		protected virtual void RenderMajorTicks( SceneGL scene )
		{
			float fSide = IsOnNegativeSide() ? -1 : 1;
			float fEdge = HasVolume() ? m_fWidth / 2.0f : 0;
			float fAcross = GetAcross( m_CenterVector );

			if ( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
			{
				scene.ActivateLineProperties( m_InnerTickLineProps );
				RenderTicks( scene, null, m_Scale.m_arrMajorTicks,
					fAcross - fSide * fEdge, fAcross - fSide * ( fEdge + m_fInnerTickLength ) );
			}

			if ( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
			{
				scene.ActivateLineProperties( m_OuterTickLineProps );
				RenderTicks( scene, null, m_Scale.m_arrMajorTicks,
					fAcross + fSide * fEdge, fAcross + fSide * ( fEdge + m_fOuterTickLength ) );
			}
		}

		protected virtual void RenderMinorTicks( SceneGL scene )
		{
			if ( !CanRenderMinorTicks() )
				return;

			float fSide = IsOnNegativeSide() ? -1 : 1;
			float fEdge = HasVolume() ? m_fWidth / 2.0f : 0;
			float fAcross = GetAcross( m_CenterVector );

			scene.ActivateLineProperties( m_MinorTickLineProps );
			RenderTicks( scene, null, m_Scale.m_arrMinorTicks,
				fAcross + fSide * fEdge, fAcross + fSide * ( fEdge + m_fMinorTickLength ) );
		}

		// Draws a tick across the axis at each tick value inside the ruler, from fFrom to fTo;
		// with the 2D scene when it is given.
		private void RenderTicks( SceneGL scene, SceneGDI scene2D, TypedArrayList arrTicks, float fFrom, float fTo )
		{
			Vector v1 = m_CenterVector;
			Vector v2 = m_CenterVector;

			SetAcross( ref v1, fFrom );
			SetAcross( ref v2, fTo );

			for ( int i = 0; i < arrTicks.Count; i++ )
			{
				float fPos = GetValueCoordinate( CommonFunctions.ToDouble( arrTicks[i] ) );
				if ( !IsCoordinateInRuler( fPos ) )
					continue;

				SetAlong( ref v1, fPos );
				SetAlong( ref v2, fPos );

				if ( scene2D != null )
				{
					RenderLine2D( scene2D, v1, v2 );
					continue;
				}

				scene.Line.v1 = v1;
				scene.Line.v2 = v2;
				scene.Line.RenderBorderOverlap();
			}
		}

		// The coordinate of a const line that is drawn: false when its value is outside the scale
		// or the ruler.
		private bool GetConstLineCoordinate( AxisConstLine cl, out float fPos )
		{
			fPos = 0;
			if ( !IsValueInScale( cl.m_dValue ) )
				return false;

			fPos = GetValueCoordinate( cl.m_dValue );
			return IsCoordinateInRuler( fPos );
		}

		/// <summary>
		/// Span of a const line across the chart: the range of the begin/end axis when one is set,
		/// else the chart's full extent. The span runs along x for a vertical axis, along y for a
		/// horizontal one.
		/// </summary>
		private void GetConstLineSpan( AxisConstLine cl, out float fFrom, out float fTo )
		{
			bool bVertical = ( m_AxisOrientation == AxisOrientation.Vertical );

			fFrom = bVertical ? m_Chart.m_fBeginX : m_Chart.m_fBeginY;
			fTo = bVertical ? m_Chart.m_fEndX : m_Chart.m_fEndY;

			if ( !cl.m_bEnableBeginEnd )
				return;

			Axis a = m_Chart.Axis( cl.m_BeginEndAxisId );
			if ( a == null || a.IsSpecialAxis() || a.m_AxisOrientation == m_AxisOrientation ||
				a.m_AxisOrientation == AxisOrientation.Depth )
				return;

			double dVal = cl.m_dBeginValue;
			a.ClampToScale( ref dVal );
			fFrom = a.GetValueCoordinate( dVal );
			a.ClampToRuler( ref fFrom );

			dVal = cl.m_dEndValue;
			a.ClampToScale( ref dVal );
			fTo = a.GetValueCoordinate( dVal );
			a.ClampToRuler( ref fTo );
		}

		// The corners of the const line at coordinate fPos: the line on the back wall, or the
		// plane through the chart depth.
		private void GetConstLineQuad( AxisConstLine cl, float fPos, GLQuad quad )
		{
			float fFrom, fTo;
			GetConstLineSpan( cl, out fFrom, out fTo );

			float fBack = m_Chart.m_fEndZ;
			float fFront = m_Chart.m_fBeginZ;

			if ( m_AxisOrientation == AxisOrientation.Vertical )
			{
				quad.v1.SetXYZ( fFrom, fPos, fBack );
				quad.v2.SetXYZ( fTo, fPos, fBack );
				quad.v3.SetXYZ( fTo, fPos, fFront );
				quad.v4.SetXYZ( fFrom, fPos, fFront );
			}
			else
			{
				quad.v1.SetXYZ( fPos, fFrom, fBack );
				quad.v2.SetXYZ( fPos, fTo, fBack );
				quad.v3.SetXYZ( fPos, fTo, fFront );
				quad.v4.SetXYZ( fPos, fFrom, fFront );
			}
		}

		protected virtual void RenderConstLinesBorders( SceneGL scene )
		{
			for ( int i = 0; i < m_AxisConstlines.Count; i++ )
			{
				AxisConstLine cl = m_AxisConstlines[i];

				float fPos;
				if ( !cl.m_LineProps.CanRender() || !GetConstLineCoordinate( cl, out fPos ) )
					continue;

				scene.ActivateLineProperties( cl.m_LineProps );

				GLQuad quad = scene.Quad2S;
				GetConstLineQuad( cl, fPos, quad );

				if ( cl.Style == ConstLineStyle.Plane )
				{
					quad.RenderBorder();
				}
				else
				{
					scene.Line.v1 = quad.v1;
					scene.Line.v2 = quad.v2;
					scene.Line.RenderBorder();
				}
			}

			scene.FlushArrays();
		}

		protected virtual void RenderConstLinesPolygons( SceneGL scene )
		{
			for ( int i = 0; i < m_AxisConstlines.Count; i++ )
			{
				AxisConstLine cl = m_AxisConstlines[i];

				float fPos;
				if ( cl.Style == ConstLineStyle.Line || !scene.CanRenderFE( cl.m_FillEffect ) || !GetConstLineCoordinate( cl, out fPos ) )
					continue;

				scene.ActivateFillEffect( cl.m_FillEffect );
				scene.ActivateOffsetNF( cl.m_LineProps );

				GLQuad quad = scene.Quad2S;
				GetConstLineQuad( cl, fPos, quad );
				quad.Render();
			}

			scene.FlushArrays();
		}

		// Origin of a custom label: its value on the axis, moved by its offset in its angle.
		private Vector GetCustomLabelOrigin( AxisLabel label, float fPos )
		{
			Vector v = m_CenterVector;
			SetAlong( ref v, fPos );

			double dAngle = CommonFunctions.Degree2Rad( (float)label.m_nAngle );
			v.x += (float)Math.Cos( dAngle ) * label.m_fOffset;
			v.y += (float)Math.Sin( dAngle ) * label.m_fOffset;

			return v;
		}

		protected virtual void RenderCustomLabels( SceneGL scene )
		{
			RenderCustomLabels( scene, null, false );
		}

		protected virtual void RenderCustomLabelsLines( SceneGL scene )
		{
			RenderCustomLabels( scene, null, true );
		}

		// Draws the custom labels whose value lies in the scale and the ruler: their texts, or
		// (bLines) the lines from the axis to them; with the 2D scene when it is given.
		private void RenderCustomLabels( SceneGL scene, SceneGDI scene2D, bool bLines )
		{
			for ( int i = 0; i < m_AxisCustomLabels.Count; i++ )
			{
				AxisLabel label = m_AxisCustomLabels[i];

				if ( ( bLines && !label.LineProps.CanRender() ) || label.m_sText.Length == 0 || !IsValueInScale( label.m_dValue ) )
					continue;

				float fPos = GetValueCoordinate( label.m_dValue );
				if ( !IsCoordinateInRuler( fPos ) )
					continue;

				Vector vLabel = GetCustomLabelOrigin( label, fPos );
				if ( !bLines )
				{
					if ( scene2D != null )
						label.TextProps.Render2D( scene2D, m_Chart.m_View.Project( vLabel.x, vLabel.y ), label.m_sText );
					else
						label.TextProps.Render( scene, m_Chart.m_View, vLabel, label.m_sText );
					continue;
				}

				Vector v1 = m_CenterVector;
				SetAlong( ref v1, fPos );

				if ( scene2D != null )
				{
					scene2D.ActivateLineProperties( label.LineProps, 0 );
					RenderLine2D( scene2D, v1, vLabel );
					continue;
				}

				scene.ActivateLineProperties( label.LineProps );
				scene.Line.v1 = v1;
				scene.Line.v2 = vLabel;
				scene.Line.RenderBorder();
			}
		}

		// Position of the title: the middle of the axis, beyond the labels.
		private Vector GetTitleOrigin()
		{
			return GetOriginBeyond( m_fOuterTickLength + m_fWidth + 5.0f );
		}

		// The middle of the axis, fOffset model units out on the side of its labels.
		private Vector GetOriginBeyond( float fOffset )
		{
			Vector v = m_CenterVector;
			SetAlong( ref v, ( m_AxisRuler.m_fBegin + m_AxisRuler.m_fEnd ) / 2.0f );
			SetAcross( ref v, GetAcross( v ) + ( IsOnNegativeSide() ? -fOffset : fOffset ) );

			return v;
		}

		protected virtual void RenderTitle( SceneGL scene )
		{
			if ( m_sTitle.Length == 0 || m_AxisOrientation == AxisOrientation.Depth )
				return;

			m_TitleText.Render( scene, m_Chart.m_View, GetTitleOrigin(), m_sTitle );
		}

		#endregion

		#region Rendering (2D)

		/// <summary>
		/// Draws the axis line, its ticks, const lines and custom label lines, and (in the label
		/// pass) its labels, title and custom labels, projected on the chart plane.
		/// </summary>
		internal virtual void Render2D( SceneGDI scene, RenderPass rp )
		{
			m_RenderPass = rp;

			if ( !m_bVisible )
				return;

			if ( rp == RenderPass.LabelRendering )
			{
				scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Border );

				// the labels reach from the axis at least to the end of the outer ticks
				Vector v = GetOriginBeyond( 0 ), vOut = GetOriginBeyond( 1 );
				m_ptAxis2D = m_Chart.m_View.Project( v.x, v.y );
				PointF ptOut = m_Chart.m_View.Project( vOut.x, vOut.y );
				float fScale = (float)Math.Sqrt( ( ptOut.X - m_ptAxis2D.X ) * ( ptOut.X - m_ptAxis2D.X ) + ( ptOut.Y - m_ptAxis2D.Y ) * ( ptOut.Y - m_ptAxis2D.Y ) );
				m_vecOut2D = new PointF( ( ptOut.X - m_ptAxis2D.X ) / fScale, ( ptOut.Y - m_ptAxis2D.Y ) / fScale );
				m_fLabelsReach2D = m_fOuterTickLength * fScale;

				m_Scale.RenderTexts2D( scene );

				if ( m_sTitle.Length != 0 )
				{
					// the title's near edge stands a few pixels beyond the far edge of the labels
					float fNear = float.MaxValue;
					foreach ( PointF pt in m_TitleText.GetOutlinePoints( scene, m_ptAxis2D, m_sTitle ) )
						fNear = Math.Min( fNear, GetPixelsBeyond( pt ) );
					float fShift = m_fLabelsReach2D + 4 - fNear;
					m_TitleText.Render2D( scene, new PointF( m_ptAxis2D.X + m_vecOut2D.X * fShift, m_ptAxis2D.Y + m_vecOut2D.Y * fShift ), m_sTitle );
				}
				RenderCustomLabels( null, scene, false );
				return;
			}

			scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Border );

			if ( m_Border.CanRender() )
			{
				scene.ActivateLineProperties( m_Border, 0 );
				RenderLine2D( scene, GetBeginVector(), GetEndVector() );
			}

			float fSide = IsOnNegativeSide() ? -1 : 1;
			float fAcross = GetAcross( m_CenterVector );

			if ( m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0 )
			{
				scene.ActivateLineProperties( m_OuterTickLineProps, 0 );
				RenderTicks( null, scene, m_Scale.m_arrMajorTicks, fAcross, fAcross + fSide * m_fOuterTickLength );
			}

			if ( m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0 )
			{
				scene.ActivateLineProperties( m_InnerTickLineProps, 0 );
				RenderTicks( null, scene, m_Scale.m_arrMajorTicks, fAcross, fAcross - fSide * m_fInnerTickLength );
			}

			if ( CanRenderMinorTicks() )
			{
				scene.ActivateLineProperties( m_MinorTickLineProps, 0 );
				RenderTicks( null, scene, m_Scale.m_arrMinorTicks, fAcross, fAcross + fSide * m_fMinorTickLength );
			}

			RenderConstLines2D( scene );
			RenderCustomLabels( null, scene, true );
		}

		/// <summary>
		/// Draws a label at its surface position, and widens the reach of the labels across the
		/// axis to its far edge.
		/// </summary>
		internal void RenderText2D( SceneGDI scene, PointF ptOrigin, string sText )
		{
			m_Text.Render2D( scene, ptOrigin, sText );
			foreach ( PointF pt in m_Text.GetOutlinePoints( scene, ptOrigin, sText ) )
				m_fLabelsReach2D = Math.Max( m_fLabelsReach2D, GetPixelsBeyond( pt ) );
		}

		// How far a surface point stands out from the axis, in pixels, on the side of its labels.
		private float GetPixelsBeyond( PointF pt )
		{
			return ( pt.X - m_ptAxis2D.X ) * m_vecOut2D.X + ( pt.Y - m_ptAxis2D.Y ) * m_vecOut2D.Y;
		}

		private void RenderLine2D( SceneGDI scene, Vector v1, Vector v2 )
		{
			scene.Line.v1.X = scene.ModelScaleX( v1.x );
			scene.Line.v1.Y = scene.ModelScaleY( v1.y );
			scene.Line.v2.X = scene.ModelScaleX( v2.x );
			scene.Line.v2.Y = scene.ModelScaleY( v2.y );
			scene.Line.Render();
		}

		/// <summary>
		/// Const lines as lines across the chart plane.
		/// </summary>
		internal virtual void RenderConstLines2D( SceneGDI scene )
		{
			for ( int i = 0; i < m_AxisConstlines.Count; i++ )
			{
				AxisConstLine cl = m_AxisConstlines[i];

				float fPos;
				if ( !cl.m_LineProps.CanRender() || !GetConstLineCoordinate( cl, out fPos ) )
					continue;

				float fFrom, fTo;
				GetConstLineSpan( cl, out fFrom, out fTo );

				Vector v1 = new Vector();
				Vector v2 = new Vector();
				SetAlong( ref v1, fPos );
				SetAlong( ref v2, fPos );
				SetAcross( ref v1, fFrom );
				SetAcross( ref v2, fTo );

				scene.ActivateLineProperties( cl.m_LineProps, 0 );
				RenderLine2D( scene, v1, v2 );
			}
		}

		#endregion
	}
}
