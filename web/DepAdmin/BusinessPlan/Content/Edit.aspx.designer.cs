public partial class BusinessPlan_Content_Edit
{
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.TextBox txtCatalog;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCatalog;
    protected global::System.Web.UI.WebControls.DropDownList drpVersion;
    protected global::System.Web.UI.WebControls.RadioButtonList rabState;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.WebControls.Button btnReturn;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
