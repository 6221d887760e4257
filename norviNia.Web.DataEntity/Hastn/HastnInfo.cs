/*
 * Holds one serializable message passed from a sender to an accepter, plus paging and date-range
 * query parameters, so the same object serves as a record and as a search request. Title, content
 * and last reason cap their text on set, and every other property stores its value unchanged. The
 * paging fields are only carried here: nothing in the class computes a page count or total from
 * them.
 */
using System;

namespace norviNia.Web.DataEntity.Hastn
{
	/// <summary>
	/// Hastn信息管理
	/// </summary>
	[Serializable]
	public class HastnInfo
	{
		#region 
		private long oid;		    // 编号
		private string title;		// 标题
		private string content;	    // 内容
		private long senderoid;		// 发送人编号
		private long accepteroid;	// 接收人编号
		private DateTime senddate;	// 发送时间
		private DateTime acceptdate;// 接收时间
 		private string lastreason;	// 最后拒收原因
		private int state;		    // 取值于枚举值(拒绝1接受2未接受0)
		private long activityoid;	// 活动Oid
		/// <summary>
		/// Stored as an int, not a bool, so any value is accepted; an unset one reads as 0.
		/// </summary>
		private int issendphone;	// 是否发送短信
		private string sendername;	// 发送人名称
		private string acceptername;// 接收人名称
 		private long assignmentoid; // 经办人Oid
		#endregion

		#region
        /// <summary>
        /// 编号
        /// </summary>
		public long OID
		{
			get{ return this.oid; }
			set{ this.oid = value; }
		}
        /// <summary>
        /// 标题
        /// </summary>
		public string TITLE
		{
			get{ return this.title; }
			set
			{ 
				// Titles under 100 characters are kept whole; longer ones keep their first 100, so
				// a 150-character title is stored as 100. A null value throws
				// NullReferenceException here.
				if(value.Length < 100)
					this.title = value;
				else
					this.title = value.Substring(0,100);
			}
		}
        /// <summary>
        /// 内容
        /// </summary>
		public string CONTENT
		{
			get{ return this.content; }
			set
			{ 
				// Same rule with a 500-character cap: a 700-character body keeps its first 500
				// characters, and null throws at the Length check.
				if(value.Length < 500)
					this.content = value;
				else
					this.content = value.Substring(0,500);
			}
		}
        /// <summary>
        /// 发送人编号
        /// </summary>
		public long SENDEROID
		{
			get{ return this.senderoid; }
			set{ this.senderoid = value; }
		}
        /// <summary>
        /// 接收人编号
        /// </summary>
		public long ACCEPTEROID
		{
			get{ return this.accepteroid; }
			set{ this.accepteroid = value; }
		}
        /// <summary>
        /// 发送时间
        /// </summary>
		public DateTime SENDDATE
		{
			get{ return this.senddate; }
			set{ this.senddate = value; }
		}
        /// <summary>
        /// 接收时间
        /// </summary>
		public DateTime ACCEPTDATE
		{
			get{ return this.acceptdate; }
			set{ this.acceptdate = value; }
		}
        /// <summary>
        /// 最后拒绝原因
        /// </summary>
		public string LASTREASON
		{
			get{ return this.lastreason; }
			set
			{ 
				// Capped at 500 characters like CONTENT. Each set overwrites the previous reason
				// instead of appending, so only the latest one is kept.
				if(value.Length < 500)
					this.lastreason = value;
				else
					this.lastreason = value.Substring(0,500);
			}
		}
        /// <summary>
        /// 状态
        /// </summary>
		public int STATE
		{
			get{ return this.state; }
			set{ this.state = value; }
		}
        /// <summary>
        /// 活动编号
        /// </summary>
		public long ACTIVITYOID
		{
			get{ return this.activityoid; }
			set{ this.activityoid = value; }
		}
        /// <summary>
        /// 是否发送短信
        /// </summary>
		public int ISSENDPHONE
		{
			get{ return this.issendphone; }
			set{ this.issendphone = value; }
		}
        /// <summary>
        /// 发送人姓名
        /// </summary>
		public string SENDERNAME
		{
			get{ return this.sendername; }
			set{ this.sendername = value; }
		}
        /// <summary>
        /// 接收人姓名
        /// </summary>
		public string ACCEPTERNAME
		{
			get{ return this.acceptername; }
			set{ this.acceptername = value; }
		}

        /// <summary>
        /// The paging values are plain ints with no range checks, so zero or negative sizes are
        /// stored as given.
        /// </summary>
        private int vCurPage;    //	当前分页大小
        
		/// <summary>
		/// 当前分页大小
		/// </summary>
		public int para_CurPage
		{
			get{ return vCurPage; }
			set{ vCurPage = value; }
		}
		private int vPageSize;

		/// <summary>
		/// 设置分页大小
		/// </summary>
		public int para_PageSize
		{
			get{ return vPageSize; }
			set{ vPageSize = value; }
		}
		private int vPageConut;

		/// <summary>
		/// 总页数
		/// </summary>
		public int para_PageCount
		{
			get{ return vPageConut; }
			set{ vPageConut = value; }
		}

		private int vPageTotalCount;
		/// <summary>
		/// 总记录数
		/// </summary>
		public int para_PageTotalCount
		{
			get{ return vPageTotalCount; }
			set{ vPageTotalCount = value; }
		}

        /// <summary>
        /// The query dates are strings, not DateTime, so no format is enforced here; any parsing is
        /// left to the code that reads them.
        /// </summary>
        private string vStartDate;
        /// <summary>
        /// 查询起始时间
        /// </summary>
        public string para_StartDate
        {
            get { return vStartDate; }
            set { vStartDate = value; }
        }

        private string vEndDate;
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public string para_EndDate
        {
            get { return vEndDate; }
            set { vEndDate = value; }
        }

 		/// <summary>
		/// 经办人Oid
		/// </summary>
		public long Assignmentoid
		{
			get{ return this.assignmentoid; }
			set{ this.assignmentoid = value; }
		}
		#endregion
	}
}
