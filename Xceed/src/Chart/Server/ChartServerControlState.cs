using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.Serialization;

/*	[WARNING]
	Attribute 'EditorBrowsable(EditorBrowsableState.Never)' is applied to members that we do not
	want to appear in the Object Browser.
	However, we do not mark it as having no documentation in documentation (EditorBrowsable set to EditorBrowsableState.Never)
	because of the warning in MSDN about this attribute:
	"Note that EditorBrowsableAttribute is honored only when browsing the library from within Visual Studio IDE 
	using the Object Browser or IntelliSense. Other compilers, metadata browsers, and documentation generators should ignore this attribute."
*/


namespace Xceed.Chart.Server
{
	/// <summary>
	/// The state holds a reference to the live chart, so loading replaces that chart's collections
	/// in place.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class ChartServerControlState : Xceed.Chart.Core.ChartControlStateBase
	{
		// Variables nammed with m_ because there are in the serialization
		internal Xceed.Chart.Core.ChartControlBase m_BaseControl;

		// Create a state and copies references from a chart.
		public ChartServerControlState( ChartServerControl control )
		{
			m_BaseControl = control.m_Chart;
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnLoadFromStream( System.Runtime.Serialization.IFormatter formatter, Stream stream )
		{
			// The read order must match OnSaveToStream exactly: charts, legends, labels,
			// watermarks, background, settings. Adding, removing or reordering one entry breaks
			// every stream saved before the change.
			m_BaseControl.Charts = (Xceed.Chart.Core.ChartCollection)formatter.Deserialize( stream );
			m_BaseControl.Legends = (Xceed.Chart.Core.LegendCollection)formatter.Deserialize( stream );
			m_BaseControl.Labels = (Xceed.Chart.Standard.ChartLabelCollection)formatter.Deserialize( stream );
			m_BaseControl.Watermarks = (Xceed.Chart.Standard.WatermarkCollection)formatter.Deserialize( stream );
			m_BaseControl.Background = (Xceed.Chart.Standard.Background)formatter.Deserialize( stream );
			m_BaseControl.Settings = (Xceed.Chart.Core.Settings)formatter.Deserialize( stream );
		}

		// For private use, do not include this method in documentation
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OnSaveToStream( System.Runtime.Serialization.IFormatter formatter, Stream stream )
		{
			// These writes must stay in the same order as the reads in OnLoadFromStream.
			formatter.Serialize( stream, m_BaseControl.Charts );
			formatter.Serialize( stream, m_BaseControl.Legends );
			formatter.Serialize( stream, m_BaseControl.Labels );
			formatter.Serialize( stream, m_BaseControl.Watermarks );
			formatter.Serialize( stream, m_BaseControl.Background );
			formatter.Serialize( stream, m_BaseControl.Settings );
		}
	}
}
