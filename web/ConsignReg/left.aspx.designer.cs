public partial class WorkWatch_left
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.HiddenField VFlage;
    protected global::System.Web.UI.WebControls.HiddenField hidSetClick;
    protected global::System.Web.UI.HtmlControls.HtmlForm form2;
}
