/*
 * Exercises the docking-layout manager at design time through a real DesignSurface: dropping it on
 * a form, refusing a second one, listing and updating the DockHost and ClientHost choices, writing
 * its Initialize call into generated code, and opening the about box from its verb. Each test
 * loads a new form through its own FormLoader, so no designer state carries over between tests.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DesignHost;
using Xceed.DockingWindows;
using Xunit;

// The docking-window designer (008) as a forms designer hosts it: the example host loads a form into
// a DesignSurface and drops the manager from the toolbox.
public class DesignTests
{
	/// <summary>
	/// BeginLoad runs the loader, after which the surface supplies the IDesignerHost that every
	/// test works through.
	/// </summary>
	private static IDesignerHost Load( FormLoader loader )
	{
		DesignSurface surface = new DesignSurface();
		surface.BeginLoad( loader );
		return ( IDesignerHost ) surface.GetService( typeof( IDesignerHost ) );
	}

	[Fact]
	public void DroppingAManagerMakesTheFormItsDockHost()
	{
		IDesignerHost host = Load( new FormLoader() );
		DockLayoutManager manager = Program.DropManager( host );
		Assert.Same( host.RootComponent, manager.DockHost );
		// Reading through the property descriptor checks the value the designer shows, not only
		// the manager's own property.
		Assert.Same( host.RootComponent, TypeDescriptor.GetProperties( manager )[ "DockHost" ].GetValue( manager ) );
	}

	[Fact]
	public void ASecondManagerOnTheFormIsRefused()
	{
		IDesignerHost host = Load( new FormLoader() );
		Program.DropManager( host );
		ApplicationException e = Assert.Throws<ApplicationException>( () => Program.DropManager( host ) );
		Assert.Equal( "A form can only contain one instance of a DockLayoutManager.", e.Message );
	}

	[Fact]
	public void DropDownsListTheEligibleControlsAndFollowChangesAndDeletions()
	{
		IDesignerHost host = Load( new FormLoader() );
		DockLayoutManager manager = Program.DropManager( host );
		GridContext dockHost = Program.Property( host, manager, "DockHost" );
		GridContext clientHost = Program.Property( host, manager, "ClientHost" );
		Assert.Equal( new[] { "button1", "Form1", "panel1", "panel2" }, dockHost.Choices() );
		// DockHost offers the form itself but no (none); ClientHost offers (none) but never the
		// form.
		Assert.Equal( new[] { "(none)", "button1", "panel1", "panel2" }, clientHost.Choices() );

		// A dock host that does not hold the client host clears it.
		clientHost.PropertyDescriptor.SetValue( manager, host.Container.Components[ "button1" ] );
		dockHost.PropertyDescriptor.SetValue( manager, host.Container.Components[ "panel1" ] );
		Assert.Null( manager.ClientHost );
		// With panel1 as dock host, the client list keeps only the controls eligible under it,
		// here panel2.
		Assert.Equal( new[] { "(none)", "panel2" }, clientHost.Choices() );

		// Deleting the client host clears it; deleting the dock host falls back to the form.
		clientHost.PropertyDescriptor.SetValue( manager, host.Container.Components[ "panel2" ] );
		host.DestroyComponent( host.Container.Components[ "panel2" ] );
		Assert.Null( manager.ClientHost );
		Assert.Equal( new[] { "(none)" }, clientHost.Choices() );
		host.DestroyComponent( host.Container.Components[ "panel1" ] );
		Assert.Same( host.RootComponent, manager.DockHost );
		Assert.Equal( new[] { "button1", "Form1" }, dockHost.Choices() );
	}

	[Fact]
	public void SerializingTheFormWritesInitializeWithTheChosenHosts()
	{
		FormLoader loader = new FormLoader();
		IDesignerHost host = Load( loader );
		DockLayoutManager manager = Program.DropManager( host );
		Program.Property( host, manager, "ClientHost" ).PropertyDescriptor.SetValue( manager, host.Container.Components[ "panel1" ] );
		// Flush makes the loader serialize the design to code, which WrittenCode then holds for
		// the check.
		loader.Flush();
		Assert.Contains( "this.dockLayoutManager1.Initialize(this, this.panel1);", loader.WrittenCode );
	}

	[Fact]
	public void TheAboutVerbOpensTheBox()
	{
		IDesignerHost host = Load( new FormLoader() );
		DockLayoutManager manager = Program.DropManager( host );
		string shown = null;
		Timer timer = new Timer();
		timer.Interval = 100;
		// A WinForms timer ticks only while a message loop runs, so this check fires while the
		// verb's box is open. Closing the box from here lets the verb call return and the test go
		// on.
		timer.Tick += delegate
		{
			foreach( Form form in Application.OpenForms )
			{
				if( form.GetType().Name != "AboutBox" )
					continue;
				timer.Stop();
				shown = form.Controls[ 0 ].Controls[ "lblVersion" ].Text;
				form.Close();
				return;
			}
		};
		timer.Start();
		host.GetDesigner( manager ).Verbs[ 0 ].Invoke();
		timer.Dispose();
		Assert.Equal( "Build 1.0.5412.0", shown );
	}
}
