/*
 * One chat line: the speaker's OID, when it was sent and its HTML text. CompareTo orders items by
 * send time, so sorting a list of them, such as DialogueLog.LogItems, puts them in chronological
 * order.
 */
using System;

namespace norviNia.InstanceMessage.Common
{
    /// <summary>
    /// 聊天记录条目
    /// </summary>
    [Serializable]
    public class DialogueLogItem : IComparable<DialogueLogItem>
    {
        /// <summary>
        /// 发言者的OID
        /// </summary>
        private long _userOID;

        /// <summary>
        /// 消息产生时间
        /// </summary>
        private DateTime _msgTime = DateTime.MinValue;

        /// <summary>
        /// 不包括字体信息的消息html文本
        /// </summary>
        private string _msgHtml = "";

        public DialogueLogItem()
        {
        }

        /// <summary>
        /// msgHtml is stored as passed; only the MsgHtml setter turns null into an empty string.
        /// </summary>
        public DialogueLogItem(long userOID, DateTime msgTime, string msgHtml)
        {
            _userOID = userOID;
            _msgTime = msgTime;
            _msgHtml = msgHtml;
        }

        #region 属性
        public DateTime MsgTime
        {
            get{ return _msgTime; }
            set{ _msgTime = value; }
        }

        public string MsgHtml
        {
            get{ return _msgHtml; }
            set{ _msgHtml = value == null ? "" : value; }
        }

        public long UserOID
        {
            get { return _userOID; }
            set { _userOID = value; }
        }
        #endregion
        #region IComparable<DialogueLogItem> 成员
        /// <summary>
        /// 时间靠前的小
        /// </summary>
        public int CompareTo(DialogueLogItem other)
        {
            // Items with the same time compare as equal; a null other throws
            // NullReferenceException when its time is read.
            return _msgTime.CompareTo(other._msgTime);
        }
        #endregion
    }
}
