public partial class Common_UnLock
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblLockWork;
    protected global::System.Web.UI.WebControls.Label lblAttach;
    protected global::System.Web.UI.WebControls.Button btnUnLock;
}
