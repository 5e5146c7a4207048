/*
 * Provides an ASP.NET image control that wraps a chart model (m_Chart) and writes it into the
 * page, either in process or through a renderer service reached over HTTP remoting, with retries.
 * Chart state can survive postbacks: SaveViewState writes it to a temp file and keeps only the
 * file name in view state, and LoadViewState reads that file back. When a user clicks a rendered
 * chart element, the postback argument is decoded in RaisePostBackEvent and mapped by name to an
 * OnInvoke method, which raises the matching event with index parameters. After any render that
 * produces temporary files, the temp directory is pruned by age, then by file count and total
 * size. Construction checks the license, builds the chart, state and export objects, loads the
 * configuration, and hooks Load so data bindings are refreshed on each request.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Configuration;
using System.Drawing.Design;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Contexts;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Web;
using System.Data;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.Design.MobileControls;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Server.Service;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;


namespace Xceed.Chart.Server
{
	/// <summary>
	/// Children are not parsed as properties; they arrive through AddParsedSubObject, which
	/// collects StringHolder entries and loads them into the chart state.
	/// </summary>
	[ToolboxData( "<{0}:ChartServerControl runat=server></{0}:ChartServerControl>" )]
	[PersistChildren( false )]
    [ParseChildren( false, "StringHolderCollection" )]
	[DesignerAttribute( "Xceed.Chart.Server.ChartServerDesigner, Xceed.Chart.Server" )]
	[DesignerSerializer( typeof( ChartServerControlSerializer ), typeof( CodeDomSerializer ) )]
	[ControlBuilder( typeof( ChartServerControlBuilder ) )]
	[ToolboxBitmap( typeof( ChartServerControl ) )]
	public class ChartServerControl: System.Web.UI.WebControls.Image, IPostBackEventHandler, IDisposable
	{
		#region public events

		/// <summary>
		/// Event names must equal ChartElement enum names: GetSubscribedEvents matches them by
		/// name, and RaisePostBackEvent calls "OnInvoke" plus the name, so renaming either side
		/// breaks the mapping.
		/// </summary>
		public event EventHandler LegendDataItem;
		public event EventHandler Legend;
		public event EventHandler Label;
		public event EventHandler Watermark;
		public event EventHandler AxisStripe;
		public event EventHandler Axis;
		public event EventHandler Wall;
		public event EventHandler ControlBackground;
		public event EventHandler DataPoint;
		public event EventHandler SurfaceDataPoint;

		#endregion public events

		#region Internal methods and properties
		/// <summary>
		/// Initializes the control without the license checks that the parameterless constructor
		/// performs.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartServerControl( Type callerType )
		{
			InitChartServerControl();
		}

		public ChartServerControl()
		{
			// At design time, if no key has been set, the licenser is given the sample key; a
			// failure there is rethrown as a LicenseException that keeps the original as its inner
			// exception.
			if( LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime )
			{
				if( Licenser.LicenseKey == string.Empty )
				{
					try
					{
						Licenser.LicenseKey = Xceed.Utils.Licensing.XceedLicense.SampleApplicationKey;
					}
					catch( LicenseException e )
					{
						throw new LicenseException( this.GetType(), this, "This control is not licensed for design-time use. Please make sure that you provide a registered or non-expired trial license key via the Xceed Component Licenser application available in the Xceed Components program group in the Start menu.", e );
					}
					catch( ApplicationException e )
					{
						throw new LicenseException( this.GetType(), this, "The license found for design-time use of this control is invalid. Please make sure that you provide a valid registered or non-expired trial license key via the Xceed Component Licenser application available in the Xceed Components program group in the Start menu.", e );
					}
				}
			}

			// The check runs on every construction, before any chart objects exist, so an invalid
			// license leaves nothing half-built.
			if( !Licenser.IsLicenseValid() )
			{
				throw new LicenseException( typeof( ChartServerControl ), this, "To avoid this runtime licensing exception, set the LicenseKey property of the Xceed.Chart.Server.Licenser class with your Trial or Registered license key as described in the documentation's 'Licensing' topic." );
			}

			InitChartServerControl();
		}

		/// <summary>
		/// Releases the chart only when Dispose was not called, because Dispose suppresses
		/// finalization.
		/// </summary>
		~ChartServerControl()
		{
			if( m_Chart != null )
			{
				m_Chart.Dispose();
			}
		}

		/// <summary>
		/// Suppresses finalization first so the chart is not disposed a second time by the
		/// finalizer.
		/// </summary>
		public override void Dispose()
		{
			GC.SuppressFinalize( this );
			if( m_Chart != null )
			{
				m_Chart.Dispose();
			}
		}

		// invocation - events
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeLabel( int index )
		{
			// Called by name from RaisePostBackEvent; when no handler is attached it returns
			// before any event args are built.
			if( Label == null )
				return;
			// Handlers read the index from Params under the key "labelIndex"; the keys used in
			// these methods are the contract with page code.
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "labelIndex", index );
			Label( this, e );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeWatermark( int index )
		{
			if( Watermark == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "watermarkIndex", index );
			Watermark( this, e );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeLegend( int index )
		{
			if( Legend == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "legendIndex", index );
			Legend( this, e );
		}

		/// <summary>
		/// Both indices come from the postback in order: the legend first, then the item within
		/// that legend.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeLegendDataItem( int legendIndex, int index )
		{
			if( LegendDataItem == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "legendIndex", legendIndex );
			e.Params.Add( "legendItemIndex", index );
			LegendDataItem( this, e );
		}

		/// <summary>
		/// Indices nest from outer to inner: chart, then axis, then stripe.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeAxisStripe( int chartIndex, int axisIndex, int index )
		{
			if( AxisStripe == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "chartIndex", chartIndex );
			e.Params.Add( "axisIndex", axisIndex );
			e.Params.Add( "stripeIndex", index );
			AxisStripe( this, e );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeAxis( int chartIndex, int index )
		{
			if( Axis == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "chartIndex", chartIndex );
			e.Params.Add( "axisIndex", index );
			Axis( this, e );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeWall( int chartIndex, int index )
		{
			if( Wall == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "chartIndex", chartIndex );
			e.Params.Add( "wallIndex", index );
			Wall( this, e );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeDataPoint( int chartIndex, int serieIndex, int dataPointIndex )
		{
			if( DataPoint == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "chartIndex", chartIndex );
			e.Params.Add( "serieIndex", serieIndex );
			e.Params.Add( "dataPointIndex", dataPointIndex );
			DataPoint( this, e );
		}

		/// <summary>
		/// A surface point is addressed by two grid coordinates instead of a single data point
		/// index.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeSurfaceDataPoint( int chartIndex, int serieIndex, int surfaceDataPointX, int surfaceDataPointY )
		{
			if( SurfaceDataPoint == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			e.Params.Add( "chartIndex", chartIndex );
			e.Params.Add( "serieIndex", serieIndex );
			e.Params.Add( "surfaceDataPointX", surfaceDataPointX );
			e.Params.Add( "surfaceDataPointY", surfaceDataPointY );
			SurfaceDataPoint( this, e );
		}

		/// <summary>
		/// Reached when the postback carries no indices, so InvokeMember is given a null argument
		/// list.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnInvokeControlBackground()
		{
			if( ControlBackground == null )
				return;
			ParamMapEventArgs e = new ParamMapEventArgs();
			ControlBackground( this, e );
		}

		#endregion Internal methods and properties


		#region Public properties

		/// <summary>
		/// Delegates to m_Chart, which InitChartServerControl creates, so it is valid on any
		/// constructed instance.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ DescriptionAttribute( "Controls the database integration of the chart control" )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		public DataBindingManager DataBindingManager
		{
			get
			{
				return m_Chart.DataBindingManager;
			}
		}

		[CategoryAttribute( "Xceed Chart for .NET" )]
		[ BinarySerializationProperty()]
		[DescriptionAttribute( "Chart background" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Background Background
		{
			get
			{
				return m_Chart.Background;
			}
			set
			{
				m_Chart.Background = value;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ DescriptionAttribute( "Retrieves the chart settings related to rendering." )]
		[ BinarySerializationProperty()]
        [ CategoryAttribute( "Xceed Chart for .NET" )]
		public Settings Settings
		{
			get
			{
				return m_Chart.Settings;
			}
			set
			{
				m_Chart.Settings = value;
			}
		}
		
		/// <summary>
		/// Hidden from the property grid; LoadXMLConfiguration normally supplies the value.
		/// </summary>
		[BrowsableAttribute( false )]
		[DescriptionAttribute( "Retrieves the current server configuration of the control." )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		public ServerConfiguration ServerConfiguration
		{
			get
			{
				return m_ServerConfiguration;
			}
			set
			{
				// A null value is ignored, so the previous configuration stays in place.
				if( value == null )
					return;
				m_ServerConfiguration = value;
				// Server-dependent settings are applied only when a request is in progress; at
				// design time there is no HttpContext.
				if( HttpContext.Current != null )
					m_ServerConfiguration.ConfigureServerDependendProperties( HttpContext.Current.Server );
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		[ BinarySerializationProperty()]
		[ DescriptionAttribute( "Retrieves the charts collection of the component" )]
		public ChartCollection Charts
		{
			get
			{
				return m_Chart.Charts;
			}
			set
			{
				m_Chart.Charts = value;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		[ DescriptionAttribute( "Chart background" )]
		[ BinarySerializationProperty()]
		public LegendCollection Legends
		{
			get
			{
				return m_Chart.Legends;
			}
			set
			{
				m_Chart.Legends = value;
			}
		}


		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		[BinarySerializationProperty()]
		[DescriptionAttribute( "Labels collection - contains the labels displayed in the control canvas" )]
		public ChartLabelCollection Labels
		{
			get
			{
				return m_Chart.Labels;
			}
			set
			{
				m_Chart.Labels = value;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		[ DescriptionAttribute( "Watermarks collection - contains the watermarks displayed in the control canvas" )]
		[ BinarySerializationProperty()]
		public WatermarkCollection Watermarks
		{
			get
			{
				return m_Chart.Watermarks;
			}
			set
			{
				m_Chart.Watermarks = value;
			}
		}

		/// <summary>
		/// SaveViewState writes the state file only when this flag and EnableViewState are both
		/// true; InitChartServerControl sets the flag to false.
		/// </summary>
		[DescriptionAttribute( "Whether or not the control should save its state on the server across roundtrips." )]
        [ CategoryAttribute( "Xceed Chart for .NET" )]
		public bool SaveChartState
		{
			get
			{
				return m_bSaveChartState;
			}
			set
			{
				m_bSaveChartState = value;
			}
		}

		/// <summary>
		/// The getter builds a new collection from m_ControlState on each call, so edits to the
		/// returned object do not reach the chart unless it is assigned back.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[BrowsableAttribute( false )]
		[PersistenceMode( PersistenceMode.InnerDefaultProperty )]
		public StringHolderCollection StringHolderCollection
		{
			get
			{
				StringHolderCollection hrs = new StringHolderCollection();
				MemoryStream ms = new MemoryStream();
				m_ControlState.SaveToStream( ms );
				ms.Seek( 0, SeekOrigin.Begin );
				hrs.LoadFromStream( ms );
				ms.Close();
				return hrs;
			}
			set
			{
				// Null is ignored. Any exception during loading is discarded, which leaves the
				// state as far as LoadFromStream got.
				if( value == null )
					return;
				try
				{
					MemoryStream ms = new MemoryStream();
					value.SaveToStream( ms );
					ms.Seek( 0, SeekOrigin.Begin );
					m_ControlState.LoadFromStream( ms );
					ms.Close();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Gives direct access to the state object that is saved to and loaded from temp files and
		/// streams.
		/// </summary>
		[BrowsableAttribute( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartServerControlState State
		{
			get
			{
				return m_ControlState;
			}
			set
			{
				if( value == null )
					return;
				// The order matters: the new state is attached to m_Chart before the chart
				// recreates its non-serialized objects and repoints its internal back references.
				m_ControlState = value;
				m_ControlState.m_BaseControl = m_Chart;
				m_Chart.CreateNonSerializedObjects(); // recreate events we can't serialize
				m_Chart.UpdateBackpointers( null );
			}
		}

		/// <summary>
		/// Created once in InitChartServerControl around m_Chart; there is no setter.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ CategoryAttribute( "Xceed Chart for .NET" )]
		[ DescriptionAttribute( "Image export object - allows you to export chart images in various image formats." )]
		public ImageExport ImageExport
		{
			get
			{
				return m_ImageExport;
			}
		}
		#endregion Public properties


		#region Public methods

		public void Clear()
		{
			m_Chart.Clear();
		}

		/// <summary>
		/// Pulls fresh values from the bound data sources into the chart; ChartServerControl_Load
		/// also calls this on every request.
		/// </summary>
		public void UpdateFromDataSources()
		{
			m_Chart.DataBindingManager.UpdateChartControl();
		}

		/// <summary>
		/// Turning EnableViewState on keeps the stored file name across postbacks. The name is
		/// reused while it stays a valid bare file name, so repeated saves overwrite one file.
		/// Otherwise a new name is made from the prefix, a GUID and ".nsv", for example prefix "c_"
		/// gives "c_&lt;guid&gt;.nsv". This ViewState key is separate from the name that
		/// SaveViewState stores.
		/// </summary>
		public void SaveChartStateToTempFile()
		{
			EnableViewState = true;

			string sStateFileName = ViewState[ "ChartServerControlState" ] as string;
			if( sStateFileName == null || !IsStateFileName( sStateFileName ) )
			{
				sStateFileName = m_ServerConfiguration.GeneralSettings.FileNamePrefix + Guid.NewGuid().ToString() + ".nsv";
				ViewState[ "ChartServerControlState" ] = sStateFileName;
			}
			State.SaveToFile( GetPhysicalTempDirectory() + "\\" + sStateFileName );
		}

	
		/// <summary>
		/// Reads the "XceedChartWebForms" configuration section. If the section is absent, a
		/// default ServerConfiguration is used and the method returns early.
		/// </summary>
		public void LoadXMLConfiguration( bool modifyXMLConfiguration )
		{
			// Reset current configuration
			m_ServerConfiguration = null;
			// Attempt to load the object from the configuration file
			m_ServerConfiguration = (ServerConfiguration)ConfigurationSettings.GetConfig( "XceedChartWebForms" );
			if( m_ServerConfiguration == null )
			{
				m_ServerConfiguration = new ServerConfiguration();
				if( HttpContext.Current != null )
					m_ServerConfiguration.ConfigureServerDependendProperties( HttpContext.Current.Server );
				return;
			}

            // Unless the caller asks to modify it, the control works on a Clone, so later edits
            // stay with this control instead of the object GetConfig returned.
            if ( !modifyXMLConfiguration )
                m_ServerConfiguration = ( ServerConfiguration )m_ServerConfiguration.Clone();
            
            if( HttpContext.Current != null )
                m_ServerConfiguration.ConfigureServerDependendProperties( HttpContext.Current.Server );
        }

		public RectangleF GetControlViewport()
		{
			return m_Chart.GetControlViewport();
		}
		#endregion // Public methods

		#region Private methods

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal GraphicsDeviceBase ChartControlScene
		{
			get
			{
				return m_Chart.m_ChartControlScene;
			}
		}
		
		/// <summary>
		/// Registers a temporary HTTP channel, obtains a proxy and unregisters the channel even on
		/// failure. Channel registration is process-wide, so the static lock serializes this across
		/// all instances.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public object ConnectToRemoteObject( Type objType, string sConnectionURL )
		{
			object obj = null;
			lock( s_ChannelLock )
			{
				HttpChannel httpCh = new HttpChannel();
				try
				{
					ChannelServices.RegisterChannel( httpCh );
					obj = Activator.GetObject( objType, sConnectionURL );
				}
				finally
				{
					ChannelServices.UnregisterChannel( httpCh );
				}
			}
			return obj;
		}

		/// <summary>
		/// Asks the service manager for a renderer, then sends the serialized chart state to that
		/// renderer. Each failed or invalid attempt records an error and waits
		/// TimeoutBetweenRenderRequests. For example, with MaxRenderRequestAttempts of 3 and every
		/// attempt failing, there are three tries and three waits, and only the last error is
		/// written to the output. A success breaks out before the wait. The outer catch writes
		/// errors raised before the loop, such as a failed manager connection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void EmbedInHtmlRemote( Response response, Size dimensions, HtmlTextWriter output )
		{
			try
			{
				string error ="";
				ChartRendererServiceManagerRC r = (ChartRendererServiceManagerRC)ConnectToRemoteObject( typeof( ChartRendererServiceManagerRC ), m_ServerConfiguration.GeneralSettings.ServiceManagerURL + "/ChartRendererServiceManagerRC" );

				GeneralSettings s = this.ServerConfiguration.GeneralSettings;
				int attempts = s.MaxRenderRequestAttempts;
				while( attempts > 0 )
				{
					try
					{
						ChartRendererRequest request = new ChartRendererRequest( dimensions );

						// The request and the password travel as binary-serialized data; the reply
						// states whether a renderer is available and how to reach it.
						ChartRendererInfo cRenderer = r.GetConnectionToChartRenderer( s.ServiceManagerPassword, BinarySerializer.Serialize( request ) );

						if( !cRenderer.Valid )
						{
							error =	cRenderer.Error;
						}
						else
						{
							ChartRendererManagerRC r2 = (ChartRendererManagerRC)ConnectToRemoteObject( typeof( ChartRendererManagerRC ), cRenderer.ConnectionURL );

							MemoryStream ms = new MemoryStream();
							State.SaveToStream( ms );
							ms.Seek( 0, SeekOrigin.Begin );

							// Subscribed events and the postback template are sent only when the
							// response type needs them; otherwise None and null are sent.
							ChartRenderRequest rrequest = new ChartRenderRequest( response, dimensions, ms.ToArray(), this.ServerConfiguration.GeneralSettings.TempDirectory, GetPhysicalTempDirectory(), response.RequiresSubscribedEventsCache() ? GetSubscribedEvents() : ChartElement.None, response.RequiresSubscribedEventsCache() ? GetPostbackEventTemplate() : null );

							ChartRenderResult rresult = r2.Render( s.ServiceManagerPassword, BinarySerializer.Serialize( rrequest ) );

							if( !rresult.Valid )
							{
								error =	rresult.Error;
							}
							else
							{
								response.EmbedInHtmlClient( this, ref rresult, output );
								break;
							}
						}
					}
					catch( Exception e )
					{
						error = e.Message + " Check out whether the Xceed Chart for ASP.NET Renderer Service is started.";
					}
					Thread.Sleep( s.TimeoutBetweenRenderRequests );
					attempts--;
				}
				if( attempts == 0 )
				{
					output.Write( error );
				}

			}
			catch( Exception ex )
			{
				output.Write( ex.Message );
			}
		}

		/// <summary>
		/// Requires HttpContext.Current. The response object is chosen from the requesting
		/// browser's capabilities, and the in-process path clears cached scene objects after each
		/// render.
		/// </summary>
		protected override void Render( HtmlTextWriter output )
		{
			Size dimensions = GetControlDimensions();

			Response response = m_ServerConfiguration.GetBrowserSensitiveResponse( HttpContext.Current.Request.Browser );
			
			
			if( m_ServerConfiguration.GeneralSettings.UseOutOfProcessRendering )
			{
				EmbedInHtmlRemote( response, dimensions, output );
			}
			else
			{
				response.EmbedInHtml( this, dimensions, output );
				ChartControlScene.ClearCachedObjects();
			}
			
			// Cleanup runs only after responses that write image files, so the temp directory is
			// pruned at the same rate it fills.
			if( response.IsGeneratingTemporaryFile() )
				CleanUpTempFiles();
		}

        /// <summary>
        /// Expects the two-slot array from SaveViewState: slot 0 holds the base state and slot 1
        /// the state file name.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
			if( savedState == null )
				return;

            object[] myState = (object[])savedState;
			if( myState[ 0 ] != null )
				base.LoadViewState( myState[ 0 ] );

            if (myState[1] != null)
            {
                string sFileName = myState[1] as string;
				// The name must be a bare file name inside the temp directory. A bad name, or a
				// file already removed by cleanup, is logged as a warning instead of thrown, so
				// the chart keeps its current state.
				try
				{
					if( sFileName == null || !IsStateFileName( sFileName ) )
						throw new ArgumentException( "Invalid chart state file name." );
					State.LoadFromFile( GetPhysicalTempDirectory() + "\\" + sFileName );
				}
				catch( Exception e )
				{
					SaveLogWarningMessage( e.Message );
				}
            }
        }

		/// <summary>
		/// Each save writes a new GUID-named file, so every saved postback adds a file to the temp
		/// directory for CleanUpTempFiles to remove later.
		/// </summary>
		protected override object SaveViewState()
		{
            object[] myState = new object[2];
			
            myState[0] = base.SaveViewState(); 

			if( EnableViewState && m_bSaveChartState )
			{
				string sFileNamePrefix = m_ServerConfiguration.GeneralSettings.FileNamePrefix;
				string sFileNameString = Guid.NewGuid().ToString();
                string sStateFileName = sFileNamePrefix + sFileNameString + ".nsv";
				State.SaveToFile( GetPhysicalTempDirectory() + "\\" + sStateFileName );
                myState[1] = sStateFileName;
			}
			else
                myState[1] = null;

            return myState;
		}


		internal bool ShowEditor()
		{
			return m_Chart.ShowEditor();
		}

		/// <summary>
		/// Rejects empty names, "." and "..", and any name containing characters from
		/// GetInvalidFileNameChars, which include path separators, so "a\b.nsv" fails and cannot
		/// leave the temp directory.
		/// </summary>
		private static bool IsStateFileName( string sFileName )
		{
			return sFileName.Length > 0 &&
				sFileName != "." && sFileName != ".." &&
				sFileName.IndexOfAny( Path.GetInvalidFileNameChars() ) < 0;
		}

        /// <summary>
        /// Collects parsed StringHolderCount and StringHolder children, keeping the count entry at
        /// index 0. When the collection's total Count, including that entry, equals the declared
        /// count, it is assigned to StringHolderCollection, which loads the chart state, and the
        /// buffer is reset for the next group.
        /// </summary>
        protected override void AddParsedSubObject(object obj)
        {
            // Xml serialization
            if (m_StringHolderCollection == null)
                m_StringHolderCollection = new StringHolderCollection();

            if (obj is StringHolderCount)
            {
                m_StringHolderCollection.Insert( 0, obj );
            }

            if (obj is StringHolder)
            {
                if (m_StringHolderCollection == null)
                    m_StringHolderCollection = new StringHolderCollection();

                m_StringHolderCollection.Add( obj );
            }

            if ( m_StringHolderCollection.Count > 0 &&
                m_StringHolderCollection[ 0 ] is StringHolderCount &&
                m_StringHolderCollection.Count == ( ( StringHolderCount )m_StringHolderCollection[ 0 ] ).Count )
            {

                StringHolderCollection = m_StringHolderCollection;
                m_StringHolderCollection = null;
            }


            base.AddParsedSubObject(obj);
        }

		/// <summary>
		/// Turns a physical path into a root-relative URL, matching case-insensitively anywhere in
		/// the path. It tries RootDirectory first, then the mapped application root. For example,
		/// with the app root "C:\Web\App" and ApplicationPath "/App", the path
		/// "C:\Web\App\Temp\x.png" becomes "\Temp\x.png", then "/App\Temp\x.png", then
		/// "/App/Temp/x.png". A path that matches neither is returned unchanged.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal string MakeRelative( string sFullPath )
		{
			int offset;
			int ioffset;
			string sReturn = string.Empty;
			string path_root = string.Empty;
			string sReturnUpper = string.Empty;
			string path_approot = string.Empty;

			sReturnUpper = sFullPath.ToUpper();
			path_root = m_ServerConfiguration.GeneralSettings.RootDirectory.ToUpper();
			path_approot = base.MapPathSecure( Page.Request.ApplicationPath ).ToUpper();
			offset = sReturnUpper.IndexOf( path_root );
			if( offset >= 0 )
			{
				ioffset = offset + path_root.Length;
				sReturn = sFullPath.Substring( ioffset, sFullPath.Length - ioffset );
			}
			else
			{
				offset = sReturnUpper.IndexOf( path_approot );
				if( offset >= 0 )
				{
					ioffset = offset + path_approot.Length;
					sReturn = sFullPath.Substring( ioffset, sFullPath.Length - ioffset );
					if( !sReturn.StartsWith( "\\" ) )
						sReturn = "\\" + sReturn;
					sReturn = Page.Request.ApplicationPath + sReturn;
				}
				else
					return sFullPath;	// we cannot graft it (just leave it alone)
			}

			// replace back-slashes ("\") with forward-slashes ("/")
			sReturn = sReturn.Replace( "\\", "/" );
			
			// also, make it root-relative (it must start with /)
			if( sReturn.Length > 0 && sReturn[ 0 ] != '/' )
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( "/" );
				sb.Append( sReturn );
				sReturn = sb.ToString();
			}

			return ( sReturn );
		}


		/// <summary>
		/// For each public event, reads its delegate through ChartEventBinder. Each one with
		/// handlers adds the flag whose enum name equals the event name. Flags are summed, so each
		/// element needs its own bit. An exception stops the scan and returns the bits gathered so
		/// far.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal ChartElement GetSubscribedEvents()
		{
			int mask = 0;
			try
			{
				string[] arrFlageNames = Enum.GetNames( typeof ( ChartElement ) );
				Array arrFlags = Enum.GetValues( typeof ( ChartElement ) );
			    foreach( System.Reflection.EventInfo eventInfo in GetType().GetEvents() )
				{
					string sEventName = eventInfo.Name;

					BindingFlags flags = BindingFlags.GetField |
						BindingFlags.InvokeMethod |
						BindingFlags.NonPublic |
						BindingFlags.Public |
						BindingFlags.Static |
						BindingFlags.Instance;

					Object evt = GetType().InvokeMember(
						sEventName,
						flags,
						new ChartEventBinder(),
						this,
						null );

					if( evt != null )
					{
						for( int i = 0; i < arrFlageNames.Length; i++ )
						{
							if( sEventName == arrFlageNames[ i ] )
							{
								mask += ( int )arrFlags.GetValue( i );
								break;
							}
						}
					}
				}
			}
			catch( Exception e )
			{
				e.ToString();
			}
			return (ChartElement)mask;
		}

		/// <summary>
		/// Whether the page handles the event of that name.
		/// </summary>
		internal bool IsEventSubscribed( string sEventName )
		{
			FieldInfo eventField = typeof( ChartServerControl ).GetField( sEventName, BindingFlags.Instance | BindingFlags.NonPublic );
			return eventField != null && eventField.GetValue( this ) != null;
		}

		/// <summary>
		/// Returns the page's postback call for this control, with the placeholder string as its
		/// argument.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal string GetPostbackEventTemplate()
		{
			return Page.GetPostBackEventReference( this, c_sPostbackEventArgumentsTemplate );
		}

		/// <summary>
		/// Truncates Width and Height to whole numbers whatever their unit type; for example, 300.7
		/// becomes 300.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal Size GetControlDimensions()
		{
			return new Size((int)Width.Value, (int)Height.Value);
		}


		/// <summary>
		/// Decodes the argument into an element and its indices, then maps the element value back
		/// to its enum name. For example, Axis with indices [0, 2] calls OnInvokeAxis(0, 2), which
		/// sends chartIndex 0 and axisIndex 2. None and unmatched values are ignored, while
		/// invocation errors reach the caller.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void RaisePostBackEvent( string eventArgument )
		{
			ObjectDescription od;

			od = new ObjectDescription();
			od.FromString( eventArgument );
			if( od.m_nChartElement == ChartElement.None )
				return;

			string[] arrFlageNames = Enum.GetNames( typeof ( ChartElement ) );
			Array arrFlags = Enum.GetValues( typeof ( ChartElement ) );
			string sEventName = null;
			for( int i = 0; i < arrFlageNames.Length; i++ )
			{
				if( ( ChartElement )arrFlags.GetValue( i ) == od.m_nChartElement )
				{
					sEventName = arrFlageNames[ i ];
					break;
				}
			}

			if( sEventName == null )
				return;

			// find and call the appropriate event member
			try
			{
				BindingFlags flags = BindingFlags.InvokeMethod |
					BindingFlags.NonPublic |
					BindingFlags.Public |
					BindingFlags.Static |
					BindingFlags.Instance;

				object[] a;
				if( od.m_arrIndices == null )
				{
					a = null;
				}
				else
				{
					int length = od.m_arrIndices.Length;
					a = new object[ length ];
					for ( int i = 0; i < length; i++ )
					{
						a[i] = od.m_arrIndices[ i ];
					}
				}
				GetType().InvokeMember(
					String.Concat( "OnInvoke", sEventName.ToString() ),
					flags,
					new ChartEventBinder(),
					this,
					a );
			}
			catch( Exception )
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the prefix followed by a GUID without dashes and without an extension; callers
		/// add any extension themselves.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal string GetTemporaryFileName()
		{
            StringBuilder sbFileName = new StringBuilder();

			string sGuidContainer = Guid.NewGuid().ToString();
			sGuidContainer = sGuidContainer.Replace( "-", "" );

			sbFileName.Append( m_ServerConfiguration.GeneralSettings.FileNamePrefix );
			sbFileName.Append( sGuidContainer );
			
			return sbFileName.ToString();
		}


		/// <summary>
		/// Runs only when EnableAutoDelete is set. It scans every file in the temp directory, not
		/// only prefixed ones, and deletes those whose creation time is older than ExpireSpan. It
		/// then totals the files that remain. MaxTempDirectorySize is in kilobytes, so a value of
		/// 500 allows 512000 bytes. Any error ends the cleanup silently.
		/// </summary>
		protected void CleanUpTempFiles()
		{
			GeneralSettings settings = m_ServerConfiguration.GeneralSettings;
			if( settings.EnableAutoDelete )
			{
				try
				{
					string temporaryDirectory = GetPhysicalTempDirectory();
					long fileCount = 0;
					long fileSize = 0;
					TimeSpan fileSpan = new TimeSpan( 0 );
					TimeSpan expireSpan = new TimeSpan( 0 );

					expireSpan = settings.ExpireSpan;
					DateTime dtFileTime, dtCurrentTime;
					DirectoryInfo directoryInfo = new DirectoryInfo( temporaryDirectory );
					FileInfo[] temporaryFiles = directoryInfo.GetFiles( "*.*" );

					dtCurrentTime = DateTime.UtcNow;
					foreach( FileInfo fileInfo in temporaryFiles )
					{
						dtFileTime = fileInfo.CreationTime.ToUniversalTime();
						fileSpan = dtCurrentTime - dtFileTime;
						if( fileSpan > expireSpan )
						{
							fileInfo.Delete();
						}
						else
						{
							fileCount ++;
							fileSize += fileInfo.Length;
						}
					}

					if( ( fileCount > settings.MaxTempFilesCount ) || ( fileSize > settings.MaxTempDirectorySize * 1024 ) )
						CleanUpUntilLimitsReached();
				}
				catch( Exception e )
				{
					e.ToString();
				}
			}
		}


		/// <summary>
		/// Writes only when GenerateEventLogWarnings is set. The "ChartServerControl" source is
		/// created in the Application log if it is missing, and any failure to write is ignored.
		/// </summary>
		private void SaveLogWarningMessage( string message )
		{
			if( !m_ServerConfiguration.GeneralSettings.GenerateEventLogWarnings )
			{
				return;
			}

			try
			{
				if( !EventLog.SourceExists( "ChartServerControl" ) )
				{
					// Create the source, if it doesn't already exist.
					EventLog.CreateEventSource( "ChartServerControl", "Application" );
				}

				// Create a EventLog object to write to, and set its source
				EventLog log = new EventLog();
				log.Source = "ChartServerControl";
				log.WriteEntry( message, EventLogEntryType.Warning );
			}
			catch
			{
				// Attempt to write failed.  You may not have write permissions to log to event log.  
			}
		}

		/// <summary>
		/// Each pass rescans the directory, totals count and size, and deletes the oldest file by
		/// creation time, even one that has not expired, logging a warning in that case. The loop
		/// test uses the totals taken before that pass's deletion, and an empty directory ends the
		/// loop.
		/// </summary>
		private void CleanUpUntilLimitsReached()
		{
			GeneralSettings settings = m_ServerConfiguration.GeneralSettings;
			long fileCount = 0;
			long fileSize = 0;
			TimeSpan expireSpan = settings.ExpireSpan;
			DateTime dtCurrentTime = DateTime.UtcNow;

			do
			{
				fileCount = 0;
				fileSize = 0;
				FileInfo oldestFile = null;

				DirectoryInfo directoryInfo = new DirectoryInfo( GetPhysicalTempDirectory() );
				FileInfo[] temporaryFiles = directoryInfo.GetFiles( "*.*" );
				foreach( FileInfo fileInfo in temporaryFiles )
				{
					fileCount ++;
					fileSize += fileInfo.Length;

					if( ( oldestFile == null ) || ( oldestFile.CreationTime > fileInfo.CreationTime ) )
					{
						oldestFile = fileInfo;
					}
				}

				if( oldestFile == null )
				{
					return;
				}

				if( ( dtCurrentTime - oldestFile.CreationTime.ToUniversalTime() ) < expireSpan )
				{
					SaveLogWarningMessage( "ChartServerControl deleted a non-expired file [" + oldestFile.FullName + "]" );
				}
				oldestFile.Delete();
			} while ( ( fileCount > settings.MaxTempFilesCount ) || ( fileSize > settings.MaxTempDirectorySize * 1024 ) );
		}
		#endregion // Private methods

		/// <summary>
		/// Joins the configured virtual temp directory and a file name with "/", giving a URL path
		/// rather than a disk path.
		/// </summary>
		internal string GetServerPath( string sFileName )
		{
			return ServerConfiguration.GeneralSettings.TempDirectory + "/" + sFileName;
		}

		/// <summary>
		/// Maps the configured virtual temp directory to a disk path through the control's page
		/// context.
		/// </summary>
		internal string GetPhysicalTempDirectory()
		{
			return MapPathSecure( m_ServerConfiguration.GeneralSettings.TempDirectory );
		}

		//---------------------------------------------------------------
		private void InitChartServerControl()
		{
			// The chart is created before the state and export objects because both are built on
			// it; the default size is 300 by 200.
			m_bSaveChartState = false;
			// Create the chart control
			m_Chart = new ChartControlBase( null );
			m_Chart.Background.FrameType = FrameType.Frame;
			Width = new Unit( 300 );
			Height = new Unit( 200 );

			// attempt to load the XML configuration file:
			m_ControlState = new ChartServerControlState( this );
			m_ImageExport = new ChartImageExport( m_Chart );
			LoadXMLConfiguration( false );

			Load += new EventHandler( ChartServerControl_Load );			
		}


		/// <summary>
		/// Reattaches the data binding events, which are not serialized with the state, before
		/// pulling fresh data from the sources.
		/// </summary>
		private void ChartServerControl_Load( object sender, EventArgs e )
		{
			m_Chart.DataBindingManager.ReAttachEvents();
			UpdateFromDataSources();
		}
		
		#region Private variables
		/// <summary>
		/// Placeholder argument used in the postback template.
		/// </summary>
		static internal string c_sPostbackEventArgumentsTemplate = "PostbackEventArguments";
		private static readonly object s_ChannelLock = new object();

		/// <summary>
		/// The chart model that almost every property and method delegates to.
		/// </summary>
		internal ChartControlBase m_Chart;
		private ImageExport m_ImageExport;
		private ServerConfiguration m_ServerConfiguration;
		private ChartServerControlState m_ControlState;
		/// <summary>
		/// Buffers parsed StringHolder children until the declared count is reached; it is null
		/// between groups.
		/// </summary>
		private StringHolderCollection m_StringHolderCollection;
		private bool m_bSaveChartState;
		#endregion Private variables
	}
}
