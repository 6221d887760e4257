public partial class DepAdmin_BusinessPlan_Catalog_addtemp
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriodType;
    protected global::System.Web.UI.WebControls.TextBox txtRECCOUNTDESC;
    protected global::System.Web.UI.WebControls.TextBox txtGROUPCOLS;
    protected global::System.Web.UI.WebControls.TextBox txtGROUPCOLSDesc;
    protected global::System.Web.UI.WebControls.TextBox txtSUMCOLS;
    protected global::System.Web.UI.WebControls.TextBox txtSUMCOLSDesc;
    protected global::System.Web.UI.WebControls.TextBox txtAVGCOLS;
    protected global::System.Web.UI.WebControls.TextBox txtAVGCOLSDesc;
    protected global::System.Web.UI.WebControls.DropDownList ddlCTPROCTIMES;
    protected global::System.Web.UI.WebControls.DropDownList ddlSHOWTOTALS;
    protected global::System.Web.UI.WebControls.DropDownList ddlAXISYCOL;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
