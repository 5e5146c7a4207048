/*
 * Runs a pool of separate chart renderer processes and routes render requests to them over .NET
 * remoting. ChartRendererServiceManager launches each ChartRendererProcess with
 * "ID;password;managerURL" arguments. GetConnectionToChartRenderer marks a free renderer busy and
 * returns its URL, and a monitor thread calls MonitorProcesses to replace dead, overused or stuck
 * renderers. Inside a renderer, ChartRendererManager serves Render calls through
 * ChartRendererManagerRC, then calls back through ChartRendererServiceManagerRC to free itself or
 * have itself terminated. Both RC classes reach their target through a static field set by a
 * constructor, so that object must exist before the first remote call; shared methods check the
 * password and lock the manager.
 */
namespace Xceed.Chart.Server.Service
{
   using System;
   using System.IO;
   using System.Xml;
   using System.Drawing;
   using System.Diagnostics;
   using System.Runtime.Remoting;
   using System.ComponentModel;
   using System.Collections;
   using System.Threading;
   using System.Runtime.Remoting.Channels;
   using System.Runtime.Remoting.Channels.Http;
   using System.Windows.Forms;
   using Xceed.Chart.Server;

   /// <summary>
   /// Reply to a connection request, serializable so it crosses the remoting boundary by value; on
   /// failure Valid is false, Error gives the reason and ConnectionURL is empty, and on success
   /// ConnectionURL names the chosen renderer.
   /// </summary>
   [Serializable]
   public class ChartRendererInfo
   {
      public ChartRendererInfo( bool bValid, string sError, string sConnectionURL )
      {
         m_bValid          = bValid;
         m_sConnectionURL  = sConnectionURL;
         m_sError          = sError;
      }

      public bool Valid
      {
         get
         {
            return(m_bValid);
         }
      }

      public string Error
      {
         get
         {
            return(m_sError);
         }
      }

      public string ConnectionURL
      {
         get
         {
            return(m_sConnectionURL);
         }
      }

      private bool m_bValid;
      private string m_sError;
      private string m_sConnectionURL;
   }

   /// <summary>
   /// This class manages the remoting calls to the Chart Server replacing
   /// an actual ASP.NET process
   /// </summary>
   [EditorBrowsable(EditorBrowsableState.Never)]
   public class ChartRendererManager : System.MarshalByRefObject
   {
      /// <summary>
      /// One ChartServerControl is created here and reused for every render, so state loaded by one
      /// request stays until the next request's state replaces it. The static field is what
      /// ChartRendererManagerRC picks up, and nID with sPassword identify this renderer in the
      /// callbacks Render makes.
      /// </summary>
      public ChartRendererManager( int nID, string sPassword, string sServiceManagerURL )
      {
         m_ChartControl       = new ChartServerControl( this.GetType( ) );
         m_ChartRendererManager     = this;

         m_nID                      = nID;
         m_sPassword                = sPassword;
         m_sServiceManagerURL       = sServiceManagerURL;
      }

      /// <summary>
      /// The HTTP channel is registered only long enough to create the proxy to the service
      /// manager; Render depends on m_ServiceManager, so this must run before the first Render.
      /// </summary>
      public void ConnectToServiceManager( )
      {
         lock( this )
         {
            m_HttpChannel        = new HttpChannel( );
            ChannelServices.RegisterChannel( m_HttpChannel );
            m_ServiceManager   = (ChartRendererServiceManagerRC)Activator.GetObject( typeof( ChartRendererServiceManagerRC ), 
                                                                                     m_sServiceManagerURL );
            ChannelServices.UnregisterChannel( m_HttpChannel );
         }
      }

      /// <summary>
      /// A wrong password returns Valid false without touching the chart. Any failure in the inner
      /// block records the error and asks the service manager to terminate this renderer. If that
      /// handling itself throws, the process kills itself, so the caller gets no result.
      /// </summary>
      public ChartRenderResult Render( string sPassword, byte[] arrRenderRequest )
      {
         lock( this )
         {
            ChartRenderResult xResult              = new ChartRenderResult( );
            if( sPassword != m_sPassword )
            {
               xResult.Valid  = false;
               xResult.Error  = "Invalid password.";
               return(xResult);
            }

            try
            {
               try
               {
                     ChartRenderRequest renderReqest    = (ChartRenderRequest)BinarySerializer.Deserialize( arrRenderRequest );

                     // The request's serialized chart state replaces the control's state, and
                     // Refresh brings the chart up to date with it before the output is produced.
                     MemoryStream mStream    = new MemoryStream( renderReqest.ChartState );
                     m_ChartControl.State.LoadFromStream( mStream );
                     m_ChartControl.m_Chart.Refresh();

                     // The temp directory is overwritten on every request, because one control
                     // serves requests that may name different directories.
                     m_ChartControl.ServerConfiguration.GeneralSettings.TempDirectory = renderReqest.VirtualTempDirectory;

                     // EmbedInHtmlRemote receives the request and result by reference and writes
                     // the rendered output into xResult.
                     renderReqest.Response.EmbedInHtmlRemote( m_ChartControl, ref renderReqest, ref xResult );
                     // Clearing the busy flag here lets GetBestChartRenderer hand this renderer
                     // out again; Valid is set only after this call succeeds.
                     m_ServiceManager.FreeConnectionToChartRenderer( m_sPassword, m_nID );
                     xResult.Valid   = true;
               }
               catch( Exception ex )
               {
                  xResult.SetError( ex );
                  // Termination kills this process and, while the service runs, starts a
                  // replacement with a new ID.
                  m_ServiceManager.TerminateChartRenderer( m_sPassword, m_nID );
               } // catch
            }
            catch(Exception x)
            {
               xResult.SetError(x);
               Process.GetCurrentProcess().Kill();
            }
            return(xResult);
         }
      }

