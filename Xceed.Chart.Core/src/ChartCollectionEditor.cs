using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// UI Editor for the ChartCollection (engine, base)
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	 internal class ChartCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ChartCollectionEditor() {}

        /// <summary>
        /// Returns the modal edit style.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Modal style makes the property grid show the ellipsis button that opens the full
			// collection dialog.
			return(UITypeEditorEditStyle.Modal);
		}
        /// <summary>
        /// Invoke the modal dialog
        /// </summary>
        /// <param name="context">target context</param>
        /// <param name="provider">service provider</param>
        /// <param name="inObj">object to edit</param>
        /// <returns>edited object</returns>
		public override object EditValue(
			ITypeDescriptorContext context,
			IServiceProvider provider,
			object inObj)
		{
			ChartCollectionForm 
                form = new ChartCollectionForm(true);
		
	
			// The dialog works from this input collection and produces a separate output
			// collection, which is returned only on OK.
			form.m_CollectionIn = (ChartCollection)inObj;

			if(form.ShowDialog() == DialogResult.Cancel) 
			{
				// edit cancelled, return unchanged value
				return(inObj);
			}

			// On OK the host receives the output collection in place of the input, so the property
			// setter on the owner runs with it.
			return form.m_CollectionOut;
		}
	}
}
