//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/BizWorkSubmit3.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_BizWorkSubmit3
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.HyperLink hlActivityName;
    protected global::System.Web.UI.WebControls.HyperLink lnkUsers;
    protected global::System.Web.UI.WebControls.HiddenField hdselectedusers;
    protected global::System.Web.UI.WebControls.TextBox txtLimitDate;
    protected global::System.Web.UI.WebControls.TextBox txtLimitHour;
    protected global::System.Web.UI.WebControls.Label lbLimitHour;
    protected global::System.Web.UI.WebControls.TextBox txtLimitMinute;
    protected global::System.Web.UI.WebControls.Label lbLimitMinute;
    protected global::System.Web.UI.WebControls.CheckBox cbSMC;
    protected global::System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
