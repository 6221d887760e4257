namespace norviNia.Web.DataEntity.CurWork
{
    /// <summary>
    /// 工作项的来源（ENG_ASSIGNLOG 的一行）：工作项 AssignOID 由工作项 FromAssignOID 提交、退回或分发而来
    /// </summary>
    public class AssignLog
    {
        public long AssignOID { get; set; }
        public long FromAssignOID { get; set; }
    }
}
