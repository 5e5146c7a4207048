/*
 * PolarAxis maps values to distances from the origin on an elliptical polar plot, draws angle
 * labels around its rim, and draws grid lines and const lines as ellipses centred on the origin.
 * CalculateCenterAndDimensions sets the two radii from the chart size, so it must run before any
 * coordinate method. GetRadianLength gives the rim distance at an angle. GetValueVector rescales
 * the shared axis ruler to that distance before mapping a value, so the ruler's begin and end are
 * rewritten on every call. The 3D and 2D render paths draw the same labels and rings, choosing the
 * work by render pass.
 */
namespace Xceed.Chart.Core {
  using System;
  using System.Collections;
  using System.ComponentModel;

  using Microsoft.Win32;

  using Xceed.Chart.Utilities;
  using Xceed.Chart.Standard;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.GraphicsCore;

  [Serializable]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
  public class PolarAxis : VerticalAxis
  {
    /// <summary>
    /// Half the chart width and height. Together they are the semi-axes of the ellipse that bounds
    /// the plot.
    /// </summary>
    internal float		m_fXRadius;
    internal float		m_fYRadius;

    /// <summary>
    /// Degrees added to every label angle. PolarDataPoint adds it to point angles too, so points
    /// and labels rotate together.
    /// </summary>
    internal float		m_fBeginAngle;
    /// <summary>
    /// Degrees between consecutive angle labels.
    /// </summary>
    internal float		m_fAngleStep;

    internal ChartText	m_LabelsText;
    internal float		m_fLabelsDetachment;
    internal string		m_sLabelsFormat;
    internal ValueFormatting m_LabelsValueFormat;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PolarAxis()
    {
      m_fXRadius = 0f;
      m_fYRadius = 0f;
      ScaleMode				= AxisScaleMode.Numeric;
      m_LabelsValueFormat		= new ValueFormatting();
      m_sLabelsFormat			= "<degree>";
      m_fLabelsDetachment		= 5f;
      m_LabelsText			= new ChartText();
      m_fBeginAngle				= 0f;
      m_fAngleStep				= 15;
    }

    [Category( "Scaling" ),
    Description( "Controls the axis scale mode" )]
    public override AxisScaleMode ScaleMode
    {
      get
      {
        return m_AxisScaleMode;
      }
      set
      {
        // Dimension mode is rejected. Any other mode also rebuilds m_Scale, so the scale always
        // matches the mode.
        if( value == AxisScaleMode.Dimension )
          throw new ArgumentException( "The polar axis cannot operate in dimension scale mode" );

        m_AxisScaleMode				= value;
        m_Scale						= GetScaleFromMode();
      }
    }

    [Category( "Polar Axis Specific" ),
	Description( "Gives you access to the ChartText object controlling the appearance of the angle texts" )]
    public ChartText AngleLabelsText
    {
      get
      {
        return m_LabelsText;
      }
      set
      {
        m_LabelsText = value;
      }
    }

    [Category( "Polar Axis Specific" ),
	Description( "Controls the detachment of the angle texts from the polar" ),
	DefaultValue(5f)]
    public float AngleLabelsDetachment
    {
      get
      {
        return m_fLabelsDetachment;
      }
      set
      {
        m_fLabelsDetachment		= value;
      }
    }

    /// <summary>
    /// The format of angle labels.
    /// Valid tokens to use are:
    /// &lt;degree&gt; - Degree value
    /// &lt;radian&gt; - Radian value
    /// </summary>
    [Category( "Polar Axis Specific" ),
	Description( "Controls the format of the angle texts" ),
	DefaultValue("<degree>")]
    public string AngleLabelsFormat
    {
      get
      {
        return m_sLabelsFormat;
      }
      set
      {
        m_sLabelsFormat			= value;
      }
    }

    [Category( "Polar Axis Specific" ),
	Description( "Gives you access to the ValueFormatting object controlling the formatting of the angle values" )]
    public ValueFormatting AngleLabelsValueFormatting
    {
      get
      {
        return m_LabelsValueFormat;
      }
      set
      {
        m_LabelsValueFormat		= value;
      }
    }

