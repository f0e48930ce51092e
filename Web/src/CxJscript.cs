/*
 * Writes script blocks straight into the current response, so they run in the browser as the page
 * loads.
 */
using System.Web;

namespace Web
{
    public class CxJscript
    {
        public static void Alert(string message)
        {
            string jscript = "<Script language='JavaScript'>\r\n                    alert('" + message + "');</Script>";
            HttpContext.Current.Response.Write(jscript);
        }

        public static void Custom(string custom)
        {
            string jscript = "<Script language='JavaScript'>" + custom + "</Script>";
            HttpContext.Current.Response.Write(jscript);
        }
    }
}
