/*
 * A modal property-grid editor for FillEffect values. It paints a preview bitmap in the value box
 * and edits the value through FillEffectDialog. FillEffectTypeDependentState holds a material and
 * a texture mapping, each with a flag saying whether it follows the fill effect or overrides it.
 * InitFromFillEffect pulls in only the parts that follow the fill effect, and ApplyToFillEffect
 * writes back only the overridden ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Xceed.Chart.GeneralUtilities;
using Xceed.Chart.Graphics2D.Renderer2D;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Both flags start true, so a new state overrides nothing until a flag is cleared.
	/// </summary>
	internal class FillEffectTypeDependentState
	{
		public bool m_bUseDefaultTextureMapper;
		public bool m_bUseDefaultMaterial;

		public FillEffectMapping m_Mapping;
		public Material m_Material;

		public FillEffectTypeDependentState()
		{
			m_bUseDefaultTextureMapper = true;
			m_bUseDefaultMaterial = true;

			m_Material = new Material();
			m_Mapping = new FillEffectMapping();
		}
		/// <summary>
		/// The mapping is cloned but the material reference is shared, so changing the copy's
		/// material object also changes this state's material.
		/// </summary>
		public FillEffectTypeDependentState Copy()
		{
			FillEffectTypeDependentState copy = new FillEffectTypeDependentState();
			copy.m_bUseDefaultTextureMapper = this.m_bUseDefaultTextureMapper;
			copy.m_bUseDefaultMaterial = this.m_bUseDefaultMaterial;
			copy.m_Material = this.m_Material;
			copy.m_Mapping = this.m_Mapping.Clone() as FillEffectMapping;
			return copy;
		}
		public void InitFromFillEffect( FillEffect fillEffect )
		{
			if (m_bUseDefaultMaterial) {
				// The material is taken by reference, while the mapping below is cloned.
				m_Material = fillEffect.m_Material;
			}

			if (m_bUseDefaultTextureMapper) {
				m_Mapping = fillEffect.Mapping.Clone() as FillEffectMapping;
			}
		}
		/// <summary>
		/// Writes only the overridden parts; the material and the mapping are cloned so later edits
		/// to this state or the fill effect do not reach each other.
		/// </summary>
		public void ApplyToFillEffect(FillEffect fillEffect)
		{
			if (!m_bUseDefaultMaterial) {
				fillEffect.m_Material = (Material)(m_Material.Clone());
			}
			
			if (!m_bUseDefaultTextureMapper) {
				fillEffect.Mapping = (FillEffectMapping)(m_Mapping.Clone());
			}
		}
	}

	internal class FillEffectTypeEditor : UITypeEditor
	{
		///
		///	<summary>
		///	Supports  fill Effect
		///	</summary>
		///
		public FillEffectTypeEditor()
		{
		}

		/// <summary>
		/// Modal makes the grid show a button that opens EditValue.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override bool GetPaintValueSupported( System.ComponentModel.ITypeDescriptorContext context )
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			FillEffect fillEffect = e.Value as FillEffect;
			if (fillEffect == null) {
				base.PaintValue(e);
				return;
			}

			// The bitmap is sized to the value box and disposed in the finally block even if
			// DrawImage throws.
			Bitmap bitmap = fillEffect.CreatePreviewBitmap(e.Bounds.Size);
			try
			{
				e.Graphics.DrawImage(bitmap, e.Bounds);
			}
			finally
			{
				if (bitmap != null)
					bitmap.Dispose();
			}
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			FillEffect fillEffect = (FillEffect)inObj;
			FillEffectDialog dialog = new FillEffectDialog(ref fillEffect);
			
			dialog.StartPosition = FormStartPosition.CenterParent;

			// On Cancel the grid keeps the original object; any other result returns
			// dialog.FillEffect.
			if (dialog.ShowDialog() == DialogResult.Cancel)
				return inObj;
			else
				return dialog.FillEffect;
		}
	}
}