    [Category( "Polar Axis Specific" ),
	Description( "Controls the beginning angle of the polar" ),
	DefaultValue(0.0f)]
    public float BeginAngle
    {
      get
      {
        return m_fBeginAngle;
      }
      set
      {
        m_fBeginAngle = value;
      }
    }

    [Category( "Polar Axis Specific" ),
	Description( "Controls the polar radian lines angle step" ),
	DefaultValue(15.0f)]
    public float AngleStep
    {
      get
      {
        return m_fAngleStep;
      }
      set
      {
        m_fAngleStep = value;
      }
    }

    internal override bool IsSpecialAxis()
    {
      return true;
    }

    /// <summary>
    /// Example: a 400 by 300 chart gives radii 200 and 150, a centre of (0, 75, 0) and dimensions
    /// (m_fWidth, 150, m_fWidth).
    /// </summary>
    internal override void CalculateCenterAndDimensions() {

      m_fXRadius = m_Chart.Width / 2f;
      m_fYRadius = m_Chart.Height / 2f;
      m_CenterVector.SetXYZ( 0, m_fYRadius / 2, 0 );
      m_DimensionsVector.SetXYZ( m_fWidth, m_fYRadius, m_fWidth );
    }

    /// <summary>
    /// Maps only along the vertical radius, with a ruler range of 0 to m_fYRadius. It overwrites
    /// the shared ruler's range, as GetValueVector does.
    /// </summary>
    internal override float GetValueCoordinate( double dValue ) {
      m_AxisRuler.m_fBegin = 0;
      m_AxisRuler.m_fEnd = m_fYRadius;
      m_AxisRuler.CalculateTransformation();
      return m_AxisRuler.GetValueCoordinate( dValue );
    }

    /// <summary>
    /// The axis ends at the top of the ellipse, straight up from the origin.
    /// </summary>
    internal override Vector GetEndVector() {
      return new Vector( 0, m_fYRadius, 0 );
    }

    /// <summary>
    /// Both helpers return unless m_RenderPass matches their own pass, so each pass draws only
    /// labels or only rings. Major rings are drawn before minor ones.
    /// </summary>
    internal override void Render( SceneGL scene, RenderPass rp ) {
      base.Render( scene, rp );
      RenderRadialTexts(scene);
      RenderGridLines( scene, true );
      RenderGridLines( scene, false );
    }

    /// <summary>
    /// Draws each in-scale line-style const line as a ring around the origin,
    /// rather than as a straight line.
    /// </summary>
    protected override void RenderConstLinesBorders( SceneGL scene )
    {
      GLEllipse el = scene.Ellipse;

      el.Dimensions.z = 0;
      el.Center.SetXYZ( 0, 0, 0 );

      for( int I = 0; I < m_AxisConstlines.Count; I++ )
      {
        AxisConstLine acl = m_AxisConstlines[ I ];

        if( ( acl.Style != ConstLineStyle.Line )
          || !IsValueInScale( acl.m_dValue ) )
          continue;

        scene.ActivateLineProperties( acl.m_LineProps );

        // The ring's semi-axes are the value's distance along 0° and along 90°, each scaled to the
        // rim at that angle. With radii 200 and 150, the ruler's end value gives a 400 by 300
        // ring.
        el.Dimensions.x = 2 * GetValueVector( acl.m_dValue, 0 ).x;
        el.Dimensions.y = 2 * GetValueVector( acl.m_dValue, 90 ).y;

        el.RenderBorder();

      }
    }

