/// <summary>
///DepAdmin_BusinessPlan_Catalog_tbusers 的相关类。
/// 自动生成的类。
///</summary>
/// <remarks>
///由 Web 窗体设计器自动生成。
///</remarks>
public partial class DepAdmin_BusinessPlan_Catalog_tbusers {
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// lnkbtnAdd 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnAdd;
    
    /// <summary>
    /// lnkbtnClear 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.LinkButton lnkbtnClear;
}
