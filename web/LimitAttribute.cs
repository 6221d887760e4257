using System.Web;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utility;

/// <summary>
/// 授权属性设置类
/// </summary>
public class LimitAttribute
{
	public LimitAttribute()
	{
	}
    /// <summary>
    /// 遮蔽方法执行标识
    /// API接口类只允许重载 同名单参隐式公开方法(向下兼容)
    /// 该方法的使用说明详见技术文档的API规则说明 （AOP-MVC模式）
    /// </summary>
    public class RestrainAttribute
    {
        public bool privated { get; set; }
    }
}