    /// <summary>
    /// Runs only in the axes pass, because Render is called once per pass. The loop places one
    /// label every AngleStep degrees, starting at 0 and staying under 360. For example, a step of
    /// 15 gives 24 labels, from 0 to 345. A step of zero or less draws no labels.
    /// </summary>
    protected void RenderRadialTexts( SceneGL scene )
    {
      if( m_RenderPass != RenderPass.Axes )
        return;

      Vector vPt;
      vPt = new Vector();

      string sText, sRadian, sDegree;

      double angle = 0;
      // The step check stops an endless loop when AngleStep is zero or negative.
      while (angle < 360 && m_fAngleStep > 0) 
      {

        // Format the radian text
        sRadian = m_LabelsValueFormat.FormatValue( angle * Math.PI / 180 );
        // Both texts come from the same ValueFormatting, so one setting controls the degree and
        // radian numbers.
        sDegree = m_LabelsValueFormat.FormatValue( angle );
        sText = m_sLabelsFormat;
        sText = sText.Replace( "<degree>", sDegree );
        sText = sText.Replace( "<radian>", sRadian );

        // Set the ending vector of the text
        vPt = GetRadianEndVector( angle + m_fBeginAngle, m_fLabelsDetachment );

        m_LabelsText.Render( scene, m_Chart.m_View, vPt, sText );

        // Labels stop before 360 even when the step does not divide it. For example, a step of 50
        // gives 0, 50, ... 350, which is 8 labels.
        angle = angle + m_fAngleStep;

      }

    }

    protected void RenderGridLines ( SceneGL scene, bool bMajor )
    {
      if( m_RenderPass != RenderPass.GridLines )
        return;

      ArrayList arrTicks = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

      // With no ticks there is nothing to draw, so the line properties are not activated.
      if( arrTicks.Count == 0 )
        return;

      GLEllipse el = scene.Ellipse;

      el.Dimensions.z = 0;
      el.Center.SetXYZ( 0, 0, 0 );

      scene.ActivateLineProperties( bMajor ? m_MajorLineProps : m_MinorLineProps );

      for ( int I = 0; I < arrTicks.Count; ++I )
      {
        double dValue = CommonFunctions.ToDouble( arrTicks[ I ] );

        el.Dimensions.x = 2 * GetValueVector( dValue, 0 ).x;
        el.Dimensions.y = 2 * GetValueVector( dValue, 90 ).y;

        el.RenderBorder();

      }
    }

    #region 2D

    /// <summary>
    /// The Axes pass draws the labels under the border event sink, and every other pass draws the
    /// rings. base.Render2D runs last, so its output is drawn after them.
    /// </summary>
    internal override void Render2D( SceneGDI scene, RenderPass rp ) {

      if (rp == RenderPass.Axes) {
        scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Border );
        RenderRadialTexts2D(scene);
      } else {
        RenderGridLines2D( scene, true );
        RenderGridLines2D( scene, false );
      }
      base.Render2D (scene, rp);
    }

    internal override void RenderConstLines2D( SceneGDI scene )
    {
      // A null fill effect is activated so that only the ellipse outline is drawn.
      scene.ActivateFillEffect( null );

      for( int I = 0; I < m_AxisConstlines.Count; I++ )
      {
        AxisConstLine acl = m_AxisConstlines[ I ];

        if( ( acl.Style != ConstLineStyle.Line )
          || !IsValueInScale( acl.m_dValue ) )
          continue;

        scene.ActivateLineProperties( acl.m_LineProps, 0 );

        float fx = GetValueVector( acl.m_dValue, 0 ).x;
        float fy = GetValueVector( acl.m_dValue, 90 ).y;

        // The ModelScale…NR calls scale the ring's semi-axes, while ModelScaleX(0) and
        // ModelScaleY(0) below give the device position of the centre.
        fx = scene.ModelScaleXNR(fx);
        fy = scene.ModelScaleYNR(fy);

        // The rectangle starts at the corner (-fx, fy) from the centre of the polar on the device.
        // Its height is negated because device y runs opposite to model y.
        scene.Ellipse.m_Rect.X = scene.ModelScaleX(0) - fx;
        scene.Ellipse.m_Rect.Y = scene.ModelScaleY(0) + fy;
        scene.Ellipse.m_Rect.Width = fx * 2;
        scene.Ellipse.m_Rect.Height = -fy * 2;
        scene.Ellipse.Render();

      }

    }

