//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/SelectHandler/SpecifiedPostSelectSingle.aspx, written from the compiled
// view web/ASP/curwork_selecthandler_specifiedpostselectsingle_aspx.cs), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_SelectHandler_SpecifiedPostSelectSingle
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.HyperLink hlActivityName;
    protected global::System.Web.UI.WebControls.TextBox txtLimitDate;
    protected global::System.Web.UI.WebControls.TextBox txtLimitHour;
    protected global::System.Web.UI.WebControls.Label lbLimitHour;
    protected global::System.Web.UI.WebControls.TextBox txtLimitMinute;
    protected global::System.Web.UI.WebControls.Label lbLimitMinute;
    protected global::System.Web.UI.WebControls.CheckBox cbSMC;
    protected global::System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected global::System.Web.UI.WebControls.Button btnSelOnJobUsers;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.WebControls.ImageButton btnSubmit;
    protected global::System.Web.UI.WebControls.ImageButton btnClose;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
