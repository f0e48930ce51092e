/*
 * Popup search window opened from Index. It filters users by game account, registration, offline
 * and online time, and rank, and lists the matches in gvEmail. The checked rows are sent back to
 * the opener's txtTo field. The type query value decides whether each row contributes its email or
 * its game account, matching Index's recipient type.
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
using System.Collections.Generic;

namespace Web
{
    public partial class Search : CxBasePage
    {
        private UserInfoEntity m_Users = new UserInfoEntity();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["name"] == null)
            {
                Response.Redirect("Login.aspx");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            Bind();
        }

        /// <summary>
        /// The grid and selection controls are shown only when rows come back. With no rows only
        /// the grid is hidden, so tbSelect and btnSelect keep their earlier visibility.
        /// </summary>
        private void Bind()
        {
            DataSet searchDs = m_Users.GetEmailOrAccountList(this.txtGameAccount.Text, this.txtRegisterTime.Text, this.txtOffLineTime.Text, this.txtOnlineTime.Value, this.txtUserRank.Value);
            if (searchDs.Tables["test"] != null && searchDs.Tables["test"].Rows.Count != 0)
            {
                this.gvEmail.DataSource = searchDs.Tables["test"].DefaultView;
                this.gvEmail.DataBind();
                this.gvEmail.Visible = true;
                this.tbSelect.Visible = true;
                this.btnSelect.Visible = true;
            }
            else 
            {
                this.gvEmail.Visible = false;
            }

        }

        /// <summary>
        /// Clears every filter and hides the results and the selection controls.
        /// </summary>
        protected void btnCReset_Click(object sender, EventArgs e)
        {
            txtGameAccount.Text = "";
            txtRegisterTime.Text = "";
            txtOnlineTime.Value = "";
            txtOffLineTime.Text = "";
            txtUserRank.Value = "";
            this.gvEmail.DataSource = null;
            this.gvEmail.Visible = false;
            this.tbSelect.Visible = false;
            this.btnSelect.Visible = false;
        }

        protected void btnSelect_Click(object sender, EventArgs e)
        {
            // The posted checkboxes named chkid arrive joined by commas, for example "3,7". With
            // none checked, nothing is written.
            if (Request.Form["chkid"] != null)
            {
                DataSet searchDs = null;
                List<string> TmpResult = new List<string>();
                string type = null;
                string[] QueryId = Request.Form["chkid"].Split(',');
                string Emails = null;
                for (int i = 0; i < QueryId.Length; i++)
                {
                    // Each id is looked up on its own and only its first row is read. Type "1"
                    // takes UserEmail, "2" takes GameAccount, and any other type adds nothing.
                    searchDs = m_Users.GetEmailListById(int.Parse(QueryId[i]));
                    if (Request["type"] != null)
                    {
                        type = Request["type"].ToString();
                    }
                    switch (type)
                    {
                        case "1":
                            if (searchDs.Tables["test"].Rows[0]["UserEmail"] != null)
                                TmpResult.Add(searchDs.Tables["test"].Rows[0]["UserEmail"].ToString());
                            break;
                        case "2":
                            if (searchDs.Tables["test"].Rows[0]["GameAccount"] != null)
                                TmpResult.Add(searchDs.Tables["test"].Rows[0]["GameAccount"].ToString());
                            break;
                    }
                    
                }
                // A single result is sent bare, while several are joined with a trailing ';', for
                // example "a@x;b@y;". Index trims that before splitting.
                if (TmpResult.Count == 1)
                {
                    Emails = TmpResult[0];
                }
                else
                {
                    for (int i = 0; i < TmpResult.Count; i++)
                    {
                        Emails = Emails + TmpResult[i] + ";";
                    }
                }

                // JavaScriptStringEncode keeps quotes in the values from ending the script's
                // string literal. The script then fills the opener's txtTo and closes the popup.
                String JScript = "window.opener.document.getElementById('txtTo').value='" + HttpUtility.JavaScriptStringEncode(Emails) + "';window.close();";
                CxJscript.Custom(JScript);
            }
        }
    }
}
