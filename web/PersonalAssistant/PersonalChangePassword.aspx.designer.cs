public partial class PersonalAssistant_PersonalChangePassword
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.TextBox txtPrePwd;
    protected global::System.Web.UI.WebControls.TextBox txtPwd;
    protected global::System.Web.UI.WebControls.TextBox txtRePwd;
    protected global::System.Web.UI.WebControls.Button btnConfirm;
}
