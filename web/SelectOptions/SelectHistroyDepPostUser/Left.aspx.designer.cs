public partial class SelectOptions_SelectHistroyDepPostUser_Left
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
