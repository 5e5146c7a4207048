using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

// GraphicsCore reference
using Xceed.Chart.GraphicsCore;

// Utilities reference
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Represents a light source in 3D space.
	/// This class derives from the LightSourceBase class, inheriting methods and
	/// properties associated with it.
	/// </summary>
	[ClassInterface (ClassInterfaceType.AutoDual),
	 Serializable,
	 TypeConverter(typeof(BrowseablePropertyConverter))]
	public class LightSource : LightSourceBase
	{
		/// <summary>
		/// Empty constructor.
		/// </summary>
		public LightSource():base()
		{
		}

		/// <summary>
		/// A vector which specifies the position of the light source in 3D space.
		/// </summary>
		[ Description( "A vector which specifies the position of the light source in 3D space." ),
		Category( "General" ) ]
		new public Vector Position
		{
			get
			{
				// Returns a new Vector built from the components, so changing the returned value
				// does not move the light. Assign through the setter instead.
				return new Vector(m_Position.x, m_Position.y, m_Position.z);
			}
			set
			{
				// Copies the components one by one, so later changes to the caller's vector do not
				// reach this light.
				m_Position.x = value.x;
				m_Position.y = value.y;
				m_Position.z = value.z;
			}
		}

		/// <summary>
		/// A vector which specifies the direction of the light source.
		/// This property can be ignored for positional light sources since they do not have a direction.
		/// </summary>
		[ Category( "General" ),
		Description( "A vector which specifies the direction of the light source." ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public Vector Direction
		{
			get
			{
				return new Vector(m_Direction.x, m_Direction.y, m_Direction.z);
			}
			set
			{
				m_Direction.x = value.x;
				m_Direction.y = value.y;
				m_Direction.z = value.z;
			}
		}

		/// <summary>
		/// The ambient color emitted by this light source. 
		/// </summary>
		[ Category( "Emission" ),
		Description( "The ambient color emitted by this light source. " ) ]
		public Color Ambient
		{
			get
			{
				return m_AmbientColor.Color;
			}
			set
			{
				m_AmbientColor.Color = value;
			}
		}

		/// <summary>
		/// The specular color emitted by this light source. 
		/// </summary>
		[ Category( "Emission" ),
		Description( "The specular color emitted by this light source. " ) ]
		public Color Specular
		{
			get
			{
				return m_SpecularColor.Color;
			}
			set
			{
				m_SpecularColor.Color = value;
			}
		}
		
		/// <summary>
		/// The diffuse color emitted by this light source. 
		/// </summary>
		[ Category( "Emission" ),
		Description( "The diffuse color emitted by this light source. " ) ]
		public Color Diffuse
		{
			get
			{
				return m_DiffuseColor.Color;
			}
			set
			{
				m_DiffuseColor.Color = value;
			}
		}

		/// <summary>
		/// Specifies the constant attenuation factor for this light.
		/// </summary>
		[ Description( "Specifies the constant attenuation factor for this light." ),
		Category( "Attenuation" ),	
		DefaultValue( 1.0f ) ]
		public float ConstantAttenuation
		{
			get
			{
				return m_fConstantAttenuation;
			}
			set
			{
				float fValue = value;
				// The value goes in by ref, so what gets stored is the result after clamping to
				// the range 0 to 10000.
				CommonFunctions.ClampValueFloat( 0, 10000 , ref fValue );
				m_fConstantAttenuation = fValue;
			}
		}
		
		/// <summary>
		/// Specifies the linear attenuation factor for this light.
		/// </summary>
		[ Description( "Specifies the linear attenuation factor for this light." ),
		Category( "Attenuation" ),
		DefaultValue( 0.0f ) ]
		public float LinearAttenuation
		{
			get
			{
				return m_fLinearAttenuation;
			}
			set
			{
				float fValue = value;
				CommonFunctions.ClampValueFloat( 0, 10000 , ref fValue );
				m_fLinearAttenuation = fValue;
			}
		}
		
		/// <summary>
		/// Specifies the quadratic attenuation factor for this light.
		/// </summary>
		[ Category( "Attenuation" ),
		Description( "Specifies the quadratic attenuation factor for this light." ),
		DefaultValue( 0.0f ) ]
		public float QuadraticAttenuation
		{
			get
			{
				return m_fQuadraticAttenuation;
			}
			set
			{
				float fValue = value;
				CommonFunctions.ClampValueFloat( 0, 10000 , ref fValue );
				m_fQuadraticAttenuation = fValue;
			}
		}

		/// <summary>
		/// The spot cutoff angle of the light source.
		/// </summary>
		[ Category( "Spotlight" ),
		Description( "The spot cutoff angle of the light source." ),
		DefaultValue( 180.0f ) ]
		public float SpotCutoff
		{
			get
			{
				return m_fSpotCutoff;
			}
			set
			{
				float fValue = value;
				// 180 is the default and is exempt from the 0 to 90 clamp. For example, 120 is
				// stored as 90, while 180 is stored unchanged.
				if( fValue != 180.0f )
				{
					CommonFunctions.ClampValueFloat( 0, 90 , ref fValue );
				}
				m_fSpotCutoff = fValue;
			}
		}
		
		/// <summary>
		/// The spot exponent specifies the intensity distribution of a spot light. 
		/// </summary>
		[ Description( "The spot exponent specifies the intensity distribution of a spot light. " ),
		Category( "Spotlight" ),
		DefaultValue( 0.0f ) ]
		public float SpotExponent
		{
			get
			{
				return m_fSpotExponent;
			}
			set
			{
				float fValue = value;
				// The exponent is kept within 0 to 128.
				CommonFunctions.ClampValueFloat( 0, 128 , ref fValue );
				m_fSpotExponent = fValue;
			}
		}
		
		/// <summary>
		/// Selects between positional and directional light source.
		/// </summary>
		[ Category( "General" ),
		DefaultValue( LightSourceType.DirectionalLightSource ),
		Description( "Selects between positional and directional light source." ) ]
		new public LightSourceType LightSourceType
		{
			get
			{
				// The type is held by the base class, so this property and the base member always
				// agree.
				return GetLightSourceType();
			}
			set
			{
				SetLightSourceType( value );
			}
		}
	}
}
