/*
 * Holds the settings for one chart text and draws it through the device's TextRenderer, in 2D at a
 * point or rectangle or in 3D at a projected vector. Each property setter first records the old
 * field value on the nested history stub, when one exists and is valid, and only then assigns.
 * Horizontal and vertical alignment are not kept in fields of their own; they are read from and
 * written to the Alignment and LineAlignment of the shared StringFormat. The bounds, outline and
 * invalid-rectangle helpers measure the text and then place the measured size using that
 * alignment, the orientation and the offset.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Geometry;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Text object that is used inside the chart control. It has a set of properties that control
	/// the appearance and behavior of a text. It can be displayed in multiple orientations, with a 3D backplane,
	/// with a drop shadow and a 3D border.The text appearance can be either simple or fomatted with a special XML-based format.
	/// </summary>
	[Serializable]
	[ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Editor(typeof(Xceed.Chart.Utilities.ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class ChartText : TextBase, Xceed.Chart.Utilities.IRebindable, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Public so the history machinery can reach the stub; it stays null until InitHistoryStub
		/// runs, and every setter checks it before recording.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public Xceed.Chart.Utilities.NestedObjectHistoryStubHolder	m_HistoryStubHolder;

		/// <summary>
		/// Not serialized, so after deserialization it is empty until UpdateBackpointers or
		/// SetParent supplies it again.
		/// </summary>
		[NonSerialized]
		Xceed.Chart.Utilities.IRebindableParent m_Parent;
		/// <summary>
		/// Represents a set of methods that are used to work with the chart's built-in history mechanism.
		/// </summary>

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void UpdateBackpointers( Xceed.Chart.Utilities.IRebindableParent parent )
		{
			// change this state for garantie
			m_nFastKey = 0;
			// The stub is rebuilt against the new parent only when a holder already exists;
			// without a holder, only the parent is stored.
			m_Parent = parent;
                        if (m_HistoryStubHolder != null)
                        {
                            m_HistoryStubHolder.RecreateStub(m_Parent);
                        }
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void CreateNonSerializedObjects()
		{
			// change this state for garantie
			m_nFastKey = 0;
			ReflectorReplicator reflector = new ReflectorReplicator();
			reflector.CreateNonSerializedObjects(this);
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearBackpointers()
		{
			ReflectorReplicator reflector = new ReflectorReplicator();
			reflector.ClearBackpointers(this);
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public Xceed.Chart.Utilities.IRebindableParent GetParent()
		{
			return this.m_Parent;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void SetParent( Xceed.Chart.Utilities.IRebindableParent parent )
		{
			m_Parent = parent;
		}

		/// <summary>
		/// A simple black text with the defaults the properties declare.
		/// </summary>
		public ChartText()
		{
			// m_StringFormat starts as a clone of GenericTypographic; its Alignment and
			// LineAlignment back HorzAlign and VertAlign.
			m_nTextType					= TextType.Simple;
			m_FillEffect				= new FillEffect( Color.Black );
			m_Shadow					= new Shadow();
			m_Border					= new LineProperties();
			m_nTabSizeInSpaces			= 3;
			m_bReplaceTabsWithSpaces	= true;
			m_Backplane					= new Backplane();
			m_bTextOverlapsImage		= true;
			m_StringFormat				= (StringFormat) StringFormat.GenericTypographic.Clone();
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public ChartText( SerializationInfo info,
			StreamingContext context )
		{
			// The keys read here must match the ones GetObjectData writes; a renamed or missing
			// key makes SerializationInfo throw during deserialization.
			m_nTextType					= (TextType) info.GetInt32( "tt" );
			m_Font						= (Font) info.GetValue( "fo", typeof( Font ) );
			m_fOrientation				= (float) info.GetDouble( "or" );
			m_Offset					= (PointF) info.GetValue( "of", typeof( PointF ) );
			m_FillEffect				= (FillEffect) info.GetValue( "ff", typeof( FillEffect ) );
			m_Shadow					= (Shadow) info.GetValue( "sw", typeof( Shadow ) );
			m_Border					= (LineProperties) info.GetValue( "bo", typeof( LineProperties ) );
			m_nTabSizeInSpaces			= info.GetInt32( "ts" );
			m_bReplaceTabsWithSpaces	= info.GetBoolean( "rt" );
			m_Backplane					= (Backplane) info.GetValue( "bp", typeof( Backplane ) );
			m_bTextOverlapsImage		= info.GetBoolean( "to" );

			// The StringFormat is stored as five integers rather than as an object, so it is
			// rebuilt from a fresh typographic format with those five settings put back.
			m_StringFormat				= (StringFormat) StringFormat.GenericTypographic.Clone();
			m_StringFormat.Alignment	= (StringAlignment) info.GetInt32( "sa" );
			m_StringFormat.FormatFlags	= (StringFormatFlags) info.GetInt32( "sf" );
			m_StringFormat.HotkeyPrefix	= (HotkeyPrefix) info.GetInt32( "sh" );
			m_StringFormat.LineAlignment= (StringAlignment) info.GetInt32( "sl" );
			m_StringFormat.Trimming		= (StringTrimming) info.GetInt32( "st" );
		}

		#region ISerializable Members

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			// Enums are written as ints and cast back to their enum types in the deserialization
			// constructor.
			info.AddValue( "tt", (int) m_nTextType );
			info.AddValue( "fo", m_Font );
			info.AddValue( "or", m_fOrientation );
			info.AddValue( "of", m_Offset );
			info.AddValue( "ff", m_FillEffect );
			info.AddValue( "sw", m_Shadow );
			info.AddValue( "bo", m_Border );
			info.AddValue( "ts", m_nTabSizeInSpaces );
			info.AddValue( "rt", m_bReplaceTabsWithSpaces );
			info.AddValue( "bp", m_Backplane );
			info.AddValue( "to", m_bTextOverlapsImage );

			info.AddValue( "sa",	(int) m_StringFormat.Alignment );
			info.AddValue( "sf",	(int) m_StringFormat.FormatFlags );
			info.AddValue( "sh", (int) m_StringFormat.HotkeyPrefix );
			info.AddValue( "sl",	(int) m_StringFormat.LineAlignment );
			info.AddValue( "st",	(int) m_StringFormat.Trimming );
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Like the other setters, this records the field by its name string, so renaming
		/// m_nTextType also requires updating the string passed to RecordField.
		/// </summary>
		[Category("Formatting")]
		[DefaultValue(TextType.Simple)]
		[Description("Chooses between simple and XML fomatted text.")]
		public TextType TextType
		{
			get
			{
				return( m_nTextType );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_nTextType" );
				}
				m_nTextType = value;
			}
		}

		[Category("Formatting")]
		[DefaultValue(true)]
		[Description("Determines whether the control should replace tabs with spaces.")]
		public bool ReplaceTabsWithSpaces
		{
			get
			{
				return( m_bReplaceTabsWithSpaces );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_bReplaceTabsWithSpaces" );
				}
				m_bReplaceTabsWithSpaces = value;
			}
		}
		
		[Category("Formatting")]
		[DefaultValue(3)]
		[Description("Determines the number of spaces that replace a single tab.")]
		public int TabSizeInSpaces
		{
			get
			{
				return( m_nTabSizeInSpaces );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_nTabSizeInSpaces" );
				}
				m_nTabSizeInSpaces = value;
			}
		}

		/// <summary>
		/// Assigning replaces the whole format, including the alignment that HorzAlign and
		/// VertAlign read, and resets m_nFastKey to 0 as the Font and TextOverlapsImage setters
		/// also do.
		/// </summary>
		[Browsable(false)]
		public StringFormat StringFormat
		{
			get
			{
				return( m_StringFormat );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_StringFormat" );
				}
				m_StringFormat = value;
				m_nFastKey = 0;
			}
		}

		[Category("General")]
		[Description("Controls the font of the text.")]
		public Font Font
		{
			get
			{
				return( m_Font );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_Font" );
				}
				m_Font = value;
				m_nFastKey = 0;
			}
		}

		[Category("General")]
		[Description("Gives you access to the Backplane object of the text.")]
		public Backplane Backplane
		{
			get
			{
				return( (Backplane) m_Backplane );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_Backplane" );
				}
				m_Backplane = value;
			}
		}

		[Category ("General")]
		[DefaultValue (true)]
		[Description("Controls whether or not the text should use the Z position of the base point.")]
		public bool TextOverlapsImage
		{
			get
			{
				return( m_bTextOverlapsImage );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_bTextOverlapsImage" );
				}
				m_bTextOverlapsImage = value;
				m_nFastKey = 0;
			}
		}

		[Category("Appearance")]
		[Description("Controls the color of the text.")]
		public FillEffect FillEffect
		{
			get
			{
				return( (FillEffect) m_FillEffect );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_FillEffect" );
				}
				m_FillEffect = value;
			}
		}

		[Category("Appearance")]
		[Description("Controls the border of the text.")]
		public LineProperties Border
		{
			get
			{
				return( (LineProperties) m_Border );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_Border" );
				}
				m_Border = value;
			}
		}

		[Category("Appearance")]
		[Description("Controls the text shadow.")]
		public Shadow Shadow
		{
			get
			{
				return( (Shadow) m_Shadow );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_Shadow" );
				}
				m_Shadow = value;
			}
		}

		[Category("Position")]
		[Description("Controls the offset of the text origin point from the text base point.")]
		[Editor( typeof(Xceed.Chart.GraphicsCore.PointEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public PointF Offset
		{
			get
			{
				return( m_Offset );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_Offset" );
				}
				m_Offset = value;
			}
		}

		[Category("Position")]
		[Description("Controls the orientation of the texts in degrees.")]
		public float Orientation
		{
			get
			{
				return( m_fOrientation );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_fOrientation" );
				}
				m_fOrientation = value;
			}
		}

		/// <summary>
		/// Reads as Left for any StringAlignment that is not Center or Far.
		/// </summary>
		[Category("Alignment")]
		[Description("The horizontal alignment of the texts relative the text origin point.")]
		public HorzAlign HorzAlign
		{
			get
			{
				return SAtoHA( m_StringFormat.Alignment );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_StringFormat" );
				}
				// The change is made in place on the existing StringFormat, so it is recorded
				// under "m_StringFormat".
				m_StringFormat.Alignment = HAtoSA( value );
			}
		}

		[Category("Alignment")]
		[Description("The vertical alignment of the texts relative the text origin point.")]
		public VertAlign VertAlign
		{
			get
			{
				return( SAtoVA( m_StringFormat.LineAlignment ) );
			}
			set
			{
				// record history
				if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.RecordField( "m_StringFormat" );
				}
				// Same pattern as HorzAlign: Top maps to Near, Middle to Center and Bottom to Far.
				m_StringFormat.LineAlignment = VAtoSA( value );
			}
		}
		#endregion

        #region Public Methods
        /// <summary>
        /// Invokes the chart's built-in text property editor.
        /// </summary>
        public bool ShowEditor()
        {
            // Uses WindowsDefaultLocation, so the (0, 0) location has no effect on where the form
            // opens.
            return( this.ShowEditor( FormStartPosition.WindowsDefaultLocation, new Point( 0, 0 ) ) );
        }

        /// <summary>
        /// Invokes the chart's built-in text property editor.
        /// </summary>
        /// <param name="startPosition"> The start position of the form.</param>
        /// <param name="location"> The location of the form if startpostion is Manual.</param>
        public bool ShowEditor( FormStartPosition startPosition, Point location )
        {
            // The form edits its own copy of the text; this object is changed only if the user
            // confirms with OK.
            ObjectForm objectForm = new ObjectForm( true );

            objectForm.m_ObjectIn = this;

            objectForm.StartPosition = startPosition;
            objectForm.Location = location;

            objectForm.Text = "Text Properties Editor";

            // check if user confirmed
            if( objectForm.ShowDialog() == DialogResult.OK )
            {
                this.InitFromText( (ChartText) objectForm.m_ObjectOut );
                return( true );
            }

            return( false );
        }

		/// <summary>
		/// Copies the text properties from an instance of ChartText class.
		/// </summary>
        public void InitFromText( ChartText textProps )
		{
			// A null argument leaves the object unchanged and records no history.
			if( textProps == null )
			{
				return;
			}
			// record history
			if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
			{
				// The full state is recorded before the before-change notification so that the
				// copy made below can be undone as a single step.
				m_HistoryStubHolder.m_Stub.RecordState();
				m_HistoryStubHolder.m_Stub.NotifyTargetBeforeChange();
			}

			// copy property values
			m_nTextType					= textProps.m_nTextType;
			// Font, StringFormat, fill, shadow and border are cloned so the two texts share none
			// of these objects and later edits to one do not affect the other.
			m_Font						= (Font) textProps.m_Font.Clone();
			m_StringFormat				= (StringFormat) textProps.m_StringFormat.Clone();
			m_fOrientation				= textProps.m_fOrientation;
			m_Offset					= textProps.m_Offset;
			m_FillEffect				= (FillEffectBase) textProps.m_FillEffect.Clone();
			m_Shadow					= (ShadowBase) textProps.m_Shadow.Clone();
			m_Border					= (LinePropertiesBase) textProps.m_Border.Clone();
			m_nTabSizeInSpaces			= textProps.m_nTabSizeInSpaces;
			m_bReplaceTabsWithSpaces	= textProps.m_bReplaceTabsWithSpaces;
			m_fOrientation				= textProps.m_fOrientation;
			m_bTextOverlapsImage		= textProps.m_bTextOverlapsImage;

			((Backplane)m_Backplane).InitFromBackplane( (Backplane) textProps.m_Backplane );
			// The backplane is copied into the existing instance rather than replaced, so any
			// references to m_Backplane stay valid.
			m_nFastKey = 0;

			// notify changes
			if( this.m_HistoryStubHolder != null && this.m_HistoryStubHolder.IsStubValid )
			{
				m_HistoryStubHolder.m_Stub.NotifyTargetAfterChange();
			}
		}

		/// <summary>
		/// The path array is cloned, so later changes to the caller's array do not affect the
		/// stored path.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void InitHistoryStub( string[] pathFromHistoryTarget )
		{
			m_HistoryStubHolder = new Xceed.Chart.Utilities.NestedObjectHistoryStubHolder( );
			m_HistoryStubHolder.m_NestedObjectPath = (string[]) pathFromHistoryTarget.Clone();
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// StringAlignment values map to left-to-right terms: Near is Left, Far is Right, and any
		/// other value falls back to Left.
		/// </summary>
		protected HorzAlign SAtoHA( StringAlignment stringAlignment )
		{
			switch( stringAlignment )
			{
				case StringAlignment.Center:
					return ( HorzAlign.Center );
				case StringAlignment.Far:
					return ( HorzAlign.Right );
				case StringAlignment.Near:
					return ( HorzAlign.Left );
				default:
					return ( HorzAlign.Left );
			}
		}

		protected VertAlign SAtoVA( StringAlignment stringAlignment )
		{
			switch( stringAlignment )
			{
				case StringAlignment.Center:
					return ( VertAlign.Middle );
				case StringAlignment.Far:
					return ( VertAlign.Bottom );
				case StringAlignment.Near:
					return ( VertAlign.Top);
				default:
					return ( VertAlign.Top );
			}
		}

		protected StringAlignment VAtoSA( VertAlign VertAlign )
		{
			switch( VertAlign )
			{
				case VertAlign.Middle:
					return ( StringAlignment.Center );
				case VertAlign.Bottom:
					return ( StringAlignment.Far);
				case VertAlign.Top:
					return ( StringAlignment.Near);
				default:
					return ( StringAlignment.Near );
			}
		}

		protected StringAlignment HAtoSA( HorzAlign horizontalAlignment )
		{
			switch( horizontalAlignment )
			{
				case HorzAlign.Center:
					return( StringAlignment.Center );

				case HorzAlign.Right:
					return( StringAlignment.Far );

				case HorzAlign.Left:
					return( StringAlignment.Near );

				default:
					return( StringAlignment.Near );
			}
		}

		/// <summary>
		/// Draws at a single point with depth 0; the empty-text check below is the same one the
		/// other render overloads use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new void Render2D( GraphicsDeviceBase device,
			PointF ptPosition,
			string sToDraw )
		{
			// in this situation there is nothing to draw at all
			if( sToDraw.Length == 0 )
			{
				// An empty string is skipped unless the backplane is visible and has a non-empty
				// Inflate, because only then is there a plate to draw with no text on it.
				if( (m_Backplane.m_bVisible && m_Backplane.m_Inflate.IsEmpty) ||
					!m_Backplane.m_bVisible )
				{
					return;
				}
			}
			// Each coordinate is rounded by adding 0.5 and truncating; for example, 10.6 becomes
			// 11 and 10.4 becomes 10.
			device.TextRenderer.Render( this, new PointF( (int) (ptPosition.X + 0.5f), (int) (ptPosition.Y + 0.5f) ), 0, sToDraw );

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Render2D( GraphicsDeviceBase device,
			RectangleF rcPosition,
			string sToDraw )
		{
			// in this situation there is nothing to draw at all
			if( sToDraw.Length == 0 )
			{
				if( (m_Backplane.m_bVisible && m_Backplane.m_Inflate.IsEmpty) ||
					!m_Backplane.m_bVisible )
				{
					return;
				}
			}
			// The rectangle is passed through unrounded, unlike the point overload.
			device.TextRenderer.Render( this, rcPosition, 0, sToDraw );

		}
		/// <summary>
		/// Places the text at a 3D point, projected through the given view when one is supplied;
		/// with a null view, vecOrigin is taken as already in device coordinates.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Render( GraphicsDeviceBase device,
			ViewBase projectView,
			Vector vecOrigin,
			string sToDraw )
		{

			// in this situation there is nothing to draw at all
			if( sToDraw.Length == 0 )
			{
				if( (m_Backplane.m_bVisible && m_Backplane.m_Inflate.IsEmpty) ||
					!m_Backplane.m_bVisible )
				{
					return;
				}
			}


			Vector vecPosition = new Vector();
			if( projectView != null )
			{
				device.ProjectIntRelativeToViewport( projectView, ref vecOrigin, ref vecPosition );
			}
			else
			{
				vecPosition = vecOrigin;
			}
			// The projected z is passed to the renderer as the text depth, while x and y are
			// rounded the same way as in Render2D.
			device.TextRenderer.Render( this, new PointF( (int) (vecPosition.x + 0.5f), (int) (vecPosition.y + 0.5f) ), vecPosition.z, sToDraw );
		}


		/// <summary>
		/// Measures through the same TextRenderer that draws, so sizes match what Render produces
		/// for these settings.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SizeF MeasureString( GraphicsDeviceBase device, string sToDraw )
		{
			return device.TextRenderer.MeasureString( this, sToDraw );
		}
		/// <summary>
		/// Get the bounding rectangle of the text.
		/// </summary>
		/// <param name="device">Device</param>
		/// <param name="position">Position</param>
		/// <param name="sToDraw">Text to draw.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public RectangleF GetTextBounds( GraphicsDeviceBase device, PointF position, string sToDraw )
		{
			// Only alignment is applied here; orientation and offset are ignored, unlike in
			// GetOutlinePoints.
			SizeF size = device.TextRenderer.MeasureString( this, sToDraw );
			PointF textOrigin = GetTextOrigin( position, size );
			return ( new RectangleF( textOrigin, size ) );
		}
		/// <summary>
		/// Returns the four corners of the text box, starting at the top-left and going clockwise
		/// in screen coordinates, after rotation and offset.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public PointF[] GetOutlinePoints( GraphicsDeviceBase device, PointF position, string sToDraw )
		{
			SizeF size = device.TextRenderer.MeasureString( this, sToDraw );
			PointF textOrigin = GetTextOrigin( position, size );
			PointF [] points = new PointF[4];

			//Calculate the boundary rectangle of the text according to the text origin.
			points[0] = textOrigin;
			// With an origin of (80, 40) and a size of 40 by 20, the corners are (80,40),
			// (120,40), (120,60) and (80,60).
			points[1].X = textOrigin.X + size.Width;
			points[1].Y = textOrigin.Y;
			points[2].X = textOrigin.X + size.Width;
			points[2].Y = textOrigin.Y + size.Height;
			points[3].X = textOrigin.X;
			points[3].Y = textOrigin.Y + size.Height;

			// rotate about the baseline
			if( m_fOrientation != 0 )
			{
				// Degrees are converted to radians with the sign flipped, and the rotation is
				// about position, the base point, rather than the text origin; for example, 90
				// becomes about -1.5708.
				float fAngleRadians = -m_fOrientation * (float) Math.PI / 180f;
				GeometryObject.RotatePointsAt( points, fAngleRadians, position );

			}

			// if user offsetted the text then move the rectangle as well
			if( m_Offset != PointF.Empty )
			{
				// The offset is applied after rotation, so it moves the box along the screen axes
				// and is not itself rotated.
				GeometryObject.TranslatePoints( points, m_Offset.X, m_Offset.Y );
			}

			return points;
		}

		/// <summary>
		/// Grows the given text rectangle to cover everything the text may paint outside it:
		/// image-filter margins, the shadow and the backplane.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public RectangleF GetInvalidRect( RectangleF rect, GraphicsDeviceBase device )
		{
			RectangleF invalidRect = rect;

			// Check Image Filters.
			if ( m_FillEffect.HasImageFilters( ) )
			{

				SizeF imageFilterExtraSize = (SizeF)(m_FillEffect.m_ImageFiltersCollection.GetMaxRequiredExtraBitmapSize());
				// Inflate adds the amount to both sides, so halving the extra size grows the total
				// by exactly that size; for example, an extra 10 by 6 inflates by 5 and 3.
				invalidRect.Inflate(imageFilterExtraSize.Width / 2, imageFilterExtraSize.Height / 2);

			}

			// Check for Shadow.
			if( m_Shadow.m_nType != ShadowType.None )
			{
				// The shadow and backplane rectangles are computed from the original rect, not the
				// inflated one, and then united with the result.
				invalidRect = RectangleF.Union( invalidRect, m_Shadow.GetInvalidRect( rect, device ) );
			}

			// Check for Backplane.
			if( m_Backplane.m_bVisible )
			{
				invalidRect = RectangleF.Union( invalidRect, m_Backplane.GetInvalidRect( rect, device ) );
			}

			return invalidRect;
		}
        #endregion

        #region Private Methods
		/// <summary>
		/// Converts the base point into the top-left corner of the measured text according to
		/// HorzAlign and VertAlign.
		/// </summary>
		private PointF GetTextOrigin( PointF position, SizeF size )
		{
			// Calculate the origin point of the text according to the the align setting.
			PointF textOrigin = new PointF();
			// calculate X align
			switch( this.HorzAlign )
			{
				// With position (100, 50) and size 40 by 20, Center gives X = 80 and Right gives X
				// = 60.
				case HorzAlign.Center:
					textOrigin.X = position.X - size.Width / 2;
					break;
				case HorzAlign.Left:
					textOrigin.X = position.X;
					break;
				case HorzAlign.Right:
					textOrigin.X = position.X - size.Width;
					break;
			}

			//calculate Y align
			switch( this.VertAlign )
			{
				// With the same numbers, Middle gives Y = 40 and Bottom gives Y = 30; Top leaves Y
				// at 50.
				case VertAlign.Middle:
					textOrigin.Y = position.Y - size.Height / 2;
					break;
				case VertAlign.Bottom:
					textOrigin.Y = position.Y - size.Height;
					break;
				case VertAlign.Top:
					textOrigin.Y = position.Y;
					break;
			}
			return textOrigin;
		}
		#endregion

	}
}
