namespace norviNia.Core.Meta.Objects
{
    public partial class WorkItem
    {
        /// <summary>业务的性质（ENG_PROCESS.BUSINESSCHARACTER）</summary>
        public norviNia.Web.Business.CurWork.BusinessCharacter BizCharacter { get; set; }
        /// <summary>自由流程业务的正文（ENG_PROCESS.WORKCONTENT）</summary>
        public string TextContent { get; set; }
        /// <summary>上游业务，不是下游流程时为 0</summary>
        public long ParentProcessOID { get; set; }
    }
}
