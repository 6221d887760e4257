// Controls of the page's markup (web/Customer/pelnelia/pplanedit.aspx) that its code uses.
public partial class Customer_pelnelia_pplanedit
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.TextBox txtWPMC;
    protected global::System.Web.UI.WebControls.TextBox txtGGXH;
    protected global::System.Web.UI.WebControls.TextBox txtJSDW;
    protected global::System.Web.UI.WebControls.TextBox txtCGSL;
    protected global::System.Web.UI.WebControls.TextBox txtCKDJ;
    protected global::System.Web.UI.WebControls.TextBox txtWPBZ;
}
