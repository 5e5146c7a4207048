/*
 * Shows an image file as a thumbnail panel. On request it reads the file, scales it into a new
 * 32-bit ARGB bitmap of the panel size, and keeps that as the original. It then builds the
 * displayed bitmap through an ImageFill with the current alpha setting. SetAlpha rebuilds the
 * displayed bitmap from the kept original without reading the file again. Clone drops both bitmap
 * references so the copy shares neither, and Dispose releases the original.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	internal class ImagePanel: BitmapPanel
	{
		protected string m_sFileName;
		protected string m_sAlias;
		protected bool  m_bStoreInGallery;
		/// <summary>
		/// Stays 0 until SetAlpha is called; it is cast to byte when used, so 256 becomes 0.
		/// </summary>
		protected int   m_nAlpha;

		protected Bitmap m_OriginalBitmap;


		public ImagePanel( ImageSelector imageSelector, int nDistanceFromBorder, string sFileName, string sAlias, bool bStoreInGallery ) 
			:base( imageSelector, nDistanceFromBorder )
		{
			m_sFileName = sFileName;
			m_sAlias    = sAlias;
			m_bStoreInGallery = bStoreInGallery;
		}

		public bool StoreInGallery
		{
			get
			{
				return m_bStoreInGallery;
			}
			set
			{
				m_bStoreInGallery = value;
			}
		}

		public string FileName
		{
			get
			{
				return m_sFileName;
			}
			set
			{
				m_sFileName = value;
			}
		}

		public string Alias
		{
			get
			{
				return m_sAlias;
			}
			set
			{
				m_sAlias = value;
			}
		}

		protected override void OnRequestBitmap( Size szBitmapSize )
		{
			if ( m_Bitmap != null )
			{
				m_Bitmap.Dispose();
				m_Bitmap = null;
			}

			if ( m_OriginalBitmap != null )
			{
				m_OriginalBitmap.Dispose();
				m_OriginalBitmap = null;
			}
			
			// The scaled original is kept so that SetAlpha can rebuild the displayed bitmap later.
			m_OriginalBitmap = GetThumbImage( szBitmapSize );

			ImageFill imageFill = new ImageFill( m_OriginalBitmap, m_bEnableAlphaChannel, (byte)m_nAlpha ); 
			
			m_Bitmap = imageFill.CreatePreviewBitmap( szBitmapSize, true );

			imageFill.Dispose();
		}

		public override object Clone()
		{
			ImagePanel imagePanel = (ImagePanel)this.MemberwiseClone();
			
			imagePanel.m_Bitmap = null;
			imagePanel.m_OriginalBitmap = null;

			return imagePanel;
		}

		public override void Dispose()
		{
			if ( m_OriginalBitmap != null )
			{
				m_OriginalBitmap.Dispose();
				m_OriginalBitmap = null;
			}
		}

		public override void SetAlpha( int nAlpha )
		{
			m_nAlpha = nAlpha;

			// If no bitmap has been requested yet, m_Bitmap stays null after this and is built on
			// the next request.
			if ( m_Bitmap != null )
			{
				m_Bitmap.Dispose();
				m_Bitmap = null;
			}

			if ( m_OriginalBitmap != null )
			{
				ImageFill imageFill = new ImageFill( m_OriginalBitmap, m_bEnableAlphaChannel, (byte)m_nAlpha ); 
			
				// The original already has the requested panel size, so the rebuilt bitmap matches
				// the earlier one in size.
				m_Bitmap = imageFill.CreatePreviewBitmap( new Size( m_OriginalBitmap.Width, m_OriginalBitmap.Height ), true );

				imageFill.Dispose();
			}

		}


		public Bitmap GetThumbImage( Size szBitmapSize )
		{

			// The file is read on every call, and the image is stretched to the target size
			// without keeping its aspect ratio; for example, a 200x100 image fills a 40x40
			// thumbnail.
			Bitmap returnBitmap = new Bitmap( szBitmapSize.Width, szBitmapSize.Height, PixelFormat.Format32bppArgb );
			Bitmap originalBitmap = new Bitmap( m_sFileName );


			Graphics gBitmap = Graphics.FromImage( returnBitmap );

			// High-quality interpolation smooths the image when it is scaled down to a thumbnail.
			gBitmap.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

			gBitmap.DrawImage( originalBitmap, new Rectangle( 0, 0, szBitmapSize.Width, szBitmapSize.Height ) ); 

			gBitmap.Dispose();

			originalBitmap.Dispose();

			return returnBitmap;
		}
	}
}
