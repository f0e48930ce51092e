/*
 * Registration page. When regname is in the request, it answers a name-availability check with the
 * plain text RegOK or RegFail. On the button click it registers the new user.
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
    public partial class Register : CxBasePage
    {
        private UsersEntity m_Users = new UsersEntity();

        protected void Page_Load(object sender, EventArgs e)
        {
            String RegName = "";
            if (Request["regname"] != null)
            {
                RegName = Request["regname"].ToString();
                if (m_Users.IsExist(RegName))
                {
                    Response.Write("RegFail");
                }
                else
                {
                    Response.Write("RegOK");
                }
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string RegName = txtRegName.Value;
            // The stored value is the hex MD5 hash that Login.ascx also computes before calling
            // IsLogin, so the two must hash the same way.
            string RegPassword = FormsAuthentication.HashPasswordForStoringInConfigFile(txtPwd.Text, "MD5");
            m_Users.Register(RegName, RegPassword);
            CxJscript.Alert("注册成功！");
            txtRegName.Value = "";
            txtRegName.Focus();
            txtPwd.Text = "";
        }
    }
}
