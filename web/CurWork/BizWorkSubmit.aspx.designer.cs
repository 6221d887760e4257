public partial class CurWork_BizWorkSubmit {
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// hlActivityName 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.HyperLink hlActivityName;
    
    /// <summary>
    /// labUser 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label labUser;
    
    /// <summary>
    /// txtLimitDate 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLimitDate;
    
    /// <summary>
    /// txtLimitHour 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLimitHour;
    
    /// <summary>
    /// lbLimitHour 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbLimitHour;
    
    /// <summary>
    /// txtLimitMinute 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox txtLimitMinute;
    
    /// <summary>
    /// lbLimitMinute 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label lbLimitMinute;
    
    /// <summary>
    /// cbSMC 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox cbSMC;
    
    /// <summary>
    /// btnSave 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button btnSave;
    
    /// <summary>
    /// TipInfo 控件。
    /// </summary>
    /// <remarks>
    /// 此字段为自动生成的字段。
    /// 如果要修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label TipInfo;
}
