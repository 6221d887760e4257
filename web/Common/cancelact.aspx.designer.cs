public partial class common_cancelact
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lbActName;
    protected System.Web.UI.WebControls.RadioButtonList rdlistUsers;
    protected System.Web.UI.WebControls.Label lbOR;
    protected System.Web.UI.WebControls.TextBox txtReason;
    protected System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected System.Web.UI.WebControls.Button btnCancelAct;
    protected System.Web.UI.WebControls.Button btnCancelAssign;
}
