namespace norviNia.Core.Meta
{
    /// <summary>
    /// 业务的结果，值即 ENG_PROCESS.PROCRESULT（1 通过，0 不通过）
    /// </summary>
    public enum ProcessResult
    {
        NotPassed = 0,
        Passed = 1,

        // The names the pages use for the same results.
        Normal = Passed,
        Finished = Passed
    }
}
