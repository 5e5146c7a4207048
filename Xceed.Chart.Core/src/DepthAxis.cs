/*
 * Places and draws a chart axis that runs along z, the depth direction.
 * CalculateCenterAndDimensions must run first. It sets the shared m_CenterVector and
 * m_DimensionsVector from the ruler, the chart's outer bounds, the predefined position and any
 * synced axis. Most other methods read those vectors to place ticks, texts, constant lines, custom
 * labels and the volumetric body. GetSeriesBeginEnd gives each series index its own z slot.
 * Bar-style data points use it to set their depth extent.
 */
namespace Xceed.Chart.Core
{
using System;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

/// <summary>
/// Axis along z. Its x and y come from a predefined corner position, or from the active entries
/// synced to the standard vertical and horizontal axes.
/// </summary>
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
[Serializable()]
internal class DepthAxis : Axis
{

#region Construction / Destruction
/// <summary>
/// Adds one AxisPosition per standard axis, in the order Left, Right, Top and Bottom.
/// CalculateCenterAndDimensions later asks this list for its active Y and X entries to set the
/// axis's y and x.
/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public DepthAxis()
		: base()
	{
		this.ScaleMode = AxisScaleMode.Dimension;
		this.m_AxisOrientation = AxisOrientation.Depth;

		AxisPosition aPos = new AxisPosition();
		aPos.m_SyncAxisId = (int) Xceed.Chart.Core.StandardAxis.Left;
		this.m_arrAxisPositions.Add(aPos);

		aPos = new AxisPosition();
		aPos.m_SyncAxisId = (int) Xceed.Chart.Core.StandardAxis.Right;
		this.m_arrAxisPositions.Add(aPos);

		aPos = new AxisPosition();
		aPos.m_SyncAxisId = (int) Xceed.Chart.Core.StandardAxis.Top;
		this.m_arrAxisPositions.Add(aPos);

		aPos = new AxisPosition();
		aPos.m_SyncAxisId = (int) Xceed.Chart.Core.StandardAxis.Bottom;
		this.m_arrAxisPositions.Add(aPos);
	}

	/// <summary>
	/// Calls the base first, then rebuilds the allowed walls (Left, Right, Floor). Clearing first
	/// means repeated calls do not add duplicate entries.
	/// </summary>
	public override void CreateNonSerializedObjects()
	{
		base.CreateNonSerializedObjects();
		this.m_arrAllowedWalls.Clear();
		this.m_arrAllowedWalls.Add((object) ChartWallType.Left);
		this.m_arrAllowedWalls.Add((object) ChartWallType.Right);
		this.m_arrAllowedWalls.Add((object) ChartWallType.Floor);
	}
#endregion

#region Internal methods

	#region Pure virtual functions 

