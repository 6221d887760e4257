//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/AcceptedWork.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_AcceptedWork
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnRefresh;
    protected global::System.Web.UI.WebControls.Menu MenuPost;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomPager;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPageCount;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidPageNumber;
}