      private ChartServerControl m_ChartControl;
      private int m_nID;
      private string m_sServiceManagerURL;
      private ChartRendererServiceManagerRC m_ServiceManager;
      private HttpChannel m_HttpChannel;
      private string m_sPassword;
      public static ChartRendererManager m_ChartRendererManager;
   }

   /// <summary>
   /// This class is the marshal by value MarshalByRefObject
   /// that will be passed back to the calling application, to offer them a
   /// connection to this chart manager
   /// </summary>

   public class ChartRendererManagerRC : System.MarshalByRefObject
   {
      /// <summary>
      /// The manager reference is copied at construction; if no ChartRendererManager has been
      /// constructed in this process yet, it is null and Render throws NullReferenceException.
      /// </summary>
      public ChartRendererManagerRC( )
      {
         m_ChartRendererManager = ChartRendererManager.m_ChartRendererManager;
      }

      public ChartRenderResult Render( string sPassword, byte[] arrRenderRequest )
      {
         return(m_ChartRendererManager.Render( sPassword, arrRenderRequest ));
      }

      ChartRendererManager m_ChartRendererManager;
   }

   /// <summary>
   /// This class is used to manage each physical process instance of the Chart Server
   /// To use it, an instance of the Chart Server component must first be started
   /// then you can use the remoting interface to rendering the chart
   /// </summary>

   [EditorBrowsableAttribute( EditorBrowsableState.Never )]
   public class ChartRendererProcess
   {
      /// <summary>
      /// Wraps one renderer OS process. Its ID is both its key in the manager's list and the port
      /// in its connection URL. The busy flag, render count, last size and start time are written
      /// by ChartRendererServiceManager and read when it chooses or retires renderers.
      /// </summary>
      public ChartRendererProcess( int nID, ChartRendererServiceManager manager )
      {
         m_nID       = nID;
         m_nRenderCount    = 0;
         m_Manager   = manager;
      }

      public int ID
      {
         get
         {
            return(m_nID);
         }
      }

      /// <summary>
      /// Set by GetConnectionToChartRenderer and cleared by FreeConnectionToChartRenderer; while
      /// true, GetBestChartRenderer skips this renderer.
      /// </summary>
      public bool IsBusy
      {
         get
         {
            return(m_bIsBusy);
         }
         set
         {
            m_bIsBusy   = value;
         }
      }

      /// <summary>
      /// GetBestChartRenderer prefers a free renderer whose last size equals the requested size.
      /// </summary>
      public System.Drawing.Size LastProcessedSize
      {
         get
         {
            return(m_LastProcessedSize);
         }
         set
         {
            m_LastProcessedSize  = value;
         }
      }

      /// <summary>
      /// Incremented once per connection handed out; MonitorProcesses compares it with
      /// MaxRenderCount.
      /// </summary>
      public int RenderCount
      {
         get
         {
            return(m_nRenderCount);
         }
         set
         {
            m_nRenderCount = value;
         }
      }

      /// <summary>
      /// Used only while IsBusy is true, to detect a render running longer than MaxRenderTime.
      /// </summary>
      public DateTime LastStartRenderTime
      {
         get
         {
            return(m_LastStartRenderTime);
         }
         set
         {
            m_LastStartRenderTime   = value;
         }
      }

      /// <summary>
      /// The arguments are joined with semicolons: ID 5000, password "p" and URL U give "5000;p;U".
      /// </summary>
      public void Start( string sAppPath, string sPassword, string sServerConnectionURL )
      {
         m_Process   = Process.Start( sAppPath, m_nID.ToString( ) + ";" + sPassword + ";" + sServerConnectionURL );
      }

