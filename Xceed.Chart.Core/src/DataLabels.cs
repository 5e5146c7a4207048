/*
 * Holds the settings that decide whether and how text labels are drawn on a series' data points:
 * the mode, vertical alignment, arrow geometry, format string, text style, arrow line, a stride
 * and an index subset. MustDrawAtIndex turns the mode, stride and subset into a yes/no answer for
 * each data point index. Copies are made with a reflection-based replicator and then rebound to
 * the same parent. The parent link is not serialized, so it must be restored through SetParent or
 * UpdateBackpointers before GetSeries can be used.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  // Summary:
  //     The DataLabels class defines a function that controls how text labels are added
  //     to the chart's data points. You can use the properties of the DataLabels class
  //     to customize these text labels.
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class DataLabels : ICloneable, IRebindable
  {
    /// <summary>
    /// Selects which branch of MustDrawAtIndex decides label visibility.
    /// </summary>
    internal DataLabelsMode           m_Mode; 
    internal float                    m_fArrowLength;
    internal float                    m_fArrowPointerLength;
    internal string                   m_sFormat;
    internal VertAlign                m_VertAlign;
    internal ChartText                m_Text;
    internal LineProperties           m_ArrowLine;
    /// <summary>
    /// The DrawEvery setter keeps this at 1 or more, which the modulo in MustDrawAtIndex relies on
    /// to avoid dividing by zero.
    /// </summary>
    internal int                      m_nDrawEvery;
    internal DataSeriesSubset         m_Subset;


    /// <summary>
    /// Excluded from serialization, so it is null after deserialization until SetParent or
    /// UpdateBackpointers is called.
    /// </summary>
    [NonSerialized]
    internal IRebindableParent        m_Parent;

    
 
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    public DataLabels()
		{
			m_VertAlign         = VertAlign.Outside;
      m_Text              = new ChartText();
      // New labels get a visible backplane behind the text by default.
      m_Text.Backplane.Visible = true;
			m_ArrowLine         = new LineProperties();
			m_fArrowLength      = 4;
      m_fArrowPointerLength = 0;
			m_Mode              = DataLabelsMode.Every;
      m_Subset            = new DataSeriesSubset();
      m_nDrawEvery        = 1;
      // Runs last so that the fields above are already set when the non-serialized objects are
      // built.
      CreateNonSerializedObjects();
		}

    public object Clone()
		{     
      ReflectorReplicator Replicator = new ReflectorReplicator();
      // The copy is made by reflection rather than member by member.
      DataLabels clone = (DataLabels)Replicator.Replicate( this );
      // Binds the copy to this object's parent, so GetSeries on the clone resolves to the same
      // series.
      clone.UpdateBackpointers( this.m_Parent );
      return clone;
		}

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      // The parent is stored before the replicator runs, so this object is already bound when its
      // contained objects are processed.
      m_Parent = parent;
      ReflectorReplicator Replicator = new ReflectorReplicator();
      Replicator.UpdateBackpointers( this, parent );
    }

    [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
    public virtual void ClearBackpointers()
    {
      ReflectorReplicator Replicator = new ReflectorReplicator();
      Replicator.ClearBackpointers( this );
    }

    [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
    public virtual void CreateNonSerializedObjects()
    {
      ReflectorReplicator Replicator = new ReflectorReplicator();
      Replicator.CreateNonSerializedObjects( this );
    }

    [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }


    // Summary:
    //     Controls the mode of the data labels.
    [DefaultValue(DataLabelsMode.Every)]
    [Category("General")]
    [Description("Controls the mode of the data labels.")]
    public DataLabelsMode Mode
    {
      get
      {
        return m_Mode;
      }
      set
			{
        m_Mode = value;
			}
    }


    // Summary:
    //     Gets or sets the vertical data label alignment relative to the bound of the data point that is to be labeled.
    [DefaultValue(VertAlign.Outside)]
    [Description("Controls the vertical data label alignment relative to the data point bound.")]
    [Category("Alignment")]
    public VertAlign VertAlign
    {
      get
      {
        return m_VertAlign;
      }
      set
			{
        m_VertAlign = value;
			}
    }


    // Summary:
    //     Controls the length of the arrow connecting a data point and its data label text.
    [Category("Arrow")]
    [DefaultValue(4f)]
    [Description("Controls the length of the arrow connecting the data point and the text label.")]
    public float ArrowLength
    {
      get
      {
        return m_fArrowLength;
      }
      set
			{
        m_fArrowLength = value;
			}
    }


    // Summary:
    //     Controls the length of the arrow pointer pointing to the data label text.
    [DefaultValue(0f)]
    [Category("Arrow")]
    [Description("Controls the length of the arrow pointer pointing to the data labal text.")]
    public float ArrowPointerLength
    {
      get
      {
        return m_fArrowPointerLength;
      }
      set
			{
        m_fArrowPointerLength = value;
			}
    }


    // Summary:
    //     Controls the format string.
    [Category("Text")]
    [Description("Data label format string.")]
    public string Format
    {
      get
      {
        return m_sFormat;
      }
      set
			{
        m_sFormat = value;
			}
    }


    // Summary:
    //     Controls the text properties.
    [Category("Text")]
    [Description("Data label text properties.")]
    public ChartText Text
    {
      get
      {
        return m_Text;
      }
      set
      {
        m_Text = value;
      }
    }


    // Summary:
    //     Controls the appearance of the arrow.
    [Category("Arrow")]
    [Description("Appearance of the arrow.")]
    public LineProperties ArrowLine
    {
      get
      {
        return m_ArrowLine;
      }
      set
      {
        m_ArrowLine = value;
      }
    }

    
    [Description("Specifies between how many data points data labels should be rendered..")]
    [DefaultValue(1)]
    [Category("General")]
    public int DrawEvery
    {
      get
      {
        return m_nDrawEvery;
      }
      set
      {
        // Values below 1, such as 0 or -3, become 1, which labels every index; a value of 3 labels
        // indexes 0, 3, 6 and so on.
        if (value < 1)
        {
          m_nDrawEvery = 1;
        }
        else
        {
          m_nDrawEvery = value;
        }
      }
    }


    [Description("The subset containing the indexes on which data labels must be displayed.")]
    [Category("General")]
    public DataSeriesSubset Subset
    {
      get
      {
        return m_Subset;
      }
      set
      {
        // Null is rejected because Subset mode calls Contains on this object for every index.
        if( value == null )
        {
          throw new Exception( "The specified subset parameter cannot be null" );
        }
        m_Subset = value;
      }
    }

    /// <summary>
    /// In Every mode with a stride of 2, index 4 gives 4 % 2 == 0 and is labeled, while index 5 is
    /// not. In Subset mode the stride is ignored.
    /// </summary>
    internal bool MustDrawAtIndex(int index)
    {
      switch(m_Mode)
      {
      case DataLabelsMode.None:
        return false;

      case DataLabelsMode.Every:
        return (index%m_nDrawEvery == 0);

      case DataLabelsMode.Subset:
        return m_Subset.Contains(index);

      // Any unrecognized mode draws no labels.
      default:
        return false;
      }
    }

    internal SeriesBase GetSeries()
    {
      // Needs m_Parent to be set; with no parent this dereference throws.
      return (SeriesBase)m_Parent.ConvertTo(typeof(SeriesBase));
    }
	}
}
