//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/delayReason.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_delayReason
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtdelay;
}
