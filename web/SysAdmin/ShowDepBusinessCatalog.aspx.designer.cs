public partial class SysAdmin_ShowDepBusinessCatalog
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
