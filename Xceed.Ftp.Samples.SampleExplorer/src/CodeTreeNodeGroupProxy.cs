using Xceed.Ftp.Samples.SampleExplorer;
using System.Collections;
using System.Xml.Serialization;

namespace Xceed.Ftp.Samples.SampleExplorer {
	// **********************
	//  CodeTreeNodeGroupProxy     
	// **********************
	//  Represents the serialization  
	//  protectedproxy object for a CodeTreeNodeCollection. 
	// **********************
	[XmlRoot("NodeGroup")]
	public class CodeTreeNodeGroupProxy 
	{
		// **********************
		//  Private Fields
		// **********************

		// *** Stored Properties
		private ArrayList m_childs = new ArrayList();
		
		// **********************
		//  Constructors
		// **********************

		public CodeTreeNodeGroupProxy() {}
		
		// **********************
		//  Public Properties
		// **********************
		
		// *** Stored Properties
	
		// Holds the primary nodes that represent the public samples to use with 
		// FTPro.
		[XmlElement(typeof(CodeTreeNodeProxy))]
		public ArrayList RootNodes
		{
			// There is no setter, so on deserialization XmlSerializer appends each
			// CodeTreeNodeProxy element under NodeGroup to this pre-created list; the field
			// initializer is required.
			get 
			{
				return m_childs;
			}
		}
	}
}
