public partial class UserManage_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Button btnModifyOrder;
    protected global::System.Web.UI.WebControls.DropDownList drpFilterType;
    protected global::System.Web.UI.WebControls.TextBox txtValue;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnExport;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
