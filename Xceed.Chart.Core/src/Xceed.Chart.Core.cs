using System;
using System.Data;
using System.Collections;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using Microsoft.CSharp;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
/// <summary>
/// Represents a typed series of values used by the chart.
/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual), System.ComponentModel.TypeConverterAttribute(typeof(Xceed.Chart.Core.DataSeriesConverter))]
	public	partial class DataSeries : ArrayList, IRebindable, ICloneable
	{
		/// <summary>
		/// Constructs a DataSeries object having the specified type, name and mask.
		/// </summary>
		public	DataSeries(DataSeriesType type, string name, DataSeriesMask mask)
		{
			m_DataSeriesType=type;
			m_DataSeriesMask=mask;
			m_sName=name;
			m_ValueFormat=new ValueFormatting();
			m_ValueFormat.Format=ValueFormat.Default;
			m_EmptyDataPoints=new EmptyDataPoints();
			m_sColumnName="";
			m_bIsBind=false;
		}

		// Regular object methods replacement
		internal static void		ReplaceDataSeries(IRebindableParent parent, ref DataSeries replacedSeries, DataSeries replaceWithSeries)
		{
			// Throw an exception if we try to assign a null value to a dataseries
			if (replaceWithSeries==null)
			{
				throw new Exception("The null value cannot be assigned to a data series property");
			}

			// Now check if the data series are different
			if (replacedSeries.DataSeriesType!=replaceWithSeries.DataSeriesType)
			{
				// Clone the other data series
				replaceWithSeries=(DataSeries) replaceWithSeries.Clone();
				// Change its type
				replaceWithSeries.m_DataSeriesType=replacedSeries.DataSeriesType;
			}

			// Replace the name if empty
			if (replaceWithSeries.Name=="")
			{
				replaceWithSeries.Name=replacedSeries.Name;
			}

			// Replace the data series - since the item if a reference
			// to an object, no refreshing is required
			replacedSeries=replaceWithSeries;
			replaceWithSeries.UpdateBackpointers(parent);
		}

		// IRebindable interface implementation
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent=parent;

			ReflectorReplicator rr=new ReflectorReplicator();
			rr.UpdateBackpointers(this, parent);

			// If type is FillEffect, also loop through each item
			if (m_DataSeriesType==DataSeriesType.FillEffect)
			{
				foreach(IRebindable item in this)
				{
					item.UpdateBackpointers(parent);
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearBackpointers()
		{
			m_Parent=null;

			ReflectorReplicator rr=new ReflectorReplicator();
			rr.ClearBackpointers(this);

			// If type is FillEffect, also loop through each item
			if (m_DataSeriesType==DataSeriesType.FillEffect)
			{
				foreach(IRebindable item in this)
				{
					item.ClearBackpointers();
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CreateNonSerializedObjects()
		{
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IRebindableParent	GetParent()
		{
			return m_Parent;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void	SetParent(IRebindableParent parent)
		{
			m_Parent=parent;
		}

		/// <summary>
		/// Returns the type of the data series.
		/// </summary>
		[Category("General"),Description("Determines the type of objects contained in this data series.")]
		public DataSeriesType DataSeriesType
		{
			get
			{
				return m_DataSeriesType;
			}
		}

		/// <summary>
		/// Specifies the name of the data series.
		/// </summary>
		[Category("General"),Description("Specifies the Name of the data series.")]
		public string Name
		{
			get
			{
				return m_sName;
			}
			set
			{
				m_sName=value;
			}
		}

		/// <summary>
		/// Controls the formatting of the values contained in the data series.
		/// </summary>
		[Category("Formatting"),Description("Controls the formatting of the values contained in the data series.")]
		public ValueFormatting ValueFormatting
		{
			get
			{
				return m_ValueFormat;
			}
			set
			{
				m_ValueFormat=value;
			}
		}

		/// <summary>
		/// Controls the way in which empty data points are analized.
		/// </summary>
		[Category("EmptyDataPoints"),Description("Controls the way in which empty data points are analized.")]
		public EmptyDataPoints EmptyDataPoints
		{
			get
			{
				if (m_DataSeriesType!=DataSeriesType.Double)
				{
					new Exception("Only data series of type Double support empty data points");
				}
				return m_EmptyDataPoints;
			}
			set
			{
				m_EmptyDataPoints=value;
			}
		}

		/// <summary>
		/// Specifies the column name of the data source bound to this data series.
		/// </summary>
		[Category("DataBinding"), Description("Specifies the column name of the data source bound to this data series."), DefaultValue("")]
		public string ColumnName
		{
			get
			{
				return m_sColumnName;
			}
			set
			{
				m_sColumnName=value;
			}
		}

		/// <summary>
		/// Specifies whether the data binding is enabled for this data series.
		/// </summary>
		[Category("DataBinding"), Description("Specifies whether the DataBinding is enabled for this data series."), DefaultValue(false)]
		public bool IsBind
		{
			get
			{
				return m_bIsBind;
			}
			set
			{
				m_bIsBind=value;
			}
		}


		/// <summary>
		/// Returns the value of the data series at the specified index after having
		/// performed the value expected by the EmptyDataPoints object.
		/// </summary>
		/// <param name="index">
		/// The zero-based index of the value to get.
		/// </param>
		/// <remarks>
		/// This method is valid only if the DataSeriesType is Double.
		/// </remarks>
		public object GetValueForIndex(int index)
		{
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				new Exception("Only data series of type Double support this method");
			}
			// The index is not range-checked here; an out-of-range index fails in the ArrayList
			// indexer.
			object o=this[index];

			if (o!=System.DBNull.Value)
			{
				return o;
			}
			else
			{
				// Only a DBNull entry reaches this switch; any other stored value is returned
				// unchanged above, whatever the empty-point mode.
				switch(m_EmptyDataPoints.m_ValueMode)
				{
					case EmptyDataPointsValueMode.Skip:
						return System.DBNull.Value;

					case EmptyDataPointsValueMode.CustomValue:
						return m_EmptyDataPoints.m_dCustomValue;

					// Average mode interpolates linearly between the nearest non-empty neighbours.
					// With 10 at index 2 and 20 at index 5, index 3 gives 10 + (10*1)/3 = 13.33.
					case EmptyDataPointsValueMode.Average:
						bool bPreviousValidValueFound=false;
						bool bNextValidValueFound=false;
						double dPreviousValidValue=0;
						double dNextValidValue=0;
						int i=0;
						int nPreviousIndex=0;
						int nNextIndex=0;

						// Start by searching the preceeding values
						for (i=index-1;i>=0;i--)
						{
							if (this[i]!=System.DBNull.Value)
							{
								dPreviousValidValue=CommonFunctions.ToDouble(this[i]);
								nPreviousIndex=i;
								bPreviousValidValueFound=true;
								break;
							}
						}

						// Now search the next valid value
						for (i=index+1;i<this.Count;i++)
						{
							if (this[i]!=System.DBNull.Value)
							{
								dNextValidValue=CommonFunctions.ToDouble(this[i]);
								nNextIndex=i;
								bNextValidValueFound=true;
								break;
							}
						}

						// With no valid neighbour on either side, the DBNull itself is returned,
						// so callers must still test for DBNull even in Average mode.
						if (!bNextValidValueFound && !bPreviousValidValueFound)
						{
							// if nothing was found, just return the actual value - we dont have
							// any other information to process!
							return o;
						}
						else if (!bNextValidValueFound)
						{
							// If nothing was found after, return the previous value
							if (bPreviousValidValueFound)
							{
								return dPreviousValidValue;
							}
						}
						else if (bNextValidValueFound && !bPreviousValidValueFound)
						{
							// If nothing was found before but something was found afater, just return this it
							return dNextValidValue;
						}


						// Here we know that a previous abd a next value were found

						// Now calculate the interceot with the X axis
						double dslope=dNextValidValue-dPreviousValidValue;

						// Now ccalculate the intercept
						double dIntercept=dPreviousValidValue + ((dslope*((double)index-nPreviousIndex))/((double)nNextIndex-nPreviousIndex));

						// Both neighbours exist here and nNextIndex > nPreviousIndex, so the
						// divisor is never zero.
						return dIntercept;

					default:
						return o;
				}
			}
		}

		// ArrayList methods replacement
		/// <summary>
		/// Gets or sets the element at the specified index.
		/// </summary>
		public override object	this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				// Every write is type-checked and converted, so the list only holds values
				// matching the series type. A null value fails on GetType.
				if (!IsCompatibleType(value.GetType()))
				{
					throw new ArgumentException("The specified object type is not compatible with the data series type");
				}
				base[index]=GetCompatibleObject(value);
			}
		}

		/// <summary>
		/// Adds an object to the end of the DataSeries.
		/// </summary>
		public override int	Add(object value)
		{
			// Add goes through the same check and conversion as the indexer, so all insert paths
			// share one rule.
			if (!IsCompatibleType(value.GetType()))
			{
				throw new ArgumentException("The specified object type is not compatible with the data series type");
			}
			return base.Add(GetCompatibleObject(value));
		}

		/// <summary>
		/// Adds the elements of a collection to the end of the DataSeries
		/// </summary>
		/// <param name="c">The collection whose elements should be added to the end of the DataSeries</param>
		public override void	AddRange(ICollection c)
		{
			if (c==null)
			{
				throw new ArgumentNullException("The specified collection cannot be a null reference");
			}
			IEnumerator ie=c.GetEnumerator();
			if (ie==null)
			{
				throw new Exception("An error occured while obtaining the enumerator from the collection interface");
			}
			// Elements are added one by one; if an incompatible element is met, those before it
			// stay added.
			ie.Reset();
			while(ie.MoveNext())
			{
				if (!IsCompatibleType(ie.Current.GetType()))
				{
					throw new Exception("The enumerator contains objects incompatible with the data series type");
				}
				base.Add(GetCompatibleObject(ie.Current));
			}
		}

		/// <summary>
		/// Copies the elements of a collection over a range of elements in the DataSeries.
		/// </summary>
		/// <param name="index">
		/// The zero-based DataSeries index at which to start copying the elements of c.
		/// </param>
		/// <param name="c">The collection whose elements should be copied over the DataSeries</param>
		public override void	SetRange(int index, ICollection c)
		{
			if (c==null)
			{
				throw new ArgumentNullException("The specified collection cannot be a null reference");
			}
			// The whole target range must already exist; SetRange never grows the series. For
			// Count 5, index 3 with 2 items is allowed, 3 items is not.
			if (index<0 || index+c.Count>Count)
			{
				throw new ArgumentOutOfRangeException("index is not valid");
			}

			IEnumerator ie=c.GetEnumerator();
			if (ie==null)
			{
				throw new Exception("An error occured while obtaining the enumerator from the collection interface");
			}
			ie.Reset();
			int i=0;
			while(ie.MoveNext())
			{
				// As in AddRange, elements before an incompatible one have already been
				// overwritten when it throws.
				if (!IsCompatibleType(ie.Current.GetType()))
				{
					throw new Exception("The enumerator contains objects incompatible with the data series type");
				}
				base[index+i]=GetCompatibleObject(ie.Current);
				i++;
			}
		}



		/// <summary>
		/// Sorts the data series.
		/// </summary>
		/// <remarks>
		/// This version of the method performs a sort based on the IComparer interface
		/// of the current object.<br/><br/>
		/// This method is only valid if the DataSeriesType is Double.
		/// </remarks>
		/// <overloads>Sorts the data series.</overloads>
		public void Sort(DataSeriesSortOrder order)
		{
			if (m_DataSeriesType!=DataSeriesType.Double
				&& m_DataSeriesType!=DataSeriesType.String
				&& m_DataSeriesType!=DataSeriesType.Bool)
			{
				throw new Exception("Only data series of type Double, String or Bool can be sorted with the default Sort operation");
			}

			// The single-series sort is run through a one-element DataSeriesCollection so it
			// shares the multi-series sort code.
			DataSeriesCollection dsc=new DataSeriesCollection();
			dsc.Add(this);
			dsc.Sort(order, System.Collections.Comparer.Default);

		}


		/// <summary>
		/// Sorts the data series.
		/// </summary>
		/// <remarks>
		/// This version of the method performs a sort based on the IComparer interface
		/// of the specified object.
		/// </remarks>
		public void Sort(DataSeriesSortOrder order, IComparer iComparer)
		{
			// Make this into a multi-series sort operation
			DataSeriesCollection dsc=new DataSeriesCollection();
			dsc.Add(this);
			dsc.Sort(order, iComparer);
		}

		/// <summary>
		/// Searches the DataSeries of DataSeriesType equal to Double for the specified value
		/// and returns the zero-based index of the first occurence within the DataSeries.
		/// </summary>
		public int FindValue(double valueToFind)
		{
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new Exception("The data series type is not Double");
			}

			for (int i=0;i<Count;i++)
			{
				if (CommonFunctions.ToDouble(this[i])==valueToFind)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Searches the DataSeries of DataSeriesType equal to Double for the specified value
		/// and returns the zero-based index of the occurence within the DataSeries at the
		/// specified start index.
		/// </summary>
		public int FindValue(double valueToFind, int startIndex)
		{
			if (startIndex<0)
			{
				throw new ArgumentException("The start index cannot be negative");
			}
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new Exception("The data series type is not Double");
			}
			for (int i=startIndex;i<Count;i++)
			{
				if (CommonFunctions.ToDouble(this[i])==valueToFind)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Searches the DataSeries of DataSeriesType equal to String for the specified value
		/// and returns the zero-based index of the first occurence within the DataSeries.
		/// </summary>
		public int FindString(string stringToFind)
		{
			if (m_DataSeriesType!=DataSeriesType.String)
			{
				throw new Exception("The data series type of is not String");
			}

			for (int i=0;i<Count;i++)
			{
				// The string == operator compares by value, not by reference.
				if ((string)this[i]==stringToFind)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Searches the DataSeries of DataSeriesType equal to String for the specified value
		/// and returns the zero-based index of the occurence within the DataSeries at the
		/// specified start index.
		/// </summary>
		public int FindString(string stringToFind, int startIndex)
		{
			if (startIndex<0)
			{
				throw new ArgumentException("The start index cannot be negative", "startIndex");
			}
			if (m_DataSeriesType!=DataSeriesType.String)
			{
				throw new Exception("The data series type of is not String");
			}

			for (int i=startIndex;i<Count;i++)
			{
				if ((string)this[i]==stringToFind)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Searches the DataSeries of DataSeriesType equal to Double for the maximum value
		/// and returns the zero-based index of the first occurence within the DataSeries.
		/// </summary>
		public int FindMaxValue()
		{
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new Exception("The data series type of is not Double");
			}
			// An empty series returns -1, the same as the not-found result of FindValue.
			if (Count==0)
			{
				return -1;
			}
			int nIndex=0;
			double dFound=CommonFunctions.ToDouble(this[0]);
			for (int i=1;i<Count;i++)
			{
				// Strict greater-than keeps the first index when the maximum value appears more
				// than once.
				if (CommonFunctions.ToDouble(this[i])>dFound)
				{
					dFound=CommonFunctions.ToDouble(this[i]);
					nIndex=i;
				}
			}
			return nIndex;
		}

		/// <summary>
		/// Searches the DataSeries of DataSeriesType equal to Double for the minimum value
		/// and returns the zero-based index of the first occurence within the DataSeries.
		/// </summary>
		public int FindMinValue()
		{
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new Exception("The data series type is not Double");
			}
			if (Count==0)
			{
				return -1;
			}
			int nIndex=0;
			double dFound=CommonFunctions.ToDouble(this[0]);
			for (int i=1;i<Count;i++)
			{
				// Strict less-than keeps the first index of a repeated minimum.
				if (CommonFunctions.ToDouble(this[i])<dFound)
				{
					dFound=CommonFunctions.ToDouble(this[i]);
					nIndex=i;
				}
			}
			return nIndex;
		}

		/// <summary>
		/// Fills the data series with a random set of elements.
		/// </summary>
		/// <param name="itemCount">
		/// The number of items that will be added to the data series.
		/// </param>
		/// <remarks>
		/// <para>
		/// This method clears all items present in the collection and add as many items
		/// as specified by the itemCount parameter.
		/// </para>
		/// <para>
		/// The values added into the DataSeries range between 0 and 100 and are pseudo
		/// random
		/// </para>
		/// </remarks>
		public void		FillRandom(int itemCount)
		{
			Clear();
			for (int i=0;i<itemCount;i++)
			{
				switch(this.DataSeriesType)
				{
					case DataSeriesType.Double:
						// Random.Next(100) gives 0 to 99, so the upper bound of 100 is never
						// produced.
						this.Add(CommonFunctions.ToDouble(s_Random.Next(100)));
						break;
					case DataSeriesType.String:
						this.Add("str" + s_Random.Next(100).ToString());
						break;
					case DataSeriesType.FillEffect:
						FillEffect fe=new FillEffect();
						fe.SetSolidColor(Color.FromArgb(s_Random.Next(255),s_Random.Next(255),s_Random.Next(255)));
						this.Add(fe);
						break;
					case DataSeriesType.LineProperties:
						LineProperties lp=new LineProperties();
						// Colour channels only reach 0 to 99 here, so random line colours stay
						// dark.
						lp.Color=Color.FromArgb(s_Random.Next(100),s_Random.Next(100),s_Random.Next(100));
						this.Add(lp);
						break;
					case DataSeriesType.Bool:
						this.Add(s_Random.Next(2)==1);
						break;
					case DataSeriesType.CursorType:
						Array cursors=Enum.GetValues(typeof(CursorType));
						this.Add(cursors.GetValue(s_Random.Next(cursors.Length)));
						break;
				}
			}
		}

		/// <summary>
		/// Fills the data series with a random set of elements.
		/// </summary>
		/// <param name="itemCount">
		/// The number of items that will be added to the data series.
		/// </param>
		/// <param name="from">
		/// The start range of the values that will be added to the data series.
		/// </param>
		/// <param name="to">
		/// The end range of the values that will be added to the data series.
		/// </param>
		/// <remarks>
		/// This method clears all items present in the collection and add as many items
		/// as specified by the itemCount parameter. The values added into the DataSeries
		/// range between the nFrom value up to the nTo value and are pseudo
		/// random. This method is only valid if this DataSeries has a DataSeriesType of
		/// Double.
		/// </remarks>
		public void		FillRandomRange(int itemCount, int from, int to)
		{
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new Exception("The data series does not contain double values");
			}
			// from equal to to is allowed; Random.Next(from, to) then always returns from.
			if (from > to)
			{
				throw new ArgumentException("The nFrom value must be smaller then the nTo value", "from to");
			}
			Clear();
			for (int i=0;i<itemCount;i++)
			{
				// The upper bound is exclusive: from 10 to 20 gives values 10 to 19.
				Add(CommonFunctions.ToDouble(s_Random.Next(from,to)));
			}
		}

		/// <summary>
		/// Fills the data series from a data source bound to a OleDbDataReader.
		/// </summary>
        /// <param name="reader">The System.Data.OleDb.OleDbDataReader instance.</param>
		/// <param name="columnName">
		/// The name of the column in the data reader that will be copied into the
		/// data series.
		/// </param>
		/// <overloads>Fills the data series from a bindable data source.</overloads>
		public void		FillFromDataReader(OleDbDataReader reader, string columnName)
		{
			// A one-column request is wrapped in a one-series collection so the collection fill
			// code does the work.
			string [] sColumnNames=new string[1];
			sColumnNames[0]=columnName;
			DataSeriesCollection dsc=new DataSeriesCollection();
			dsc.Add(this);
            dsc.FillFromDataReader(reader, sColumnNames);
        }

		/// <summary>
		/// Fills the data series from a data source bound to a System.Collections.IEnumerable.
		/// </summary>
		/// <param name="enumerable">An object that represents a System.Collections.IEnumerable.</param>
		public void		FillFromEnumerable(IEnumerable enumerable)
		{
			if (enumerable==null)
			{
				throw new Exception("The enumerable enumerator cannot be null");
			}
			if (enumerable==null)
			{
				throw new Exception("The data series is not bound to an enumerable object");
			}
			IEnumerator ie=enumerable.GetEnumerator();
			if (ie==null)
			{
				throw new Exception("An error occured while obtaining the enumerator from the enumerable interface");
			}
			// The enumerator is reset before Clear, so a Reset failure leaves the current content
			// in place.
			ie.Reset();
			Clear();
			while(ie.MoveNext())
			{
				if (!IsCompatibleType(ie.Current.GetType()))
				{
					throw new Exception("The enumerator does not contain objects compatible with this data series");
				}
				// base.Add is used because the compatibility check has just been done here.
				base.Add(GetCompatibleObject(ie.Current));
			}
		}

		/// <summary>
		/// Fills the data series from a data source bound to a System.Data.DataRow.
		/// </summary>
		/// <param name="table">
		/// A System.Data.DataTable instance that will be used as the object from
		/// which the data of the data series will be extracted.
		/// </param>
		/// <param name="columnName">
		/// The name of the column in the data row that will be copied into the
		/// data series.
		/// </param>
		public void		FillFromDataTable(DataTable table, string columnName)
		{
			string [] sColumnNames=new string[1];
			sColumnNames[0]=columnName;
			DataSeriesCollection dsc=new DataSeriesCollection();
			dsc.Add(this);
			dsc.FillFromDataTable(table, sColumnNames);
		}

		/// <summary>
		/// Fills the data series from a data source bound to a System.DataView.DataRowView.
		/// </summary>
		/// <param name="view">
		/// A System.Data.DataView instance that will be used as the object from
		/// which the data of the data series will be extracted.
		/// </param>
		/// <param name="columnName">
		/// The name of the column in the data row that will be copied into the
		/// data series.
		/// </param>
		public void		FillFromDataView(DataView view, string columnName)
		{
			string [] sColumnNames=new string[1];
			sColumnNames[0]=columnName;
			DataSeriesCollection dsc=new DataSeriesCollection();
			dsc.Add(this);
			dsc.FillFromDataView(view, sColumnNames);
		}

		/// <summary>
		/// Filters the data series  by returning a subset of the data series that agrees with the
		/// specified comparison method and value.
		/// </summary>
		public DataSeriesSubset		Filter(CompareMethod compareMethod, double compareValue)
		{
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new ArgumentException("The series must be of type Double");
			}
			DataSeriesSubset dss=new DataSeriesSubset();
			double dValue;
			for (int i=0;i<Count;i++)
			{
				// Each value is converted to double before comparing; the switch covers only the
				// six CompareMethod values, and any other value adds nothing.
				dValue=CommonFunctions.ToDouble(this[i]);
				switch (compareMethod)
				{
					case CompareMethod.More:
						if (dValue > compareValue)
						{
							// Indexes are added uncompressed in ascending order and compressed
							// once after the loop.
							dss.AddIndexNoCompress(i);
						}
						break;
					case CompareMethod.Less:
						if (dValue < compareValue)
						{
							dss.AddIndexNoCompress(i);
						}
						break;
					case CompareMethod.Equal:
						if (dValue == compareValue)
						{
							dss.AddIndexNoCompress(i);
						}
						break;
					case CompareMethod.MoreOrEqual:
						if (dValue >= compareValue)
						{
							dss.AddIndexNoCompress(i);
						}
						break;
					case CompareMethod.LessOrEqual:
						if (dValue <= compareValue)
						{
							dss.AddIndexNoCompress(i);
						}
						break;
					case CompareMethod.NotEqual:
						if (dValue != compareValue)
						{
							dss.AddIndexNoCompress(i);
						}
						break;
				}
			}

			// Compress the built DataSeriesSubset
			dss.Compress();
			return dss;
		}

		// Perform a single argument evaluation
		/// <summary>
		/// Evaluates a single argument formula to the data series.
		/// </summary>
		/// <overloads>Performs a single-argument mathematical evaluation on the data series</overloads>
		public double	Evaluate(string singleArgumentFormula, DataSeriesSubset subset)
		{
			// Only data series of type double are supported
			if (m_DataSeriesType!=DataSeriesType.Double)
			{
				throw new Exception("The data series type must be double");
			}

			object o;
			double dResult=0;
			int i;
			IEnumerator ie=subset.GetEnumerator();

			switch(singleArgumentFormula)
			{
				case "MIN":
					bool bFirstNonNullValue=true;
					while(ie.MoveNext())
					{
						// Subset indexes at or beyond Count end the scan, which relies on the
						// subset enumerating indexes in ascending order.
						if ((int)ie.Current>=Count)
						{
							break;
						}

						// Get the value through the getvalueforindex method so we can use customized
						// empty data points rules
						o=GetValueForIndex((int)ie.Current);

						if (o!=System.DBNull.Value)
						{
							if(bFirstNonNullValue)
							{
								dResult=CommonFunctions.ToDouble(o);
								bFirstNonNullValue=false;
							}

							if (CommonFunctions.ToDouble(o) < dResult)
							{
								dResult=CommonFunctions.ToDouble(o);
							}
						}
					}
					break;

				case "MAX":
					bool bFirstNonNullValue2=true;
					while(ie.MoveNext())
					{
						if ((int)ie.Current>=Count)
						{
							break;
						}

						// Get the value through the getvalueforindex method so we can use customized
						// empty data points rules
						o=GetValueForIndex((int)ie.Current);
						if (o!=System.DBNull.Value)
						{

							if(bFirstNonNullValue2)
							{
								dResult=CommonFunctions.ToDouble(o);
								bFirstNonNullValue2=false;
							}

							if (CommonFunctions.ToDouble(o) > dResult)
							{
								dResult=CommonFunctions.ToDouble(o);
							}
						}
					}
					break;

				case "AVE":
					i=0;
					while(ie.MoveNext())
					{
						if ((int)ie.Current>=Count)
						{
							break;
						}
						// Get the value through the getvalueforindex method so we can use customized
						// empty data points rules
						o=GetValueForIndex((int)ie.Current);
						if (o!=System.DBNull.Value)
						{
							dResult+=CommonFunctions.ToDouble(o);
							i++;
						}
					}
					// The count includes only non-empty values, so empty points in Skip mode do
					// not lower the average; with none, 0 is returned.
					if (i!=0)
					{
						dResult/=CommonFunctions.ToDouble(i);
					}
					break;

				case "SUM":
					while(ie.MoveNext())
					{
						if ((int)ie.Current>=Count)
						{
							break;
						}
						// Get the value through the getvalueforindex method so we can use customized
						// empty data points rules
						o=GetValueForIndex((int)ie.Current);

						if (o!=System.DBNull.Value)
						{
							dResult+=CommonFunctions.ToDouble(o);
						}
					}
					break;
				case "ABSSUM":
					while(ie.MoveNext())
					{
						if ((int)ie.Current>=Count)
						{
							break;
						}
						// Get the value through the getvalueforindex method so we can use customized
						// empty data points rules
						o=GetValueForIndex((int)ie.Current);

						if (o!=System.DBNull.Value)
						{
							dResult+=Math.Abs(CommonFunctions.ToDouble(o));
						}
					}
					break;
				case "FIRST":
					while(ie.MoveNext())
					{
						// FIRST skips out-of-range indexes instead of stopping, and stops at the
						// first non-empty value.
						if ((int)ie.Current<Count)
						{
							// Get the value through the getvalueforindex method so we can use customized
							// empty data points rules
							o=GetValueForIndex((int)ie.Current);
							if (o!=System.DBNull.Value)
							{
								dResult=CommonFunctions.ToDouble(o);
								break;
							}
						}
					}
					break;
				case "LAST":
					while(ie.MoveNext())
					{
						if ((int)ie.Current>=Count)
						{
							break;
						}
						// Get the value through the getvalueforindex method so we can use customized
						// empty data points rules
						o=GetValueForIndex((int)ie.Current);
						if (o!=System.DBNull.Value)
						{
							dResult=CommonFunctions.ToDouble(o);
						}
					}
					break;
				default:
					throw new ArgumentException("Not a recognized single argument formula name", "singleArgumentFormula");
			}

			// Every formula returns 0 when the subset holds no usable value, so 0 cannot tell an
			// empty result from a real zero.
			return dResult;
		}

		/// <summary>
		/// Extracts a subset by removing all values not included in the specified subset.
		/// </summary>
		public void ExtractSubset(DataSeriesSubset subset)
		{
			// Removal runs from the end so earlier indexes stay valid while elements shift down
			// after each RemoveAt.
			for (int i=Count-1;i>=0;i--)
			{
				if (!subset.Contains(i))
				{
					RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Removes a subset by removing all values present in the specified subset.
		/// </summary>
		public void RemoveSubset(DataSeriesSubset subset)
		{
			// Same backward walk as ExtractSubset; the subset indexes refer to positions before
			// any removal.
			for (int i=Count-1;i>=0;i--)
			{
				if (subset.Contains(i))
				{
					RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Creates a deep copy of this DataSeries
		/// </summary>
		public override object	Clone()
		{
			DataSeries newSeries=new DataSeries(m_DataSeriesType,
				m_sName, m_DataSeriesMask);

			// Formatting and empty-point settings are cloned so the copy can be changed without
			// affecting this series.
			newSeries.m_ValueFormat=(ValueFormatting)m_ValueFormat.Clone();
			newSeries.m_EmptyDataPoints=(EmptyDataPoints)m_EmptyDataPoints.Clone();

			newSeries.m_bIsBind=m_bIsBind;
			newSeries.m_sColumnName=m_sColumnName;

			for (int i=0;i<Count;i++)
			{
				switch(m_DataSeriesType)
				{
					case DataSeriesType.Double:
					case DataSeriesType.String:
					case DataSeriesType.Bool:
					case DataSeriesType.CursorType:
						// These types hold plain values or strings, so the elements are shared
						// instead of cloned.
						newSeries.Add(this[i]);
						break;

					case DataSeriesType.FillEffect:
					case DataSeriesType.LineProperties:
						// FillEffect and LineProperties items are cloned one by one, making the
						// copy independent for these mutable objects.
						newSeries.Add(((ICloneable)this[i]).Clone());
						break;
				}
			}
			return newSeries;
		}



		// Get the appropriate DataGridTableStyle column
		public	DataGridColumnStyle	GetDataGridColumnStyle()
		{
			DataGridColumnStyle cs=null;

			switch (m_DataSeriesType)
			{
				case DataSeriesType.Double:
					// Each value format maps to a matching grid column format; a format not listed
					// leaves cs null.
					switch(ValueFormatting.Format)
					{
						case ValueFormat.CustomNumber:
							cs=new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cs).Format=ValueFormatting.CustomFormat;
							break;
						case ValueFormat.CustomDateTime:
							cs=new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Custom, ValueFormatting.CustomFormat, ValueFormatting.CultureInfo);
							break;
						case ValueFormat.Default:
							cs=new DataGridTextBoxColumn();
							break;
						case ValueFormat.Currency:
							cs=new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cs).Format="C";
							break;
						case ValueFormat.Scientific:
							cs=new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cs).Format="E";
							break;
						case ValueFormat.Percentage:
							cs=new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cs).Format="P";
							break;
						case ValueFormat.Date:
							cs=new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Date, "d", ValueFormatting.CultureInfo);
							break;
						case ValueFormat.LongDate:
							cs=new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.DateTime, "D", ValueFormatting.CultureInfo);
							break;
						case ValueFormat.Time:
							cs=new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Time, "T", ValueFormatting.CultureInfo);
							break;
						case ValueFormat.DateTime:
							cs=new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.FullDateTime, "F", ValueFormatting.CultureInfo);
							break;
					}
					break;
				case DataSeriesType.Bool:
					cs=new DataGridBoolColumn();
					((DataGridBoolColumn)cs).AllowNull=false;
					break;
				case DataSeriesType.String:
					cs=new DataGridTextBoxColumn();
					break;
				case DataSeriesType.FillEffect:
					cs=new DataGridFillEffectColumnStyle();
					break;
				case DataSeriesType.LineProperties:
					cs=new DataGridLinePropertiesColumnStyle();
					break;
				case DataSeriesType.CursorType:
					Type t=typeof(CursorType);
					ArrayList values=new ArrayList();
					// The combo box lists the CursorType enum member names, read through
					// reflection in declaration order.
					FieldInfo[] fis = t.GetFields(BindingFlags.Static | BindingFlags.Public);
					foreach(FieldInfo fi in fis)
					{
						values.Add(fi.Name);
					}
					cs=new DataGridComboBoxColumnStyle(values, true);
					break;
			}
			return cs;
		}

		// Is the specified type an integer type?
		internal	bool	IsIntegerType(Type t)
		{
			// byte and sbyte are not listed here, so those types are rejected as integer input.
			if ((t==typeof(int))
				|| (t==typeof(long))
				|| (t==typeof(short))
				|| (t==typeof(Int32))
				|| (t==typeof(Int64))
				|| (t==typeof(UInt16))
				|| (t==typeof(UInt32))
				|| (t==typeof(UInt64)))
			{
				return true;
			}

			return false;
		}

		// Get the minimal and maximal values of data series
		// and return it in the form of a object
		internal	object GetMinValueDbl()
		{
			double dResult = 0;

			double dThis;
			bool bFirst=true;

			object o;
			for (int i =0; i < Count; i++ )
			{
				// Empty points pass through GetValueForIndex, so Average and CustomValue modes
				// affect the minimum; only Skip or an unresolved gap leaves DBNull.
				o=GetValueForIndex(i);
				if (o != System.DBNull.Value)
				{
					dThis = CommonFunctions.ToDouble(o);

					// Maintain a flag so the first non-null object found becomes the reference
					// for comparing. Else it would evaluate to zero which will be less
					// than any real value and some values will be unrepresented
					if(bFirst)
					{
						dResult = dThis;
						bFirst=false;
					}
					else if ( dThis < dResult )
						dResult = dThis;
				}
			}

			// No usable value was found, so DBNull is returned instead of 0, which would read as a
			// real value.
			if(bFirst)
			{
				return System.DBNull.Value;
			}
			return dResult;
		}

		internal	object GetMaxValueDbl()
		{
			double dResult = 0 ;
			double dThis;
			bool bFirst=true;
			object o;
			for (int i =0; i < Count; i++ )
			{
				o=GetValueForIndex(i);
				if (o != System.DBNull.Value)
				{
					dThis = CommonFunctions.ToDouble(o);

					// Maintain a flag so the first non-null object found becomes the reference
					// for comparing. Else it would evaluate to zero which will be less
					// than any real value and some values will be unrepresented
					if(bFirst)
					{
						dResult = dThis;
						bFirst=false;
					}
					else if ( dThis > dResult )
						dResult = dThis;
				}
			}


			// As with the minimum, an all-empty or empty series yields DBNull, not 0.
			if(bFirst)
			{
				return System.DBNull.Value;
			}
			return dResult;
		}

		// Get a formatted representation of the object at the specified index
		internal	string GetFormattedValue(int index)
		{
			switch (m_DataSeriesType)
			{
				case DataSeriesType.Double:

					// Empty points are resolved first, so a gap filled by Average or CustomValue
					// is shown as a number.
					object oValueObject=GetValueForIndex(index);

					if (oValueObject==System.DBNull.Value)
					{
						// A still-empty point shows the label set in EmptyDataPoints.
						return m_EmptyDataPoints.m_sLabel;
					}

					double dValue=CommonFunctions.ToDouble(oValueObject);

					return ValueFormatting.FormatValue(dValue);

				case DataSeriesType.String:
					return (string)this[index];

				case DataSeriesType.Bool:
					// The unboxing cast relies on bool series holding bool values after
					// conversion.
					if ((bool)this[index])
					{
						return "true";
					}
					else
					{
						return "false";
					}

				case DataSeriesType.FillEffect:
				case DataSeriesType.LineProperties:
					return "";

				default:
					return "";
			}
		}

		// Returns true if the specified type is compatible with the underlying data series type
		internal	bool	IsCompatibleType(Type t)
		{
			switch(m_DataSeriesType)
			{
				case DataSeriesType.Double:
					// Double series also accept strings and DBNull, which are handled by
					// GetCompatibleObject.
					if ((t==typeof(float))
						|| (t==typeof(double))
						|| (t==typeof(decimal))
						|| (t==typeof(string))
						|| (t==typeof(System.DBNull))
						||	IsIntegerType(t))
					{
						return true;
					}
					break;
				case DataSeriesType.String:
					if ((t==typeof(float))
						|| (t==typeof(double))
						|| (t==typeof(decimal))
						|| (t==typeof(bool))
						|| (t==typeof(char))
						|| (t==typeof(string))
						|| (t==typeof(System.DateTime))
						|| (t==typeof(System.TimeSpan))
						|| (t==typeof(System.DBNull))
						||	IsIntegerType(t))
					{
						return true;
					}
					break;
				case DataSeriesType.Bool:
					if ((t==typeof(bool))
						|| (t==typeof(float))
						|| (t==typeof(double))
						|| (t==typeof(decimal))
						|| (t==typeof(string))
						|| (t==typeof(System.DBNull))
						||	IsIntegerType(t))
					{
						return true;
					}
					break;
				case DataSeriesType.FillEffect:
					if ((t==typeof(FillEffect))
						|| (t==typeof(Color))
						|| (t==typeof(string))
						|| (t==typeof(System.DBNull))
						||	IsIntegerType(t))
					{
						return true;
					}
					break;
				case DataSeriesType.LineProperties:
					if ((t==typeof(LineProperties))
						|| (t==typeof(Color))
						|| (t==typeof(string))
						|| (t==typeof(System.DBNull))
						||	IsIntegerType(t))
					{
						return true;
					}
					break;
				case DataSeriesType.CursorType:
					// CursorType series accept only the enum, integers and DBNull; strings are
					// rejected.
					if ((t==typeof(CursorType))
						|| (t==typeof(System.DBNull))
						||	IsIntegerType(t))
					{
						return true;
					}
					break;
				default:
					return false;
			}

			// A series type listed above whose input type does not match falls through to false.
			return false;
		}

		// Members
		/// <summary>
		/// The mask of this DataSeries
		/// </summary>
		internal	DataSeriesMask m_DataSeriesMask;

		/// <summary>
		/// The type of the DataSeries
		/// </summary>
		protected	DataSeriesType m_DataSeriesType;

		/// <summary>
		/// The object controlling the formatting of the values in the DataSeries
		/// </summary>
		protected	ValueFormatting m_ValueFormat;

		/// <summary>
		/// The object controlling the handling of empty DataPoints
		/// </summary>
		protected		EmptyDataPoints	m_EmptyDataPoints;

		/// <summary>
		/// The name of the DataSeries
		/// </summary>
		protected	string m_sName;

		/// <summary>
		/// A random object used by the FillRandom method
		/// </summary>
		[NonSerialized]
		private static Random s_Random=new Random();

		/// <summary>
		/// If this DataSeries is bound to a data source, this is the name of the column
		/// </summary>
		internal string	m_sColumnName;

		/// <summary>
		/// Specifies if the dataseries is bounded or not
		/// </summary>
		internal	bool		m_bIsBind;

		/// <summary>
		/// Our IRebindable parent instance, if any
		/// </summary>
		[NonSerialized]
		protected IRebindableParent m_Parent;
	}
}
