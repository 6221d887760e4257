public partial class DepManage_ModifyOrder
{
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
