public partial class SelectOptions_SelectDepPostUserLeft
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlTable tableIsup;
    protected global::System.Web.UI.WebControls.LinkButton lkAll;
    protected global::System.Web.UI.WebControls.LinkButton lklevel2;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
}
