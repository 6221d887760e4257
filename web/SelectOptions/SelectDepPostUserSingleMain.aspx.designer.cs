public partial class SelectOptions_SelectDepPostUserSingleMain
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblDep;
    protected global::System.Web.UI.WebControls.TextBox txtUserNameCn;
    protected global::System.Web.UI.WebControls.ImageButton btnByUser;
    protected global::System.Web.UI.WebControls.Button btnBypost;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.WebControls.GridView CtrlGridUser;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancle;
}