    protected void RenderRadialTexts2D( SceneGDI scene )
    {
      ViewBase view = m_Chart.m_View;

      Vector vPt;
      vPt = new Vector();

      string sText, sRadian, sDegree;

      double angle = 0;
      while (angle < 360 && m_fAngleStep > 0) 
      {

        // Format the radian text
        sRadian = m_LabelsValueFormat.FormatValue( angle * Math.PI / 180 );
        sDegree = m_LabelsValueFormat.FormatValue( angle );
        sText = m_sLabelsFormat;
        sText = sText.Replace( "<degree>", sDegree );
        sText = sText.Replace( "<radian>", sRadian );

        // Set the ending vector of the text
        vPt = GetRadianEndVector( angle + m_fBeginAngle, m_fLabelsDetachment );

        // The 3D label point is projected through the chart view into a 2D position.
        m_LabelsText.Render2D( scene, view.Project( vPt.x, vPt.y ), sText );

        angle = angle + m_fAngleStep;

      }
    }

    /// <summary>
    /// Unlike the 3D version, this has no pass check or empty check. Render2D calls it only outside
    /// the Axes pass, and an empty tick list just skips the loop.
    /// </summary>
    protected void RenderGridLines2D ( SceneGDI scene, bool bMajor )
    {
      ArrayList arrTicks = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

      scene.ActivateFillEffect( null );
      scene.ActivateLineProperties( bMajor ? m_MajorLineProps : m_MinorLineProps, 0 );

      for ( int I = 0; I < arrTicks.Count; ++I )
      {
        double dValue = CommonFunctions.ToDouble( arrTicks[ I ] );

        float fx = GetValueVector( dValue, 0 ).x;
        float fy = GetValueVector( dValue, 90 ).y;

        fx = scene.ModelScaleXNR(fx);
        fy = scene.ModelScaleYNR(fy);

        scene.Ellipse.m_Rect.X = scene.ModelScaleX(0) - fx;
        scene.Ellipse.m_Rect.Y = scene.ModelScaleY(0) + fy;
        scene.Ellipse.m_Rect.Width = fx * 2;
        scene.Ellipse.m_Rect.Height = -fy * 2;
        scene.Ellipse.Render();

      }
    }
    #endregion

    /// <summary>
    /// This is the distance from the centre to the ellipse at the given angle in degrees: 1 /
    /// sqrt(cos²/a² + sin²/b²). With a = 200 and b = 150, 0° gives 200, 90° gives about 150, and
    /// 45° gives sqrt(1 / (0.5/40000 + 0.5/22500)), about 169.7.
    /// </summary>
    internal float GetRadianLength (double dAngle) {
      double angle = dAngle * Math.PI / 180;
      float length = (float) Math.Sqrt( 1 / ( Math.Pow(Math.Cos(angle)/m_fXRadius,2) + Math.Pow(Math.Sin(angle)/m_fYRadius,2) ) );
      return length;
    }

    /// <summary>
    /// Angles run from the +x axis toward +y. fRadiusExtra pushes the point beyond the rim, which
    /// puts the labels AngleLabelsDetachment units outside the ellipse.
    /// </summary>
    internal Vector GetRadianEndVector ( double dAngle, float fRadiusExtra) {
      double angle = dAngle * Math.PI / 180;
      float length = GetRadianLength(dAngle);
      length += fRadiusExtra;

      Vector v3 = new Vector();
      v3.x = (float) ( length *  Math.Cos(angle) );
      v3.y = (float) ( length *  Math.Sin(angle) );
      v3.z = 0;

      return v3;
    }

    /// <summary>
    /// The ruler range is reset to the rim distance at this angle, so the ruler's end value always
    /// lands on the ellipse in any direction. For example, with b = 150 and an angle of 90°, that
    /// value maps to about (0, 150, 0).
    /// </summary>
    internal Vector GetValueVector (double dValue, double dAngle) {

      Vector vResult = new Vector();
      double angle = dAngle * Math.PI / 180;
      float length = GetRadianLength(dAngle);

      m_AxisRuler.m_fBegin = 0;
      m_AxisRuler.m_fEnd = length;
      m_AxisRuler.CalculateTransformation();
      float result = m_AxisRuler.GetValueCoordinate(dValue);
      
      vResult.x = (float) (result * Math.Cos(angle));
      vResult.y = (float) (result * Math.Sin(angle));
      vResult.z = 0;

      return vResult;
    }
  }
}
