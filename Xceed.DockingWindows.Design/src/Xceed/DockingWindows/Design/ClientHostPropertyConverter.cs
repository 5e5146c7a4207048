/*
 * A reference converter for the designer's ClientHost property. It offers Controls found in the
 * design container and lets the chosen one expand in the grid. IsValueAllowed accepts null,
 * meaning no client host; otherwise it accepts only controls nested somewhere inside the current
 * DockHost.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.DockingWindows.Design
{
	internal class ClientHostPropertyConverter : System.ComponentModel.ReferenceConverter
	{
		public ClientHostPropertyConverter() : base( typeof( Control ) )
		{
		}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			return TypeDescriptor.GetProperties( value, attributes ) ;
		}

		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
		{
			bool b = base.IsValueAllowed( context, value ) ;
			if( !b )
				return false ;

			if( value == null )
				return true ;

			if( context != null )
			{
				// context.Instance is the DockLayoutManager being edited. With no DockHost set,
				// every non-null control is refused.
				Control dockHost = ( Control ) DockLayoutManagerDesigner.DockHostProperty.GetValue( context.Instance ) ;
				if( dockHost == null )
					return false ;

				Control ctl = ( Control ) value ;
				return dockHost.Contains( ctl ) ;
			}

			return b ;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}
	}
}
