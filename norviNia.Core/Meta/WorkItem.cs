using System;
using System.Collections.Generic;

namespace norviNia.Core.Meta
{
    /// <summary>
    /// 工作项（ENG_ASSIGNMENT）状态，值即 ENG_ASSIGNMENT.STATE（20 为已删除）
    /// </summary>
    public enum AssignmentState
    {
        // The names the form, attachment and opinion pages use: a work item in hand (accepted) or a draft, the two
        // states in which it may be changed, and one a work item is opened in.
        Current = 签收未办,
        /// <summary>
        /// Every name outside the numbered block is an alias: it has the same number as its target
        /// and compares equal to it. ToString may print any name sharing the value, and only the
        /// number is stored.
        /// </summary>
        Stopped = 签收未办,
        LimitAssigned = 签收未办,
        running = 签收未办,
        Running = 签收未办,
        New = 签收未办,
        Authorized = 拟办,
        NotStartedYet = 拟办,
        Actived = 拟办,
        Forwarded = 拟办,
        completed = 拟办,
        Opened = 拟办,

        /// <summary>
        /// These numbers are the stored ENG_ASSIGNMENT.STATE values, so renumbering breaks existing
        /// rows. Values 6 to 9 are not used.
        /// </summary>
        无 = 0,
        未签收 = 1,
        签收未办 = 2,
        挂起未办 = 3,
        /// <summary>已建立，等待其余前驱提交后到达</summary>
        初始化 = 4,
        /// <summary>拟办：发起人尚未送出的草稿</summary>
        拟办 = 5,
        /// <summary>
        /// Every state except 1 to 3, these included, is measured to its leave time when counting
        /// lateness.
        /// </summary>
        已转交 = 10,
        转交返回 = 11,
        退回提交 = 12,
        退回返回 = 13,
        已改派 = 14,
        拒绝改派 = 15,
        管理员回退 = 16,
        管理员撤销 = 17,
        管理员改派 = 18,
        管理员跳转 = 19,
        /// <summary>已删除（删除草稿、撤销）</summary>
        已删除 = 20,

        // The names the pages use for the same states.
        Assigned = 未签收,
        InProgress = 签收未办,
        WorkItemReady = 签收未办,
        WaitWhileSuspended = 签收未办,
        Ready = 拟办,
        WorkItemCreated = 拟办,
        Submited = 已转交,
        WorkItemFinished = 已转交,
        ProcessFinished = 退回提交,
        ProcessRestartFinished = 退回返回,
        Reassigned = 已改派,
        TransactionComplex = 已改派,
        TransactionCommitted = 拒绝改派,
        TransactionUnCommited = 拒绝改派,
        AssignmentDeleted = 已删除,
        Unknown = 无,
        Created = 初始化,
        Executing = 未签收,
        WaitingHandling = 未签收,
        Accepted = 签收未办,
        Processing = 签收未办,
        LaunchedAndCountersigned = 签收未办,
        LaunchedAndConsigned = 初始化,
        Committed = 已转交,
        Finished = 已转交,
        Apply = 已转交,
        finished = 已转交,
        processfinshed = 转交返回,
        Rejected = 退回提交,
        processreturned = 退回提交,
        Transferred = 已改派,
        RejectYet = 拒绝改派,
        Rejected1 = 拒绝改派,
        rejected = 拒绝改派,
        statignored = 管理员跳转,
        Cancelled = 管理员撤销,
        Deleted = 已删除,

        // The names the simplified work page (smain) uses: a draft, an item in hand, and the states in which it went on
        // to other performers.
        NotBeginInDraft = 拟办,
        ReceivedDraft = 签收未办,
        Withdrawn = 拒绝改派,
        Expired = 已改派,
        AutoExpired = 退回返回,
        TransToBiz = 转交返回,
        // (the lists, statistics and purchase plan)
        NotAccept = 未签收,
        PENDING = 未签收,
        Waiting = 未签收,
        WaitRead = 未签收,
        CreateNewWork = 未签收,
        待办理 = 未签收,
        INFORMED = 签收未办,
        Running1 = 签收未办,
        AssignmentInTodoList = 签收未办,
        Parked = 签收未办,
        办理中 = 签收未办,
        Consigned = 挂起未办,
        ASSISTING = 挂起未办,
        Suspended2 = 挂起未办,
        AlreadyRead = 挂起未办,
        NewProcess = 挂起未办,
        MONITORING = 初始化,
        Approving_Vote = 拟办,
        NEW = 拟办,
        AssignmentNew = 拟办,
        NotStarted = 拟办,
        办理完毕 = 已转交,
        // The names the older work pages (EditWork, EditNotice) use: a draft, and the states in which an item went to
        // others or was dropped.
        Init = 拟办,
        Renounced = 已改派,
        Return = 退回提交,
        Proof = 已删除
    }
}

