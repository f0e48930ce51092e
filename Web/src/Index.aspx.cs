/*
 * Page for writing and sending email. It loads a saved draft when an id is given, sends the
 * message over SMTP to one or more recipients, or saves it as a draft. Depending on the rbtlType
 * choice, txtTo holds either addresses or game accounts that are looked up to addresses. An
 * uploaded attachment is stored under App_Data/Attachment in its own GUID-named folder, and
 * lblAttachment keeps its relative path. SendSMTPEMail resolves that path again and requires it to
 * stay inside the folder. Any failure while sending or saving redirects to Error.aspx with the
 * exception message.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using Biz;

namespace Web
{
    public partial class Index : CxBasePage
    {
        private UserInfoEntity m_Users = new UserInfoEntity();
        private TempEmailEntity m_tmpEmail = new TempEmailEntity();
        /// <summary>
        /// Reads the MailServer, MailServerUser and MailServerPassword values from appSettings.
        /// </summary>
        private System.Configuration.AppSettingsReader reader = new System.Configuration.AppSettingsReader();
        /// <summary>
        /// Starts null; when accounts are looked up, C# treats null + string as the string, so the
        /// loop in btnSend_Click can build "x@a;y@b;" from nothing.
        /// </summary>
        private string m_Emails = null;
        private string m_To = null;
        private string m_Server = null;
        private string m_Pass = null;
        private string m_User = null;
        private int m_Count = 0;
        /// <summary>
        /// Set by Page_Load when the id query value matches a draft, so a later send on the same
        /// request deletes that draft.
        /// </summary>
        private bool m_IsDraft = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["name"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            else
            {
                lblWelcome.Text = "欢迎您：" + Session["name"].ToString();

                // int.Parse throws on a non-numeric id, and nothing here catches it.
                if (Request["id"] != null )
                {
                    string id = Request["id"];
                    DataSet tmpEmailDs = m_tmpEmail.GetTempEmailById(int.Parse(id));
                    if (tmpEmailDs.Tables["test"].Rows.Count > 0)
                    {
                        // Fields are filled only on first load, so a postback keeps the user's
                        // edits. m_IsDraft is still set on every request because the button
                        // handlers run after Page_Load.
                        if (!IsPostBack)
                        {
                            txtTo.Text = tmpEmailDs.Tables["test"].Rows[0]["SendTo"].ToString();
                            txtSubject.Text = tmpEmailDs.Tables["test"].Rows[0]["Subject"].ToString();
                            txtBody.Text = tmpEmailDs.Tables["test"].Rows[0]["Body"].ToString();
                            lblAttachment.Text = tmpEmailDs.Tables["test"].Rows[0]["Attachment"].ToString();
                            // EmailType holds the list index, which btnSave_Click stores from
                            // rbtlType.SelectedIndex.
                            rbtlType.SelectedIndex = int.Parse(tmpEmailDs.Tables["test"].Rows[0]["EmailType"].ToString());
                        }
                        m_IsDraft = true;
                    }
                }
                m_Server = reader.GetValue("MailServer", typeof(string)).ToString();
                txtFrom.Text = m_Server;
            }
        }

        /// <summary>
        /// Sends one UTF-8 HTML message through strSmtpServer, logging in as strFrom with
        /// strFromPass. btnSend_Click passes MailServerUser both as the sender and as the login.
        /// The attachment comes from lblAttachment, not from a parameter.
        /// </summary>
        public void SendSMTPEMail(string strSmtpServer, string strFrom, string strFromPass, string strto, string strSubject, string strBody)
        {
            //设定smtp的主机
            SmtpClient smtp = new SmtpClient(strSmtpServer);
            smtp.UseDefaultCredentials = false;
            //身份验证
            smtp.Credentials = new System.Net.NetworkCredential(strFrom, strFromPass);
            //指定电子邮件发送方式
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            //创建电子邮件
            using (MailMessage message = new MailMessage(strFrom, strto, strSubject, strBody))
            {
                message.BodyEncoding = System.Text.Encoding.UTF8;
                message.IsBodyHtml = true;
                if (lblAttachment.Text != "")
                { 
                    //附件只从附件目录中取
                    string folder = AttachmentFolder;
                    // GetFullPath collapses any "..". For example, folder
                    // C:\site\App_Data\Attachment\ plus "../web.config" resolves to
                    // C:\site\App_Data\web.config, which fails the prefix test and throws.
                    string file = Path.GetFullPath(folder + lblAttachment.Text);
                    if (!file.StartsWith(folder))
                    {
                        throw new Exception("附件不存在！");
                    }
                    Attachment data = new Attachment(file);
                    message.Attachments.Add(data);
                }
                smtp.Send(message);
            }
        }

        /// <summary>
        /// 附件目录
        /// </summary>
        private string AttachmentFolder
        {
            // The trailing separator lets callers append a relative path directly. It also makes
            // the StartsWith test match only paths inside this folder, not a sibling such as
            // Attachment2.
            get { return Server.MapPath("~/App_Data/Attachment") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// 把选的文件存进附件目录，记下它在目录中的位置
        /// </summary>
        private void SaveAttachment()
        {
            // Each upload gets a new GUID subfolder, so files with the same name don't overwrite
            // each other. With no file chosen, lblAttachment keeps its current value, such as a
            // draft's attachment.
            if (fnAttachment.Value != "")
            {
                string folder = AttachmentFolder;
                string dir = Guid.NewGuid().ToString("N");
                Directory.CreateDirectory(folder + dir);
                lblAttachment.Text = dir + "/" + Path.GetFileName(fnAttachment.PostedFile.FileName);
                fnAttachment.PostedFile.SaveAs(folder + lblAttachment.Text);
            }
        }

        /// <summary>
        /// Recipients are resolved into m_Emails, then each address gets its own message.
        /// </summary>
        protected void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                SaveAttachment();
                m_Server = reader.GetValue("MailServer", typeof(string)).ToString();
                m_User = reader.GetValue("MailServerUser", typeof(string)).ToString();
                m_Pass = reader.GetValue("MailServerPassword", typeof(string)).ToString();
                // "1" takes txtTo as typed addresses, and "2" maps game accounts to addresses. Any
                // other value leaves m_Emails null, so the split below throws and the catch
                // redirects.
                switch (rbtlType.SelectedValue)
                {
                    case "1":
                        m_Emails = txtTo.Text;
                        break;
                    case "2":
                        // TrimEnd stops "a;b;" from yielding an empty third account.
                        string[] GameAccount = txtTo.Text.TrimEnd(';').Split(';');
                        if (GameAccount.Length == 1)
                        {
                            m_Emails = m_Users.GetEmailByGameAccount(GameAccount[0]);
                        }
                        else
                        {
                            if (GameAccount.Length > 1)
                            {
                                for (int i = 0; i < GameAccount.Length; i++)
                                {
                                    m_Emails = m_Emails + m_Users.GetEmailByGameAccount(GameAccount[i]) + ";";
                                }
                            }
                        }
                        break;    
                }
                // A trailing ';' is trimmed first, so "x@a;y@b;" yields two recipients.
                string[] ToEmails = m_Emails.TrimEnd(';').Split(';');
                if (ToEmails.Length == 1)
                {
                    m_To = ToEmails[0];
                    SendSMTPEMail(m_Server, m_User, m_Pass, m_To, txtSubject.Text, txtBody.Text);
                    m_Count = 1;
                    if (m_IsDraft)
                    {
                        m_tmpEmail.DeleteDraft(int.Parse(Request["id"]));
                    }
                }
                else
                {
                    if (ToEmails.Length > 1)
                    {
                        for (int i = 0; i < ToEmails.Length; i++)
                        {
                            m_To = ToEmails[i];
                            SendSMTPEMail(m_Server, m_User, m_Pass, m_To, txtSubject.Text, txtBody.Text);
                            if (m_IsDraft)
                            {
                                m_tmpEmail.DeleteDraft(int.Parse(Request["id"]));
                            }
                        }
                        m_Count = ToEmails.Length;
                    }
                }
                // The message reports m_Count, the number of emails sent.
                lblMsg.Text = "发送成功,共发送"+m_Count+"封邮件";
                lblMsg.Visible = true;
                btnCSend.Visible = true;
            }
            catch (Exception exp)
            {
                // CRLFs become "$" so the message survives in the query string.
                Response.Redirect("Error.aspx?msg=" + exp.Message.Replace("\r\n", "$"));
            }
        }

        protected void btnSearch_Click(object sender, ImageClickEventArgs e)
        {
            // Passes the current type, so Search returns addresses or accounts to match; Search
            // writes its pick back into txtTo through window.opener.
            String JScript = String.Format("var w = window.open('Search.aspx?type={0}', '_blank', 'scrollbars');w.focus();",rbtlType.SelectedValue);
            CxJscript.Custom(JScript);
        }

        /// <summary>
        /// Clears the form for another message; rbtlType and txtFrom are left as they are.
        /// </summary>
        protected void btnCSend_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "";
            lblMsg.Visible = false;
            btnCSend.Visible = false;
            lblAttachment.Text = "";
            txtSubject.Text = "";
            txtBody.Text = "";
            txtTo.Text = "";
        }

        /// <summary>
        /// The attachment is saved first so the draft records its relative path.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try 
            {
                SaveAttachment();
                m_tmpEmail.Save(txtTo.Text, rbtlType.SelectedIndex, txtSubject.Text, txtBody.Text, lblAttachment.Text);
                lblMsg.Text = "存稿成功！";
                lblMsg.Visible = true;
            }
            catch (Exception exp)
            {
                Response.Redirect("Error.aspx?msg=" + exp.Message.Replace("\r\n", "$"));
            }
        }
    }
}
