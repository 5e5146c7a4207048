using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;

namespace Xceed.Chart
{
	/// <summary>
	/// The size of the bitmap a page is printed from, and the factor 2D objects are scaled by in
	/// it.
	/// </summary>
	public class PrintBitmapScaleInfo
	{
		public int BitmapWidth;
		public int BitmapHeight;
		public float Scale2DObjects;
	}

	/// <summary>
	/// Passed with PrintManager.PrepareDocument: the document about to be printed.
	/// </summary>
	public class PrintEventArgs : EventArgs
	{
		public PrintEventArgs( PrintDocument printDocument )
		{
			PrintDocument = printDocument;
		}

		public readonly PrintDocument PrintDocument;
	}

	/// <summary>
	/// Opens the print manager's dialog from the property browser.
	/// </summary>
	public class PrintManagerTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			PrintManager printManager = value as PrintManager;
			if( printManager != null )
				printManager.ShowDialog( );
			return value;
		}
	}
}
