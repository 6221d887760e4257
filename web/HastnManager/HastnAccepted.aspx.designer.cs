public partial class HastnManager_HastnAccepted
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioList_Flag;
    protected global::System.Web.UI.WebControls.TextBox Txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox Txt_EndDate;
    protected global::System.Web.UI.WebControls.Button BtnQuery;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.WebControls.GridView HastnAcceptedInfo;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomPager;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
    protected global::System.Web.UI.WebControls.HiddenField IsHastnBack;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.GridView HastnAcceptedBackedInfo;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div9;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate1;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage1;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage1;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage1;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage1;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage1;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2;
}
