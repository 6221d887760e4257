using System;
using System.Collections.Generic;

namespace norviNia.Core.Meta.EAPI
{
    /// <summary>
    /// 业务结束时把所给的附件文件归档（由结束业务的调用者给出）
    /// </summary>
    public delegate void ArchiveFilesDelegate(long processOID, string[] files);

    /// <summary>
    /// 环节的参与者设置：参与者类型、范围及附加数据（岗位、部门等的 OID）
    /// </summary>
    [Serializable]
    public class ActivityParticipantSettings
    {
        public ParticipantType ParticipantType { get; set; }
        public ParticipantBound ParticipantBound { get; set; }
        /// <summary>ENG_ACTIVITYDEFINITION.PARTICIPANTDATA 中的 OID</summary>
        public long[] AdditionalData { get; set; }
    }

    /// <summary>
    /// 提交工作时对下一活动的指示：环节、其处理人及时限
    /// </summary>
    [Serializable]
    public class ActivityInstruction
    {
        private norviNia.EProcess.Common.TimeLimitSettingClass _actTimeLimitSetting = new norviNia.EProcess.Common.TimeLimitSettingClass();
        private PerformerInstructionList _performerInstructions = new PerformerInstructionList();
        private ActivityParticipantSettings _participantSettings = new ActivityParticipantSettings();
        private string[] _otherActsCanReachThisAct = new string[0];

        /// <summary>环节定义的 ID（ENG_ACTIVITYDEFINITION.ACTIVITYID）</summary>
        public string ActivityID { get; set; }
        public string ActivityName { get; set; }
        /// <summary>已在运行（等待汇聚）的环节实例，没有时为 0</summary>
        public long ActivityOID { get; set; }
        public ActivityType ActivityType { get; set; }
        public FlowPattern ActivityFlowPattern { get; set; }

        /// <summary>指定的时限日期，DateTime.MinValue 表示未指定</summary>
        public DateTime LimitDate { get; set; }

        /// <summary>活动定义上的时限设置</summary>
        public norviNia.EProcess.Common.TimeLimitSettingClass ActTimeLimitSetting
        {
            get { return _actTimeLimitSetting; }
            set { _actTimeLimitSetting = value; }
        }

        public ActivityParticipantSettings ActivityParticipantSettings
        {
            get { return _participantSettings; }
            set { _participantSettings = value; }
        }

        /// <summary>选定的处理人</summary>
        public PerformerInstructionList PerformerInstructions
        {
            get { return _performerInstructions; }
        }

        /// <summary>处理人由定义指定（指定人员、发起人）</summary>
        public bool IsCustomizedPerformers { get; set; }
        /// <summary>定义指定的处理人可以改选</summary>
        public bool IsCustomizedPerformersChangeable { get; set; }

        /// <summary>退回时：本工作由该环节直接呈送而来</summary>
        public bool IsPrecedingActivity { get; set; }

        /// <summary>汇聚环节：业务中还有别的运行中的环节</summary>
        public bool HasSomeActivityRunning { get; set; }
        /// <summary>汇聚环节：运行中的别的环节中能到达本环节的（环节名称）</summary>
        public string[] OtherActsCanReachThisAct
        {
            get { return _otherActsCanReachThisAct; }
            set { _otherActsCanReachThisAct = value ?? new string[0]; }
        }
        /// <summary>汇聚环节：没有别的运行中的环节能到达本环节，提交后即开始办理</summary>
        public bool NoOtherRunningActCanReachThisWaitingJointAct
        {
            get { return _otherActsCanReachThisAct.Length == 0; }
        }

        public ActivityInstruction Clone()
        {
            ActivityInstruction ai = (ActivityInstruction)MemberwiseClone();
            ai._actTimeLimitSetting = _actTimeLimitSetting.Clone();
            ai._performerInstructions = new PerformerInstructionList();
            foreach (PerformerInstruction pi in _performerInstructions)
            {
                ai._performerInstructions.Add(pi.Clone());
            }
            ai._otherActsCanReachThisAct = (string[])_otherActsCanReachThisAct.Clone();
            return ai;
        }
    }

    [Serializable]
    public class ActivityInstructionList : List<ActivityInstruction>
    {
        /// <summary>第一个环节 ID 为 activityID 的指示，没有时为 null</summary>
        public ActivityInstruction GetFirstByID(string activityID)
        {
            return Find(ai => ai.ActivityID == activityID);
        }
    }

    /// <summary>
    /// 一个处理人：用户及其岗位，代理时另有委托人及其岗位
    /// </summary>
    [Serializable]
    public class PerformerInstruction
    {
        public PerformerInstruction()
        {
        }

        public PerformerInstruction(long performerOID, long performerPostOID, long consignerOID, long consignerPostOID)
        {
            PerformerOID = performerOID;
            PerformerPostOID = performerPostOID;
            ConsignerOID = consignerOID;
            ConsignerPostOID = consignerPostOID;
        }

        public long PerformerOID { get; set; }
        public long PerformerPostOID { get; set; }
        public long ConsignerOID { get; set; }
        public long ConsignerPostOID { get; set; }

        public PerformerInstruction Clone()
        {
            return (PerformerInstruction)MemberwiseClone();
        }
    }

    [Serializable]
    public class PerformerInstructionList : List<PerformerInstruction>
    {
    }

    /// <summary>
    /// 提交一个工作项时可去的环节：NeedSelectActivity 时只能去其中一个（由提交人选择），否则全部同时进入
    /// </summary>
    [Serializable]
    public class ActionInstruction
    {
        private ActivityInstructionList _activityInstructions = new ActivityInstructionList();

        public ActivityInstructionList ActivityInstructions
        {
            get { return _activityInstructions; }
        }

        public bool NeedSelectActivity { get; set; }
    }
}
