//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/SelectHandler/SelectUserByDept.aspx, written from the compiled view
// web/ASP/curwork_selecthandler_selectuserbydept_aspx.cs), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_SelectHandler_SelectUserByDept
{
    protected global::System.Web.UI.WebControls.HyperLink hlActivityName;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdDept;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.HiddenField txtOID;
    protected global::System.Web.UI.WebControls.HiddenField txtOIDName;
    protected global::System.Web.UI.WebControls.TextBox txtLimitDate;
    protected global::System.Web.UI.WebControls.TextBox txtLimitHour;
    protected global::System.Web.UI.WebControls.Label lbLimitHour;
    protected global::System.Web.UI.WebControls.TextBox txtLimitMinute;
    protected global::System.Web.UI.WebControls.Label lbLimitMinute;
    protected global::System.Web.UI.WebControls.CheckBox cbSMC;
    protected global::System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
