//------------------------------------------------------------------------------
// Controls of the page's markup (web/Common/seldeptcat.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class Common_seldeptcat
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TreeView theTree;
}
