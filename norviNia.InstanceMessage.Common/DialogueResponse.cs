/*
 * Report the dialogue server returns for a client action: tip text, error text and the server's
 * clock. Both string setters turn null into an empty string.
 */
using System;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 对话服务器对客户端对话动作的一个响应报告。
    /// </summary>
    [Serializable]			
    public class DialogueResponse
    {
        private string _tipString="";
        /// <summary>
        /// 一般的提示性信息。
        /// </summary>
        public string TipString
        {
            get { return _tipString; }
            set { _tipString = (value == null ? "" : value); }
        }

        private string _errorString="";
        /// <summary>
        /// 错误信息。
        /// </summary>
        public string ErrorString
        {
            get { return _errorString; }
            set { _errorString = (value == null ? "" : value); }
        }

        /// <summary>
        /// Takes the local time of the process that creates the object, unless the property is
        /// assigned later.
        /// </summary>
        private DateTime _remoteCurrentTime = DateTime.Now;
        /// <summary>
        /// 对话服务器当前时间。
        /// </summary>
        public DateTime RemoteCurrentTime
        {
            get { return _remoteCurrentTime; }
            set { _remoteCurrentTime = value; }
        }
    }
}
