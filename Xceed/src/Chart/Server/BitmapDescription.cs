/*
 * Describes BMP output for chart images, reporting the image/bmp MIME type, the .bmp extension and
 * ImageType.BMP, with a shallow memberwise Clone.
 */
namespace Xceed.Chart.Server
{
	[System.Serializable]
	public sealed class BitmapDescription : ImageDescription
	{
		public BitmapDescription()
		{
		}

		public override string GetMimeType()
		{
			return "image/bmp";
		}

		public override string GetExtension()
		{
			return ".bmp";
		}

		public override ImageType GetImageType()
		{
			return Server.ImageType.BMP;
		}

		public new object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
