namespace norviNia.Core.Meta
{
    /// <summary>
    /// 环节类型，值即 ENG_ACTIVITYDEFINITION.ACTIVITYTYPE（流程编辑器的 ActivityType：1 人工办理，5 人工路由，9 会签；0 为自由流程的环节）
    /// </summary>
    public enum ActivityType
    {
        // The name the attachment pane uses for the joint review.
        BundledPush = MultiPerformer,

        Free = 0,
        Manual = 1,
        /// <summary>路由：由提交人在其后续环节中选择</summary>
        Route = 5,
        /// <summary>会签：多人同时办理，全部提交后环节才结束</summary>
        MultiPerformer = 9,
        /// <summary>子流程</summary>
        Subflow = 11,

        // The names the pages use for the same types.
        Count_Sign = MultiPerformer,
        Multiple = MultiPerformer,
        MultipleSelection = MultiPerformer,
        CounterSign = MultiPerformer,
        JointCounterSign = MultiPerformer,
        MultiSelectRelay = MultiPerformer,
        Joint = MultiPerformer
    }

    /// <summary>
    /// 环节的流向，值即 ENG_ACTIVITYDEFINITION.FLOWPATTERN（流程编辑器的 FlowPattern）：
    /// 并行时同时进入其全部后续环节，汇聚时等到全部能到达它的分支都到达后才开始
    /// </summary>
    public enum FlowPattern
    {
        Sequential = 1,
        Parallel = 11,
        SynchronousJoin = 21,
        SynchronousJoinParallel = 31,

        // The names the pages use for the same patterns.
        SplitAnd = Parallel,
        JoinUndecidedTrigger = SynchronousJoin,
        JoinUndecidedNofMThenTrigger = SynchronousJoinParallel,
        JointTypeWaiting = SynchronousJoin,
        JointTypeWaiting2 = SynchronousJoinParallel,
        JoinSplit = SynchronousJoinParallel
    }

    /// <summary>
    /// 环节参与者类型，值即 ENG_ACTIVITYDEFINITION.PARTICIPANTTYPE（流程编辑器的 ParticipantType），
    /// PARTICIPANTDATA 为逗号分隔的 OID
    /// </summary>
    public enum ParticipantType
    {
        /// <summary>指定的人员（PARTICIPANTDATA 为"岗位OID:用户OID"）</summary>
        Performers = 1,
        /// <summary>业务发起人</summary>
        Initiator = 5,
        /// <summary>指定的岗位（PARTICIPANTDATA 为岗位 OID）</summary>
        SupPost = 7,
        /// <summary>发起人岗位的上级岗位</summary>
        UpPostParent = 9,
        /// <summary>上一步办理人岗位的上级岗位</summary>
        UpPostCurrent = 11,
        /// <summary>全部部门的人员中选取（PARTICIPANTDATA 为可选取的部门 OID）</summary>
        AllPerformers = 13,
        /// <summary>指定部门的人员中选取（PARTICIPANTDATA 为部门 OID）</summary>
        PTChoice = 15,
        /// <summary>指定的若干岗位（PARTICIPANTDATA 为岗位 OID），按参与者范围过滤</summary>
        KeyWordString = 17,
        /// <summary>由应用程序给出处理人</summary>
        Custom = 41,
        /// <summary>上一步的发送人</summary>
        Current = 3,
        /// <summary>上一步发送人岗位的上级岗位（可改选其他机构的人员）</summary>
        DynamicCustomDependentUpPost = 12,
        /// <summary>发起人的上级、同级、下级岗位中选取</summary>
        InitiatorSuperiorPost = 19,
        InitiatorSamePost = 21,
        InitiatorSubordinatePost = 23,
        /// <summary>上一步办理人的上级、同级、下级岗位中选取</summary>
        PerformerSuperiorPost = 25,
        PerformerSamePost = 27,
        PerformerSubordinatePost = 29,
        /// <summary>发起人所在二级部门、其上级部门（一至五级）的人员中选取</summary>
        InitiatorCurrentDept = 30,
        InitiatorUpDeptOne = 33,
        InitiatorUpDeptTwo = 34,
        InitiatorUpDeptThree = 35,
        InitiatorUpDeptFour = 36,
        InitiatorUpDeptFive = 37,

        // The names the pages use for the same types.
        InitiatorDirectSuperior = UpPostParent,
        PerformerDirectSuperior = UpPostCurrent,
        Dept = PTChoice,
        OrgDept = PTChoice,
        BizDefOrBaseLine = AllPerformers,
        OrgMainDept = AllPerformers,
        Role = SupPost,
        StakeholderRole = KeyWordString,
        DeptLeader = PTChoice,
        PostLeader = AllPerformers,
        USER = Performers,
        SELECTED_POST = SupPost,
        ALL_USERS = AllPerformers,
        SELECTED_DEPT = PTChoice,
        INIT_POST_SELECTED_POST = KeyWordString
    }

    /// <summary>
    /// 参与者范围，值即 ENG_ACTIVITYDEFINITION.PARTICIPANTBOUND（流程编辑器的 ParticipantBound）
    /// </summary>
    public enum ParticipantBound
    {
        None = 0,
        /// <summary>与上一步办理人岗位同部门</summary>
        WorkOwner = 2,
        /// <summary>与发起人岗位同部门</summary>
        ProcStarter = 4,

        // The names the pages use for the same bounds.
        Performer = WorkOwner,
        Initiator = ProcStarter
    }
}
