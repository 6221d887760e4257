public partial class UserControl_DepSelect
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
    protected global::System.Web.UI.WebControls.Button btnOK;
}