      /// <summary>
      /// False before Start and after OnKillThread has cleared m_Process, as well as once the OS
      /// process exits.
      /// </summary>
      public bool IsAlive( )
      {
         if( null == m_Process )
            return(false);

         return !(m_Process.HasExited);
      }

      /// <summary>
      /// Requires a started process; m_Process is null before Start or after a kill and then this
      /// throws NullReferenceException.
      /// </summary>
      public int GetProcessID( )
      {
         return(m_Process.Id);
      }

      /// <summary>
      /// Refresh discards the cached process counters so the sum is current; the result is in
      /// bytes, the same unit ParseConfigNode gives MaxMemUsage.
      /// </summary>
      public int GetMemoryUsage( )
      {
         m_Process.Refresh( );
         return(m_Process.NonpagedSystemMemorySize + m_Process.PagedMemorySize + m_Process.PagedSystemMemorySize + m_Process.PrivateMemorySize);
      }

      /// <summary>
      /// Returns immediately and leaves the shutdown to a new thread, so a caller holding the
      /// manager lock does not wait out the timeout.
      /// </summary>
      public void Kill( int nTimeOut )
      {
         if( false == IsAlive( ) )
            return;

         m_nKillTimeout = nTimeOut;
         ThreadStart aStarter    = new ThreadStart( OnKillThread );
         Thread      aThread     = new Thread( aStarter );
         aThread.Start( );
      }

      public string GetConnectionURL( )
      {
         return("http://localhost:" + m_nID.ToString( ) + "/ChartRendererManagerRC");
      }

      /// <summary>
      /// With a nonzero timeout the process is first asked to close its main window and given that
      /// many milliseconds; a zero timeout goes straight to Kill. Exceptions are ignored and
      /// m_Process is cleared either way, so IsAlive reports false afterwards. The lock makes two
      /// kill threads for one object run one after the other.
      /// </summary>
      protected void OnKillThread( )
      {
         lock(this)
         {
            try
            {
               if( 0 != m_nKillTimeout )
               {
                  m_Process.CloseMainWindow( );
                  Thread.Sleep( m_nKillTimeout );
               }

               if( true == IsAlive( ) )
                  m_Process.Kill( );
            }
            catch( Exception )
            {
            }

            m_Process   = null;
         }
      }

      protected bool m_bIsBusy;
      protected int m_nID;
      protected int m_nKillTimeout;
      protected Process m_Process;
      protected Size              m_LastProcessedSize;
      protected int m_nRenderCount;
      protected DateTime m_LastStartRenderTime;
      protected ChartRendererServiceManager m_Manager;
   }

   /// <summary>
   /// This request is sent to the ChartRendererServiceManager to request a
   /// ChartRendererProcess instance to which the remoting connection can be established
   /// </summary>
   [Serializable]
   [EditorBrowsableAttribute( EditorBrowsableState.Never )]
   public class ChartRendererRequest
   {
      /// <summary>
      /// Leaves Size at its default of zero width and height.
      /// </summary>
      public ChartRendererRequest( )
      {
      }

      /// <summary>
      /// The size lets the manager prefer a renderer that last drew a chart of the same size.
      /// </summary>
      public ChartRendererRequest( System.Drawing.Size szSize )
      {
         m_Size   = szSize;
      }

      public System.Drawing.Size Size
      {
         get
         {
            return(m_Size);
         }
      }

      protected System.Drawing.Size              m_Size;
   }

   /// <summary>
   /// This class manages the lifetime of instances of physical processes that render the dchart
   /// when asked for
   /// </summary>
   [EditorBrowsableAttribute( EditorBrowsableState.Never )]
   public partial class ChartRendererServiceManager : System.IDisposable
   {
      /// <summary>
      /// The renderer executable is looked up beside this assembly, and the static field published
      /// here is what ChartRendererServiceManagerRC uses. InitFromXML is a separate call and must
      /// run before Start for configured values to take effect.
      /// </summary>
      public ChartRendererServiceManager( )
      {
         m_bServiceRunning    = false;
         m_arrChartRenderers  = new ArrayList( );
         m_sPathToRenderer     = Path.Combine( GetAppPath(), "Xceed.Chart.Renderer.exe" );

         InitDefaults( );

         m_ChartServerServiceManager   = this;
      }

      /// <summary>
      /// The finalizer calls Dispose, so renderers are stopped even if Dispose is never called
      /// explicitly.
      /// </summary>
      ~ChartRendererServiceManager( )
      {
         Dispose( );
      }

      /// <summary>
      /// Calling this again is harmless, because Stop returns when the service is not running.
      /// </summary>
      public void Dispose( )
      {
         Stop( );
      }

      /// <summary>
      /// Returns the internal list itself, not a copy; the manager's methods change it under the
      /// lock.
      /// </summary>
      public ArrayList ChartRenderers
      {
         get
         {
            return(m_arrChartRenderers);
         }
      }

