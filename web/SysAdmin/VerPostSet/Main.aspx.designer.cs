public partial class SysAdmin_VerPostSet_Main
{
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
