public partial class UserControl_SelectUser_Left
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtFindValue;
    protected global::System.Web.UI.WebControls.ImageButton btnFind;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
