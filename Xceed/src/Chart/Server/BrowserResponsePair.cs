/*
 * Links one browser rule to the response to use when a request's browser satisfies that rule. The
 * pair only holds the two references; all testing and output behaviour belongs to the objects
 * themselves.
 */
using System.Web;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Web.SessionState;
using System.Security.Principal;
using System.Web.Mail;
using System.Web.Configuration;
using System.Resources;

namespace Xceed.Chart.Server
{
    public class BrowserResponsePair
    {
        //===================================================
        //===================================================
        /// <summary>
        /// Empty Constructor
        /// </summary>
        public BrowserResponsePair()
        {
            // The default pair has a Browser with its defaults, which accept any browser whose
            // name contains MSIE at any version, and an ImageResponse.
            m_Browser = new Browser();
            m_Response = new ImageResponse();
        }
        //===================================================

        //===================================================
        //===================================================
        /// <summary>
        /// Constructor
        /// </summary>
        public BrowserResponsePair( Browser browser, Response response )
        {
            // The given objects are stored as references without copying or null checks, so later
            // changes to them show through this pair.
            m_Browser = browser;
            m_Response = response;
        }
        //===================================================

        //===================================================
        protected Browser m_Browser;

        /// <summary>
        /// These properties carry no XML attributes, so an XmlSerializer writes them as child
        /// elements rather than attributes.
        /// </summary>
        public Browser Browser
        {
            get
            {
                return m_Browser;
            }
            set
            {
                m_Browser = value;
            }
        }
        //===================================================

        //===================================================
        protected Response m_Response;

        public Response Response
        {
            get
            {
                return m_Response;
            }
            set
            {
                m_Response = value;
            }
        }
        //===================================================
    }
}
