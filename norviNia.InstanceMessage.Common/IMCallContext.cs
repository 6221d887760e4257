using System;
using System.Runtime.Remoting.Messaging;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 随远程方法调用携带的客户端上下文信息 
    /// 
    /// 在客户端:
    /// IMCallContext callcontext = new IMCallContext(token);
    /// CallContext.SetData(IMConst.IM_CALLCONTEXTKEY , callcontext);
    /// 
    /// 在服务器端
    /// IMCallContext callcontext = (IMCallContext)CallContext.GetData(IMConst.IM_CALLCONTEXTKEY );
    /// 
    /// </summary>
    [Serializable]
    public class IMCallContext : ILogicalThreadAffinative
    {
        /// <summary>
        /// ILogicalThreadAffinative makes CallContext send this object across remoting calls;
        /// without it the server would not receive the token.
        /// </summary>
        string _token;
        public IMCallContext(string token)
        {
            _token = token;
        }

        public string Token
        {
            get{ return _token; }
        }
    }
}
