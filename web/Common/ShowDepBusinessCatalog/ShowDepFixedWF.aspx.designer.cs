public partial class Common_ShowDepBusinessCatalog_ShowDepFixedWF
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