	// Axis
	internal override void CalculateCenterAndDimensions()
	{
		// start/end dimension
		float fRulerStart = (this.m_AxisRuler.m_nPositionStartPercent == 0) ? this.m_Chart.m_fOuterBeginZ : this.m_AxisRuler.m_fBegin;
		// A ruler that starts at 0 percent or ends at 100 percent snaps to the chart's outer z
		// bounds instead of its own begin or end coordinate.
		float fRulerEnd = (this.m_AxisRuler.m_nPositionEndPercent == 100) ? this.m_Chart.m_fOuterEndZ : this.m_AxisRuler.m_fEnd;
		this.m_DimensionsVector.x = this.m_fWidth;
		this.m_DimensionsVector.y = this.m_fWidth;
		// The z dimension is start minus end, and the center is their midpoint. For example, start
		// 10 and end -20 give a dimension of 30 and a center of 10 - 15 = -5. x and y dimensions
		// both equal the axis width.
		this.m_DimensionsVector.z = fRulerStart - fRulerEnd;
		this.m_CenterVector.z = fRulerStart - this.m_DimensionsVector.z / 2.0f;

		// x/y positions (predefined)
		switch (this.m_PredefinedPos)
		{
			// Only these three positions set x and y here. Any other position keeps the previous
			// values unless a synced axis overrides them below.
			case AxisPredefinedPosition.BottomRight:
				this.m_CenterVector.x = this.m_Chart.m_fOuterEndX;
				this.m_CenterVector.y = this.m_Chart.m_fOuterBeginY;
				break;
			
			case AxisPredefinedPosition.TopRight:
				this.m_CenterVector.x = this.m_Chart.m_fOuterEndX;
				this.m_CenterVector.y = this.m_Chart.m_fEndY;
				break;

			case AxisPredefinedPosition.TopLeft:
				this.m_CenterVector.x = this.m_Chart.m_fOuterBeginX;
				this.m_CenterVector.y = this.m_Chart.m_fEndY;
				break;
		}

		// x/y positions (sync)
		AxisPosition aPos;

		// align first y axis
		aPos = this.m_arrAxisPositions.GetActiveYAxis();
		// A null result means no active vertical sync, so the predefined y stands. Otherwise the
		// stored value is clamped into that axis's scale before it becomes a coordinate.
		if (aPos != null)
		{
			Axis axisY = this.m_Chart.Axis(aPos.m_SyncAxisId);
			double dVal;

			dVal = aPos.m_dValue;
			axisY.ClampToScale(ref dVal);
			this.m_CenterVector.y = axisY.GetValueCoordinate(dVal);
		}

		// align first x axis
		aPos = this.m_arrAxisPositions.GetActiveXAxis();
		// Same as the y sync, but for x through the active horizontal axis.
		if (aPos != null)
		{
			Axis axisX = this.m_Chart.Axis(aPos.m_SyncAxisId);
			double dVal;

			dVal = aPos.m_dValue;
			axisX.ClampToScale(ref dVal);
			this.m_CenterVector.x = axisX.GetValueCoordinate(dVal);
		}
		// The offset is applied after syncing, so it shifts y whichever source chose it.
		this.m_CenterVector.y += this.m_fPositionOffset;
	}

	// Axis
	internal override Vector GetBeginVector()
	{
		// The begin lies half the z dimension above the center, back at the ruler start (10 in the
		// example above). GetEndVector mirrors this to reach the ruler end (-20).
		Vector beginVector = this.m_CenterVector;
		beginVector.z += this.m_DimensionsVector.z / 2.0f;

		return beginVector;
	}

	// Axis
	internal override Vector GetEndVector()
	{
		Vector endVector = this.m_CenterVector;
		endVector.z -= this.m_DimensionsVector.z / 2.0f;

		return endVector;
	}

	// Axis
	internal override Vector GetDirectionVector()
	{
		// Built from the current begin and end vectors, so it reflects the last
		// CalculateCenterAndDimensions call.
		Vector vecDir = new Vector();
		Vector vecBegin = GetBeginVector();
		Vector vecEnd = GetEndVector();

		vecDir.Subtract(ref vecBegin, ref vecEnd);

		return vecDir;
	}

	// Axis 
	internal override bool GetTextOrigin(ref Vector vecOrigin, int nIndex, double dValue, float fOffset)
	{
		// Texts sit at the axis center, lifted by fOffset, at the value's z. Returns false when
		// the value falls outside the ruler so the caller can skip that text.
		vecOrigin.x = this.m_CenterVector.x;
		vecOrigin.y = this.m_CenterVector.y + fOffset;
		vecOrigin.z = GetValueCoordinate(dValue);

		if (!IsCoordinateInRuler(vecOrigin.z))
			return false;

		if (!this.m_bStaggerTexts)
			return true;

		// determine text line
		switch(this.m_PredefinedPos)
		{
			case AxisPredefinedPosition.BottomRight:
				// Staggering cycles texts through levels by index. With 3 levels and an offset of
				// 5, index 4 gives 4 % 3 = 1, a 5-unit step. Bottom positions step down, top
				// positions step up.
				vecOrigin.y -= this.m_fStaggerOffset * (nIndex % this.m_nStaggerLevels);
				return true;
			
			case AxisPredefinedPosition.TopRight:
			case AxisPredefinedPosition.TopLeft:
				vecOrigin.y += this.m_fStaggerOffset * (nIndex % this.m_nStaggerLevels);
				return true;

			default:
				return true;
		}
	}

