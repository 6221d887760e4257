public partial class Common_ShowDepBusinessCatalog_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
