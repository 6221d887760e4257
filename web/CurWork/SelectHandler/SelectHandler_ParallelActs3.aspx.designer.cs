//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/SelectHandler/ParallelActs3.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_SelectHandler_ParallelActs3
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.CheckBox chkSendSMS;
    protected global::System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected global::System.Web.UI.WebControls.ImageButton ParallelSubmit;
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
