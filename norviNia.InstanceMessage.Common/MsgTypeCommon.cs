/*
 * Maps a message type number to its display text. SysMsg (4) has no case of its own, so it and any
 * unknown number fall to default and get the same text as Other.
 */
namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 获取短信类型文本具体实现
    /// </summary>
    public class MsgTypeCommon
    {
        /// <summary>
        /// 根据消息类型编号获取消息类型文本的方法。
        /// </summary>
        public static string GetMsgTypeString(int msgType)
        {
            switch (msgType)
            {
                case (int)MessageType.Office:
                    return "办公";

                case (int)MessageType.Consigreg:
                    return "委托";

                case (int)MessageType.Hastn:
                    return "督办";

                case (int)MessageType.NoticeElecBulletin:
                    return "通知公告";

                case (int)MessageType.Other:
                    return "其它";

                default:
                    return "其它";
            }
        }
    }
}
