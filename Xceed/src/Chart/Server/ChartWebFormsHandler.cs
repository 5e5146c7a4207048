/*
 * Reads the chart's configuration section by deserializing its first child element into a
 * ServerConfiguration with XmlSerializer; the parent and context arguments are ignored.
 */
using System;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// Configuration section handler that reads the server configuration.
	/// </summary>
	public class ChartWebFormsHandler : IConfigurationSectionHandler
	{
		public ChartWebFormsHandler()
		{
		}

		public Object Create(Object parent, Object configContext, XmlNode section)
		{
				ServerConfiguration serverConfiguration = null;

				try
				{
					XmlNodeReader reader = new XmlNodeReader( section.FirstChild );

					XmlSerializer serializer = new XmlSerializer( typeof( ServerConfiguration ) );

					serverConfiguration = ( ServerConfiguration ) serializer.Deserialize( reader );

				}
				catch ( System.Exception )
				{
					// Any failure, such as an absent or malformed element, yields a newly
					// constructed ServerConfiguration.
					serverConfiguration = new ServerConfiguration();
				}

				return serverConfiguration;
			}
	}
}
