/*
 * Holds the settings of an image frame: type, colors, fill, border, shadow, bevel, edge rounding,
 * corner sizes and tube sizes, each exposed as a property over fields of the base class. Clone and
 * ShowEditor both copy values through InitFromFrameProperties. ShowEditor passes a shallow copy to
 * a modal dialog and, unless the dialog is cancelled, copies the result back into this object.
 * SetPredefinedFrameStyle overwrites shape, size, bevel and border width from a preset. The
 * constants feed the DefaultValue attributes and the preset values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{     
	[ Serializable() ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	[ Editor( typeof( ObjectEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
	public class ImageFrame : ImageFrameBase, IUserControlSupport
	{
		/// <summary>
		/// Presets set all four corners to defaultTopCornersHeight, so changing the other corner
		/// constants affects only the designer defaults.
		/// </summary>
		const float defaultTopCornersHeight  = 30f;
		const float defaultLeftCornersWidth  = 30f;
		const float defaultRightCornersWidth = 30f;
		const float defaultBottomCornersHeight  = 30f;
		
		/// <summary>
		/// Presets use the left default for both side tubes and the top default for both the top
		/// and bottom tubes.
		/// </summary>
		const float defaultLeftTubeSize  = 15f;
		const float defaultTopTubeSize   = 20f;
		const float defaultRightTubeSize = 15f;
		const float defaultBottomTubeSize   = 20f;

		/// <summary>
		/// Presets set only the inner edge percent; the outer edge percent keeps whatever value it
		/// has.
		/// </summary>
		const float defaultOuterEdgePercent = 50f;
		const float defaultInnerEdgePercent = 50f;
		/// <summary>
		/// The Emboss preset doubles this to 10.
		/// </summary>
		const int   defaultLightEffectSize  = 5;
		const ImageFrameType defaultType = ImageFrameType.iftStandardFrame;

		public ImageFrame()
		{
			// Its parts exist from the start, as in StandardFrame, for the getters and the presets.
			m_FillEffect = new FillEffect( Color.White );
			m_Border = new LineProperties();
			m_Shadow = new Shadow();
		}

		/// <summary>
		/// Each call creates a new editor control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UserControlBase GetUserControl()
		{
			return( new ImageAndStandardFramePropertiesUC() );
		}
		
		
		[ Category( "Appearance" ), 
        DefaultValue( defaultType ),
        Description( "The type of the image frame." ) ]
		public ImageFrameType Type 
		{
			get
			{
				return m_nType;
			}

			set
			{
				m_nType = value;
			}
		}

		[ Description( "The background color of the frame." ),
		Category( "Appearance" ),
		DefaultValue( typeof( Color ), "Control" ) ]
		public Color BackgroundColor
		{
			get
			{
				return (Color)m_BackgroundColor;
			}

			set
			{
				m_BackgroundColor = value;
			}
		}

		[ Category( "Appearance" ),
		Description( "The fill effect applied on the frame." ) ]
		public FillEffect FillEffect
		{
			get
			{
				return (FillEffect)m_FillEffect;
			}

			set
			{
				m_FillEffect = value;
			}
		}

		[ Description( "Controls the border of the image frame." ),
		Category( "Appearance" ) ]
		public LineProperties Border
		{
			get
			{
				return (LineProperties) m_Border;
			}

			set
			{
				m_Border = value;
			}
		}

		[ Description( "Controls the shadow of the image frame." ),
		Category( "Appearance" ) ]
		public Shadow Shadow
		{
			get
			{
				return (Shadow) m_Shadow;
			}

			set
			{
				m_Shadow = value;
			}
		}

		[ Category( "Bevel Effect" ),
		DefaultValue( defaultLightEffectSize ),
		Description( "Controls the size of the light bevel." ) ]
		public int LightEffectSize
		{
			get
			{
				return m_nLightEffectSize;
			}

			set
			{
				m_nLightEffectSize = value;
			}
		}

		[ Description( "The light color of the bevel effect applied on the frame." ),
		Category( "Bevel Effect" ),
		DefaultValue( typeof( Color ), "125, 255, 255, 255" ) ]
		public Color LightColor
		{
			get
			{
				return (Color)m_LightColor;
			}

			set
			{
				m_LightColor = value;
			}
		}

		[ Category( "Bevel Effect" ),
		Description( "The shadow color of the bevel effect applied on the frame." ),
		DefaultValue( typeof( Color ), "125, 0, 0, 0" ) ]
		public Color ShadowColor
		{
			get
			{
				return (Color)m_ShadowColor;
			}

			set
			{
				m_ShadowColor = value;
			}
		}

		[ Category( "Edge Rounding" ),
		Description( "The amount of rounding when the image frame has round edges." ),
		DefaultValue( typeof( float ), "50" ) ]
		public float OuterEdgePercent
		{
			get
			{
				return (float)m_fOuterEdgePercent;
			}

			set
			{
				m_fOuterEdgePercent = value;
			}
		}
		
		[ Category( "Edge Rounding" ),
		Description( "The amount of rounding of the outer edges relative to the corner and tube size." ),
		DefaultValue( typeof( float ), "50" ) ]
		public float InnerEdgePercent
		{
			get
			{
				return (float)m_fInnerEdgePercent;
			}

			set
			{
				m_fInnerEdgePercent = value;
			}
		}

		[ Category( "Corners" ),
		Description( "The height of the top corners of the image frame." ),
		DefaultValue( defaultTopCornersHeight ) ]
		public float TopCornersHeight
		{
			get
			{
				return m_fTopCornersHeight;
			}

			set
			{
				m_fTopCornersHeight = value;
			}
		}

		[ Category( "Corners" ),
		Description( "The width of the left corners of the image frame." ),
		DefaultValue( defaultLeftCornersWidth ) ]
		public float LeftCornersWidth
		{
			get
			{
				return m_fLeftCornersWidth;
			}

			set
			{
				m_fLeftCornersWidth = value;
			}
		}

		[ Category( "Corners" ),
		Description( "The width of the right corners of the image frame." ),
		DefaultValue( defaultRightCornersWidth ) ]
		public float RightCornersWidth
		{
			get
			{
				return m_fRightCornersWidth;
			}

			set
			{
				m_fRightCornersWidth = value;
			}
		}

		[ Category( "Corners" ),
		Description( "The height of the bottom corners of the image frame." ),
		DefaultValue( defaultBottomCornersHeight ) ]
		public float BottomCornersHeight
		{
			get
			{
				return m_fBottomCornersHeight;
			}

			set
			{
				m_fBottomCornersHeight = value;
			}
		}

		[ Category( "Tube Sizes" ),
		Description( "The width of the left tube of the image frame." ),
		DefaultValue( defaultLeftTubeSize ) ]
		public float LeftTubeSize
		{
			get
			{
				return m_fLeftTubeSize;
			}

			set
			{
				m_fLeftTubeSize = value;
			}
		}

		[ Category( "Tube Sizes" ),
		Description( "The height of the top tube of the image frame." ),
		DefaultValue( defaultTopTubeSize ) ]
		public float TopTubeSize
		{
			get
			{
				return m_fTopTubeSize;
			}

			set
			{
				m_fTopTubeSize = value;
			}
		}

		[ Category( "Tube Sizes" ),
		Description( "The width of the right tube of the image frame." ),
		DefaultValue( defaultRightTubeSize ) ]
		public float RightTubeSize
		{
			get
			{
				return m_fRightTubeSize;
			}

			set
			{
				m_fRightTubeSize = value;
			}
		}

		[ Category( "Tube Sizes" ),
		Description( "The height of the bottom tube of the image frame." ),
		DefaultValue( defaultBottomTubeSize ) ]
		public float BottomTubeSize
		{
			get
			{
				return m_fBottomTubeSize;
			}

			set
			{
				m_fBottomTubeSize = value;
			}
		}

		public override Object Clone()
		{
			// The new frame starts with its own fill, border and shadow from the constructor, and
			// this frame's values are then copied in.
			ImageFrame clone = new ImageFrame();

			clone.InitFromFrameProperties( this );

			return clone;
		}


		/// <summary>
		/// Sets the frame's shape and sizes to one of the PredefinedImageFrame styles, as
		/// StandardFrame.SetPredefinedFrameStyle does for the standard frame.
		/// </summary>
		public void SetPredefinedFrameStyle( PredefinedImageFrame style )
		{
			// Embed maps to iftEmbed; Rounded, RoundedBorder and OuterRounded map to iftRounded;
			// every other preset maps to the standard type.
			m_nType = style == PredefinedImageFrame.Embed ? ImageFrameType.iftEmbed :
				( style == PredefinedImageFrame.Rounded || style == PredefinedImageFrame.RoundedBorder || style == PredefinedImageFrame.OuterRounded ) ? ImageFrameType.iftRounded : ImageFrameType.iftStandardFrame;
			// Example: Thin gives 8 on all four tubes, Thick gives 30 on all four, and any other
			// preset gives 15 on the sides and 20 on top and bottom.
			float fTube = style == PredefinedImageFrame.Thin ? 8f : style == PredefinedImageFrame.Thick ? 30f : defaultLeftTubeSize;
			// OpenLeft and OpenRight zero only their own side; OpenLeft gives left 0, right 15,
			// top and bottom 20.
			m_fLeftTubeSize = style == PredefinedImageFrame.OpenLeft ? 0f : fTube;
			m_fRightTubeSize = style == PredefinedImageFrame.OpenRight ? 0f : fTube;
			m_fTopTubeSize = m_fBottomTubeSize = style == PredefinedImageFrame.Thin || style == PredefinedImageFrame.Thick ? fTube : defaultTopTubeSize;
			// Rectangular gives square corners (0); every other preset gives 30 for all four
			// corners.
			float fCorner = style == PredefinedImageFrame.Rectangular ? 0f : defaultTopCornersHeight;
			m_fTopCornersHeight = m_fBottomCornersHeight = m_fLeftCornersWidth = m_fRightCornersWidth = fCorner;
			// OuterRounded sets the inner rounding to 0; every other preset sets it to 50.
			m_fInnerEdgePercent = style == PredefinedImageFrame.OuterRounded ? 0f : defaultInnerEdgePercent;
			m_nLightEffectSize = style == PredefinedImageFrame.Emboss ? 2 * defaultLightEffectSize : defaultLightEffectSize;
			// Writes m_Border directly, so it relies on the border the constructor creates; the
			// width is 1 only for RoundedBorder. Colors, fill, shadow and the outer edge percent
			// are left as they are.
			m_Border.m_nWidth = style == PredefinedImageFrame.RoundedBorder ? 1 : 0;
		}

		public bool ShowEditor() 
		{
			// Opens at the default window position; the location is ignored unless the start
			// position is Manual.
			return ShowEditor( FormStartPosition.WindowsDefaultLocation, new Point(0, 0) );
		}

		public bool ShowEditor( FormStartPosition startPosition, Point location ) 
		{
			ObjectForm form = new ObjectForm( true );

			// MemberwiseClone is shallow, so the copy shares this frame's fill, border and shadow
			// objects.
			form.m_ObjectIn       = this.MemberwiseClone();
			form.StartPosition    = startPosition;
			form.Location         = location;

			// On Cancel this frame keeps its values.
			if ( form.ShowDialog() == DialogResult.Cancel )
				return false;

			this.InitFromFrameProperties( (ImageFrame)form.m_ObjectOut );
			return true;
		}
	}
}
