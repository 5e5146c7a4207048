/*
 * Offers one PatternPanel per hatch style, each drawn with the begin and end colors. Init disposes
 * the old panels and builds a new set. It restores the previous selection index when it is still
 * in range, then re-lays out the panels. Setting either color rebuilds the panels through Init and
 * then redraws.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  internal class PatternImageSelector : ImageSelector
  {
    protected Color m_BeginColor;
    protected Color m_EndColor;

    public PatternImageSelector( Size panelSize, Size panelDistance, LayoutStrategy layoutStrategy, Color startColor, Color endColor ) : base( panelSize, panelDistance, layoutStrategy )
    {
      m_BeginColor    = startColor;
      m_EndColor      = endColor;
      Init();
    }

    public PatternImageSelector() : base( new Size(40,40), new Size( 2,2 ), LayoutStrategy.lsHorizontalOverflow )
    {
      m_BeginColor    = Color.White;
      m_EndColor      = Color.Black;
      Init();
    }

    public Color BeginColor
    {
      set
      {
        m_BeginColor = value;
        Init();
        SmartInvalidate();
      }

      get
      {
        return m_BeginColor;
      }
    }

    public Color EndColor
    {
      set
      {
        m_EndColor = value;
        Init();
        SmartInvalidate();
      }

      get
      {
        return m_EndColor;
      }
    }

    protected void Init()
    {
      PatternPanel patternPanel;
      for( int i=0; i<m_arrPanels.Count; i++ )
      {
        patternPanel = (PatternPanel)m_arrPanels[i];
        patternPanel.Dispose();
      }
      // The selection index is read before the list is cleared, so it can be restored on the new
      // panels.
      int nSelectedPanelIndex = SelectedPanelIndex;
      m_arrPanels.Clear();
      Array array = Enum.GetValues(typeof(HatchStyle));

      // The loop uses the largest value instead of the length of GetValues. HatchStyle has alias
      // names such as Min and Max that repeat values, and the array returned by GetValues includes
      // those repeats.
      int iMaxDrawType = 0;
      for (int i=0;i < array.Length; i++)
      {
        if (iMaxDrawType < (int)array.GetValue(i))
          iMaxDrawType = (int)array.GetValue(i);
      }

      for( int nDrawType = 0; nDrawType <= iMaxDrawType; nDrawType++ ){
        patternPanel = new PatternPanel(
          this,
          2,
          (HatchStyle)nDrawType,
          m_BeginColor,
          m_EndColor );
        m_arrPanels.Add( patternPanel );
      }
      // An out-of-range old index leaves the selection as the base class sets it after the
      // rebuild.
      if( nSelectedPanelIndex>=0 && nSelectedPanelIndex<m_arrPanels.Count )
      {
        SelectedPanelIndex = nSelectedPanelIndex;
      }
      RearrangePanels();
    }
  }
}
