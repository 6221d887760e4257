public partial class CurWork_TraceEntryList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.HyperLink hlSubject;
    protected global::System.Web.UI.WebControls.Label lbProcLmt;
    protected global::System.Web.UI.WebControls.GridView gvWorkList;
}
