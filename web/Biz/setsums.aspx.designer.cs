#pragma warning disable 1591

/// <summary>
/// Biz_setsums 类。
/// </summary>
/// <remarks>
/// 自动生成的类。
/// </remarks>
public partial class Biz_setsums {
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
