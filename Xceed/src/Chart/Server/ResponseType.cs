/*
 * Lists three response kinds, which take the implicit values 0, 1 and 2.
 */
namespace Xceed.Chart.Server
{
	public enum ResponseType
	{
		Image,
		HTMLImageMap,
		SVG
	}
}
