/*
 * Renders the chart floor in 3D as a slab between the chart's begin Y and outer begin Y, along
 * with its fill, stripes, borders and gridlines. RenderPolygons draws the filled surfaces first:
 * the slab body, then stripes from horizontal axes (running along depth), then stripes from the
 * depth axis (running along X). RenderLines draws the slab's edge borders, then gridlines for
 * major and minor ticks. The caller passes in a WallsRenderInfo by reference, and its per-edge
 * bMustRender flags are shared across these calls. A gridline that falls on a floor edge clears
 * the matching flag, so that coordinate is added only once across all axes and both tick kinds.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;

  using Xceed.Chart.Utilities;
  using Xceed.Chart.Standard;
  using Xceed.Chart.GraphicsGL;
  using Xceed.Chart.GraphicsCore;

  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable()]
  public class ChartFloor : ChartWall
  {
    [EditorBrowsable( EditorBrowsableState.Never )]
    public ChartFloor()
    {
      // Tells the shared ChartWall code that this wall is the floor.
      m_Type = ChartWallType.Floor;
    }

    #region Renderer Helper Methods

    internal override void RenderPolygons( SceneGL scene, RenderPass rm )
    {
      if( !m_bVisible )
        return;

      // The body, category stripes and series stripes are each drawn with a different polygon
      // offset, which keeps these coplanar surfaces apart in the depth test.
      RenderWallBody( scene );
      RenderCategoriesStripes( scene );
      RenderSeriesStripes( scene );
    }

    internal override void RenderLines( SceneGL scene, ref WallsRenderInfo w )
    {
      this.RenderWallBorders( scene, ref w );

      // Major gridlines are handled before minor ones. A major line on a floor edge therefore
      // claims that edge's flag first, and a minor tick at the same coordinate is skipped.
      RenderCategoriesGridlines( scene, ref w, true );
      RenderCategoriesGridlines( scene, ref w, false );

      RenderSeriesGridlines( scene, ref w, true );
      RenderSeriesGridlines( scene, ref w, false );
    }

    private void RenderWallBody( SceneGL scene )
    {
			// The method returns before any scene state is changed when the fill cannot be
			// rendered.
			if( !scene.CanRenderFE( m_FillEffect ) )
				return;

			scene.ActivateFillEffect( m_FillEffect );
      scene.SetEventSink( m_Interactivity, (int)InteractivityCode.Background );

      GLQuad quad = scene.Quad;
      ChartWall backWall   = m_Chart.Wall( ChartWallType.Back );
      ChartWall frontWall  = m_Chart.Wall( ChartWallType.Front );
      ChartWall leftWall   = m_Chart.Wall( ChartWallType.Left );
      ChartWall rightWall  = m_Chart.Wall( ChartWallType.Right );

      float x1 = m_Chart.m_fBeginX;
      float x2 = m_Chart.m_fEndX;
      float y1 = m_Chart.m_fBeginY;
      // The slab's thickness in Y runs from m_fBeginY to m_fOuterBeginY; its X and Z extents match
      // the chart's plot box.
      float y2 = m_Chart.m_fOuterBeginY;
      float z2 = m_Chart.m_fEndZ;
      float z1 = m_Chart.m_fBeginZ;

      // Change the texture generation planes.
      if( scene.CurrentTexture != null )
      {
        // The texture plane starts at the (x1, z1) corner. U points along depth toward z2 and V
        // along X toward x2, so the texture spans the floor's whole X–Z area.
        Vector vecOrigin = new Vector( x1, 0, z1 );
        Vector vecU = new Vector( x1, 0, z2 );
        Vector vecV = new Vector( x2, 0, z1 );

        scene.CurrentTexture.SetTextureGenerationPlanes( ref vecOrigin, ref vecU, ref vecV );
      }

      // Special render process called by ChartFloor to optimize the rendering.
      quad.FloorSpecialRender( x1, x2, z2, z1, y1, y2 );

      // Top and Bottom
      if( ( m_fWidth > 0 ) || ( !m_FillEffect.IsTransparent() ) )
      {
        // The face at y2 is drawn when the slab has thickness or the fill is opaque, so a
        // transparent fill on a zero-width floor draws nothing here.
        SetTopBottomTextureFace( scene );

        // This offset is not the fWallsPOFactor/fWallsPOUnits pair set just below for the side
        // faces.
        scene.PolygonOffsetNF( 0.5f, 1.0f );

        quad.v1.SetXYZ( x2, y2, z1 );
        quad.v2.SetXYZ( x1, y2, z1 );
        quad.v3.SetXYZ( x1, y2, z2 );
        quad.v4.SetXYZ( x2, y2, z2 );
        quad.Render();
      }

      // Remaining Wall Segments
      scene.PolygonOffsetNF( fWallsPOFactor, fWallsPOUnits );
      // The four side faces exist only when m_fWidth is positive. Each one is drawn only when the
      // wall on that side is hidden or has a transparent fill.
      if( m_fWidth > 0 ) // the following isn't needed if the width is not visible
      {
        
        // Front and Back
        SetFrontBackTextureFace( scene );

        if( !frontWall.m_bVisible || frontWall.FillEffect.IsTransparent() ) // front is browsed first
        {
          quad.v1.SetXYZ( x1, y2, z1 );
          quad.v2.SetXYZ( x2, y2, z1 );
          quad.v3.SetXYZ( x2, y1, z1 );
          quad.v4.SetXYZ( x1, y1, z1 );
          quad.Render();
        }

        if( !backWall.m_bVisible || backWall.FillEffect.IsTransparent() ) // back is browsed second
        {
          quad.v1.SetXYZ( x2, y2, z2 );
          quad.v2.SetXYZ( x1, y2, z2 );
          quad.v3.SetXYZ( x1, y1, z2 );
          quad.v4.SetXYZ( x2, y1, z2 );
          quad.Render();
        }

        // Left and Right
        SetLeftRightTextureFace( scene );
        
        if( !leftWall.m_bVisible || leftWall.FillEffect.IsTransparent() ) // left is browsed first
        {
          quad.v1.SetXYZ( x1, y2, z2 );
          quad.v2.SetXYZ( x1, y2, z1 );
          quad.v3.SetXYZ( x1, y1, z1 );
          quad.v4.SetXYZ( x1, y1, z2 );
          quad.Render();
        }

        if( !rightWall.m_bVisible || rightWall.FillEffect.IsTransparent() ) // right is browsed second
        {
          quad.v1.SetXYZ( x2, y2, z1 );
          quad.v2.SetXYZ( x2, y2, z2 );
          quad.v3.SetXYZ( x2, y1, z2 );
          quad.v4.SetXYZ( x2, y1, z1 );
          quad.Render();
        }
      }    
    }

    private void RenderWallBorders( SceneGL scene, ref WallsRenderInfo w )
    {
      if( !m_bVisible )
        return;

      if( !m_Border.CanRender() )
        return;

      scene.ActivateLineProperties( m_Border );
      scene.SetEventSink( m_Interactivity, 0 );

      GLLineArray lineArray = scene.LineArray;
      // These four edges lie at the y2 level and are drawn whatever the thickness; the vertical
      // edges and the y1 level edges are added only when the slab has width.
      w.x23y2z2.Draw( lineArray );
      w.x23y2z3.Draw( lineArray );

      w.z23x2y2.Draw( lineArray );
      w.z23x3y2.Draw( lineArray );

      if( m_fWidth > 0 )// the following isn't needed if the width is not visible
      {
        w.y12x3z2.Draw( lineArray );
        w.y12x2z2.Draw( lineArray );
        w.y12x2z3.Draw( lineArray );
        w.y12x3z3.Draw( lineArray );

        w.x23y1z2.Draw( lineArray );
        w.x23y1z3.Draw( lineArray );

        w.z23x2y1.Draw( lineArray );
        w.z23x3y1.Draw( lineArray );
      }

      // All queued segments are flushed in one call, using the border line properties activated
      // above.
      lineArray.RenderBorder();
    }

    /// <summary>
    /// Draws lines across the floor along depth, from m_fBeginZ to m_fEndZ at m_fBeginY, at each
    /// tick of every horizontal axis that shows gridlines on the floor. bMajor selects major or
    /// minor ticks along with the matching line properties.
    /// </summary>
    private void RenderCategoriesGridlines( SceneGL scene, ref WallsRenderInfo w, bool bMajor )
    {
      Vector ptStart = new Vector();
      Vector ptEnd = new Vector();

      ptStart.y = m_Chart.m_fBeginY;
      ptEnd.y = ptStart.y;

      ptStart.z = m_Chart.m_fBeginZ;
      ptEnd.z = m_Chart.m_fEndZ;

      foreach( Axis axis in m_Chart.m_Axes )
      {
        // Only horizontally oriented axes give category gridlines; depth gridlines come from
        // RenderSeriesGridlines.
        if( axis.m_AxisOrientation != AxisOrientation.Horizontal )
          continue;

        TypedArrayList arrTicks;
        if( bMajor )
        {
          if( !axis.GetMajorShowAtWall( ChartWallType.Floor ) )
            continue;

          if( !axis.m_MajorLineProps.CanRender() )
            continue;

          arrTicks = axis.m_Scale.m_arrMajorTicks;
          scene.ActivateLineProperties( axis.m_MajorLineProps );
        }
        else
        {
          if( !axis.GetMinorShowAtWall( ChartWallType.Floor ) )
            continue;
          
          if( !axis.m_MinorLineProps.CanRender() )
            continue;

          arrTicks = axis.m_Scale.m_arrMinorTicks;
          scene.ActivateLineProperties( axis.m_MinorLineProps );
        }
        
        scene.SetEventSink( axis.m_Interactivity, (int)InteractivityCode.Border );

        // Ticks whose coordinate falls outside the axis ruler are ignored. This continue moves on
        // to the next tick, not the next axis.
        for( int iHashMarksIndex = 0; iHashMarksIndex < arrTicks.Count; iHashMarksIndex++ )
        {
          float fCoordinate = axis.GetValueCoordinate( CommonFunctions.ToDouble( arrTicks[iHashMarksIndex] ) );

          if( axis.IsCoordinateInRuler( fCoordinate ) )
          {
            // A tick exactly at m_fBeginX or m_fEndX lies on a floor border edge. It is added only
            // while that edge's flag is set, and adding it clears the flag, so a later axis or the
            // minor pass skips that coordinate.
            if( fCoordinate == m_Chart.m_fBeginX )
            {
              if( !w.z23x2y2.bMustRender )
                continue;

              w.z23x2y2.bMustRender = false;
            }
            else if( fCoordinate == m_Chart.m_fEndX )
            {
              if( !w.z23x3y2.bMustRender )
                continue;

              w.z23x3y2.bMustRender = false;
            }

            ptStart.x = fCoordinate;
            ptEnd.x = fCoordinate;

            scene.LineArray.AddLine( ref ptStart, ref ptEnd );
          }
        }

        // Each axis flushes its own lines here, while its line properties are still active; an
        // axis skipped by continue has queued nothing.
        scene.LineArray.RenderBorder();
      }
    }

    /// <summary>
    /// Draws lines across the floor along X, from m_fBeginX to m_fEndX at m_fBeginY, at each major
    /// or minor tick of the depth axis only. The method returns early when that axis has no floor
    /// gridlines to show.
    /// </summary>
    private void RenderSeriesGridlines( SceneGL scene, ref WallsRenderInfo w, bool bMajor )
    {
      Vector ptStart = new Vector();
      Vector ptEnd = new Vector();

      Axis axis = m_Chart.m_Axes.GetAxis( (int)StandardAxis.Depth );

      TypedArrayList arrTicks;
      if( bMajor )
      {
        if( !axis.GetMajorShowAtWall( ChartWallType.Floor ) )
          return;

        if( !axis.m_MajorLineProps.CanRender() )
          return;

        arrTicks = axis.m_Scale.m_arrMajorTicks;
        scene.ActivateLineProperties( axis.m_MajorLineProps );
      }
      else
      {
        if( !axis.GetMinorShowAtWall( ChartWallType.Floor ) )
          return;
        
        if( !axis.m_MinorLineProps.CanRender() )
          return;

        arrTicks = axis.m_Scale.m_arrMinorTicks;
        scene.ActivateLineProperties( axis.m_MinorLineProps );
      }
      
      scene.SetEventSink( axis.m_Interactivity, (int)InteractivityCode.Border );

      ptStart.x = m_Chart.m_fBeginX;
      ptStart.y = m_Chart.m_fBeginY;

      ptEnd.x = m_Chart.m_fEndX;
      ptEnd.y = ptStart.y;

      for( int iHashMarksIndex = 0; iHashMarksIndex < arrTicks.Count; iHashMarksIndex++ )
      {
        float fCoordinate = axis.GetValueCoordinate( CommonFunctions.ToDouble( arrTicks[iHashMarksIndex] ) );

        if( axis.IsCoordinateInRuler( fCoordinate ) )
        {
          // The Z edges follow the same rule as the X edges in RenderCategoriesGridlines: the
          // first line at m_fBeginZ or m_fEndZ claims the flag, and any later line at that
          // coordinate is skipped.
          if( fCoordinate == m_Chart.m_fBeginZ )
          {
            if( !w.x23y2z3.bMustRender )
              continue;

            w.x23y2z3.bMustRender = false;
          }
          else if( fCoordinate == m_Chart.m_fEndZ )
          {
            if( !w.x23y2z2.bMustRender )
              continue;

            w.x23y2z2.bMustRender = false;
          }

          ptStart.z = fCoordinate;
          ptEnd.z = fCoordinate;

          scene.LineArray.AddLine( ref ptStart, ref ptEnd );
        }
      }

      scene.LineArray.RenderBorder();
    }

    /// <summary>
    /// Fills one box per visible horizontal-axis stripe. Each box has the floor's thickness, spans
    /// the chart's full depth and covers the stripe's X range.
    /// </summary>
    private void RenderCategoriesStripes( SceneGL scene )
    {
      scene.PolygonOffsetNF( ChartFloor.fStripesPOFactor1, ChartFloor.fStripesPOUnits1 );

      StripeBar stripes = new StripeBar();
      stripes.Dimensions.y = m_fWidth;
      stripes.Dimensions.z = m_Chart.m_fDepth;

      // With chart height 100 and floor width 4 the centre is at -52, so the box spans Y from -54
      // to -50, from -(height/2 + width) up to -height/2.
      stripes.Center.y = -( m_Chart.m_fHeight + m_fWidth ) / 2;
      stripes.Center.z = 0;

      stripes.SkipLeftRight();

      foreach( Axis axis in m_Chart.m_Axes )
      {
        if( axis.m_AxisOrientation != AxisOrientation.Horizontal )
          continue;

        foreach( AxisStripe s in axis.m_AxisStripes )
        {
          if( s.GetShowAtWall( ChartWallType.Floor ) && scene.CanRenderFE( s.m_FillEffect ) )
          {
            scene.SetEventSink( s.m_Interactivity, (int)InteractivityCode.Background );

             // Calculate the start and end position
            float fStart, fEnd;
            // The stripe's X range is turned into a size and a midpoint. fStart 10 and fEnd 30
            // give width 20 centred at 20; Abs keeps the width positive if the ends come back
            // reversed.
            axis.GetStriplineCoordinates( s, out fStart, out fEnd );

            // Vertical Stripes
            stripes.Dimensions.x = Math.Abs( fEnd - fStart );
            stripes.Center.x = ( fEnd + fStart ) / 2;

            scene.ActivateFillEffect( s.m_FillEffect );
            stripes.Render( scene );
          }
        }
      }
    }

    /// <summary>
    /// Fills one box per visible depth-axis stripe. Each box has the floor's thickness, spans the
    /// chart's full width and covers the stripe's Z range.
    /// </summary>
    private void RenderSeriesStripes( SceneGL scene )
    {
      scene.PolygonOffsetNF( ChartFloor.fStripesPOFactor2, ChartFloor.fStripesPOUnits2 );

      // Series stripes
      Axis axis = m_Chart.Axis( StandardAxis.Depth );

      StripeBar stripes = new StripeBar();

      stripes.Dimensions.x = m_Chart.m_fWidth;
      stripes.Dimensions.y = m_fWidth;

      stripes.Center.x = 0;
      stripes.Center.y = -( m_Chart.m_fHeight + m_fWidth ) / 2;

      // SkipFrontBack is set once before the loop and applies to every stripe drawn here; the
      // category stripes call SkipLeftRight instead.
      stripes.SkipFrontBack();

      foreach( AxisStripe stripe in axis.m_AxisStripes )
      {
        if( stripe.GetShowAtWall( ChartWallType.Floor ) && scene.CanRenderFE( stripe.m_FillEffect ) )
        {
          // Calculate the start and end position
          float fStart, fEnd;
          axis.GetStriplineCoordinates( stripe, out fStart, out fEnd );

          // Horizontal Stripes
          stripes.Dimensions.z = Math.Abs( fEnd - fStart );
          // Centre and size along Z are found as for the category stripes: fStart 10 and fEnd 30
          // give depth 20 centred at 20.
          stripes.Center.z = ( fEnd + fStart ) / 2;

          scene.ActivateFillEffect( stripe.m_FillEffect );
          scene.SetEventSink( stripe.m_Interactivity, (int)InteractivityCode.Background );
          stripes.Render( scene );
        }
      }
    }
    #endregion
  }
}
