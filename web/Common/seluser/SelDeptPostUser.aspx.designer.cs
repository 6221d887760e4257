public partial class Common_seluser_seldeptpostuser
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Button btnClearSel;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