	/// <summary>
	/// Ticks start at the edge of a flat axis line (half its width out), or at the center for a
	/// volumetric axis. v1–v2 is the inner tick and v3–v4 the outer, pointing in opposite y
	/// directions. Positions other than the three corners draw no ticks.
	/// </summary>
	protected override void RenderMajorTicks(SceneGL scene)
	{
		float fOffset = (this.m_AxisStyle == AxisStyle.Volumetric) ? 0 : this.m_fWidth / 2.0f;
		float fPos;
		Vector v1 = new Vector();
		Vector v2 = new Vector();
		Vector v3 = new Vector();
		Vector v4 = new Vector();

		v1.x = v2.x = v3.x = v4.x = this.m_CenterVector.x + fOffset;
		// determine line pos on floor wall
		switch(this.m_PredefinedPos)
		{
			case AxisPredefinedPosition.BottomRight:
				v1.y = this.m_CenterVector.y + fOffset;
				v2.y = v1.y + this.m_fInnerTickLength;
				v3.y = this.m_CenterVector.y - fOffset;
				v4.y = v3.y - this.m_fOuterTickLength;
				break;
			
			case AxisPredefinedPosition.TopRight:
			case AxisPredefinedPosition.TopLeft:
				v1.y = this.m_CenterVector.y - fOffset;
				v2.y = v1.y - this.m_fInnerTickLength;
				v3.y = this.m_CenterVector.y + fOffset;
				v4.y = v3.y + this.m_fOuterTickLength;
				break;

			default:
				return;
		}

		// inner ticks
		if (this.m_InnerTickLineProps.CanRender() && this.m_fInnerTickLength > 0)
		{
			// Line properties are activated once for all inner ticks. This pass is skipped when
			// the length is not positive or the properties cannot render.
			scene.ActivateLineProperties(this.m_InnerTickLineProps);
			for(int i = 0; i < this.m_Scale.m_arrMajorTicks.Count; i++)
			{
				// Each tick value is converted to a z coordinate. Ticks outside the ruler are
				// dropped, which matters when the ruler is shorter than the scale.
				fPos = GetValueCoordinate(CommonFunctions.ToDouble(this.m_Scale.m_arrMajorTicks[i]));
				// is value within scale
				if (IsCoordinateInRuler(fPos))
				{
					v1.z = fPos;
					v2.z = fPos;
					scene.Line.v1 = v1;
					scene.Line.v2 = v2;
					scene.Line.RenderBorderOverlap();
				}
			}
		}

		// outer ticks
		if (this.m_OuterTickLineProps.CanRender() && this.m_fOuterTickLength > 0)
		{
			scene.ActivateLineProperties(this.m_OuterTickLineProps);
			for(int i = 0; i < this.m_Scale.m_arrMajorTicks.Count; i++)
			{
				fPos = GetValueCoordinate(CommonFunctions.ToDouble(this.m_Scale.m_arrMajorTicks[i]));
				// is value within scale
				if (IsCoordinateInRuler(fPos))
				{
					v3.z = fPos;
					v4.z = fPos;
					scene.Line.v1 = v3;
					scene.Line.v2 = v4;
					scene.Line.RenderBorderOverlap();
				}
			}
		}
	}

	/// <summary>
	/// Minor ticks are drawn only on the outer side, in the same y direction as outer major ticks,
	/// with their own length and line properties.
	/// </summary>
	protected override void RenderMinorTicks(SceneGL scene)
	{
		if (!CanRenderMinorTicks()) return;

		float fOffset = (this.m_AxisStyle == AxisStyle.Volumetric) ? 0 : this.m_fWidth / 2.0f;
		float fPos;
		Vector v1 = new Vector();
		Vector v2 = new Vector();

		v1.x = v2.x = this.m_CenterVector.x + fOffset;
		// determine line pos on floor wall
		switch(this.m_PredefinedPos)
		{
			case AxisPredefinedPosition.BottomRight:
				v1.y = this.m_CenterVector.y - fOffset;
				v2.y = v1.y - this.m_fMinorTickLength;
				break;
			
			case AxisPredefinedPosition.TopRight:
			case AxisPredefinedPosition.TopLeft:
				v1.y = this.m_CenterVector.y + fOffset;
				v2.y = v1.y + this.m_fMinorTickLength;
				break;

			default:
				return;
		}

		// minor ticks
		scene.ActivateLineProperties(this.m_MinorTickLineProps);
		for(int i = 0; i < this.m_Scale.m_arrMinorTicks.Count; i++)
		{
			fPos = GetValueCoordinate(CommonFunctions.ToDouble(this.m_Scale.m_arrMinorTicks[i]));
			// is value within scale
			if (IsCoordinateInRuler(fPos))
			{
				v1.z = fPos;
				v2.z = fPos;
				scene.Line.v1 = v1;
				scene.Line.v2 = v2;
				scene.Line.RenderBorderOverlap();
			}
		}
	}

