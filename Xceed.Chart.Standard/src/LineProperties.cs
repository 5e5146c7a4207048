using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Standard
{
	[ ClassInterface (ClassInterfaceType.AutoDual),
	 Serializable,
	 Editor( typeof(LinePropertiesTypeEditor),typeof(System.Drawing.Design.UITypeEditor) )
	]
	public class LineProperties : LinePropertiesBase,
		IRebindable
	{
		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public NestedObjectHistoryStubHolder m_HistoryStubHolder;

		#region IRebindable Members

		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ NonSerialized ]
		protected IRebindableParent m_Parent;
		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void UpdateBackpointers(IRebindableParent parent)
		{
			// The stub is rebuilt against the new parent, so history updates follow the object
			// when it moves.
			m_Parent = parent;

			// Update path to nested history object by recreating stub
			if( m_HistoryStubHolder != null )
			{
				m_HistoryStubHolder.RecreateStub( m_Parent );
			}		
		}

		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
		}
		
		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void CreateNonSerializedObjects()
		{
		}
		
		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}
		
		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		#endregion

		#region Constructors

		public LineProperties()
			: base()
		{
			// With no stub, setters write the fields directly until InitHistoryStub and a valid
			// stub exist.
			m_Parent = null;
			m_HistoryStubHolder = null;
		}

		#endregion
		 
		public LineProperties( int nWidth, Color c ) : base( nWidth, c )
		{
			m_Parent = null;
			m_HistoryStubHolder = null;
		}

		public LineProperties( int nWidth, Color c, int nPattern, int nFactor ) : base( nWidth, c, nPattern, nFactor )
		{
			m_Parent = null;
			m_HistoryStubHolder = null;
		}

		//the following accessors are needed due to the need of history support of one of the nested classes
		
		/// <summary>
		/// The color of the line.
		/// </summary>
		public Color Color
		{
			get
			{
				return base.m_Color;
			}
			set
			{
				// With a valid stub, the change goes only through UpdateField and the field is not
				// written here. The same holds for the other setters.
				if( m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.UpdateField( m_Color, value, "m_Color" );
					return;
				}
				base.m_Color = value;
			}
		}
		
		/// <summary>
		/// The pattern of the line.
		/// This is a LinePattern enumeration value.
		/// </summary>
		public LinePattern Pattern
		{
			get
			{
				// The int is cast without validation, so any stored value comes back as a
				// LinePattern.
				return (LinePattern) base.m_nPattern;
			}
			set
			{
				if( m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.UpdateField( m_nPattern, (int)value, "m_nPattern" );
					return;
				}
				base.m_nPattern = ( int )value;
			}
		}
		
		/// <summary>
		/// The width of the line.
		/// </summary>
		public int Width
		{
			get
			{
				return m_nWidth;
			}
			set
			{
				if( m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.UpdateField( m_nWidth, value, "m_nWidth" );
					return;
				}
				base.m_nWidth = value;
			}
		}
		
		/// <summary>
		/// Sets the factor to use for the pattern of the line.
		/// </summary>
		public int Factor
		{
			get
			{
				return base.m_nFactor;
			}

			set
			{
				// Clamping to 1 to 256 happens before either path, so 0 becomes 1 and 300 becomes
				// 256. This keeps the pattern divisions non-zero.
				if( value < 1)
					value = 1;
				if( value > 256 )
					value = 256;

				if( m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid )
				{
					m_HistoryStubHolder.m_Stub.UpdateField( m_nFactor, value, "m_nFactor" );
					return;
				}
				base.m_nFactor = value;
			}
		}

		/// <summary>
		/// Initializes the object from a LineProperties object.
		/// </summary>
		/// <param name="lineProperties">The LineProperties object to get the properties from.</param>
		public void InitFromLineProperties( LineProperties lineProperties )
		{
			if( lineProperties == null )
			{
				return;
			}

			// One recorded state with a before/after pair makes the four fields a single change.
			if( m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid )
			{
				// record entire state, notify before and after change
				m_HistoryStubHolder.m_Stub.RecordState();
				m_HistoryStubHolder.m_Stub.NotifyTargetBeforeChange();
			}

			// The fields are written directly, bypassing the setters, so Factor is copied without
			// clamping.
			base.m_Color = lineProperties.m_Color;
			base.m_nWidth = lineProperties.m_nWidth;
			base.m_nPattern = lineProperties.m_nPattern;
			base.m_nFactor = lineProperties.m_nFactor;
			
			if( this.m_HistoryStubHolder != null && m_HistoryStubHolder.IsStubValid )
			{
				m_HistoryStubHolder.m_Stub.NotifyTargetAfterChange();
			}
		}
		/// <summary>
		/// Creates a Pen from a LineProperties object.
		/// </summary>
		/// <returns>The pen created.</returns>
		public Pen CreatePreviewPen()
		{
			// Callers must handle null, which is returned for pattern 0 or width 0.
			if( base.m_nPattern == 0 || base.m_nWidth == 0 )
			{
				return null;
			}

			Pen linePen = new Pen( base.m_Color, base.m_nWidth );
			DashStyle patternDashStyle = DashStyleFromPattern( (LinePattern) base.m_nPattern );

			// A built-in dash style is used only with factor 1 and a non-custom mapping. Otherwise
			// the dash array is built from width, factor and pattern.
			if( base.m_nFactor == 1 && patternDashStyle != DashStyle.Custom )
			{
				linePen.DashStyle = patternDashStyle;
			}
			else
			{
				linePen.DashStyle = DashStyle.Custom;
				linePen.DashPattern =  CreateCustomLinePattern(base.m_nWidth, base.m_nFactor, base.m_nPattern );
			}

			return linePen;
		}

		/// <summary>
		/// Shows a LinePropertiesDialog to get the line properties.
		/// </summary>
		/// <returns>True if the user accepted the dialog, false otherwise.</returns>
		public bool ShowEditor()
		{
			return this.ShowEditor( FormStartPosition.WindowsDefaultLocation, new Point( 0, 0 ) );

		}

		public bool ShowEditor( FormStartPosition startPosition, System.Drawing.Point location )
		{
			LinePropertiesDialog linePropertiesDialog = new LinePropertiesDialog();
			
			// The dialog stores a clone, so this object changes only after OK, through
			// InitFromLineProperties, which also records history.
			linePropertiesDialog.LineProperties = this;
			linePropertiesDialog.StartPosition = startPosition;
			linePropertiesDialog.Location = location;
			
			linePropertiesDialog.ShowDialog();
			if( linePropertiesDialog.DialogResult == DialogResult.OK )
			{
				this.InitFromLineProperties( linePropertiesDialog.LineProperties );
			}
			return linePropertiesDialog.DialogResult == DialogResult.OK;
		}
		
		/// <summary>
		/// Only for internal use
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void InitHistoryStub( string[] pathFromHistoryTarget )
		{
			this.m_HistoryStubHolder = new NestedObjectHistoryStubHolder();
			// The path is cloned so that later changes to the caller's array do not alter the
			// stored path.
			this.m_HistoryStubHolder.m_NestedObjectPath = (string[])pathFromHistoryTarget.Clone();
		}

	}
}
