/// <summary>
/// custbizdata_datalst 的控件声明
/// </summary>
public partial class custbizdata_datalst {
    protected global::System.Web.UI.WebControls.Label lbPageTip;
    protected global::System.Web.UI.WebControls.TextBox txtPageSize;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected global::System.Web.UI.WebControls.TextBox txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
