namespace Web
{
    public partial class _Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Web.UserControl.Login Login1;
    }
}
