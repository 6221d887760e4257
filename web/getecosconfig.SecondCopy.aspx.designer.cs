public partial class getecosconfig
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
