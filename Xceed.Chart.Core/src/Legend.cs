/*
 * Lays out and draws a chart legend as a vertical stack of three components: header, data and
 * footer. On each render, LegendCollection first clears every automatic legend and lets each chart
 * of the owning control refill it. Each legend then measures its components and widens them all to
 * the widest one. It places the whole box on the device surface from its alignment and percentage
 * margins, then draws its backplane and the components for either a GDI or a GL device. Parent and
 * collection back pointers and the component list are not serialized and are rebuilt by
 * UpdateBackpointers and CreateNonSerializedObjects. The editor and form classes let the property
 * grid edit a LegendCollection in a modal dialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Text;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

using GLRectangle = System.Drawing.Rectangle;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Legend loaded with data
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class Legend : ICloneable, IRebindable, IRebindableParent, IInteractivityCallback, IUserControlSupport
	{

		/// <summary>
		/// The margins are percentages of the surface size. GetOriginPoint multiplies them by the
		/// surface width or height minus one and divides by 100.
		/// </summary>
		protected int m_nRowCount, m_nColCount, m_nHorizontalMargin, m_nVerticalMargin;
		protected LegendMode m_nMode;
		protected HorzAlign m_nHorzAlign;
		protected VertAlign m_nVertAlign;
		internal Interactivity m_Interactivity;
		protected LegendText m_Header, m_Footer;
		protected LegendData m_LegendData;
		protected Backplane m_Backplane;

		/// <summary>
		/// This list holds the header, data and footer objects in that order, which is the order
		/// they are stacked and drawn. It is not serialized, so RebuildLegendComponentsCollection
		/// recreates it after construction, after deserialization and whenever one of the three is
		/// replaced.
		/// </summary>
		[Xceed.Chart.Utilities.ChildField()]
		[NonSerialized]
		protected ArrayList m_LegendComponents;

		/// <summary>
		/// A new legend is automatic, sits at the top right of the view, and has an empty header
		/// and footer around its data.
		/// </summary>
		public Legend()
		{
			// The alignment and margins match PredefinedLegendStyle.TopRight, except that
			// ExpandMode keeps whatever value LegendData starts with.
			m_nMode = LegendMode.Automatic;
			m_nHorzAlign = HorzAlign.Right;
			m_nVertAlign = VertAlign.Top;
			m_nHorizontalMargin = 98;
			m_nVerticalMargin = 3;
			m_Header = new LegendText();
			m_Footer = new LegendText();
			m_LegendData = new LegendData();
			m_Backplane = new Backplane();
			m_Interactivity = new Interactivity();

			// This must run after the three components are created, because the list stores
			// references to those exact objects.
			RebuildLegendComponentsCollection();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public string GetEventDescription( int nID )
		{
			// A legend that is not in a collection has no index to report.
			if ( this.m_LegendCollection == null )
				return "";

			System.Text.StringBuilder s = new StringBuilder();
			s.Append( "<Legend> <parameter value = \"" );
			// The description carries the legend's position in its collection as found by
			// LastIndexOf, which gives -1 if the legend is not in it. The empty format "{0:}"
			// prints the integer plainly.
			s.AppendFormat( "{0:}\"", ( ( ArrayList )this.m_LegendCollection ).LastIndexOf( this ) );
			s.Append( "/>  </Legend>" );

			return s.ToString();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement()
		{
			return ChartElement.Legend;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			// The object is identified by a single index, its position in the owning collection,
			// the same value GetEventDescription reports.
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.Legend;

			objectDescription.m_arrIndices = new int[ 1 ];
			objectDescription.m_arrIndices[ 0 ] = ( ( ArrayList )this.m_LegendCollection ).LastIndexOf( this );
		}

		[NonSerialized]
		internal LegendCollection m_LegendCollection = null;

		[NonSerialized]
		internal IRebindableParent m_Parent = null;

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			this.m_Parent = parent;
			// The owning collection is found by walking up the parent chain through ConvertTo. The
			// replicator then rebinds child objects with this legend as their parent.
			this.m_LegendCollection = this.m_Parent == null ? null : ( LegendCollection )this.m_Parent.ConvertTo( typeof( LegendCollection ) );

			ReflectorReplicator r = new ReflectorReplicator();
			r.UpdateBackpointers( this, this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			this.m_Parent = null;
			this.m_LegendCollection = null;

			ReflectorReplicator r = new ReflectorReplicator();
			r.ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			// The component list is NonSerialized, so it is rebuilt here after the replicator
			// recreates the other non-serialized objects.
			ReflectorReplicator r = new ReflectorReplicator();
			r.CreateNonSerializedObjects( this );

			this.RebuildLegendComponentsCollection();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return this.m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			this.m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			// The search checks this object first and then asks the parent chain. ConvertTo
			// follows the same order and returns null when no ancestor matches.
			if ( parentType.IsInstanceOfType( this ) )
				return true;

			if ( this.m_Parent != null && this.m_Parent.CanConvertTo( parentType ) )
				return true;

			return false;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			if ( parentType.IsInstanceOfType( this ) )
				return this;

			if ( this.m_Parent != null && this.m_Parent.CanConvertTo( parentType ) )
				return this.m_Parent.ConvertTo( parentType );

			return null;
		}

		internal Size MeasureAndOffset( GraphicsDeviceBase device )
		{
			Size szLegend = new Size( 0, 0 );

			// Each component is measured at 0,0 and then pushed down by the height of everything
			// above it. For example, a 80x20 header, a 120x60 data block and a 0x0 footer end up
			// at y = 0, 20 and 80, and the result is 120x80.
			foreach ( LegendComponent lc in m_LegendComponents )
			{
				lc.Scale2DObjectProperties( device );
				lc.MeasureItem( device );
				lc.Offset( new Size( 0, szLegend.Height ) );

				if ( szLegend.Width < lc.ItemRectangle.Width )
					szLegend.Width = lc.ItemRectangle.Width;
				szLegend.Height += lc.ItemRectangle.Height;
			}

			// The width of the widest component is only known once all are measured, so a second
			// pass gives every component that width (120 in the example above).
			foreach ( LegendComponent lc in m_LegendComponents )
			{
				lc.SetWidth( szLegend.Width );
			}

			return szLegend;
		}

		public object Clone()
		{
			ReflectorReplicator r = new ReflectorReplicator();

			LegendDataItemCollection oldItems = null;
			// Automatic items are regenerated from the charts before every render. They are
			// swapped out for an empty collection while replicating so the copy does not carry
			// them, and the originals are put back right after.
			if ( this.Mode == LegendMode.Automatic )
			{
				oldItems = this.m_LegendData.m_Items;
				this.m_LegendData.m_Items = new LegendDataItemCollection();
			}

			Legend legend = ( Legend )r.Replicate( this );

			if ( this.Mode == LegendMode.Automatic )
				this.m_LegendData.m_Items = oldItems;

			// The copy is bound to the same parent as the original, but it is not added to any
			// collection here.
			legend.UpdateBackpointers( m_Parent );
			return legend;
		}

		public Xceed.Chart.Utilities.UserControlBase GetUserControl()
		{
			return new LegendUserControl();
		}

		#region WEB & Winform SUPPORT PROPERTIES

		// Mode
		[DefaultValue( LegendMode.Automatic )]
		[Category( "Content" )]
		[Description( "Controls the mode of the legend" )]
		public LegendMode Mode
		{
			get
			{
				return m_nMode;
			}
			set
			{
				// Any real mode change discards the current items, so custom items are lost when
				// switching to automatic. Assigning the same mode keeps them.
				if ( m_nMode != value )
					this.m_LegendData.Items.Clear();

				m_nMode = value;
			}
		}

		// Horizontal alignment
		[DefaultValue( Xceed.Chart.GraphicsCore.HorzAlign.Right )]
		[Description( "The horizontal align of the legend relative to the horizontal margin" )]
		[Category( "Position" )]
		public Xceed.Chart.GraphicsCore.HorzAlign HorzAlign
		{
			get
			{
				return m_nHorzAlign;
			}
			set
			{
				m_nHorzAlign = value;
			}
		}

		// Vertical alignment
		[Description( "The vertical align of the legend relative to the vertical margin" )]
		[DefaultValue( Xceed.Chart.GraphicsCore.VertAlign.Top )]
		[Category( "Position" )]
		public Xceed.Chart.GraphicsCore.VertAlign VertAlign
		{
			get
			{
				return m_nVertAlign;
			}
			set
			{
				m_nVertAlign = value;
			}
		}

		// Horizontal margin
		[DefaultValue( 98/*%*/ )]
		[Category( "Position" )]
		[Description( "The horizontal margin of the legend in percents of the control view area width" )]
		public int HorizontalMargin
		{
			get
			{
				return m_nHorizontalMargin;
			}
			set
			{
				m_nHorizontalMargin = value;
			}
		}

		// Vertical margin
		[DefaultValue( 3/*%*/ )]
		[Category( "Position" )]
		[Description( "The vertical margin of the legend in percents of the control view area height" )]
		public int VerticalMargin
		{
			get
			{
				return m_nVerticalMargin;
			}
			set
			{
				m_nVerticalMargin = value;
			}
		}

		// Header
		[Category( "Content" )]
		[Description( "The header of the legend" )]
		public LegendText Header
		{
			get
			{
				return m_Header;
			}
			set
			{
				// The list is rebuilt so that measuring and drawing use the new object. Backplane
				// and Interactivity are not in the list, so their setters do not need this.
				m_Header = value;
				RebuildLegendComponentsCollection();
			}
		}

		// Footer
		[Category( "Content" )]
		[Description( "The footer of the legend" )]
		public LegendText Footer
		{
			get
			{
				return m_Footer;
			}
			set
			{
				m_Footer = value;
				RebuildLegendComponentsCollection();
			}
		}

		// Backplane
		[Description( "The backplane applied on the legend" )]
		[Category( "Appearance" )]
		public Backplane Backplane
		{
			get
			{
				return m_Backplane;
			}
			set
			{
				m_Backplane = value;
			}
		}

		// Data
		[Description( "The legend data when the legend operates in Custom mode" )]
		[Category( "Content" )]
		public LegendData Data
		{
			get
			{
				return m_LegendData;
			}
			set
			{
				m_LegendData = value;
				RebuildLegendComponentsCollection();
			}
		}

		[Category( "Attributes" )]
		[Description( "Gives you access to the Interactivity object associated with the legend" )]
		public Interactivity Interactivity
		{
			get
			{
				return this.m_Interactivity;
			}
			set
			{
				this.m_Interactivity = value;
			}
		}

		#endregion WEB & Winform SUPPORT PROPERTIES


		/// <summary>
		/// Uses a predefined style, looking at the style and overiding properties where it's necessary
		/// </summary>
		public void SetPredefinedLegendStyle( PredefinedLegendStyle style )
		{
			// Fields are written directly. A value not matched here leaves every setting
			// unchanged. Top and Bottom expand by columns only; the side and corner styles expand
			// by rows only. Margins use 2, 50 or 98 horizontally and 3, 50 or 97 vertically.
			switch ( style )
			{
				case PredefinedLegendStyle.Top:
					m_nHorzAlign = HorzAlign.Center;
					m_nVertAlign = VertAlign.Top;
					m_nHorizontalMargin = 50;
					m_nVerticalMargin = 3;
					this.Data.ExpandMode = LegendExpandMode.ColsOnly;
					break;
				case PredefinedLegendStyle.Bottom:
					m_nHorzAlign = HorzAlign.Center;
					m_nVertAlign = VertAlign.Bottom;
					m_nHorizontalMargin = 50;
					m_nVerticalMargin = 97;
					this.Data.ExpandMode = LegendExpandMode.ColsOnly;
					break;
				case PredefinedLegendStyle.Left:
					m_nHorzAlign = HorzAlign.Left;
					m_nVertAlign = VertAlign.Center;
					m_nHorizontalMargin = 2;
					m_nVerticalMargin = 50;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				case PredefinedLegendStyle.Right:
					m_nHorzAlign = HorzAlign.Right;
					m_nVertAlign = VertAlign.Center;
					m_nHorizontalMargin = 98;
					m_nVerticalMargin = 50;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				case PredefinedLegendStyle.TopRight:
					m_nHorzAlign = HorzAlign.Right;
					m_nVertAlign = VertAlign.Top;
					m_nHorizontalMargin = 98;
					m_nVerticalMargin = 3;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				case PredefinedLegendStyle.TopLeft:
					m_nHorzAlign = HorzAlign.Left;
					m_nVertAlign = VertAlign.Top;
					m_nHorizontalMargin = 2;
					m_nVerticalMargin = 3;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				case PredefinedLegendStyle.BottomRight:
					m_nHorzAlign = HorzAlign.Right;
					m_nVertAlign = VertAlign.Bottom;
					m_nHorizontalMargin = 98;
					m_nVerticalMargin = 97;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
				case PredefinedLegendStyle.BottomLeft:
					m_nHorzAlign = HorzAlign.Left;
					m_nVertAlign = VertAlign.Bottom;
					m_nHorizontalMargin = 2;
					m_nVerticalMargin = 97;
					this.Data.ExpandMode = LegendExpandMode.RowsOnly;
					break;
			}
		}

		private void RebuildLegendComponentsCollection()
		{
			if ( m_LegendComponents == null )
				m_LegendComponents = new ArrayList();

			// Clearing first keeps exactly three entries no matter how often this runs.
			m_LegendComponents.Clear();
			m_LegendComponents.Add( m_Header );
			m_LegendComponents.Add( m_LegendData );
			m_LegendComponents.Add( m_Footer );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal GLRectangle LegendRectangle 
		{ 
			get 
			{ 
				// This holds a meaningful position only after Layout has run during the last
				// render of a non-empty legend.
				return this.m_rcItem; 
			} 
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected Point GetOriginPoint( System.Drawing.Size szSurfaceDimensions )
		{
			int nX, nY;
			// The alignment chooses which point of the box sits on the margin point. Top or Left
			// puts the box's near edge on it, Center its middle, and Bottom or Right its far edge.
			switch ( m_nVertAlign )
			{
				case VertAlign.Center:
					nY = -m_rcItem.Height / 2;
					break;
				case VertAlign.Top:
					nY = 0;
					break;
				case VertAlign.Bottom:
					nY = -m_rcItem.Height;
					break;
				default:
					nY = 0;
					break;
			}

			switch ( m_nHorzAlign )
			{
				case HorzAlign.Center:
					nX = -m_rcItem.Width / 2;
					break;
				case HorzAlign.Left:
					nX = 0;
					break;
				case HorzAlign.Right:
					nX = -m_rcItem.Width;
					break;
				default:
					nX = 0;
					break;
			}

			// Worked example: a 401x301 surface, a 100x40 box, Right/Top, margins 98 and 3. That
			// gives nX = -100 + 400*98/100 = 292 and nY = 0 + 300*3/100 = 9, so the box's right
			// edge lands at x 392. Integer division truncates.
			nX += ( szSurfaceDimensions.Width - 1 ) * m_nHorizontalMargin / 100;
			nY += ( szSurfaceDimensions.Height - 1 ) * m_nVerticalMargin / 100;

			return new Point( nX, nY );
		}

		/// <summary>
		/// Measures the components, then moves the legend and its components to the point its
		/// alignment and margins give on the device surface. Returns false for an empty legend,
		/// which is not drawn.
		/// </summary>
		private bool Layout( GraphicsDeviceBase device )
		{
			Size szLegend = MeasureAndOffset( device );
			if ( szLegend.Width == 0 || szLegend.Height == 0 )
				return false;

			// The size must be stored before GetOriginPoint runs, because it reads m_rcItem's
			// width and height to apply the alignment.
			m_rcItem = new GLRectangle( new Point( 0, 0 ), szLegend );
			m_rcItem.Location = GetOriginPoint( device.CameraSurfaceDimensions );

			foreach ( LegendComponent lc in m_LegendComponents )
			{
				// Components were stacked relative to 0,0 in MeasureAndOffset, so shifting them by
				// the box's location puts them inside the backplane.
				lc.Offset( new Size( m_rcItem.X, m_rcItem.Y ) );
			}

			return true;
		}

		internal void Render2D( GraphicsDeviceGDI device )
		{
			if ( !Layout( device ) )
				return;

			// The backplane reports hits as this legend's.
			device.SetEventSink( m_Interactivity, 0 );
			// The backplane is drawn before the components so they appear on top of it.
			m_Backplane.Render2D( device, m_rcItem );

			foreach ( LegendComponent lc in m_LegendComponents )
			{
				lc.Render2D( device, this );
			}
		}

		internal void Render( GLDevice device )
		{
			if ( !Layout( device ) )
				return;

			device.SetEventSink( m_Interactivity, 0 );
			// The GL path follows the same order as Render2D, drawing the backplane at depth 0.
			m_Backplane.Render( device, m_rcItem, 0f );

			foreach ( LegendComponent lc in m_LegendComponents )
			{
				lc.Render( device, this );
			}
		}

    [NonSerialized]
    protected GLRectangle m_rcItem;
	}

	/// <summary>
	/// Required by the property grid to enable edit of Legend Collection 
	/// by invoking the collection editor
	/// </summary>
	///
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[EditorAttribute( typeof( LegendCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[Serializable]
	public class LegendCollection : Xceed.Chart.Utilities.RebindableArrayList
	{

		[EditorBrowsable( EditorBrowsableState.Never )]
		public LegendCollection()
			: base( typeof( Legend ) )
		{
		}

		internal void Render2D( GraphicsDeviceGDI device )
		{
			// Automatic legends are refilled before drawing so they reflect the charts as they are
			// now.
			PopulateAutomaticLegends();
			foreach ( Legend legend in this )
			{
				legend.Render2D( device );
			}
		}

		internal void Render( GLDevice device )
		{
			PopulateAutomaticLegends();

			// Do the drawing itself
			foreach ( Legend legend in this )
			{
				legend.Render( device );
			}
		}


		/// <summary>
		///  For each auto legend, resets all
		///  its items.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void ClearItemsFromAutoLegends()
		{
			// Only automatic legends are touched; the items of custom-mode legends are left as
			// they are.
			for ( int index = 0; index < this.Count; index++ )
			{
				Legend legend = this[ index ];

				if ( legend.Mode == LegendMode.Automatic )
					legend.Data.Items.Reset();
			}
		}


		/// <summary>
		/// Empties the automatic legends and lets every chart of the control add its items to the
		/// legend it displays on, so the legends show the charts as they are drawn now.
		/// </summary>
		private void PopulateAutomaticLegends()
		{
			ClearItemsFromAutoLegends();

			// If no ChartControlBase is reachable through the parent chain, the automatic legends
			// stay empty after the clear above.
			ChartControlBase control = ( m_Parent == null ) ? null : m_Parent.ConvertTo( typeof( ChartControlBase ) ) as ChartControlBase;
			if ( control == null )
				return;

			foreach ( Chart chart in control.m_Charts )
			{
				chart.PopulateLegend();
			}
		}

		/// <summary>
		/// Adds a new legend to the collection and returns it
		/// </summary>
		public Legend Add()
		{
			// The new legend has the constructor defaults, that is automatic mode at the top
			// right.
			Legend l = new Legend();
			base.Add( l );
			return l;
		}
	
		/// <summary>
		/// Gets indexed item
		/// </summary>
		/// <param name="index">item to retreive</param>
		public Legend GetAt( int index )
		{
			return this[ index ];
		}

		/// <summary>
		/// Gets or sets indexed item
		/// </summary>
		public new Legend this[ int index ]
		{
			get
			{
				// The base list is constructed with typeof(Legend), and each element is cast back
				// to Legend here.
				return ( Legend )base[ index ];
			}

			set
			{
				base[ index ] = value;
			}
		}
	}

	/// <summary>
	/// Required by the property grid to enable edit of Legend Collection 
	/// by invoking the collection editor
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LegendCollectionEditor : System.Drawing.Design.UITypeEditor
	{
		public LegendCollectionEditor()
		{
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
			LegendCollectionForm form = new LegendCollectionForm( true );
			// The form edits the given collection and produces its result in m_CollectionOut.
			// Cancel returns the original object unchanged.
			form.m_CollectionIn = ( LegendCollection )inObj;
			if ( form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
				return inObj;

			return form.m_CollectionOut;
		}
	}


	/// <summary>
	/// Legend collection form
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class LegendCollectionForm : CollectionForm
	{
		public LegendCollectionForm( bool bTopLevel )
			: base( "Legend Collection Editor", bTopLevel )
		{
			base.m_sAddButtonTooltip = "Add Legend";
			base.m_sDeleteButtonTooltip = "Delete Legend";
		}


		/// <summary>
		/// Creates a new item for the list
		/// </summary>
		protected override object OnAddButtonClicked()
		{
			// Each legend added through the dialog starts with the constructor defaults.
			return new Legend();
		}

		/// <summary>
		/// Create an instance of LegendCollection
		/// </summary>
		protected override object CreateCollection()
		{
			return new LegendCollection();
		}

		/// <summary>
		/// Returns the name of the legend at index
		/// </summary>
		protected override string GetObjectName( object obj, int index )
		{
			// Names come from the list position only, so they change when legends are reordered or
			// deleted.
			return "Legend - " + index.ToString();
		}

		protected override int GetImageIndex( object obj, int index )
		{
			return ( int )CollectionFormIcons.Legend;
		}
	}


	/// <summary>
	/// Describes the base type of all legend components
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class LegendComponent : ICloneable, IRebindable
	{
		[NonSerialized]
		protected GLRectangle m_rcItem;

		[NonSerialized]
		protected IRebindableParent m_Parent = null;

		public virtual object Clone()
		{
			ReflectorReplicator r = new ReflectorReplicator();
			return r.Replicate( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			// Unlike Legend, which passes itself, this passes its own parent on to its children as
			// their parent.
			this.m_Parent = parent;

			ReflectorReplicator r = new ReflectorReplicator();
			r.UpdateBackpointers( this, m_Parent );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			this.m_Parent = null;

			ReflectorReplicator r = new ReflectorReplicator();
			r.ClearBackpointers( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			ReflectorReplicator r = new ReflectorReplicator();
			r.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return this.m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			this.m_Parent = parent;
		}



		#region Internal methods/properties
		internal GLRectangle ItemRectangle
		{
			get
			{
				return m_rcItem;
			}
			set
			{
				m_rcItem = value;
			}
		}


		/// <summary>
		/// The base component draws nothing for either device; derived components override both
		/// render methods.
		/// </summary>
		internal virtual void Render( GLDevice device, Legend legend )
		{
		}

		internal virtual void Render2D( GraphicsDeviceGDI device, Legend legend )
		{
		}

		internal virtual void Scale2DObjectProperties( GraphicsDeviceBase device )
		{
		}

		/// <summary>
		/// Sizes the component with its top left corner at 0, 0; the base component is empty.
		/// </summary>
		internal virtual void MeasureItem( GraphicsDeviceBase device )
		{
			// An empty size means that a legend whose components are all base ones measures 0x0,
			// and Layout then skips drawing it.
			m_rcItem = new GLRectangle( 0, 0, 0, 0 );
		}

		internal virtual void Offset( Size szOffset )
		{
			// The position is built from two shifts per render, one in MeasureAndOffset and one in
			// Layout. It therefore depends on MeasureItem having reset the rectangle first, or the
			// shifts would add up across renders.
			m_rcItem.Offset( szOffset.Width, szOffset.Height );
		}

		internal virtual void SetWidth( int nWidth )
		{
			// Only the width changes and X stays where it is, so stacking and placement are kept
			// while all components share the legend's width.
			m_rcItem.Width = nWidth;
		}

		#endregion
	}
}
