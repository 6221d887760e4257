public partial class BasicPost_BasicPostEdit
{
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList drpLevelNo;
    protected global::System.Web.UI.WebControls.CheckBox chkIsParty;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
