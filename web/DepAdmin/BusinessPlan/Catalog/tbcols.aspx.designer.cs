public partial class DepAdmin_BusinessPlan_Catalog_tbcols
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnAddCalc;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnReset;
}
