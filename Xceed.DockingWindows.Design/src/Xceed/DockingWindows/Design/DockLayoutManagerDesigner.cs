/*
 * Design-time support for DockLayoutManager. It adds DockHost and ClientHost as designer-only
 * properties that read and write the component through its Initialize method. When the component
 * is first dropped or set up with non-default values, the form's root control becomes the
 * DockHost. Component-change events reject a second manager and repair the host references when a
 * host control is deleted. The property converters limit the choices, the serializer writes both
 * values as one Initialize call, and Dispose unsubscribes the handlers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Xceed.DockingWindows.Design
{
	internal class DockLayoutManagerDesigner : ComponentDesigner
	{
		public DockLayoutManagerDesigner()
		{
		}

		/// <summary>
		/// These names must match the public properties below, because PreFilterProperties and the
		/// static descriptor lookups find them by reflection on this designer type.
		/// </summary>
		public const string DockHostPropertyName = "DockHost";
		public const string ClientHostPropertyName = "ClientHost";

		public override void Initialize( IComponent component )
		{
			base.Initialize( component );

			IComponentChangeService changeService = GetComponentChangeService();
			// Adding fires before the add, so a second DockLayoutManager can be rejected by
			// throwing; Removed fires after deletion, so the host references can be repaired.
			changeService.ComponentAdding += new ComponentEventHandler( this.ComponentAddingHandler );
			changeService.ComponentRemoved += new ComponentEventHandler( this.ComponentRemovedHandler );
		}

		public override void OnSetComponentDefaults()
		{
			base.OnSetComponentDefaults();

			IDesignerHost host = GetDesignerHost();
			// DockHost is typed as Control, so a design surface whose root is a plain component
			// cannot host the manager.
			if( !( host.RootComponent is Control ) )
			{
				throw new ApplicationException( "The DockLayoutManager component can only be used on a Control-derived object." );
			}

			// Make the root component the default DockHost.
			this.DockHost = ( Control ) host.RootComponent;
		}

		/// <summary>
		/// Unlike OnSetComponentDefaults, this keeps any DockHost that is already set and only
		/// fills in the root when none exists.
		/// </summary>
		public override void InitializeNonDefault()
		{
			base.InitializeNonDefault();

			IDesignerHost host = GetDesignerHost();
			if( !( host.RootComponent is Control ) )
			{
				throw new ApplicationException( "The DockLayoutManager component can only be used on a Control-derived object." );
			}

			// Make the root component the default DockHost (if one is not already defined).
			if( this.DockHost == null )
			{
				this.DockHost = ( Control ) host.RootComponent;
			}
		}

		protected override void PreFilterProperties( System.Collections.IDictionary properties )
		{
			base.PreFilterProperties( properties );

			// CreateProperty reflects on this designer type, so the grid, the converters and the
			// serializer all reach the DockHost and ClientHost getters and setters below.
			properties[ DockHostPropertyName ] = TypeDescriptor.CreateProperty(
				typeof( DockLayoutManagerDesigner ),
				DockHostPropertyName,
				typeof( Control ) ) ;

			properties[ ClientHostPropertyName ] = TypeDescriptor.CreateProperty(
				typeof( DockLayoutManagerDesigner ),
				ClientHostPropertyName,
				typeof( Control ) ) ;
		}

		/// <summary>
		/// Builds a fresh collection on each read, holding only the About verb for the designer's
		/// menu and property grid.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerb[] verbs = new DesignerVerb[]
				{
					new DesignerVerb("About...", new EventHandler(this.Verb_About))
				};

				return new DesignerVerbCollection(verbs);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					IComponentChangeService changeService = GetComponentChangeService();
					changeService.ComponentAdding -= new ComponentEventHandler( this.ComponentAddingHandler );
					changeService.ComponentRemoved -= new ComponentEventHandler( this.ComponentRemovedHandler );
				}
				catch( ApplicationException )
				{
					// In some situation, we don't have access to the services we
					// need to release the event handlers. We can safely ignore
					// them.
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Hidden serialization keeps this property out of the generated code on its own;
		/// DockLayoutManagerSerializer writes it inside the Initialize call instead.
		/// RefreshProperties.All makes the grid re-read ClientHost after a change here.
		/// </summary>
		[
		Category("Layout"),
		Description("The control in which ToolWindows can be docked."),
		RefreshProperties( RefreshProperties.All ),
		TypeConverter( typeof( DockHostPropertyConverter ) ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		DesignOnly( true ),
		]
		public Control DockHost
		{
			get
			{
				return this.DockLayoutManager.DockHost;
			}

			set
			{
				if( this.DockLayoutManager.DockHost == value )
					return ;

				// Re-initializes with the current ClientHost first, so that the check below tests
				// that ClientHost against the new DockHost.
				this.DockLayoutManager.Initialize( value, this.DockLayoutManager.ClientHost ) ;

				// Example: if ClientHost is panel1 inside the form and DockHost changes to a
				// control that does not contain panel1, ClientHost is cleared; a null DockHost
				// always clears it.
				if( value == null || !value.Contains( this.ClientHost ) )
				{
					// We clean up the ClientHost property because the control may be removed
					// from the new DockHost.
					ClientHostProperty.SetValue( this.Component, null ) ;
				}
			}
		}

		/// <summary>
		/// Looks up the descriptor on every read. The converters and serializer use it to get or
		/// set the value for a given DockLayoutManager instance.
		/// </summary>
		internal static PropertyDescriptor DockHostProperty
		{
			get
			{
				PropertyDescriptor descriptor =
					TypeDescriptor.GetProperties( typeof( DockLayoutManagerDesigner ) )[ DockLayoutManagerDesigner.DockHostPropertyName ] ;
				if( descriptor == null )
				{
					throw new ApplicationException( "Internal error: The design-time DockHost property was not found." ) ;
				}

				return descriptor;
			}
		}


		[
		Category("Layout"),
		Description("The control around which ToolWindows can be docked."),
		DefaultValue( null ),
		TypeConverter( typeof( ClientHostPropertyConverter ) ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		DesignOnly( true ),
		]
		public Control ClientHost
		{
			get
			{
				return this.DockLayoutManager.ClientHost;
			}

			set
			{
				if( this.DockLayoutManager.ClientHost == value )
					return ;

				// No containment check is made here; ClientHostPropertyConverter restricts the
				// choices before they reach this setter.
				this.DockLayoutManager.Initialize( this.DockLayoutManager.DockHost, value ) ;
			}
		}

		internal static PropertyDescriptor ClientHostProperty
		{
			get
			{
				PropertyDescriptor descriptor =
					TypeDescriptor.GetProperties( typeof( DockLayoutManagerDesigner ) )[ DockLayoutManagerDesigner.ClientHostPropertyName ] ;
				if( descriptor == null )
				{
					throw new ApplicationException( "Internal error: The design-time ClientHost property was not found." ) ;
				}

				return descriptor;
			}
		}

		private void ComponentAddingHandler( object sender, ComponentEventArgs e )
		{
			// Throwing from ComponentAdding cancels the add, so any further DockLayoutManager
			// dropped while this designer exists is refused.
			if( e.Component is DockLayoutManager )
			{
				throw new ApplicationException( "A form can only contain one instance of a DockLayoutManager." );
			}
		}

		private void ComponentRemovedHandler( object sender, ComponentEventArgs e )
		{
			// Removing the DockHost falls back to the root component; the DockHost setter then
			// clears ClientHost if the root does not contain it.
			if( e.Component == this.ClientHost )
			{
				// Clear ClientHost property
				ClientHostProperty.SetValue( this.Component, null ) ;
			}
			else if( e.Component == this.DockHost )
			{
				// Reset DockHost to the root component.
				IDesignerHost host = GetDesignerHost();
				DockHostProperty.SetValue( this.Component, host.RootComponent ) ;
			}
		}

		private void Verb_About( object sender, System.EventArgs e )
		{
			new AboutBox().ShowDialog() ;
		}

		internal DockLayoutManager DockLayoutManager
		{
			get
			{
				return this.Component as DockLayoutManager ;
			}
		}

		/// <summary>
		/// Used by both Initialize and Dispose; the exception thrown here is what Dispose catches
		/// when the service is gone.
		/// </summary>
		private IComponentChangeService GetComponentChangeService()
		{
			IComponentChangeService changeService = ( IComponentChangeService ) this.GetService( typeof( IComponentChangeService ) );
			if( changeService == null )
			{
				throw new ApplicationException( "An unexpected error occurred in the DockLayoutManager's designer: the IComponentChangeService service is not available." );
			}

			return changeService ;
		}

		private IDesignerHost GetDesignerHost()
		{
			IDesignerHost host = ( IDesignerHost ) this.GetService( typeof( IDesignerHost ) );
			if( host == null )
			{
				throw new ApplicationException( "An unexpected error occurred in the DockLayoutManager's designer: the IDesignerHost service is not available." );
			}

			return host ;
		}
	}
}
