/*
 * Opens a modal dialog at design time that hosts the frame editor control. The current value goes
 * into the dialog; on Cancel the same value comes back, and otherwise the dialog's output object
 * is returned.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Standard
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ImageAndStandardFrameTypeEditor : System.Drawing.Design.UITypeEditor
	{
		public ImageAndStandardFrameTypeEditor()
		{
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{	
			ObjectForm form = new ObjectForm( true );

			form.SetUserControl( (UserControlBase)new ImageAndStandardFramePropertiesUC() );
			form.m_ObjectIn = inObj;
      
			DialogResult dialogResult = form.ShowDialog();
			form.Dispose();
      
			// Any result other than Cancel takes the dialog's output, which may be null when the
			// editor held no frame.
			if ( dialogResult == DialogResult.Cancel )
				return inObj;
			else
				return ( form.m_ObjectOut );
		}
	}
}
