public partial class PersonalAssistant_PersonalLoginHistory
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.Button btnArcSearch;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
}
