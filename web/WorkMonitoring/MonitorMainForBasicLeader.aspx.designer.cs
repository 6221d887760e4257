public partial class WorkMonitoring_MonitorMainForBasicLeader
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.HiddenField hidDepId;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CountInfo;
    protected global::System.Web.UI.WebControls.Label lblSubDep;
    protected global::System.Web.UI.WebControls.Label lblSubGroup;
    protected global::System.Web.UI.WebControls.Label lblSubPost;
    protected global::System.Web.UI.WebControls.HyperLink hylblAllrunning;
    protected global::System.Web.UI.WebControls.HyperLink hylblWait;
    protected global::System.Web.UI.WebControls.HyperLink hylblWaitDelay;
    protected global::System.Web.UI.WebControls.HyperLink hylblDoing;
    protected global::System.Web.UI.WebControls.HyperLink hylblDoingDelay;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.LinkButton lkWaiting;
    protected global::System.Web.UI.WebControls.LinkButton lkDoing;
    protected global::System.Web.UI.WebControls.LinkButton lkTotal;
    protected global::System.Web.UI.WebControls.GridView CtrlGridUser;
}
