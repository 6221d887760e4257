public partial class DepManage_ShowUser
{
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
