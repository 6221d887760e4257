namespace norviNia.Core.Meta
{
    /// <summary>
    /// 业务的保密级别，值即 ENG_PROCESS.SECRECYLEVEL（0 不保密）
    /// </summary>
    public enum BusinessSecrecyLevel
    {
        // The name the pages use for the level, declared first: it is the name the level is written as, which the
        // attachment pages compare with "Normal".
        Normal = 0,
        NONE = Normal
    }
}
