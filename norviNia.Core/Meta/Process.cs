using System;
using System.Collections.Generic;

namespace norviNia.Core.Meta.Objects
{
    /// <summary>
    /// 业务（流程实例，ENG_PROCESS 的一行）
    /// </summary>
    [Serializable]
    public partial class Process
    {
        /// <summary>
        /// This list and both column lists are created here and exposed without setters, so they
        /// are never null.
        /// </summary>
        private PerformerList _currentPerformers = new PerformerList();

        /// <summary>
        /// The two lists are parallel: BizTableColVals[i] is the value of column
        /// BizTableColNames[i]. Entries must be added and removed in pairs to keep the indexes
        /// aligned.
        /// </summary>
        private List<string> _bizTableColNames = new List<string>();
        private List<object> _bizTableColVals = new List<object>();

        public long Oid { get; set; }
        public string Subject { get; set; }
        public norviNia.Core.Meta.ProcessState State { get; set; }
        /// <summary>所属业务（ENG_BUSINESS）</summary>
        public long BizOID { get; set; }
        /// <summary>业务定义（ENG_PROCESS.DEFINITIONOID）</summary>
        public long BizDefOID { get; set; }
        public long DeptCatalogOID { get; set; }
        public long InitiatorOID { get; set; }
        public norviNia.Core.Meta.WorkImportance Importance { get; set; }
        public DateTime StartTime { get; set; }
        /// <summary>结束时间，DateTime.MinValue 表示未结束</summary>
        public DateTime EndTime { get; set; }
        /// <summary>结束（或撤销）业务的人</summary>
        public long EnderOID { get; set; }
        /// <summary>撤销的原因</summary>
        public string Info { get; set; }
        public long SuspendUserOID { get; set; }
        public DateTime SuspendTime { get; set; }
        public string SuspendMsg { get; set; }
        /// <summary>列表所带的业务数据表的列名</summary>
        public List<string> BizTableColNames
        {
            get { return _bizTableColNames; }
        }
        /// <summary>业务数据表各列的值，与 BizTableColNames 一一对应</summary>
        public List<object> BizTableColVals
        {
            get { return _bizTableColVals; }
        }
        /// <summary>当前的处理人</summary>
        public PerformerList CurrentPerformers
        {
            get { return _currentPerformers; }
        }
    }

    [Serializable]
    public class ProcessList : List<Process>
    {
    }
}
