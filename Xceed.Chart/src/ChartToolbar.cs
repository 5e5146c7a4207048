/*
 * Holds the list of ChartToolbarButtons values that configure a ChartToolbarControl and lets the
 * Windows Forms designer edit that list in a modal dialog. Each Add, Insert, Remove or Clear call
 * on the collection tells the owning toolbar to rebuild its buttons through
 * UpdateButtonsFromConfig. The CollectionBase hooks reject any item whose exact type is not
 * ChartToolbarButtons. ChartToolbarConfigEditor opens ChartToolbarConfigForm on the collection
 * and, when the dialog is confirmed, assigns the result to the toolbar's ButtonsConfig.
 */
namespace Xceed.Chart
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Drawing.Design;
  using System.Runtime.InteropServices;

  [EditorAttribute( typeof( Xceed.Chart.ChartToolbarConfigEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable]
  public class ChartToolbarButtonsArray : System.Collections.CollectionBase, System.ICloneable
  {
    /// <summary>
    /// Back reference to the toolbar that is notified of changes. It is not serialized, so a
    /// deserialized collection holds null here and its changes notify no toolbar.
    /// </summary>
    [NonSerialized]
    internal ChartToolbarControl m_Toolbar;

    /// <summary>
    /// Constructor
    /// </summary>
    public ChartToolbarButtonsArray( ChartToolbarControl toolbar )
    {
      m_Toolbar = toolbar;
    }

    /// <summary>
    /// Clone method
    /// </summary>
    public object Clone()
    {
      // The copy shares the same toolbar, so each Add in the loop triggers
      // UpdateButtonsFromConfig; copying three entries rebuilds the toolbar three times.
      ChartToolbarButtonsArray copy = new ChartToolbarButtonsArray( m_Toolbar );
      foreach ( ChartToolbarButtons button in List )
      {
        copy.Add( button );
      }
      return copy;
    }

    /// <summary>
    /// Add method
    /// </summary>

    public int Add( ChartToolbarButtons button )
    {
      int index = List.Add( button );

      // The rebuild runs after the list has changed so the toolbar reads the new content; a null
      // toolbar skips it.
      if ( m_Toolbar != null )
      {
        m_Toolbar.UpdateButtonsFromConfig();
      }

      return index;
    }

    /// <summary>
    /// IndexOf method
    /// </summary>
    public int IndexOf( ChartToolbarButtons button )
    {
      return ( List.IndexOf( button ) );
    }

    /// <summary>
    /// Insert method
    /// </summary>
    public void Insert( int index, ChartToolbarButtons button )
    {
      List.Insert( index, button );

      if ( m_Toolbar != null )
      {
        m_Toolbar.UpdateButtonsFromConfig();
      }
    }

    /// <summary>
    /// Remove method
    /// </summary>
    public void Remove( ChartToolbarButtons button )
    {
      List.Remove( button );

      if ( m_Toolbar != null )
      {
        m_Toolbar.UpdateButtonsFromConfig();
      }
    }

    /// <summary>
    /// Contains method
    /// </summary>
    public bool Contains( ChartToolbarButtons button )
    {
      return ( List.Contains( button ) );
    }

    /// <summary>
    /// Clear method
    /// </summary>
    public new void Clear()
    {
      // The new modifier hides CollectionBase.Clear, so a call through a CollectionBase or IList
      // reference clears the items without rebuilding the toolbar.
      base.Clear();

      if ( m_Toolbar != null )
      {
        m_Toolbar.UpdateButtonsFromConfig();
      }
    }

    /// <summary>
    /// OnInsert method of the ChartToolbarButtonsArray collection
    /// </summary>
    protected override void OnInsert( int index, Object value )
    {
      // The check compares exact types, so subclasses are rejected too, and a null value throws
      // NullReferenceException from GetType.
      if ( value.GetType() != typeof( ChartToolbarButtons ) )
      {
        throw new ArgumentException( "value must be of type ChartToolbarButtons.", "value" );
      }
    }

    /// <summary>
    /// OnRemove method of the ChartToolbarButtonsArray collection
    /// </summary>
    protected override void OnRemove( int index, Object value )
    {
      if ( value.GetType() != typeof( ChartToolbarButtons ) )
      {
        throw new ArgumentException( "value must be of type ChartToolbarButtons.", "value" );
      }
    }

    /// <summary>
    /// OnSet method of the ChartToolbarButtonsArray collection
    /// </summary>
    protected override void OnSet( int index, Object oldValue, Object newValue )
    {
      if ( newValue.GetType() != typeof( ChartToolbarButtons ) )
      {
        throw new ArgumentException( "value must be of type ChartToolbarButtons.", "newValue" );
      }
    }

    /// <summary>
    /// OnValidate method of the ChartToolbarButtonsArray collection
    /// </summary>
    protected override void OnValidate( Object value )
    {
      // CollectionBase calls OnValidate before insert, remove and set, so each item is checked
      // here as well as in the specific hooks above.
      if ( value.GetType() != typeof( ChartToolbarButtons ) )
      {
        throw new ArgumentException( "value must be of type ChartToolbarButtons." );
      }
    }
  }

  class ChartToolbarConfigEditor : UITypeEditor
  {
    public ChartToolbarConfigEditor()
    {
    }

    public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
    {
      // Modal makes the property grid show a button that opens the dialog through EditValue.
      return ( UITypeEditorEditStyle.Modal );
    }

    public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object inObj )
    {
      ChartToolbarConfigForm configForm = new ChartToolbarConfigForm();
      // The form receives the collection object itself, not a copy.
      configForm.m_ButtonConfig = (ChartToolbarButtonsArray)inObj;

      // On cancel the value is returned unchanged. Otherwise the edited list is assigned to the
      // toolbar first, when inObj is tied to a toolbar.
      if ( configForm.ShowDialog() == DialogResult.Cancel )
      {
        return ( inObj );
      }
      else
      {
        // When m_Toolbar is null, the edited list is only returned to the designer.
        if ( ( (ChartToolbarButtonsArray)inObj ).m_Toolbar != null )
        {
          ( (ChartToolbarButtonsArray)inObj ).m_Toolbar.ButtonsConfig = configForm.m_ButtonConfig;
        }

        return ( configForm.m_ButtonConfig );
      }
    }
  }
}
