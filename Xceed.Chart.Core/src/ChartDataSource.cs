using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Odbc;
using System.Data.Common;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Xceed.Chart.Core
{
	internal partial class ChartDataSource : IDisposable
	{
		/// <summary>
		/// Starts with no source, so the type is None and fill and schema calls do nothing until
		/// DataSource is set.
		/// </summary>
		public ChartDataSource( )
		{  
			m_ColumnCollection = new ColumnCollection( );
			
			InitializeDataSource( null );
		}

		public ChartDataSource( object dataSource )
		{
			m_ColumnCollection = new ColumnCollection( );
			
			InitializeDataSource( dataSource );
		}

		/// <summary>
		/// Add and remove lock on this instance, so handlers can be attached from other threads
		/// while a notification is raised.
		/// </summary>
		internal event EventHandler RowUpdated
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add 
			{
				m_EventHandlerRowUpdated += value;
			}

			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove 
			{
				m_EventHandlerRowUpdated -= value;
			}
		}	

		#region Public Properties

		public object DataSource
		{
			get
			{
				return m_DataSource;
			}
			set
			{
				// Assigning the same object again is ignored, so the change handler is not
				// attached a second time.
				if( m_DataSource == value )
				{
					return;
				}

				InitializeDataSource( value );
			}
		}

		#endregion Public Properties

		#region Public Methods

		public void Dispose( )
		{
			DetachFromEvent( );
		}

		public void FillChartSeries( Chart chart )
		{
			// The column map is rebuilt from the chart's bound series on every fill, so series
			// bound after the last fill are picked up.
			SortDataSeries( chart );
	
			switch( m_DataSourceType )
			{
				case(ChartDataSourceType.None):
				    return;
				case(ChartDataSourceType.DataAdapter):
					UpdateChartFromDataAdapter( chart );
					break;
				case(ChartDataSourceType.DataSet):
					UpdateChartFromDataSet( chart );
					break;
			}
		}


		/// <summary>
		/// Names come from the first table of the schema only; returns null when there is no schema
		/// or no table.
		/// </summary>
		public string[] GetColumnNames( )
		{
			DataSet scheme = GetScheme( );

			if( scheme == null )
			{
				return null;
			}

			if( scheme.Tables.Count < 1 )
			{
				return null;
			}

			ArrayList columnNamesList = new ArrayList( );

			foreach( DataColumn dataColumn in scheme.Tables[ 0 ].Columns )
			{
				columnNamesList.Add( dataColumn.ColumnName );
			}

			return ( string[] )( columnNamesList.ToArray( typeof( string ) ) );
		}

		/// <summary>
		/// For an adapter this reads the schema from the database through FillSchema; a failure
		/// shows a message box and returns null, so it needs an interactive session.
		/// </summary>
		public DataSet GetScheme( )
		{
			switch( m_DataSourceType )
			{
				case( ChartDataSourceType.None ):
					return null;
				case( ChartDataSourceType.DataAdapter ):
		            DataSet dataSet = new DataSet( );

					try
					{
						( m_DataSource as DbDataAdapter ).FillSchema( dataSet, SchemaType.Source );
					}
					catch( Exception e )
					{
						MessageBox.Show( e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
						return null;
					}

					return dataSet;
				case( ChartDataSourceType.DataSet ):
					return ( DataSet )m_DataSource;
			}

			return null;
		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Only DataSet sources are re-hooked, and only the first table is watched. Calling this
		/// while the handler is still attached subscribes it twice, so one row change raises two
		/// refreshes.
		/// </summary>
		internal void ReAttachEvent( )
		{
			if( m_DataSourceType == ChartDataSourceType.DataSet )
			{
				DataSet dataSet = ( DataSet )m_DataSource;

				if( dataSet.Tables.Count > 0 )
				{
					dataSet.Tables[ 0 ].RowChanged += new DataRowChangeEventHandler( this.DataSource_RowChanged );
				}				
			}

		}

		#endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// Only series marked as bound are mapped; several series may share one column name and are
		/// grouped under it.
		/// </summary>
		private void SortDataSeries( Chart chart )
		{
			m_ColumnCollection.Clear( );

			foreach( SeriesBase series in chart.m_Series )
			{
				DataSeriesCollection dataSeriesList = series.GetDataSeries( DataSeriesMask.All, DataSeriesMask.None, false );

				foreach( DataSeries dataSeries in dataSeriesList )
				{
					if( dataSeries.m_bIsBind == false )
					{
						continue;
					}

					m_ColumnCollection.Add( dataSeries );
				}
			}
		}

		private void UpdateChartFromDataAdapter( Chart chart )
		{
			IDbDataAdapter DataAdapter = ( m_DataSource as IDbDataAdapter );
			bool bOpened = false;
			IDataReader dataReader = null;

			try
			{
				// Only a connection opened here is closed in the finally block; one the caller
				// opened is left open for its next command.
				if( DataAdapter.SelectCommand.Connection.State != ConnectionState.Open )
				{
					DataAdapter.SelectCommand.Connection.Open( );
					bOpened = true;
				}

				dataReader = GetReader( );

				if( dataReader == null )
				{
					// Series are cleared only after a reader is obtained, so a null reader leaves
					// the previous data in place.
					return;
				}

				m_ColumnCollection.CleanUpDataSeries( );

				while( dataReader.Read( ) )
				{
					foreach( string columnName in m_ColumnCollection.m_Names )
					{
						// Outside this check, GetOrdinal throws for an unknown column, which the
						// catch below passes on to the caller; the reader is closed in the finally
						// block.
						int ordinal = dataReader.GetOrdinal( columnName );

						if( ordinal == -1 )
						{
							continue;
						}

						object value = dataReader.GetValue( ordinal );

						foreach( DataSeries dataSeries in m_ColumnCollection[ columnName ] )
						{
							// The type is tested per value, so a row whose value has another type,
							// such as DBNull, is skipped for that series only.
							if( dataSeries.IsCompatibleType( value.GetType( ) ) == false )
							{
								continue;
							}

							dataSeries.Add( value );
						}
					}
				}
			}
			catch( Exception )
			{
				throw;
			}
			finally
			{
				if( dataReader != null )
				{
					dataReader.Close( );
				}

				if( bOpened )
				{
					DataAdapter.SelectCommand.Connection.Close( );
				}
			}
		}

		/// <summary>
		/// Only the first table is read. A series whose type does not match the column is not
		/// cleared and keeps its old points.
		/// </summary>
		private void UpdateChartFromDataSet( Chart chart )
		{
			DataSet dataSet = ( DataSet )m_DataSource;

			if( dataSet == null )
			{
				return;
			}

			if( dataSet.Tables.Count < 1 )
			{
				return;
			}

			DataTable dataTable = dataSet.Tables[ 0 ];
			
			DataColumn dataColumn = null;
			ArrayList dataSeriesList = null;
			
			foreach( string name in m_ColumnCollection.m_Names )
			{
				dataColumn = dataTable.Columns[ name ];

				if( dataColumn == null )
				{
					continue;
				}

				dataSeriesList = m_ColumnCollection[ name ];

				foreach( DataSeries dataSeries in dataSeriesList )
				{
					if( dataSeries.IsCompatibleType( dataColumn.DataType ) == false )
					{
						continue;
					}

					dataSeries.Clear( );

					for( int rowIndex = 0; rowIndex < dataTable.Rows.Count; ++rowIndex )
					{
						dataSeries.Add( dataTable.Rows[ rowIndex ][ dataColumn ] );						
					}
				}
			}
		}

		/// <summary>
		/// DataSet is tested before DbDataAdapter; any other object, including null, gives type
		/// None.
		/// </summary>
		private void InitializeDataSource( object dataSource )
		{            
			m_DataSource = dataSource;

			if( m_DataSource is DataSet )
			{
				m_DataSourceType = ChartDataSourceType.DataSet;
			}
			else if( m_DataSource is DbDataAdapter )
			{
				m_DataSourceType = ChartDataSourceType.DataAdapter;
			}
			else
			{
				m_DataSourceType = ChartDataSourceType.None;
			}

			AttachToEvent( );
		}

		private void DataSource_RowUpdated( object sender, OleDbRowUpdatedEventArgs e )
		{
			// Every provider's row event is passed on as the same RowUpdated event with this
			// instance as sender, which the manager relies on to find the source.
			if( m_EventHandlerRowUpdated != null )
			{
				m_EventHandlerRowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, SqlRowUpdatedEventArgs e )
		{
			if( m_EventHandlerRowUpdated != null )
			{
				m_EventHandlerRowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, OracleRowUpdatedEventArgs e )
		{
			if( m_EventHandlerRowUpdated != null )
			{
				m_EventHandlerRowUpdated( this, e );
			}
		}

		private void DataSource_RowUpdated( object sender, OdbcRowUpdatedEventArgs e )
		{
			if( m_EventHandlerRowUpdated != null )
			{
				m_EventHandlerRowUpdated( this, e );
			}
		}

		private void DataSource_RowChanged( object sender, DataRowChangeEventArgs e )
		{
			if( m_EventHandlerRowUpdated != null )
			{
				m_EventHandlerRowUpdated( this, e );
			}
		}

		#endregion Private Methods

		#region Private Fields

		private EventHandler	m_EventHandlerRowUpdated;

		private object m_DataSource; // DataSet, DbDataAdapter, ...
		private ChartDataSourceType m_DataSourceType;
		private ColumnCollection    m_ColumnCollection;

		#endregion
	}


	/// <summary>
	/// Parallel lists: m_Names[i] is a column name and m_DataSeries[i] is the list of series bound
	/// to it; names are unique.
	/// </summary>
	internal class ColumnCollection
	{
		public ColumnCollection( )
		{
			m_Names		   = new ArrayList( );
			m_DataSeries	= new ArrayList( );
		}

		public void Clear( )
		{
			m_Names.Clear( );
			m_DataSeries.Clear( );
		}

		public ArrayList this[ string key ]
		{
			get
			{
				int index = m_Names.IndexOf( key );

				// An unknown name gives null, not an empty list.
				if( index == -1 )
				{
					return null;
				}

				return ( ArrayList )m_DataSeries[ index ];
			}
		}

		public void Add( DataSeries dataSeries )
		{
			int index;
			ArrayList dataSerieList;

			if( m_Names.Contains( dataSeries.m_sColumnName ) == true )
			{
				index = m_Names.IndexOf( dataSeries.m_sColumnName );
				dataSerieList = ( ArrayList )m_DataSeries[ index ];
				dataSerieList.Add( dataSeries );
				return;
			}

			m_Names.Add( dataSeries.m_sColumnName );
			ArrayList temp = new ArrayList( );
			temp.Add( dataSeries );
			m_DataSeries.Add( temp );
		}

		public void CleanUpDataSeries( )
		{
			foreach( ArrayList dataSeriesList in m_DataSeries )
			{
				foreach( DataSeries dataSeries in dataSeriesList )
				{
					dataSeries.Clear( );
				}
			}
		}

		#region Private Fields

		internal ArrayList m_Names;
		internal ArrayList m_DataSeries;

		#endregion
	}
}
