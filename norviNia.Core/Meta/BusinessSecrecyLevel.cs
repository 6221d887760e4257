namespace norviNia.Core.Meta
{
    /// <summary>
    /// 业务的保密级别，值即 ENG_PROCESS.SECRECYLEVEL（0 不保密）
    /// </summary>
    public enum BusinessSecrecyLevel
    {
        NONE = 0,

        // The name the pages use for the same level.
        Normal = NONE
    }
}
