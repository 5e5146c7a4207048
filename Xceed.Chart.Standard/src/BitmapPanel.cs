/*
 * Adds a cached bitmap to BasePanel and draws it inside the inset paint rectangle with a black
 * outline. OnPanelPaintContents calls the virtual OnRequestBitmap to get a new image, which
 * derived classes store in m_Bitmap. Clear and Dispose release the cached image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Xceed.Chart.Standard
{
	internal class BitmapPanel : BasePanel, IDisposable
	{
		protected Bitmap m_Bitmap;

		public BitmapPanel(ImageSelector imageSelector, int nDistanceFromBorder)
			: base(imageSelector, nDistanceFromBorder)
		{
		}

		public override void Clear()
		{
			if (m_Bitmap != null)
			{
				m_Bitmap.Dispose();
				m_Bitmap = null;
			}
		}

		public virtual void Dispose()
		{
			this.Clear();
		}

		public override void OnPanelPaintContents(Graphics graphics)
		{
			Pen lightPen = new Pen(Color.Black, 1);
			Rectangle imageRect = GetPaintRectangle();
			Rectangle rect = new Rectangle(imageRect.Left, imageRect.Top, imageRect.Width, imageRect.Height);

			Size bitmapSize = new Size(rect.Width, rect.Height); 

			// A new image is requested when none is cached. It is also requested when the size
			// differs from the target, but only if IsBitmapSizeRelevant allows it.
			if (m_Bitmap == null || (m_Bitmap.Size != bitmapSize && this.IsBitmapSizeRelevant()))
				OnRequestBitmap(bitmapSize);
	
			if (m_Bitmap != null)
			{
				InterpolationMode interpolationModeBackup = graphics.InterpolationMode;

				// Nearest-neighbor keeps a stretched image sharp, and the previous mode is
				// restored afterwards.
				graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				graphics.DrawImage(m_Bitmap, rect, 0, 0, m_Bitmap.Width, m_Bitmap.Height, GraphicsUnit.Pixel);
				graphics.InterpolationMode = interpolationModeBackup;
			}

			graphics.DrawRectangle(lightPen, imageRect);
			lightPen.Dispose();
		}

		protected virtual void OnRequestBitmap(Size szBitmapSize)
		{}

		protected virtual bool IsBitmapSizeRelevant()
		{
			return true;
		}

		public override object Clone()
		{
			BitmapPanel panelCopy = (BitmapPanel)base.MemberwiseClone();

			if (m_Bitmap != null)
				panelCopy.m_Bitmap = new Bitmap(m_Bitmap);

			return panelCopy;
		}
	}
}
