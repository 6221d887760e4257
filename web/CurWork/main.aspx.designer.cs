//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/main.aspx, written from the compiled view
// web/ASP/curwork_main_aspx.cs), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_main
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.HyperLink lnkModInfos;
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    protected global::System.Web.UI.WebControls.HyperLink lnkProcTree;
    protected global::System.Web.UI.WebControls.Label lbFlowName;
    protected global::System.Web.UI.WebControls.Label lbImpLevelL;
    protected global::System.Web.UI.WebControls.Label lbImpLevel;
    protected global::System.Web.UI.WebControls.DropDownList ddlImpLevel;
    protected global::System.Web.UI.WebControls.Label lbImpLevelR;
    protected global::System.Web.UI.WebControls.DropDownList ddlArchiveCatalog;
    protected global::System.Web.UI.WebControls.Label lbArchiveCatalog;
    protected global::System.Web.UI.WebControls.DropDownList ddlDeptBizCatalog;
    protected global::System.Web.UI.WebControls.Label lbDeptBizCatalog;
    protected global::System.Web.UI.WebControls.HyperLink lnkActName;
    protected global::System.Web.UI.WebControls.HyperLink lnkActLimitDate;
    protected global::System.Web.UI.WebControls.HyperLink lnkDelayReason;
    protected global::System.Web.UI.WebControls.HiddenField hdHasDelayReason;
    protected global::System.Web.UI.WebControls.Label lbStartUser;
    protected global::System.Web.UI.WebControls.Label lbStartTime;
    protected global::System.Web.UI.WebControls.HyperLink lnkFromPerformers;
    protected global::System.Web.UI.WebControls.HiddenField hdFromPerformers;
    protected global::System.Web.UI.WebControls.Label lbEnterTime;
    protected global::System.Web.UI.WebControls.Label lbPerformer;
    protected global::System.Web.UI.WebControls.HyperLink lnkPerformerOpinion;
    protected global::System.Web.UI.WebControls.HiddenField hdHasOpinion;
    protected global::System.Web.UI.WebControls.HyperLink lnkToPerformers;
    protected global::System.Web.UI.WebControls.HiddenField hdToPerformers;
    protected global::System.Web.UI.WebControls.Label lbLeaveTime;
    protected global::System.Web.UI.WebControls.Label lbEndUser;
    protected global::System.Web.UI.WebControls.Label lbEndTime;
}