      public string MachineName
      {
         get
         {
            return(m_sMachineName);
         }
      }

      public string Password
      {
         get
         {
            return(m_sPassword);
         }
      }

      public int Port
      {
         get
         {
            return(m_nPort);
         }
      }

      public int RendererStartPort
      {
         get
         {
            return(m_nRendererStartPort);
         }
      }

      public bool EnableMaxRenderCount
      {
         get
         {
            return(m_bEnableMaxRenderCount);
         }
      }

      public int MaxRenderCount
      {
         get
         {
            return(m_nMaxRenderCount);
         }
      }

      public bool EnableMaxMemUsage
      {
         get
         {
            return(m_bEnableMaxMemUsage);
         }
      }

      public int MaxMemUsage
      {
         get
         {
            return(m_nMaxMemUsage);
         }
      }

      public bool EnableMaxRenderTime
      {
         get
         {
            return(m_bEnableMaxRenderTime);
         }
      }

      public TimeSpan MaxRenderTime
      {
         get
         {
            return(m_MaxRenderTime);
         }
      }

      public int MonitorTimeSpan
      {
         get
         {
            return(m_nMonitorTimeSpan);
         }
      }

      /// <summary>
      /// Defaults are applied first, so any attribute missing from the file keeps its default. Any
      /// failure, such as a missing file or an unparsable number, is swallowed, and attributes
      /// parsed before the failure remain. Only top-level nodes are parsed, so settings belong on a
      /// root element named configuration, such as configuration password="p"
      /// renderprocesscount="4".
      /// </summary>
      public void InitFromXML( )
      {
         lock( this )
         {
            InitDefaults( );
            try
            {
               string sPath = Path.Combine( GetAppPath(), "Xceed.Chart.Renderer.Service.Config.xml" );
               XmlDocument xDoc = new XmlDocument();

               XmlTextReader reader=new XmlTextReader(sPath);
               reader.WhitespaceHandling=WhitespaceHandling.None;
               // With no resolver, the reader does not fetch external resources such as DTDs that
               // the file references.
               reader.XmlResolver = null;
               xDoc.Load(reader);

               foreach( XmlNode node in xDoc.ChildNodes )
               {
                  ParseConfigNode( node );
               }

               reader.Close();
            }
            catch( Exception )
            {
            }
         }
      }

      /// <summary>
      /// The running flag is cleared first, so MonitorProcesses and GetConnectionToChartRenderer
      /// stop acting at once. The monitor thread is aborted before the renderers are killed, so it
      /// cannot start replacements for them.
      /// </summary>
      public void Stop( )
      {
         lock( this )
         {
            if( false == m_bServiceRunning )
               return;
            m_bServiceRunning    = false;

            if( null != m_MonitorThread )
            {
               m_MonitorThread.Abort( );
               m_MonitorThread = null;
               m_ServiceManagerMonitor = null;
            }

            StopChartRenderers( m_nKillTimeout );
         } // lock
      }

      /// <summary>
      /// Renderers are created before the monitor thread starts, and the running flag is set only
      /// after both steps succeed. Start is called from inside this lock, which is fine because a
      /// thread may re-enter a lock it already holds.
      /// </summary>
      public void Start( )
      {
         lock( this )
         {
            if( true == m_bServiceRunning )
               return;

            try
            {
               CreateChartRenderers( m_nRenderProcessCount );

               m_ServiceManagerMonitor = new ChartRendererServiceManagerMonitor( this );
               ThreadStart aStarter    = new ThreadStart( m_ServiceManagerMonitor.StartMonitor );
               m_MonitorThread         = new Thread( aStarter );
               m_MonitorThread.Start( );

               m_bServiceRunning = true;
            } 
            catch( Exception )
            {
               Stop( );
            }
         } // lock
      }

