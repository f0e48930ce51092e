/*
 * Base page class for the Error, Index, Login, Register, Search and TempEmail pages. It gives them
 * the application's root URL, ending in a slash, and ready-made tags for the shared stylesheet and
 * script. Both tag properties build their href or src from WebApplicationPath, so the links
 * resolve whether the application runs at the site root or in a virtual directory.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web
{
    public class CxBasePage : System.Web.UI.Page
    {
        /// <summary>
        /// Request.ApplicationPath is "/" at the site root but "/mail" in a virtual directory, so a
        /// slash is added only when missing and callers can append file names directly.
        /// </summary>
        public static string WebApplicationPath
        {  
            get
            {
                string _ApplicationPath = HttpContext.Current.Request.ApplicationPath;
                if (_ApplicationPath.EndsWith("/"))
                {  
                    return _ApplicationPath;  
                }  
                return _ApplicationPath + "/";  
            }
        }

        protected string LinkCss
        {
            get
            {
                return string.Format("<link href=\"{0}StyleSheet.css\" type=\"text/css\" rel=\"stylesheet\">", WebApplicationPath);
            }
        }

        protected string CommonScript
        {
            get
            {
                return string.Format("<script language=\"javascript\" src=\"{0}Common.js\" type=\"text/javascript\" charset=\"GB2312\"></script>", WebApplicationPath);
            }
        }
    }
}
