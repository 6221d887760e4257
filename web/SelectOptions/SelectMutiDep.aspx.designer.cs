public partial class SelectOptions_SelectMutiDep
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.ListBox LBox_Selected;
    protected global::System.Web.UI.WebControls.Label Lab_Tip;
    protected global::System.Web.UI.WebControls.Button BtnCancleSession;
}
