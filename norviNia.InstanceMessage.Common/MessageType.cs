/*
 * Numeric message categories that MsgTypeCommon turns into display text.
 */
namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    ///	消息类型
    /// </summary>
    public enum MessageType
    {
        Office = 0,
        Consigreg = 1,
        Hastn = 2,
        NoticeElecBulletin = 3,
        SysMsg = 4,
        Other = 99
    }
}
