/*
 * Draws axis grid lines and stripe bands on one of the four vertical chart walls (left, back,
 * right, front). The 3D versions feed a SceneGL line array or a StripeBar; the 2D versions draw
 * single lines and rectangles on a SceneGDI. Each method walks m_Chart.m_Axes, skips special axes,
 * and picks axes by orientation: vertical axes give horizontal lines and bands, the others give
 * vertical ones. m_Type decides which wall plane the geometry lies in and which WallsRenderInfo
 * edge flags apply. The 3D vertical grid path clears a shared edge flag when it draws a line on a
 * wall corner, so the order in which walls are rendered decides which wall draws that corner line.
 */
namespace Xceed.Chart.Core
{
	/// <summary>
	/// The VerticalWall class provides an interface to control a vertical wall.
	/// </summary>
	[System.Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class VerticalWall : ChartWall
	{
		/// <summary>
		/// Hidden from editor browsing and does nothing beyond the base constructor.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public VerticalWall()
			: base()
		{

		}


		#region Rendering the grid lines
		/// <summary>
		/// For each qualifying vertical axis, adds one line per visible tick across the whole wall
		/// at the tick's Y. The segment's X and Z ends are fixed by the wall type before the axis
		/// loop; only Y changes per tick.
		/// </summary>
		protected void RenderHorizontalGridLines(Xceed.Chart.Core.SceneGL scene, ref WallsRenderInfo w, bool bMajor)
		{
			Xceed.Chart.Core.AxisCollection arrAxes;
			Xceed.Chart.Core.Axis axis;
            Xceed.Chart.GraphicsCore.Vector vertexA;
            Xceed.Chart.GraphicsCore.Vector vertexB;
			bool bSkipFirst;
			bool bSkipLast;
			int i;
			float fCoord;
			Xceed.Chart.Utilities.TypedArrayList arrTicks;

			arrAxes = m_Chart.m_Axes;

			vertexA = new Xceed.Chart.GraphicsCore.Vector();
			vertexB = new Xceed.Chart.GraphicsCore.Vector();

			// Any wall type other than these four returns here, before any axis is visited, and
			// draws nothing.
			switch(this.m_Type)
			{
				case Xceed.Chart.Core.ChartWallType.Left:

					vertexA.x			= m_Chart.m_fBeginX;
					vertexB.x			= vertexA.x;

					vertexA.z			= m_Chart.m_fBeginZ;
					vertexB.z			= m_Chart.m_fEndZ;

					// Left wall: the line runs along Z at begin X. The two flags tell whether this
					// wall's bottom and top edges are rendered; when one is off, a tick landing
					// exactly on that edge is skipped.
					bSkipFirst			= ! w.z23x2y2.bMustRender;
					bSkipLast			= ! w.z23x2y3.bMustRender;

					break;

				case Xceed.Chart.Core.ChartWallType.Back:

					vertexA.x			= m_Chart.m_fBeginX;
					vertexB.x			= m_Chart.m_fEndX;

					vertexA.z			= m_Chart.m_fEndZ;
					vertexB.z			= vertexA.z;

					bSkipFirst			= ! w.x23y2z2.bMustRender;
					bSkipLast			= ! w.x23y3z2.bMustRender;

					break;

				case Xceed.Chart.Core.ChartWallType.Right:

					vertexA.x			= m_Chart.m_fEndX;
					vertexB.x			= vertexA.x;
					vertexA.z			= m_Chart.m_fBeginZ;
					vertexB.z			= m_Chart.m_fEndZ;

					bSkipFirst			= ! w.z23x3y2.bMustRender;
					bSkipLast			= ! w.z23x3y3.bMustRender;

					break;

				case Xceed.Chart.Core.ChartWallType.Front:

					vertexA.x			= m_Chart.m_fBeginX;
					vertexB.x			= m_Chart.m_fEndX;

					vertexA.z			= m_Chart.m_fBeginZ;
					vertexB.z			= vertexA.z;

					bSkipFirst			= ! w.x23y2z3.bMustRender;
					bSkipLast			= ! w.x23y3z3.bMustRender;

					break;

				default:
					return;
			}

			for(i=0; i < arrAxes.Count; i++)
			{
				axis = (Xceed.Chart.Core.Axis)arrAxes[i];
				// Only non-special vertical axes produce horizontal lines on a vertical wall.
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation == Xceed.Chart.Core.AxisOrientation.Vertical)
				{
					if(bMajor)
					{
						// The axis is skipped when its major lines are hidden on this wall or its
						// line properties cannot render. Otherwise its properties are activated
						// before any of its lines are added.
						if(! axis.GetMajorShowAtWall(this.m_Type) || !axis.m_MajorLineProps.CanRender())
							continue;

						arrTicks		= axis.m_Scale.m_arrMajorTicks;

						scene.ActivateLineProperties(axis.m_MajorLineProps);
					}
					else
					{
						if(! axis.GetMinorShowAtWall(this.m_Type) || !axis.m_MinorLineProps.CanRender())
							continue;

						arrTicks		= axis.m_Scale.m_arrMinorTicks;

						scene.ActivateLineProperties(axis.m_MinorLineProps);
					}

					// Registers the axis interactivity (code 0) for the lines that follow.
					scene.SetEventSink(axis.m_Interactivity, 0);

					for(int iTick = 0; iTick < arrTicks.Count; iTick++)
					{
						// Converts the tick value to double, then to a model coordinate on this
						// axis.
						fCoord				= axis.GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(arrTicks[iTick]));

						// The current tick grid-line is visible on this wall.
						if(axis.IsCoordinateInRuler(fCoord))
						{
							// This is an exact equality test against the plot bounds. Example:
							// with begin Y 0 and the bottom edge flag off, a tick that maps to
							// exactly 0 is dropped, while one at 0.001 is drawn.
							if(fCoord == m_Chart.m_fBeginY && bSkipFirst)
								continue;

							if(fCoord == m_Chart.m_fEndY && bSkipLast)
								continue;

							vertexA.y			= fCoord;
							vertexB.y			= fCoord;

							scene.LineArray.AddLine(ref vertexA, ref vertexB);
						}

					}

					// Called once per axis, after that axis's line properties and event sink are
					// set and all its ticks are added.
					scene.LineArray.RenderBorder();
				}
			}

		}

