public partial class OnlineUser_MainPage
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomPager;
    protected global::System.Web.UI.WebControls.Label lblPageNavigate;
    protected global::System.Web.UI.WebControls.ImageButton btnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton btnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton btnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton btnLastPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton btnGotoPage;
}
