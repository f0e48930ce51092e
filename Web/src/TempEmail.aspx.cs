/*
 * Lists saved drafts in gvTemp for signed-in users, binding only on first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Biz;

namespace Web
{
    public partial class TempEmail : CxBasePage
    {
        private TempEmailEntity m_tmpEmail = new TempEmailEntity();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The session check sits inside !IsPostBack, so it runs only on the first request;
            // postbacks redisplay the grid from view state.
            if (!IsPostBack)
            {
                if (Session["name"] == null)
                {
                    Response.Redirect("Login.aspx");
                }
                else
                {
                    Bind();
                }
            }
        }

        private void Bind()
        {
            DataSet tmpEmailDs = m_tmpEmail.GetTempEmail();
            // With no drafts the grid is left unbound.
            if (tmpEmailDs.Tables["test"].Rows.Count > 0)
            {
                this.gvTemp.DataSource = tmpEmailDs.Tables["test"].DefaultView;
                this.gvTemp.DataBind();
            }
        }

    }
}
