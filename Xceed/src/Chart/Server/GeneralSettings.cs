/*
 * Holds the settings of the chart web control, most of them read and written as XML attributes by
 * XmlSerializer. Temp file handling, event log warnings and out-of-process rendering through a
 * service manager are plain get/set pairs over protected fields. RootDirectory is kept out of XML
 * and only gets a real value from ConfigureServerDependendProperties, which also fills an empty
 * TempDirectory with a default virtual directory.
 */
using System;
using System.Drawing.Drawing2D;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.Core;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// Holds all the general settings for the chart web control
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public partial class GeneralSettings: ICloneable
	{
		// fields of this class
		protected static string c_sDefaultServiceManagerURL = "http://localhost:8086";
		/// <summary>
		/// Default prefix for temporary file names, shared by all instances.
		/// </summary>
		protected static string c_sDefaultFileNamePrefix = "Xceed_";

		/// <summary>
		/// Virtual directory for temporary files; an empty value is replaced by
		/// SetDefaultTempDirectory when the server-dependent properties are configured.
		/// </summary>
		protected string m_sTempDirectory;
		/// <summary>
		/// Physical path of the site root obtained from MapPath; it stays empty until
		/// ConfigureServerDependendProperties runs.
		/// </summary>
		protected string m_sRootDirectory;
		
		protected bool m_bEnableAutoDelete;
		protected TimeSpan m_ExpireSpan;
		protected int m_nMaxTempFilesCount;
		protected int m_nMaxTempDirectorySize;
		protected string m_sFileNamePrefix;

		// do we generate event log warnings
		protected bool m_bGenerateEventLogWarnings;

		// the settings for the out of process rendering

		// are we using out of process rendering
		protected bool m_bUseOutOfProcessRendering;
		protected int m_nTimeoutBetweenRenderRequests;
		protected int m_nMaxRenderRequestAttempts;
		protected string m_sServiceManagerURL;
		protected string m_sServiceManagerPassword;

		public GeneralSettings()
		{
			//
			// init of members
			//
			m_sRootDirectory = "";

			RestoreDefaults();
		}
		
		[XmlAttribute]
		public bool EnableAutoDelete
		{
			get
			{
				return m_bEnableAutoDelete;
			}
			set
			{
				m_bEnableAutoDelete = value;
			}
		}


		
		/// <summary>
		/// The serializer skips this property; its XML form is carried by ExpireSpanString instead.
		/// </summary>
		[XmlIgnore]
		public TimeSpan ExpireSpan
		{
			get
			{
				return m_ExpireSpan;
			}
			set
			{
				m_ExpireSpan = value;
			}
		}

		/// <summary>
		/// This string form lets the XmlSerializer store ExpireSpan in configuration and
		/// load it back.
		/// </summary>
		[XmlAttribute("ExpireSpan")]
		public string ExpireSpanString
		{
			get
			{
				return m_ExpireSpan.ToString();
			}
			set
			{
				// TimeSpan.Parse reads the form that ToString writes, so 1 hour 30 minutes
				// round-trips as 01:30:00; a malformed value throws.
				m_ExpireSpan = TimeSpan.Parse(value);
			}
		}
		
		[XmlAttribute]
		public string TempDirectory
		{
			get
			{
				return m_sTempDirectory;
			}
			set
			{
				m_sTempDirectory = value;
			}
		}

		[XmlAttribute]
		public int MaxTempDirectorySize
		{
			get
			{
				return m_nMaxTempDirectorySize;
			}
			set
			{
				m_nMaxTempDirectorySize = value;
			}
		}

		[XmlAttribute]
		public int MaxTempFilesCount
		{
			get
			{
				return m_nMaxTempFilesCount;
			}
			set
			{
				m_nMaxTempFilesCount = value;
			}
		}
		
		[XmlAttribute]
		public bool GenerateEventLogWarnings
		{
			get
			{
				return m_bGenerateEventLogWarnings;
			}
			set
			{
				m_bGenerateEventLogWarnings = value;
			}
		}

		[XmlAttribute]
		public string FileNamePrefix
		{
			get
			{
				return m_sFileNamePrefix;
			}
			set
			{
				m_sFileNamePrefix = value;
			}
		}
		
		/// <summary>
		/// Not persisted, because it is derived from the running server by
		/// ConfigureServerDependendProperties.
		/// </summary>
		[XmlIgnore]
		public string RootDirectory
		{
			get
			{
				return m_sRootDirectory;
			}
			set
			{
				m_sRootDirectory = value;
			}
		}

		[XmlAttribute]
		public bool UseOutOfProcessRendering
		{
			get
			{
				return m_bUseOutOfProcessRendering;
			}
			set
			{
				m_bUseOutOfProcessRendering = value;
			}
		}

		[XmlAttribute]
		public int TimeoutBetweenRenderRequests
		{
			get
			{
				return m_nTimeoutBetweenRenderRequests;
			}
			set
			{
				m_nTimeoutBetweenRenderRequests = value;
			}
		}


		[XmlAttribute]
		public int MaxRenderRequestAttempts
		{
			get
			{
				return m_nMaxRenderRequestAttempts;
			}
			set
			{
				m_nMaxRenderRequestAttempts = value;
			}
		}

		[XmlAttribute]
		public string ServiceManagerURL
		{
			get
			{
				return m_sServiceManagerURL;
			}
			set
			{
				m_sServiceManagerURL = value;
			}
		}

		[XmlAttribute]
		public string ServiceManagerPassword
		{
			get
			{
				return m_sServiceManagerPassword;
			}
			set
			{
				m_sServiceManagerPassword = value;
			}
		}



		#region [Methods]

		public Object Clone()
		{
			// Makes a shallow copy; the fields declared here are strings and value types, so
			// through them the copy shares no mutable state with the original.
			return this.MemberwiseClone();
		}

		public void SetDefaultTempDirectory()
		{
			m_sTempDirectory = "/XceedTemp";
		}

		// For private use, do not include this method in documentation
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void ConfigureServerDependendProperties(HttpServerUtility server)
		{
			// MapPath("/") maps the site's root virtual path to its physical folder.
			m_sRootDirectory = server.MapPath("/");

			// Only an empty TempDirectory is replaced; a configured one is kept as it is.
			if (m_sTempDirectory.Length == 0)
					this.SetDefaultTempDirectory();
		}


		#endregion
	}
}
