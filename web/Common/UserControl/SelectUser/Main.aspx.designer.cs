public partial class UserControl_SelectUser_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm PostList;
    protected global::System.Web.UI.WebControls.Button btnShowAll;
    protected global::System.Web.UI.WebControls.RadioButtonList rbl;
    protected global::System.Web.UI.WebControls.Label TipInfo;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancle;
}
