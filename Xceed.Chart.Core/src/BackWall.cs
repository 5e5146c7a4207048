/*
 * Draws the chart's back wall, in 3D as OpenGL quads and lines and in 2D as GDI rectangles. The 3D
 * path has two passes. RenderPolygons fills the wall body and its stripes, and RenderLines draws
 * the border and grid lines from segments precomputed in a WallsRenderInfo passed by reference.
 * The body's quads come from the chart's inner and outer extents, and the extra pieces depend on
 * the visible width and fill transparency of the left, right and floor walls. The 2D path draws
 * fill, stripes, grid lines and border, and draws the shadow separately.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;



namespace Xceed.Chart.Core
{
  #region BackWall class public interface

  //************************************************************
  // BackWall class public interface
  //************************************************************

  [
    Serializable(),
    ClassInterface( ClassInterfaceType.AutoDual )
  ]
  public partial class BackWall : VerticalWall
  {
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    public BackWall()
    {
      // Fixes the wall type to Back for every instance.
      m_Type = ChartWallType.Back;
    }
  }

  #endregion

  #region BackWall class internal implementation

  //************************************************************
  // BackWall class internal implementation
  //************************************************************

  public partial class BackWall
  {
    /// <summary>
    /// Fill pass. A hidden wall draws nothing here, while RenderLines has no visibility check of
    /// its own; only RenderWallBorders returns early for a hidden wall. Stripes come after the body
    /// so they are drawn over it.
    /// </summary>
    internal override void RenderPolygons( SceneGL scene, RenderPass rm )
    {
      if( !m_bVisible )
        return;

      RenderWallBody( scene );
      RenderHorizontalStripes( scene );
      RenderVerticalStripes( scene );
    }

    /// <summary>
    /// Borders come first, then each grid line method runs once with true and once with false.
    /// </summary>
    internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
    {
      RenderWallBorders( scene, ref w );
      RenderHorizontalGridLines( scene, ref w, true );
      RenderHorizontalGridLines( scene, ref w, false );
      RenderVerticalGridLines( scene, ref w, true );
      RenderVerticalGridLines( scene, ref w, false );
    }

    /// <summary>
    /// Builds the wall as a box between the inner back plane zback and the outer plane zfront. The
    /// back face always covers the inner rectangle. Strips out to the outer edges are added on the
    /// back plane only where the neighbouring wall has width and a transparent fill; with an opaque
    /// neighbour that area is left undrawn here.
    /// </summary>
    private void RenderWallBody( SceneGL scene )
    {
      // If the scene cannot render the fill effect, the whole body is skipped, including the front
      // face and the thickness faces.
      if( !scene.CanRenderFE( m_FillEffect ) )
        return;
      scene.ActivateFillEffect( m_FillEffect );
      scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Background );

      // The depth offset set here applies to every quad drawn by the rest of this method.
      scene.PolygonOffsetNF( fWallsPOFactor, fWallsPOUnits );
      GLQuad quad = scene.Quad;

      ChartWall lcw = m_Chart.Wall( ChartWallType.Left );
      ChartWall rcw = m_Chart.Wall( ChartWallType.Right );
      ChartWall bcw = m_Chart.Wall( ChartWallType.Floor );

      float fLCWWidth = lcw.GetVisibleWidth();
      float fRCWWidth = rcw.GetVisibleWidth();
      float fBCWWidth = bcw.GetVisibleWidth();

      // render back wall with a specific normal ...
      SetFrontBackTextureFace( scene );

      // The inner extents bound the plot area, and the outer ones add room for the side walls and
      // floor. Only an outer bottom (oybegin) is read, so no piece reaches above yend.
      float xbegin  = m_Chart.m_fBeginX;
      float xend    = m_Chart.m_fEndX;
      float oxbegin = m_Chart.m_fOuterBeginX;
      float oxend   = m_Chart.m_fOuterEndX;
      float ybegin  = m_Chart.m_fBeginY;
      float yend    = m_Chart.m_fEndY;
      float oybegin = m_Chart.m_fOuterBeginY;
      float zback   = m_Chart.m_fEndZ;
      float zfront  = m_Chart.m_fOuterEndZ;

      quad.v1.SetXYZ( xbegin, ybegin, zback );
      quad.v2.SetXYZ( xend, ybegin, zback );
      quad.v3.SetXYZ( xend, yend, zback );
      quad.v4.SetXYZ( xbegin, yend, zback );
      quad.Render();

      // render bottom strip if visible, transparent and floor's width > 0
      if( fBCWWidth > 0.0f && bcw.FillEffect.IsTransparent() )
      {
        quad.v1.SetXYZ( xbegin, oybegin, zback );
        quad.v2.SetXYZ( xend, oybegin, zback );
        quad.v3.SetXYZ( xend, ybegin, zback );
        quad.v4.SetXYZ( xbegin, ybegin, zback );
        quad.Render();
      }

      // same for left strip
      if( fLCWWidth > 0.0f && lcw.FillEffect.IsTransparent() )
      {
        quad.v1.SetXYZ( oxbegin, ybegin, zback );
        quad.v2.SetXYZ( xbegin, ybegin, zback );
        quad.v3.SetXYZ( xbegin, yend, zback );
        quad.v4.SetXYZ( oxbegin, yend, zback );
        quad.Render();

        // Bottom-left corner square, drawn only when both the floor and the left wall have width;
        // without it the bottom and left strips leave a gap at the corner.
        if( fBCWWidth > 0.0f )
        {
          quad.v1.SetXYZ( oxbegin, oybegin, zback );
          quad.v2.SetXYZ( xbegin, oybegin, zback );
          quad.v3.SetXYZ( xbegin, ybegin, zback );
          quad.v4.SetXYZ( oxbegin, ybegin, zback );
          quad.Render();
        }
      }

      // same for right strip
      if( fRCWWidth > 0.0f && rcw.FillEffect.IsTransparent() )
      {
        quad.v1.SetXYZ( xend, ybegin, zback );
        quad.v2.SetXYZ( oxend, ybegin, zback );
        quad.v3.SetXYZ( oxend, yend, zback );
        quad.v4.SetXYZ( xend, yend, zback );
        quad.Render();

        // Same corner square on the right side.
        if( fBCWWidth > 0.0f )
        {
          quad.v1.SetXYZ( xend, oybegin, zback );
          quad.v2.SetXYZ( oxend, oybegin, zback );
          quad.v3.SetXYZ( oxend, ybegin, zback );
          quad.v4.SetXYZ( xend, ybegin, zback );
          quad.Render();
        }
      }

      // the front face is rendered when the wall has width or is not transparent
      if( this.m_fWidth > 0.0f || !this.m_FillEffect.IsTransparent() )
      {
        // The front face lists its vertices in the opposite winding order from the back face (xend
        // first), so it faces the other way. Its side strips are added whenever the neighbouring
        // wall has width, whatever that wall's transparency.
        quad.v1.SetXYZ( xend, ybegin, zfront );
        quad.v2.SetXYZ( xbegin, ybegin, zfront );
        quad.v3.SetXYZ( xbegin, yend, zfront );
        quad.v4.SetXYZ( xend, yend, zfront );
        quad.Render();

        if( fBCWWidth > 0.0f )
        {
          quad.v1.SetXYZ( xend, oybegin, zfront );
          quad.v2.SetXYZ( xbegin, oybegin, zfront );
          quad.v3.SetXYZ( xbegin, ybegin, zfront );
          quad.v4.SetXYZ( xend, ybegin, zfront );
          quad.Render();
        }

        if( fLCWWidth > 0.0f )
        {
          quad.v1.SetXYZ( xbegin, ybegin, zfront );
          quad.v2.SetXYZ( oxbegin, ybegin, zfront );
          quad.v3.SetXYZ( oxbegin, yend, zfront );
          quad.v4.SetXYZ( xbegin, yend, zfront );
          quad.Render();

          if( fBCWWidth > 0.0f )
          {
            quad.v1.SetXYZ( xbegin, oybegin, zfront );
            quad.v2.SetXYZ( oxbegin, oybegin, zfront );
            quad.v3.SetXYZ( oxbegin, ybegin, zfront );
            quad.v4.SetXYZ( xbegin, ybegin, zfront );
            quad.Render();
          }
        }

        if( fRCWWidth > 0.0f )
        {
          quad.v1.SetXYZ( oxend, ybegin, zfront );
          quad.v2.SetXYZ( xend, ybegin, zfront );
          quad.v3.SetXYZ( xend, yend, zfront );
          quad.v4.SetXYZ( oxend, yend, zfront );
          quad.Render();

          if( fBCWWidth > 0.0f )
          {
            quad.v1.SetXYZ( oxend, oybegin, zfront );
            quad.v2.SetXYZ( xend, oybegin, zfront );
            quad.v3.SetXYZ( xend, ybegin, zfront );
            quad.v4.SetXYZ( oxend, ybegin, zfront );
            quad.Render();
          }
        }
      }

      // render vertical side strips if visible
      // Neg/Pos Strips
      if( this.m_fWidth > 0.0f )
      {
        // Thickness faces between zback and zfront. Three top pieces at yend and three bottom
        // pieces at oybegin span oxbegin to oxend, using the top/bottom texture face.
        SetTopBottomTextureFace( scene );

        quad.v1.SetXYZ( oxbegin, yend, zback );
        quad.v2.SetXYZ( xbegin, yend, zback );
        quad.v3.SetXYZ( xbegin, yend, zfront );
        quad.v4.SetXYZ( oxbegin, yend, zfront );
        quad.Render();

        quad.v1.SetXYZ( xbegin, yend, zback );
        quad.v2.SetXYZ( xend, yend, zback );
        quad.v3.SetXYZ( xend, yend, zfront );
        quad.v4.SetXYZ( xbegin, yend, zfront );
        quad.Render();

        quad.v1.SetXYZ( xend, yend, zback );
        quad.v2.SetXYZ( oxend, yend, zback );
        quad.v3.SetXYZ( oxend, yend, zfront );
        quad.v4.SetXYZ( xend, yend, zfront );
        quad.Render();

        quad.v1.SetXYZ( oxbegin, oybegin, zback );
        quad.v2.SetXYZ( oxbegin, oybegin, zfront );
        quad.v3.SetXYZ( xbegin, oybegin, zfront );
        quad.v4.SetXYZ( xbegin, oybegin, zback );
        quad.Render();

        quad.v1.SetXYZ( xbegin, oybegin, zback );
        quad.v2.SetXYZ( xbegin, oybegin, zfront );
        quad.v3.SetXYZ( xend, oybegin, zfront );
        quad.v4.SetXYZ( xend, oybegin, zback );
        quad.Render();

        quad.v1.SetXYZ( xend, oybegin, zback );
        quad.v2.SetXYZ( xend, oybegin, zfront );
        quad.v3.SetXYZ( oxend, oybegin, zfront );
        quad.v4.SetXYZ( oxend, oybegin, zback );
        quad.Render();

        // End faces at oxbegin and oxend, each in two pieces split at ybegin, reaching from
        // oybegin to yend.
        SetLeftRightTextureFace( scene );

        quad.v1.SetXYZ( oxbegin, oybegin, zfront );
        quad.v2.SetXYZ( oxbegin, oybegin, zback );
        quad.v3.SetXYZ( oxbegin, ybegin, zback );
        quad.v4.SetXYZ( oxbegin, ybegin, zfront );
        quad.Render();

        quad.v1.SetXYZ( oxbegin, ybegin, zfront );
        quad.v2.SetXYZ( oxbegin, ybegin, zback );
        quad.v3.SetXYZ( oxbegin, yend, zback );
        quad.v4.SetXYZ( oxbegin, yend, zfront );
        quad.Render();

        quad.v1.SetXYZ( oxend, oybegin, zback );
        quad.v2.SetXYZ( oxend, oybegin, zfront );
        quad.v3.SetXYZ( oxend, ybegin, zfront );
        quad.v4.SetXYZ( oxend, ybegin, zback );
        quad.Render();

        quad.v1.SetXYZ( oxend, ybegin, zback );
        quad.v2.SetXYZ( oxend, ybegin, zfront );
        quad.v3.SetXYZ( oxend, yend, zfront );
        quad.v4.SetXYZ( oxend, yend, zback );
        quad.Render();
      }
    }

    /// <summary>
    /// Draws the border from WallsRenderInfo segments. Which segments are used depends on whether
    /// the left, right and floor walls have visible width. With a visible left or right wall the
    /// outline takes the x12 or x34 segments toward that side; otherwise it closes on the y23 and
    /// y12 segments.
    /// </summary>
    private void RenderWallBorders( SceneGL scene, ref WallsRenderInfo w )
    {
      if( !m_bVisible )
        return;
      if( !m_Border.CanRender() )
        return;

      float fLCWVisibleWidth = (m_Chart.Wall(ChartWallType.Left)).GetVisibleWidth();
      float fRCWVisibleWidth = (m_Chart.Wall(ChartWallType.Right)).GetVisibleWidth();
      float fBCWVisibleWidth = (m_Chart.Wall(ChartWallType.Floor)).GetVisibleWidth();

      scene.ActivateLineProperties( m_Border );
      scene.SetEventSink( m_Interactivity, 0 );
      GLLineArray line = scene.LineArray;

      // This segment is drawn in every case, whatever the neighbouring walls are.
      w.x23y3z2.Draw( line );

      if( fLCWVisibleWidth > 0.0f )
      {
        w.x12y3z2.Draw( line );
        w.x12y1z2.Draw( line );
        w.y13x1z2.Draw( line );
      }
      else
      {
        w.y23x2z2.Draw( line );

        if( fBCWVisibleWidth > 0.0f )
          w.y12x2z2.Draw( line );
      }

      if( fRCWVisibleWidth > 0.0f )
      {
        w.x34y3z2.Draw( line );
        w.x34y1z2.Draw( line );
        w.y13x4z2.Draw( line );
      }
      else
      {
        w.y23x3z2.Draw( line );

        if( fBCWVisibleWidth > 0.0f )
          w.y12x3z2.Draw( line );
      }

      if( fBCWVisibleWidth > 0.0f )
        w.x23y1z2.Draw( line );
      else
        w.x23y2z2.Draw( line );

      // render Neg/Pos strips borders
      if( this.m_fWidth > 0.0f )
      {
        // With thickness, four depth edges join the two planes and the z1 outline is added. One of
        // its edges is added straight from corner coordinates through AddLine rather than from a
        // precomputed segment.
        w.z12x1y1.Draw( line );
        w.z12x1y3.Draw( line );
        w.z12x4y1.Draw( line );
        w.z12x4y3.Draw( line );

        line.AddLine( w.x1, w.y1, w.z1, w.x4, w.y1, w.z1 );

        w.x14y3z1.Draw( line );
        w.y13x1z1.Draw( line );
        w.y13x4z1.Draw( line );
      }
      // Called once, after every segment has been added to the array.
      line.RenderBorder();
    }

		/// <summary>
		/// Draws fill and stripes only when the wall is visible, grid lines in every case, and the
		/// border last so it lies over the grid lines.
		/// </summary>
		internal void Render2D(SceneGDI scene)
		{
			RectangleF rect1 = scene.MapNormRectPoints(
				m_Chart.m_fBeginX, m_Chart.m_fBeginY, m_Chart.m_fEndX, m_Chart.m_fEndY);

			if(m_bVisible)
			{
				scene.SetEventSink(m_Interactivity, (int)InteractivityCode.Background);
				scene.ActivateFillEffect(m_FillEffect);
				// The fill rectangle is drawn with no outline; the outline is drawn later, after
				// the grid.
				scene.ActivateLineProperties(null, 0);
				scene.Rectangle.m_Rect = rect1;
				scene.Rectangle.Render();

				RenderHorizontalStripes2D(scene);
				RenderVerticalStripes2D(scene);
			}
			// Grid lines are drawn even for a hidden wall, each kind first with false and then
			// with true.
			RenderVerticalGridLines2D(scene, false);
			RenderHorizontalGridLines2D(scene, false);
			RenderVerticalGridLines2D(scene, true);
			RenderHorizontalGridLines2D(scene, true);
			if(m_bVisible)
			{
				// A null fill leaves the rectangle hollow, so only its outline covers the grid.
				scene.ActivateFillEffect(null);
				scene.ActivateLineProperties(m_Border, 0);
				scene.Rectangle.m_Rect = rect1;
				scene.Rectangle.Render();
			}
		}

		/// <summary>
		/// Draws the shadow of the same mapped plot rectangle that Render2D uses. Nothing is drawn
		/// when the shadow type is None or the wall is hidden.
		/// </summary>
		internal void RenderShadow2D(SceneGDI scene)
		{
			if(m_Shadow.Type==ShadowType.None)
				return;
			if(!m_bVisible)
				return;

			scene.Rectangle.m_Rect =
				scene.MapNormRectPoints(m_Chart.m_fBeginX, m_Chart.m_fBeginY, m_Chart.m_fEndX, m_Chart.m_fEndY);

			scene.ActivateShadow(m_Shadow);
				scene.Rectangle.RenderShadow();
			// Clears the active shadow so that later shapes are not drawn with it.
			scene.ActivateShadow(null);
		}
	}
	#endregion
}
