/// <summary>
/// common_adddicitem 的类。
/// </summary>
/// <remarks>
/// 自动生成的类。
/// </remarks>
public partial class common_adddicitem {
    protected global::System.Web.UI.WebControls.TextBox txtDicItem;
    protected global::System.Web.UI.WebControls.DropDownList ddlPDicItem;
    protected global::System.Web.UI.WebControls.Button btnOK;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
