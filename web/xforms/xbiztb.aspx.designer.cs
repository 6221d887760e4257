//------------------------------------------------------------------------------
// Controls of the page's markup (web/xforms/xbiztb.aspx, written from the compiled view's control tree), declared for the
// page compiled into bin/.
//------------------------------------------------------------------------------
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class xforms_xbiztb
{
    protected HtmlForm form1;
    protected HiddenField hdCardPKFilter;
    protected LinkButton lnkbtnExport;
    protected DropDownList ddlProcFlag;
    protected HtmlTable tbCard;
    protected TextBox txtPageSize;
    protected Label lbPageTip;
    protected ImageButton imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage;
    protected TextBox txtGoToPage;
}
