/*
 * Describes the file format a rendered chart image is written in, and writes a Bitmap in that
 * format. Subclasses override GetMimeType, GetExtension and GetImageType, and
 * CreateImageDescription picks the subclass for an ImageType. SaveImage turns GetImageType into a
 * GDI+ ImageFormat for file output, while StreamImage finds an encoder by GetMimeType and passes
 * it the parameters from GetEncoderParameters. BitsPerPixel is the only field declared here.
 * GetPixelFormat reads it, and Serialize stores it under "bitsPerPixel".
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// Base image format description. It defaults to PNG with 24 bits per pixel and no MIME type.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude( typeof( PNGDescription ) )]
	[System.Xml.Serialization.XmlInclude( typeof( JPEGDescription ) )]
	[System.Xml.Serialization.XmlInclude( typeof( GIFDescription ) )]
	[System.Xml.Serialization.XmlInclude( typeof( BitmapDescription ) )]
	[System.Xml.Serialization.XmlInclude( typeof( TIFFDescription ) )]
	public class ImageDescription : XmlSupport, ICloneable
	{
		/// <summary>
		/// The setter does no range check. Values that GetPixelFormat does not list end up as
		/// 24bpp.
		/// </summary>
		protected int m_nBitsPerPixel;

		public ImageDescription()
		{
			m_nBitsPerPixel = 24;
		}
 
		#region Properties
		public int BitsPerPixel
		{
			get { return m_nBitsPerPixel; }
			set { m_nBitsPerPixel = value; }
		}
		#endregion
 
		#region Methods
		/// <summary>
		/// The description of the given format.
		/// </summary>
		public static ImageDescription CreateImageDescription( ImageType nImageType )
		{
			// The default branch covers PNG and any other value, so an ImageType cast from an
			// out-of-range int still yields a PNGDescription.
			switch( nImageType )
			{
				case ImageType.BMP:
					return new BitmapDescription();
				case ImageType.JPEG:
					return new JPEGDescription();
				case ImageType.GIF:
					return new GIFDescription();
				case ImageType.TIFF:
					return new TIFFDescription();
				default:
					return new PNGDescription();
			}
		}

		/// <summary>
		/// GetImageCodecInfo compares this string exactly against the installed encoders' MIME
		/// types. BitmapDescription, for example, returns "image/bmp".
		/// </summary>
		public virtual string GetMimeType()
		{
			return string.Empty;
		}

		public virtual string GetExtension()
		{
			return string.Empty;
		}

		public virtual Xceed.Chart.Server.ImageType GetImageType()
		{
			return Xceed.Chart.Server.ImageType.PNG;
		}

		/// <summary>
		/// MemberwiseClone keeps the runtime type, so a clone made through an ImageDescription
		/// reference is still, for example, a GIFDescription. The only field here is an int, so a
		/// shallow copy is independent of the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void SaveImage( Bitmap bitmap, string sFullFileName )
		{
			// File saves go through GetImageType and ImageFormatFromImageType rather than the
			// MIME-based encoder lookup that StreamImage uses.
			bitmap.Save( sFullFileName, this.ImageFormatFromImageType( this.GetImageType() ) );
		}

		/// <summary>
		/// Unlisted types fall back to PNG.
		/// </summary>
		private ImageFormat ImageFormatFromImageType( ImageType nImageType )
		{
			ImageFormat imageFormat = ImageFormat.Png;
			switch( nImageType )
			{
				case Server.ImageType.BMP:
					imageFormat = ImageFormat.Bmp;
					break;
				case Server.ImageType.JPEG:
					imageFormat = ImageFormat.Jpeg;
					break;
                case Server.ImageType.PNG:
                    imageFormat = ImageFormat.Png;
                    break;
                case Server.ImageType.GIF:
                    imageFormat = ImageFormat.Gif;
                    break;
                case Server.ImageType.TIFF:
                    imageFormat = ImageFormat.Tiff;
                    break;
            }

            return imageFormat;
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void StreamImage( Bitmap bitmap, Stream outputStream )
		{
			// Returns null when no encoder matches the MIME type, including the empty base MIME
			// type.
			ImageCodecInfo imageCodecInfo = this.GetImageCodecInfo();
			
			// GetEncoderParameters returns null in this class. Subclasses may override it to pass
			// settings to the codec found above.
			bitmap.Save( outputStream, imageCodecInfo, this.GetEncoderParameters( imageCodecInfo ) );
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual EncoderParameters GetEncoderParameters( ImageCodecInfo imageCodecInfo )
		{
			return null;
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual ImageCodecInfo GetImageCodecInfo()
		{
			string sMimeType = GetMimeType();
			
			// Encoders are scanned in the order GDI+ returns them, and the first whose MIME string
			// is exactly equal wins.
			ImageCodecInfo[] arrayImageEncoders = ImageCodecInfo.GetImageEncoders();

			foreach( ImageCodecInfo imageEncoder in arrayImageEncoders )
			{
				if( imageEncoder.MimeType == sMimeType )
				{
					return imageEncoder;
				}
			}

			return null;
		}
            
		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		internal virtual System.Drawing.Imaging.PixelFormat GetPixelFormat()
		{
			System.Drawing.Imaging.PixelFormat pixelFormat;

			// 1, 4 and 8 bits all map to 16bpp RGB565. Any value not listed maps to 24bpp.
			switch( m_nBitsPerPixel )
			{
				case 1:
					pixelFormat = PixelFormat.Format16bppRgb565;
					break;
				case 4:
					pixelFormat = PixelFormat.Format16bppRgb565;
					break;
				case 8:
					pixelFormat = PixelFormat.Format16bppRgb565;
					break;
					// make 65K colors
				case 16:
					pixelFormat = PixelFormat.Format16bppRgb565;
					break;
					// make 16M colors
				case 24:
					pixelFormat = PixelFormat.Format24bppRgb;
					break;
				// Format32bppRgb stores 32 bits per pixel but has no alpha channel.
				case 32:
					pixelFormat = PixelFormat.Format32bppRgb;
					break;

				default:
					pixelFormat = PixelFormat.Format24bppRgb;
					break;
			}

			return pixelFormat;
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public override void Serialize( XmlDocument document, XmlNode section, bool bSave )
		{
			XmlAttributeCollection attributes = section.Attributes;
     
			if( bSave == true )
			{
				// Only bitsPerPixel is written here, and no base Serialize is called. Subclasses
				// such as GIFDescription add their own attributes before delegating to this
				// method.
				SetIntAttribute( "bitsPerPixel", m_nBitsPerPixel, attributes, document );
			}
			else
			{
				// A missing attribute loads as 24, the constructor default.
				m_nBitsPerPixel = GetIntAttribute( "bitsPerPixel", 24, attributes );
			}
		}
		#endregion
	}
}
