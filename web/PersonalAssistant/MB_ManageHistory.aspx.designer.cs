public partial class PersonalAssistant_MBManageHistory
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.RadioButtonList radMessageType;
    protected global::System.Web.UI.WebControls.RadioButtonList RadRecType;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
    protected global::System.Web.UI.WebControls.Label Lab_Start;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.Label Lab_End;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.Button btnArcSearch;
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
