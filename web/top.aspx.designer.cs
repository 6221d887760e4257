public partial class Top
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.HiddenField hidTimerInterval;
    protected System.Web.UI.WebControls.Label Tips;
    protected System.Web.UI.HtmlControls.HtmlAnchor hrefFrame;
    protected System.Web.UI.HtmlControls.HtmlAnchor hrefConsignReg;
    protected System.Web.UI.HtmlControls.HtmlAnchor hrefMon;
    protected System.Web.UI.HtmlControls.HtmlAnchor hrefTotal;
    protected System.Web.UI.HtmlControls.HtmlAnchor hrefArc;
    protected System.Web.UI.HtmlControls.HtmlAnchor hrefBizData;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
