using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Chart.Core;

namespace Xceed.Chart
{
	/// <summary>
	/// Binds a chart to a data source: picks the chart and the source, then a column for each
	/// data series of the chart's series. On OK the chart takes the source's index, the chosen
	/// data series are bound to their columns and the control is filled from its sources.
	/// At design time the sources are the data sets and data adapters of the form, in the order
	/// in which the control's generated code adds them.
	/// </summary>
	public class DataBindingWizardForm : Form
	{
		ChartControlBase m_ChartControl;
		ComboBox m_Charts = new ComboBox();
		ComboBox m_Sources = new ComboBox();
		Panel m_Columns = new Panel();
		ArrayList m_DataSeries = new ArrayList();
		ArrayList m_ColumnCombos = new ArrayList();

		public DataBindingWizardForm( ChartControlBase chartControl, ISite site )
		{
			m_ChartControl = chartControl;
			DataBindingManager manager = chartControl.DataBindingManager;

			if ( site != null && site.Container != null )
			{
				ArrayList sources = new ArrayList();
				foreach ( IComponent component in site.Container.Components )
				{
					if ( component is DataSet || component is DbDataAdapter )
						sources.Add( component );
				}
				manager.ClearDataSourcesCollection();
				manager.AddDataSources( sources.ToArray() );
			}

			Text = "DataBinding Wizard";
			ClientSize = new Size( 360, 320 );

			m_Charts.DropDownStyle = m_Sources.DropDownStyle = ComboBoxStyle.DropDownList;
			m_Charts.SetBounds( 8, 8, 168, 21 );
			m_Sources.SetBounds( 184, 8, 168, 21 );
			m_Columns.SetBounds( 8, 36, 344, 244 );
			m_Columns.AutoScroll = true;

			foreach ( Xceed.Chart.Core.Chart chart in chartControl.Charts )
				m_Charts.Items.Add( chart.Name );
			for ( int i = 0; i < manager.DataSourcesCount(); i++ )
				m_Sources.Items.Add( "Data source " + i );

			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds( 196, 288, 75, 24 );
			ok.Click += new EventHandler( OnOK );
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds( 277, 288, 75, 24 );

			Controls.AddRange( new Control[] { m_Charts, m_Sources, m_Columns, ok, cancel } );
			AcceptButton = ok;
			CancelButton = cancel;

			m_Charts.SelectedIndexChanged += new EventHandler( OnChartChanged );
			m_Sources.SelectedIndexChanged += new EventHandler( OnSourceChanged );
			if ( m_Charts.Items.Count > 0 )
				m_Charts.SelectedIndex = 0;
		}

		Xceed.Chart.Core.Chart GetChart()
		{
			return m_Charts.SelectedIndex < 0 ? null : m_ChartControl.Charts[ m_Charts.SelectedIndex ];
		}

		void OnChartChanged( object sender, EventArgs e )
		{
			int nSource = GetChart().DataSourceIndex;
			m_Sources.SelectedIndex = nSource >= 0 && nSource < m_Sources.Items.Count ? nSource : -1;
			OnSourceChanged( sender, e );
		}

		/// <summary>
		/// One row for each data series of the chart's series, offering the source's columns.
		/// </summary>
		void OnSourceChanged( object sender, EventArgs e )
		{
			m_Columns.Controls.Clear();
			m_DataSeries.Clear();
			m_ColumnCombos.Clear();

			string[] columns = m_ChartControl.DataBindingManager.GetColumnNames( m_Sources.SelectedIndex );
			if ( columns == null )
				return;

			int nTop = 0;
			foreach ( SeriesBase series in GetChart().Series )
			{
				foreach ( DataSeries dataSeries in series.GetDataSeries( DataSeriesMask.All, DataSeriesMask.None, false ) )
				{
					Label label = new Label();
					label.Text = series.Name + ": " + dataSeries.Name;
					label.SetBounds( 0, nTop + 3, 160, 20 );

					ComboBox combo = new ComboBox();
					combo.DropDownStyle = ComboBoxStyle.DropDownList;
					combo.SetBounds( 168, nTop, 150, 21 );
					combo.Items.Add( "" );
					combo.Items.AddRange( columns );
					combo.SelectedIndex = dataSeries.IsBind ? Math.Max( 0, combo.Items.IndexOf( dataSeries.ColumnName ) ) : 0;

					m_Columns.Controls.Add( label );
					m_Columns.Controls.Add( combo );
					m_DataSeries.Add( dataSeries );
					m_ColumnCombos.Add( combo );
					nTop += 26;
				}
			}
		}

		void OnOK( object sender, EventArgs e )
		{
			Xceed.Chart.Core.Chart chart = GetChart();
			if ( chart != null && m_Sources.SelectedIndex >= 0 )
			{
				chart.DataSourceIndex = m_Sources.SelectedIndex;
				for ( int i = 0; i < m_DataSeries.Count; i++ )
				{
					DataSeries dataSeries = ( DataSeries )m_DataSeries[ i ];
					string sColumn = ( string )( ( ComboBox )m_ColumnCombos[ i ] ).SelectedItem;
					dataSeries.IsBind = sColumn.Length != 0;
					dataSeries.ColumnName = sColumn;
				}
				m_ChartControl.DataBindingManager.UpdateChartControl();
			}
			DialogResult = DialogResult.OK;
		}
	}
}
