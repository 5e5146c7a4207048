// Example host for the design-time assembly in Xceed.DockingWindows.Design. It does what a forms designer does: it
// loads a form's InitializeComponent code into a DesignSurface, drops a DockLayoutManager on it from
// the toolbox, hands the property drop-downs their context as a property grid would, and writes the
// form's code back. Mono's loader supplies the base CodeDom serializers that the manager's
// serializer asks for.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using Xceed.DockingWindows;

namespace DesignHost
{
	/// <summary>
	/// A form with a panel holding a second panel, and a button beside them: the code the designer
	/// loads.
	/// </summary>
	public class FormLoader : CodeDomDesignerLoader
	{
		public string WrittenCode;

		protected override CodeDomProvider CodeDomProvider
		{
			get { return new CSharpCodeProvider(); }
		}

		protected override ITypeResolutionService TypeResolutionService
		{
			get { return new TypeResolver(); }
		}

		protected override CodeCompileUnit Parse()
		{
			CodeTypeDeclaration form = new CodeTypeDeclaration( "Form1" );
			form.BaseTypes.Add( typeof( Form ) );
			CodeMemberMethod init = new CodeMemberMethod();
			init.Name = "InitializeComponent";
			form.Members.Add( init );
			AddControl( form, init, typeof( Panel ), "panel1", new CodeThisReferenceExpression() );
			AddControl( form, init, typeof( Panel ), "panel2", Field( "panel1" ) );
			AddControl( form, init, typeof( Button ), "button1", new CodeThisReferenceExpression() );

			CodeNamespace ns = new CodeNamespace( "Sample" );
			ns.Types.Add( form );
			CodeCompileUnit unit = new CodeCompileUnit();
			unit.Namespaces.Add( ns );
			return unit;
		}

		protected override void Write( CodeCompileUnit unit )
		{
			StringWriter writer = new StringWriter();
			CodeDomProvider.GenerateCodeFromCompileUnit( unit, writer, new CodeGeneratorOptions() );
			WrittenCode = writer.ToString();
		}

		private static CodeExpression Field( string name )
		{
			return new CodeFieldReferenceExpression( new CodeThisReferenceExpression(), name );
		}

		private static void AddControl( CodeTypeDeclaration form, CodeMemberMethod init, Type type, string name, CodeExpression parent )
		{
			form.Members.Add( new CodeMemberField( type, name ) );
			init.Statements.Add( new CodeAssignStatement( Field( name ), new CodeObjectCreateExpression( type ) ) );
			init.Statements.Add( new CodeAssignStatement( new CodePropertyReferenceExpression( Field( name ), "Name" ), new CodePrimitiveExpression( name ) ) );
			init.Statements.Add( new CodeMethodInvokeExpression( new CodePropertyReferenceExpression( parent, "Controls" ), "Add", Field( name ) ) );
		}
	}

	/// <summary>
	/// Finds the form's types in the assemblies loaded here.
	/// </summary>
	public class TypeResolver : ITypeResolutionService
	{
		public Assembly GetAssembly( AssemblyName name ) { return GetAssembly( name, false ); }
		public Assembly GetAssembly( AssemblyName name, bool throwOnError ) { return Assembly.Load( name ); }
		public string GetPathOfAssembly( AssemblyName name ) { return null; }
		public Type GetType( string name ) { return GetType( name, false, false ); }
		public Type GetType( string name, bool throwOnError ) { return GetType( name, throwOnError, false ); }
		public void ReferenceAssembly( AssemblyName name ) { }

		public Type GetType( string name, bool throwOnError, bool ignoreCase )
		{
			Type type = Type.GetType( name, false, ignoreCase );
			foreach( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
			{
				if( type != null )
					break;
				type = assembly.GetType( name, false, ignoreCase );
			}
			if( type == null && throwOnError )
				throw new TypeLoadException( name );
			return type;
		}
	}

	/// <summary>
	/// What a property grid hands a converter: the component, the property and the designer's
	/// services.
	/// </summary>
	public class GridContext : ITypeDescriptorContext
	{
		private readonly IDesignerHost m_host;

		public GridContext( IDesignerHost host, object instance, PropertyDescriptor property )
		{
			m_host = host;
			Instance = instance;
			PropertyDescriptor = property;
		}

		public IContainer Container { get { return m_host.Container; } }
		public object Instance { get; private set; }
		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public object GetService( Type serviceType ) { return m_host.GetService( serviceType ); }
		public bool OnComponentChanging() { return true; }
		public void OnComponentChanged() { }

		/// <summary>
		/// The drop-down entries as the grid shows them: the converter's standard values as text.
		/// </summary>
		public string[] Choices()
		{
			ArrayList choices = new ArrayList();
			foreach( object value in PropertyDescriptor.Converter.GetStandardValues( this ) )
				choices.Add( PropertyDescriptor.Converter.ConvertToString( this, value ) );
			return ( string[] ) choices.ToArray( typeof( string ) );
		}
	}

	public static class Program
	{
		/// <summary>
		/// Drops a DockLayoutManager on the form as the toolbox does; the designer sets its defaults.
		/// </summary>
		public static DockLayoutManager DropManager( IDesignerHost host )
		{
			return ( DockLayoutManager ) new ToolboxItem( typeof( DockLayoutManager ) ).CreateComponents( host, new Hashtable() )[ 0 ];
		}

		public static GridContext Property( IDesignerHost host, IComponent component, string name )
		{
			return new GridContext( host, component, TypeDescriptor.GetProperties( component )[ name ] );
		}

		[STAThread]
		public static void Main()
		{
			DesignSurface surface = new DesignSurface();
			FormLoader loader = new FormLoader();
			surface.BeginLoad( loader );
			IDesignerHost host = ( IDesignerHost ) surface.GetService( typeof( IDesignerHost ) );

			DockLayoutManager manager = DropManager( host );
			Console.WriteLine( "Dock host after the drop: " + manager.DockHost.Site.Name );

			GridContext dockHost = Property( host, manager, "DockHost" );
			GridContext clientHost = Property( host, manager, "ClientHost" );
			Console.WriteLine( "DockHost choices: " + string.Join( ", ", dockHost.Choices() ) );
			Console.WriteLine( "ClientHost choices: " + string.Join( ", ", clientHost.Choices() ) );
			dockHost.PropertyDescriptor.SetValue( manager, host.Container.Components[ "panel1" ] );
			Console.WriteLine( "ClientHost choices with DockHost panel1: " + string.Join( ", ", clientHost.Choices() ) );
			clientHost.PropertyDescriptor.SetValue( manager, host.Container.Components[ "panel2" ] );

			foreach( DesignerVerb verb in host.GetDesigner( manager ).Verbs )
				Console.WriteLine( "Verb: " + verb.Text );

			try
			{
				new ToolboxItem( typeof( DockLayoutManager ) ).CreateComponents( host, new Hashtable() );
			}
			catch( ApplicationException e )
			{
				Console.WriteLine( "Second manager: " + e.Message );
			}

			loader.Flush();
			Console.WriteLine( loader.WrittenCode );
		}
	}
}
