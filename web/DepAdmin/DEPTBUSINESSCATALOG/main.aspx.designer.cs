public partial class DepAdmin_DEPTBUSINESSCATALOG_main
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button btnAddSub;
    protected global::System.Web.UI.WebControls.Button btnAddThis;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Button btnModifyOrder;
    protected global::System.Web.UI.WebControls.Button btnViewBiz;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor link1;
    protected global::System.Web.UI.WebControls.TextBox txtDatumCatalog;
    protected global::System.Web.UI.WebControls.HiddenField hidDatumCatalog;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
