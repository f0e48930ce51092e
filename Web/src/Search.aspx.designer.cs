namespace Web
{
    public partial class Search
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox txtGameAccount;

        protected global::System.Web.UI.WebControls.TextBox txtRegisterTime;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        protected global::System.Web.UI.WebControls.TextBox txtOffLineTime;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtOnlineTime;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserRank;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnReset;

        protected global::System.Web.UI.WebControls.Label lblCMsg;

        protected global::System.Web.UI.WebControls.GridView gvEmail;

        protected global::System.Web.UI.HtmlControls.HtmlTable tbSelect;

        protected global::System.Web.UI.WebControls.Button btnSelect;
    }
}
