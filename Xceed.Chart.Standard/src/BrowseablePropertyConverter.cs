/*
 * Type converter that makes an object expandable in a property grid and shows only its browsable
 * properties that are not marked EditorBrowsable Never. Each remaining property descriptor is
 * copied into a new collection. A descriptor that throws while its attributes are read is reported
 * in a message box and left out.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

namespace Xceed.Chart.Standard
{
  internal class BrowseablePropertyConverter : System.ComponentModel.ExpandableObjectConverter		
	{
    public BrowseablePropertyConverter()
		{
	  }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    
    public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)		
    {
      // Without a context or value no property list is offered.
      if (  context == null || value == null )
        return null;

  		object newPropObj = value;
            // Get the collection of properties
            PropertyDescriptorCollection oldProps = TypeDescriptor.GetProperties(newPropObj, new System.Attribute[] {new BrowsableAttribute(true)});

            // Create a new collection and copy the properties
            // in, but not the ones marked as never editor-browsable.
            PropertyDescriptorCollection newProps = new PropertyDescriptorCollection(null);

            for (int i = 0; i < oldProps.Count; i++)
            {
                try
                {
                    PropertyDescriptor pd = oldProps[i];
                    // Contains matches by attribute equality, so any property carrying
                    // EditorBrowsable(Never) is hidden even though it is Browsable.
                    if (!pd.Attributes.Contains(new EditorBrowsableAttribute(EditorBrowsableState.Never)))
                        newProps.Add(pd);
                }
                catch (System.Exception e)
                {
    	    		MessageBox.Show( e.Message );
                }
            }

            return newProps;
        }
	}
}
