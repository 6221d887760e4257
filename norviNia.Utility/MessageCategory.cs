namespace norviNia.Utility
{
    /// <summary>
    /// 消息的类别，记为消息的来源（IMS_MESSAGE.IMSOURCE）
    /// </summary>
    public enum MessageCategory
    {
        /// <summary>用户之间的对话消息：发出后不能取回，“已发消息”按此列出</summary>
        不可取回消息 = 81
    }
}
