public partial class Common_seluser_selusers
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.HiddenField hdSelectedUsers;
    protected global::System.Web.UI.WebControls.GridView gvCtrl;
    protected global::System.Web.UI.WebControls.Label lbSelUser;
}
