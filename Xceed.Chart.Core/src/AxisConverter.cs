/*
 * Supplies the properties a property grid shows for an axis: it takes the browsable properties of
 * the context's instance and keeps only those carrying at least one of the requested attributes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisConverter : TypeConverter 
	{
		// contstructor
		public AxisConverter()
		{
			return;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(
			ITypeDescriptorContext context, 
			Object value, Attribute[] attributes)
		{
			// Without a context there is no instance to inspect, so no properties are returned.
			if (context == null)
				return null;

			// Properties come from context.Instance, not from the value argument.
			Object instance = context.Instance;
			PropertyDescriptorCollection basePds = TypeDescriptor.GetProperties(instance, 
				new Attribute[] { new BrowsableAttribute(true) });

			PropertyDescriptorCollection filteredPds = new PropertyDescriptorCollection(null);

			for (int i = 0; (i < basePds.Count); ++i)
			{
				try
				{
					PropertyDescriptor pd = basePds[i];    

					// An empty attributes array matches nothing, so the result is empty.
					bool bFind = false;
					foreach (Attribute attr in attributes)
					{
						if (pd.Attributes.Contains(attr))
						{
							bFind = true;
							break;
						}
					}
                    
					if (bFind)
					{
						filteredPds.Add(pd);
					}
				}
				catch (Exception ex)
				{
					// A failure on one property is shown in a message box, that property is left
					// out, and the loop goes on.
					MessageBox.Show(ex.Message);
				}
			} // for

			return filteredPds;
		} // GetProperties()
	} // class AxisConverter
}
