public partial class DepAdmin_BusinessPlan_Catalog_colsource
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbCurCol;
    protected global::System.Web.UI.WebControls.DropDownList ddlSource;
    protected global::System.Web.UI.WebControls.DropDownList ddlCol;
    protected global::System.Web.UI.WebControls.TextBox txtColSourceItems;
    protected global::System.Web.UI.WebControls.DropDownList ddlColFilter;
    protected global::System.Web.UI.WebControls.TextBox txtColFilterValue;
    protected global::System.Web.UI.WebControls.CheckBox chkColFilterRecursively;
    protected global::System.Web.UI.WebControls.Label lbTipDept;
    protected global::System.Web.UI.WebControls.Label lbTipFmt;
    protected global::System.Web.UI.WebControls.CheckBox chkSelValOnly;
    protected global::System.Web.UI.WebControls.CheckBox chkLNKOTHSAMEREFCOLS;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
