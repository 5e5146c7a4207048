// Stand-in for the licensing class of the FTP component library, which is not part of this code
// base. Like a licence server's stand-in, it accepts no key: every key set is refused.
using System;
using System.ComponentModel;

namespace Xceed.Ftp
{
	public class Licenser
	{
		public static string LicenseKey
		{
			set
			{
				throw new LicenseException( typeof( Licenser ), null,
					"The license key is not valid: the FTP component library is not available." );
			}
		}
	}
}
