public partial class ConsignReg_ConsignRegWorkQuery
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioList_Flag;
    protected global::System.Web.UI.WebControls.DropDownList DropListConsignPost;
    protected global::System.Web.UI.WebControls.DropDownList DropListRecplaceUser;
    protected global::System.Web.UI.WebControls.TextBox Txt_Title;
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    protected global::System.Web.UI.WebControls.TextBox Txt_StartDate;
    protected global::System.Web.UI.WebControls.TextBox Txt_EndDate;
    protected global::System.Web.UI.WebControls.Button BtnQueryConsign;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::System.Web.UI.WebControls.GridView ConsignWorlQuery;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomPager;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2;
    protected global::System.Web.UI.WebControls.HiddenField txtReason;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
