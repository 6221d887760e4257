public partial class ActualPost_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button btnAddThis;
    protected global::System.Web.UI.WebControls.Button btnAddSub;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Button btnExport;
    protected global::System.Web.UI.WebControls.Button btnSetOrder;
    protected global::System.Web.UI.WebControls.Button btnByRights;
    protected global::System.Web.UI.WebControls.TextBox txtPostName;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
