/*
 * Handles a login request carried in the name and pass values, answering with the plain text OK or
 * Fail. The password is hashed the same way Register stores it. On success the name goes into
 * Session["name"], which Error, Index, Search and TempEmail check before serving a page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Biz;

namespace Web.UserControl
{
    public class Login : System.Web.UI.UserControl
    {
        private UsersEntity m_Users = new UsersEntity();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            String LoginName = "";
            String LoginPassword = "";
            if (Request["name"] != null && Request["pass"] != null)
            {
                LoginName = Request["name"].ToString();
                LoginPassword = Request["pass"].ToString();
                LoginPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(LoginPassword, "MD5");
                if (m_Users.IsLogin(LoginName,LoginPassword))
                {
                    Response.Write("OK");
                    Session["name"] = LoginName;
                }
                else
                {
                    Response.Write("Fail");
                }
            }
        }
    }
}
