/*
 * Exception type for license key errors, with the usual message and inner-exception constructors
 * plus one that turns a LicenseErrorCode into its message.
 */
using System;
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;
using System.Globalization;

namespace Xceed.Utils.Licensing
{
	internal class XceedLicenseManagerException : ApplicationException
	{
		/// <summary>
		/// Without arguments the message is a fixed text about reading the license key.
		/// </summary>
		public XceedLicenseManagerException()
			: base( "Error reading the license key" )
		{
		}
		
		public XceedLicenseManagerException( string message )
			: base( message )
		{
		}
		
		public XceedLicenseManagerException( string message, Exception inner )
			: base( message, inner )
		{
		}

		public XceedLicenseManagerException( LicenseErrorCode errorCode )
			: base( errorCode.ToString( CultureInfo.InvariantCulture ) )
		{
		}

	}
}
