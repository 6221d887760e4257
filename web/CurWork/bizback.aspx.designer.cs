public partial class CurWork_bizback
{
    protected System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
