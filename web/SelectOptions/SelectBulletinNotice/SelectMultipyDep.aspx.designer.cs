public partial class SelectOptions_SelectBulletinNotice_SelectMultipyDep
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancle;
}
