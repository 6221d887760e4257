/*
 * Carries one serializable set of work-statistics inputs and outputs: who and which department to
 * query, title and catalog filters, a work-character value, paging, a date range, selected
 * employee ids and count totals. The class holds these as plain get/set properties and computes
 * nothing, so the totals and page numbers are only as consistent as the code that fills them. The
 * per-kind total names match four of the five names SysEnum maps, but no code here links them.
 */
using System;

namespace norviNia.Web.DataEntity.WorkStatistic
{
	/// <summary>
	/// 工作统计分析参数
	/// </summary>
	[Serializable]
	public class ParameterInfo
	{
        #region
        private long userOid;
        
        /// <summary>
        /// 用户编号
        /// </summary>
        public long UserOid
        {
            get { return this.userOid; }
            set { this.userOid = value; }
        }


        private long depOid;
        /// <summary>
        /// 部门编号
        /// </summary>
        public long DepOid
        {
            get { return this.depOid; }
            set { this.depOid = value; }
        }


        private string title;
        /// <summary>
        /// 查询条件-标题
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }


        private long catalogOid;
        /// <summary>
        /// 工作类型编号
        /// </summary>
        public long CatalogOid
        {
            get { return this.catalogOid; }
            set { this.catalogOid = value; }
        }


        /// <summary>
        /// An int, whereas SysEnum.GetBizCharacterByEnumValue takes the enum's name as a string;
        /// nothing here converts between them.
        /// </summary>
        private int bizEmunValue;
        /// <summary>
        /// 工作性质枚举值
        /// </summary>
        public int BizEmunValue
        {
            get { return this.bizEmunValue; }
            set { this.bizEmunValue = value; }
        }


        /// <summary>
        /// Paging values carry no checks, so a page size of 0 or a negative index is stored as
        /// given.
        /// </summary>
        private int curPageIndex;
        /// <summary>
        /// 当前页索引值
        /// </summary>
        public int CurPageIndex
        {
            get { return this.curPageIndex; }
            set { this.curPageIndex = value; }
        }
        

        private int pageSize;
        /// <summary>
        /// 页面大小
        /// </summary>
        public int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; }
        }
        
        
        /// <summary>
        /// Total pages and total records are plain ints with no link to each other. For example, 45
        /// records at page size 10 shows 5 pages only if the caller stores 5.
        /// </summary>
        private int totalPageNum;
        /// <summary>
        /// 页面总数
        /// </summary>
        public int TotalPageNum
        {
            get { return this.totalPageNum; }
            set { this.totalPageNum = value; }
        }

        private int totalRecordNum;
        /// <summary>
        /// 记录总数
        /// </summary>
        public int TotalRecordNum
        {
            get { return this.totalRecordNum; }
            set { this.totalRecordNum = value; }
        }


        /// <summary>
        /// A separate user id from UserOid; the class does not compare or combine the two.
        /// </summary>
        private long operationUserOid;
        /// <summary>
        /// 操作用户编号
        /// </summary>
        public long OperationUserOid
        {
            get { return this.operationUserOid; }
            set { this.operationUserOid = value; }
        }

       
        /// <summary>
        /// The four per-kind totals need not add up to TotalRecordNum, because nothing here sums or
        /// checks them.
        /// </summary>
        private int totalFromSuperior;
        /// <summary>
        /// 来自上级条数
        /// </summary>
        public int TotalFromSuperior
        {
            get { return this.totalFromSuperior; }
            set { this.totalFromSuperior = value; }
        }

       
        private int totalToSuperior;
        /// <summary>
        /// 上报条数
        /// </summary>
        public int TotalToSuperior
        {
            get { return this.totalToSuperior; }
            set { this.totalToSuperior = value; }
        }

      
        private int totalBetweenDepts;
        /// <summary>
        /// 部门间协作条数
        /// </summary>
        public int TotalBetweenDepts
        {
            get { return this.totalBetweenDepts; }
            set { this.totalBetweenDepts = value; }
        }

       
        private int totalWithinDept;
        /// <summary>
        /// 部门内协作条数
        /// </summary>
        public int TotalWithinDept
        {
            get { return this.totalWithinDept; }
            set { this.totalWithinDept = value; }
        }


        /// <summary>
        /// Likewise, TotalDelaySum is stored, not computed from the four TotalDelay fields below.
        /// </summary>
        private int totalDelaySum;
        /// <summary>
        /// 延期办理总数
        /// </summary>
        public int TotalDelaySum
        {
            get { return this.totalDelaySum; }
            set { this.totalDelaySum = value; }
        }


        private int totalDelayFromSuperior;
        /// <summary>
        /// 来自于上级的部门工作延期办理条数
        /// </summary>
        public int TotalDelayFromSuperior
        {
            get { return this.totalDelayFromSuperior; }
            set { this.totalDelayFromSuperior = value; }
        }
        /// <summary>
        /// 上报的部门工作延期办理条数
        /// </summary>
        private int totalDelayToSuperior;

        public int TotalDelayToSuperior
        {
            get { return this.totalDelayToSuperior; }
            set { this.totalDelayToSuperior = value; }
        }


        private int totalDelayBetweenDepts;
        /// <summary>
        /// 部门间协作的部门工作延期办理条数
        /// </summary>
        public int TotalDelayBetweenDepts
        {
            get { return this.totalDelayBetweenDepts; }
            set { this.totalDelayBetweenDepts = value; }
        }


        private int totalDelayWithinDept;
        /// <summary>
        /// 部门内协作的部门工作延期办理条数
        /// </summary>
        public int TotalDelayWithinDept
        {
            get { return this.totalDelayWithinDept; }
            set { this.totalDelayWithinDept = value; }
        }


        /// <summary>
        /// Non-nullable, so an unset start or end date reads as DateTime.MinValue rather than as an
        /// open bound.
        /// </summary>
        private DateTime startDate;
        /// <summary>
        /// 查询起始时间
        /// </summary>
        public DateTime StartDate
        {
            get { return this.startDate; }
            set { this.startDate = value; }
        }


        private DateTime endDate;
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime EndDate
        {
            get { return this.endDate; }
            set { this.endDate = value; }
        }

        /// <summary>
        /// The setter stores the array reference itself, so later changes a caller makes to that
        /// array show through the property. If never set, it is null.
        /// </summary>
        private long[] selectEmployeeOIDs;
        /// <summary>
        /// 被选中的人员OIDS
        /// </summary>
        public long[] SelectEmployeeOIDs
        {
            get { return this.selectEmployeeOIDs; }
            set { this.selectEmployeeOIDs = value; }
        }
        #endregion
    }
}
