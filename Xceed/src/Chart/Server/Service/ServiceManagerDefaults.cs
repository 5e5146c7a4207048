using System;

namespace Xceed.Chart.Server.Service
{
	public partial class ChartRendererServiceManager
	{
		/// <summary>
		/// The settings the configuration file does not set: the manager on localhost:8086 (the
		/// client's default URL) with no password, one renderer from port 8087, killed after 5 s; a
		/// renderer is replaced after 1000 renders, 200000 KB or 1 minute of rendering, once the
		/// configuration switches those limits on; the monitor looks every second.
		/// </summary>
		private void InitDefaults()
		{
			m_sMachineName = "localhost";
			m_sPassword = string.Empty;
			m_nPort = 8086;
			m_nRendererStartPort = 8087;
			m_nRenderProcessCount = 1;
			m_nKillTimeout = 5000;
			m_bEnableMaxRenderCount = false;
			m_nMaxRenderCount = 1000;
			m_bEnableMaxMemUsage = false;
			m_nMaxMemUsage = 200000 * 1024;
			m_bEnableMaxRenderTime = false;
			m_MaxRenderTime = TimeSpan.FromMinutes( 1 );
			m_nMonitorTimeSpan = 1000;
		}
	}
}
