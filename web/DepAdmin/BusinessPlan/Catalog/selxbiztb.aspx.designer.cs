public partial class DepAdmin_BusinessPlan_Catalog_selxbiztb
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
