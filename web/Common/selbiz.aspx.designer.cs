//------------------------------------------------------------------------------
// Controls of the page's markup (web/Common/selbiz.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class Common_selbiz
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TreeView theTree;
}
