public partial class DepAdmin_BusinessPlan_Catalog_xrptusers {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnAdd;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClear;
}
