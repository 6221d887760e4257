public partial class DepAdmin_FixWFManage_Index
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtBusinessCode;
    protected global::System.Web.UI.WebControls.TextBox txtBusinessName;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnAddSub;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Button btnMoveUp;
    protected global::System.Web.UI.WebControls.Button btnMoveDown;
    protected global::System.Web.UI.WebControls.Button btnSetOrder;
    protected global::System.Web.UI.WebControls.Button btnReturn;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
