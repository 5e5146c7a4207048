/*
 * Wraps the fill settings held in FillEffectBase (type, material colours, gradient, hatch, image,
 * advanced gradient, mapping and image filters) behind properties and Set methods that first
 * record the affected fields in an undo history and then change them. Recording happens only after
 * InitHistoryStub has created a stub holder and while its stub is valid; otherwise the same
 * members just assign. Single-field setters call RecordField, while the multi-field Set methods
 * group several RecordNestedFieldChange calls in one named batch before delegating to the base NH
 * methods or assigning directly. ShowEditor edits a clone in a modal dialog and copies it back
 * through InitFromFillEffect on OK, and CreatePreviewBitmap renders the swatch that
 * FillEffectButton paints.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.UIControls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Xceed.Chart.Standard
{
	#region FillEffect
	[Serializable]
	[Editor(typeof(Xceed.Chart.Standard.FillEffectTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class FillEffect : FillEffectBase
	{
		/// <summary>
		/// Not marked NonSerialized, so it is serialized with the fill; it stays null until
		/// InitHistoryStub runs, and while it is null or its stub is invalid the guarded recording
		/// below is skipped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NestedObjectHistoryStubHolder m_HistoryStubHolder = null;

		//IRebindable stuff
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected IRebindableParent	m_Parent		= null;

		#region construction/destruction


		public FillEffect()
		{
		}		

		public FillEffect( Color color )
			: base( color )
		{
		}
		#endregion

		#region override methods overriding from transfer
		/// <summary>
		/// Besides storing the parent, hands it to the stub holder's RecreateStub when a holder
		/// exists, which SetParent does not do.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			if (m_HistoryStubHolder != null) m_HistoryStubHolder.RecreateStub(m_Parent);
			
		}

		/// <summary>
		/// Clears only the parent; the stub holder and its stub are left as they are.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ClearBackpointers()
		{
			m_Parent = null;
		}

		/// <summary>
		/// The filter collection must be a RebindableArrayList at run time or the cast throws
		/// InvalidCastException; a null collection is skipped.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CreateNonSerializedObjects()
		{
			if (m_ImageFiltersCollection != null) 
                ((RebindableArrayList)m_ImageFiltersCollection).CreateNonSerializedObjects();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		/// Stores the parent only and leaves the stub holder alone.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		#endregion

		#region accesors

		/// <summary>
		/// The setter records m_nType before assigning, resets m_nFastKey only when the value
		/// really changes, and switching to feAdvancedGradient while no gradient exists creates one
		/// with a black background, the same default the AdvancedGradient getter uses.
		/// </summary>
		public Xceed.Chart.GraphicsCore.FillEffectType Type
		{
			get { return m_nType; }
			set
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_nType");
				if(m_nType != value)
					m_nFastKey = 0;

				m_nType = value;
				if(m_nType == FillEffectType.feAdvancedGradient && m_AdvancedGradient == null)
				{
					m_AdvancedGradient = new AdvancedGradientFill();
					m_AdvancedGradient.BackgroundColor = Color.Black;
				}
			}
		}

		/// <summary>
		/// Color and Diffuse read and write the same m_Material.Diffuse.Color. Each material setter
		/// records the whole m_Material rather than only the channel it changes, and none of them
		/// resets m_nFastKey.
		/// </summary>
		public Color Color
		{
			get { return m_Material.Diffuse.Color; }
			set
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Material");
				m_Material.Diffuse.Color = value;
			}
		}


		public Color Diffuse  //Same than Color
		{
			get { return m_Material.Diffuse.Color; }
			set 
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Material");
				m_Material.Diffuse.Color = value;
			}
		}

		public Color Ambient
		{
			get { return m_Material.Ambient.Color; }
			set
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Material");
				m_Material.Ambient.Color = value;
			}

		}
		public Color Specular
		{
			get { return m_Material.Specular.Color; }
			set
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Material");
				m_Material.Specular.Color = value;
			}
		}
		public Color Emissive
		{
			get { return m_Material.Emissive.Color; }
			set
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Material");
				m_Material.Emissive.Color = value;
			}
		}
		public float Shininess
		{
			get { return m_Material.Shininess; }
			set
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Material");
				m_Material.Shininess = value;
			}
		}

		/// <summary>
		/// Resets m_nFastKey even when the new style equals the old one, unlike the Type setter,
		/// which compares first.
		/// </summary>
		public Xceed.Chart.GraphicsCore.GradientStyle GradientStyle
		{
			get { return m_nGradientStyle; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_nGradientStyle");
				m_nGradientStyle = value; }
		}

		public Xceed.Chart.GraphicsCore.GradientVariant GradientVariant
		{
			get { return m_nGradientVariant; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_nGradientVariant");
				m_nGradientVariant = value; }
		}

		/// <summary>
		/// File name and bitmap are kept exclusive: assigning a file name drops the bitmap
		/// reference, and assigning a bitmap clears the file name. Because each setter changes both
		/// fields, both are recorded together through RecordBitmapAndImageFileName.
		/// </summary>
		public string ImageFileName
		{
			get { return m_sImageFileName; }
			set 
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					RecordBitmapAndImageFileName();
				m_nFastKey = 0; m_sImageFileName = value; m_Bitmap = null;
			}
		}

		public Bitmap Bitmap
		{
			get { return m_Bitmap; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					RecordBitmapAndImageFileName();
				m_sImageFileName = null; m_Bitmap = value; }
		}

		public	HatchStyle HatchStyle
		{
			get { return m_nHatchStyle; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_nHatchStyle");
				m_nHatchStyle = value; }
		}

		public Color BeginColor
		{
			get { return m_Color1; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Color1");
				m_Color1 = value; }
		}

		public	Color EndColor
		{
			get { return m_Color2; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Color2");
				m_Color2 = value; }
		}

		public FillEffectMapping Mapping
		{
			get { return m_Mapping; }
			set { m_nFastKey = 0; 
				if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
					m_HistoryStubHolder.m_Stub.RecordField("m_Mapping");
				m_Mapping = value; }
		}

		/// <summary>
		/// The getter never returns null: on first read it creates a gradient with a black
		/// background, even when Type is not feAdvancedGradient. The setter records
		/// m_AdvancedGradient only when an old gradient exists, so replacing null is not recorded.
		/// </summary>
		public AdvancedGradientFill AdvancedGradient
		{
			get 
			{
				if(m_AdvancedGradient == null)
				{
					m_AdvancedGradient = new AdvancedGradientFill();
					m_AdvancedGradient.BackgroundColor = Color.Black;
				}
				return m_AdvancedGradient; 
			}
			set 
			{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid && m_AdvancedGradient != null)
					m_HistoryStubHolder.m_Stub.RecordField("m_AdvancedGradient");
				m_nFastKey = 0;
				m_AdvancedGradient = value;
			}
		}

        /// <summary>
        /// Created lazily like AdvancedGradient; the setter records only when a collection already
        /// exists and leaves m_nFastKey unchanged.
        /// </summary>
        public ImageFiltersCollection ImageFiltersCollection
        {
            get
            {
                if (m_ImageFiltersCollection == null)
                {
                    m_ImageFiltersCollection = new ImageFiltersCollection();
                }
                return m_ImageFiltersCollection;
            }

            set
            {
                if (m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid && m_ImageFiltersCollection != null)
                    m_HistoryStubHolder.m_Stub.RecordField("m_ImageFiltersCollection");

                m_ImageFiltersCollection = value;
            }
        }

		#endregion

		#region Methods

		/// <summary>
		/// The Set methods share one order: when history is active they open a named nested batch,
		/// record every field they are about to touch, close the batch, and only then change the
		/// fields, so the old values are captured as one group under the batch label. Here the
		/// change itself is done by the base SetSolidColorNH.
		/// </summary>
		new public void SetSolidColor( Color color )
		{	if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Solid Color Fill"); 
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nType");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			base.SetSolidColorNH(color);
		}

		/// <summary>
		/// Type, material, both gradient enums, both colours and mapping are recorded as one
		/// "Gradient Fill" batch before SetGradientNH applies the arguments.
		/// </summary>
		new public void SetGradient( GradientStyle gradientStyle, GradientVariant gradientVariant, Color beginColor, Color endColor )
		{	
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Gradient Fill"); 
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nType");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nGradientStyle");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nGradientVariant");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Color1");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Color2");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Mapping");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			
			base.SetGradientNH(gradientStyle, gradientVariant,beginColor, endColor);
		}

		/// <summary>
		/// The file name is always recorded, the bitmap only when one is present; SetImageNH
		/// performs the change.
		/// </summary>
		new public void SetImage(string imageFileName)
		{	
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Image Fill"); 
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nType");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_sImageFileName");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Mapping");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				if(m_Bitmap != null)
					m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Bitmap");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			
			base.SetImageNH(imageFileName);
		}


		/// <summary>
		/// Records the same fields as SetImage but applies the change itself: the type becomes
		/// feImage, the file name is cleared so the bitmap is the image source, the mapping is
		/// replaced by a newly constructed FillEffectMapping, ambient and diffuse become 1,1,1,1,
		/// and m_nFastKey is reset.
		/// </summary>
		new public void SetBitmap(Bitmap pBitmap)
		{	
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Image Fill"); 
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nType");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_sImageFileName");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Mapping");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				if(m_Bitmap != null)
					m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Bitmap");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			
			m_nType = FillEffectType.feImage; m_sImageFileName = null;
			m_Mapping = new FillEffectMapping(); m_Bitmap = pBitmap;
			m_Material.SetAmbientDiffuse(1,1,1,1); m_nFastKey = 0;
		}


		/// <summary>
		/// The fields recorded here, m_nHatchStyle, m_Color1 and m_Color2, are the ones exposed as
		/// HatchStyle, BeginColor and EndColor.
		/// </summary>
		new public void SetPattern(System.Drawing.Drawing2D.HatchStyle hatchStyle, Color beginColor, Color endColor)
		{	
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Pattern Fill"); 
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nType");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nHatchStyle");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Color1");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Color2");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Mapping");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			
			base.SetPatternNH(hatchStyle, beginColor, endColor);
		}


		/// <summary>
		/// The old gradient is recorded only if one exists. The argument is stored as given rather
		/// than cloned, and the mapping and material are reset as in SetBitmap. Passing null leaves
		/// the type feAdvancedGradient with no gradient until the AdvancedGradient getter creates
		/// the black default.
		/// </summary>
		public void SetAdvancedGradient(AdvancedGradientFill advancedGradient)
		{
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Advanced Gradient Fill");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_nType");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Mapping");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				if(m_AdvancedGradient != null)
					m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_AdvancedGradient");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			
			m_nType = Xceed.Chart.GraphicsCore.FillEffectType.feAdvancedGradient;
			m_AdvancedGradient = advancedGradient;
			m_Mapping = new FillEffectMapping();
			m_Material.SetAmbientDiffuse(1, 1, 1, 1);
			m_nFastKey = 0;
		}


		/// <summary>
		/// Routing through SetAdvancedGradient means the predefined scheme gets the same history
		/// batch and the same type, mapping and material reset as a custom gradient.
		/// </summary>
		public	void SetPredefinedAdvancedGradient(AdvancedGradientScheme scheme, int variant)
		{
			AdvancedGradientFill advFill = new AdvancedGradientFill();
			advFill.SetPredefindedAdvancedGradient(scheme,variant);
			SetAdvancedGradient(advFill);
		}


		/// <summary>
		/// Turns a transparency percentage into opacity for the material and the colours. History
		/// is recorded before the argument is clamped, covering the material, both colours and the
		/// advanced gradient when present.
		/// </summary>
		public	void SetTransparencyPercent(float percent)
		{
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Transparent Fill"); 
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Material");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Color1");
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Color2");
				if(m_AdvancedGradient != null)
					m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_AdvancedGradient");
				m_HistoryStubHolder.m_Stub.m_History.EndBatch();
			}
			
			// Out-of-range input is clamped, so -10 acts as 0 (fully opaque) and 150 as 100 (fully
			// transparent).
			if(percent < 0)
				percent = 0;
			else if(percent > 100)
				percent = 100;

			// For 25 percent: fAlphaNormal = (100 - 25) / 100 = 0.75 and nAlphaByte = (int)(0.75 *
			// 255) = (int)191.25 = 191; 0 percent gives 1.0 and 255, 100 percent gives 0 and 0.
			float fAlphaNormal = (100f-percent)/100f;
			int nAlphaByte = (int)(fAlphaNormal*255);

			// Only diffuse and ambient receive the alpha; specular and emissive keep theirs.
			m_Material.Diffuse.A = fAlphaNormal;
			m_Material.Ambient.A = fAlphaNormal;

			// Color.FromArgb(alpha, color) keeps the red, green and blue of the existing colour
			// and replaces only its alpha.
			m_Color1 = Color.FromArgb(nAlphaByte, m_Color1);
			m_Color2 = Color.FromArgb(nAlphaByte, m_Color2);
			if(m_AdvancedGradient != null)
				 m_AdvancedGradient.BackgroundColor = Color.FromArgb(nAlphaByte, m_AdvancedGradient.BackgroundColor);

			m_nFastKey = 0;
		}


		/// <summary>
		/// Copies the fill fields below from fillEffect, taking a Clone of the material, mapping,
		/// advanced gradient, bitmap and filter collection. A null argument returns before any
		/// history call. With history active, the whole state is recorded and the target notified
		/// before and after the copy, instead of field by field. The stub holder and parent are not
		/// copied.
		/// </summary>
		public	void InitFromFillEffect(FillEffect fillEffect)
		{
			if (fillEffect == null) return;
			
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
			{
				m_HistoryStubHolder.m_Stub.RecordState();
				m_HistoryStubHolder.m_Stub.NotifyTargetBeforeChange();
			}

			m_nFastKey			= 0;
			m_Material			= (Xceed.Chart.GeneralUtilities.Material)fillEffect.m_Material.Clone();
			// Material, mapping, advanced gradient, bitmap and filters are cloned from the source. File
			// name and bitmap are both copied, unlike the setters, which keep them exclusive.
			m_Mapping			= (FillEffectMapping)fillEffect.m_Mapping.Clone();
			m_nHatchStyle		= fillEffect.m_nHatchStyle;
			m_nGradientStyle	= fillEffect.m_nGradientStyle;
			m_nGradientVariant	= fillEffect.m_nGradientVariant;
			m_sImageFileName	= fillEffect.m_sImageFileName;
			m_Color1			= fillEffect.m_Color1;
			m_Color2			= fillEffect.m_Color2;
			m_AdvancedGradient	= fillEffect.m_AdvancedGradient != null ? 
				(AdvancedGradientFill)fillEffect.m_AdvancedGradient.Clone() : null;

			// This object's own bitmap is disposed before being replaced; when the source has no
			// bitmap, m_Bitmap ends up null.
			if(m_Bitmap != null)
			{
				m_Bitmap.Dispose();
				m_Bitmap			= null;
			}
			if(fillEffect.m_Bitmap != null)
				m_Bitmap = (Bitmap)fillEffect.m_Bitmap.Clone();

            m_ImageFiltersCollection = fillEffect.m_ImageFiltersCollection != null ?
                (ImageFiltersCollection)fillEffect.m_ImageFiltersCollection.Clone() : null;

			// The type is assigned after all the data it selects among is in place.
			m_nType				= fillEffect.m_nType;
			
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
				m_HistoryStubHolder.m_Stub.NotifyTargetAfterChange();
		}

		/// <summary>
		/// The Type setter does not adjust the mapping, so it follows the type only when this is
		/// called: toon fills get mlActual, every other type mlNormal.
		/// </summary>
		public	void SynchronizeMappingWithType()
		{
			if(m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid)
				m_HistoryStubHolder.m_Stub.RecordField("m_Mapping");
			m_Mapping.MapLayout = m_nType == FillEffectType.feToon ? MapLayout.mlActual : MapLayout.mlNormal;
		}
		#endregion

		#region Editor stuff 


		static byte[] arrEmptyPattern = new byte[130+2]
		{	0x0B, 0x62, 0xB8, 0x1A, 0x2B, 0x2F, 0x4B, 0xBB, 0x77, 0x0E, 
				0x4C, 0x18, 0x1A, 0xBA, 0x6B, 0x1A, 0x19, 0x0D, 0xBA, 0x69, 
				0x3F, 0x4C, 0x2E, 0x6D, 0x81, 0x5E, 0x25, 0x20, 0x74, 0xCF, 
				0x6A, 0x35, 0x45, 0x2A, 0x1A, 0x96, 0x59, 0x2A, 0x19, 0x7F, 
				0xB0, 0x5D, 0x3F, 0x43, 0x5F, 0x61, 0x8A, 0x1A, 0x2E, 0x1D, 
				0x7F, 0xBB, 0x1E, 0x3C, 0x78, 0x5F, 0x6E, 0x87, 0x5D, 0x5E, 
				0x16, 0x48, 0x88, 0x59, 0x09, 0x3E, 0x7A, 0x62, 0xBC, 0x68, 
				0x2A, 0x5E, 0x73, 0x8C, 0x61, 0x0A, 0x4B, 0x2F, 0x59, 0xBA, 
				0x5D, 0x60, 0x5E, 0x56, 0xBB, 0x1E, 0x36, 0x4B, 0x5F, 0x3F, 
				0x8E, 0x6A, 0x35, 0x2C, 0x76, 0xB6, 0x66, 0x39, 0x3E, 0x67, 
				0x5F, 0xC4, 0x1A, 0x6C, 0x6E, 0x3D, 0xFB, 0x1E, 0x72, 0x3E, 
				0x17, 0x5F, 0xB8, 0x5D, 0x1A, 0x5E, 0x58, 0xBE, 0x58, 0x39, 
				0x57, 0x1C, 0x68, 0xB8, 0x1A, 0x05, 0x20, 0x48, 0xF1, 0x1E, 
				0x00, 0x00
			};


		/// <summary>
		/// Create the small preview bitmap that is shown in our Pattern editor
		/// </summary>
		/// <param name="size"></param>
		public Bitmap CreatePreviewBitmap(Size size)
		{
			// Zero or negative sizes throw before any bitmap is allocated.
			if(size.Width <= 0 || size.Height <= 0)
				throw new ArgumentException("Bitmap dimensions must be greater than 0");

			// The result has no alpha channel, so a transparent fill shows up only as the
			// checkerboard blending through it.
			Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);

			using(Graphics gr = Graphics.FromImage(bitmap))
			{
				// we draw a checker pattern (ala Photoshop transparency style) as a background
				// then we draw the fill effect on top, making extra definition on the boders 
				// to distinguish each area of fill
				HatchBrush brDrk = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Gray, Color.White);
				gr.FillRectangle(brDrk, 0,0, size.Width, size.Height);
				brDrk.Dispose();

				// arr[0] is the side of the square fill bitmap: the larger dimension capped at 32,
				// so 100x20 gives 32 and 10x6 gives 10.
				int[] arr = new int[1];
				arr[0] = Math.Min(32, Math.Max(size.Width, size.Height));

				FillType fillType;
			
				fillType = GetFillType();
				// The fill bitmap is rendered with alpha so the checkerboard beneath shows
				// through; the FillType is disposed as soon as its bitmap exists.
				Bitmap bitmap1 = fillType.GetBitmap(new Size(arr[0], arr[0]), PixelFormat.Format32bppArgb);
				fillType.Dispose();

				int drawWidth = size.Width;
				int drawHeight = size.Height;
				// A side longer than two tiles gets side / tile extra pixels: for 100x20 with tile
				// 32, width 100 > 64 gives 100 + 100 / 32 = 103, height 20 stays 20, and the 32x32
				// bitmap is drawn scaled to 103x20 from the origin.
				if(size.Width > arr[0] + arr[0])
					drawWidth += size.Width / arr[0];
				if(size.Height > arr[0] + arr[0])
					drawHeight += size.Height / arr[0];
				
				gr.DrawImage(bitmap1, 0,0, drawWidth, drawHeight);
				bitmap1.Dispose();
			}

			return bitmap;
		}


		/// <summary>
		/// Show a modal Editor for this FillEffect
		/// </summary>
		/// <returns>true if OK hit in dialog, false if cancel hit</returns>
		public bool ShowEditor()
		{	return ShowEditor(FormStartPosition.WindowsDefaultLocation, new Point(0,0));
		}


		/// <summary>
		/// Show a modal Editor for this FillEffect
		/// </summary>
		/// <returns>true if OK hit in dialog, false if cancel hit</returns>
		public bool ShowEditor(FormStartPosition startPosition, Point location)
		{
			// Editing happens on a clone, which the dialog copies into its own control's
			// FillEffect; only on OK is the result copied back through InitFromFillEffect, so
			// Cancel leaves this object untouched and history records one before-and-after change.
			FillEffect clone = (FillEffect)Clone();

			FillEffectDialog dlg = new FillEffectDialog(ref clone);
			dlg.StartPosition = startPosition;
			dlg.Location = location;
			dlg.ShowDialog();

			if( dlg.DialogResult == DialogResult.OK )
				InitFromFillEffect(dlg.FillEffect);
			return dlg.DialogResult == DialogResult.OK;
		}

		#endregion
		#region History support

		/// <summary>
		/// Builds a hierarchy of nested object path from an "owner-private" universe to our own object, and builds all correct subobject nested history stubs in between, 
		/// to cover for any shallow "snapshot" stubs between ourselves and the parent History Target object (ChartModifications, generally)
		/// Note : for the countless nested objects classes subclassed here, we need to override this method and "glue" the existing pathFromHistoryTarget
		/// to our object string, and create ou own nested object stub
		/// </summary>
		/// <param name="pathFromHistoryTarget"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InitHistoryStub(string[] pathFromHistoryTarget)
		{
			// Replaces any previous holder. The path is cloned so later changes to the caller's
			// array do not reach the holder, and a null path throws.
			m_HistoryStubHolder = new NestedObjectHistoryStubHolder();
			m_HistoryStubHolder.m_NestedObjectPath = (string[])pathFromHistoryTarget.Clone();
		}
		
		/// <summary>
		/// Groups the file name and, when present, the bitmap in an "Image Fill Changed" batch. It
		/// dereferences the holder and stub without checks, so callers test both first, as the
		/// ImageFileName and Bitmap setters do.
		/// </summary>
		private void RecordBitmapAndImageFileName()
		{	m_HistoryStubHolder.m_Stub.m_History.StartSingleTargetNestedBatch(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "Image Fill Changed");
			m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_sImageFileName");
			if(m_Bitmap != null)
				m_HistoryStubHolder.m_Stub.m_History.RecordNestedFieldChange(m_HistoryStubHolder.m_Stub.m_Target, m_HistoryStubHolder.m_NestedObjectPath, "m_Bitmap");
			m_HistoryStubHolder.m_Stub.m_History.EndBatch();
		}

		#endregion

	}
	#endregion
}
