using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using System.Web;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// Holds the settings kept under the XceedChartWebForms section: general settings, a fallback
	/// response and browser-specific responses.
	/// </summary>
	[Serializable]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ServerConfiguration
	{
		/// <summary>
		/// The same string is the element name and the registered section name. Files saved under
		/// another name are not found by LoadFromFile.
		/// </summary>
		internal const string c_sNServerConfiguration    = "XceedChartWebForms";

		protected      GeneralSettings      m_GeneralSettings;
		protected      Xceed.Chart.Server.Response m_DefaultResponse;
		protected      System.Collections.ArrayList m_Responses;

		public ServerConfiguration()
		{
			m_GeneralSettings  = new GeneralSettings();
			m_DefaultResponse  = new ImageResponse();
			m_Responses        = new System.Collections.ArrayList();
		}

		public GeneralSettings GeneralSettings
		{
			set{m_GeneralSettings = value;}
			get{return m_GeneralSettings;}
		}

		public Xceed.Chart.Server.Response DefaultResponse
		{
			set{m_DefaultResponse = value;}
			get{return m_DefaultResponse;}
		}

		/// <summary>
		/// ArrayList carries no element type, so the serializer is told the items are
		/// BrowserResponsePair.
		/// </summary>
		[XmlElement( Type = typeof( Xceed.Chart.Server.BrowserResponsePair ) )]
		public System.Collections.ArrayList Responses
		{
			set{m_Responses = value;}
			get{return m_Responses;}
		}

		public static void SaveToFile( string sFile, ServerConfiguration serverConfiguration )
		{
			// Open up the document

			XmlDocument configDocument = new XmlDocument();
			// With no resolver, DTDs or entities referenced by the file are not fetched.
			configDocument.XmlResolver = null;

			// If the sections file doesn't already exist, we will create a skeleton sections file from scratch
			// so we can insert the child server configuration node in.

			try
			{
				// Only a missing file is tolerated. Malformed XML and other load errors propagate
				// to the caller.
				configDocument.Load( sFile );
			}
			catch( FileNotFoundException )
			{
				// A missing file simply leaves the document empty.
			}

			// Try to locate the <configuration> root node

			XmlNode configurationSection = configDocument.SelectSingleNode("configuration");

			if( configurationSection == null )
			{
				configurationSection = configDocument.CreateElement("configuration");
				configDocument.AppendChild(configurationSection);
			}

			// Register our <XceedChartWebForms> ConfigSection

			XmlNode configSections = RegisterInConfigSections( configDocument, configurationSection);

			// Try to locate our configuration section

			XmlNode serverConfigurationSectionNode = configurationSection.SelectSingleNode(c_sNServerConfiguration);

			if( serverConfigurationSectionNode == null )
			{
				// Create it and append it after the node. We use configSections as an anchor because there
				// is no guarantees with the web.config OR the sections file, users could enter <configuraitonSections> after
				// <serverConfiguration> which would result in a name parsing error. So we always insert after configSections.

				serverConfigurationSectionNode = configDocument.CreateElement(c_sNServerConfiguration);
				configurationSection.InsertAfter(serverConfigurationSectionNode, configSections);
			}

			// We now have a node to work with. We finally write the server configuration node based on this instance

			XmlSerializer serializer                = new XmlSerializer(typeof(ServerConfiguration));
			XmlNodeWriter writer                    = new XmlNodeWriter((XmlElement)serverConfigurationSectionNode, true);
			serializer.Serialize(writer, serverConfiguration);

			// We have appended the subnode to the main document (which already held the configSections), we finally save
			// this new completed document

			configDocument.Save(sFile);
		}

		public static ServerConfiguration LoadFromFile( string sFile )
		{
			// Open up the document, we are not watching for exception here, because we would propagate the exception
			// anyways.

			XmlDocument configDocument         = new XmlDocument();
			configDocument.XmlResolver         = null;
			configDocument.Load(sFile);

			XmlNode configurationSection       = configDocument.SelectSingleNode("configuration");
			if(configurationSection == null )
			{
				// Unlike SaveToFile, loading never creates missing nodes; it throws instead.
				throw new Exception("Missing \"configuration\" section");
			}

			XmlNode serverConfigurationNode    = configurationSection.SelectSingleNode(c_sNServerConfiguration);
			if(serverConfigurationNode == null)
			{
				// The configuration file is missing our configuration section
				throw new Exception("Missing \"XceedChartWebForms\" section");
			}


			// Deserialize the XceedChartWebForms section (our settings)

			ServerConfiguration serverConfiguration = null;
			// Any deserialization failure yields default settings, not only an empty section. An
			// empty section has a null FirstChild.
			try
			{
				 XmlSerializer serializer                = new XmlSerializer(typeof(ServerConfiguration));
          // Only the first child is read. SaveToFile writes the serialized ServerConfiguration
          // element there.
          XmlNodeReader  reader                   = new XmlNodeReader(serverConfigurationNode.FirstChild);
          serverConfiguration                     = (ServerConfiguration)serializer.Deserialize(reader);
			
			}
			catch(Exception)
			{
				// If the section is empty, we just create an empty one as well.
				serverConfiguration = new ServerConfiguration();
			}

			return serverConfiguration;

		}
		/// <summary>
		/// Writes this configuration into a configuration section (bSave) or reads it from one, in
		/// the form SaveToFile writes: the serialized ServerConfiguration element as the section's
		/// first child.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Serialize( XmlDocument document, XmlNode section, bool bSave )
		{
			XmlSerializer serializer = new XmlSerializer( typeof( ServerConfiguration ) );
			if( bSave )
			{
				serializer.Serialize( new XmlNodeWriter( (XmlElement)section, true ), this );
				return;
			}
			ServerConfiguration loaded = (ServerConfiguration)serializer.Deserialize( new XmlNodeReader( section.FirstChild ) );
			m_GeneralSettings = loaded.m_GeneralSettings;
			m_DefaultResponse = loaded.m_DefaultResponse;
			m_Responses = loaded.m_Responses;
		}

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			return replicator.Replicate(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static XmlNode RegisterInConfigSections(XmlDocument document, XmlNode configurationSection )
		{
			// Check if we need to insert a new config section
			XmlNode existingSectionNode   = null;
			
			// .NET configuration requires configSections to be the first child of configuration,
			// hence InsertBefore FirstChild.
			XmlNode configSections = configurationSection.SelectSingleNode("configSections");
			if( configSections == null)
			{
				configSections = document.CreateElement("configSections");
				configurationSection.InsertBefore(configSections, configurationSection.FirstChild);
			}

			// Now, check if we have a previous section declaration

			foreach( XmlNode child in configSections)
			{
				// Children without a name attribute, such as comments, are skipped.
				if( child.Attributes != null && child.Attributes.GetNamedItem("name") != null )
				{
					if( child.Attributes["name"].Value.ToString() == c_sNServerConfiguration )
					{
						existingSectionNode = child;
						break;
					}
				}
			}

			if( existingSectionNode == null )
			{
				// We need to insert our node
				existingSectionNode = document.CreateElement("section");
				configSections.AppendChild(existingSectionNode);
			}

			// Set the attributes		
			
			XmlSupport.SetStringAttribute( "name", c_sNServerConfiguration, existingSectionNode.Attributes, document );
			// Both attributes are rewritten even when the declaration already exists, so a stale
			// handler type is replaced.
			XmlSupport.SetStringAttribute( "type", "Xceed.Chart.Server.ChartWebFormsHandler, Xceed.Chart.Server", existingSectionNode.Attributes, document);

			return configSections;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ConfigureServerDependendProperties( HttpServerUtility server )
		{
			m_GeneralSettings.ConfigureServerDependendProperties( server );
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Xceed.Chart.Server.Response GetBrowserSensitiveResponse( HttpBrowserCapabilities BrowserCaps )
		{
			// The first matching pair wins, so order in Responses sets priority. With no match,
			// DefaultResponse is used.
			foreach(Xceed.Chart.Server.BrowserResponsePair pair in m_Responses)
			{
				
				if(pair.Browser.MatchRequiredBrowserCapabilities(BrowserCaps))
				{
					return pair.Response;
				}
			}
			
			return m_DefaultResponse;
		}
	}


}