namespace norviNia.Core.Meta.Objects
{
    /// <summary>
    /// 工作的处理人或发送人
    /// </summary>
    [Serializable]
    public class Performer
    {
        public long UserOID { get; set; }
        public long PostOID { get; set; }
        /// <summary>处理人的工作项（当前处理人时）</summary>
        public long AssignOID { get; set; }
        public string ActivityName { get; set; }
        /// <summary>工作项所在环节定义的 ID</summary>
        public string ActivityID { get; set; }
        /// <summary>代理办理时的委托人（没有时为 0）</summary>
        public long ConsignerOID { get; set; }
        /// <summary>工作项的状态</summary>
        public norviNia.Core.Meta.AssignmentState Action { get; set; }
        /// <summary>办理时限，DateTime.MinValue 表示无时限</summary>
        public DateTime LimitDate { get; set; }
        public string Opinion { get; set; }
        /// <summary>拒签的原因</summary>
        public string RejectReason { get; set; }
        /// <summary>工作项因别人的办理而随之结束</summary>
        public bool IsActionPassive { get; set; }

        /// <summary>
        /// 当前处理人的工作是否超过办理时限
        /// </summary>
        public bool IsDelayed(norviNia.Core.Meta.ProcessState procState)
        {
            // Passes MinValue as the leave time, so only an open item in a running process can be
            // delayed; closed items always give false.
            return TraceEntry.DelayedMinutes(Action, LimitDate, DateTime.MinValue, procState) > 0;
        }
    }

