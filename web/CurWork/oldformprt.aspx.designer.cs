/// <summary>
///CurWork_oldformprt 的类。
///</summary>
/// <remarks>
/// 此类为CurWork_oldformprt的一个部分类。
///</remarks>
public partial class CurWork_oldformprt : System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    ///生成控件ecooffrm。
    ///</summary>
    /// <remarks>
    ///自动生成的字段定义。修改它以移动字段
    ///从文件顶部文件到相关的设计器类。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ecooffrm;
    
    /// <summary>
    ///生成控件form1。
    ///</summary>
    /// <remarks>
    ///自动生成的字段定义。修改它以移动字段
    ///从文件顶部文件到相关的设计器类。
    ///</remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    ///获取当前网页的<see cref="T:ASP.global_asax"/> 应用程序实例。
    ///</summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    ///获取当前网页的<see cref="T:System.Web.Profile.DefaultProfile"/> 配置文件。
    ///</summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
}
