public partial class DepAdmin_BusinessPlan_Catalog_czxforms
{
    protected global::System.Web.UI.WebControls.Button btnAdd;

    protected global::System.Web.UI.WebControls.Button btnReturn;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
