//------------------------------------------------------------------------------
// Controls of the page's markup (web/common/selallrefcolsval.aspx), declared for the page compiled into bin/.
//------------------------------------------------------------------------------

public partial class common_selallrefcolsval
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button btnShowAll;
    protected global::System.Web.UI.WebControls.Label lbPageTip;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected global::System.Web.UI.WebControls.TextBox txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
}
