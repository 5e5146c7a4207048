using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
	[TypeConverter( typeof( Xceed.Chart.Standard.BrowseablePropertyConverter ) )]
	public class DataBindingManager
	{
		/// <summary>
		/// Binding starts enabled with no sources; a chart selects its source by position in
		/// m_DataSources.
		/// </summary>
		internal DataBindingManager( ChartControlBase chartControlBase )
		{
			m_ChartControlBase = chartControlBase;
			m_DataSources = new ArrayList( );
			m_bEnable = true;
		}

		#region Public Properties

		[Category( "DataBinding" ), DefaultValue( true ), Description( "A value indicating whether the DataBinding is enabled." )]
		public bool EnableDataBinding
		{
			get
			{
				return m_bEnable;
			}

			set
			{
				m_bEnable = value;
			}
		}

		#endregion Public Properties

		#region Public Methods

		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
		public void ReAttachEvents( )
		{
			foreach( ChartDataSource chartDataSource in m_DataSources )
			{
				chartDataSource.ReAttachEvent( );
			}
		}


		/// <summary>
		/// Handlers attached to the removed sources stay attached, so their change events still
		/// reach this manager, but a removed source is no longer found by index and refreshes no
		/// chart.
		/// </summary>
		public void ClearDataSourcesCollection( )
		{
			m_DataSources.Clear( );
		}

		public int DataSourcesCount( )
		{
			return m_DataSources.Count;
		}

		public void UpdateChartControl( )
		{
			if( m_bEnable == false )
			{
				return;
			}

			foreach( Chart chart in m_ChartControlBase.m_Charts )
			{
				int index = chart.m_nDataSourceIndex;

				// A chart whose index is out of range is skipped, so a negative index means an
				// unbound chart.
				if( ( index < 0 ) || ( index >= m_DataSources.Count ) )
				{
					continue;
				}

				ChartDataSource chartDataSource = ( ChartDataSource )m_DataSources[ index ];
				chartDataSource.FillChartSeries( chart );
			}

			m_ChartControlBase.Refresh( );			
		}

		public void AddDataSources( Object[] dataSources )
		{
			foreach( Object dataSource in dataSources )
			{
				AddDataSource( dataSource );
			}			
		}

		/// <summary>
		/// Returns the position of the new source, which is the value a chart's m_nDataSourceIndex
		/// must hold. Adding the same ChartDataSource twice subscribes it twice.
		/// </summary>
		public int AddDataSource( object dataSource )
		{			
			if( dataSource is ChartDataSource )
			{
				( dataSource as ChartDataSource ).RowUpdated += new EventHandler( this.m_DataSources_RowUpdated );
				return m_DataSources.Add( dataSource );
			}
			
			ChartDataSource source = new ChartDataSource( dataSource );
			source.RowUpdated += new EventHandler( this.m_DataSources_RowUpdated );

			return m_DataSources.Add( source );
		}

		#endregion Public Methods

		#region Public Wrapped Methods

		public DataSet GetDataScheme( int nDataSourceIndex )
		{
			if( ( nDataSourceIndex < 0 ) || ( nDataSourceIndex >= m_DataSources.Count ) )
			{
				return null;
			}

			ChartDataSource chartDataSource = ( ChartDataSource )( m_DataSources[ nDataSourceIndex ] );

			return chartDataSource.GetScheme( );

		}

		public string[] GetColumnNames( int nDataSourceIndex )
		{
			if( ( nDataSourceIndex < 0 ) || ( nDataSourceIndex >= m_DataSources.Count ) )
			{
				return null;
			}

			ChartDataSource chartDataSource = ( ChartDataSource )( m_DataSources[ nDataSourceIndex ] );

			return chartDataSource.GetColumnNames( );			
		}

		#endregion Public Wrapped Methods

        private	void m_DataSources_RowUpdated( object sender, EventArgs e )
		{
			if( m_bEnable == false )
			{
				return;
			}

			if( ! ( sender is ChartDataSource ) )
			{
				return;
			}

			ChartDataSource source = ( ChartDataSource )sender;
			// IndexOf finds only the first position, so with a source added twice only charts
			// pointing at that position are refreshed.
			int index = m_DataSources.IndexOf( source );

			foreach( Chart chart in m_ChartControlBase.m_Charts )
			{
				// Only charts bound to the changed source are refilled, but the whole control is
				// redrawn once afterwards.
				if( ( index >= 0 ) && ( index == chart.m_nDataSourceIndex ) )
				{
					source.FillChartSeries( chart );
				}
			}

			m_ChartControlBase.Refresh( );			
        }

		#region Internal Field

        internal bool					m_bEnable;
		internal ChartControlBase		m_ChartControlBase;
		internal ArrayList				m_DataSources;

		#endregion
	}
}
