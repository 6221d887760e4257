using System;

namespace norviNia.Core.Meta.Objects
{
    public partial class TraceEntry
    {
        /// <summary>
        /// Created here with no setter, so OtherPerformers is never null.
        /// </summary>
        private PerformerList _otherPerformers = new PerformerList();

        public long ActivityOID { get; set; }
        public norviNia.Core.Meta.ActivityType ActivityType { get; set; }
        /// <summary>拒签的原因</summary>
        public string RejectReason { get; set; }
        public string DelayReason { get; set; }
        /// <summary>工作项因同环节别人的办理而随之结束</summary>
        public bool IsActionPassive { get; set; }
        /// <summary>同一环节的其他处理人</summary>
        public PerformerList OtherPerformers
        {
            get { return _otherPerformers; }
        }
        /// <summary>代处理人办理的人（没有时为 0）</summary>
        public long AnotherOperatorOID { get; set; }
        /// <summary>代理办理时的委托人及其岗位（没有时为 0）</summary>
        public long ConsignerOID { get; set; }
        public long ConsignerPostOID { get; set; }
        /// <summary>管理员改派前的处理人（没有时为 0）</summary>
        public long FormerUserOID { get; set; }
        /// <summary>取消了所在环节的人（ENG_ACTIVITY.CANCELUSEROID），没有时为 0</summary>
        public long CancelUserOID { get; set; }
        /// <summary>因其办理而取消了所在环节的工作项及其动作（引擎由用户取消环节，不记工作项，为 0 及 null）</summary>
        public long CancelAssignOID { get; set; }
        /// <summary>
        /// Nullable so that the no-work-item case (null) stays distinct from AssignmentState.无,
        /// which is the real value 0.
        /// </summary>
        public norviNia.Core.Meta.AssignmentState? CancelAssignAction { get; set; }
    }
}
