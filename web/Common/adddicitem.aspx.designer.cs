public partial class Common_adddicitem
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtDicItem;
    protected global::System.Web.UI.WebControls.DropDownList ddlPDicItem;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
