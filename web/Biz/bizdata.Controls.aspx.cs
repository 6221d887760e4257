/*
 * Declares the search button and form control of the business data page for its partial class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Biz_bizdata : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected Button btnSearch;
    protected HtmlForm form1;
}
