using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace Xceed.Chart.Core
{
	internal partial class ChartDataSource
	{
		/// <summary>
		/// Listens to the changes of the data source: the row changes of a data set's first table,
		/// or the row updates of a provider's data adapter.
		/// </summary>
		private void AttachToEvent()
		{
			switch ( m_DataSourceType )
			{
				case ChartDataSourceType.DataSet:
					ReAttachEvent();
					break;
				case ChartDataSourceType.DataAdapter:
					if ( m_DataSource is OleDbDataAdapter )
						( (OleDbDataAdapter)m_DataSource ).RowUpdated += new OleDbRowUpdatedEventHandler( DataSource_RowUpdated );
					else if ( m_DataSource is SqlDataAdapter )
						( (SqlDataAdapter)m_DataSource ).RowUpdated += new SqlRowUpdatedEventHandler( DataSource_RowUpdated );
					else if ( m_DataSource is OracleDataAdapter )
						( (OracleDataAdapter)m_DataSource ).RowUpdated += new OracleRowUpdatedEventHandler( DataSource_RowUpdated );
					else if ( m_DataSource is OdbcDataAdapter )
						( (OdbcDataAdapter)m_DataSource ).RowUpdated += new OdbcRowUpdatedEventHandler( DataSource_RowUpdated );
					break;
			}
		}

		private void DetachFromEvent()
		{
			switch ( m_DataSourceType )
			{
				case ChartDataSourceType.DataSet:
					DataSet dataSet = (DataSet)m_DataSource;
					if ( dataSet.Tables.Count > 0 )
						dataSet.Tables[0].RowChanged -= new DataRowChangeEventHandler( DataSource_RowChanged );
					break;
				case ChartDataSourceType.DataAdapter:
					if ( m_DataSource is OleDbDataAdapter )
						( (OleDbDataAdapter)m_DataSource ).RowUpdated -= new OleDbRowUpdatedEventHandler( DataSource_RowUpdated );
					else if ( m_DataSource is SqlDataAdapter )
						( (SqlDataAdapter)m_DataSource ).RowUpdated -= new SqlRowUpdatedEventHandler( DataSource_RowUpdated );
					else if ( m_DataSource is OracleDataAdapter )
						( (OracleDataAdapter)m_DataSource ).RowUpdated -= new OracleRowUpdatedEventHandler( DataSource_RowUpdated );
					else if ( m_DataSource is OdbcDataAdapter )
						( (OdbcDataAdapter)m_DataSource ).RowUpdated -= new OdbcRowUpdatedEventHandler( DataSource_RowUpdated );
					break;
			}
		}

		/// <summary>
		/// Runs the select command of the data adapter (its connection is open) and returns its
		/// reader; null when the adapter has no select command or the command fails.
		/// </summary>
		private IDataReader GetReader()
		{
			IDbDataAdapter adapter = m_DataSource as IDbDataAdapter;
			if ( adapter == null || adapter.SelectCommand == null )
				return null;

			try
			{
				return adapter.SelectCommand.ExecuteReader();
			}
			catch ( DbException )
			{
				return null;
			}
		}
	}
}
