public partial class pubcat_main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.TextBox txtAttachName;
    protected global::System.Web.UI.WebControls.Button btnSearch;
}
