/*
 * Carries one serializable set of work-monitoring query parameters and paging results. These are a
 * date range, delegation post ids, a title filter, paging counts, department and user ids, type
 * and number filters, default page dates as strings, four work-kind filter flags, a department
 * catalog id and a select count. Each property stores and returns its value unchanged, and nothing
 * in the class computes or checks any of them.
 */
using System;

namespace norviNia.Web.DataEntity.WorkWatch
{
	/// <summary> 
	/// 工作监控 数据参数
	/// </summary>
	[Serializable]
	public class WorkWatchPara
	{
        #region

        /// <summary>
        /// StartDate and EndDate are non-nullable DateTime and default to DateTime.MinValue.
        /// PageStartDate and PageEndDate below are separate strings, so the two pairs are not kept
        /// in step.
        /// </summary>
        private DateTime startDate;

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        private DateTime endDate;

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        /// <summary>
        /// Two long ids with no link to each other and no check that they differ.
        /// </summary>
        private long consignPostOID;

        /// <summary>
        /// 委托人岗位OID
        /// </summary>
        public long ConsignPostOID
        {
            get { return consignPostOID; }
            set { consignPostOID = value; }
        }
        private long consignReplacerOID;

        /// <summary>
        /// 被委托人岗位OID
        /// </summary>
        public long ConsignReplacerOID
        {
            get { return consignReplacerOID; }
            set { consignReplacerOID = value; }
        }
        private string title;

        /// <summary>
        /// 标题检索内容
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// Paging values are longs with no checks, so 0 or negative values are stored as given.
        /// </summary>
        private long curPage;

        /// <summary>
        /// 当前分页大小
        /// </summary>
        public long CurPage
        {
            get { return curPage; }
            set { curPage = value; }
        }
        private long pageSize;

        /// <summary>
        /// 设置分页大小
        /// </summary>
        public long PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }
        private long pageCount;

        /// <summary>
        /// 总页数
        /// </summary>
        public long PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }
        /// <summary>
        /// TotleRecordCount and PageCount are stored separately and nothing derives one from the
        /// other. So 45 records at page size 10 shows 5 pages only if 5 was set.
        /// </summary>
        private long pageRecordCount;

        /// <summary>
        /// 总记录数
        /// </summary>
        public long TotleRecordCount
        {
            get { return pageRecordCount; }
            set { pageRecordCount = value; }
        }
        /// <summary>
        /// Department and user ids default to 0 when unset, and the class treats 0 like any other
        /// id.
        /// </summary>
        private long depOid;

        /// <summary>
        /// 部门OID
        /// </summary>
        public long DepOid
        {
            get { return this.depOid; }
            set { this.depOid = value; }
        }

        private long userOid;

        /// <summary>
        /// 用户OID
        /// </summary>
        public long UserOid
        {
            get { return this.userOid; }
            set { this.userOid = value; }
        }

        /// <summary>
        /// 工作类型
        /// </summary>
        private long bizType;

        public long BizType
        {
            get { return bizType; }
            set { bizType = value; }
        }

        /// <summary>
        /// A long kept separately from BizType; setting one leaves the other unchanged.
        /// </summary>
        private long depBizType;

        /// <summary>
        /// 工作类型
        /// </summary>
        public long DepBizType
        {
            get { return depBizType; }
            set { depBizType = value; }
        }

        /// <summary>
        /// 工作编号
        /// </summary>
        private int bizNumber;

        public int BizNumber
        {
            get { return bizNumber; }
            set { bizNumber = value; }
        }

        /// <summary>
        /// 默认查询条件时间(由历史工作转过来的时间)
        /// </summary>
        private string pageStartDate;

        /// <summary>
        /// Strings, so no date format is enforced; an unset value is null rather than empty.
        /// </summary>
        public string PageStartDate
        {
            get { return pageStartDate; }
            set { pageStartDate = value; }
        }

        private string pageEndDate;

        public string PageEndDate
        {
            get { return pageEndDate; }
            set { pageEndDate = value; }
        }


        /// <summary>
        /// 是否来自上级，过滤条件使用
        /// </summary>
        private bool isFromSuperior;

        /// <summary>
        /// The four work-kind flags are independent bools, so any mix, including all false, is
        /// stored as given.
        /// </summary>
        public bool IsFromSuperior
        {
            get { return isFromSuperior; }
            set { isFromSuperior = value; }
        }
        /// <summary>
        /// 是否上报，过滤条件使用
        /// </summary>
        private bool isToSuperior;

        public bool IsToSuperior
        {
            get { return isToSuperior; }
            set { isToSuperior = value; }
        }
        /// <summary>
        /// 部门间协作，过滤条件使用
        /// </summary>
        private bool isBetweenDepts;

        public bool IsBetweenDepts
        {
            get { return isBetweenDepts; }
            set { isBetweenDepts = value; }
        }
        /// <summary>
        /// 部门内部办理，过滤条件使用
        /// </summary>
        private bool isWithinDept;

        public bool IsWithinDept
        {
            get { return isWithinDept; }
            set { isWithinDept = value; }
        }

        /// <summary>
        /// Defaults to 0 when unset, like the other ids here.
        /// </summary>
        private long depBizCatalogOid;
        /// <summary>
        /// 部门工作Catalog，过滤条件使用
        /// </summary>
        public long DepBizCatalogOid
        {
            get { return depBizCatalogOid; }
            set { depBizCatalogOid = value; }
        }

        /// <summary>
        /// 选取的条数(项目管理使用)
        /// </summary>
        private int selectNumber;
        /// <summary>
        /// An int with no range check; an unset count reads as 0.
        /// </summary>
        public int SelectNumber
        {
            get { return selectNumber; }
            set { selectNumber = value; }
        }
        #endregion
    }
}
