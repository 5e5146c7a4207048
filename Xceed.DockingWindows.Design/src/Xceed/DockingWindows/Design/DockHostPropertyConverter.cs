/*
 * A reference converter for the designer's DockHost property. It lists Controls from the design
 * container, lets the chosen control expand in the grid, and refuses null so that DockHost cannot
 * be cleared from the drop-down.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.DockingWindows.Design
{
	internal class DockHostPropertyConverter : System.ComponentModel.ReferenceConverter
	{
		public DockHostPropertyConverter() : base( typeof( Control ) )
		{
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties( value, attributes ) ;
		}

		protected override bool IsValueAllowed( ITypeDescriptorContext context, object value )
		{
			bool b = base.IsValueAllowed( context, value ) ;
			if( !b )
				return false;

			if( value == null )
				return false;

			return b ;
		}

		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			ArrayList values = new ArrayList();

			// Null entries from the base list are dropped, so the exclusive drop-down has no empty
			// choice; IsValueAllowed rejects null as well.
			foreach( object o in base.GetStandardValues( context ) )
			{
				if( o != null )
					values.Add( o );
			}

			return new StandardValuesCollection( values ) ;
		}
	}
}