	/// <summary>
	/// Constant lines must pass three checks: renderable line properties, a value inside the scale,
	/// and a coordinate inside the ruler. CalcConstLineY then sets their y span. The scene arrays
	/// are flushed once after the loop.
	/// </summary>
	protected override void RenderConstLinesBorders(SceneGL scene)
	{
		Vector v1 = new Vector();
		Vector v2 = new Vector();

		v1.x = v2.x = this.m_CenterVector.x;

		AxisConstLine aConstLine;
		for (int i = 0; i < this.m_AxisConstlines.Count; i++)
		{
			aConstLine = this.m_AxisConstlines[i];

			if (!aConstLine.m_LineProps.CanRender() || !IsValueInScale(aConstLine.m_dValue))
				continue;

			v1.z = v2.z = GetValueCoordinate(aConstLine.m_dValue);

			if (IsCoordinateInRuler(v1.z))
			{
				CalcConstLineY(aConstLine, ref v1, ref v2);
				RenderConstLineBorders(scene, aConstLine, ref v1, ref v2);
			}
		}
		scene.FlushArrays();
	}

	/// <summary>
	/// Only non-Line styles are filled. A line is also skipped when its value is out of scale or
	/// the scene cannot render its fill effect.
	/// </summary>
	protected override void RenderConstLinesPolygons(SceneGL scene)
	{
		Vector v1 = new Vector();
		Vector v2 = new Vector();

		v1.x = v2.x = this.m_CenterVector.x;

		AxisConstLine aConstLine;
		for (int i = 0; i < this.m_AxisConstlines.Count; i++)
		{
			aConstLine = this.m_AxisConstlines[i];

			if (aConstLine.Style == ConstLineStyle.Line || !IsValueInScale(aConstLine.m_dValue) || !scene.CanRenderFE(aConstLine.m_FillEffect))
				continue;

			v1.z = v2.z = GetValueCoordinate(aConstLine.m_dValue);
			if (IsCoordinateInRuler(v1.z))
			{
				CalcConstLineY(aConstLine, ref v1, ref v2);
				RenderConstLinePolygons(scene, aConstLine, ref v1, ref v2);
			}
		}
		scene.FlushArrays();
	}

	/// <summary>
	/// Labels with empty text or an out-of-scale value are skipped. Each label is placed in the x–y
	/// plane at its angle and offset from the axis center. For example, 90 degrees and offset 10
	/// give cos 0 and sin 1, so x + 0 and y + 10.
	/// </summary>
	protected override void RenderCustomLabels(SceneGL scene)
	{
		float fOffsetX;
		float fOffsetY;
		double dAngle;
		AxisLabel aLabel;
		Vector v1 = new Vector();

		for (int i = 0; i < this.m_AxisCustomLabels.Count; i++)
		{
			aLabel = this.m_AxisCustomLabels[i];

			if (aLabel.m_sText.Length == 0 || !IsValueInScale(aLabel.m_dValue)) continue;

			v1.z = GetValueCoordinate(aLabel.m_dValue);
			if (IsCoordinateInRuler(v1.z))
			{
				// calc point depending on angle and offset
				dAngle = CommonFunctions.Degree2Rad((float) aLabel.m_nAngle);
				fOffsetX = (float)Math.Cos(dAngle) * aLabel.m_fOffset;
				fOffsetY = (float)Math.Sin(dAngle) * aLabel.m_fOffset;
				v1.x = this.m_CenterVector.x + fOffsetX;
				v1.y = this.m_CenterVector.y + fOffsetY;

				aLabel.TextProps.Render(scene, this.m_Chart.m_View, v1, aLabel.m_sText);
			}
		}
	}

