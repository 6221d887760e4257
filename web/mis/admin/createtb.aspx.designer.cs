public partial class mis_admin_createtb
{
    protected global::System.Web.UI.WebControls.TextBox txtBizName;
    protected global::System.Web.UI.WebControls.TextBox txtBizCNName;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnSave;
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClose;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
