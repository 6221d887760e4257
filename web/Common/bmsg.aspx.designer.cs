public partial class Common_bmsg
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lbTip;
    protected global::System.Web.UI.WebControls.TextBox txtMsg;
    protected global::System.Web.UI.WebControls.TextBox txtExpireDate;
    protected global::System.Web.UI.WebControls.TextBox txtExpireTime;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
