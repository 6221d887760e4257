public partial class BusinessPlan_Content_Main
{
    protected global::System.Web.UI.WebControls.Button btnAddSub;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.TextBox txtBusinessCode;
    protected global::System.Web.UI.WebControls.TextBox txtBusinessName;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnShowAll;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
