/*
 * Carries one serializable set of work-statistics query parameters and paging results. These are a
 * date range, a title filter, paging counts, a free query string, field selectors, recursion and
 * running switches, type and number filters, four work-kind filter flags, a department catalog id
 * and a select count. Each property stores and returns its value unchanged; nothing computes
 * paging or builds the query.
 */
using System;

namespace norviNia.Web.DataEntity.WorkStatistic
{
	/// <summary> 
	/// 工作统计 数据参数
	/// </summary>
	[Serializable]
	public class WorkStatisticPara
	{
		#region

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
		private string title;
		
		/// <summary>
		/// 标题检索内容
		/// </summary>
		public string Title
		{
			get{ return title; }
			set{ title = value; }
		}
		/// <summary>
		/// Paging values are longs with no checks, unlike the int paging in ParameterInfo, so 0 and
		/// negatives are stored as given.
		/// </summary>
		private long curPage;
		
		/// <summary>
		/// 当前分页大小
		/// </summary>
		public long CurPage
		{
			get{ return curPage; }
			set{ curPage = value; }
		}
		private long pageSize;
		
		/// <summary>
		/// 设置分页大小
		/// </summary>
		public long PageSize
		{
			get{ return pageSize; }
			set{ pageSize = value; }
		}
		private long pageCount;

		/// <summary>
		/// 总页数
		/// </summary>
		public long PageCount
		{
			get{ return pageCount; }
			set{ pageCount = value; }
		}
		/// <summary>
		/// Stored, not derived: PageCount and TotleRecordCount stay whatever the caller set. For
		/// example, 45 records at size 10 reads as 5 pages only if 5 was stored.
		/// </summary>
		private long pageRecordCount;
		
		/// <summary>
		/// 总记录数
		/// </summary>
		public long TotleRecordCount
		{
			get{ return pageRecordCount; }
			set{ pageRecordCount = value; }
		}
		/// <summary>
		/// A raw string; the class does no escaping or parsing of it.
		/// </summary>
		private string queryStr;
		
		/// <summary>
		/// 检索串
		/// </summary>
		public string QueryStr
		{
			get{ return queryStr; }
			set{ queryStr = value; }
		}

		/// <summary>
		/// Its summary names the fields to mark, but any string is accepted; no check limits it to
		/// those two names.
		/// </summary>
		private string fieldTitle;
		/// <summary>
		/// 当前标记字段 DelayTime 超期时间 CycleTime 办理时间
		/// </summary>
		public string FieldTitle
		{
			get{ return this.fieldTitle; }
			set{ this.fieldTitle = value; }
		}
		private string fieldDate;
		/// <summary>
		/// 由工作统计传入的字段参数
		/// </summary>
		public string FieldDate
		{
			get{ return this.fieldDate; }
			set{ this.fieldDate = value; }
		}

		/// <summary>
		/// Both switches default to false; what true changes is decided by the code that reads
		/// them.
		/// </summary>
		private bool recursive;
		/// <summary>
		/// 是否递归下级部门
		/// </summary>
		public bool IsRecursive
		{
			get{ return this.recursive; }
			set{ this.recursive = value; }
		}

		private bool running;

		/// <summary>
		/// 查询办理中的记录
		/// </summary>
		public bool Running
		{
			get{ return this.running; }
			set{ this.running = value; }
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
        /// 部门工作类型
        /// </summary>
        private long depBizType;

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
        /// 是否来自上级，过滤条件使用
        /// </summary>
        private bool isFromSuperior;

        /// <summary>
        /// The four work-kind flags are independent bools with no rule tying them, so all false,
        /// all true or any mix is stored as given.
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
