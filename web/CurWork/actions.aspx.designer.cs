//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/actions.aspx, written from the compiled view
// web/ASP/curwork_actions_aspx.cs), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_actions
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnEval;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnAccept;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnReject;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnReAssign;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnBack;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnSubmit;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnFinish;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnTackBack;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnGoHome;
    protected global::System.Web.UI.WebControls.HyperLink lnkTips;
}
