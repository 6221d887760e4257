public partial class Common_seluser_deptpostusers
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.TextBox txtSearchUser;
    protected global::System.Web.UI.WebControls.ImageButton imgbtnSearchUser;
    protected global::System.Web.UI.WebControls.Button btnSelOnJobUsers;
    protected global::System.Web.UI.WebControls.GridView gvCtrl;
}