      /// <summary>
      /// Renderers are checked in a fixed order: dead, too many renders, too much memory, then busy
      /// for too long; the first match retires the renderer. Removed entries are then topped up to
      /// the configured count. For example, with a count of 4 and two removed,
      /// CreateChartRenderers(2) runs. The memory and time checks run only for live processes.
      /// </summary>
      public void MonitorProcesses( )
      {
         lock( this )
         {
            bool bToRemove;

            if( false == m_bServiceRunning )
               return;

            for( int nIndexProcess = 0; nIndexProcess < m_arrChartRenderers.Count; nIndexProcess++ )
            {
               ChartRendererProcess process  = (ChartRendererProcess)m_arrChartRenderers[ nIndexProcess ];

               bToRemove = false;
               if( false == process.IsAlive( ) )
               {
                  bToRemove = true;
               }
               else if( true == m_bEnableMaxRenderCount && process.RenderCount > m_nMaxRenderCount )
               {
                  bToRemove = true;
               }
               else if( true == m_bEnableMaxMemUsage && process.GetMemoryUsage( ) > m_nMaxMemUsage )
               {
                  bToRemove = true;
               }
               else if( true == m_bEnableMaxRenderTime && process.IsBusy)
               {
                  // Elapsed time since the connection was handed out; a finished render clears
                  // IsBusy, so only a render still running can exceed the limit.
                  TimeSpan aSpan    = DateTime.Now - process.LastStartRenderTime;
                  if( aSpan > m_MaxRenderTime )
                  {
                     bToRemove = true;
                  }
               }

               if( true == bToRemove )
               {
                  process.Kill( m_nKillTimeout );
                  // Decrementing the index makes the next pass examine the entry that moved into
                  // this slot.
                  m_arrChartRenderers.RemoveAt( nIndexProcess );
                  nIndexProcess--;
               }
            }

            if( m_arrChartRenderers.Count < m_nRenderProcessCount )
            {
               CreateChartRenderers( m_nRenderProcessCount - m_arrChartRenderers.Count );
            }
         } // lock
      }

      /// <summary>
      /// A renderer calls this after a failed render. The renderer is killed and removed, and while
      /// the service runs a replacement starts immediately instead of waiting for the monitor.
      /// Because the old entry is removed first, GetFreeID may return the same ID for the
      /// replacement.
      /// </summary>
      public void TerminateChartRenderer( string sPassword, int nID )
      {
         lock( this )
         {
            if( sPassword != m_sPassword )
               return;

            for( int nIndexProcess = 0; nIndexProcess < m_arrChartRenderers.Count; nIndexProcess++ )
            {
               ChartRendererProcess process = (ChartRendererProcess)m_arrChartRenderers[ nIndexProcess ];
               if( process.ID == nID )
               {
                  process.Kill( m_nKillTimeout );
                  m_arrChartRenderers.RemoveAt( nIndexProcess );

                  if( false == m_bServiceRunning )
                     break;

                  process = new ChartRendererProcess( GetFreeID( ), this );
                  process.Start( m_sPathToRenderer, m_sPassword, GetConnectionURL( ) );
                  m_arrChartRenderers.Add( process );

                  break;
               }
            }
         } // lock
      }

      /// <summary>
      /// Only clears the busy flag; a wrong password or unknown ID is ignored without any error.
      /// </summary>
      public void FreeConnectionToChartRenderer( string sPassword, int nID )
      {
         lock( this )
         {
            if( sPassword != m_sPassword )
               return;

            for( int nIndexProcess = 0; nIndexProcess < m_arrChartRenderers.Count; nIndexProcess++ )
            {
               ChartRendererProcess process = (ChartRendererProcess)m_arrChartRenderers[ nIndexProcess ];
               if( process.ID == nID )
               {
                  process.IsBusy = false;
                  break;
               }
            } 
         } // lock
      }

      /// <summary>
      /// A wrong password or a stopped service returns an invalid reply before the request is
      /// deserialized. The chosen renderer is marked busy with its size, start time and count
      /// updated, so it is not handed out again until it frees itself. When every renderer is busy
      /// the reply is "No available renderer."
      /// </summary>
      public ChartRendererInfo GetConnectionToChartRenderer( string sPassword, byte[] arrChartRenderRequest )
      {
         lock( this )
         {
            if( sPassword != m_sPassword )
               return(new ChartRendererInfo( false, "Invalid password.", "" ));

            if( false == m_bServiceRunning )
               return(new ChartRendererInfo( false, "The Xceed Chart for ASP.NET Renderer Service is not started.", "" ) );

            ChartRendererRequest request = (ChartRendererRequest)BinarySerializer.Deserialize( arrChartRenderRequest );

            ChartRendererProcess process  = GetBestChartRenderer( request.Size );
            ChartRendererInfo    info     = null;
            if( null == process )
            {
               info  = new ChartRendererInfo( false, "No available renderer.", "" );
            }
            else
            {
               process.IsBusy             = true;
               process.LastProcessedSize  = request.Size;
               process.LastStartRenderTime = DateTime.Now;
               process.RenderCount        = process.RenderCount + 1;

               info                       = new ChartRendererInfo( true, "", process.GetConnectionURL( ) );
            }
            return(info);
         } // lock
      }

