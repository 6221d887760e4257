public partial class DepAdmin_SubAdmin_Main
{
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
