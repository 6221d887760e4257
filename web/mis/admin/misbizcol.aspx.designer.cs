public partial class mis_admin_misbizcol
{
    protected global::System.Web.UI.WebControls.DropDownList ddlMisCol;
    protected global::System.Web.UI.WebControls.DropDownList ddlBizCol;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