      /// <summary>
      /// A wrong password returns an empty document's XML, serialized the same way as a normal
      /// reply. Otherwise each live renderer becomes one ChartRenderer element with ProcessID,
      /// State, URL and Memory attributes, and the State values end with a space.
      /// </summary>
      public byte[] GetServiceState( string sPassword )
      {
         lock( this )
         {
            XmlDocument aDoc   = new XmlDocument( );

            if( sPassword != m_sPassword )
               return(BinarySerializer.Serialize( aDoc.OuterXml ) );

            XmlNode aRootNode  = aDoc.CreateElement( "ServiceState" );
            aDoc.AppendChild( aRootNode );

            foreach( ChartRendererProcess process in m_arrChartRenderers )
            {
               if( true == process.IsAlive( ) )
               {
                  XmlNode  aNode    = aDoc.CreateElement( "ChartRenderer" );
                  aRootNode.AppendChild( aNode );

                  XmlAttribute aAttr   = aDoc.CreateAttribute( "ProcessID" );
                  aAttr.Value          = process.GetProcessID( ).ToString( );
                  aNode.Attributes.Append( aAttr );

                  aAttr                = aDoc.CreateAttribute( "State" );
                  aAttr.Value          = process.IsBusy ? "Busy " : "Free ";
                  aNode.Attributes.Append( aAttr );

                  aAttr                = aDoc.CreateAttribute( "URL" );
                  aAttr.Value          = process.GetConnectionURL( );
                  aNode.Attributes.Append( aAttr );

                  aAttr                = aDoc.CreateAttribute( "Memory" );
                  aAttr.Value          = process.GetMemoryUsage( ).ToString( );
                  aNode.Attributes.Append( aAttr );
               }
            }

            return(BinarySerializer.Serialize( aDoc.OuterXml ));
         } // lock
      }

      /// <summary>
      /// Takes no lock itself and relies on Start or MonitorProcesses holding one. Each new process
      /// is added before the next loop pass, so GetFreeID gives every process created here a
      /// distinct ID.
      /// </summary>
      public void CreateChartRenderers( int nCount )
      {
         for( int nIndexProcess = 0; nIndexProcess < nCount; nIndexProcess++ )
         {
            ChartRendererProcess process  = new ChartRendererProcess( GetFreeID( ), this );
            process.Start( m_sPathToRenderer, m_sPassword, GetConnectionURL( ) );
            m_arrChartRenderers.Add( process );
         }
      }

      /// <summary>
      /// Kill returns before the processes have exited, so the list is cleared while renderers may
      /// still be shutting down on their kill threads.
      /// </summary>
      protected void StopChartRenderers( int nKillTimeout )
      {
         for( int nIndexProcess = 0; nIndexProcess < m_arrChartRenderers.Count; nIndexProcess++ )
         {
            ChartRendererProcess process = (ChartRendererProcess)m_arrChartRenderers[ nIndexProcess ];
            process.Kill( nKillTimeout );
         }
         m_arrChartRenderers.Clear( );
      }

      /// <summary>
      /// The first free renderer whose last size matches is returned at once; otherwise the last
      /// free one seen is returned, or null if all are busy. For example, with A busy, B free at
      /// 400x300 and C free at 200x100, a 200x100 request returns C, and a 640x480 request also
      /// returns C.
      /// </summary>
      protected ChartRendererProcess GetBestChartRenderer( System.Drawing.Size szSize )
      {
         ChartRendererProcess aFreeProcess   = null;

         for( int nIndexProcess = 0; nIndexProcess < m_arrChartRenderers.Count; nIndexProcess++ )
         {
            ChartRendererProcess process = (ChartRendererProcess)m_arrChartRenderers[ nIndexProcess ];
            if( false == process.IsBusy )
            {
               if( process.LastProcessedSize == szSize )
                  return(process);

               aFreeProcess   = process;
            }
         }

         return(aFreeProcess);
      }

      public string GetConnectionURL( )
      {
         return("http://" + m_sMachineName + ":" + m_nPort.ToString( ) + "/ChartRendererServiceManagerRC");
      }

      /// <summary>
      /// Attribute names are compared case-insensitively and unknown ones are ignored. A value that
      /// fails to parse throws out of this method, and InitFromXML swallows it, so the remaining
      /// attributes are skipped.
      /// </summary>
      protected void ParseConfigNode( XmlNode node )
      {
         if( node.Name.ToLower() != "configuration" )
            return;

         foreach( XmlAttribute attrib in node.Attributes )
         {
            switch( attrib.Name.ToLower() )
            {
               case "machinename":
                  m_sMachineName   = attrib.Value;
                  break;
               
               case "password":
                  m_sPassword  = attrib.Value;
                  break;

               case "servicemanagerport":
                  m_nPort = Int32.Parse( attrib.Value );
                  break;

               case "rendererstartport":
                  m_nRendererStartPort = Int32.Parse( attrib.Value );
                  break;

               case "renderprocesscount":
                  m_nRenderProcessCount   = Int32.Parse( attrib.Value );
                  break;

               case "killtimeout":
                  m_nKillTimeout = Int32.Parse( attrib.Value );
                  break;

               case "enablemaxrendercount":
                  m_bEnableMaxRenderCount = bool.Parse( attrib.Value );
                  break;

               case "maxrendercount":
                  m_nMaxRenderCount = Int32.Parse( attrib.Value );
                  break;

               case "enablemaxmemusage":
                  m_bEnableMaxMemUsage = bool.Parse( attrib.Value );
                  break;

               case "maxmemusage":
                  // Scales kilobytes to bytes to match GetMemoryUsage: 51200 becomes 52428800.
                  // Settings above 2097151 go past the int range after scaling and, in an
                  // unchecked context, wrap around.
                  m_nMaxMemUsage = Int32.Parse( attrib.Value ) * 1024;
                  break;

               case "enablemaxrendertime":
                  m_bEnableMaxRenderTime   = bool.Parse( attrib.Value );
                  break;

               case "maxrendertime":
                  // Uses TimeSpan text format, for example "00:00:30" for thirty seconds.
                  m_MaxRenderTime   = TimeSpan.Parse( attrib.Value );
                  break;

               case "monitortimespan":
                  m_nMonitorTimeSpan = Int32.Parse( attrib.Value );
                  break;
            }
         }
      }

