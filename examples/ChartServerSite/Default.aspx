<%@ Page Language="C#" %>
<%@ Register TagPrefix="x" Namespace="Xceed.Chart.Server" Assembly="Xceed.Chart.Server" %>
<html>
<head><title>Chart server control</title></head>
<body>
<form runat="server">
<x:ChartServerControl id="Chart" runat="server" Width="400" Height="300" />
</form>
</body>
</html>
