/*
 * Holds the chart's labels in a RebindableArrayList created for the ChartLabel type, and in a
 * property grid it is edited through a modal form. AddHeader and AddFooter create, style and
 * append a label in one step and then return it so it can be adjusted further. Both render methods
 * draw every label in list order, so labels added later are drawn after earlier ones.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	[Editor(typeof(ChartLabelCollectionEditor), typeof(UITypeEditor))]
  public class ChartLabelCollection : RebindableArrayList
  {
    #region Constructors

    public ChartLabelCollection() : base( typeof(ChartLabel) )
    {
    }
    #endregion

    #region Methods pertaining to Labels as collection
    
    public ChartLabel AddHeader( string Text )
    {
      ChartLabel lbl = new ChartLabel();
      lbl.Text = Text;
      lbl.InitAsHeader();
      // The label is styled before it is added, and it is returned so the caller can keep
      // adjusting it.
      this.Add( lbl );
      return lbl;
    }

    public ChartLabel AddFooter( string Text )
    {
      ChartLabel lbl = new ChartLabel();
      lbl.Text = Text;
      lbl.InitAsFooter();
      this.Add( lbl );
      return lbl;
    }
    #endregion

    // indexer
    public ChartLabel this[ int index ]  
    {
      get
      {
        // The cast throws if the slot holds something other than a ChartLabel.
        return (ChartLabel) base[index];
      }
      set
      {
        base[index] = value;
      }
    }

    #region Rendering Methods
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void Render2D( GraphicsDeviceBase device )
    {
      foreach( ChartLabel label in this )
      {
        label.Render2D( device );
      }
    }
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void Render( GraphicsDeviceBase device )
    {
      foreach( ChartLabel label in this )
      {
        label.Render( device );
      }
    }
    #endregion
  }
}
