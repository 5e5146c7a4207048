/*
 * Describes one browser rule: a pattern the browser name must match, a pattern it must not match,
 * and a version range, all exposed as XML attributes so a rule can be configured.
 * MatchRequiredBrowserCapabilities tests an ASP.NET request's browser capabilities against these
 * settings in that order, using VerCheck for the version bounds, while GetBrowserDescription
 * renders a short readable summary. The rule lives in the protected fields, filled by the
 * constructor defaults or the properties, and is only read by the two methods.
 */
using System.Web;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Web.SessionState;
using System.Security.Principal;
using System.ComponentModel;
using System.Web.Mail;
using System.Web.Configuration;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

namespace Xceed.Chart.Server
{
    /// <summary>
    /// With the defaults, any browser whose name contains MSIE passes at any version, since the
    /// lower bound is 0.0 and the upper bound is ignored.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// no parameter constructor
        /// </summary>
        public Browser()
        {
            // Defaults are copied from the static fields at construction, so later changes to
            // those statics affect only Browser objects created afterwards.
            m_sMatchExpression = s_sDefaultMatchExpression;
            m_sNoMatchExpression = s_sDefaultNoMatchExpression;
            // True means the To bounds are ignored and every version at or above From passes.
            m_bMatchIfBiggerVersion = true;
            m_nFromMajorVersion = 0;
            m_fFromMinorVersion = 0;
            m_nToMajorVersion = 0;
            m_fToMinorVersion = 0;
        }
        //===================================================

        //===================================================
        //===================================================
        /// <summary>
        /// This member checks to see if a given browser is a match to what is registered.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public virtual bool MatchRequiredBrowserCapabilities( HttpBrowserCapabilities BrowserCaps )
        {
            // An empty pattern switches its test off; the pattern is unanchored, so it only has to
            // occur somewhere in BrowserCaps.Browser, and a new Regex is built on every call.
            if( m_sMatchExpression.Length != 0 )
            {
                Regex oMatchRegEx = new Regex( m_sMatchExpression );
                if( !( oMatchRegEx.Match( BrowserCaps.Browser ).Success ) )
                {
                    return false;
                }
            }

            // The exclusion pattern is applied after the inclusion one, so a browser name matching
            // both is rejected.
            if( m_sNoMatchExpression.Length != 0 )
            {
                Regex oNoMatchRegEx = new Regex( m_sNoMatchExpression );
                //check NOT'd expression
                if( oNoMatchRegEx.Match( BrowserCaps.Browser ).Success )
                {
                    return false;
                }
            }

            //check for version Exact match or from high to low
            if( VerCheck( m_nFromMajorVersion, m_fFromMinorVersion, BrowserCaps.MajorVersion, BrowserCaps.MinorVersion ) > 0 )
            {
                //invalid browser was below lower version number specified
                return false;
            }

			//check for a range of version numbers
            if( m_bMatchIfBiggerVersion == true )
            {
                // Reached only when the version is at or above From: with From 5, 0.5, browser 5,
                // 0 gives VerCheck 1 and was rejected above, while browser 6, 0 gives -1 and gets
                // here. With MatchIfBiggerVersion false the upper check needs To greater or equal,
                // e.g. To 6, 0 accepts browser 6, 0 (VerCheck 0) but rejects 6, 0.5 (VerCheck -1).
                return true;
            }
            else if( VerCheck( m_nToMajorVersion, m_fToMinorVersion, BrowserCaps.MajorVersion, BrowserCaps.MinorVersion ) >= 0 )
            {
                //valid browser was below top version number, or it's a match to highest version
                return true;
            }
            else
            {
                //invalid browser was above top version number
                return false;
            }
        }
        //===================================================


        //===================================================
        //===================================================
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public string GetBrowserDescription()
        {
            // The summary uses only MatchExpression and the version bounds, not NoMatchExpression;
            // with the defaults it yields ".*MSIE.* from [0, 0]  and above".
            StringBuilder descBuilder = new StringBuilder();
            descBuilder.Append( this.MatchExpression );
            descBuilder.AppendFormat( " from [{0}, {1}] ", m_nFromMajorVersion, m_fFromMinorVersion );
            
            if( m_bMatchIfBiggerVersion == true )
            {
                descBuilder.AppendFormat( " and above" );
            }
            else
            {
                // AppendFormat without a format provider uses the current culture, so a minor of
                // 0.5 may print as 0,5.
                descBuilder.AppendFormat( " to [{0}, {1}]", m_nToMajorVersion, m_fToMinorVersion );
            }
            
            return descBuilder.ToString();
        }
        //===================================================

