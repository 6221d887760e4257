public partial class DepAdmin_FixWFManage_Edit
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtAltName;
    protected global::System.Web.UI.WebControls.DropDownList drpVersion;
    protected global::System.Web.UI.WebControls.RadioButtonList rabState;
    protected global::System.Web.UI.WebControls.Label lbImpLevel;
    protected global::System.Web.UI.WebControls.DropDownList ddlImpLevel;
    protected global::System.Web.UI.WebControls.TextBox txtOrderID;
    protected global::System.Web.UI.WebControls.TextBox txtRunProcDesc;
    protected global::System.Web.UI.WebControls.TextBox txtFinProcDesc;
    protected global::System.Web.UI.WebControls.CheckBox chkUseSimplifiedUI;
    protected global::System.Web.UI.WebControls.CheckBox chkIsCustomizedBiz;
    protected global::System.Web.UI.WebControls.TextBox txtBizTbAndCol;
    protected global::System.Web.UI.WebControls.TextBox txtRunFlags;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.WebControls.Button btnReturn;
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
