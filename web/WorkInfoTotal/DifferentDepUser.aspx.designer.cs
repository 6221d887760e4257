public partial class WorkInfoTotal_DifferentDepUser
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button btnHid;
    protected global::System.Web.UI.WebControls.HiddenField hidSelectUser;
    protected global::System.Web.UI.WebControls.Button btnSelectUser;
    protected global::System.Web.UI.WebControls.Button lkUserContrast;
    protected global::System.Web.UI.WebControls.Button btnReturn;
    protected global::System.Web.UI.HtmlControls.HtmlTable tbTitle;
    protected global::System.Web.UI.WebControls.LinkButton lkTotalUser;
    protected global::System.Web.UI.WebControls.GridView CtrlGridUser;
}
