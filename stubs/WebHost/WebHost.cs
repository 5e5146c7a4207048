// Stands in for xsp4, the ASP.NET web server: Debian's xsp4 4.2 stops at start on Mono 6.8 (the TLS
// types it names are gone from Mono.Security). This host serves one ASP.NET application from a folder
// on 127.0.0.1, one request at a time, through System.Web's own hosting; no TLS, no virtual hosts.
//
//   mono WebHost.exe --root FOLDER --port PORT
//
// The folder's bin/ must hold WebHost.exe too: the application's domain loads the host from there.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
	public class Program
	{
		public static void Main( string[] args )
		{
			string sRoot = ".";
			int nPort = 8080;
			for( int i = 0; i + 1 < args.Length; i += 2 )
			{
				if( args[ i ] == "--root" )
					sRoot = args[ i + 1 ];
				else if( args[ i ] == "--port" )
					nPort = int.Parse( args[ i + 1 ] );
			}
			sRoot = Path.GetFullPath( sRoot );
			// ASP.NET unloads the application's domain when its web.config or bin/ changes; the
			// application then starts again in a new one.
			while( true )
			{
				try
				{
					ApplicationServer server = (ApplicationServer)ApplicationHost.CreateApplicationHost( typeof( ApplicationServer ), "/", sRoot );
					server.Serve( nPort );
				}
				catch( AppDomainUnloadedException )
				{
				}
			}
		}
	}

	/// <summary>
	/// Lives in the application's domain and hands each request to the ASP.NET runtime.
	/// </summary>
	public class ApplicationServer : MarshalByRefObject
	{
		public void Serve( int nPort )
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add( "http://127.0.0.1:" + nPort + "/" );
			listener.Start();
			Console.WriteLine( "Serving " + HttpRuntime.AppDomainAppPath + " on http://127.0.0.1:" + nPort + "/" );
			bool bUnloading = false;
			AppDomain.CurrentDomain.DomainUnload += delegate { bUnloading = true; listener.Close(); };
			while( true )
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch( HttpListenerException )
				{
					if( bUnloading )
						return;
					throw;
				}
				HttpRuntime.ProcessRequest( new ListenerWorkerRequest( context ) );
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	/// <summary>
	/// A request of the listener as the ASP.NET runtime reads it and writes its response.
	/// </summary>
	internal class ListenerWorkerRequest : HttpWorkerRequest
	{
		private HttpListenerContext m_Context;
		private byte[] m_arrBody;

		public ListenerWorkerRequest( HttpListenerContext context )
		{
			m_Context = context;
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo( body );
			m_arrBody = body.ToArray();
		}

		public override string GetUriPath() { return m_Context.Request.Url.AbsolutePath; }
		public override string GetQueryString() { string s = m_Context.Request.Url.Query; return s.Length > 0 ? s.Substring( 1 ) : s; }
		public override string GetRawUrl() { return m_Context.Request.RawUrl; }
		public override string GetHttpVerbName() { return m_Context.Request.HttpMethod; }
		public override string GetHttpVersion() { return "HTTP/" + m_Context.Request.ProtocolVersion; }
		public override string GetRemoteAddress() { return m_Context.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetRemotePort() { return m_Context.Request.RemoteEndPoint.Port; }
		public override string GetLocalAddress() { return m_Context.Request.LocalEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return m_Context.Request.LocalEndPoint.Port; }
		public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
		public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
		public override string GetFilePath() { return GetUriPath(); }
		public override string GetFilePathTranslated() { return MapPath( GetUriPath() ); }
		public override string GetPathInfo() { return string.Empty; }

		public override string MapPath( string virtualPath )
		{
			string sRelative = virtualPath.Substring( GetAppPath().TrimEnd( '/' ).Length ).TrimStart( '/' );
			return Path.Combine( GetAppPathTranslated(), sRelative.Replace( '/', Path.DirectorySeparatorChar ) );
		}

		public override string GetKnownRequestHeader( int index )
		{
			return m_Context.Request.Headers[ GetKnownRequestHeaderName( index ) ];
		}

		public override string GetUnknownRequestHeader( string name )
		{
			return m_Context.Request.Headers[ name ];
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			NameValueCollection headers = m_Context.Request.Headers;
			string[][] result = new string[ headers.Count ][];
			for( int i = 0; i < headers.Count; i++ )
				result[ i ] = new string[] { headers.GetKey( i ), headers[ i ] };
			return result;
		}

		public override byte[] GetPreloadedEntityBody() { return m_arrBody; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }

		public override void SendStatus( int statusCode, string statusDescription )
		{
			m_Context.Response.StatusCode = statusCode;
			m_Context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader( int index, string value )
		{
			SendUnknownResponseHeader( GetKnownResponseHeaderName( index ), value );
		}

		public override void SendUnknownResponseHeader( string name, string value )
		{
			if( name == "Content-Length" || name == "Transfer-Encoding" )
				return;
			m_Context.Response.AddHeader( name, value );
		}

		public override void SendResponseFromMemory( byte[] data, int length )
		{
			m_Context.Response.OutputStream.Write( data, 0, length );
		}

		public override void SendResponseFromFile( string filename, long offset, long length )
		{
			using( FileStream file = File.OpenRead( filename ) )
			{
				file.Seek( offset, SeekOrigin.Begin );
				byte[] data = new byte[ length < 0 ? file.Length - offset : length ];
				int n = file.Read( data, 0, data.Length );
				SendResponseFromMemory( data, n );
			}
		}

		public override void SendResponseFromFile( IntPtr handle, long offset, long length )
		{
			throw new NotSupportedException();
		}

		public override void FlushResponse( bool finalFlush )
		{
			m_Context.Response.OutputStream.Flush();
		}

		public override void EndOfRequest()
		{
			m_Context.Response.Close();
		}
	}
}
