/*
 * An expandable converter whose string form is blank whenever a descriptor context is present, so
 * a property grid shows an empty value beside the expandable node. Standard values are reported as
 * supported and exclusive.
 */
using System.ComponentModel;
using System;
using System.Globalization;

namespace Xceed.DockingWindows.Design
{
	internal class BlankExpandableObjectConverter : System.ComponentModel.ExpandableObjectConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override Object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType )
		{
			// Without a context, conversion falls through to the base, so code that converts
			// outside a property grid still gets a text form.
			if( destinationType == typeof(string) && context != null )
				return string.Empty ;

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
