public partial class common_lmtdt
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lbSubject;
    protected System.Web.UI.WebControls.Label lbActName;
    protected System.Web.UI.WebControls.Label lbPerformers;
    protected System.Web.UI.WebControls.Label lbOldDT;
    protected System.Web.UI.WebControls.TextBox txtLimitDate;
    protected System.Web.UI.WebControls.TextBox txtLimitHour;
    protected System.Web.UI.WebControls.Label lbLimitHour;
    protected System.Web.UI.WebControls.TextBox txtLimitMinute;
    protected System.Web.UI.WebControls.Label lbLimitMinute;
    protected System.Web.UI.WebControls.CheckBox chkSendIM;
    protected System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected System.Web.UI.WebControls.Button btnOK;
    protected System.Web.UI.WebControls.Label lbError;
}
