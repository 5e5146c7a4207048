/*
 * Adapts the generic collection form to watermarks by supplying the title and button tooltips and
 * a default Watermark for each add. It also provides an empty WatermarkCollection as container,
 * names such as Watermark - 0, and the Watermark icon for every entry.
 */
using System.ComponentModel;

namespace Xceed.Chart.Standard
{
  [ToolboxItem( false )]
  [EditorBrowsable( EditorBrowsableState.Never )]
  public class WatermarkCollectionForm : CollectionForm
  {
    public WatermarkCollectionForm(bool bTopLevel) : base( "Watermark Collection Editor", bTopLevel )
    {
		  m_sAddButtonTooltip = "Add Watermark";
	    m_sDeleteButtonTooltip = "Delete Watermark";
    }

    protected override object OnAddButtonClicked()
    {
      return new Watermark();
    }

    protected override object CreateCollection()
    {
      return new WatermarkCollection();
    }

    protected override string GetObjectName(object obj, int index)
    {
      return "Watermark - " + index;
    }

    protected override int GetImageIndex(object obj, int index)
    {
      return (int)CollectionFormIcons.Watermark;
    }
  }
}
