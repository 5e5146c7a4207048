/*
 * Declares RemoteRenderResult, a public class that has no members.
 */
using Xceed.Chart.Server.Service;

namespace Xceed.Chart.Server
{
	
	public class RemoteRenderResult
	{
	}
}
