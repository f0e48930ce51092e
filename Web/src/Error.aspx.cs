/*
 * Shows an error message from the msg query value to signed-in users.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Biz;

namespace Web
{
    public partial class Error : CxBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["name"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            if (Request["msg"] != null)
            {
                // The text is encoded first, then each "$" becomes a line break. Index swaps CRLF
                // for "$" when it redirects here.
                lblMsg.Text = HttpUtility.HtmlEncode(Request["msg"]).Replace("$", "</br>");
            }
        }
    }
}