        //===================================================
        //===================================================
        protected int VerCheck( int nMajor, double fMinor, int nMajor2, double fMinor2 )
        {
            // Returns 1 when the first version is higher, -1 when lower and 0 when equal,
            // comparing majors first and minors only on a tie; e.g. (5, 0.5) against (5, 0.25)
            // returns 1, and (4, 0.9) against (5, 0) returns -1.
            if( nMajor == nMajor2 )
            {
                // Minors are compared with exact double equality.
                if( fMinor == fMinor2 )
                {
                    return 0;
                }
                else if( fMinor > fMinor2 )
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if( nMajor > nMajor2 )
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        //===================================================



        //===================================================
        protected static string s_sDefaultMatchExpression = ".*MSIE.*";
        
        /// <summary>
        /// An empty default exclusion pattern means no browser is excluded unless NoMatchExpression
        /// is set.
        /// </summary>
        protected static string s_sDefaultNoMatchExpression = "";
        //===================================================



        //===================================================
        protected string m_sMatchExpression;

        /// <summary>
        /// Each XmlAttribute property is written and read by XmlSerializer as an attribute named
        /// after the property, so a whole rule fits in one element's attributes.
        /// </summary>
        [XmlAttribute]
        public string MatchExpression
        {
            get
            {
                return m_sMatchExpression;
            }
            set
            {
                m_sMatchExpression = value;
            }
        }
        //===================================================

        //===================================================
        protected string m_sNoMatchExpression;

        /// <summary>
        /// Like MatchExpression, a non-empty value must be a valid regular expression; it is only
        /// compiled inside MatchRequiredBrowserCapabilities, so a bad pattern throws
        /// ArgumentException there, not when set.
        /// </summary>
        [XmlAttribute]
        public string NoMatchExpression
        {
            get
            {
                return m_sNoMatchExpression;
            }
            set
            {
                m_sNoMatchExpression = value;
            }
        }
        //===================================================

        //===================================================
        protected int m_nFromMajorVersion;

        /// <summary>
        /// Inclusive lower bound: a browser whose version equals From passes.
        /// </summary>
        [XmlAttribute]
        public int FromMajorVersion
        {
            get
            {
                return m_nFromMajorVersion;
            }
            set
            {
                m_nFromMajorVersion = value;
            }
        }
        //===================================================

        //===================================================
        protected double m_fFromMinorVersion;

        /// <summary>
        /// Compared directly against HttpBrowserCapabilities.MinorVersion, which is also a double.
        /// </summary>
        [XmlAttribute]
        public double FromMinorVersion
        {
            get
            {
                return m_fFromMinorVersion;
            }
            set
            {
                m_fFromMinorVersion = value;
            }
        }
        //===================================================

        //===================================================
        protected int m_nToMajorVersion;

        /// <summary>
        /// Inclusive upper bound, used only when MatchIfBiggerVersion is false; otherwise the 0
        /// defaults have no effect.
        /// </summary>
        [XmlAttribute]
        public int ToMajorVersion
        {
            get
            {
                return m_nToMajorVersion;
            }
            set
            {
                m_nToMajorVersion = value;
            }
        }
        //===================================================

        //===================================================
        protected double m_fToMinorVersion;

        [XmlAttribute]
        public double ToMinorVersion
        {
            get
            {
                return m_fToMinorVersion;
            }
            set
            {
                m_fToMinorVersion = value;
            }
        }
        //===================================================

        //===================================================
        protected bool m_bMatchIfBiggerVersion;

        /// <summary>
        /// Setting this false while the To bounds keep their 0 defaults rejects every browser above
        /// version 0.0, since VerCheck then returns -1.
        /// </summary>
        [XmlAttribute]
        public bool MatchIfBiggerVersion
        {
            get
            {
                return m_bMatchIfBiggerVersion;
            }
            set
            {
                m_bMatchIfBiggerVersion = value;
            }
        }
        //===================================================
    }
}
