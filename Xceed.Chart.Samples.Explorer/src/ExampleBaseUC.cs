using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart;

namespace Xceed.Chart.Samples.Explorer
{
	/// <summary>
	/// Summary description for ExampleBaseUC.
	/// </summary>
	public class ExampleBaseUC : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Both references start as null in the constructor and stay null until assigned from
		/// outside this class.
		/// </summary>
		internal MainForm m_Form;
		internal ChartControl m_ChartControl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ExampleBaseUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Form = null;
			m_ChartControl = null;
		}

		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ExampleBaseUC
			// 
			this.Name = "ExampleBaseUC";
		}
		#endregion

		private void SetRenderDevice( int nIndex )
		{
		}

		// Allow examples to disconnect from events before changing tabs or removing the ChartControl from this form...
		// The ChartControl has to be disactivated when a modal dialog pops up inside an example.
		internal virtual void DisconnectFromControlEvents()
		{
		}

		/// <summary>
		/// An empty string means the sample supplies no description of its own.
		/// </summary>
		internal virtual string GetDescription()
		{
			return "";
		}

		/// <summary>
		/// The base leaves the toolbar settings passed in untouched; a sample changes only the
		/// fields it needs.
		/// </summary>
		internal virtual void GetToolbarConfig( ToolbarConfig tbc )
		{
		}

		/// <summary>
		/// Samples that do not override this get the standard layout, so only samples with a
		/// different screen arrangement need to replace it.
		/// </summary>
		internal virtual ExampleLayout GetLayout()
		{
			return ExampleLayout.Standard;
		}
	}
}