      /// <summary>
      /// Counts up from RendererStartPort and restarts the scan after every collision, returning
      /// the first value no renderer holds. With IDs 5000, 5001 and 5003 in use and a start of
      /// 5000, the result is 5002.
      /// </summary>
      protected int GetFreeID( )
      {
         bool bFound = true;
         int nNextTest  = m_nRendererStartPort;

         while( bFound )
         {
            bFound   = false;
            for( int nIndexProcess = 0; nIndexProcess < m_arrChartRenderers.Count; nIndexProcess++ )
            {
               ChartRendererProcess process = (ChartRendererProcess)m_arrChartRenderers[ nIndexProcess ];
               if( process.ID == nNextTest )
               {
                  bFound   = true;
                  nNextTest++;
                  break;
               }
            }
         }

         return(nNextTest);
      }

      // The folder this assembly ships in beside the service: under mono-service the executable is
      // mono-service itself.
      private static string GetAppPath()
      {
         return Path.GetDirectoryName( typeof( ChartRendererServiceManager ).Assembly.Location );
      }

      protected ArrayList m_arrChartRenderers;
      protected string m_sPathToRenderer;
      protected bool m_bServiceRunning;
      protected string m_sMachineName;
      protected string m_sPassword;
      protected int m_nPort;
      protected int m_nRendererStartPort;
      /// <summary>
      /// Milliseconds passed to ChartRendererProcess.Kill.
      /// </summary>
      protected int m_nKillTimeout;
      protected int m_nRenderProcessCount;
      protected bool m_bEnableMaxRenderCount;
      protected int m_nMaxRenderCount;
      protected bool m_bEnableMaxMemUsage;
      /// <summary>
      /// Bytes, after ParseConfigNode's scaling.
      /// </summary>
      protected int m_nMaxMemUsage;
      protected bool m_bEnableMaxRenderTime;
      protected TimeSpan m_MaxRenderTime;
      /// <summary>
      /// Milliseconds the monitor thread sleeps between passes.
      /// </summary>
      protected int m_nMonitorTimeSpan;
      protected ChartRendererServiceManagerMonitor m_ServiceManagerMonitor;
      protected Thread m_MonitorThread;
      /// <summary>
      /// Read by every new ChartRendererServiceManagerRC.
      /// </summary>
      public static ChartRendererServiceManager m_ChartServerServiceManager;
   }

   /// <summary>
   /// Body of the monitor thread; it loops until Stop aborts the thread. Exceptions from a pass are
   /// swallowed so one failure does not end monitoring, and MonitorTimeSpan is re-read before every
   /// sleep.
   /// </summary>
   [EditorBrowsableAttribute( EditorBrowsableState.Never )]
   public class ChartRendererServiceManagerMonitor
   {
      public ChartRendererServiceManagerMonitor( ChartRendererServiceManager manager )
      {
         m_Manager   = manager;
      }

      public void StartMonitor( )
      {
         while( true )
         {
            try
            {
               m_Manager.MonitorProcesses( );
            }
            catch( Exception )
            {
            }

            Thread.Sleep( m_Manager.MonitorTimeSpan );
         }
      }

      protected ChartRendererServiceManager m_Manager;
   }

   /// <summary>
   /// This class is the marshal by value MarshalByRefObject
   /// that will be passed back to the calling application, to offer them a
   /// connection to the ChartRendererServiceManager
   /// </summary>

   public class ChartRendererServiceManagerRC : System.MarshalByRefObject
   {
      public ChartRendererServiceManagerRC( )
      {
         // Copies the static reference at construction, so a ChartRendererServiceManager must
         // already exist in this process.
         m_ServiceManager  = ChartRendererServiceManager.m_ChartServerServiceManager;
      }

