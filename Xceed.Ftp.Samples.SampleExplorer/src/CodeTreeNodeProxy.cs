using Xceed.Ftp.Samples.SampleExplorer;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Xceed.Ftp.Samples.SampleExplorer {
	// ***********************
	//    CodeTreeNodeProxy
	// ***********************
	//    Represents the  
	//    serialization  
	//    protectedproxy  
	//    object for the 
	//    CodeTreeNode 
	//    object.
	// ***********************
	public class CodeTreeNodeProxy  
	{
		// ***********************
		//    Fields
		// ***********************
		
		// *** Stored Proprerties
		private CodeTreeNode m_treeNode = null;
		/// <summary>
		/// ChildNodes has no setter, so XmlSerializer adds deserialized children to this existing
		/// list; it must never be null.
		/// </summary>
		private ArrayList m_childs = new ArrayList();
		
		
		// ***********************
		//    Constructors
		// ***********************
		public CodeTreeNodeProxy() 
		{
			// Initializations.
			m_treeNode = new CodeTreeNode();
		}
		
		/// <summary>
		/// Wraps an existing node rather than copying it; every property below reads and writes
		/// that node directly.
		/// </summary>
		public CodeTreeNodeProxy(CodeTreeNode treeNode) 
		{
			m_treeNode = treeNode;
		}

		// ***********************
		//    Properties
		// ***********************
		
		// *** Stored Properties
		
		// Holds the displayable name of the node.
		public string Label 
		{
			get 
			{
				return m_treeNode.Text;
			}
			set 
			{
				m_treeNode.Text = value;
			}
		}
		
		// Holds a description for this node.
		public string Description 
		{
			get 
			{
				return m_treeNode.Description;
			}
			set
			{
				m_treeNode.Description = value;
			}
		}
		
		// Holds the sample's C# source code associated with this node.
		public string CodeCS
		{
			get 
			{
				return m_treeNode.CodeCS;
			}
			set
			{
				m_treeNode.CodeCS = value;
			}			
		}

		// Holds the sample's VB.NET source code associated with this node.
		public string CodeVB
		{
			get 
			{
				return m_treeNode.CodeVB;
			}
			set
			{
				m_treeNode.CodeVB = value;
			}			
		}
		
		// Holds the optional child nodes for this node.
		[XmlElement(typeof(CodeTreeNodeProxy))]
		public ArrayList ChildNodes
		{
			get 
			{
				return m_childs;
			}
		}
		
		// ***********************
		//    Accessors
		// ***********************

		// Holds a reference to the real CodeTreeNode object.
		[XmlIgnore()]
		public CodeTreeNode TreeNode
		{
			get
			{
				return m_treeNode;
			}
		}

		// Add the current node to the specified node collection. Also fill
		// its hidden headers collection
		public void AddToTreeView(TreeNodeCollection collection) 
		{
			// The node joins the tree before its children, so each child is added under a parent
			// already placed. BackupCode runs before any activation can happen and snapshots the
			// code as loaded, for RestoreCode; it throws on an activated node.
			collection.Add(this.TreeNode);

			// We need to create the hidden header for this node *now*
			this.TreeNode.BackupCode();

			// Look for this node's childs
			foreach (CodeTreeNodeProxy child in this.ChildNodes) 
			{
				child.AddToTreeView(this.TreeNode.Nodes);
			}
		}
	}
}
