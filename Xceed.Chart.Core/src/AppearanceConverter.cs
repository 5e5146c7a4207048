/*
 * Lets a property grid expand an Appearance into its browsable properties while hiding every
 * property in the "Data Series" category, such as FillEffects and LineProperties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AppearanceConverter : ExpandableObjectConverter
	{
		public AppearanceConverter()
		{
		}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return( true );
		}

		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context,
			Object value, Attribute[] attributes )
		{
			// Without both a context and a value, no property list is offered.
			if( ( context == null ) || ( value == null ) )
				return( null );

			object obj = value;
			PropertyDescriptorCollection descriptors,
				filteredDescriptors;
			int count;
			PropertyDescriptor nextDescriptor;

			descriptors = TypeDescriptor.GetProperties( obj,
				new Attribute[] { new BrowsableAttribute( true ) } );

			filteredDescriptors = new PropertyDescriptorCollection( null );

			for( count = 0; count < descriptors.Count; count++ )
			{
                try
                {
                    nextDescriptor = descriptors[count];

                    // CategoryAttribute compares by category name, so a new instance matches any
                    // property tagged "Data Series".
                    if ( ! nextDescriptor.Attributes.Contains( new CategoryAttribute( "Data Series" ) ) )
                        filteredDescriptors.Add( nextDescriptor );
                }
                catch ( Exception ex )
                {
                    // A descriptor whose attributes cannot be read is reported and left out, and
                    // the loop goes on with the rest.
                    MessageBox.Show( ex.Message );
                }
			}

			return( filteredDescriptors );
		}
	}
}
