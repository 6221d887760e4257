/*
 * Bundles user and department identifiers, a title, a catalog, an importance level, a range code,
 * paging settings, totals and two groups of work counters for the WorkWatch area. Each member is a
 * private field behind a get/set property with no checks, so the ranges and codes in the existing
 * remarks are not enforced by this class. Only _importance has an initializer, and every other
 * field starts at 0 or null.
 */
using System;

namespace norviNia.Web.DataEntity.WorkWatch
{
    /// <summary>
    /// ?用于?工?控制面板中在?行?理已?如果通知和督?件?取事件?束棚╥nfo。
    /// </summary>
    [Serializable]
    public class ParameterInfo
    {
        private long userOid;

        /// <summary>
        /// 登入用户OID。
        /// </summary>
        public long UserOid
        {
            get { return this.userOid; }
            set { this.userOid = value; }
        }

        private long depOid;

        /// <summary>
        /// 登入用户所在的部门的OID。
        /// </summary>
        public long DepOid
        {
            get { return this.depOid; }
            set { this.depOid = value; }
        }

        private string title;

        /// <summary>
        /// ?工?事件的?。
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        private long catalogOid;

        /// <summary>
        /// 事件的分?。
        /// </summary>
        public long CatalogOid
        {
            get { return this.catalogOid; }
            set { this.catalogOid = value; }
        }

        /// <summary>
        /// _importance starts at -1, so a new instance carries the "any" value from the remark
        /// until Importance is set, and leaving it unset is not the same as setting 0.
        /// </summary>
        private int _importance = -1;

        /// <summary>
        /// 事件的重要性。
        /// -1:任意。
        /// 0-2。
        /// </summary>
        public int Importance
        {
            get { return _importance; }
            set { _importance = value; }
        }

        /// <summary>
        /// BizEmunValue is typed as int, so any number is accepted and stored, and nothing limits
        /// it to the codes listed in its remark.
        /// </summary>
        private int bizEmunValue;

        /// <summary>
        /// 范围值参考SearchRange的?值：
        /// AllDeptOrAllUser=0；
        /// User=1；
        /// Department=2；
        /// InSubSet=3；
        /// </summary>
        public int BizEmunValue
        {
            get { return this.bizEmunValue; }
            set { this.bizEmunValue = value; }
        }

        private int curPageIndex;

        /// <summary>
        /// 当前页?。
        /// 传入0时，不分?。
        /// </summary>
        public int CurPageIndex
        {
            get { return this.curPageIndex; }
            set { this.curPageIndex = value; }
        }

        /// <summary>
        /// PageSize is kept even when CurPageIndex is 0, because both are stored independently.
        /// Nothing checks that PageSize is positive.
        /// </summary>
        private int pageSize;

        /// <summary>
        /// 每页大小。
        /// 在curPageIndex=0时，无效。
        /// </summary>
        public int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; }
        }

        /// <summary>
        /// TotalPageNum and TotalRecordNum are separate fields, and neither is computed from the
        /// other or from PageSize here, so whoever fills them must keep them consistent.
        /// </summary>
        private int totalPageNum;

        /// <summary>
        /// 一共?多少页。
        /// </summary>
        public int TotalPageNum
        {
            get { return this.totalPageNum; }
            set { this.totalPageNum = value; }
        }

        private int totalRecordNum;

        /// <summary>
        /// 一共?多少条?。
        /// </summary>
        public int TotalRecordNum
        {
            get { return this.totalRecordNum; }
            set { this.totalRecordNum = value; }
        }

        /// <summary>
        /// WorkKind is an int code, so values outside those in its remark are stored without
        /// complaint.
        /// </summary>
        private int workKind;

        /// <summary>
        /// 控制面板的?理?型。
        /// 0：已?；
        /// 1：?件；
        /// 2：督?。
        /// </summary>
        public int WorkKind
        {
            get { return this.workKind; }
            set { this.workKind = value; }
        }

        /// <summary>
        /// OperationUserOid is a separate field from UserOid, and the class never copies one into
        /// the other.
        /// </summary>
        private long operationUserOid;

        /// <summary>
        /// ?作人OID。
        /// </summary>
        public long OperationUserOid
        {
            get { return this.operationUserOid; }
            set { this.operationUserOid = value; }
        }

        /// <summary>
        /// TotalWaitWork, TotalDoingWork and TotalDoneWork are independent ints, and no sum of them
        /// is computed or checked here.
        /// </summary>
        private int totalWaitWork;

        /// <summary>
        /// 第一?中表格助?：?日事件中未?始的事件?量。
        /// </summary>
        public int TotalWaitWork
        {
            get { return this.totalWaitWork; }
            set { this.totalWaitWork = value; }
        }

        private int totalDoingWork;

        /// <summary>
        /// 第一?中表格助?：?日事件中正在?行的事件?量。
        /// </summary>
        public int TotalDoingWork
        {
            get { return this.totalDoingWork; }
            set { this.totalDoingWork = value; }
        }

        private int totalDoneWork;

        /// <summary>
        /// 第一?中表格助?：?日事件中已完成的事件?量。
        /// </summary>
        public int TotalDoneWork
        {
            get { return this.totalDoneWork; }
            set { this.totalDoneWork = value; }
        }

        /// <summary>
        /// TotalDelayWork is stored on its own and is not derived from TotalWaitDelay and
        /// TotalDoingDelay, so the second group's total and its parts can disagree if they are set
        /// that way.
        /// </summary>
        private int totalDelayWork;

        /// <summary>
        /// 第二?中表格助?：事件数?量合?。
        /// </summary>
        public int TotalDelayWork
        {
            get { return this.totalDelayWork; }
            set { this.totalDelayWork = value; }
        }

        private int totalWaitDelay;

        /// <summary>
        /// 第二?中表格助?：事件数中未?始的事件?量。
        /// </summary>
        public int TotalWaitDelay
        {
            get { return this.totalWaitDelay; }
            set { this.totalWaitDelay = value; }
        }

        private int totalDoingDelay;

        /// <summary>
        /// 第二?中表格助?：事件数中正在?行的事件?量。 
        /// </summary>
        public int TotalDoingDelay
        {
            get { return this.totalDoingDelay; }
            set { this.totalDoingDelay = value; }
        }
    }
}
