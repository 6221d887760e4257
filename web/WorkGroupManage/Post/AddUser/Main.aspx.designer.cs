public partial class WorkGroupManage_Post_AddUser_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm PostList;
    protected global::System.Web.UI.WebControls.Button btnShowAll;
    protected global::System.Web.UI.WebControls.CheckBoxList chkUsers;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancle;
}
