namespace norviNia.Core.Meta
{
    /// <summary>
    /// 工作提交后的关联处理：提交给提交人自己的工作自动签收，返回说明（没有时为 null）
    /// </summary>
    public interface IBizRelationHandlerV3
    {
        /// <summary>
        /// Callers must treat a null result as no message; the interface sets no rule on quiet.
        /// </summary>
        string checkAndAutoAccept(long assignOID, bool quiet);
    }
}
