public partial class WorkWatch_WorkFlowMainDetial
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.HyperLink hlSubject;
    protected System.Web.UI.WebControls.HyperLink hlProcLmt;
    protected System.Web.UI.WebControls.HiddenField hidProcessOID;
    protected System.Web.UI.WebControls.HiddenField hidTitle;
    protected System.Web.UI.WebControls.GridView GvWorkFlowDetial;
}
