/*
 * Holds the chart background settings: the frame type, a standard and an image frame, a fill
 * effect and an Interactivity object. It also takes part in a parent chain, where type lookups
 * that this object cannot answer go to the parent set through SetParent or UpdateBackpointers.
 * Editing happens on a shallow copy in an ObjectForm, and the result is copied back with
 * InitFromBackground. Rendering registers the Interactivity as the device's background event sink
 * before the base class draws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// The Background class is used to control the look of the background in the <see cref="Chart"/> object.
	///
	/// There is <see cref="FillEffect"/> object that is used to control the fill effect in the background.
	/// There is the <see cref="FrameType"/> property used to control which frame will be used.
	/// </summary>
	[Serializable()]
	[Editor( typeof( Utilities.ObjectEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class Background : BackgroundBase, IRebindable, IRebindableParent, IInteractivityCallback, IUserControlSupport
	{
		protected Interactivity m_Interactivity;
		/// <summary>
		/// Not serialized, so after deserialization the parent link is empty until
		/// UpdateBackpointers or SetParent restores it.
		/// </summary>
		[NonSerialized]
		IRebindableParent m_Parent;

		public Background()
		{
			m_StandardFrame = new StandardFrame();
			m_ImageFrame = new ImageFrame();

			m_FillEffect = new FillEffect( System.Drawing.Color.White );
			m_Interactivity = new Interactivity();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			// Stores the parent first, then has ReflectorReplicator walk this object's own members
			// with this object as their parent.
			m_Parent = parent;
			ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
			reflectorReplicator.UpdateBackpointers( this, this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			ReflectorReplicator reflectorReplicator = new ReflectorReplicator();
			reflectorReplicator.ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			// Answers true if this object is of the requested type; otherwise defers to the parent
			// chain, and is false when there is no parent.
			if( parentType.IsInstanceOfType( this ) )
			{
				return true;
			}

			if( m_Parent != null )
			{
				if( m_Parent.CanConvertTo( parentType ) )
				{
					return true;
				}
			}
			return false;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			// Follows the same order as CanConvertTo and returns null when neither this object nor
			// any parent matches.
			if( parentType.IsInstanceOfType( this ) )
			{
				return this;
			}

			if( m_Parent != null )
			{
				if( m_Parent.CanConvertTo( parentType ) )
				{
					return m_Parent.ConvertTo( parentType );
				}
			}

			return null;
		}

		#region IUserControlSupport
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UserControlBase GetUserControl()
		{
			PreviewSceneGDI preScene = new PreviewSceneGDI();
			// Returns a background editor control built on a new GDI preview scene.
			return new BackgroundEditorUC( new PreviewSceneGDI() );
		}
		#endregion

		#region Public Properties
		[Category( "Frame" )]
		[DefaultValue( FrameType.StandardFrame )]
		[Description( "Controls the type of the background frame." )]
		public FrameType FrameType
		{
			get { return m_FrameType; }
			set { m_FrameType = value; }
		}

		[Category( "Frame" )]
		[Description( "Gives access to an object controlling the standard background frame." )]
		[Editor( typeof( ImageAndStandardFrameTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public StandardFrame StandardFrame
		{
			get { return (StandardFrame)m_StandardFrame; }
			set { m_StandardFrame = value; }
		}

		[Category( "Frame" )]
		[Description( "Gives access to an object controlling the image frame of the background." )]
		[Editor( typeof( ImageAndStandardFrameTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public ImageFrame ImageFrame
		{
			get { return (ImageFrame)m_ImageFrame; }
			set { m_ImageFrame = value; }
		}

		[Category( "General" )]
		[Description( "Gives you access to the FillEffect object controlling the fill effect applied on the background." )]
		public FillEffect FillEffect
		{
			get { return (FillEffect)m_FillEffect; }
			set { m_FillEffect = value; }
		}

		[Category( "General" )]
		[Description( "Gives you access to the Interactivity object of the background." )]
		public Interactivity Interactivity
		{
			get { return m_Interactivity; }
		}
		#endregion

		public void InitFromBackground( Background background )
		{
			m_FrameType = background.m_FrameType;

			// The frames are cloned rather than shared with the source; a frame that is null in
			// the source stays null here.
			m_StandardFrame = null;
			m_ImageFrame = null;

			if( background.m_StandardFrame != null )
			{
				m_StandardFrame = (StandardFrameBase)background.m_StandardFrame.Clone();
			}
			if( background.m_ImageFrame != null )
			{
				m_ImageFrame = (ImageFrameBase)background.m_ImageFrame.Clone();
			}

			// The fill effect and interactivity are updated in place, so references already held
			// to them stay valid.
			FillEffect.InitFromFillEffect( background.FillEffect );
			m_Interactivity.InitFromInteractivity( background.Interactivity );
		}

		#region ShowEditor
		public bool ShowEditor()
		{
			return ShowEditor( System.Windows.Forms.FormStartPosition.WindowsDefaultLocation, new Point( 0, 0 ) );
		}

		public bool ShowEditor( System.Windows.Forms.FormStartPosition startPosition, Point location )
		{
			ObjectForm objectForm = new ObjectForm( true );

			// The form works on a shallow MemberwiseClone, so this object is only changed when the
			// result is copied back.
			objectForm.m_ObjectIn = MemberwiseClone();
			objectForm.StartPosition = startPosition;
			objectForm.Location = location;

			// Only Cancel is treated as a refusal; any other dialog result applies the form's
			// output object.
			if( objectForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
			{
				return false;
			}

			InitFromBackground( (Background)objectForm.m_ObjectOut );

			return true;
		}
		#endregion

		#region Rendering-related Methods
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void Render( GraphicsDeviceBase device )
		{
			// The interactivity is registered as the background event sink before the base class
			// draws.
			device.SetEventSinkBackground( m_Interactivity );
			base.Render( device );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void RenderFrameForeground( GraphicsDeviceBase device )
		{
			device.SetEventSinkBackground( m_Interactivity );
			base.RenderFrameForeground( device );
		}
		#endregion

		#region InteractivityCallback Members

		public string GetEventDescription( int nID )
		{
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			// The description is a fixed tag and does not depend on nID.
			strBuilder.Append( "<ChartBackground> </ChartBackground>" );
			return strBuilder.ToString();
		}

		#endregion

		#region IInteractivityCallback Members

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement()
		{
			return ChartElement.Background;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			// nID is ignored; every query reports the background element and this object.
			objectDescription.m_nChartElement = ChartElement.Background;
			objectDescription.m_Object = this;
		}

		#endregion
	}
}
