public partial class BusinessPlan_Content_Left
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.DropDownList DrpBizType;
    protected global::System.Web.UI.WebControls.TextBox txtFindValue;
    protected global::System.Web.UI.WebControls.ImageButton btnFind;
    protected global::System.Web.UI.WebControls.TreeView CtrlTree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
