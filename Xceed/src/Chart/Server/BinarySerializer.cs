/*
 * Turns an object graph into a byte array and back with BinaryFormatter, using a fresh in-memory
 * stream on each call; the two static methods share no state, so bytes from Serialize can be
 * handed straight to Deserialize.
 */
using System.Web;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Web.SessionState;
using System.Security.Principal;
using System.Web.Mail;
using System.Web.Configuration;
using System.Resources;
using System.Web.UI;

namespace Xceed.Chart.Server
{
	internal class BinarySerializer
	{
		public static object Deserialize( byte[] arrObjectState )
		{
			// The stream is read from offset zero, so the array must begin with one serialized
			// graph; formatter exceptions are not caught here.
			IFormatter formatter = new BinaryFormatter();
			MemoryStream memStream = new System.IO.MemoryStream(arrObjectState);
			object objectDeserialized = formatter.Deserialize(memStream);
			memStream.Close();

			return objectDeserialized;
		}

		public static byte[] Serialize( object objToSerialize )
		{
			IFormatter formatter = new BinaryFormatter();
			MemoryStream memStream = new System.IO.MemoryStream();
			
			// The object and everything it references must be serializable, or the formatter
			// throws before any bytes are returned.
			formatter.Serialize( memStream, objToSerialize );

			memStream.Seek( 0, SeekOrigin.Begin );
			byte[] arrSerializedObject = memStream.ToArray();
			memStream.Close();

			return arrSerializedObject;
		}
	}
}
