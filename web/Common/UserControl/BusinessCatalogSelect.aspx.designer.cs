public partial class UserControl_BusinessCatalogSelect
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head2;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form2;
}
