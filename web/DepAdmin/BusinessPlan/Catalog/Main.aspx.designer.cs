public partial class BusinessPlan_Catalog_Main
{
    protected global::System.Web.UI.WebControls.Button btnAddSub;
    protected global::System.Web.UI.WebControls.Button btnAddThis;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Button btnViewForms;
    protected global::System.Web.UI.WebControls.Button btnViewTables;
    protected global::System.Web.UI.WebControls.Button btnViewCZXForms;
    protected global::System.Web.UI.WebControls.Button btnBizRptRight;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtDatumCatalog;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDatumCatalog;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurCatalog;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
