public partial class DepAdmin_BusinessPlan_Catalog_addczxforms {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList ddlType;
    protected global::System.Web.UI.WebControls.DropDownList ddlFullyCustomized;
    protected global::System.Web.UI.WebControls.DropDownList ddlDefVisible;
    protected global::System.Web.UI.WebControls.DropDownList ddlPublic;
    protected global::System.Web.UI.WebControls.TextBox txtPage;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
