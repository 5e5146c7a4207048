using System;

namespace Xceed.Chart.Server
{
	public partial class GeneralSettings
	{
		/// <summary>
		/// Sets every setting but the root directory to its default: temporary files under
		/// /XceedTemp named Xceed_*, deleted after an hour, at most 1000 of them and 10240 KB in all;
		/// no event log warnings; in-process rendering, the renderer service being tried 3 times,
		/// 100 ms apart, at its default URL with no password.
		/// </summary>
		public void RestoreDefaults()
		{
			SetDefaultTempDirectory();
			m_bEnableAutoDelete = true;
			m_ExpireSpan = TimeSpan.FromHours( 1 );
			m_nMaxTempFilesCount = 1000;
			m_nMaxTempDirectorySize = 10240;
			m_sFileNamePrefix = c_sDefaultFileNamePrefix;
			m_bGenerateEventLogWarnings = false;
			m_bUseOutOfProcessRendering = false;
			m_nTimeoutBetweenRenderRequests = 100;
			m_nMaxRenderRequestAttempts = 3;
			m_sServiceManagerURL = c_sDefaultServiceManagerURL;
			m_sServiceManagerPassword = string.Empty;
		}
	}
}
