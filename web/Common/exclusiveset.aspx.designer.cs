public partial class Common_exclusiveset
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.RadioButtonList rdlistSettings;
    protected global::System.Web.UI.WebControls.TextBox txtIP;
    protected global::System.Web.UI.WebControls.Button btnLocalIP;
    protected global::System.Web.UI.WebControls.Button btnSave;
}
