/*
 * Describes GIF output for chart images: the image/gif MIME type, the .gif extension and
 * ImageType.GIF, with a shallow memberwise Clone and serialization of its type.
 */
using System;
using System.Xml;

namespace Xceed.Chart.Server
{
	[Serializable]
	public sealed class GIFDescription : ImageDescription, ICloneable
	{
		public GIFDescription()
		{
		}

		public override string GetMimeType()
		{
			return "image/gif";
		}

		public override string GetExtension()
		{
			return ".gif";
		}

		public override ImageType GetImageType()
		{
			return Server.ImageType.GIF;
		}

		public new object Clone()
		{
			return this.MemberwiseClone();
		}

		[System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never )]
		public override void Serialize( XmlDocument document, XmlNode section, bool bSave )
		{
			XmlAttributeCollection attributes = section.Attributes;

			if( bSave == true )
			{
				// Only saving records the type as "GIF"; loading reads nothing here and leaves
				// everything to the base class.
				SetStringAttribute( "imageType", "GIF", attributes, document );
			}

			base.Serialize (document, section, bSave);
		}
	}
}
