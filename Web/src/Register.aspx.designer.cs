namespace Web
{
    public partial class Register
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRegName;

        protected global::System.Web.UI.WebControls.TextBox txtPwd;

        protected global::System.Web.UI.WebControls.TextBox txtRePwd;

        protected global::System.Web.UI.WebControls.Button btnAdd;
    }
}
