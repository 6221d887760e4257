public partial class CurWork_modwkimp {
    
    /// <summary>
    /// ddlWorkImportance 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段定义。
    /// 如果要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList ddlWorkImportance;
    
    /// <summary>
    /// btnOK 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段定义。
    /// 如果要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnOK;
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段定义。
    /// 如果要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
