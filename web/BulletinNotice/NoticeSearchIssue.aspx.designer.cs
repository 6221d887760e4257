public partial class PersonalAssistant_NoticeSearchIssue
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.Button QueryWatch;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.Panel Panel5;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomPager;
    protected global::System.Web.UI.WebControls.Panel Panel6;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
