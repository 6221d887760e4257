public partial class UserManage_UserInfo_Add
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.Label lblNavigate;
    protected global::System.Web.UI.WebControls.Button btnReturn;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtId;
    protected global::System.Web.UI.WebControls.TextBox txtPwd;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtOfficetel;
    protected global::System.Web.UI.WebControls.DropDownList drpSex;
    protected global::System.Web.UI.WebControls.TextBox txtEXTNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtEMPHNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtMBSHORTNUMBER;
    protected global::System.Web.UI.WebControls.DropDownList drpIslocked;
    protected global::System.Web.UI.WebControls.DropDownList drpDepartmentoid;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
