public partial class DepManage_ShowWorkGroup
{
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
