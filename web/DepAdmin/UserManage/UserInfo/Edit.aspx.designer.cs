public partial class UserManage_UserInfo_Edit
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.Button btnReturn;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtId;
    protected global::System.Web.UI.WebControls.TextBox txtOfficetel;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList drpIslocked;
    protected global::System.Web.UI.WebControls.DropDownList drpSex;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
    protected global::System.Web.UI.WebControls.Label lblMobile;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor link1;
    protected global::System.Web.UI.WebControls.TextBox selTxtParentoid;
    protected global::System.Web.UI.WebControls.HiddenField selTxtParentoidValue;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.Label lbEmail;
    protected global::System.Web.UI.WebControls.Label lbOffJobState;
    protected global::System.Web.UI.WebControls.TextBox txtEXTNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtEMPHNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtMBSHORTNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.WebControls.Button btnClearPwd;
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
