public partial class BasicPost_BasicPostMain
{
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList drpPostLevel;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
