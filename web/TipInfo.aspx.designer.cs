public partial class TipInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlTable Table5;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
