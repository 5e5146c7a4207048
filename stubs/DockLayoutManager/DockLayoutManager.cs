// Stand-in, not the real component: the docking-window layout manager belongs to another product
// that is not here. It keeps only what the design-time assembly (Xceed.DockingWindows.Design) calls: the two hosts
// and Initialize, plus the attributes through which a forms designer finds its designer and code
// serializer by name. It docks nothing.
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

namespace Xceed.DockingWindows
{
	[Designer( "Xceed.DockingWindows.Design.DockLayoutManagerDesigner, Xceed.DockingWindows.Design" )]
	[DesignerSerializer( "Xceed.DockingWindows.Design.DockLayoutManagerSerializer, Xceed.DockingWindows.Design", typeof( CodeDomSerializer ) )]
	public class DockLayoutManager : Component
	{
		private Control m_dockHost;
		private Control m_clientHost;

		public Control DockHost
		{
			get { return m_dockHost; }
		}

		public Control ClientHost
		{
			get { return m_clientHost; }
		}

		public void Initialize( Control dockHost, Control clientHost )
		{
			m_dockHost = dockHost;
			m_clientHost = clientHost;
		}
	}
}