    /// <summary>
    /// 工作项的前序、同环节、后续处理人（页面把它当作 CollectionBase 读 Count）
    /// </summary>
    [Serializable]
    public class PerformerList : System.Collections.CollectionBase, IEnumerable<Performer>
    {
        /// <summary>
        /// The cast throws if the list holds anything but a Performer; Add accepts only Performer.
        /// </summary>
        public Performer this[int index]
        {
            get { return (Performer)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the new item's index. CollectionBase rejects null with ArgumentNullException.
        /// </summary>
        public int Add(Performer pf)
        {
            return List.Add(pf);
        }

        /// <summary>
        /// Performer does not override Equals, so only the same instance is removed. CollectionBase
        /// throws ArgumentException when the item is absent.
        /// </summary>
        public void Remove(Performer pf)
        {
            List.Remove(pf);
        }

        /// <summary>
        /// Uses reference comparison, so a different Performer with equal fields is not found.
        /// </summary>
        public bool Contains(Performer pf)
        {
            return List.Contains(pf);
        }

        /// <summary>
        /// Hides the base enumerator so foreach over a PerformerList yields typed Performers.
        /// Changing the list during enumeration makes the next step throw
        /// InvalidOperationException.
        /// </summary>
        public new IEnumerator<Performer> GetEnumerator()
        {
            foreach (object o in InnerList)
                yield return (Performer)o;
        }
    }

    /// <summary>
    /// 用户的一项工作（工作项，ENG_ASSIGNMENT 的一行）及其环节、业务的情况
    /// </summary>
    [Serializable]
    public partial class WorkItem
    {
        /// <summary>
        /// All four lists are created here and have no setters, so they are never null.
        /// </summary>
        private PerformerList _fromPerformers = new PerformerList();
        private PerformerList _otherPerformers = new PerformerList();
        private PerformerList _toPerformers = new PerformerList();
        private PerformerList _reAssigners = new PerformerList();

        public long AssignOID { get; set; }
        public norviNia.Core.Meta.AssignmentState State { get; set; }
        public long PerformerOID { get; set; }
        public long PerformerPostOID { get; set; }
        /// <summary>代理办理时的委托人及其岗位（没有时为 0）</summary>
        public long ConsignerOID { get; set; }
        public long ConsignerPostOID { get; set; }
        public DateTime EnterTime { get; set; }
        /// <summary>离开时间，DateTime.MinValue 表示尚未离开</summary>
        public DateTime LeaveTime { get; set; }
        public string Opinion { get; set; }
        /// <summary>拒签的原因</summary>
        public string RejectReason { get; set; }
        public string DelayReason { get; set; }

        public long ActivityOID { get; set; }
        /// <summary>环节定义的 ID</summary>
        public string ActivityID { get; set; }
        public string ActivityName { get; set; }
        public norviNia.Core.Meta.ActivityType ActivityType { get; set; }
        public norviNia.Core.Meta.ActivityState ActState { get; set; }
        /// <summary>活动时限，DateTime.MinValue 表示无时限</summary>
        public DateTime ActivityLimitDate { get; set; }
        public bool IsActivityFirst { get; set; }
        /// <summary>环节可直接结束业务</summary>
        public bool IsActivityLast { get; set; }
        /// <summary>环节之后还有可提交的环节</summary>
        public bool HasForwardActivity { get; set; }
        public bool CanNotBack { get; set; }
        public bool CanNotReject { get; set; }
        /// <summary>并行环节：各分支可选，至少、至多选几个分支（0 为不限），分支由提交人在运行时确定</summary>
        public bool IsParallelPathOptional { get; set; }
        /// <summary>
        /// Applies to optional parallel paths. For example, min 1 and max 2 over three branches
        /// lets the submitter pick one or two; 0 lifts the bound.
        /// </summary>
        public int MinParallelPaths { get; set; }
        public int MaxParallelPaths { get; set; }
        public bool IsParallelPathDynamic { get; set; }

        public long ProcessOID { get; set; }
        public string Subject { get; set; }
        public norviNia.Core.Meta.ProcessState ProcState { get; set; }
        public norviNia.Core.Meta.WorkImportance Importance { get; set; }
        /// <summary>业务定义，自由流程为 0</summary>
        public long BizDefOID { get; set; }
        /// <summary>业务定义所属的业务（ENG_BUSINESS），自由流程为 0</summary>
        public long BizOID { get; set; }
        public long DeptCatalogOID { get; set; }
        public long ArchivesCatalogOID { get; set; }
        public long InitiatorOID { get; set; }
        public long InitiatorPostOID { get; set; }
        public DateTime ProcessStartTime { get; set; }
        /// <summary>业务时限，DateTime.MinValue 表示无时限</summary>
        public DateTime ProcessLimitDate { get; set; }
        public norviNia.Core.Meta.BusinessSecrecyLevel SecrecyLevel { get; set; }
        /// <summary>业务已超过其办理时限</summary>
        public bool IsProcessDelayed { get; set; }
        /// <summary>流程使用简约界面（ENG_BUSINESS.USESMPUI）</summary>
        public bool UseSimplifiedUI { get; set; }
        /// <summary>流程的重要级别（ENG_BUSINESS.IMPLEVEL）</summary>
        public string ImpLevel { get; set; }

        /// <summary>工作标记给的用户及其岗位（没有时为 0）</summary>
        public long TagUserOID { get; set; }
        public long TagUserPostOID { get; set; }

        /// <summary>管理员改派前的处理人及岗位、改派的原因、改派人与时间</summary>
        public long FormerUserOID { get; set; }
        public long FormerPostOID { get; set; }
        public string ReassignReason { get; set; }
        public long ReassignUserOID { get; set; }
        public DateTime ReassignTime { get; set; }

        /// <summary>把工作发来的人</summary>
        public PerformerList FromPerformers
        {
            get { return _fromPerformers; }
        }
        /// <summary>同一环节的其他处理人</summary>
        public PerformerList OtherPerformers
        {
            get { return _otherPerformers; }
        }
        /// <summary>本工作提交或分发给的人</summary>
        public PerformerList ToPerformers
        {
            get { return _toPerformers; }
        }
        /// <summary>把工作分发来的人</summary>
        public PerformerList ReAssigners
        {
            get { return _reAssigners; }
        }

        /// <summary>
        /// 工作是否超过活动时限（未办的算到现在，已办的算到离开时间）
        /// </summary>
        public bool IsDelayed(norviNia.Core.Meta.ProcessState procState)
        {
            // Uses the activity limit, not ProcessLimitDate; process lateness is kept separately
            // in IsProcessDelayed.
            return TraceEntry.DelayedMinutes(State, ActivityLimitDate, LeaveTime, procState) > 0;
        }
    }
}
