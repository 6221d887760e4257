/// <summary>
/// common_dicitems 的类。
/// </summary>
/// <remarks>
/// 自动生成的类。
/// </remarks>
public partial class common_dicitems {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.WebControls.DropDownList ddlDicNames;
    protected global::System.Web.UI.WebControls.Button btnAddDic;
    protected global::System.Web.UI.WebControls.Button btnDelDic;
    protected global::System.Web.UI.WebControls.Button btnAddDicItem;
}
