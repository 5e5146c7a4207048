using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The collection editor of a chart's series; new series are added by type.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class SeriesCollectionForm : CollectionForm
	{
		public SeriesCollectionForm( bool bTopLevel )
			: base( "Series Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Series";
			m_sDeleteButtonTooltip = "Delete Series";
		}

		protected override object OnAddButtonClicked()
		{
			AddSeriesForm form = new AddSeriesForm();
			if ( form.ShowDialog() != DialogResult.OK )
				return null;

			// The dialog lists the series types in the order of SeriesType.
			return SeriesCollection.CreateSeries( (SeriesType)form.m_nNewSeriesIndex );
		}

		protected override object CreateCollection()
		{
			return new SeriesCollection();
		}

		protected override string GetObjectName( object obj, int index )
		{
			SeriesBase series = (SeriesBase)obj;
			if ( series.m_sName != null && series.m_sName.Length != 0 )
				return series.m_sName;

			return series.GetSeriesTypeStr() + " Series - " + index.ToString();
		}

		protected override int GetImageIndex( object obj, int index )
		{
			// The series icons follow the order of SeriesType from the bar icon on.
			return (int)CollectionFormIcons.Bar + (int)( (SeriesBase)obj ).GetSeriesType();
		}
	}
}
