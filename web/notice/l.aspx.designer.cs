#pragma warning disable 1591

public partial class notice_l {
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
