//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/WorkFormReName.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class CurWork_WorkFormReName
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtFormName;
    protected global::System.Web.UI.WebControls.Label labMsg;
}
