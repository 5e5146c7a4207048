using System;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

using Xceed.Chart.Server.Service;

namespace Xceed.Chart.Renderer
{
	/// <summary>
	/// A worker the renderer service starts: it renders the charts sent to
	/// ChartRendererManagerRC on its port until the service kills it.
	/// </summary>
	public class ChartRenderer
	{
		// The argument is "<port>;<password>;<service URL>".
		static void Main( string[] args )
		{
			string[] arrParams = args[ 0 ].Split( ';' );
			int nID = Int32.Parse( arrParams[ 0 ] );

			ChartRendererManager manager = new ChartRendererManager( nID, arrParams[ 1 ], arrParams[ 2 ] );
			manager.ConnectToServiceManager();

			ChannelServices.RegisterChannel( new HttpChannel( nID ), false );
			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof( ChartRendererManagerRC ),
				"ChartRendererManagerRC",
				WellKnownObjectMode.Singleton );

			Thread.Sleep( Timeout.Infinite );
		}
	}
}
