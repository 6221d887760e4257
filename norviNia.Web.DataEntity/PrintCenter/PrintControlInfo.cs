/*
 * Holds one print-control record plus a group of para_-prefixed values, as serializable data.
 * Almost every property is a direct get/set over a v-prefixed field. The one exception is Subject,
 * whose setter trims long text before storing it. The para_ members keep dates as strings and page
 * figures as ints.
 */
using System;

namespace norviNia.Web.DataEntity.PrintCenter
{
	/// <summary>
	/// 打印控制的一??据
	/// </summary>
	[Serializable]
	public class PrintControlInfo
	{
		/// <summary>
		/// 唯一?
		/// </summary>
		public long OID
		{
			get { return vOID; }
			set { vOID = value; }
		}

		/// <summary>
		/// 流程ID
		/// </summary>
		public long ProcessOID
		{
			get { return vProcessOID; }
			set { vProcessOID = value; }
		}

		/// <summary>
		/// 流程主题
		/// </summary>
		public string Subject
		{
			get { return vSubject; }
			// Text shorter than 200 characters is stored unchanged, and anything longer is cut to
			// its first 200. For example, a 250-character subject keeps characters 0–199. A
			// subject of exactly 200 takes the Substring branch but comes back whole. Either way,
			// a stored subject never exceeds 200 characters.
			set { if (value.Length < 200) vSubject = value; else vSubject = value.Substring(0, 200); }
		}

		/// <summary>
		/// 打印人
		/// </summary>
		public long PrinterOID
		{
			get { return vPrinterOID; }
			set { vPrinterOID = value; }
		}

		/// <summary>
		/// 打印人部?岗位
		/// </summary>
		public long PrinterPostOID
		{
			get { return vPrinterPostOID; }
			set { vPrinterPostOID = value; }
		}

		/// <summary>
		/// 已打印数量
		/// </summary>
		public int PrintedCount
		{
			// PrintedCount and ChangedCount are independent ints, and neither setter updates or
			// checks the other.
			get { return vPrintedCount; }
			set { vPrintedCount = value; }
		}

		/// <summary>
		/// 调?数量
		/// </summary>
		public int ChangedCount
		{
			get { return vChangedCount; }
			set { vChangedCount = value; }
		}

		/// <summary>
		/// ??
		/// </summary>
		public DateTime CreaterTime
		{
			get { return vCreaterTime; }
			set { vCreaterTime = value; }
		}

		/// <summary>
		/// 表的?除位
		/// 0表示正常，1表示被??，如需物理?除，直接?全部?除即可。
		/// </summary>
		public int DeleteFlag
		{
			// DeleteFlag is a plain int, so values other than those named in its remark are
			// accepted without error.
			get { return vDeleteFlag; }
			set { vDeleteFlag = value; }
		}

		/// <summary>
		/// 最上?打印人
		/// </summary>
		public long PrinterTopOID
		{
			get { return vPrinterTopOID; }
			set { vPrinterTopOID = value; }
		}

		/// <summary>
		/// 打印表单名称
		/// </summary>
		public string para_FormName
		{
			get { return vFormName; }
			set { vFormName = value; }
		}

		/// <summary>
		/// 打印范?起始日期
		/// </summary>
		public string para_StartDate
		{
			// The start and end dates are held as strings, so they are not parsed here and nothing
			// checks that the start comes before the end.
			get { return vStartDate; }
			set { vStartDate = value; }
		}

		/// <summary>
		/// 打印范?截止日期
		/// </summary>
		public string para_EndDate
		{
			get { return vEndDate; }
			set { vEndDate = value; }
		}

		/// <summary>
		/// 打印人所属的最??部?名称
		/// </summary>
		public string para_DepName
		{
			get { return vDepName; }
			set { vDepName = value; }
		}

		/// <summary>
		/// 打印人名称
		/// </summary>
		public string para_OperatorName
		{
			get { return vOperatorName; }
			set { vOperatorName = value; }
		}

		/// <summary>
		/// 当前?
		/// </summary>
		public int para_Curpage
		{
			get { return vCurpage; }
			set { vCurpage = value; }
		}

		/// <summary>
		/// 分?大小
		/// </summary>
		public int para_PageSize
		{
			// para_PageSize, para_PageCount and para_PageTotalCount are stored separately, and the
			// class never derives the page count from the total and the page size.
			get { return vPageSize; }
			set { vPageSize = value; }
		}

		/// <summary>
		/// ?回??
		/// </summary>
		public int para_PageCount
		{
			get { return vPageCount; }
			set { vPageCount = value; }
		}

		/// <summary>
		/// ?回?据量
		/// </summary>
		public int para_PageTotalCount
		{
			get { return vPageTotalCount; }
			set { vPageTotalCount = value; }
		}

		#region private
		private long vOID;
		private long vProcessOID;
		private string vSubject;
		private long vPrinterOID;
		private long vPrinterPostOID;
		private int vPrintedCount;
		private int vChangedCount;
		private DateTime vCreaterTime;
		private int vDeleteFlag;
		private long vPrinterTopOID;
		private string vFormName;
		private string vStartDate;
		private string vEndDate;
		private int vCurpage;
		private int vPageSize;
		private int vPageCount;
		private string vDepName;
		private string vOperatorName;
		private int vPageTotalCount;
		#endregion
	}
}