		/// <summary>
		/// For each qualifying non-vertical axis, adds a full-height line (begin Y to end Y) at
		/// every visible tick. CalcVerticalGridLine places the line on the wall plane and may veto
		/// it.
		/// </summary>
		protected void RenderVerticalGridLines(Xceed.Chart.Core.SceneGL scene, ref WallsRenderInfo w, bool bMajor)
		{
			Xceed.Chart.Core.AxisCollection arrAxes;
			Xceed.Chart.Core.Axis axis;
            Xceed.Chart.GraphicsCore.Vector vertexA;
            Xceed.Chart.GraphicsCore.Vector vertexB;
			int i;
			Xceed.Chart.Utilities.TypedArrayList arrTicks;
			float fCoord;

			arrAxes = m_Chart.m_Axes;

			vertexA = new Xceed.Chart.GraphicsCore.Vector();
			vertexB = new Xceed.Chart.GraphicsCore.Vector();

			// The Y ends are set once and shared by every line; only X and Z are rewritten per
			// tick.
			vertexA.y			= m_Chart.m_fBeginY;
			vertexB.y			= m_Chart.m_fEndY;

			for(i=0; i < arrAxes.Count; i++)
			{
				axis			= (Xceed.Chart.Core.Axis)arrAxes[i];
				// Any orientation other than Vertical qualifies here, whereas the 2D version
				// accepts only Horizontal axes.
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation != Xceed.Chart.Core.AxisOrientation.Vertical)
				{
					if(bMajor)
					{
						if(! axis.GetMajorShowAtWall(this.m_Type) || !axis.m_MajorLineProps.CanRender())
							continue;

						arrTicks		= axis.m_Scale.m_arrMajorTicks;

						scene.ActivateLineProperties(axis.m_MajorLineProps);
					}
					else
					{
						if(! axis.GetMinorShowAtWall(this.m_Type) || !axis.m_MinorLineProps.CanRender())
							continue;

						arrTicks		= axis.m_Scale.m_arrMinorTicks;

						scene.ActivateLineProperties(axis.m_MinorLineProps);
					}
					
					scene.SetEventSink(axis.m_Interactivity, 0);
				  
					for(int iTick = 0; iTick < arrTicks.Count; iTick++)
					{
						fCoord				= axis.GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(arrTicks[iTick]));

						// The current tick grid-line is visible on this wall.
						if(axis.IsCoordinateInRuler(fCoord) && CalcVerticalGridLine(ref w, ref vertexA, ref vertexB, fCoord))
						{
							// Because of the short-circuit, CalcVerticalGridLine runs, and may
							// clear an edge flag, only for coordinates inside the ruler.
							scene.LineArray.AddLine(ref vertexA, ref vertexB);
						}
					}

					scene.LineArray.RenderBorder();
				}
			}
			
		}

		/// <summary>
		/// Sets X and Z of both endpoints for a vertical line at fCoord on this wall, and returns
		/// false to skip it. A coordinate equal to one of the wall's side edges consults the flag
		/// for that corner: if the flag is set, it is cleared and the line is drawn; if not, the
		/// line is skipped. Adjacent walls share flags (Left/Back y23x2z2, Back/Right y23x3z2,
		/// Right/Front y23x3z3, Front/Left y23x2z3). Example: Left draws a tick at end Z and clears
		/// y23x2z2, so Back later skips its tick at begin X.
		/// </summary>
		protected bool CalcVerticalGridLine(ref Xceed.Chart.Core.WallsRenderInfo w, ref Xceed.Chart.GraphicsCore.Vector b, 
			ref Xceed.Chart.GraphicsCore.Vector e, float fCoord)
		{
			switch(this.m_Type)
			{
				case Xceed.Chart.Core.ChartWallType.Left:

					// On the left wall ticks run along Z and every line lies at begin X.
					if(fCoord == m_Chart.m_fBeginZ)
					{
						if(w.y23x2z3.bMustRender)
							w.y23x2z3.bMustRender = false;
						else
							return false;
					}
					else if(fCoord == m_Chart.m_fEndZ)
					{
						if(w.y23x2z2.bMustRender)
							w.y23x2z2.bMustRender = false;
						else
							return false;
					}

					b.z				= fCoord;
					e.z				= fCoord;

					b.x				= m_Chart.m_fBeginX;
					e.x				= b.x;

					break;

				case Xceed.Chart.Core.ChartWallType.Right:

					if(fCoord == m_Chart.m_fBeginZ)
					{
						if(w.y23x3z3.bMustRender)
							w.y23x3z3.bMustRender = false;
						else
							return false;
					}
					else if(fCoord == m_Chart.m_fEndZ)
					{
						if(w.y23x3z2.bMustRender)
							w.y23x3z2.bMustRender = false;
						else
							return false;
					}

					b.z				= fCoord;
					e.z				= fCoord;

					b.x				= m_Chart.m_fEndX;
					e.x				= b.x;

					break;

				// On the back wall ticks run along X and every line lies at end Z.
				case Xceed.Chart.Core.ChartWallType.Back:

					if(fCoord == m_Chart.m_fBeginX)
					{
						if(w.y23x2z2.bMustRender)
							w.y23x2z2.bMustRender = false;
						else
							return false;
					}
					else if(fCoord == m_Chart.m_fEndX)
					{
						if(w.y23x3z2.bMustRender)
							w.y23x3z2.bMustRender = false;
						else
							return false;
					}

					b.x				= fCoord;
					e.x				= fCoord;

					b.z				= m_Chart.m_fEndZ;
					e.z				= b.z;

					break;

				case Xceed.Chart.Core.ChartWallType.Front:

					if(fCoord == m_Chart.m_fBeginX)
					{
						if(w.y23x2z3.bMustRender)
							w.y23x2z3.bMustRender = false;
						else
							return false;
					}
					else if(fCoord == m_Chart.m_fEndX)
					{
						if(w.y23x3z3.bMustRender)
							w.y23x3z3.bMustRender = false;
						else
							return false;
					}

					b.x				= fCoord;
					e.x				= fCoord;

					b.z				= m_Chart.m_fBeginZ;
					e.z				= b.z;

					break;

				// Other wall types return false and leave b and e untouched.
				default:
					return false;
			}
			return true;
		}
		#endregion

		#region Rendering the stripes
		/// <summary>
		/// Reuses one StripeBar for all bands. Its X and Z extent is fixed per wall by
		/// CalcHorizontalStripeXZ; only Y size and center change per stripe. SkipTopBottom is
		/// applied once because the bar persists across stripes.
		/// </summary>
		protected void RenderHorizontalStripes(Xceed.Chart.Core.SceneGL scene)
		{
			Xceed.Chart.Core.Axis axis;
			Xceed.Chart.Core.AxisStripe stripe;
			Xceed.Chart.Core.AxisCollection arrAxes;
			StripeBar bar;

			arrAxes = m_Chart.m_Axes;

			bar = new StripeBar();
			bar.SkipTopBottom();

			this.CalcHorizontalStripeXZ(ref bar);

			// The first stripe polygon offset pair is applied before any band is drawn; the
			// vertical bands use the second pair.
			scene.PolygonOffsetNF(Xceed.Chart.Core.VerticalWall.fStripesPOFactor1, 
				Xceed.Chart.Core.VerticalWall.fStripesPOUnits1);

			for(int iAxis=0; iAxis < arrAxes.Count; iAxis++)
			{
				axis			= (Xceed.Chart.Core.Axis)arrAxes[iAxis];
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation == Xceed.Chart.Core.AxisOrientation.Vertical)
				{
					for(int iStrip=0; iStrip < axis.m_AxisStripes.Count; iStrip++)
					{
						stripe			= axis.m_AxisStripes[ iStrip ];
						
						// A stripe is skipped when it is hidden on this wall or the scene cannot
						// render its fill effect.
						if(stripe.GetShowAtWall( this.m_Type ) && scene.CanRenderFE( stripe.m_FillEffect ) )
						{
							float fFrom, fTo;

							axis.GetStriplineCoordinates( stripe, out fFrom, out fTo );

							// Example: from 60 to 20 gives height 40 and center 40. Abs makes the
							// order of the two bounds irrelevant.
							bar.Dimensions.y	= System.Math.Abs( fFrom - fTo );
							bar.Center.y		= ( fFrom + fTo ) / 2f;
						
							scene.ActivateFillEffect(stripe.m_FillEffect);
		
							scene.SetEventSink(stripe.m_Interactivity, (int)InteractivityCode.Background);

							bar.Render( scene );
						}
					}
				}
			}
		}

		/// <summary>
		/// Places the bar as a slab m_fWidth thick lying just outside the plot box. Example for the
		/// back wall with depth 100 and width 4: center Z is -52, so the slab spans -54 to -50 and
		/// touches the face at -depth/2. Front and back span the outer X range; left and right span
		/// the full depth centered at Z 0. Other wall types leave the bar unchanged.
		/// </summary>
		protected void CalcHorizontalStripeXZ( ref Xceed.Chart.Core.StripeBar bar )
		{
			if( this.m_Type == Xceed.Chart.Core.ChartWallType.Back )
			{
				bar.Dimensions.x	= m_Chart.m_fOuterEndX - m_Chart.m_fOuterBeginX;
				bar.Dimensions.z	= m_fWidth;

				bar.Center.x		= ( m_Chart.m_fOuterEndX + m_Chart.m_fOuterBeginX ) / 2f;
				bar.Center.z		= - ( m_Chart.m_fDepth + m_fWidth ) / 2f;
			}
			else if( this.m_Type == Xceed.Chart.Core.ChartWallType.Front )
			{
				bar.Dimensions.x	= m_Chart.m_fOuterEndX - m_Chart.m_fOuterBeginX;
				bar.Dimensions.z	= m_fWidth;

				bar.Center.x		= ( m_Chart.m_fOuterEndX + m_Chart.m_fOuterBeginX ) / 2f;
				bar.Center.z		= ( m_Chart.m_fDepth + m_fWidth ) / 2f;
			}
			else if( this.m_Type == Xceed.Chart.Core.ChartWallType.Left )
			{
				bar.Dimensions.x	= m_fWidth;
				bar.Dimensions.z	= m_Chart.m_fDepth;

				bar.Center.x		= - ( m_Chart.m_fWidth + m_fWidth ) / 2f;
				bar.Center.z		= 0;
			}
			else if( this.m_Type == Xceed.Chart.Core.ChartWallType.Right )
			{
				bar.Dimensions.x	= m_fWidth;
				bar.Dimensions.z	= m_Chart.m_fDepth;

				bar.Center.x		= ( m_Chart.m_fWidth + m_fWidth) / 2f;
				bar.Center.z		= 0;
			}
		}

		/// <summary>
		/// A new bar is created per call. CalcVerticalStripeXYZ rewrites every size, center and
		/// skip setting for each stripe, so nothing carries over between bands.
		/// </summary>
		protected void RenderVerticalStripes(Xceed.Chart.Core.SceneGL scene)
		{
			Xceed.Chart.Core.Axis axis;
			Xceed.Chart.Core.AxisStripe stripe;
			Xceed.Chart.Core.AxisCollection arrAxes;
			StripeBar bar;

			arrAxes = m_Chart.m_Axes;

			bar = new StripeBar();
			
			// The vertical bands use the second stripe offset pair; the horizontal bands use the first.
			scene.PolygonOffsetNF(Xceed.Chart.Core.VerticalWall.fStripesPOFactor2, Xceed.Chart.Core.VerticalWall.fStripesPOUnits2);

			for(int iAxis=0; iAxis < arrAxes.Count; iAxis++)
			{
				axis			= (Xceed.Chart.Core.Axis)arrAxes[iAxis];
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation != Xceed.Chart.Core.AxisOrientation.Vertical)
				{
					for(int iStrip=0; iStrip < axis.m_AxisStripes.Count; iStrip++)
					{
						stripe			= axis.m_AxisStripes[ iStrip ];
						
						if(stripe.GetShowAtWall( this.m_Type ) && scene.CanRenderFE( stripe.m_FillEffect ) )
						{
							float fFrom, fTo;

							axis.GetStriplineCoordinates( stripe, out fFrom, out fTo );

							this.CalcVerticalStripeXYZ( ref bar, fFrom, fTo );

							scene.ActivateFillEffect(stripe.m_FillEffect);
		
							scene.SetEventSink(stripe.m_Interactivity, (int)InteractivityCode.Background);

							bar.Render( scene );
						}
					}
				}
			}
		}

		/// <summary>
		/// Every wall's band spans Y from outer begin Y to end Y. Along the wall it covers fFrom to
		/// fTo, and across the wall it has the wall thickness. Example on the back wall: from 10 to
		/// 30 gives X size 20 centered at 20. Other wall types get only Y set.
		/// </summary>
		protected void CalcVerticalStripeXYZ( ref Xceed.Chart.Core.StripeBar bar, float fFrom, float fTo )
		{
			bar.Dimensions.y	= m_Chart.m_fEndY - m_Chart.m_fOuterBeginY;
			bar.Center.y		= ( m_Chart.m_fEndY + m_Chart.m_fOuterBeginY ) / 2f;

			switch(this.m_Type)
			{
				case Xceed.Chart.Core.ChartWallType.Back:

					bar.Dimensions.x	= System.Math.Abs( fTo - fFrom );
					bar.Dimensions.z	= m_fWidth;

					bar.Center.x		= ( fFrom + fTo ) / 2f;
					bar.Center.z		= - ( m_Chart.m_fDepth + m_fWidth ) / 2f;

					// The band is cut along X here, so its left and right faces are skipped; on
					// the side walls it is cut along Z and front/back are skipped instead.
					bar.SkipLeftRight();

					break;

				case Xceed.Chart.Core.ChartWallType.Front:

					bar.Dimensions.x	= System.Math.Abs( fTo - fFrom );
					bar.Dimensions.z	= m_fWidth;

					bar.Center.x		= ( fFrom + fTo ) / 2f;
					bar.Center.z		= ( m_Chart.m_fDepth + m_fWidth ) / 2f;
					
					bar.SkipLeftRight();

					break;

				case Xceed.Chart.Core.ChartWallType.Left:

					bar.Dimensions.x	= m_fWidth;
					bar.Dimensions.z	= System.Math.Abs( fTo - fFrom );

					bar.Center.x		= - ( m_Chart.m_fWidth + m_fWidth ) / 2f;
					bar.Center.z		= ( fFrom + fTo ) / 2f;

					bar.SkipFrontBack();

					break;

				case Xceed.Chart.Core.ChartWallType.Right:

					bar.Dimensions.x	= m_fWidth;
					bar.Dimensions.z	= System.Math.Abs( fTo - fFrom );

					bar.Center.x		= ( m_Chart.m_fWidth + m_fWidth ) / 2f;
					bar.Center.z		= ( fFrom + fTo ) / 2f;

					bar.SkipFrontBack();

					break;
			}
		}
		#endregion

		#region Rendering the gridlines - 2D versions
		/// <summary>
		/// The 2D horizontal grid. X ends are scaled once. Each in-ruler tick is scaled with
		/// ModelScaleY and drawn as its own line. Unlike the 3D path, no edge flags are consulted;
		/// the wall type matters only for the show-at-wall checks.
		/// </summary>
		protected void RenderHorizontalGridLines2D(SceneGDI scene, bool bMajor)
		{
			float fCoordY;
			float fFrom, fTo;

			fFrom						= scene.ModelScaleX(this.m_Chart.m_fBeginX);
			fTo							= scene.ModelScaleX(this.m_Chart.m_fEndX);
		
			for(int i = 0; i < this.m_Chart.m_Axes.Count; i++)
			{
				Xceed.Chart.Utilities.TypedArrayList arrTicks;
				Xceed.Chart.Core.Axis axis;

				axis					= (Xceed.Chart.Core.Axis)this.m_Chart.m_Axes[i];
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation == Xceed.Chart.Core.AxisOrientation.Vertical)
				{
					if(bMajor)
					{
						if(! axis.GetMajorShowAtWall(this.m_Type) || !axis.m_MajorLineProps.CanRender())
							continue;

						arrTicks			= axis.m_Scale.m_arrMajorTicks;

						scene.ActivateLineProperties(axis.m_MajorLineProps, 0);
					}
					else
					{
						if(! axis.GetMinorShowAtWall(this.m_Type) || !axis.m_MinorLineProps.CanRender())
							continue;

						arrTicks			= axis.m_Scale.m_arrMinorTicks;

						scene.ActivateLineProperties(axis.m_MinorLineProps, 0);
					}

					scene.SetEventSink(axis.m_Interactivity, 0);

					for(int iTick=0; iTick<arrTicks.Count; iTick++)
					{
						fCoordY = axis.GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(arrTicks[iTick]));

						// The current tick grid-line is visible on this wall.
						if(axis.IsCoordinateInRuler(fCoordY))
						{
							// Scaling happens only after the ruler test, which works in model
							// coordinates.
							fCoordY		= scene.ModelScaleY(fCoordY);

							scene.Line.v1.X		= fFrom;
							scene.Line.v1.Y		= fCoordY;
							scene.Line.v2.X		= fTo;
							scene.Line.v2.Y		= fCoordY;

							scene.Line.Render();
						}

					}
				}
			}
		}

		/// <summary>
		/// The 2D vertical grid uses only Horizontal axes, fixes the scaled Y ends, and draws each
		/// in-ruler tick at its scaled X.
		/// </summary>
		protected void RenderVerticalGridLines2D(Xceed.Chart.Core.SceneGDI scene, bool bMajor)
		{
			float fCoord;
			float fFromY, fToY;

			fFromY						= scene.ModelScaleY(this.m_Chart.m_fBeginY);
			fToY						= scene.ModelScaleY(this.m_Chart.m_fEndY);
		
			for(int i = 0; i < this.m_Chart.m_Axes.Count; i++)
			{
				Xceed.Chart.Utilities.TypedArrayList arrTicks;
				Xceed.Chart.Core.Axis axis;

				axis					= (Xceed.Chart.Core.Axis)this.m_Chart.m_Axes[i];
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation == Xceed.Chart.Core.AxisOrientation.Horizontal)
				{
					if(bMajor)
					{
						if(! axis.GetMajorShowAtWall(this.m_Type) || !axis.m_MajorLineProps.CanRender())
							continue;

						arrTicks			= axis.m_Scale.m_arrMajorTicks;

						scene.ActivateLineProperties(axis.m_MajorLineProps, 0);
					}
					else
					{
						if(! axis.GetMinorShowAtWall(this.m_Type) || !axis.m_MinorLineProps.CanRender())
							continue;

						arrTicks			= axis.m_Scale.m_arrMinorTicks;

						scene.ActivateLineProperties(axis.m_MinorLineProps, 0);
					}

					scene.SetEventSink(axis.m_Interactivity, 0);

					for(int iTick=0; iTick<arrTicks.Count; iTick++)
					{
						fCoord			= axis.GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(arrTicks[iTick]));

						// The current tick grid-line is visible on this wall.
						if(axis.IsCoordinateInRuler(fCoord))
						{
							// As in the horizontal version, the tick is scaled to scene X only
							// after the ruler test in model coordinates.
							fCoord		= scene.ModelScaleX(fCoord);

							scene.Line.v1.X		= fCoord;
							scene.Line.v1.Y		= fFromY;
							scene.Line.v2.X		= fCoord;
							scene.Line.v2.Y		= fToY;

							scene.Line.Render();
						}

					}

				}
			}
		}
		#endregion

		#region Rendering the stripes - 2D versions
		/// <summary>
		/// The rectangle's X and width cover the plot from begin X to end X once; only Y and height
		/// change per stripe. Line properties are set to null once before the loop, and no
		/// CanRenderFE check is made here.
		/// </summary>
		protected void RenderHorizontalStripes2D(Xceed.Chart.Core.SceneGDI scene)
		{
			Xceed.Chart.Core.Axis axis;
			Xceed.Chart.Core.AxisStripe stripe;
			float fCoordY1, fCoordY2;
			System.Drawing.RectangleF rect;

			rect = new System.Drawing.RectangleF();

			rect.X			= scene.ModelScaleX(this.m_Chart.m_fBeginX);
			rect.Width		= scene.ModelScaleX(this.m_Chart.m_fEndX) - rect.X;

			scene.ActivateLineProperties(null, 0);

			for(int i = 0; i < this.m_Chart.m_Axes.Count; i++)
			{
				axis			= (Xceed.Chart.Core.Axis)this.m_Chart.m_Axes[i];
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation == Xceed.Chart.Core.AxisOrientation.Vertical)
				{
					for(int j = 0; j < axis.m_AxisStripes.Count; j++)
					{
						stripe		= axis.m_AxisStripes[ j ];
						
						if(stripe.GetShowAtWall( this.m_Type ) )
						{
							axis.GetStriplineCoordinates( stripe, out fCoordY1, out fCoordY2 );

							fCoordY1		= scene.ModelScaleY(fCoordY1);
							fCoordY2		= scene.ModelScaleY(fCoordY2);

							// Min and Abs handle either order after scaling. Example: scaled 300
							// and 200 give Y 200 and height 100.
							rect.Y			= System.Math.Min(fCoordY1, fCoordY2);
							rect.Height		= System.Math.Abs(fCoordY1 - fCoordY2);

							scene.ActivateFillEffect(stripe.m_FillEffect);
		
							scene.SetEventSink(stripe.m_Interactivity, (int)InteractivityCode.Background);

							scene.Rectangle.m_Rect = rect;
							
							scene.Rectangle.Render();
						}
					}
				}
			}
		}

		/// <summary>
		/// Vertical 2D bands for Horizontal axes, with a fixed Y extent and X taken from each
		/// stripe's scaled bounds.
		/// </summary>
		protected void RenderVerticalStripes2D(Xceed.Chart.Core.SceneGDI scene)
		{
			Xceed.Chart.Core.Axis axis;
			Xceed.Chart.Core.AxisStripe stripe;
			float fCoordX1, fCoordX2;
			System.Drawing.RectangleF rect;

			rect = new System.Drawing.RectangleF();

			// Takes the top from end Y and the height from begin Y minus it. Example: end Y scales
			// to 50 and begin Y to 400, giving Y 50 and height 350.
			rect.Y			= scene.ModelScaleY(this.m_Chart.m_fEndY);
			rect.Height		= scene.ModelScaleY(this.m_Chart.m_fBeginY) - rect.Y;

			scene.ActivateLineProperties(null, 0);
			
			for(int i = 0; i < this.m_Chart.m_Axes.Count; i++)
			{
				axis			= (Xceed.Chart.Core.Axis)this.m_Chart.m_Axes[i];
				if(!axis.IsSpecialAxis() && axis.m_AxisOrientation == Xceed.Chart.Core.AxisOrientation.Horizontal)
				{
					for(int j = 0; j < axis.m_AxisStripes.Count; j++)
					{
						stripe		= axis.m_AxisStripes[ j ];
						
						if(stripe.GetShowAtWall( this.m_Type ) )
						{
							axis.GetStriplineCoordinates( stripe, out fCoordX1, out fCoordX2 );

							fCoordX1			= scene.ModelScaleX(fCoordX1);
							fCoordX2			= scene.ModelScaleX(fCoordX2);

							// Same handling as the horizontal bands. Example: scaled 120 and 80
							// give X 80 and width 40.
							rect.X				= System.Math.Min(fCoordX1, fCoordX2);
							rect.Width			= System.Math.Abs(fCoordX1 - fCoordX2);

							scene.ActivateFillEffect(stripe.m_FillEffect);
		
							scene.SetEventSink(stripe.m_Interactivity, (int)InteractivityCode.Background);

							scene.Rectangle.m_Rect = rect;
							
							scene.Rectangle.Render();
						}
					}
				}
			}
		}
		#endregion
	}
}
