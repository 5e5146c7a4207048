using System;
using System.Windows.Forms;

namespace Xceed.Chart.Samples.Explorer
{
	/// <summary>
	/// A navigation tree entry that stands for one example: MainForm creates an instance of
	/// m_UserControlType when the node is selected.
	/// </summary>
	public class ExampleTreeNode : TreeNode
	{
		internal Type m_UserControlType;

		public ExampleTreeNode( string sText, Type userControlType ) : base( sText )
		{
			m_UserControlType = userControlType;

			// Image 2 of the tree's image list is the item image; 0 and 1 are the folder books.
			ImageIndex = 2;
			SelectedImageIndex = 2;
		}
	}
}
