/*
 * Holds how a chart series colours and outlines its data points, and resolves for each data point
 * index the fill effect and line properties to use. Fill mode and line mode are chosen separately.
 * In DataPoints mode the user's data series of effects are cycled by index, falling back to the
 * defaults when a series is empty or holds null. In Predefined mode a solid colour is taken from a
 * shared 48-colour palette, and any other mode makes the lookups return null. The back-pointers
 * m_Parent and m_Series are not serialized, so UpdateBackpointers must run after construction,
 * cloning or deserialization before the fill lookup can use them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[Serializable]
	[TypeConverter(typeof(AppearanceConverter))]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Appearance : System.ICloneable, IRebindable
	{
		// Members
		internal AppearanceFillMode m_FillMode;
		internal AppearanceLineMode m_LineMode;

		/// <summary>
		/// Both data series are indexed modulo their count by the lookup methods, so a series
		/// shorter than the data repeats along the data points.
		/// </summary>
		internal DataSeries m_FillEffects;
		internal DataSeries m_LineProperties;

		/// <summary>
		/// Returned by the DataPoints lookups when the matching data series is empty or the chosen
		/// entry is null.
		/// </summary>
		internal FillEffect m_DefaultFillEffect;
		internal LineProperties m_DefaultLineProps;

		
		/// <summary>
		/// Neither back-pointer survives serialization; both stay null until UpdateBackpointers
		/// sets them, and SetParent sets only m_Parent.
		/// </summary>
		[NonSerialized]
		internal SeriesBase m_Series;

		[NonSerialized]
		internal IRebindableParent m_Parent;

		[NonSerialized]
		static private TypedArrayList s_arrColors = null;

		// Constructors
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Appearance()
		{
			m_FillMode = AppearanceFillMode.Series;
			m_LineMode = AppearanceLineMode.Series;

			m_FillEffects = new DataSeries( DataSeriesType.FillEffect, "Fill Effect",
				DataSeriesMask.FillEffects );
			m_LineProperties = new DataSeries( DataSeriesType.LineProperties, "Line Properties",
                DataSeriesMask.LineProperties );

			m_DefaultFillEffect = new FillEffect( Color.Red );
			m_DefaultLineProps = new LineProperties( 1, Color.Black );

			// Called last so the replicator works on an instance whose data series and defaults
			// already exist.
			CreateNonSerializedObjects();
		}

		/// <summary>
		/// Runs once before the type is first used and fills the palette that the Predefined fill
		/// and line modes cycle through by index; the order of entries decides which colour each
		/// index gets.
		/// </summary>
		static Appearance()
		{
			s_arrColors = new TypedArrayList( "Predefined Colors", typeof( Color ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 255, 255, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 255, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 255, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 255 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 192 ) );
			s_arrColors.Add( Color.FromArgb( 255, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 255, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 192 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 192 ) );
			s_arrColors.Add( Color.FromArgb( 255, 0, 255 ) );
			s_arrColors.Add( Color.FromArgb( 128, 64, 64 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 64, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 255 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 125, 255, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 255, 128, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 255, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 128, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 255 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 160 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 128, 0, 255 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 128, 64, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 64, 0 ) );
			s_arrColors.Add( Color.FromArgb( 0, 64, 64 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 128 ) );
			s_arrColors.Add( Color.FromArgb( 0, 0, 0 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 0 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 64 ) );
			s_arrColors.Add( Color.FromArgb( 128, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 64, 128, 128 ) );
			s_arrColors.Add( Color.FromArgb( 192, 192, 192 ) );
			s_arrColors.Add( Color.FromArgb( 64, 0, 64 ) );
			s_arrColors.Add( Color.FromArgb( 255, 255, 255 ) );
		}

		// Methods
		public object Clone()
		{
			ReflectorReplicator obj = new ReflectorReplicator();
			Appearance that;
			that = ( Appearance )obj.Replicate( this );
			// When this instance is bound, the copy is rebound to the same parent so its m_Series
			// resolves; for an unbound original no rebinding is done.
			if( m_Parent != null )
				that.UpdateBackpointers( m_Parent );
			return( that );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			// The fill lookup later reads m_ChartControl through this field, so the parent must be
			// able to convert to the owning series.
			m_Series = ( SeriesBase )m_Parent.ConvertTo( typeof( SeriesBase ) );

			// After setting its own pointers, this passes the parent on to the members of this
			// object through the replicator.
			ReflectorReplicator repl = new ReflectorReplicator();
			repl.UpdateBackpointers( this, parent );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ClearBackpointers()
		{
			// Reverse of UpdateBackpointers: detaches this object first, then its members.
			m_Parent = null;
			m_Series = null;

			ReflectorReplicator repl = new ReflectorReplicator();
			repl.ClearBackpointers( this );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateNonSerializedObjects()
		{
			ReflectorReplicator repl = new ReflectorReplicator();
			repl.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return( m_Parent );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}
        
		// Properties
		[Category( "General" ),
		Description( "Defines the way in which fill effects are applied on the series data points." ),
		DefaultValue( AppearanceFillMode.Series )]
		public AppearanceFillMode FillMode
		{
			set
			{
				m_FillMode = value;
			}
			get
			{
				return( m_FillMode );
			}
		}

		[Category( "General" ),
		Description( "Defines the way in which line properties are applied on the series data points.." ),
		DefaultValue( AppearanceLineMode.Series )]
		public AppearanceLineMode LineMode
		{
			set
			{
				m_LineMode = value;
			}
			get
			{
				return( m_LineMode );
			}
		}

		[Category( "Data Series" ),
		Description( "Data series containing fill effects."),]
		public DataSeries FillEffects
		{
			set
			{
                // ReplaceDataSeries swaps the field in place through ref using the current parent,
                // and the rebind that follows passes that parent to the members again, the new
                // series among them.
                DataSeries.ReplaceDataSeries( m_Parent, ref m_FillEffects, value );

				ReflectorReplicator repl = new ReflectorReplicator();
				repl.UpdateBackpointers( this, m_Parent );
			}
			get
			{
				return( m_FillEffects );
			}
		}

		[Category( "Data Series" ),
		Description( "Data series containing line properties." ),]
		public DataSeries LineProperties
		{
			set
			{
                // Same replace-then-rebind order as the FillEffects setter.
                DataSeries.ReplaceDataSeries( m_Parent, ref m_LineProperties, value );

				ReflectorReplicator repl = new ReflectorReplicator();
				repl.UpdateBackpointers( this, m_Parent );
			}
			get
			{
				return( m_LineProperties );
			}
		}

		[Category( "Default Appearance" ),
		Description( "The default fill effect. Used when the Mode property is set to DataPoints, but the user has "
		+ "not specified any data point Fill Effects" )]
		public FillEffect DefaultFillEffect
		{
			set
			{
				m_DefaultFillEffect = value;
			}
			get
			{
				return( m_DefaultFillEffect );
			}
		}

		[Category( "Default Appearance" ),
		Description( "The default line properties. Used when the Mode property is set to DataPoints, but the user has "
		+ "not specified any data point Line properties" )]
		public LineProperties DefaultLineProps
		{
			set
			{
				m_DefaultLineProps = value;
			}
			get
			{
				return( m_DefaultLineProps );
			}
		}

		/// <summary>
		/// Needs m_Parent, which is used by ConvertTo on every call, and m_Series in both handled
		/// modes, so the object must be bound first. Each effect returned by a handled mode is
		/// rebound to the series' chart control before it is returned.
		/// </summary>
		internal FillEffect GetFillEffectForIndex( int index )
		{
			FillEffect fillEffect = null;
			ChartControlBase control = ( ChartControlBase )m_Parent.ConvertTo( typeof( ChartControlBase ) );

			switch( m_FillMode )
			{
				case AppearanceFillMode.DataPoints:
					if( m_FillEffects.Count == 0 )
					{
						m_DefaultFillEffect.UpdateBackpointers( m_Series.m_ChartControl );
						return( m_DefaultFillEffect );
					}

					// The modulo lets fewer effects than data points repeat; with 3 effects, index
					// 7 reads entry 7 % 3 = 1.
					fillEffect = ( FillEffect )m_FillEffects[index % m_FillEffects.Count];				
					if( fillEffect == null )
					{
						m_DefaultFillEffect.UpdateBackpointers( m_Series.m_ChartControl );
						return( m_DefaultFillEffect );
					}

					fillEffect.UpdateBackpointers( m_Series.m_ChartControl );
					break;

				case AppearanceFillMode.Predefined:
					fillEffect = new FillEffect();
					fillEffect.UpdateBackpointers( m_Series.m_ChartControl );
					// A new effect is built on each call, so changing it does not affect the
					// palette; index 50 wraps to 50 % 48 = 2.
					fillEffect.SetSolidColor( ( Color )s_arrColors[index % s_arrColors.Count] );					
					break;
			}

			return( fillEffect );
		}

		/// <summary>
		/// Unlike the fill lookup, this reads neither m_Parent nor m_Series and does not rebind its
		/// result, so it also works on an unbound Appearance.
		/// </summary>
		internal LineProperties GetLinePropsForIndex( int index )
		{
			LineProperties lineProp = null;

			switch( m_LineMode )
			{
				case AppearanceLineMode.DataPoints:
					if( m_LineProperties.Count == 0 )
						return( m_DefaultLineProps );

					lineProp = ( LineProperties )m_LineProperties[index % m_LineProperties.Count];
					if( lineProp == null )
						return( m_DefaultLineProps );
					break;

				case AppearanceLineMode.Predefined:
					// Predefined lines are always 1 wide and take the same palette colour as a
					// Predefined fill at that index.
					lineProp = new LineProperties( 1, ( Color ) s_arrColors[index % s_arrColors.Count] );					
					break;
			}

			return( lineProp );
		}

		// end of class
	}
}
