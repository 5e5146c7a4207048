using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	#region	SeriesInteractivity class

	/// <summary>
	/// An SeriesInteractivity object defines the interactivity mode of a series. It controlls tooltips and cursors related informations for each data point.
	/// </summary>
	[ Serializable ]
	[ TypeConverter( typeof( SeriesInteractivityConverter ) ) ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	public class SeriesInteractivity : ICloneable, IObjectEventSink, IRebindable
	{
		internal SeriesTooltipMode						m_TooltipMode;
		internal SeriesCustomMapAreaAttributesMode		m_CustomMapAreaAttributesMode;
		internal SeriesCursorMode						m_CursorMode;
		internal SeriesURLMode							m_URLMode;
		internal SeriesOpenInNewWindowMode				m_OpenInNewWindowMode;

		internal string									m_sTooltipFormat;
		internal string                                 m_sDefaultCustomMapAreaAttributes;
		internal CursorType								m_DefaultCursor;
		internal string									m_sDefaultURL;
		internal bool									m_bDefaultOpenInNewWindow;

		internal DataSeries								m_Tooltips;
		internal DataSeries								m_Cursors;
		internal DataSeries								m_CustomMapAreaAttributes;
		internal DataSeries								m_URLs;
		internal DataSeries								m_OpenInNewWindow;

		internal int									m_nUniqueNumber;

		[NonSerialized]internal  SeriesBase				m_Series;
		[NonSerialized]internal IRebindableParent		m_Parent;

		/// <summary>
		/// Constructor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SeriesInteractivity()
		{
			// The number is taken once at construction and stored as a field, so a copy made by
			// replication may carry the source's number rather than a fresh one.
			m_nUniqueNumber = UniqueNumberCounter.GetNextUniqueNumber();
			m_Tooltips		= new DataSeries( DataSeriesType.String, "Tooltip", DataSeriesMask.Tooltips );
			m_Cursors		= new DataSeries( DataSeriesType.CursorType, "Cursor", DataSeriesMask.Cursors );
			m_URLs			= new DataSeries( DataSeriesType.String, "URL", DataSeriesMask.URLs );
			m_OpenInNewWindow = new DataSeries( DataSeriesType.Bool, "Open In New Window", DataSeriesMask.OpenInNewWindow );
			m_CustomMapAreaAttributes = new DataSeries( DataSeriesType.String, "Custom Map Area Attributes", DataSeriesMask.CustomMapAreaAttributes );

			// Formatted is the starting mode, so tooltips come from the series formatter with an
			// empty format until a format is set.
			m_TooltipMode = SeriesTooltipMode.Formatted;
			m_sTooltipFormat = "";

			m_CursorMode = SeriesCursorMode.Default;
			m_DefaultCursor = CursorType.Default;

			m_CustomMapAreaAttributesMode = SeriesCustomMapAreaAttributesMode.Default;
			m_sDefaultCustomMapAreaAttributes = "";

			m_URLMode = SeriesURLMode.Default;
			m_sDefaultURL = "";

			m_OpenInNewWindowMode = SeriesOpenInNewWindowMode.Default;
			// New points open their links in a new window by default; the DefaultValue attribute
			// on DefaultOpenInNewWindow must stay in step with this.
			m_bDefaultOpenInNewWindow = true;
		}

		#region ICloneable Members

		/// <summary>
		/// Provides the ability to clone SeriesInteractivity objects in order to copy/paste them.
		/// </summary>
		/// <returns>The new cloned object.</returns>
		public object Clone()
		{
			ReflectorReplicator reflector = new ReflectorReplicator();
			SeriesInteractivity clone = (SeriesInteractivity)reflector.Replicate( this );
			// The replica gets the same parent as the source, so it resolves to the same series
			// until it is rebound elsewhere.
			if ( m_Parent != null )
				clone.UpdateBackpointers( m_Parent );

			return clone;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Indicates if the cursor must change when the user enters the point with the specified unique ID.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>The cursor change state.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool GetChangeCursor( int nID )
		{
			// The cursor only counts as changed when the resolved type differs from
			// CursorType.Default, so a per-point list entry of Default also leaves the cursor
			// alone.
			return ( GetCursorForIndex( nID ) != CursorType.Default );
		}
		/// <summary>
		/// Provides the ability to specify the cursor type when the user enters a point.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>The type of the cursor.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual int GetCursorType( int nID )
		{
			return (int)GetCursorForIndex( nID );
		}
		/// <summary>
		/// Indicates if the pressing the left mouse button on the point with the specified ID must lead to an URL opening in a new window.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>The OpeninNewWindow flag.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool GetOpenInNewWindow( int nID )
		{
			return GetOpenInNewWindowForIndex( nID );
		}
		/// <summary>
		/// Specifies the tooltip text of the a point of a chart.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>The tooltip text.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string GetTooltipText( int nID )
		{
			return GetTooltipForIndex( nID );
		}
		/// <summary>
		/// Returns the custom map area attributes for the specified series item.
		/// </summary>
		/// <param name="nID">The unique ID associated to the data item.</param>
		/// <returns>The custom map area attributes.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string GetCustomMapAreaAttributes( int nID )
		{
			return GetCustomMapAreaAttributesForIndex( nID );
		}
		/// <summary>
		/// Returns the URL the chart object will be linked to.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>The URL.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string GetURL( int nID )
		{
			return GetURLForIndex( nID );
		}
		/// <summary>
		/// Retrieves the cursor when the user enters a point.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>A standard WinForm cursor.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual Cursor GetCursor( int nID )
		{
			switch( GetCursorForIndex( nID ) )
			{
				case CursorType.Default:
					return System.Windows.Forms.Cursors.Default;
				case CursorType.AppStarting:
					return System.Windows.Forms.Cursors.AppStarting;
				case CursorType.Arrow:
					return System.Windows.Forms.Cursors.Arrow;
				case CursorType.Cross:
					return System.Windows.Forms.Cursors.Cross;
				case CursorType.Hand:
					return System.Windows.Forms.Cursors.Hand;
				case CursorType.Help:
					return System.Windows.Forms.Cursors.Help;
				case CursorType.HSplit:
					return System.Windows.Forms.Cursors.HSplit;
				case CursorType.IBeam:
					return System.Windows.Forms.Cursors.IBeam;
				case CursorType.No:
					return System.Windows.Forms.Cursors.No;
				case CursorType.NoMove2D:
					return System.Windows.Forms.Cursors.NoMove2D;
				case CursorType.NoMoveHoriz:
					return System.Windows.Forms.Cursors.NoMoveHoriz;
				case CursorType.NoMoveVert:
					return System.Windows.Forms.Cursors.NoMoveVert;
				case CursorType.PanEast:
					return System.Windows.Forms.Cursors.PanEast;
				case CursorType.PanNE:
					return System.Windows.Forms.Cursors.PanNE;
				case CursorType.PanNorth:
					return System.Windows.Forms.Cursors.PanNorth;
				case CursorType.PanNW:
					return System.Windows.Forms.Cursors.PanNW;
				case CursorType.PanSE:
					return System.Windows.Forms.Cursors.PanSE;
				case CursorType.PanSouth:
					return System.Windows.Forms.Cursors.PanSouth;
				case CursorType.PanSW:
					return System.Windows.Forms.Cursors.PanSW;
				case CursorType.PanWest:
					return System.Windows.Forms.Cursors.PanWest;
				case CursorType.SizeAll:
					return System.Windows.Forms.Cursors.SizeAll;
				case CursorType.SizeNESW:
					return System.Windows.Forms.Cursors.SizeNESW;
				case CursorType.SizeNS:
					return System.Windows.Forms.Cursors.SizeNS;
				case CursorType.SizeNWSE:
					return System.Windows.Forms.Cursors.SizeNWSE;
				case CursorType.SizeWE:
					return System.Windows.Forms.Cursors.SizeWE;
				case CursorType.UpArrow:
					return System.Windows.Forms.Cursors.UpArrow;
				case CursorType.VSplit:
					return System.Windows.Forms.Cursors.VSplit;
				case CursorType.WaitCursor:
					return System.Windows.Forms.Cursors.WaitCursor;
			}

			// Reached only for a CursorType value not listed above, for example an integer cast
			// into the enum; callers get null rather than a cursor.
			return null;
		}
		/// <summary>
		/// Builds the server event description of a point.
		/// </summary>
		/// <param name="nID">The unique ID of a point.</param>
		/// <returns>The server event parameters.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string GetServerEventDescription( int nID )
		{
			// A detached object has no chart or series to index, so it describes nothing instead
			// of failing.
			if( m_Series == null )
				return "";

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "<DataItem> <parameter value = \"" );
			// The three values are the chart's position in its collection, the series' position in
			// its collection and the point ID, in that order; a receiver parses them by position.
			sb.AppendFormat( "{0:}" , m_Series.m_Chart.m_ChartCollection.IndexOf( m_Series.m_Chart ) );
			sb.Append( "\"/> <parameter value = \"" );
			sb.AppendFormat( "{0:}" , m_Series.m_SeriesCollection.IndexOf( m_Series ) );
			sb.Append( "\"/> <parameter value = \"" );
			// The closing quote is written with the ID, so the next append only has to close the
			// tag.
			sb.AppendFormat( "{0:}\"" , nID );
			sb.Append( "/>  </DataItem>" );

			return sb.ToString();
		}
		/// <summary>
		/// Retrieves the unique number internal value of the object.
		/// </summary>
		/// <returns>The object's unique number value.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual int GetUniqueNumber()
		{
			return m_nUniqueNumber;
		}

		#endregion

		#region IRebindable Members

		/// <summary>
		/// Updates back pointers.
		/// </summary>
		/// <param name="parent">The new parent object.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			// The parent is asked for its SeriesBase view; the cast fails if the parent supplies
			// another type, and a null parent throws before any field changes except m_Parent.
			m_Series = (SeriesBase)m_Parent.ConvertTo( typeof( SeriesBase ) );
		}
		/// <summary>
		/// Provides the ability to clear the back pointers of the object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;
			m_Series = null;
		}
		/// <summary>
		/// Provides the ability to create non serialized object instances.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			ReflectorReplicator reflector = new ReflectorReplicator();
			reflector.CreateNonSerializedObjects( this );
		}
		/// <summary>
		/// Retrieves the parent object of this IRebindable object.
		/// </summary>
		/// <returns>The parent object.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IRebindableParent GetParent()
		{
			return m_Parent;
		}
		/// <summary>
		/// Sets the parent object of this IRebindable object.
		/// </summary>
		/// <param name="parent">The parent object.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetParent( IRebindableParent parent )
		{
			// Only the parent is stored; m_Series stays as it was until UpdateBackpointers runs.
			m_Parent = parent;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Determines the mode in which the series point tooltips are retrieved.
		/// </summary>
		[DefaultValue( SeriesTooltipMode.Formatted )]
		[Description( "Controls the tooptips mode." )]
		[Category( "Tooltips" )]
		public SeriesTooltipMode TooltipMode
		{
			get{ return m_TooltipMode; }
			set{ m_TooltipMode = value; }
		}
		/// <summary>
		/// Determines the mode in which the series points custom map area attributes are retrieved.
		/// </summary>
		[DefaultValue( SeriesCustomMapAreaAttributesMode.Default )]
		[Description( "Controls the Custom Map Area Script mode." )]
		[Category( "Custom Image Map Attributes" )]
		public SeriesCustomMapAreaAttributesMode CustomMapAreaAttributesMode
		{
			get{ return m_CustomMapAreaAttributesMode; }
			set{ m_CustomMapAreaAttributesMode = value; }
		}
		/// <summary>
		/// Determines the mode in which the cursor are retrieved for each point.
		/// </summary>
		[DefaultValue( SeriesCursorMode.Default )]
		[Description( "Controls the cursors mode." )]
		[Category( "Cursors" )]
		public SeriesCursorMode CursorMode
		{
			get{ return m_CursorMode; }
			set{ m_CursorMode = value; }
		}
		/// <summary>
		/// Determines in which mode the objects URLs are retrieved.
		/// </summary>
		[DefaultValue( SeriesURLMode.Default)]
		[Description( "Controls the urls mode." )]
		[Category( "URLs" )]
		public SeriesURLMode URLMode
		{
			get{ return m_URLMode; }
			set{ m_URLMode = value; }
		}
		/// <summary>
		/// Provides access to the data series containing the series point URLs.
		/// </summary>
		[Description( "data series containing the data points URLs" )]
		[Category( "Data Series" )]
		public DataSeries URLs
		{
			get{ return m_URLs; }
			set
			{
				// The replacement goes through the shared helper with the current parent, and the
				// backpointer pass afterwards rebinds every child, including the new list, to that
				// parent.
				DataSeries.ReplaceDataSeries(m_Parent, ref m_URLs, value);

				ReflectorReplicator rep = new ReflectorReplicator();
				rep.UpdateBackpointers(this, m_Parent);
			}
		}
		/// <summary>
		/// Provides access to the data series containing the series point tooltips.
		/// </summary>
		[Description( "data series containing the data points tooltips" )]
		[Category( "Data Series" )]
		public DataSeries Tooltips
		{
			get{ return m_Tooltips; }
			set
			{				
				DataSeries.ReplaceDataSeries(m_Parent, ref m_Tooltips, value);

				ReflectorReplicator rep = new ReflectorReplicator();
				rep.UpdateBackpointers(this, m_Parent);
			}
		}
		/// <summary>
		/// Provides access to the data series containing the series point custom map area attributes.
		/// </summary>
		[Description( "Gives you access to the data series containing the custom image map attributes." )]
		[Category( "Custom Image Map Attributes" )]
		public DataSeries CustomMapAreaAttributes
		{
			get{ return m_CustomMapAreaAttributes; }
			set
			{
				DataSeries.ReplaceDataSeries(m_Parent, ref m_CustomMapAreaAttributes, value);

				ReflectorReplicator rep = new ReflectorReplicator();
				rep.UpdateBackpointers(this, m_Parent);
			}
		}
		/// <summary>
		/// Provides access to the data series serie containing the series point cursors.
		/// </summary>
		[Description( "data series containing the data points cursors" )]
		[Category( "Data Series" )]
		public DataSeries Cursors
		{
			get{ return m_Cursors; }
			set
			{
				DataSeries.ReplaceDataSeries(m_Parent, ref m_Cursors, value);
				
				ReflectorReplicator rep = new ReflectorReplicator();
				rep.UpdateBackpointers(this, m_Parent);
			}
		}
		/// <summary>
		/// Determines how OpenInNewWindow flags are assigned to data points.
		/// </summary>
		[DefaultValue( SeriesOpenInNewWindowMode.Default )]
		[Description( "Controls the mode in which OpenInNewWindow flags are assigned to the data points of the series" )]
		[Category( "URLs" )]
		public SeriesOpenInNewWindowMode OpenInNewWindowMode
		{
			get{ return m_OpenInNewWindowMode; }
			set{ m_OpenInNewWindowMode = value; }
		}
		/// <summary>
		/// Provides access to the data series of booleans determining if the series point URL has to opened in a new window in the <see cref="OpenInNewWindow"/> mode.
		/// </summary>
		[Description( "data series containing boolean values specifing whether the referenced urls must be opened in new windows" )]
		[Category( "Data Series" )]
		public DataSeries OpenInNewWindow
		{
			get{ return m_OpenInNewWindow; }
			set
			{
				DataSeries.ReplaceDataSeries(m_Parent, ref m_OpenInNewWindow, value);

				ReflectorReplicator rep = new ReflectorReplicator();
				rep.UpdateBackpointers(this, m_Parent);
			}
		}
		/// <summary>
		/// Provides access to the cursor type value when using the <see cref="DefaultCursor"/> mode.
		/// </summary>
		[DefaultValue( CursorType.Default )]
		[Description( "Specifies the default series cursor" )]
		[Category( "Cursors" )]
		public CursorType DefaultCursor
		{
			get{ return m_DefaultCursor; }
			set{ m_DefaultCursor = value; }	
		}
		/// <summary>
		/// Provides access to the custom map area attributes when using the <see cref="SeriesCustomMapAreaAttributesMode.Default"/> mode.
		/// </summary>
		[Description( "Specifies the default cusom image map area attributes applied to the serie data items." )]
		[Category( "Custom Image Map Attributes" )]
		public string DefaultCustomMapAttributes
		{
			get{ return m_sDefaultCustomMapAreaAttributes; }
			set{ m_sDefaultCustomMapAreaAttributes = value; }
		}
		/// <summary>
		/// Provides access to the tooltip format when using the <see cref="SeriesTooltipMode.Formatted"/> mode.
		/// </summary>
		[Description( "Specifies the tootips format" )]
		[Category( "Tooltips" )]
		public string TooltipFormat
		{
			get{ return m_sTooltipFormat; }
			set{ m_sTooltipFormat = value; }
		}
		/// <summary>
		/// Provides access to the URL text when using the <see cref="DefaultURL"/> mode.
		/// </summary>
		[Description( "Specifies the default URL" )]
		[Category( "URLs" )]
		public string DefaultURL
		{
			get{ return m_sDefaultURL; }
			set{ m_sDefaultURL = value; }
		}
		/// <summary>
		/// Provides access to the OpenInNewWindow flag when using the <see cref="DefaultOpenInNewWindow"/> mode.
		/// </summary>
		[DefaultValue( true )]
		[Description( "Specifies the default OpenInNewWindow flag." )]
		[Category( "URLs" )]
		public bool DefaultOpenInNewWindow
		{
			get{ return m_bDefaultOpenInNewWindow; }
			set{ m_bDefaultOpenInNewWindow = value; }
		}

		#endregion

		#region	IObjectEventSink Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChartElement GetChartElement()
		{
			return ChartElement.Series;
		}

		public virtual void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = m_Series;
			objectDescription.m_nChartElement = ChartElement.Series;
			// Same ordering as the server event text: chart index, series index, point ID.
			objectDescription.m_arrIndices = new int[3];
			// Unlike GetServerEventDescription there is no null check, so this must only be called
			// while the object is bound to a series.
			objectDescription.m_arrIndices[0] = m_Series.m_Chart.m_ChartCollection.IndexOf( m_Series.m_Chart );
			objectDescription.m_arrIndices[1] = m_Series.m_SeriesCollection.IndexOf( m_Series );
			objectDescription.m_arrIndices[2] = nID;
		}

		#endregion

		#region	Private methods

		internal CursorType GetCursorForIndex( int nIndex )
		{
			if( m_CursorMode == SeriesCursorMode.Default )
				return m_DefaultCursor;
			else
			{
				// An empty list falls back to the default cursor, so switching to the list mode
				// before filling the list keeps the default behaviour instead of throwing.
				if( m_Cursors.Count == 0 )
					return m_DefaultCursor;
				
				// Per-point lists are cycled, not padded: with 3 cursors, point 4 uses entry 4 % 3
				// = 1. A negative index would give a negative remainder, so callers are expected
				// to pass an index of zero or more.
				return (CursorType)m_Cursors[ nIndex % m_Cursors.Count ];
			}
		}
		internal string GetURLForIndex( int nIndex )
		{
			if( m_URLMode == SeriesURLMode.Default )
				return m_sDefaultURL;
			else
			{
				// An empty URL list falls back to DefaultURL, which starts out empty.
				if( m_URLs.Count == 0 )
					return m_sDefaultURL;
				
				// Entries are cast straight to string, so a list holding any other type throws
				// here.
				return (string)m_URLs[ nIndex % m_URLs.Count ];
			}
		}
		internal string GetCustomMapAreaAttributesForIndex( int nIndex )
		{
			if( m_CustomMapAreaAttributesMode == SeriesCustomMapAreaAttributesMode.Default )
				return m_sDefaultCustomMapAreaAttributes;
			else
			{
				// Unlike cursors, URLs and the new-window flag, an empty attribute list yields an
				// empty string rather than DefaultCustomMapAttributes, so the default only applies
				// while the mode is Default.
				if( m_CustomMapAreaAttributes.Count == 0 )
					return "";

				return (string)m_CustomMapAreaAttributes[ nIndex % m_CustomMapAreaAttributes.Count ];
			}
		}
		internal string GetTooltipForIndex( int nIndex )
		{
			// Formatted mode reads through the owning series, so this path needs the back pointers
			// bound; a detached object has no series to format against.
			if( m_TooltipMode == SeriesTooltipMode.Formatted )
				return m_Series.GetFormattedString( nIndex, m_sTooltipFormat );
			else
			{
				// An empty tooltip list yields an empty string; the format string is not used as a
				// fallback here.
				if( m_Tooltips.Count == 0 )
					return "";
			
				return (string)m_Tooltips[ nIndex % m_Tooltips.Count ];
			}
		}
		internal bool GetOpenInNewWindowForIndex( int nIndex )
		{
			if( m_OpenInNewWindowMode == SeriesOpenInNewWindowMode.Default )
				return m_bDefaultOpenInNewWindow;
			else
			{
				// An empty flag list falls back to DefaultOpenInNewWindow, which is true unless
				// changed.
				if( m_OpenInNewWindow.Count == 0 )
					return m_bDefaultOpenInNewWindow;
				
				// Entries are unboxed directly, so every value stored in this list must be a bool
				// or the cast throws.
				return (bool)m_OpenInNewWindow[ nIndex % m_OpenInNewWindow.Count ];
			}
		}

		#endregion
	}

	#endregion

	#region	SeriesInteractivityConverter internal class

	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class SeriesInteractivityConverter : ExpandableObjectConverter
	{
		public SeriesInteractivityConverter()
		{
		}
		
		public override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			// Without a context or an instance there is nothing to expand, and null tells the grid
			// to show no child properties.
			if( ( context == null )||( value == null ) )
				return null;

			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( value, new Attribute[] { new BrowsableAttribute( true )} );
			PropertyDescriptorCollection newCollection = new PropertyDescriptorCollection( null );
			for(int x=0;x<properties.Count ;x++)
			{
				try
				{
					PropertyDescriptor thisDescriptor = properties[x];
					// Properties in the "Data Series" category are hidden from the expandable grid
					// view, so the per-point lists are not edited inline here.
					if(!thisDescriptor.Attributes.Contains( new CategoryAttribute( "Data Series" )))
							newCollection.Add(thisDescriptor);
				}
				catch(Exception exx)
				{
					// A descriptor that fails while its attributes are read is reported in a
					// message box and left out, and the other properties are still listed.
					MessageBox.Show(exx.Message);
				}				
			}

			return newCollection;
		}
	}
	#endregion

	#region	SeriesLegend class

	/// <summary>
	/// An SeriesLegend object defines the legend informations of a series. It controlls how the legend is filled with data from the series.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	public class SeriesLegend : ICloneable, IRebindable
	{
		internal string				m_sFormat;
		internal SeriesLegendMode	m_Mode;

		[NonSerialized]internal SeriesBase			m_Series;
		[NonSerialized]internal IRebindableParent	m_Parent;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SeriesLegend()
		{
			// The format is left null here; Format is described as only applying in DataPoints
			// mode, which is not the starting mode.
			m_Mode = SeriesLegendMode.Series;
		}

		#region IRebindable Members
		/// <summary>
		/// Updates back pointers.
		/// </summary>
		/// <param name="parent">The new parent object.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
			// As in SeriesInteractivity, the parent must be able to convert to SeriesBase.
			m_Series = (SeriesBase)m_Parent.ConvertTo(typeof(SeriesBase));
		}
		/// <summary>
		/// Clears the backpointers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;
			m_Series = null;
		}
		/// <summary>
		/// Provides the ability to create non serialized object instances.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void	CreateNonSerializedObjects()
		{
			ReflectorReplicator reflector = new ReflectorReplicator();

			reflector.CreateNonSerializedObjects( this );
		}
		/// <summary>
		/// Retrieves the parent object of this IRebindable object.
		/// </summary>
		/// <returns>The parent object.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IRebindableParent GetParent()
		{
			return m_Parent;
		}
		/// <summary>
		/// Sets the parent object of this IRebindable object.
		/// </summary>
		/// <param name="parent">The parent object.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}
		#endregion

		#region	ICloneable Members
		/// <summary>
		/// Provides the ability to clone SeriesLegend objects in order to copy/paste them.
		/// </summary>
		/// <returns>The new cloned object.</returns>
		public object Clone()
		{
			ReflectorReplicator reflector = new ReflectorReplicator();
			// The replica shares the source's parent until it is rebound.
			SeriesLegend clone = (SeriesLegend)reflector.Replicate( this );
			if ( m_Parent != null )
				clone.UpdateBackpointers( m_Parent );

			return clone;
		}
		#endregion

		#region	Properties

		/// <summary>
		/// Determines in which mode the legend is filled with the series.
		/// </summary>
		[Description( "Determines the mode in which the legend is filled with information about the series." )]
		[Category( "General" )]
		[DefaultValue( SeriesLegendMode.Series )]
		public SeriesLegendMode Mode
		{
			get{ return m_Mode; }
			set{ m_Mode = value; }
		}
		/// <summary>
		/// Defines the information which must be displayed for each series points when the <see cref="Mode"/> is set to <see cref="SeriesLegendMode.DataPoints"/>.
		/// </summary>
		[Description( "Defines the information which must be displayed for each data point if the Mode is set to DataPoints." )]
		[Category( "General" )]
		public string Format
		{
			get{ return m_sFormat; }
			set{ m_sFormat = value; }
		}

		#endregion
	}

	#endregion
}
