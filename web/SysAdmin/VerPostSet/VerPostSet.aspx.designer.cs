public partial class SysAdmin_VerPostSet_VerPostSet
{
    protected global::System.Web.UI.WebControls.HiddenField hidDepRoot;
    protected global::System.Web.UI.WebControls.Label lblDepName;
    protected global::System.Web.UI.WebControls.Label lblPostName;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.HiddenField hidPostOid;
    protected global::System.Web.UI.WebControls.Button btnConfirm;
    protected global::System.Web.UI.WebControls.Button btnReturn;
}