	/// <summary>
	/// Draws a leader from the axis center to the same point used by RenderCustomLabels, at the
	/// label's z. It shares scene.Line, so v1 and v2 are overwritten each iteration.
	/// </summary>
	protected override void RenderCustomLabelsLines(SceneGL scene)
	{
		float fOffsetX;
		float fOffsetY;
		double dAngle;
		AxisLabel aLabel;
		GLLine line = scene.Line;

		for (int i = 0; i < this.m_AxisCustomLabels.Count; i++)
		{
			aLabel = this.m_AxisCustomLabels[i];

			if (!aLabel.LineProps.CanRender() || aLabel.m_sText.Length == 0 || !IsValueInScale(aLabel.m_dValue)) continue;

			line.v1.z = GetValueCoordinate(aLabel.m_dValue);
			if (IsCoordinateInRuler(line.v1.z))
			{
				line.v1.x = this.m_CenterVector.x;
				line.v1.y = this.m_CenterVector.y;
				// calc point depending on angle and offset
				dAngle = CommonFunctions.Degree2Rad((float) aLabel.m_nAngle);
				fOffsetX = (float)Math.Cos(dAngle) * aLabel.m_fOffset;
				fOffsetY = (float)Math.Sin(dAngle) * aLabel.m_fOffset;
				line.v2.x = line.v1.x + fOffsetX;
				line.v2.y = line.v1.y + fOffsetY;
				line.v2.z = line.v1.z;

				scene.ActivateLineProperties(aLabel.LineProps);
				line.RenderBorder();
			}
		}
	}

	/// <summary>
	/// The primitive is built at the origin with its y and z extents swapped, then moved to the
	/// axis center and rotated 90 degrees about x. This makes its second extent run along depth.
	/// BeginTransform and EndTransform bracket the change.
	/// </summary>
	protected override void RenderVolumetricAxis(SceneGL scene, GLAxisParallelPrimitive prim, bool bBorders)
	{
		Vector aCenter,aDim;

		aCenter = this.m_CenterVector;
		aDim = this.m_DimensionsVector;

		prim.Center.SetXYZ(0,0,0);
		prim.Dimensions.SetXYZ(aDim.x,aDim.z,aDim.y);

		scene.BeginTransform();
		scene.SetTranslationNF(aCenter.x,aCenter.y,aCenter.z);
		scene.SetRotationNF(90,1,0,0);
		if (bBorders)
			prim.RenderBorder();
		else
			prim.Render();
		scene.EndTransform();
	}

	// internal methods
	protected void CalcConstLineY(AxisConstLine cl, ref Vector vecBegin, ref Vector vecEnd)
	{
		if (cl.m_bEnableBeginEnd)
		{
			Axis a = this.m_Chart.Axis(cl.m_BeginEndAxisId);
			if (a is VerticalAxis)
			{
				double dVal = cl.m_dBeginValue;
				a.ClampToScale(ref dVal);
				vecBegin.y = a.m_AxisRuler.GetValueCoordinate(dVal);

				dVal = cl.m_dEndValue;
				a.ClampToScale(ref dVal);
				vecEnd.y = a.m_AxisRuler.GetValueCoordinate(dVal);

				a.ClampToRuler(ref vecBegin.y);
				a.ClampToRuler(ref vecEnd.y);
				return;
			}
		}

		vecBegin.y = this.m_Chart.m_fBeginY;
		vecEnd.y = this.m_Chart.m_fEndY;
	}
	
	/// <summary>
	/// Line style clamps the axis x into [m_fBeginX, m_fEndX], so a line on an outer-positioned
	/// axis is still drawn inside the chart. Plane style outlines a quad spanning the chart's x
	/// range.
	/// </summary>
	protected void RenderConstLineBorders(SceneGL scene, AxisConstLine cl, ref Vector v1, ref Vector v2)
	{	
		scene.ActivateLineProperties(cl.m_LineProps);
		switch (cl.Style)
		{
			case ConstLineStyle.Line:
				float fPos;

				fPos = this.m_CenterVector.x;
				if (fPos < this.m_Chart.m_fBeginX) fPos = this.m_Chart.m_fBeginX;
				else if (fPos > this.m_Chart.m_fEndX) fPos = this.m_Chart.m_fEndX;

				scene.Line.v1.SetXYZ(fPos,v1.y, v1.z);
				scene.Line.v2.SetXYZ(fPos,v2.y, v2.z);
				scene.Line.RenderBorder();
				break;
			case ConstLineStyle.Plane:
				scene.Quad2S.v1.SetXYZ(this.m_Chart.m_fBeginX, v1.y, v1.z);
				scene.Quad2S.v2.SetXYZ(this.m_Chart.m_fEndX, v1.y, v1.z);
				scene.Quad2S.v3.SetXYZ(this.m_Chart.m_fEndX, v2.y, v2.z);
				scene.Quad2S.v4.SetXYZ(this.m_Chart.m_fBeginX, v2.y, v2.z);
				scene.Quad2S.RenderBorder();
				break;
		}
	}

