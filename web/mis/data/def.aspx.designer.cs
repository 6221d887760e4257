public partial class mis_data_def
{
    protected global::System.Web.UI.WebControls.TreeView theTree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
