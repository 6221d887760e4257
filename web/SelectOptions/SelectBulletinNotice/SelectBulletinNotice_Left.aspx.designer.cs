public partial class SelectOptions_SelectBulletinNotice_Left
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
