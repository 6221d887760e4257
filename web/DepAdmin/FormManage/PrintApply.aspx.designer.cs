#pragma warning disable 1591

public partial class FormManage_PrintApply {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.WebControls.Label lblNavigate;

    protected global::System.Web.UI.WebControls.TextBox txtPrintentityoid;

    protected global::System.Web.UI.WebControls.TextBox selTxtRequestuseroid;

    protected global::System.Web.UI.WebControls.Button btnRefreshPost;

    protected global::System.Web.UI.WebControls.HiddenField selTxtRequestuseroidValue;

    protected global::System.Web.UI.WebControls.DropDownList drpPost;

    protected global::System.Web.UI.WebControls.TextBox txtRequestreason;

    protected global::System.Web.UI.WebControls.TextBox txtMemo;

    protected global::System.Web.UI.WebControls.Button btnAdd;

    protected global::System.Web.UI.WebControls.Button btnReturn;

    protected global::System.Web.UI.WebControls.Label TipInfo;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
