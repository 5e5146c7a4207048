/*
 * Writes typed values as XML attributes and reads them back with a fallback. Each setter creates
 * an attribute with an empty namespace URI, stores the value's string form and appends it to the
 * given collection. Each getter looks the attribute up by name and converts it. A missing
 * attribute (GetNamedItem returns null) or a value that fails to parse ends in the default that
 * was passed in.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Xceed.Chart.Server
{
	[Serializable]
	public class XmlSupport
	{
		public XmlSupport()
		{
		}
		#region methods
		/// <summary>
		/// Does nothing here; derived classes can override it to write or read their own attributes
		/// under section.
		/// </summary>
		public virtual void Serialize(XmlDocument document, XmlNode section, bool bSave)
		{
		}

		public void SetTimeSpanAttribute(string sName, TimeSpan timeSpan, XmlAttributeCollection xmlAttributes, XmlDocument document)
		{
			XmlAttribute xmlAttrib = (XmlAttribute)document.CreateNode(System.Xml.XmlNodeType.Attribute ,sName,string.Empty );
			// TimeSpan.ToString gives a form that TimeSpan.Parse in GetTimeSpanAttribute reads
			// back, such as "01:30:00" for ninety minutes.
			xmlAttrib.Value = timeSpan.ToString() ;
			xmlAttributes.Append( xmlAttrib );
		}

		public static void SetStringAttribute(string sName, string sValue, XmlAttributeCollection xmlAttributes, XmlDocument document)
		{
			
			XmlAttribute xmlAttrib = (XmlAttribute)document.CreateNode(System.Xml.XmlNodeType.Attribute ,sName,string.Empty );
			xmlAttrib.Value = sValue ;
			xmlAttributes.Append( xmlAttrib );
		}

		public void SetIntAttribute(string sName, int nValue, XmlAttributeCollection xmlAttributes, XmlDocument document)
		{
			
			XmlAttribute xmlAttrib = (XmlAttribute)document.CreateNode(System.Xml.XmlNodeType.Attribute ,sName,string.Empty );
			xmlAttrib.Value = Convert.ToString( nValue );
			xmlAttributes.Append( xmlAttrib );
		}

		public void SetDoubleAttribute(string sName, double fValue, XmlAttributeCollection xmlAttributes, XmlDocument document)
		{
			
			XmlAttribute xmlAttrib = (XmlAttribute)document.CreateNode(System.Xml.XmlNodeType.Attribute ,sName,string.Empty );
			// Convert.ToString(double) uses the current culture, the same culture
			// GetDoubleAttribute parses with. A value written under one culture may not parse
			// under another, for example "1,5" against a "." decimal separator.
			xmlAttrib.Value = Convert.ToString( fValue );
			xmlAttributes.Append( xmlAttrib );
		}

		public void SetBoolAttribute(string sName, bool bValue, XmlAttributeCollection xmlAttributes, XmlDocument document)
		{
			XmlAttribute xmlAttrib = (XmlAttribute)document.CreateNode(System.Xml.XmlNodeType.Attribute ,sName,string.Empty );
			xmlAttrib.Value = Convert.ToString( bValue );
			xmlAttributes.Append( xmlAttrib );
		}

		public TimeSpan GetTimeSpanAttribute(string sName, TimeSpan defaultValue, XmlAttributeCollection xmlAttributes)
		{
			try
			{ 
				// A missing attribute makes GetNamedItem return null, so the Value access throws
				// and the catch returns defaultValue.
				string val = xmlAttributes.GetNamedItem( sName ).Value;

				return TimeSpan.Parse( val );
			} 
			catch 
			{
				return defaultValue;
			}
		}

		public string GetStringAttribute(string sName, string defaultValue, XmlAttributeCollection xmlAttributes)
		{
			try
			{ 
				string val = xmlAttributes.GetNamedItem( sName ).Value;
				
				return val;
			} 
			catch 
			{
				return defaultValue;
			}
		}

		public double GetDoubleAttribute(string sName, double defaultValue, XmlAttributeCollection xmlAttributes)
		{
			try
			{ 
				string val = xmlAttributes.GetNamedItem( sName ).Value;
				// NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
				// white space, but not thousands separators.
				return double.Parse( val, NumberStyles.Float, CultureInfo.CurrentCulture );
			} 
			catch 
			{
				return defaultValue;
			}
		}

		public int GetIntAttribute(string sName, int defaultValue, XmlAttributeCollection xmlAttributes)
		{
			try
			{ 
				string val = xmlAttributes.GetNamedItem( sName ).Value;
				return Convert.ToInt32( val );
			} 
			catch 
			{
				return defaultValue;
			}
		}

		public bool GetBoolAttribute(string sName, bool defaultValue, XmlAttributeCollection xmlAttributes)
		{
			try
			{ 
				string val = xmlAttributes.GetNamedItem( sName ).Value;
				// Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
				// what SetBoolAttribute writes.
				return Convert.ToBoolean( val );
			} 
			catch 
			{
				return defaultValue;
			}
		}

		#endregion
	}
}
