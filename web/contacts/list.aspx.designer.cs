public partial class contacts_list
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList ddlLXRBM;
    protected global::System.Web.UI.WebControls.TextBox txtLXRXM;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Label lbPageTip;
    protected global::System.Web.UI.WebControls.TextBox txtPageSize;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected global::System.Web.UI.WebControls.TextBox txtGoToPage;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
}
