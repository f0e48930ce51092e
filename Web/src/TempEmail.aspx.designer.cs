namespace Web
{
    public partial class TempEmail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView gvTemp;
    }
}
