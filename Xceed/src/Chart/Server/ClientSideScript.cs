/*
 * Declares the ClientSideScript enum with two explicitly numbered members: VBScript is 0 and
 * JScript is 1.
 */
using System.Web.UI;
using System.Drawing.Imaging;
using System.Web;
using System.Xml.Serialization;

using Xceed.Chart.Server.Service;

namespace Xceed.Chart.Server
{
	public enum ClientSideScript
	{
		VBScript = 0,
		JScript = 1
	}
}
