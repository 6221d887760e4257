public partial class SelectOptions_SelectHistroyDepPostUser_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.Label lblDep;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid;
    protected global::System.Web.UI.WebControls.CheckBoxList chkUser;
    protected global::System.Web.UI.WebControls.GridView CtrlGrid2;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancle;
}
