using System;

namespace norviNia.Web.DataEntity.PersonalAssistant
{
    /// <summary>
    /// 系统消息管理
    /// </summary>
    [Serializable]
    internal class MessageData
    {
    }
}