      public void TerminateChartRenderer( string sPassword, int nID )
      {
         m_ServiceManager.TerminateChartRenderer( sPassword, nID );
      }

      public void FreeConnectionToChartRenderer( string sPassword, int nID )
      {
         m_ServiceManager.FreeConnectionToChartRenderer( sPassword, nID );
      }

      public ChartRendererInfo GetConnectionToChartRenderer( string sPassword, byte[] arrChartRenderRequest )
      {
         return(m_ServiceManager.GetConnectionToChartRenderer( sPassword, arrChartRenderRequest ));
      }

      public byte[] GetServiceState( string sPassword )
      {
         return(m_ServiceManager.GetServiceState( sPassword ));
      }

      protected ChartRendererServiceManager m_ServiceManager;
   }

   /// <summary>
   /// This class must be serializable. It is used to send information to the 
   /// ChartRendererServiceManager.
   /// </summary>
   
   [Serializable]
   public class ChartRenderRequest
   {
      /// <summary>
      /// Serialized by the caller into the byte array that Render deserializes; ChartState is
      /// loaded into the chart control and VirtualTempDirectory becomes its temp directory.
      /// </summary>
      public ChartRenderRequest( Response response, System.Drawing.Size szChartSize, byte[] arrChartState, string sVirtualTempDirectory, string sPhysicalTempDirectory, Xceed.Chart.GraphicsCore.ChartElement subscribedEvents, string sPostbackEventTemplate )
      {
         m_Response                       = response;
         m_szChartSize                    = szChartSize;
         m_arrChartState                  = arrChartState;
         m_sVirtualTempDirectory          = sVirtualTempDirectory;
         m_sPhysicalTempDirectory         = sPhysicalTempDirectory;
         m_SubscribedEvents               = subscribedEvents;
         m_sPostbackEventTemplate         = sPostbackEventTemplate;
      }

      public System.Drawing.Size ChartSize
      {
         get
         {
            return(m_szChartSize);
         }
      }

      public byte[] ChartState
      {
         get
         {
            return(m_arrChartState);
         }
      }

      public Response Response
      {
         get
         {
            return(m_Response);
         }
      }

      public string VirtualTempDirectory
      {
         get
         {
            return(m_sVirtualTempDirectory);
         }
      }

      public string PhysicalTempDirectory
      {
         get
         {
            return(m_sPhysicalTempDirectory);
         }
      }

      public Xceed.Chart.GraphicsCore.ChartElement SubscribedEvents
      {
         get
         {
            return(m_SubscribedEvents);
         }
      }

      public string PostbackEventTemplate
      {
         get
         {
            return(m_sPostbackEventTemplate);
         }
      }

      protected Response   m_Response;
      protected System.Drawing.Size       m_szChartSize;
      protected byte[]     m_arrChartState;
      protected string     m_sVirtualTempDirectory;
      protected string     m_sPhysicalTempDirectory;
      protected Xceed.Chart.GraphicsCore.ChartElement m_SubscribedEvents;
      protected string     m_sPostbackEventTemplate;
   }

   /// <summary>
   /// This class must be serializable. It is used to send information to the 
   /// caller application.
   /// </summary>
   [Serializable]
   [EditorBrowsableAttribute( EditorBrowsableState.Never )]
   public class ChartRenderResult
   {
      /// <summary>
      /// Valid starts false and is set true only after a successful render.
      /// </summary>
      public ChartRenderResult( )
      {
      }

      public ChartRenderResult( string sFileID, string sImageMapID, string sHTMLContent, byte[] BitmapData )
      {
         m_sFileID      = sFileID;
         m_sImageMapID  = sImageMapID;
         m_sHTMLContent = sHTMLContent;
         m_BitmapData   = BitmapData;
      }

      public bool Valid
      {
         get
         {
            return(m_bValid);
         }
         set
         {
            m_bValid    = value;
         }
      }

      public string Error
      {
         get
         {
            return(m_sError);
         }
         set
         {
            m_sError    = value;
         }
      }

      public byte[] BitmapData
      {
         get
         {
            return(m_BitmapData);
         }
         set
         {
            m_BitmapData   = value;
         }
      }

      /// <summary>
      /// Records message and stack trace but leaves Valid unchanged.
      /// </summary>
      public void SetError( Exception ex )
      {
         m_sError    = "Xceed Chart for ASP.NET Renderer encountered the following error [" + ex.Message + "] Stack trace [" + ex.StackTrace + "]";
      }

      private bool m_bValid;
      private string m_sError;
      /// <summary>
      /// These three values are set only by the four-argument constructor or by direct writes,
      /// since they are public.
      /// </summary>
      public string m_sFileID;
      public string m_sImageMapID;
      public string m_sHTMLContent;
      private byte[] m_BitmapData;
   }
}
