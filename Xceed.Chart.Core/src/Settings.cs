/*
 * Holds the chart's rendering options, saves and restores them under short serialization keys, and
 * forwards most changes to the bound control's scene device. UpdateBackpointers sets m_Control
 * from the parent, and until it runs the setters only store values. Changing the render device,
 * the surface or the transparency goes through ChangeRenderSurface. That method recreates or
 * re-initialises the device, pushes every stored option back with SyncDeviceWithSettings, and
 * refreshes. Clear restores the defaults and pushes them the same way, so it needs a bound
 * control.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing.Design;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;
using Xceed.Chart.GraphicsCore;

#pragma warning disable 1591

namespace Xceed.Chart.Core
{
	[ Serializable() ]
	[ Editor( typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(UITypeEditor) ) ]
	[ ClassInterface(ClassInterfaceType.AutoDual ) ]
	public class Settings : ISerializable, ICloneable, IRebindable
	{
		///////////////////////////////////////////////////////////////////////////

		[NonSerialized] protected ChartControlBase m_Control;
		/// <summary>
		/// Neither backpointer is serialized, so after loading or cloning both stay null until
		/// UpdateBackpointers runs. While m_Control is null, the forwarding setters keep values
		/// only in these fields.
		/// </summary>
		[NonSerialized] protected IRebindableParent m_Parent;

		protected bool	m_bDoublePassBlending;
		protected RenderDevice m_nRenderDevice;
		protected TargetRenderSurface m_nRenderSurface;
		protected float m_fScale2DObjects;
		protected bool m_bEnableJittering;
		protected float m_fJitteringDeviation;
		protected int m_nJitteringSteps;
		protected bool m_bEnableAntialiasing;
		protected bool m_bCacheSelectionRendering;
		protected bool m_bRenderLargeBitmapsOnPortions;
		protected bool m_bTransparentBackground;

		///////////////////////////////////////////////////////////////////////////
		
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public Settings()
		{			
			// Device and surface are set here rather than in SetDefaultValues, so Clear leaves
			// them unchanged. The same holds for m_bTransparentBackground, which keeps its last
			// value across Clear.
			m_nRenderDevice = RenderDevice.GDIPlus;
			m_nRenderSurface = TargetRenderSurface.ControlSurface;
			SetDefaultValues();
		}

		/// <summary>
		/// Reads the same keys GetObjectData writes, "tbg" only when present (files saved before
		/// lack it); renaming a key on one side breaks loading of saved charts.
		/// </summary>
		public Settings(SerializationInfo info, StreamingContext context)
		{
			m_nRenderSurface = (TargetRenderSurface) info.GetValue( "rsf", typeof( TargetRenderSurface ) );
			m_nRenderDevice = (RenderDevice) info.GetValue( "rdv", typeof( RenderDevice ) );
			m_bDoublePassBlending = info.GetBoolean( "dpb" );
			m_fScale2DObjects = info.GetSingle( "s2o" );
			m_bEnableJittering = info.GetBoolean( "ejt" );
			m_nJitteringSteps = info.GetInt32( "jts" );
			m_fJitteringDeviation = info.GetSingle( "jtd" );
			m_bEnableAntialiasing = info.GetBoolean( "eaa" );
			m_bCacheSelectionRendering = info.GetBoolean( "csr" );
			m_bRenderLargeBitmapsOnPortions = info.GetBoolean( "lbp" );
			// GetBoolean throws for a missing key, so the entries are scanned first. When "tbg" is
			// absent, the field keeps the bool default, false.
			foreach( SerializationEntry entry in info )
				if( entry.Name == "tbg" ) m_bTransparentBackground = info.GetBoolean( "tbg" );

		}

		///////////////////////////////////////////////////////////////////////////
	
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue( "rsf", m_nRenderSurface );
			info.AddValue( "rdv", m_nRenderDevice );
			info.AddValue( "dpb", m_bDoublePassBlending );
			info.AddValue( "s2o", m_fScale2DObjects );
			info.AddValue( "ejt", m_bEnableJittering );
			info.AddValue( "jts", m_nJitteringSteps );
			info.AddValue( "jtd", m_fJitteringDeviation );
			info.AddValue( "eaa", m_bEnableAntialiasing );
			info.AddValue( "csr", m_bCacheSelectionRendering );
			info.AddValue( "lbp", m_bRenderLargeBitmapsOnPortions );
			// "tbg" is always written, so charts saved from here on always carry it. The
			// deserializing constructor still accepts streams without it.
			info.AddValue( "tbg", m_bTransparentBackground );
		}

		///////////////////////////////////////////////////////////////////////////

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator( );

			Settings settings = (Settings)replicator.Replicate( this );			
			return settings;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			// From here on the setters forward to m_Control.m_ChartControlScene.
			// ChangeRenderSurface also stops returning early once m_Control is set.
			m_Control = (ChartControlBase)m_Parent.ConvertTo( typeof(ChartControlBase ) );
			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.UpdateBackpointers( this, parent );
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ClearBackpointers( )
		{
			// Only m_Parent is cleared here; m_Control keeps its last value, so the setters still
			// forward to that control.
			m_Parent = null;
			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.ClearBackpointers( this);
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void CreateNonSerializedObjects( )
		{
			ReflectorReplicator replicator = new ReflectorReplicator( );
			replicator.CreateNonSerializedObjects( this );
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual IRebindableParent GetParent( )
		{
			return m_Parent;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}


		[DefaultValue(1.0f)]
		[Description("An additional scale to the 2D objects of the chart.")]
		[ Category("General")]
		public float Scale2DObjects
		{
			get
			{ return m_fScale2DObjects; }

			set
			{
				m_fScale2DObjects = value;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.Scale2DObjects = value;
				}
			}
		}

		[DefaultValue( false )]
		[Description("Enable the jittering (full scene antialiasing) feature of the control.")]
		[ Category("General")]
		public bool EnableJittering
		{
			get
			{ return m_bEnableJittering; }

			set
			{
				m_bEnableJittering = value;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.EnableJittering = value;
				}
			}
		}

		[DefaultValue( GraphicsCore.TargetRenderSurface.ControlSurface )]
		[Description("Whether or not to render the chart to a bitmap or use a double buffer window.")]
		[ Category("General")]
		public TargetRenderSurface RenderSurface
		{
			get
			{ return m_nRenderSurface; }
			set
			{ 
				// Assigning the current value returns early, which skips device re-initialisation
				// and the repaint.
				if ( m_nRenderSurface == value )
					return;

				m_nRenderSurface = value;
				ChangeRenderSurface( false );
			}
		}
        
		[DefaultValue( GraphicsCore.RenderDevice.GDIPlus )]
		[Description("Controls the device used for rendering (GDI+ / OpenGL).")]
		[ Category("General")]
		public RenderDevice RenderDevice
		{
			get
			{ 
				return m_nRenderDevice;
			}
			set
			{
				if( m_nRenderDevice == value )
					return;

				m_nRenderDevice = value;
                // Passing true makes ChangeRenderSurface recreate the device. Surface and
                // transparency changes pass false and only re-initialise the existing one.
                ChangeRenderSurface( true );
			}
		}

		/// <summary>
		/// This property has no DefaultValue attribute, and SetDefaultValues does not reset it.
		/// </summary>
		[Description("Controls the opacity of the background.")]
		[ Category("General")]
		public bool TransparentBackground
		{
			get
			{ 
				return m_bTransparentBackground;
			}
			set
			{
				if( m_bTransparentBackground == value )
					return;

				m_bTransparentBackground = value;
				ChangeRenderSurface( false );
			}
		}

		[DefaultValue(2)]
		[Description("The number of image samples rendered by the control to produce a jittered image.")]
		[ Category("General")]
		public int JitteringSteps
		{
			get
			{ return m_nJitteringSteps; }

			set
			{
				m_nJitteringSteps = value;

				// The value is clamped to 1..16 before it is stored and forwarded: 0 becomes 1, 20
				// becomes 16, and 5 is kept.
				if ( m_nJitteringSteps < 1 )
					m_nJitteringSteps = 1;

				if ( m_nJitteringSteps > 16 )
					m_nJitteringSteps = 16;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.JitteringSteps = m_nJitteringSteps;
				}
			}
		}

		[DefaultValue( 1.0f )]
		[Description("The maximum deviation of the jittering samples from the original image in pixels. ")]
		[ Category("General")]
		public float JitteringDeviation
		{
			get
			{ return m_fJitteringDeviation; }

			set
			{
				m_fJitteringDeviation = value;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.JitteringDeviation = value;
				}
			}
		}

		[DefaultValue( true )]
		[Description("Enables the antialising feature of the control.")]
		[ Category("General")]
		public bool EnableAntialiasing
		{
			get
			{ return m_bEnableAntialiasing; }

			set
			{
				m_bEnableAntialiasing = value;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.EnableAntialiasing = value;
				}
			}
		}

		[DefaultValue( true )]
		[Description("Whether or not to cache the internal image map created by the control.")]
		[ Category("General")]
		public bool CacheSelectionRendering
		{
			get
			{ return m_bCacheSelectionRendering; }

			set
			{
				m_bCacheSelectionRendering = value;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.CacheSelectionRendering = value;
				}
			}
		}

		[DefaultValue( true )]
		[Description("Instructs the control to render large bitmaps on smaller chunks in order to minimize the memory footprint of the control.")]
		[ Category("General")]
		public bool RenderLargeBitmapsOnPortions
		{
			get
			{ return m_bRenderLargeBitmapsOnPortions; }

			set
			{
				m_bRenderLargeBitmapsOnPortions = value;

				if ( m_Control != null )
				{
					m_Control.m_ChartControlScene.RenderLargeBitmapsOnPortions = value;
				}
			}
		}

		[DefaultValue( false )]
		[Description("Whether or not to render antialiased lines in transparent polygons in a single pass.")]
		[ Category("General")]
		public bool DoublePassBlending
		{
			get
			{ return m_bDoublePassBlending; }

			set
			{
				// This value is only stored. Neither this setter nor SyncDeviceWithSettings passes
				// it to the device.
				m_bDoublePassBlending = value;
			}
		} 

		public int SourceFactor
		{
			// The value goes straight to the scene with no null check, so a bound control is
			// required. It is not kept in Settings, so it is neither serialized nor re-applied by
			// SyncDeviceWithSettings.
			set { m_Control.m_ChartControlScene.m_nSourceFactor = value; }
		}

		public int DestinationFactor
		{
			// The same rules as SourceFactor apply: a bound control is required, and the value is
			// not stored or re-applied.
			set { m_Control.m_ChartControlScene.m_nDestinationFactor = value; }
		}

		internal void Clear()
		{
			// The order matters: the defaults must be in the fields before they are pushed.
			// SyncDeviceWithSettings dereferences m_Control, so calling Clear unbound throws.
			SetDefaultValues();
			SyncDeviceWithSettings();
		}

		internal void SetDefaultValues()
		{
			m_bDoublePassBlending = false;
			m_fScale2DObjects = 1.0f;
			m_bEnableJittering = false;
			// These match the DefaultValue attributes on the properties, so the designer treats
			// freshly reset values as defaults.
			m_nJitteringSteps = 2;
			m_fJitteringDeviation = 1.0f;
			m_bEnableAntialiasing = true;
			m_bCacheSelectionRendering = true;
			m_bRenderLargeBitmapsOnPortions = true;
		}

		internal void SyncDeviceWithSettings()
		{
			// A bound control is required here. The method pushes every forwarded option plus
			// TransparentBackground. It does not push DoublePassBlending, the render device or the
			// surface, which the device gets through recreation and InitDevice.
			GraphicsDeviceBase device = m_Control.m_ChartControlScene;

			device.Scale2DObjects = m_fScale2DObjects;
			device.EnableJittering = m_bEnableJittering;
			device.JitteringDeviation = m_fJitteringDeviation;
			device.JitteringSteps = m_nJitteringSteps;
			device.EnableAntialiasing = m_bEnableAntialiasing;
			device.CacheSelectionRendering = m_bCacheSelectionRendering;
			device.RenderLargeBitmapsOnPortions = m_bRenderLargeBitmapsOnPortions;
			device.TransparentBackground = m_bTransparentBackground;
		}

        internal void ChangeRenderSurface( bool bChangeDevice )
        {
			// Unbound, the new value stays only in the field until the next sync through a bound
			// control.
			if ( m_Control == null )
				return;

			if ( bChangeDevice )
			{
				// UpdateBackpointers runs on the control right after the device is recreated,
				// before InitDevice and the sync below use it.
				m_Control.RecreateDevice();
				m_Control.UpdateBackpointers( m_Control );
			}

			// InitDevice is skipped when the outer control is not a WinForms Control, but the sync
			// and refresh still run.
			if ( m_Control.m_OuterControl is System.Windows.Forms.Control )
			{
				m_Control.InitDevice( m_Control.m_OuterControl as System.Windows.Forms.Control );
			}

			// This goes through the control's Settings property rather than this instance, so the
			// control's own Settings object is what gets synced.
			m_Control.Settings.SyncDeviceWithSettings();

			m_Control.Refresh();
        }
	}
}
