/*
 * Supplies the design-time behavior of ChartServerControl. Four verbs open the chart editor, clear
 * the chart, show the image export dialog and run the data binding wizard, and each edit is then
 * reported as a change of StringHolderCollection. Notifications for properties that carry
 * BinarySerializationPropertyAttribute are redirected the same way. The preview is an img tag
 * pointing at a temp bitmap file; only the latest path is kept, and older files are deleted.
 */
using System;
using System.Web.UI;
using System.Web.UI.Design;
using System.Drawing;
using System.Web.UI.WebControls;
using Xceed.Chart.Core;
using System.ComponentModel.Design;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Xceed.Chart.Server
{
	public class ChartServerDesigner : System.Web.UI.Design.ControlDesigner, IDisposable
	{
		/// <summary>
		/// Null when no preview file is pending; it is set after each preview and cleared once that
		/// file is deleted.
		/// </summary>
		private string m_sLastFile;

		public ChartServerDesigner() : base()
		{
			m_sLastFile = null;
		}

		/// <summary>
		/// The finalizer deletes the last preview file in case Dispose is never called. It does
		/// not touch the component, which may already be finalized.
		/// </summary>
		~ChartServerDesigner()
		{
			// The exception is swallowed because an exception escaping a finalizer ends the
			// process.
			try
			{
				DeleteLastFile();
			}
			catch (Exception)
			{
			}
		}

		public void Dispose()
		{
			// No GC.SuppressFinalize follows, so the finalizer still runs later, but by then
			// DeleteLastFile has cleared the path and there is nothing left to delete.
			DisposeRenderSurface();
			DeleteLastFile();
			base.Dispose();
		}

		protected void DisposeRenderSurface()
		{
			ChartServerControl server = (ChartServerControl) this.Component;
			if (server != null && server.ChartControlScene != null)
				server.ChartControlScene.Dispose();
		}

		protected void InternalOnComponentChanged()
		{
			PropertyDescriptorCollection propColl = 
				TypeDescriptor.GetProperties(this.Component);
			
			// An old value of null and a new value of the current collection make the host see
			// that property as changed after an editor altered the chart.
			PropertyDescriptor prop = propColl.Find( "StringHolderCollection", false );

			ComponentChangedEventArgs newArgs = new ComponentChangedEventArgs(
				this.Component, prop, null,
				(object)((ChartServerControl) this.Component).StringHolderCollection );
			
			base.OnComponentChanged(this, newArgs);
		}
		
		protected void DeleteLastFile()
		{
			if ( m_sLastFile != null )
			{
				// The path is cleared only after File.Delete returns, so a failed delete throws
				// and leaves the path for the next attempt.
				File.Delete( m_sLastFile );
				FileInfo tmpDir = new FileInfo( m_sLastFile );
				m_sLastFile = null;
			}
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				System.ComponentModel.Design.DesignerVerb currentVerb;
				EventHandler eventHandler;
				DesignerVerbCollection collection = new DesignerVerbCollection();

				eventHandler = new EventHandler(OnShowChartEditor);
				currentVerb = new DesignerVerb("Chart Editor...", eventHandler);
				collection.Add(currentVerb);
				
				eventHandler = new EventHandler(OnClearVerb);
				currentVerb = new DesignerVerb("Clear Chart Control", eventHandler);
				collection.Add(currentVerb);

				eventHandler = new EventHandler(OnShowImageExportDialog);
				currentVerb = new DesignerVerb("Image Export Dialog...", eventHandler);
				collection.Add(currentVerb);

				eventHandler = new EventHandler(OnShowDBDialog);
				currentVerb = new DesignerVerb("DataBinding Wizard...", eventHandler);
				collection.Add(currentVerb);

				return collection;
			}
		}

		public void OnShowImageExportDialog(object sender, EventArgs e)
		{
			ChartServerControl server = (ChartServerControl)(this.Component);
			server.ImageExport.ShowDialog();
		}

		public void OnShowDBDialog(object sender, EventArgs e)
		{
			ChartServerControl server = (ChartServerControl)(this.Component);

			DataBindingWizardForm wizardForm = 
				new DataBindingWizardForm( server.m_Chart, 
					this.Component.Site
					);

			wizardForm.ShowDialog();

			wizardForm.Dispose();

			// The change is reported after the wizard closes, whatever its outcome, while the
			// editor verb reports only when ShowEditor returns true.
			InternalOnComponentChanged();
		}

		public void OnClearVerb(object sender, EventArgs e)
		{
			ChartServerControl server = (ChartServerControl)(this.Component);

			server.Clear();

			InternalOnComponentChanged();
		}

		public void OnShowChartEditor(object sender, EventArgs e)
		{
			ChartServerControl server = (ChartServerControl)(this.Component);

			if (server.ShowEditor() == true)
				InternalOnComponentChanged();
		}

		public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce)
		{
			// A notification without a property descriptor passes through untouched.
			if( ( ce.Member as PropertyDescriptor ) == null )
			{
				base.OnComponentChanged( sender, ce );
				return;
			};

			BindingFlags bindings = 
				BindingFlags.Public | 
				BindingFlags.Instance;

			Type t;
       
			t = typeof(ChartServerControl);

			PropertyInfo[] properties = t.GetProperties(bindings);
       
			bool isBinary = false;
			// Matches the changed member by name against the control's public instance properties,
			// looking for the attribute declared on the property itself; a match turns the
			// notification into a StringHolderCollection change.
			foreach(PropertyInfo pi in properties)
			{
				if ( ( pi.Name == ce.Member.Name ) &&
					( pi.GetCustomAttributes( typeof(BinarySerializationPropertyAttribute), false ).Length > 0 )
					)
				{
					isBinary = true;
					break;
				}
      
			}

			if (true == isBinary)
			{
				PropertyDescriptorCollection propColl = 
					TypeDescriptor.GetProperties(this.Component);
			
				PropertyDescriptor prop = propColl.Find( "StringHolderCollection", false );

				ComponentChangedEventArgs newArgs = new ComponentChangedEventArgs(
					ce.Component, prop, null,
					(object)((ChartServerControl) this.Component).StringHolderCollection );
			
				base.OnComponentChanged(sender, newArgs);
			
				return;
			}
			base.OnComponentChanged(sender, ce);
		}

		public override string GetDesignTimeHtml()
		{
			ChartServerControl chartServer = (ChartServerControl) this.Component;
			StringWriter strWriter = new StringWriter();
			HtmlTextWriter writer = new HtmlTextWriter(strWriter);
			Size szControlDimesions = chartServer.GetControlDimensions();

			chartServer.Style.Add("WIDTH", szControlDimesions.Width.ToString() + "px" );
			chartServer.Style.Add("HEIGHT", szControlDimesions.Height.ToString() + "px" );

			// The size goes into the style even when it is zero, but a bitmap is drawn only when
			// both sides are positive; otherwise the method returns an empty string.
			if ( szControlDimesions.Width > 0 && szControlDimesions.Height > 0 )
			{
				System.Web.UI.WebControls.Image imgControl = new System.Web.UI.WebControls.Image();

				// GetTempFileName creates an empty file in the user's temp folder, which
				// bitmap.Save then overwrites; its local path becomes the img URL.
				string sFileName = Path.GetTempFileName();

				// create a bitmap32 to render into
				Bitmap bitmap = new Bitmap( szControlDimesions.Width, szControlDimesions.Height,
					System.Drawing.Imaging.PixelFormat.Format32bppRgb	);

				chartServer.ChartControlScene.RenderToBitmapAndLeaveSurface( bitmap );

				bitmap.Save( sFileName );			
				bitmap.Dispose();

				imgControl.ImageUrl = sFileName;
			
				imgControl.RenderControl( writer );
		
				// The previous preview file is deleted and the new one is kept, since the returned
				// HTML still references it.
				DeleteLastFile();
				m_sLastFile = sFileName;
			}
			return strWriter.ToString();
		}
	}
}
