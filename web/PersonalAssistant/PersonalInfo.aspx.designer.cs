public partial class PersonalAssistant_PersonalInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbBasicInfo;
    protected global::System.Web.UI.WebControls.TextBox txtId;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtOfficetel;
    protected global::System.Web.UI.WebControls.DropDownList drpSex;
    protected global::System.Web.UI.WebControls.TextBox txtEXTNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtBirthdate;
    protected global::System.Web.UI.WebControls.TextBox txtEMPHNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtMBSHORTNUMBER;
    protected global::System.Web.UI.WebControls.TextBox txtTecpost;
    protected global::System.Web.UI.WebControls.TextBox txtSmajor;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbMobileInfo;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
    protected global::System.Web.UI.WebControls.Button btnUpdateMoblie;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.Button btnUpdateEmail;
    protected global::System.Web.UI.WebControls.Label lbOffJobState;
    protected global::System.Web.UI.WebControls.Button btnUpdateJobState;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow tbConfirmMobile;
    protected global::System.Web.UI.WebControls.TextBox txtConfirmCode;
    protected global::System.Web.UI.WebControls.Button btnConfirmCode;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trEmailConfirm;
    protected global::System.Web.UI.WebControls.TextBox txtEmailConfirmCode;
    protected global::System.Web.UI.WebControls.Button btnConfirmEmail;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label TipPostInfo;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
}
