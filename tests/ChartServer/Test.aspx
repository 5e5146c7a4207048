<%@ Page Language="C#" %>
<%@ Import Namespace="Xceed.Chart.Server" %>
<%-- The tests' page: the control is made behind the licence check, as the tests must; the query
     string picks the response and the temporary file limits. --%>
<script runat="server">
ChartServerControl chart;

void Page_Init( object sender, EventArgs e )
{
	chart = new ChartServerControl( GetType() );
	chart.ID = "chart";
	string mode = Request.QueryString[ "mode" ];
	ImageResponse image = new ImageResponse();
	SVGResponse svg = new SVGResponse();
	image.StreamImageToBrowser = mode == "stream";
	if( Request.QueryString[ "tiff" ] != null )
		image.ImageDescription = new TIFFDescription();
	svg.Compress = mode == "svgz";
	svg.StreamSVGToBrowser = mode == "svgstream";
	if( mode == "stream" )
		chart.ServerConfiguration.DefaultResponse = image;
	else if( mode == "map" )
		chart.ServerConfiguration.DefaultResponse = new HTMLImageMapResponse();
	else if( mode != null && mode.StartsWith( "svg" ) )
		chart.ServerConfiguration.DefaultResponse = svg;
	if( mode == "map" )
	{
		// a data point, whose event the page handles, and a label that links to a page of its own
		( ( Xceed.Chart.Core.Series )chart.Charts[ 0 ].Series.Add( Xceed.Chart.Core.SeriesType.Bar ) ).Values.Add( 5 );
		Xceed.Chart.Standard.ChartLabel link = chart.Labels.AddHeader( "link" );
		link.Interactivity.URL = "page.html";
		link.Interactivity.OpenInNewWindow = true;
	}
	chart.SaveChartState = mode == "state";
	if( mode == "state" && !IsPostBack )
		chart.Labels.AddHeader( "kept" );

	GeneralSettings settings = chart.ServerConfiguration.GeneralSettings;
	if( Request.QueryString[ "count" ] != null )
		settings.MaxTempFilesCount = int.Parse( Request.QueryString[ "count" ] );
	if( Request.QueryString[ "size" ] != null )
		settings.MaxTempDirectorySize = int.Parse( Request.QueryString[ "size" ] );
	if( Request.QueryString[ "age" ] != null )
		settings.ExpireSpan = TimeSpan.FromSeconds( int.Parse( Request.QueryString[ "age" ] ) );

	chart.Legend += new EventHandler( OnChartEvent );
	chart.ControlBackground += new EventHandler( OnChartEvent );
	chart.DataPoint += new EventHandler( OnChartEvent );
	chart.Axis += new EventHandler( OnChartEvent );
	chart.Wall += new EventHandler( OnFailingEvent );

	// a streamed picture is the whole response
	if( mode == "stream" || mode == "svgstream" )
	{
		Controls.Clear();
		Controls.Add( chart );
	}
	else
		form.Controls.Add( chart );
}

void Page_Load( object sender, EventArgs e )
{
	if( IsPostBack )
		Response.Write( "LABELS=" + chart.Labels.Count );
}

void OnChartEvent( object sender, EventArgs e )
{
	Response.Write( "EVENT" );
	foreach( System.Collections.DictionaryEntry p in ( (Xceed.Chart.Standard.ParamMapEventArgs)e ).Params )
		Response.Write( " " + p.Key + "=" + p.Value );
	Response.Write( ";" );
}

void OnFailingEvent( object sender, EventArgs e )
{
	throw new InvalidOperationException( "the handler failed" );
}
</script>
<html><body><form id="form" runat="server"></form></body></html>
