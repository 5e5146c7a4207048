/*
 * Shows a hatch-pattern preview as a bitmap panel. OnRequestBitmap builds the bitmap from a
 * PatternFill, disposing any previous one. Clone copies the panel but drops the bitmap reference,
 * so the copy builds its own. SetAlpha applies one alpha value to both colors and then calls
 * Clear.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
  internal class PatternPanel : BitmapPanel
  {
    protected HatchStyle m_nPatternType;
    protected Color      m_BeginColor;
    protected Color      m_EndColor;

    public PatternPanel(
      ImageSelector imageSelector,
      int nDistanceFromBorder,
      HatchStyle nPatternType,
      Color  beginColor,
      Color  endColor ) : base( imageSelector,nDistanceFromBorder )
    {
      m_nPatternType     = nPatternType;
      m_BeginColor       = beginColor;
      m_EndColor         = endColor;
    }

    protected override void OnRequestBitmap( Size szBitmapSize )
    {
      if( m_Bitmap!=null )
      {
        m_Bitmap.Dispose();
      }
      PatternFill fill;
      // The translucent preview path is used only when the alpha channel is enabled and at least
      // one color is not fully opaque. Otherwise both colors are forced to alpha 255; for example,
      // a begin color with alpha 128 and the alpha channel disabled is drawn opaque.
      if( m_bEnableAlphaChannel )
      {
        if( m_BeginColor.A!=255 || m_EndColor.A!=255 )
        {

          fill = new PatternFill(
            m_nPatternType, 
            m_BeginColor, m_EndColor  );

          m_Bitmap = fill.CreatePreviewBitmap(
            szBitmapSize,false);
          return;
        }
      }
      fill = new PatternFill(
        m_nPatternType, 
        Color.FromArgb(255,m_BeginColor), Color.FromArgb(255,m_EndColor));
      m_Bitmap = fill.GetBitmap(szBitmapSize,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    }

    public override Object Clone()
    {
      // MemberwiseClone would share the bitmap, and OnRequestBitmap on either panel would then
      // dispose the other's bitmap. Nulling the reference prevents this.
      PatternPanel panelClone = (PatternPanel)MemberwiseClone();
      if( panelClone.m_Bitmap!=null )
      {
        panelClone.m_Bitmap = null;
      }
      return panelClone;
    }

    public override void SetAlpha( int nAlpha )
    {
      m_BeginColor = Color.FromArgb(nAlpha,m_BeginColor);
      m_EndColor = Color.FromArgb(nAlpha,m_EndColor);
      Clear();
    }
  }
}
