public partial class Biz_xbizdata {
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnFilters;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnSort;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnExport;
    protected global::System.Web.UI.WebControls.Label lbPageTip;
    protected global::System.Web.UI.WebControls.TextBox txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
}
