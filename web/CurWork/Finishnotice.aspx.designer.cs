//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/FinishNotice.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_FinishNotice
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.RadioButtonList rblUser;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
