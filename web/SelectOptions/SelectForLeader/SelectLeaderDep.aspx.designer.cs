public partial class SelectOptions_SelectForLeader_SelectLeaderDep
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
