using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore.SVG;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// The image export of the server control: the image formats of the chart control, and SVG.
	/// </summary>
	public class ChartImageExport : ImageExport
	{
		public ChartImageExport( ChartControlBase chartControl )
			: base( chartControl )
		{
		}

		/// <summary>
		/// The chart as an SVG document of the given size.
		/// </summary>
		public string RenderSVGDocument( Size szDimensions, SVGRenderSettings settings )
		{
			return SVGRenderer.RenderDocument( m_ChartControl.m_ChartControlScene, szDimensions, settings );
		}

		/// <summary>
		/// Saves the chart as an SVG file, gzip-compressed (SVGZ) when bCompress is set.
		/// </summary>
		public void SaveToSVGFile( string sFileName, Size szDimensions, bool bCompress, SVGRenderSettings settings )
		{
			string sSVG = RenderSVGDocument( szDimensions, settings );
			using( Stream file = File.Create( sFileName ) )
			using( Stream output = bCompress ? (Stream)new GZipStream( file, CompressionMode.Compress ) : file )
			using( StreamWriter writer = new StreamWriter( output ) )
			{
				writer.Write( sSVG );
			}
		}
	}
}
