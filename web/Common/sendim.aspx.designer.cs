public partial class common_sendim
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbUser;
    protected global::System.Web.UI.WebControls.Image imgECOS;
    protected global::System.Web.UI.WebControls.Label lbTip;
    protected global::System.Web.UI.WebControls.TextBox txtMsg;
    protected global::System.Web.UI.WebControls.Button btnSend;
    protected global::System.Web.UI.WebControls.Button btnClose;
}
