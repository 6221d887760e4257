public partial class ChgPass
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
