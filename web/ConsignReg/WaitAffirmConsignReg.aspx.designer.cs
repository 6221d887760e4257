public partial class ConsignReg_WaitAffirmConsignReg
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.GridView GViewInfo;
    protected global::System.Web.UI.WebControls.Button Btn_Accept;
    protected global::System.Web.UI.WebControls.Button Btn_Refuse;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender2;
    protected global::System.Web.UI.WebControls.Panel Panel3;
    protected global::System.Web.UI.WebControls.Panel Panel4;
    protected global::System.Web.UI.WebControls.GridView AffirmedConsignReg;
    protected global::AjaxControlToolkit.CollapsiblePanelExtender CollapsiblePanelExtender1;
}
