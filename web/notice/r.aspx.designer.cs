#pragma warning disable 1591

public partial class notice_r {
    protected System.Web.UI.WebControls.Label lbTitle;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
