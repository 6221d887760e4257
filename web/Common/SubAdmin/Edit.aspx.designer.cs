public partial class DepAdmin_SubAdmin_Edit
{
    protected global::System.Web.UI.WebControls.HiddenField hidDepRoot;
    protected global::System.Web.UI.WebControls.Button btReturn;
    protected global::System.Web.UI.WebControls.Label lblPostName;
    protected global::System.Web.UI.WebControls.DataList dlRight;
    protected global::System.Web.UI.WebControls.Label lblUserName;
    protected global::System.Web.UI.WebControls.Button lkupdate;
    protected global::System.Web.UI.WebControls.HiddenField hidUserOid;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
