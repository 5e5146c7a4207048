/*
 * Holds parallel data series that share row positions, and moves data between them and ADO.NET
 * tables, views and readers. DataSeriesCollection picks one master series whose values drive Sort,
 * and every swap there is repeated in the other series so rows stay together. The Fill methods
 * clear every series and append one value per named column per row, and ExportToDataTable turns
 * positions back into table rows; export and sorting require all series to have equal lengths.
 * DataSeriesGrid gathers a collection from a SeriesBase, shows it through a DataView over the
 * exported table, and UpdateSeries refills the collection from that view by series name.
 * DataSeriesSubset stores sets of row indices as inclusive ranges in two parallel lists, which
 * DataSeriesSubsetEnumerator walks index by index.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Design;

using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Each element is a DataSeries, and position i in every series is treated as one row; the
	/// master index starts at 0 and selects the series that Sort orders by.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]	
	public class DataSeriesCollection : RebindableArrayList
	{
		public DataSeriesCollection() : base( typeof( DataSeries ) )
		{
			m_nMasterDataSeries = 0;
		}

		public int MasterDataSeries
		{
			get
			{
				return m_nMasterDataSeries;
			}
			set
			{
				// The check uses the current Count, so no master can be set on an empty
				// collection, and removing series later can leave the stored index out of range;
				// Sort re-checks it before use.
				if( value < 0 || value >= base.Count )
					throw new Exception( "Invalid data series index" );

				m_nMasterDataSeries = value;
			}
		}

		/// <summary>
		/// Linear search by string equality; with duplicate names the first match in list order is
		/// returned, and null when nothing matches.
		/// </summary>
		public DataSeries FindByName( string sName )
		{
			foreach( DataSeries tmp in this )
			{
				if( tmp.Name == sName )
					return tmp;
			}

			return null;
		}

		/// <summary>
		/// Restricts the master series to Double or String before sorting with Comparer.Default,
		/// which compares values through IComparable.
		/// </summary>
		public void Sort( DataSeriesSortOrder order )
		{
			if( m_nMasterDataSeries < 0 || m_nMasterDataSeries >= base.Count )
				throw new Exception( "Invalid master data series index" );

			DataSeries masterDS = (DataSeries)this[m_nMasterDataSeries];
			if( masterDS.DataSeriesType !=  DataSeriesType.Double 
				&& masterDS.DataSeriesType !=  DataSeriesType.String )
				throw new Exception( "The type of the master data series must be Double or String in order to use the default Sort operation" );

			Sort( order, Comparer.Default );
		}
		/// <summary>
		/// Bubble sort over the master series: each pass swaps adjacent out-of-order values and
		/// repeats until a pass makes no swap. Equal values are never swapped, so rows with equal
		/// keys keep their relative order.
		/// </summary>
		public void Sort( DataSeriesSortOrder order, IComparer comparer )
		{
			if( base.Count == 0 )
				return;
			if( comparer == null )
				throw new Exception( "The comparer cannot be null" );
			if( m_nMasterDataSeries < 0 || m_nMasterDataSeries >= base.Count )
				throw new Exception( "Invalid master data series index" );

			// Throws when series lengths differ, since the swaps below index every series at the
			// master's positions.
			int nSeriesLength = GetSafeSeriesLenght();
			DataSeries ds, masterDS;
			object obj, obj2;
			int nResult;
			bool bNeedToSort = true;
			masterDS = ( DataSeries )this[m_nMasterDataSeries];
			while( bNeedToSort )
			{
				bNeedToSort = false;
				for( int j = 1; j < nSeriesLength; ++j )
				{
					obj = masterDS[j];
					obj2 = masterDS[j-1];
					nResult = comparer.Compare( obj, obj2 );
					// Example in Ascending order: master values 3 then 1 at j=1 compare as 1
					// against 3, giving a negative result, so they swap to 1, 3 and another pass
					// is run.
					if( nResult != 0 
						&& ( (nResult < 0 && order == DataSeriesSortOrder.Ascending ) 
						| (nResult > 0 && order == DataSeriesSortOrder.Descending ) ) )
					{
						masterDS[j] = obj2;
						masterDS[j-1] = obj;
						// Applies the same swap of positions j-1 and j to every non-master series;
						// the master itself was swapped just above.
						for( int i = 0; i < base.Count; ++i )
						{
							if( i == m_nMasterDataSeries )
								continue;
							ds = (DataSeries)this[i];
							obj = ds[j];
							ds[j] = ds[j-1];
							ds[j-1] = obj;
						}
						bNeedToSort = true;
					}
				}
			}
		}

		/// <summary>
		/// Clears all series first, then for each reader row appends the value of the i-th named
		/// column to the i-th series, so names map to series by position. A type mismatch throws
		/// mid-read, leaving the series holding the rows added so far.
		/// </summary>
		public void FillFromDataReader( OleDbDataReader reader, string[] arrColumnNames )
		{
			if( reader == null )
				throw new Exception( "OleDBDataReader is not specified" );
			// Requires one column name per series unless the collection holds no series.
			CheckSeriesAndCollumns( arrColumnNames );

			CleanUpSeries();
			int nIndex;
			object temp;
			DataSeries ds;
			while( reader.Read() )
			{
				for( int i = 0; i < arrColumnNames.Length; ++i )
				{
					// The ordinal lookup is repeated for every row and column; GetOrdinal throws
					// when a name is not in the result set.
					nIndex = reader.GetOrdinal( (string)arrColumnNames.GetValue( i ) );
					temp = reader.GetValue( nIndex );
					ds = (DataSeries)this[i];
					// Checks the runtime type of each value, so a DBNull cell is checked as DBNull
					// rather than as the column type.
					if( ! ds.IsCompatibleType( temp.GetType() ) )
						throw new Exception( "The series: " + ds.Name + " does not accept objects from type: " + temp.GetType().ToString() );
					ds.Add( temp );
				}
			}
		}

		/// <summary>
		/// Unlike the reader version, resolves and type-checks every column once, from the column's
		/// declared DataType, before any row is added, so a bad name or type throws with the series
		/// cleared but still empty.
		/// </summary>
		public void FillFromDataTable( DataTable table, string[] arrColumnNames )
		{
			if( table == null )
				throw new Exception( "DataTable is not specified" );
			CheckSeriesAndCollumns( arrColumnNames );

			CleanUpSeries();
			int[] arrIndexes = new int[ arrColumnNames.Length ];
			int nResult;
			DataSeries ds;
			for( int i = 0; i < arrColumnNames.Length; i++ )
			{
				nResult = table.Columns.IndexOf( (string)arrColumnNames.GetValue( i ) );
				if( nResult == -1 )
					throw new Exception( "The specified collumn: " + (string)arrColumnNames.GetValue( i ) + " is not a member of the data table" );
				ds = (DataSeries)this[i];
				if( ! ds.IsCompatibleType( table.Columns[nResult].DataType ) )
					throw new Exception( "The series: " + ds.Name + " does not accept objects from type: " + table.Columns[nResult].DataType.ToString() );
				arrIndexes[i] = nResult;
			}

			// Rows are appended in table order, and cell values, DBNull included, go to the series
			// with no per-cell type check here.
			for( int j = 0; j < table.Rows.Count; j++ )
			{
				for( int i = 0; i < arrIndexes.Length; i++ )
				{
					((DataSeries)this[i]).Add( table.Rows[j][arrIndexes[i]] );
				}
			}
		}
		/// <summary>
		/// Same as FillFromDataTable, but column names and types come from the view's underlying
		/// table while rows come from the view, so its filter and sort decide which rows are added
		/// and in what order.
		/// </summary>
		public void FillFromDataView( DataView view, string[] arrColumnNames )
		{
			if( view == null )
				throw new Exception( "DataView is not specified" );
			CheckSeriesAndCollumns( arrColumnNames );

			CleanUpSeries();
			int[] arrIndexes = new int[ arrColumnNames.Length ];
			int nResult;
			DataSeries ds;
			for( int i = 0; i < arrColumnNames.Length; i++ )
			{
				nResult = view.Table.Columns.IndexOf( (string)arrColumnNames.GetValue( i ) );
				if( nResult == -1 )
					throw new Exception( "The specified collumn: " + (string)arrColumnNames.GetValue( i ) + " is not a member of the data table" );
				ds = (DataSeries)this[i];
				if( ! ds.IsCompatibleType( view.Table.Columns[nResult].DataType ) )
					throw new Exception( "The series: " + ds.Name + " does not accept objects from type: " + view.Table.Columns[nResult].DataType.ToString() );
				arrIndexes[i] = nResult;
			}
			// view.Count is the number of rows the view currently exposes, and view[j].Row is the
			// underlying DataRow.
			for( int j = 0; j < view.Count; j++ )
			{
				for( int i = 0; i < arrIndexes.Length; i++ )
				{
					((DataSeries)this[i]).Add( view[j].Row[arrIndexes[i]] );
				}
			}
		}

		/// <summary>
		/// Builds one column per series, named after the series and typed by its DataSeriesType
		/// with a default value, then one row per series position. Series lengths must match, and
		/// duplicate series names make Columns.Add throw, which is why the grid checks
		/// HasDublicateSeriesNames first.
		/// </summary>
		public DataTable ExportToDataTable( string tableName )
		{
			int nSeriesLength = GetSafeSeriesLenght();

			DataTable outTable = new DataTable( tableName );

			DataColumn dc;
			foreach( DataSeries ds in this )
			{
				dc = null;
				switch( ds.DataSeriesType )
				{
					case DataSeriesType.Double:
						dc = outTable.Columns.Add( ds.Name, typeof( double ) );
                        dc.DefaultValue = 0.0;
						break;
					case DataSeriesType.String:
						dc = outTable.Columns.Add( ds.Name, typeof( string ) );
                        dc.DefaultValue = "";
						break;
					case DataSeriesType.FillEffect:
						dc = outTable.Columns.Add( ds.Name, typeof( FillEffect ) );
                        dc.DefaultValue = new FillEffect( System.Drawing.Color.Red );
						break;
					case DataSeriesType.LineProperties:
						dc = outTable.Columns.Add( ds.Name, typeof( LineProperties ) );
                        dc.DefaultValue = new LineProperties(1,System.Drawing.Color.Black );
						break;
                    case DataSeriesType.CursorType:
                        dc = outTable.Columns.Add( ds.Name, typeof( Xceed.Chart.GraphicsCore.CursorType ) );
                        dc.DefaultValue = Xceed.Chart.GraphicsCore.CursorType.Cross;
                        break;
                    case DataSeriesType.Bool:
						dc = outTable.Columns.Add( ds.Name, typeof( bool ) );
                        dc.DefaultValue = true;
						break;	
				}
                dc.ReadOnly = false;
			}
				
			DataSeries tmpDS;
			object[] outRow;
			for( int i = 0; i < nSeriesLength; i++ )
			{
				// Row i takes position i of every series in collection order, matching the column
				// order added above.
				outRow = new object[ base.Count ];
				for( int j = 0; j < base.Count; j++ )
				{
					tmpDS = (DataSeries)this[j];
					outRow[j] = tmpDS[i];
				}
				outTable.Rows.Add( outRow );
			}

			return outTable;
		}

		/// <summary>
		/// Delegates to each series in collection order; what each series drops is decided by
		/// DataSeries.RemoveSubset.
		/// </summary>
		public void RemoveSubset( DataSeriesSubset subset )
		{
			foreach( DataSeries ds in this )
			{
				ds.RemoveSubset( subset );
			}
		}
		public void ExtractSubset( DataSeriesSubset subset )
		{
			foreach( DataSeries ds in this )
			{
				ds.ExtractSubset( subset );
			}
		}
		
		/// <summary>
		/// Returns true for zero or one series; otherwise compares every count with the first
		/// series' count. Unlike GetSafeSeriesLenght it reports a mismatch instead of throwing.
		/// </summary>
		public bool IsAligned()
		{
			DataSeries tempDS;
			bool bFirst = true;
			int nCount = 0;
			for( int i = 0; i < base.Count; i++ )
			{
				if( bFirst )
				{
					tempDS = (DataSeries)this[i];
					nCount = tempDS.Count;
					bFirst = false;
				}
				else
				{
					tempDS = (DataSeries)this[i];
					if( tempDS.Count != nCount )
						return false;
				}
			}

			return true;
		}
		/// <summary>
		/// Pads every shorter series at its end up to the longest count with a per-type default
		/// value. Example: counts 3 and 5 give the first series two appended defaults. A series
		/// whose type has no case here is left unpadded.
		/// </summary>
		public void Align()
		{
			int nMaxCount = 0;
			foreach( DataSeries ds in this )
			{
				if( ds.Count > nMaxCount )
					nMaxCount = ds.Count;
			}

			foreach( DataSeries ds in this )
			{
				if( ds.Count < nMaxCount )
				{
					for( int i = ds.Count; i < nMaxCount; i++ )
					{
						switch( ds.DataSeriesType )
						{
							case DataSeriesType.Bool:
								ds.Add( true );
								break;
						    case DataSeriesType.CursorType:
                                ds.Add( Xceed.Chart.GraphicsCore.CursorType.Cross );
						        break;
                            case DataSeriesType.Double:
								ds.Add( 0.0f );
								break;
							case DataSeriesType.FillEffect:
								ds.Add( new FillEffect( System.Drawing.Color.Red ) );
								break;
							case DataSeriesType.LineProperties:
								ds.Add( new LineProperties(1, System.Drawing.Color.Black ) );
								break;
							case DataSeriesType.String:
								ds.Add( "");
								break;
						}
					}
				}		
			}
		}

		/// <summary>
		/// Compares every ordered pair of series names, so cost grows with the square of the count;
		/// the grid needs unique names because exported columns are named after series.
		/// </summary>
		internal bool HasDublicateSeriesNames()
		{
			for( int i = 0; i < base.Count; i++ )
			{
				DataSeries tempDS1 = (DataSeries)this[i];
				for( int j = 0; j < base.Count; j++ )
				{
					if( i == j )
						continue;
					DataSeries tempDS2 = (DataSeries)this[j];
					if( tempDS1.Name == tempDS2.Name )
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Index of the master series used by Sort; validated when set through MasterDataSeries and
		/// again in Sort.
		/// </summary>
		int m_nMasterDataSeries;

		/// <summary>
		/// Empties each series but keeps the series objects themselves and their order.
		/// </summary>
		void CleanUpSeries()
		{
			for( int i = 0; i < base.Count; i++ )
			{
				( (DataSeries)this[ i ] ).Clear();
			}
		}

		/// <summary>
		/// Accepts any column array when there are no series; otherwise requires a non-null array
		/// with exactly one name per series.
		/// </summary>
		void CheckSeriesAndCollumns( Array arrColumnNames )
		{
			if( base.Count == 0 )
				return;
			if( arrColumnNames == null )
				throw new Exception( "The collumns array cannot be null" );
			if( arrColumnNames.Length == 0 )
				throw new Exception( "The collumns array cannot be empty" );
			if( arrColumnNames.Length != base.Count )	   
				throw new Exception( "collumns array size must mach number of data series contained in the collection" );
		}

		/// <summary>
		/// Returns the common length of all series, or 0 when there are none, and throws as soon as
		/// any length differs from the first.
		/// </summary>
		int GetSafeSeriesLenght()
		{
			DataSeries tempDS;
			bool bFirst = true;
			int nCount = 0;
			for( int i = 0; i < base.Count; i++ )
			{
				if( bFirst )
				{
					tempDS = (DataSeries)this[i];
					nCount = tempDS.Count;
					bFirst = false;
				}
				else
				{
					tempDS = (DataSeries)this[i];
					if( tempDS.Count != nCount )
						throw new Exception( "The specified data series must have the same size" );
				}
			}

			return nCount;
		}
	}

	
	/// <summary>
	/// Collection editor form for data series; it lists each item by series name with the data
	/// series icon and creates an empty DataSeriesCollection for new collections.
	/// </summary>
	[EditorBrowsableAttribute( EditorBrowsableState.Never )]
	internal class DataSeriesCollectionForm : CollectionForm
	{
		public DataSeriesCollectionForm( bool bTopLevel ) : base( "Data Series Collection Editor", bTopLevel )
		{
			m_bHasToolbar = false;
		}

		protected override object CreateCollection()
		{
			return new DataSeriesCollection();
		}

		protected override string GetObjectName( object obj, int index )
		{
			return ( (DataSeries)obj ).Name ;
		}

		protected override int GetImageIndex( object obj, int index )
		{
			return (int)CollectionFormIcons.DataSeries;
		}
	}

	/// <summary>
	/// Property grid converter that shows a series' browsable properties but hides EmptyDataPoints
	/// and ValueFormat unless the series type is Double.
	/// </summary>
	[EditorBrowsableAttribute( EditorBrowsableState.Never )]
	internal class DataSeriesConverter : ExpandableObjectConverter
	{
		public DataSeriesConverter() : base()
		{}

		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
		{

			// Returns null when context or value is null or the value is not a DataSeries.
			if(context != null && value != null )
			{
				// Parse the property descriptors and remove all the properties that are not related to the selected dataseries type ...
				if(value is DataSeries)
				{
					DataSeries tmp = value as DataSeries;
					
					PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties( value, new Attribute[]{ new BrowsableAttribute(true)} );
					PropertyDescriptorCollection tempCollection = new PropertyDescriptorCollection(null);

					for(int i=0; i < propertyCollection.Count; i++)
					{
						try
						{
							PropertyDescriptor tmpPD = propertyCollection[i];
							
							// if the EmptyDataPoints property and the series type is not Double, we must skip it
							if( tmpPD.Name == "EmptyDataPoints" && tmp.DataSeriesType != DataSeriesType.Double )
								continue;
							// same thing for the ValueFormat ....
							if( tmpPD.Name == "ValueFormat" && tmp.DataSeriesType != DataSeriesType.Double )
								continue;

							tempCollection.Add( tmpPD );
						}
						catch( Exception ex )
						{
							// An exception while copying one descriptor is shown in a message box,
							// that property is left out and the loop goes on.
							System.Windows.Forms.MessageBox.Show( ex.Message );
						}
					}

					return tempCollection;
				}
			}

			return null;
		}
	}

	#region DataSeriesGrid

	/// <summary>
	/// Grid editor for a series' data: UpdateFromSeries loads its data series into a bound table
	/// and UpdateSeries writes edited rows back. Both go through GetDataSeries, so the series
	/// written back are chosen the same way as the ones loaded.
	/// </summary>
	[ToolboxItem(false)]
	public class DataSeriesGrid : DataGrid
	{
		/// <summary>
		/// Masks passed to GetDataSeries to narrow which series the grid shows; by default all are
		/// included and none excluded.
		/// </summary>
		protected DataSeriesMask m_IncludedDS;
		protected DataSeriesMask m_ExcludedDS;
		protected DateTime m_gridMouseDownTime;

		public DataSeriesGrid()
		{
			m_IncludedDS = DataSeriesMask.All;
			m_ExcludedDS = DataSeriesMask.None;
			m_gridMouseDownTime = DateTime.Now;
		}

		/// <summary>
		/// Returns false when nothing is bound. Otherwise it refills each series from the view
		/// column of the same name and hands the collection back to the series; the cast expects
		/// the DataView bound by UpdateFromSeries.
		/// </summary>
		public bool UpdateSeries( SeriesBase series )
		{
			if(this.DataSource == null )
				return false;
			DataView view = (DataView)this.DataSource;

			DataSeriesCollection DSC = GetDataSeries( series );
            string[] columns = new string[DSC.Count];
			for(int i = 0; i < DSC.Count; i++)
            {
				DataSeries temp = (DataSeries)DSC[i];
                columns[i] = temp.Name;
            }
			DSC.FillFromDataView( view, columns );
			series.SetDataSeries( DSC );
			return true;
		}

		/// <summary>
		/// Unbinds the grid, removes child controls other than scroll bars, clears table styles,
		/// then rebuilds a table from the series and binds it through a DataView. A null series
		/// leaves the grid empty, and so do duplicate series names, after a message.
		/// </summary>
		public void UpdateFromSeries( SeriesBase series )
		{			
			this.DataSource = null;
			
			// i is stepped back after each removal because RemoveAt shifts the remaining controls
			// down one place.
			for(int i = 0; i < this.Controls.Count; i++)
			{
				if( ! ( this.Controls[i] is ScrollBar ) )
				{
					this.Controls.RemoveAt( i );
					i--;
				}
			}
			this.TableStyles.Clear();

			if( series == null )
				return;

			DataSeriesCollection DSC = GetDataSeries( series );
			if( DSC.HasDublicateSeriesNames() )
			{
				MessageBox.Show( "The data series collection for this data series contains series with dublicate names therefore a table representation cannot be created" );
				return;
			}
		

			DataTable table = DSC.ExportToDataTable( "Data" );

			DataGridTableStyle tableStyle = new DataGridTableStyle();
			DataGridColumnStyle colStyle;

			foreach(DataSeries ds in DSC)
			{
				// Each series supplies its own column style; mapping it by series name ties it to
				// the table column of that name created by ExportToDataTable.
				colStyle = ds.GetDataGridColumnStyle();	
				colStyle.HeaderText = ds.Name;
				colStyle.MappingName = ds.Name;
				colStyle.ReadOnly = false;
				tableStyle.GridColumnStyles.Add( colStyle );
			}
			
			DataView view = new System.Data.DataView( table );
			this.DataSource = view;
			view.AllowEdit = true;
			view.AllowDelete = true;
			view.AllowNew = true;

			tableStyle.DataGrid = this;
			// "Data" matches the table name passed to ExportToDataTable, which the table style
			// needs in order to apply to the bound view.
			tableStyle.MappingName = "Data";
			this.TableStyles.Add( tableStyle );
		}

		/// <summary>
		/// Gathers all series except coordinate-type and error-calculation ones, adds the
		/// appearance and interactivity series and pads all of them with Align. It then keeps only
		/// those also found, by reference, in the set chosen by the IncludedSeries and
		/// ExcludedSeries masks; series dropped here have still been padded.
		/// </summary>
		public virtual DataSeriesCollection GetDataSeries( SeriesBase series )
		{
            DataSeriesCollection DSC = series.GetDataSeries(DataSeriesMask.All, (DataSeriesMask.CoordinateType | DataSeriesMask.ErrorCalculation), true);
            DataSeriesCollection DSCApp = series.GetDataSeries(DataSeriesMask.Appearance, DataSeriesMask.None, true);
            DataSeriesCollection DSCInt = series.GetDataSeries(DataSeriesMask.Interactivity, DataSeriesMask.None, true);
            DataSeriesCollection DSTemp = series.GetDataSeries(m_IncludedDS, m_ExcludedDS, true);
		
			DSC.AddRange( DSCApp );
			DSC.AddRange( DSCInt );
			DSC.Align();

			for(int i = 0; i < DSC.Count; i++)
			{
				DataSeries tempDS = (DataSeries)DSC[i];
				bool bRemove = true;
				for(int j = 0; j < DSTemp.Count; j++ )
				{
					DataSeries tempDS2 = (DataSeries)DSTemp[j];
					if( (object)tempDS == (object)tempDS2 )
					{
						bRemove = false;
						break;
					}
				}
				if( bRemove == true )
				{
					// Stepping i back after RemoveAt keeps the next series from being skipped.
					DSC.RemoveAt( i );
					i--;
				}
			}
			return DSC;
		}

		public DataSeriesMask IncludedSeries
		{
			get
			{
				return m_IncludedDS;
			}
			set
			{
				m_IncludedDS = value;
			}
		}
		public DataSeriesMask ExcludedSeries
		{
			
			get
			{
				return m_ExcludedDS;
			}
			set
			{
				m_ExcludedDS = value;
			}
		}
	}

	#endregion // DataSeriesGrid

	#region DataSeriesSubset

	/// <summary>
	/// A set of indices stored as inclusive ranges, m_arrBegin[i] to m_arrEnd[i], held as boxed
	/// ints in two lists of equal length. Adding methods end in Compress, which sorts ranges by
	/// start and merges overlapping or touching ones.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Editor( typeof( ObjectEditor ), typeof( UITypeEditor ) )]
	public class DataSeriesSubset : System.Collections.IEnumerable, System.ICloneable, IUserControlSupport
	{
		public DataSeriesSubset()
		{
			m_arrBegin = new ArrayList();
			m_arrEnd = new ArrayList();
		}

		public object Clone()
		{
			Xceed.Chart.Utilities.ReflectorReplicator rr = new Xceed.Chart.Utilities.ReflectorReplicator();
			DataSeriesSubset outObj = (DataSeriesSubset)rr.Replicate(this);
			return outObj;
		}

		public UserControlBase GetUserControl()
		{
			DataSeriesSubsetUserControl dssUC = new DataSeriesSubsetUserControl();
			return dssUC;
		}

		public IEnumerator GetEnumerator()
		{
			IEnumerator out_DsEnum;
			out_DsEnum = new DataSeriesSubsetEnumerator(this);
			return out_DsEnum;
		}

		/// <summary>
		/// Lists ranges in stored order, a single index alone and others as begin-end, joined by
		/// commas: ranges 1..1 and 4..6 give "1,4-6", and an empty subset gives an empty string.
		/// </summary>
		public override string ToString()
		{
			string tmp = "";
			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				if( (int)m_arrBegin[i] == (int)m_arrEnd[i])
					tmp += ((int)m_arrBegin[i]).ToString();
				else
				{
					tmp += ((int)m_arrBegin[i]).ToString();
					tmp += "-";
					tmp += ((int)m_arrEnd[i]).ToString();
				}
				if( i != m_arrBegin.Count - 1 )
					tmp += ",";
			}
			return tmp;
		}

		// Main functions
		public void Clear()
		{
			m_arrBegin.Clear();
			m_arrEnd.Clear();
		}
		/// <summary>
		/// Ignores indices already covered; otherwise adds a one-index range and merges it, so
		/// adding 3 to {1-2} gives {1-3}.
		/// </summary>
		public void AddIndex( int index )
		{
			// Zero is accepted; only negative indices throw.
			if( index < 0 )
				throw new System.ArgumentException( "index must be greater than 0");
			if( Contains( index ) )
				return;
			m_arrBegin.Add( index );
			m_arrEnd.Add( index );
			this.Compress();
		}
		/// <summary>
		/// Adds the range even when it overlaps existing ones and relies on Compress to merge it;
		/// begin equal to end is allowed.
		/// </summary>
		public void AddRange( int beginIndex, int endIndex )
		{
			if(beginIndex < 0 )
				throw new System.ArgumentException( "Begin index must be greater than 0" );
			if( endIndex < beginIndex )
				throw new System.ArgumentException( "End index must be greater than begin index" );
			m_arrBegin.Add( beginIndex );
			m_arrEnd.Add( endIndex );
			this.Compress();
		}
		/// <summary>
		/// Splits the range holding the index into the parts before and after it, appending those
		/// parts, removing the original and re-sorting. Example: removing 5 from 3-7 leaves 3-4 and
		/// 6-7.
		/// </summary>
		public void RemoveIndex( int index )
		{
			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				if( index >= (int)m_arrBegin[i] && index <= (int)m_arrEnd[i] )
				{
					if( m_arrBegin[i] == m_arrEnd[i] )
					{
						m_arrBegin.RemoveAt( i );
						m_arrEnd.RemoveAt( i );
						return;
					}

					if( index > (int)m_arrBegin[i] )
					{
						m_arrBegin.Add( m_arrBegin[i] );
						m_arrEnd.Add( index - 1 );
					}
					if( index < (int)m_arrEnd[i] )
					{
						m_arrBegin.Add( index + 1 );
						m_arrEnd.Add( m_arrEnd[i] );
					}
					m_arrBegin.RemoveAt(i);
					m_arrEnd.RemoveAt( i );
					this.Sort();
				}
			}
		}
		/// <summary>
		/// Trims each range that overlaps begin..end: ranges inside it are removed, ranges crossing
		/// one side are cut back, and a range spanning it is split in two. Example: removing 4-5
		/// from 2-8 leaves 2-3 and 6-8.
		/// </summary>
		public void RemoveRange( int beginIndex, int endIndex )
		{
			if( beginIndex < 0 )
				throw new System.ArgumentException( "Begin index must be greater than 0" );
			if( endIndex < beginIndex )
				throw new System.ArgumentException( "End index must be greater than begin index" );
			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				if( (int)m_arrBegin[i] <= endIndex && (int)m_arrEnd[i] >= beginIndex )
				{
					if( beginIndex <= (int)m_arrBegin[i] )
					{
						if( endIndex >= (int)m_arrEnd[i] )
						{
							m_arrBegin.RemoveAt( i );
							m_arrEnd.RemoveAt( i );
							// i-- re-examines the range that shifted into slot i.
							i--;
						}
						else
							m_arrBegin[i] = endIndex + 1;
					}
					else 
					{
						if( (int)m_arrEnd[i] <= endIndex )
							m_arrEnd[i] = beginIndex - 1;
						else
						{
							m_arrBegin.Insert( i + 1, endIndex + 1 );
							m_arrEnd.Insert( i + 1, m_arrEnd[i] );
							m_arrEnd[i] = beginIndex - 1;
							// i++ skips the inserted right part, which starts after endIndex and
							// so cannot overlap the removed range.
							i++;
						}
					}
				}
			}
		}
		/// <summary>
		/// Copies both lists; the boxed ints are immutable, so the two subsets share no state
		/// afterwards.
		/// </summary>
		public void FromSubset( DataSeriesSubset sourceSubset )
		{
			m_arrBegin = (ArrayList)sourceSubset.m_arrBegin.Clone();
			m_arrEnd = (ArrayList)sourceSubset.m_arrEnd.Clone();
		}
		/// <summary>
		/// Linear scan over every range, so it does not depend on the ranges being sorted or
		/// merged.
		/// </summary>
		public bool Contains( int index )
		{
			for( int i = 0; i < m_arrBegin.Count; i++ )
			{
				if( index >= (int)m_arrBegin[i] && index <= (int)m_arrEnd[i] )
					return true;
			}
			return false;
		}
		/// <summary>
		/// Union: adds each index of the other subset one at a time without merging, then merges
		/// once, so a large range costs one entry per index until Compress runs.
		/// </summary>
		public void Combine( DataSeriesSubset subset )
		{
			IEnumerator enumerator = subset.GetEnumerator();
			while( enumerator.MoveNext() )
			{
				if( ! Contains( (int)enumerator.Current ) )
					AddIndexNoCompress( (int)enumerator.Current );
			}
			Compress();
		}
		/// <summary>
		/// Keeps only indices also in the other subset; the ranges are copied into temp first
		/// because this subset is cleared before being rebuilt and the enumerator reads the lists
		/// directly.
		/// </summary>
		public void Intersect( DataSeriesSubset subset )
		{
			DataSeriesSubset temp = new DataSeriesSubset();
			temp.FromSubset( this );
			this.Clear();
			IEnumerator enumerator = temp.GetEnumerator();
			while( enumerator.MoveNext() )
			{
				if( subset.Contains( (int) enumerator.Current ) )
					AddIndexNoCompress( (int)enumerator.Current );
			}
			Compress();
		}
		/// <summary>
		/// Same rebuild as Intersect, keeping indices the other subset lacks; example: {1-5} minus
		/// {2-3} gives {1,4-5}.
		/// </summary>
		public void Subtract( DataSeriesSubset subset )
		{
			DataSeriesSubset temp = new DataSeriesSubset();
			temp.FromSubset( this );
			this.Clear();
			IEnumerator enumerator = temp.GetEnumerator();
			while( enumerator.MoveNext() )
			{
				if( ! subset.Contains( (int) enumerator.Current ) )
					AddIndexNoCompress( (int)enumerator.Current );
			}
			Compress();
		}

		/// <summary>
		/// Parallel lists: entry i of each holds the start and end of one inclusive range, and the
		/// enumerator reads them directly.
		/// </summary>
		internal ArrayList m_arrBegin;
		internal ArrayList m_arrEnd;

		internal void AddIndexNoCompress( int index )
		{
			m_arrBegin.Add( index );
			m_arrEnd.Add( index );
		}
		/// <summary>
		/// Sorts by start, then folds each following range into range i while its start is at most
		/// end[i]+1. The inner loop's j--, j++ leaves j at i+1, so each merge removes that entry
		/// and the next range moves into its place. Example: 1-2, 3-4, 7-7 become 1-4, 7-7.
		/// </summary>
		internal void Compress()
		{
			Sort();
			for( int i = 0; i < m_arrBegin.Count - 1; i++ )
			{
				for( int j = i + 1; j < m_arrBegin.Count; j-- , j++ )
				{
					if( (int)m_arrEnd[i] < ( (int)m_arrBegin[j] - 1 ))
						break;
					if( (int)m_arrEnd[i] < (int)m_arrEnd[j] )
						m_arrEnd[i] = m_arrEnd[j];
					m_arrBegin.RemoveAt( j );
					m_arrEnd.RemoveAt( j );
				}
			}
		}
		/// <summary>
		/// Bubble sort by start, swapping each end together with its start so ranges stay paired.
		/// </summary>
		internal void Sort()
		{
			bool bNeedSort = true;
			while( bNeedSort )
			{
				bNeedSort = false;
				for( int i = 1; i < m_arrBegin.Count; i++ )
				{
					if( (int)m_arrBegin[i] < (int)m_arrBegin[i-1] )
					{
						int temp = (int)m_arrBegin[i];
						m_arrBegin[i] = m_arrBegin[i-1];
						m_arrBegin[i-1] = temp;

						temp  = (int)m_arrEnd[i];
						m_arrEnd[i] = m_arrEnd[i-1];
						m_arrEnd[i-1] = temp;

						bNeedSort = true;
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Walks each index of each range in stored order, from begin to end inclusive; Current reads
	/// -1 until MoveNext first returns true.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class DataSeriesSubsetEnumerator : System.Collections.IEnumerator
	{
		public DataSeriesSubsetEnumerator( DataSeriesSubset subset)
		{
			this.m_Subset = subset;
			this.Reset();
		}

		#region - IEnumerator Members -

		public object Current
		{
			get
			{
				return m_nIndex;
			}
		}
		/// <summary>
		/// The first call moves to the start of range 0; later calls step within the current range
		/// or jump to the next range's start, returning false after the last range. Example: ranges
		/// 1-2 and 5-5 yield 1, 2, 5.
		/// </summary>
		public bool MoveNext()
		{
			if( this.m_nRangeIndex == -1 )
			{
				if( this.m_Subset.m_arrBegin.Count == 0 )
					return false;
				m_nRangeIndex = 0;
				m_nIndex = (int)m_Subset.m_arrBegin[0];
				return true;
			}
			if( this.m_nIndex + 1 > (int)m_Subset.m_arrEnd[ m_nRangeIndex ] )
			{
				if( this.m_nRangeIndex + 1 > m_Subset.m_arrBegin.Count - 1 )
					return false;
				m_nRangeIndex++;
				m_nIndex = (int)m_Subset.m_arrBegin[m_nRangeIndex];
				return true;
			}
			m_nIndex++;
			return true;
		}
		public void Reset()
		{
			m_nIndex = -1;
			m_nRangeIndex = -1;
		}
		#endregion

		private DataSeriesSubset m_Subset;
		/// <summary>
		/// m_nIndex is the current index value and m_nRangeIndex the position of its range; -1 in
		/// both means enumeration has not started.
		/// </summary>
		private int m_nIndex;
		private int m_nRangeIndex;
	}

	#endregion // DataSeriesSubset
}
