public partial class SelectOptions_SelectSingleDep
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.ListBox LBox_Selected;
    protected global::System.Web.UI.WebControls.Label Lab_Tip;
    protected global::System.Web.UI.WebControls.Button Btn_Cancle;
    protected global::System.Web.UI.WebControls.Button Btn_Submit;
}
