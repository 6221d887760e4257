// Controls of the page's markup (web/CurWork/PersonWorkInfoTotal.aspx) that its code uses.
public partial class CurWork_PersonWorkInfoTotal
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.RadioButton radByMonth;
    protected global::System.Web.UI.WebControls.RadioButton radByYear;
    protected global::System.Web.UI.WebControls.RadioButton radBYUser;
    protected global::System.Web.UI.WebControls.DropDownList drpYear;
    protected global::System.Web.UI.WebControls.DropDownList drpmonth;
    protected global::System.Web.UI.WebControls.TextBox txtStartDate;
    protected global::System.Web.UI.WebControls.TextBox txtEndDate;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.HyperLink hyTotal;
    protected global::System.Web.UI.WebControls.HyperLink hyTotalDelay;
    protected global::System.Web.UI.WebControls.Label lblUserName;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.Button btnQuery;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
}
