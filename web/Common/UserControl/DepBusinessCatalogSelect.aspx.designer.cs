public partial class Common_UserControl_DepBusinessCatalogSelect
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
