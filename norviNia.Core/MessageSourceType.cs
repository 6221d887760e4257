namespace norviNia.Core
{
    /// <summary>
    /// 登记的邮件/消息的来源
    /// </summary>
    public enum MessageSourceType
    {
        /// <summary>个人信息（电子邮件地址验证）</summary>
        PERSONINFO
    }
}
