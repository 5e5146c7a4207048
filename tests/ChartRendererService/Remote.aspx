<%@ Page Language="C#" %>
<%@ Import Namespace="Xceed.Chart.Server" %>
<%-- The renderer service tests' page: the control, made behind the licence check, renders through the
     service whose port and password the query string gives. --%>
<script runat="server">
void Page_Init( object sender, EventArgs e )
{
	ChartServerControl chart = new ChartServerControl( GetType() );
	GeneralSettings settings = chart.ServerConfiguration.GeneralSettings;
	settings.UseOutOfProcessRendering = true;
	settings.ServiceManagerURL = "http://127.0.0.1:" + Request.QueryString[ "port" ];
	settings.ServiceManagerPassword = Request.QueryString[ "password" ];
	form.Controls.Add( chart );
}
</script>
<html><body><form id="form" runat="server"></form></body></html>
