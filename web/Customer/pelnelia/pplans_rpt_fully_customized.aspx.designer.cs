// Controls of the page's markup (web/Customer/pelnelia/pplans_rpt_fully_customized.aspx) that its code uses.
public partial class Customer_pelnelia_pplans_rpt_fully_customized
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList ddlMonths;
}
