/// <summary>
/// scheming_view 的页面。
/// </summary>
/// <remarks>
/// 自动生成的字段定义。修改此字段定义
/// 并将其移至代码隐藏文件，请更改其
/// 访问修饰符。
/// </remarks>
public partial class scheming_view {

    /// <summary>
    /// form1 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