	/// <summary>
	/// Fills the same quad that Plane borders outline. Polygon offset comes from the line
	/// properties. When a texture is active, its generation planes are taken from three quad
	/// corners.
	/// </summary>
	protected void RenderConstLinePolygons(SceneGL scene, AxisConstLine cl, ref Vector v1, ref Vector v2)
	{
		scene.ActivateFillEffect(cl.m_FillEffect);
		scene.ActivateOffsetNF(cl.m_LineProps);

		GLQuad quad = scene.Quad2S;

		quad.v1.SetXYZ(this.m_Chart.m_fBeginX, v1.y, v1.z);
		quad.v2.SetXYZ(this.m_Chart.m_fEndX, v1.y, v1.z);
		quad.v3.SetXYZ(this.m_Chart.m_fEndX, v2.y, v2.z);
		quad.v4.SetXYZ(this.m_Chart.m_fBeginX, v2.y, v2.z);

		if(scene.CurrentTexture!=null) scene.CurrentTexture.SetTextureGenerationPlanes(ref quad.v1,ref quad.v4,ref quad.v2);

		quad.Render();
	}

	/// <summary>
	/// The GDI pass draws nothing for this axis.
	/// </summary>
	internal override void Render2D(SceneGDI scene, RenderPass rp)
	{
	}

	/// <summary>
	/// Each series gets a unit slot centered on its index. For example, series 2 maps values 1.5
	/// and 2.5. With a zero scale total, the whole chart depth is used. The final swap guarantees
	/// rfBegin &gt;= rfEnd.
	/// </summary>
	internal void GetSeriesBeginEnd(int nSeries, ref float rfBegin, ref float rfEnd)
	{
		// determine series order
		if (this.m_Scale.GetTotal() == 0)
		{
			rfBegin = this.m_Chart.m_fBeginZ;
			rfEnd = this.m_Chart.m_fEndZ;
		}
		else
		{
			rfBegin = GetValueCoordinate(nSeries - 0.5);
			rfEnd = GetValueCoordinate(nSeries + 0.5);
		}

		if (rfBegin < rfEnd) 
		{
			float fTemp = rfBegin;
			rfBegin = rfEnd;
			rfEnd = fTemp;
		}
	}
	#endregion
#endregion

#region Internal methods: equal axes

	/// <summary>
	/// Walks displayed series until GetNextDisplayed returns -1. Each series starts from the
	/// original rMin/rMax. The narrowest positive range below 10 wins: spans of 4 and 2 keep 2. If
	/// no series qualifies, the inputs come back unchanged.
	/// </summary>
	private void ApplyEqualMinMaxInflate(ref double rMin, ref double rMax)
	{
		double dMin, dMax, dDelta, dDeltaMin = 10.0;
		double dBestMin = rMin;
		double dBestMax = rMax;

		// use all series
		SeriesCollection arrSeries = this.m_Chart.Series;
		int nSeries = arrSeries.GetFirstDisplayed();
		while (nSeries != -1)
		{
			dMin = rMin;
			dMax = rMax;
			arrSeries[nSeries].GetEqualMinMaxInflate(ref dMin, ref dMax);

			dDelta = dMax - dMin;
			if (dDelta > 0 && dDelta < dDeltaMin)
			{
				dBestMin = dMin;
				dBestMax = dMax;
				dDeltaMin = dDelta;
			}

			// get next
			nSeries = arrSeries.GetNextDisplayed(nSeries);
		}

		rMin = dBestMin;
		rMax = dBestMax;
	}
	
#endregion

}
}
