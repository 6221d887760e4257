/*
 * Builds HTML and image reports from workflow trace data, and groups delay, return and refusal
 * statistics from caller-supplied SQL into HTML tables. It also builds data-entry cards for
 * configurable tables by merging the configured column metadata with the physical table schema.
 * constructCardUI gets its schema from getFormattedSchemaTable unless a schema is passed in. It
 * then calls addColumnTD for each cell, and addColumnTD relies on GetBuildInColumnValueString,
 * formatXBizColVal and parseRefCol. Four per-instance dictionaries cache department names, post
 * and user department ids, and user names, so each key costs at most one lookup for the lifetime
 * of the instance. The remaining methods are independent helpers for bulletins, memo reminders,
 * operation logging, temporary-file cleanup and mhtml upload checks.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Common
{
	#region (+)public class ADClass2

	public class ADClass2
	{
		#region (*)generate traceList html

		/// <summary>
		/// Builds a complete HTML page by string concatenation: a centred title, a bordered table
		/// with one row per trace row, and a right-aligned print date. The activity column appears
		/// in both the header and the rows only when bizOID &gt; 0. Keep the header and row
		/// conditions identical, or the cells will shift under the wrong headings.
		/// </summary>
		public string GenTraceListHtml(DataTable traceListTable, long procOID, long bizOID, string subject)
		{
			string html = "";

			// A null subject becomes empty, so the Replace chains below do not throw.
			subject = (subject ?? "");

			html += string.Format("<HTML><HEAD><TITLE>{0}(审批单)</TITLE></HEAD><BODY style=\"font-size: 9pt;\">", subject.Replace("<", "&lt;").Replace(">", "&gt;"));

			//------------------------------------------------------------
			//print title

			html += "<div style=\"text-align: center\">";
			// The visible title escapes &, ", < and > before insertion. The page title above only
			// replaces < and >.
			html += string.Format("<span style=\"color: #000000; font-size: 16pt; font-family:黑体; font-weight:bold;\">{0}</span><BR />", subject.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
			html += "<span style=\"color: #000000; font-size: 14pt; font-family:楷体_GB2312; font-weight:bold\">（审批单）</SPAN><BR /><BR />";
			html += "</div>";

			//------------------------------------------------------------
			//print table

			html += "<TABLE cellspacing=\"1\" cellpadding=\"1\" border=\"1\" style=\"border-color:Black;border-width:1px;border-style:Solid;width:100%;border-collapse:collapse;\">";
			// tdFmt1 is used for the header cells and keeps each label on one line. tdFmt2 is used
			// for every data cell.
			string tdFmt1 = "<TD style=\"height:25px\" nowrap>{0}</TD>";
			string tdFmt2 = "<TD style=\"height:25px;font-size:9pt\">{0}</TD>";

			//table head
			html += "<TR style=\"background:#EEEEEE; font-size:10pt; font-weight:bold\">";
			html += string.Format(tdFmt1, "序号");
			// Must mirror the ActivityName cell added per row below. Otherwise the header has a
			// different number of columns from the data.
			if (bizOID > 0) html += string.Format(tdFmt1, "处理环节");
			html += string.Format(tdFmt1, "处理人");
			html += string.Format(tdFmt1, "处理人岗位");
			html += string.Format(tdFmt1, "处理人部门");
			html += string.Format(tdFmt1, "到达时间");
			html += string.Format(tdFmt1, "离开时间");
			html += string.Format(tdFmt1, "处理状态");
			html += string.Format(tdFmt1, "处理意见");
			html += "</TR>";

			//table rows
			foreach (DataRow dr in traceListTable.Rows)
			{
				string s = "";
				html += "<TR>";
				// ID and EnterTime are inserted through string.Format without escaping, so they
				// appear in their default ToString form.
				html += string.Format(tdFmt2, dr["ID"]);
				if (bizOID > 0) html += string.Format(tdFmt2, dr["ActivityName"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["Performer"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["PerformerPost"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["PerformerDept"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["EnterTime"]);
				// A DBNull LeaveTime becomes an empty string through ToString, so steps that have
				// not been left show a blank cell.
				s = dr["LeaveTime"].ToString().Trim();
				html += string.Format(tdFmt2, s);
				html += string.Format(tdFmt2, dr["State"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				// Escaping runs before the CRLF-to-<br /> step, so the inserted tags are not
				// escaped themselves. Only CRLF pairs become breaks; a lone LF stays as text.
				s = dr["Opinion"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />");
				html += string.Format(tdFmt2, s);
				html += "</TR>";
			}

			html += "</TABLE><BR />";

			//------------------------------------------------------------
			//print date

			html += "<div style=\"text-align: right\">";
			// The print date comes from the server clock at generation time, not from the trace
			// data.
			html += string.Format("<span style=\"font-size: 9pt\">打印日期：{0}</span><BR />", DateTime.Now.ToString("yyyy年MM月dd日"));
			html += "</DIV>";

			//------------------------------------------------------------

			html += "</BODY></HTML>";

			return html;
		}

		/// <summary>
		/// Same layout as the overload above, with three differences. isFree hides the activity
		/// column (the reverse of the bizOID &gt; 0 test). The subtitle line is added only when the
		/// subtitle is non-empty. The print date is optional.
		/// </summary>
		public string GenTraceListHtml(DataTable traceListTable, bool isFree, string title, string subTitle, bool genPrintDate)
		{
			string html = "";

			// Both titles are null-safe and trimmed. The subtitle check further down compares
			// against the trimmed value, so a whitespace-only subtitle adds no line.
			title = (title ?? ("")).Trim();
			subTitle = (subTitle ?? ("")).Trim();

			// The page title joins title and subtitle with all CR and LF characters removed, so
			// the head element stays on one line. Only < and > are escaped here.
			html += string.Format("<HTML><HEAD><TITLE>{0}</TITLE></HEAD><BODY style=\"font-size: 9pt;\">",
				title.Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Replace("<", "&lt;").Replace(">", "&gt;") +
				subTitle.Replace("\r\n", "").Replace("\r", "").Replace("\n", "").Replace("<", "&lt;").Replace(">", "&gt;"));

			//------------------------------------------------------------
			//print title

			html += "<div style=\"text-align: center\">";
			// Only the visible title and subtitle escape &, " and markup characters. Their line
			// breaks are kept as they are, unlike in the page title.
			html += string.Format("<span style=\"color: #000000; font-size: 16pt; font-family:'黑体'; font-weight:bold;\">{0}</span><BR />",
				title.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
			if (subTitle != "") html += string.Format("<span style=\"color: #000000; font-size: 16pt; font-family:'楷体'; font-weight:bold\">{0}</SPAN><BR />", subTitle.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
			html += "<BR />";
			html += "</div>";

			//------------------------------------------------------------
			//print table

			html += "<TABLE cellspacing=\"1\" cellpadding=\"1\" border=\"1\" style=\"border-color:Black;border-width:1px;border-style:Solid;width:100%;border-collapse:collapse;\">";
			string tdFmt1 = "<TD style=\"height:25px\" nowrap>{0}</TD>";
			string tdFmt2 = "<TD style=\"height:25px;font-size:9pt\">{0}</TD>";

			//table head
			html += "<TR style=\"background:#EEEEEE; font-size:10pt; font-weight:bold\">";
			html += string.Format(tdFmt1, "序号");
			// Must match the ActivityName cell under the same condition in the row loop.
			if (!isFree) html += string.Format(tdFmt1, "处理环节");
			html += string.Format(tdFmt1, "处理人");
			html += string.Format(tdFmt1, "处理人岗位");
			html += string.Format(tdFmt1, "处理人部门");
			html += string.Format(tdFmt1, "到达时间");
			html += string.Format(tdFmt1, "离开时间");
			html += string.Format(tdFmt1, "处理状态");
			html += string.Format(tdFmt1, "处理意见");
			html += "</TR>";

			//table rows
			foreach (DataRow dr in traceListTable.Rows)
			{
				string s = "";
				html += "<TR>";
				html += string.Format(tdFmt2, dr["ID"]);
				if (!isFree) html += string.Format(tdFmt2, dr["ActivityName"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["Performer"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["PerformerPost"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["PerformerDept"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				html += string.Format(tdFmt2, dr["EnterTime"]);
				s = dr["LeaveTime"].ToString().Trim();
				html += string.Format(tdFmt2, s);
				html += string.Format(tdFmt2, dr["State"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;"));
				// Same ordering as the first overload: escape first, then turn CRLF into <br />,
				// so the inserted line breaks survive as markup.
				s = dr["Opinion"].ToString().Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br />");
				html += string.Format(tdFmt2, s);
				html += "</TR>";
			}

			html += "</TABLE><BR />";

			//------------------------------------------------------------
			//print date

			if (genPrintDate)
			{
				html += "<div style=\"text-align: right\">";
				html += string.Format("<span style=\"font-size: 9pt\">打印日期：{0}</span><BR />", DateTime.Now.ToString("yyyy年MM月dd日"));
				html += "</div>";
			}

			//------------------------------------------------------------

			html += "</BODY></HTML>";

			return html;
		}

		#endregion

		#region (*)generate process gantt chart

		/// <summary>
		/// 生成流程甘特图
		/// </summary>
		public byte[] GenGanttChart(Process proc, TraceEntryList traceList, System.Drawing.Imaging.ImageFormat imgFormat)
		{
			// Convenience overload that discards the image width and height returned by the full
			// overload.
			int imgWidth, imgHeight;
			return GenGanttChart(proc, traceList, imgFormat, out imgWidth, out imgHeight);
		}

		/// <summary>
		/// 生成流程甘特图，并返回图片的宽度和高度
		/// </summary>
		public byte[] GenGanttChart(Process proc, TraceEntryList traceList, System.Drawing.Imaging.ImageFormat imgFormat, out int imgWidth, out int imgHeight)
		{
			// The out values must be assigned before the early return, so a null result always
			// comes with zero dimensions.
			imgWidth = 0;
			imgHeight = 0;

			// A missing process or trace list gives null, not an empty chart.
			if (proc == null || traceList == null) return null;

			// Each trace entry becomes one chart action, in list order. The document then renders
			// every action together into an image.
			NorvaNia.Document document = new NorvaNia.Document();
			document.ProjectCnName = proc.Subject;

			for (int i = 0; i < traceList.Count; i++)
			{
				TraceEntry trace = traceList[i];

				NorvaNia.Action action = new NorvaNia.Action();

				action.StartDate = trace.EnterTime;
				// A LeaveTime of DateTime.MinValue marks a step that has not been left. EndDate
				// stays unset, so the chart sees the step as still open.
				if (trace.LeaveTime != DateTime.MinValue) action.EndDate = trace.LeaveTime;
				action.ActionName = trace.ActivityName;
				// One user/post lookup per trace entry. The top text holds the user name and the
				// bottom text holds the department path of the post.
				PublicAssistant.asDeptPostUserInfo deptPostUserInfo = PublicAssistant.GetDeptPostUserInfo(trace.PerformerOID, trace.PerformerPostOID, false);
				action.TopText = deptPostUserInfo.userName;
				action.RightText = trace.Opinion;
				action.BottomText = deptPostUserInfo.postDeptPath;

				//关系
				action.ID = trace.AssignOID.ToString();
				string toAssignOIDsStr = "";
				foreach (long oid in trace.ToAssignOIDs)
				{
					if (toAssignOIDsStr == "")
						toAssignOIDsStr = oid.ToString();
					else
						toAssignOIDsStr += "," + oid.ToString();
				}
				if (toAssignOIDsStr.Length > 0)
				{
					// The assignment state decides whether the links are drawn as forward or back
					// relations. In any other state the targets are ignored and no link is drawn.
					if (trace.State == AssignmentState.已转交 || trace.State == AssignmentState.转交返回)
						action.ToForwardActionID = toAssignOIDsStr;
					else if (trace.State == AssignmentState.退回返回 || trace.State == AssignmentState.退回提交)
						action.ToBackActionID = toAssignOIDsStr;
				}

				//是否延时
				action.IsDelay = trace.IsDelayed(proc.State);
				if (action.IsDelay)	action.InText = BaseHelper.MinutesToTimeTextDescription(trace.GetDelayedMinutes(proc.State));

				document.Add(action);
			}

			// Returns the encoded image bytes and fills the out dimensions.
			return document.GanttChartLegend(imgFormat, out imgWidth, out imgHeight);
		}

		#endregion

		#region (*)统计流程超时情况

		/// <summary>
		/// Runs the caller's SQL and merges its rows into one row per (process, department,
		/// performer). The SQL must return the columns procoid, deptoid, performeroid, procstate,
		/// actstate, assignstate, limitdate, leavetime, subject and username. For each group the
		/// result is the longest delay, or the sum of delays when the assessSumDelayedDays setting
		/// is on. The table is then rendered as HTML with a numbered column.
		/// </summary>
		public string GenAssess_Delays(string sql, string deptOrUserName, string bizName, string dtStr)
		{
			DataSet ds = this._dbHelper.ExecuteDataSet(sql);

			//==========================================================
			//延时流程处理情况

			DataTable dtDelays = new DataTable("DTDelays");
			// The first four columns carry display text. The lowercase columns hold the grouping
			// keys and the raw minute count, which the duplicate lookup and the sort expressions
			// use.
			dtDelays.Columns.Add("流程名称", typeof(string));
			dtDelays.Columns.Add("延时部门", typeof(string));
			dtDelays.Columns.Add("延时责任人", typeof(string));
			dtDelays.Columns.Add("延时天数（天）", typeof(string));
			dtDelays.Columns.Add("procoid", typeof(long));
			dtDelays.Columns.Add("deptoid", typeof(long));
			dtDelays.Columns.Add("useroid", typeof(long));
			dtDelays.Columns.Add("delayedminutes", typeof(int));
			// A negative precision (the default is -1) shows delays as a time description. Zero or
			// more shows decimal days, truncated by getDelayedDays.
			int delayDaysPrecision = SysBizInfo.SysBizString.Instance.ParseConfigInt32("assessDelayedDaysPrecision", -1);
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				long procOID = Convert.ToInt64(dr["procoid"]);
				long deptOID = Convert.ToInt64(dr["deptoid"]);
				long userOID = Convert.ToInt64(dr["performeroid"]);
				ProcessState procState = (ProcessState)Convert.ToInt32(dr["procstate"]);
				Convert.ToInt32(dr["actstate"]);
				AssignmentState assignState = (AssignmentState)Convert.ToInt32(dr["assignstate"]);
				// limitdate is cast directly, so every row must have a non-null limit. leavetime
				// is the only column checked for DBNull.
				DateTime limitDate = (DateTime)dr["limitdate"];
				DateTime leaveTime = DateTime.MinValue;
				if (dr["leavetime"] != DBNull.Value) leaveTime = (DateTime)dr["leavetime"];

				int delayedMinutes = 0;
				// Assignments that are still pending count delay up to the current time, and only
				// while the process is running. Every other state counts from the limit to the
				// leave time. Example: limit at 10:00, left at 12:30:40, delay 150 minutes
				// (floored). A null leave time stays MinValue, so it gives 0.
				switch (assignState)
				{
					case AssignmentState.未签收:
					case AssignmentState.签收未办:
					case AssignmentState.挂起未办:
						if (procState == ProcessState.运行中 && DateTime.Now > limitDate)
						{
							TimeSpan ts = DateTime.Now - limitDate;
							delayedMinutes = (int)Math.Floor(ts.TotalMinutes);
						}
						break;
					default:
						if (leaveTime > limitDate)
						{
							delayedMinutes = (int)Math.Floor((leaveTime - limitDate).TotalMinutes);
						}
						break;
				}

				//筛查有无同一流程、部门、责任人已经存在的记录
				DataRow[] drsP = dtDelays.Select(string.Format("procoid={0} and deptoid={1} and useroid={2}", procOID, deptOID, userOID));
				if (drsP.Length > 0)
				{
					//取较长的一个延时天数
					int dmtDB = Convert.ToInt32(drsP[0]["delayedminutes"]);
					// Merge rule: with assessSumDelayedDays on, 120 stored minutes plus 60 new
					// give 180. Otherwise the larger value wins and 120 stays.
					if (SysBizString.Instance.ParseConfigBoolean("assessSumDelayedDays", false))
					{
						dmtDB = dmtDB + delayedMinutes;
						drsP[0]["delayedminutes"] = dmtDB;
					}
					else
					{
						if (delayedMinutes > dmtDB)
						{
							dmtDB = delayedMinutes;
							drsP[0]["delayedminutes"] = dmtDB;
						}
					}
					// The display text is rebuilt from the merged minutes. A total of zero leaves
					// the cell blank.
					drsP[0]["延时天数（天）"] = "";
					if (dmtDB > 0)
					{
						if (delayDaysPrecision < 0)
							drsP[0]["延时天数（天）"] = BaseHelper.MinutesToTimeTextDescription(dmtDB);
						else
							drsP[0]["延时天数（天）"] = this.getDelayedDays(dmtDB, delayDaysPrecision);
					}
				}
				else
				{
					// The department path is looked up only once per new group. When
					// assessTruncateDeptName is on (the default), it is cut at the first
					// backslash, so "Head\Branch" becomes "Head". A backslash at index 0 is not
					// cut.
					string deptName = GetDeptName(deptOID, false);
					if (SysBizString.Instance.ParseConfigBoolean("assessTruncateDeptName", true))
					{
						int slash = deptName.IndexOf("\\");
						if (slash > 0) deptName = deptName.Substring(0, slash);
					}
					DataRow newDr = dtDelays.NewRow();
					newDr["procoid"] = procOID;
					newDr["deptoid"] = deptOID;
					newDr["useroid"] = userOID;
					newDr["delayedminutes"] = delayedMinutes;
					newDr["流程名称"] = dr["subject"];
					newDr["延时部门"] = deptName;
					newDr["延时责任人"] = dr["username"];
					newDr["延时天数（天）"] = "";
					if (delayedMinutes > 0)
					{
						if (delayDaysPrecision < 0)
							newDr["延时天数（天）"] = BaseHelper.MinutesToTimeTextDescription(delayedMinutes);
						else
							newDr["延时天数（天）"] = this.getDelayedDays(delayedMinutes, delayDaysPrecision);
					}
					dtDelays.Rows.Add(newDr);
				}
			}

			//==========================================================

			string assessTitle = "延时情况统计表";
			// The optional department or user name goes on a second title line after CRLF.
			if (!string.IsNullOrEmpty(deptOrUserName))
			{
				assessTitle += string.Format("\r\n({0})", deptOrUserName);
			}

			// By default the rows are grouped by process (newest OID first), then by department,
			// then by the longest delay. assessSortByDelayedDays puts the delay first.
			string sortStr = "procoid desc, 延时部门, delayedminutes desc";
			if (SysBizString.Instance.ParseConfigBoolean("assessSortByDelayedDays", false))
			{
				sortStr = "delayedminutes desc, procoid desc, 延时部门";
			}

			return BaseHelper.FormatDataTableHtml(dtDelays, null, sortStr, 0, 3, null, null, "序号", 1, assessTitle, ConfigurationManager.AppSettings["exportTableHeadStyle"], false, ConfigurationManager.AppSettings["exportTableRowHeadStyle"], "<br />", null);
		}

		/// <summary>
		/// Converts minutes to days (1440 per day) and cuts the decimal part of the float's default
		/// string to precision digits, without rounding. Example: 2000 minutes gives "1.388889";
		/// precision 2 gives "1.38", precision 0 gives "1", and precision 9 returns the whole
		/// string. It splits on '.', so if the current culture writes another decimal separator,
		/// the string comes back unchanged.
		/// </summary>
		private string getDelayedDays(int delayedMinutes, int precision)
		{
			float dmf = delayedMinutes / 1440f;
			string dmFstr = dmf.ToString();
			string[] strs = dmFstr.Split('.');
			if (strs.Length == 1 || strs[1] == "")
				return dmFstr;
			else
			{
				if (precision <= 0) return strs[0];
				if (precision > strs[1].Length) return dmFstr;
				return string.Format("{0}.{1}", strs[0], strs[1].Substring(0, precision));
			}
		}

		#endregion

		/// <summary>
		/// Wraps the caller's SQL as a derived table and sums backedtimes per process, department,
		/// user, subject and user name. The inner query must expose those columns. The department
		/// column is blank in SQL and is filled by callbackFormatHtml_BackedTimes as each row is
		/// rendered.
		/// </summary>
		public string GenAssess_BackedTimes(string sql, string deptOrUserName, string bizName, string dtStr)
		{
			sql = string.Format("select t.procoid, t.deptoid, t.useroid, t.subject as \"流程名称\", '' as \"责任部门\", t.username as \"责任人\", sum(t.backedtimes) as \"被退回次数（次）\" from ({0}) t group by t.procoid, t.deptoid, t.useroid, t.subject, t.username", sql);

			DataSet ds = this._dbHelper.ExecuteDataSet(sql);

			string assessTitle = "退回情况统计表";
			if (!string.IsNullOrEmpty(deptOrUserName))
			{
				assessTitle += string.Format("\r\n({0})", deptOrUserName);
			}

			string sortStr = "procoid desc, 责任部门, 被退回次数（次） desc";
			// By default rows sort by process first. assessSortByBackedTimes sorts by the return
			// count first.
			if (SysBizString.Instance.ParseConfigBoolean("assessSortByBackedTimes", false))
			{
				sortStr = "被退回次数（次） desc, procoid desc, 责任部门";
			}

			return BaseHelper.FormatDataTableHtml(ds.Tables[0], null, sortStr, 3, 6, null, null, "序号", 1, assessTitle, ConfigurationManager.AppSettings["exportTableHeadStyle"], false, ConfigurationManager.AppSettings["exportTableRowHeadStyle"], "<br />", new BaseHelper.FormatDataTableHtmlDelegate(this.callbackFormatHtml_BackedTimes));
		}

		/// <summary>
		/// Same as GenAssess_BackedTimes but sums rejecttimes. The department column is filled by
		/// callbackFormatHtml_RejectTimes.
		/// </summary>
		public string GenAssess_RejectTimes(string sql, string deptOrUserName, string bizName, string dtStr)
		{
			sql = string.Format("select t.procoid, t.deptoid, t.useroid, t.subject as \"流程名称\", '' as \"责任部门\", t.username as \"责任人\", sum(t.rejecttimes) as \"拒签次数（次）\" from ({0}) t group by t.procoid, t.deptoid, t.useroid, t.subject, t.username", sql);

			DataSet ds = this._dbHelper.ExecuteDataSet(sql);

			string assessTitle = "无理拒签情况统计表";
			if (!string.IsNullOrEmpty(deptOrUserName))
			{
				assessTitle += string.Format("\r\n({0})", deptOrUserName);
			}

			string sortStr = "procoid desc, 责任部门, 拒签次数（次） desc";
			if (SysBizString.Instance.ParseConfigBoolean("assessSortByRejectTimes", false))
			{
				sortStr = "拒签次数（次） desc, procoid desc, 责任部门";
			}

			return BaseHelper.FormatDataTableHtml(ds.Tables[0], null, sortStr, 3, 6, null, null, "序号", 1, assessTitle, ConfigurationManager.AppSettings["exportTableHeadStyle"], false, ConfigurationManager.AppSettings["exportTableRowHeadStyle"], "<br />", new BaseHelper.FormatDataTableHtmlDelegate(this.callbackFormatHtml_RejectTimes));
		}

		/// <summary>
		/// Turns the raw value of a built-in column into display text. Null or blank values give
		/// "". Ids are resolved through the cached name lookups. CREATETIME uses a format that
		/// starts with D; for example "Dyyyy-MM-dd" applies "yyyy-MM-dd". STATE maps two process
		/// states to text. Any other case returns the trimmed raw value. A non-numeric id throws,
		/// and addColumnTD catches that and shows a format error.
		/// </summary>
		public string GetBuildInColumnValueString(string buildInColName, object colVal, string fmt)
		{
			if (colVal == null || colVal.ToString().Trim() == "") return "";

			// 部门
			if (buildInColName == "POSTDEPTOID")
			{
				return this.GetDeptName(Convert.ToInt64(colVal.ToString()), false);
			}
			// 创建者
			else if (buildInColName == "CREATOROID")
			{
				return this.GetUserName(Convert.ToInt64(colVal.ToString()));
			}
			// 创建时间
			else if (buildInColName == "CREATETIME" && fmt != null && fmt.Trim().Length > 1 && fmt.Trim().ToUpper().StartsWith("D"))
			{
				// The direct cast requires colVal to already be a DateTime. The pattern is
				// everything after the leading letter.
				return ((DateTime)colVal).ToString(fmt.Substring(1));
			}
			// 状态
			else if (buildInColName == "STATE")
			{
				// Other STATE values fall through to the raw number below.
				if (Convert.ToInt32(colVal.ToString()) == (int)ProcessState.运行中) return "审核中";
				if (Convert.ToInt32(colVal.ToString()) == (int)ProcessState.正常结束) return "已审核";
			}

			return colVal.ToString().Trim();
		}

		/// <summary>
		/// Called for each row while the HTML table is built. It writes the resolved and optionally
		/// truncated department name into the blank department column of that row.
		/// </summary>
		private string callbackFormatHtml_BackedTimes(DataRowView drv, int drvIndex)
		{
			string deptName = GetDeptName(Convert.ToInt64(drv["deptoid"]), false);
			if (SysBizString.Instance.ParseConfigBoolean("assessTruncateDeptName", true))
			{
				int slash = deptName.IndexOf("\\");
				if (slash > 0) deptName = deptName.Substring(0, slash);
			}
			drv["责任部门"] = deptName;
			return null;
		}

		/// <summary>
		/// Same department fill-in as the backed-times callback, used by the reject-times report.
		/// </summary>
		private string callbackFormatHtml_RejectTimes(DataRowView drv, int drvIndex)
		{
			string deptName = GetDeptName(Convert.ToInt64(drv["deptoid"]), false);
			if (SysBizString.Instance.ParseConfigBoolean("assessTruncateDeptName", true))
			{
				int slash = deptName.IndexOf("\\");
				if (slash > 0) deptName = deptName.Substring(0, slash);
			}
			drv["责任部门"] = deptName;
			return null;
		}

		/// <summary>
		/// Returns the full department path, caching it on first use. level2 keeps only the text
		/// before the first backslash, so "Head\Branch" gives "Head". Both forms share one cache
		/// entry because the cache always holds the full path.
		/// </summary>
		public string GetDeptName(long deptOID, bool level2)
		{
			string deptName = "";
			if (this._deptNames.ContainsKey(deptOID))
			{
				deptName = this._deptNames[deptOID];
			}
			else
			{
				deptName = PublicAssistant.GetDeptPath(deptOID, false);
				this._deptNames[deptOID] = deptName;
			}

			if (level2 && deptName.IndexOf("\\") > 0) return deptName.Substring(0, deptName.IndexOf("\\"));
			return deptName;
		}

		/// <summary>
		/// Department OID of a post, or 0 when no row is found. The result is cached, including 0,
		/// so an unknown post is queried only once per instance.
		/// </summary>
		public long GetPostDeptOID(long postOID)
		{
			if (this._postDeptOIDs.ContainsKey(postOID)) return this._postDeptOIDs[postOID];

			DatabaseHelper _DBHelper = new DatabaseHelper();
			object o = _DBHelper.ExecuteScalar(string.Format("select t.departmentoid from eng_actualpost t where t.oid = {0}", postOID));

			long postDeptOID = 0;
			if (o != null) postDeptOID = Convert.ToInt64(o.ToString());
			this._postDeptOIDs[postOID] = postDeptOID;

			return postDeptOID;
		}

		/// <summary>
		/// Same caching as GetPostDeptOID, but reads the department of a user. A missing user gives
		/// 0.
		/// </summary>
		public long GetUserDeptOID(long userOID)
		{
			if (this._userDeptOIDs.ContainsKey(userOID)) return this._userDeptOIDs[userOID];

			DatabaseHelper _DBHelper = new DatabaseHelper();
			object o = _DBHelper.ExecuteScalar(string.Format("select t.departmentoid from eng_user t where t.oid = {0}", userOID));

			long userDeptOID = 0;
			if (o != null) userDeptOID = Convert.ToInt64(o.ToString());
			this._userDeptOIDs[userOID] = userDeptOID;

			return userDeptOID;
		}

		/// <summary>
		/// Trimmed user name, or "" when no row matches. Empty results are cached as well.
		/// </summary>
		public string GetUserName(long userOID)
		{
			if (this._userNames.ContainsKey(userOID)) return this._userNames[userOID];

			DatabaseHelper _DBHelper = new DatabaseHelper();
			object o = _DBHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", userOID));

			string userName = "";
			if (o != null) userName = o.ToString().Trim();
			this._userNames[userOID] = userName;

			return userName;
		}

		/// <summary>
		/// 清除用户临时文件
		/// </summary>
		/// <param name="userOID"></param>
		public void cleanUserTmpFiles(long userOID)
		{
			try
			{
				// The directory sits two levels above the web root's physical path, under
				// files\ecofs\tmp, in a subfolder named after the user OID.
				string userTmpDir = string.Format(@"{0}\..\..\files\ecofs\tmp\{1}", SysBizString.Instance.WebRootPhysicalPath, userOID);
				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(userTmpDir);
				if (di.Exists)
				{
					// Deletes recursively. Any failure is logged through NewException and is not
					// thrown to the caller.
					di.Delete(true);
				}
			}
			catch(Exception ex)
			{
				PublicAssistant.NewException(new Exception(string.Format("cleanUserTmpFiles({0}) failed.", userOID), ex));
			}
		}

		/// <summary>
		/// 取用户桌面置顶的公告列表
		/// </summary>
		public DataTable getUserTopBulletins(long userOID)
		{
			// Returns up to topBulletinsCount (default 5) released notices for the user. Unread
			// ones come first (notread = 1), then read ones unless topBulletinsNewItemsOnly is on.
			// Each group is ordered by newest release, then highest OID. The count check runs
			// after each add, so a configured count of 0 or less still returns one row when any
			// exist.
			DbConnection conn = null;
			DbDataReader dr = null;

			try
			{
				conn = this._dbHelper.CreateConnection();
				conn.Open();
				DbCommand cmd = conn.CreateCommand();

				DataTable dt = new DataTable();
				dt.Columns.Add("notread", typeof(int));
				dt.Columns.Add("oid", typeof(long));
				dt.Columns.Add("title", typeof(string));
				dt.Columns.Add("releasetime", typeof(DateTime));

				string cmdTxtFmt = "select 1 as notread, b.OID, b.TITLE, b.RELEASETIME from FRM_NOTICEUSER a inner join FRM_NOTICE b on a.NOTICEOID=b.OID and b.RELEASETIME is not null where a.USEROID={0} and a.READTIME is null ";
				// The second branch of the union adds notices the user has already read. The same
				// ORDER BY then places them below the unread ones.
				if (!SysBizString.Instance.ParseConfigBoolean("topBulletinsNewItemsOnly", false))
				{
					cmdTxtFmt += "union select 0 as notread, b.OID, b.TITLE, b.RELEASETIME from FRM_NOTICEUSER a inner join FRM_NOTICE b on a.NOTICEOID=b.OID and b.RELEASETIME is not null where a.USEROID={0} and a.READTIME is not null ";
				}
				cmdTxtFmt += "order by notread desc, RELEASETIME desc, OID desc";

				int maxCount = SysBizString.Instance.ParseConfigInt32("topBulletinsCount", 5);
				cmd.CommandText = string.Format(cmdTxtFmt, userOID);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					DataRow newDr = dt.NewRow();
					newDr["notread"] = Convert.ToInt32(dr["notread"]);
					newDr["oid"] = Convert.ToInt64(dr["oid"]);
					newDr["title"] = dr["title"].ToString();
					newDr["releasetime"] = (DateTime)dr["releasetime"];			
					dt.Rows.Add(newDr);
					// Reading stops early instead of limiting in SQL, so the database may produce
					// more rows than are read.
					if (dt.Rows.Count >= maxCount) break;
				}
				dr.Close();

				return dt;
			}
			catch (Exception ex)
			{
				// Rethrows after the finally block has closed the reader and the connection.
				throw ex;
			}
			finally
			{
				// Both are closed only if still open, because the reader was already closed on the
				// success path.
				if (dr != null && !dr.IsClosed) dr.Close();
				if (conn != null && conn.State == ConnectionState.Open) conn.Close();
			}
		}


		#region (*)xbiz

		/// <summary>
		/// 根据物理数据表取已经格式化了的结构表
		/// </summary>
		/// <param name="tbName"></param>
		/// <returns></returns>
		public DataTable getFormattedSchemaTable(string tbName)
		{
			// Builds the column schema for a table in three passes. First it loads the configured
			// columns from the metadata table, which depends on the XBIZ_ prefix. Then it merges
			// in the physical schema: configured rows take the physical attributes, and physical
			// columns that are not configured are appended. Finally it drops configured columns
			// without an expression that no longer exist physically. A blank name returns null.
			tbName = (tbName ?? "");
			// Upper-case names are needed because all later matching against the physical schema
			// uses upper-case column names.
			tbName = tbName.Trim().ToUpper();
			if (tbName == "") return null;

			// 取相应属性列表
			List<string> buildInCols = SysBizInfo.SysBizString.Instance.xbizDataBuildInCols;

			// 初始化配置过的列
			string cmdText;
			if (tbName.StartsWith("XBIZ_"))
			{
				cmdText = string.Format("select * from eng_xbiztablecolumn where upper(tablename) = '{0}' order by orderid", tbName.Replace("'", "''"));
			}
			else
			{
				cmdText = string.Format("select * from eng_bizcolumn where upper(tablename) = '{0}' order by orderid", tbName.Replace("'", "''"));
			}
			DataTable dtSchema = this._dbHelper.ExecuteDataSet(cmdText).Tables[0];
			// Extra columns carry the physical attributes and two flags: isindic marks rows from
			// configuration, and isbuidin marks names in the built-in column list.
			dtSchema.Columns.Add("ColumnOrdinal", typeof(int));
			dtSchema.Columns.Add("ColumnSize", typeof(int));
			dtSchema.Columns.Add("IsKey", typeof(bool));
			dtSchema.Columns.Add("AllowDBNull", typeof(bool));
			dtSchema.Columns.Add("PresumedECODataType", typeof(norviNiaDataType));
			dtSchema.Columns.Add("ECODataType", typeof(norviNiaDataType));
			dtSchema.Columns.Add("IsLong", typeof(bool));
			dtSchema.Columns.Add("NumericPrecision", typeof(int));
			dtSchema.Columns.Add("NumericScale", typeof(int));
			dtSchema.Columns.Add("DataType", typeof(string));
			dtSchema.Columns.Add("DataTypeName", typeof(string));
			dtSchema.Columns.Add("isindic", typeof(int));
			dtSchema.Columns.Add("isbuidin", typeof(int));
			foreach (DataRow dr in dtSchema.Rows)
			{
				string colName = dr["columnname"].ToString().ToUpper();
				dr["tablename"] = dr["tablename"].ToString().ToUpper();
				dr["columnname"] = colName;
				// Configured rows start as nullable. The merge below overwrites this when the
				// physical column exists.
				dr["AllowDBNull"] = true;
				dr["isindic"] = 1;
				dr["isbuidin"] = buildInCols.Contains(colName) ? 1 : 0;
			}

			// 加上自动加上去的列
			DataTable bizTbSchema = this._dbHelper.GetSchemaTableWithECODataType(tbName, true);
			foreach (DataRow dr in bizTbSchema.Rows)
			{
				string colName = dr["ColumnName"].ToString().ToUpper();
				DataRow[] drs = dtSchema.Select(string.Format("columnname = '{0}'", colName));
				// A physical column with no configuration is appended only if its
				// PresumedECODataType is known. Columns of an unmapped type are left out.
				if (drs.Length == 0)
				{
					// 添加
					if (dr["PresumedECODataType"] != DBNull.Value)
					{
						DataRow newDr = dtSchema.NewRow();
						newDr["tablename"] = tbName;
						newDr["columnname"] = colName;
						newDr["cnname"] = colName;
						// Appended columns go after the current rows. With 4 configured rows, the
						// first appended gets orderid 5 and the next gets 6.
						newDr["orderid"] = dtSchema.Rows.Count + 1;
						newDr["hidecol"] = 0;
						newDr["colvaltype"] = 0;
						newDr["sumcol"] = 0;
						newDr["avgcol"] = 0;
						newDr["multiline"] = 0;
						newDr["TEXTBOXTYPE"] = 1;
						newDr["ISKEYCOL"] = 0;
						newDr["OPLOGKEYCOL"] = 0;
						newDr["ISBZITEM"] = 0;
						newDr["ColumnOrdinal"] = Convert.ToInt32(dr["ColumnOrdinal"]);
						newDr["ColumnSize"] = dr["ColumnSize"];
						// The value is compared as text, so anything other than a case-insensitive
						// "true" becomes false.
						newDr["IsKey"] = (dr["IsKey"].ToString().ToLower() == "true");
						newDr["AllowDBNull"] = dr["AllowDBNull"];
						newDr["PresumedECODataType"] = dr["PresumedECODataType"];
						newDr["ECODataType"] = dr["ECODataType"];
						// Precision and scale are copied only for numeric columns, and only when
						// the source value is not null.
						if ((norviNiaDataType)dr["PresumedECODataType"] == norviNiaDataType.Numeric)
						{
							if (dr["NumericPrecision"] != DBNull.Value) newDr["NumericPrecision"] = Convert.ToInt32(dr["NumericPrecision"]);
							if (dr["NumericScale"] != DBNull.Value) newDr["NumericScale"] = Convert.ToInt32(dr["NumericScale"]);
						}
						newDr["IsLong"] = (dr["IsLong"].ToString().ToLower() == "true");
						newDr["DataType"] = dr["DataType"];
						newDr["DataTypeName"] = dr["DataTypeName"];
						newDr["isindic"] = 0;
						newDr["isbuidin"] = buildInCols.Contains(colName) ? 1 : 0;
						dtSchema.Rows.Add(newDr);
					}
				}
				else
				{
					// 更新
					drs[0]["ColumnOrdinal"] = Convert.ToInt32(dr["ColumnOrdinal"]);
					drs[0]["ColumnSize"] = dr["ColumnSize"];
					drs[0]["IsKey"] = (dr["IsKey"].ToString().ToLower() == "true");
					drs[0]["AllowDBNull"] = dr["AllowDBNull"];
					drs[0]["PresumedECODataType"] = dr["PresumedECODataType"];
					drs[0]["ECODataType"] = dr["ECODataType"];
					// The null check comes first because configured rows may match a physical
					// column whose type is unmapped.
					if (dr["PresumedECODataType"] != DBNull.Value && (norviNiaDataType)dr["PresumedECODataType"] == norviNiaDataType.Numeric)
					{
						if (dr["NumericPrecision"] != DBNull.Value) drs[0]["NumericPrecision"] = Convert.ToInt32(dr["NumericPrecision"]);
						if (dr["NumericScale"] != DBNull.Value) drs[0]["NumericScale"] = Convert.ToInt32(dr["NumericScale"]);
					}
					drs[0]["IsLong"] = (dr["IsLong"].ToString().ToLower() == "true");
					drs[0]["DataType"] = dr["DataType"];
					drs[0]["DataTypeName"] = dr["DataTypeName"];
				}
			}

			// 去除已经不存在的列
			List<DataRow> drsToDelete = new List<DataRow>();
			foreach (DataRow dr in dtSchema.Rows)
			{
				// A row with an expression is a computed column. It is forced to numeric and
				// non-key, and it is kept even with no physical column behind it.
				if (dr["colexp"].ToString().Trim() != "")
				{
					dr["PresumedECODataType"] = norviNiaDataType.Numeric;
					dr["IsKey"] = false;
				}
				else
				{
					DataRow[] drs = bizTbSchema.Select(string.Format("columnname = '{0}'", dr["columnname"]));
					if (drs.Length == 0) drsToDelete.Add(dr);
				}
			}

			// Rows are removed in a second loop because removing them from Rows during the foreach
			// would throw.
			foreach (DataRow dr in drsToDelete)
			{
				dtSchema.Rows.Remove(dr);
			}

			return dtSchema;
		}

		/// <summary>
		/// 从DataTable取指定columnName的一个XBizColumnSchema（效率略低）
		/// </summary>
		/// <param name="dtSchema"></param>
		/// <param name="colName"></param>
		/// <returns></returns>
		public XBizColumnSchema getXBizColSchema(DataTable dtSchema, string colName)
		{
			// Linear, case-insensitive scan. Returns a schema for the first matching row, or null
			// when no row matches.
			for (int i = 0; i < dtSchema.Rows.Count; i++)
			{
				if (colName.ToUpper() == dtSchema.Rows[i]["columnname"].ToString().ToUpper())
				{
					return new XBizColumnSchema(dtSchema, i);
				}
			}

			return null;
		}

		/// <summary>
		/// 格式化一个列的数据
		/// </summary>
		/// <param name="strVal"></param>
		/// <param name="originalVal"></param>
		/// <param name="fmt"></param>
		/// <returns></returns>
		public string formatXBizColVal(string strVal, object originalVal, string fmt)
		{
			// The first letter of fmt picks the kind of formatting (case-insensitive). N is a
			// numeric format, D a date format, S a template where {col_val} is replaced. For
			// example "N0.00" with "3.14159" gives "3.14", and "S{col_val} kg" with "5" gives "5
			// kg". A value that does not parse returns strVal unchanged. A format string that
			// throws returns null, which addColumnTD shows as a format error.
			if (fmt.ToUpper().StartsWith("N"))
			{
				try
				{
					double n = 0;
					if (double.TryParse(strVal, out n))
						return n.ToString(fmt.Substring(1));
				}
				catch
				{
					return null;
				}
			}
			else if (fmt.ToUpper().StartsWith("D"))
			{
				try
				{
					DateTime d = DateTime.MinValue;
					// A real DateTime original is used as is. Text is parsed, and a failed parse
					// leaves MinValue, which falls through to returning strVal.
					if (originalVal is DateTime)
					{
						d = (DateTime)originalVal;
					}
					else
					{
						DateTime.TryParse(strVal, out d);
					}
					if (d != DateTime.MinValue)
					{
						return d.ToString(fmt.Substring(1));
					}
				}
				catch
				{
					return null;
				}
			}
			else if (fmt.ToUpper().StartsWith("S"))
			{
				try
				{
					return fmt.Substring(1).Replace("{col_val}", strVal);
				}
				catch
				{
					return null;
				}
			}

			return strVal;
		}

		/// <summary>
		/// 根据数据和表结构构建输入数据的UI
		/// </summary>
		/// <param name="cardUIType">0：列表查看信息；1：卡片增加数据；其他：卡片查看或修改数据</param>
		/// <param name="tbCtrls"></param>
		/// <param name="uiColCount">每行显示列数，即标签加数据为一个单位</param>
		/// <param name="ctrlIDFmt">控件ID的格式：含占位符占位列名，例如：ctrl_{0}</param>
		/// <param name="buildInCols">内置列，编辑数据时不为这些列生成输入框</param>
		/// <param name="webPage">页面</param>
		/// <param name="assignOID">办理任务</param>
		/// <param name="performerPostOID">办理岗位</param>
		/// <param name="noDefValTip">增加数据时，只能选值且有缺省值的列若未取到值则采用此值</param>
		public void constructCardUI(string xbizName, int cardUIType, HtmlTable tbCtrls, int uiColCount, string ctrlIDFmt, List<string> buildInCols, Page webPage,
			long assignOID, long performerPostOID, string noDefValTip, DataTable xbizSchema, DataRow dataRow, string xbizTitle, bool forExport, EventHandler ddlSelectedIndexChangedHandler)
		{
			// Lays out the columns uiColCount per row, each as a label cell plus a data cell.
			// cardUIType 0 is read-only view, 1 is add, and any other value is edit. A column
			// count of zero or less becomes 2.
			if (uiColCount <= 0) uiColCount = 2;

			try
			{
				DataTable dtSchema;
				// A schema passed in is copied, so the removals below do not change the caller's
				// table.
				if (xbizSchema == null)
					dtSchema = this.getFormattedSchemaTable(xbizName);
				else
					dtSchema = xbizSchema.Copy();

				string cond = "";

				List<DataRow> drsToDelete = new List<DataRow>();
				foreach (DataRow dr in dtSchema.Rows)
				{
					XBizColumnSchema colSchema = new XBizColumnSchema(dr);

					// View mode hides built-in columns that are not configured, and builds a key
					// condition from dataRow for computed columns. Edit and add modes hide every
					// built-in column and every computed column.
					if (cardUIType == 0)
					{
						if (buildInCols.Contains(colSchema.Name) && !colSchema.IsInDic) drsToDelete.Add(dr);

						if (dataRow != null && colSchema.IsKey)
						{
							string s = dataRow[colSchema.Name].ToString();
							// An empty key value stops the whole card, because computed values
							// could not be located without it.
							if (s == "") throw new Exception(string.Format("无法获取主键条件：主键({0})值为空", colSchema.Name));
							// Dates go through the database-specific expression helper. Strings
							// are quoted with doubled single quotes, and numbers go in as they
							// are. Example: ID = 5 and CODE = A'B give "a.ID = 5 and a.CODE =
							// 'A''B'".
							if (colSchema.PresumedECODataType == norviNiaDataType.DateTime) s = PublicAssistant.GetStringToDateTimeExp(this._dbHelper, (DateTime)dataRow[colSchema.Name]);
							else if (colSchema.PresumedECODataType == norviNiaDataType.String) s = "'" + s.Replace("'", "''") + "'";
							if (cond == "")
							{
								cond = string.Format("a.{0} = {1}", colSchema.Name, s);
							}
							else
							{
								cond += string.Format(" and a.{0} = {1}", colSchema.Name, s);
							}
						}
					}
					else
					{
						if (buildInCols.Contains(colSchema.Name) || colSchema.ColExp != "") drsToDelete.Add(dr);
					}
				}

				foreach (DataRow dr in drsToDelete)
				{
					dtSchema.Rows.Remove(dr);
				}

				// An empty column list after filtering is an error, not an empty card.
				if (dtSchema.Rows.Count == 0) throw new Exception("未取到物理数据表结构信息。");

				// Row count is the ceiling of columns / uiColCount. For example, 7 columns at 2
				// per row give 3 full rows plus 1, so 4.
				int rows = dtSchema.Rows.Count / uiColCount;
				if (rows * uiColCount < dtSchema.Rows.Count) rows++;
				tbCtrls.Rows.Clear();

				HtmlTableRow tr;
				HtmlTableCell td;

				// The export title row spans uiColCount * 2 cells, one label plus one data cell
				// per column.
				if (forExport && xbizTitle != null && xbizTitle.Trim() != "")
				{
					tr = new HtmlTableRow();
					td = new HtmlTableCell();
					td.Attributes["style"] = ConfigurationManager.AppSettings["exportTableHeadStyle"];
					td.InnerHtml = cfg.ReplaceForInnerText(xbizTitle).Replace("\r\n", "<br />");
					if (uiColCount >= 1) td.ColSpan = uiColCount * 2;
					tr.Cells.Add(td);
					tbCtrls.Rows.Add(tr);
				}

				int j = 0;
				for (int i = 0; i < rows; i++)
				{
					j = i * uiColCount;

					tr = new HtmlTableRow();
					// Alternating row classes are used only on screen; exports get no class.
					if (!forExport)
					{
						if (i % 2 == 0)
							tr.Attributes["class"] = "inputRow";
						else
							tr.Attributes["class"] = "inputRowAlt";
					}
					for (int k = j; k < j + uiColCount; k++)
					{
						if (k < dtSchema.Rows.Count)
						{
							XBizColumnSchema colSchema = new XBizColumnSchema(dtSchema.Rows[k]);
							object o = null;
							if (dataRow != null)
							{
								// Computed columns are read with one scalar query per column,
								// using the key condition. A null result becomes DBNull, so the
								// cell shows blank rather than taking a default.
								if (cardUIType == 0 && colSchema.ColExp != "")
								{
									try
									{
										if (cond == "") throw new Exception("未取到主键条件");
										string s = string.Format("select {0} from {1} a where {2}", colSchema.ColExp, xbizName, cond);
										o = this._dbHelper.ExecuteScalar(s);
										if (o == null) o = DBNull.Value;
									}
									catch (Exception ex)
									{
										throw new Exception(string.Format("获取计算字段值({0})({1})错误：{2}", colSchema.Name, colSchema.CNName, ex.Message));
									}
								}
								else
								{
									o = dataRow[colSchema.Name];
								}
							}
							// lastCol is true only for the very last schema column. The flag ends
							// up as a marker attribute on its control.
							this.addColumnTD(xbizName, cardUIType, tr, colSchema, o, (k == dtSchema.Rows.Count - 1), ctrlIDFmt, buildInCols, assignOID, performerPostOID, noDefValTip, forExport, ddlSelectedIndexChangedHandler);
						}
						else
						{
							// One blank cell fills the rest of the row. With 3 per row and 7
							// columns, the last row holds column 6 and then spans (6 + 3 - 7) * 2
							// = 4 cells.
							this.addBlankTD(tr, (j + uiColCount - k) * 2, forExport);
							break;
						}
					}
					tbCtrls.Rows.Add(tr);
				}

				if (!forExport && cardUIType != 0)
				{
					// In input modes, a startup script focuses the control of the first remaining
					// column. ctrlIDFmt must contain {0}, and a missing element is ignored by the
					// script's try/catch.
					webPage.ClientScript.RegisterStartupScript(webPage.GetType(), "_focustxtjs_firstcol_sa21k314", string.Format("<script type=\"text/javascript\">try{{ {0} }}catch(e){{}}</script>", string.Format("document.all." + ctrlIDFmt + ".focus();", new XBizColumnSchema(dtSchema.Rows[0]).Name)));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void addColumnTD(
			string xbizName,
			int cardUIFormType,
			HtmlTableRow tr,
			XBizColumnSchema colSchema,
			object colVal,
			bool lastCol,
			string ctrlIDFmt,
			List<string> buildInCols,
			long assignOID,
			long performerPostOID,
			string noDefValTip,
			bool forExport,
			EventHandler ddlSelectedIndexChangedHandler)
		{
			// Dates are shown as "yyyy-MM-dd HH:mm:ss", and a midnight time is cut to the date
			// alone. Other values use ToString.
			string colValStr = "";
			if (colVal != null)
			{
				if (colVal is DateTime)
				{
					DateTime d = (DateTime)colVal;
					colValStr = d.ToString("yyyy-MM-dd HH:mm:ss");
					if (colValStr.EndsWith(" 00:00:00")) colValStr = colValStr.Substring(0, 10);
				}
				else
					colValStr = colVal.ToString();
			}

			// Only add mode fills an empty value from the column's default.
			if (cardUIFormType == 1 && colValStr == "")
			{
				colValStr = colSchema.getDefValString(xbizName, assignOID, performerPostOID, this);
			}

			string colValInnerHtml = colValStr;
			bool needTooltip = false;
			// Built-in columns use GetBuildInColumnValueString, and any exception there becomes
			// null (shown as a format error). Other columns use formatXBizColVal when the format
			// has at least two characters. needTooltip is set when the formatted text differs from
			// the raw value, so view mode can show the raw value on hover.
			if (buildInCols.Contains(colSchema.Name))
			{ 
				try
				{
					colValInnerHtml = this.GetBuildInColumnValueString(colSchema.Name, colVal, colSchema.DataFormat);
				}
				catch
				{
					colValInnerHtml = null;
				}
			}
			else
			{
				if (colValStr != "" && colSchema.DataFormat.Length >= 2)
				{
					colValInnerHtml = this.formatXBizColVal(colValStr, colVal, colSchema.DataFormat);
				}
				needTooltip = (colValInnerHtml != null && colValInnerHtml != colValStr);
			}

			#region (*)建标题和数据的表格

			// td for label
			HtmlTableCell tdLabel = new HtmlTableCell();
			tdLabel.NoWrap = true;
			tdLabel.VAlign = "top";
			if (forExport)
				tdLabel.Align = "right";
			else
				tdLabel.Attributes["class"] = "inputTDLabel10pt";
			tdLabel.InnerHtml = cfg.ReplaceForInnerText(colSchema.CNName);
			if (!forExport) tdLabel.InnerHtml += ConfigurationManager.AppSettings["carduilabelsuffix"];
			// The required-field asterisk appears only in on-screen input modes, for columns that
			// cannot be null.
			if (!forExport && cardUIFormType != 0 && !colSchema.CanBeNull) tdLabel.InnerHtml = "<span class=\"notnullsp\">*</span>" + tdLabel.InnerHtml;
			tr.Cells.Add(tdLabel);

			// td for data
			HtmlTableCell tdData = new HtmlTableCell();
			tdData.VAlign = "top";
			if (forExport)
				tdData.Align = "left";
			else
				tdData.Attributes["class"] = "inputTDCtrl10pt";
			// View mode renders text only. A null formatted value shows the raw text with an error
			// marker, and an empty one shows a non-breaking space so the cell keeps its height.
			if (cardUIFormType == 0)
			{
				if (colValInnerHtml == null)
				{
					tdData.InnerHtml = string.Format("{0}<span style=\"font-size: 9pt; color: red;\">[格式化错误]</span>", cfg.ReplaceForInnerText(colValStr).Replace("\r\n", "<br />"));
				}
				else if (colValInnerHtml == "")
				{
					tdData.InnerHtml = "&nbsp;";
				}
				else
				{
					if (!forExport && needTooltip) tdData.Attributes["title"] = colValStr;
					tdData.InnerHtml = cfg.ReplaceForInnerText(colValInnerHtml).Replace("\r\n", "<br />"); 
				}
			}
			else	// ctrl
			{
				WebControl ctrl = null;
				string refTb = colSchema.RefTable;
				string refCol = colSchema.RefColumn;
				// A reference is used only when both table and column are set. For tables other
				// than the specified-items kind, the column text is parsed so any filter or
				// recursion parts are removed from the column name.
				if (refCol != "" && refTb != "")
				{
					refColInfo refColInfo = null;
					if (!string.IsNullOrEmpty(refTb) && refTb != XBizColumnSchema.REFTABLE_SPECIFIEDITEMS)
					{
						refColInfo = this.parseRefCol(refCol, refTb);
						refCol = refColInfo.refcol;
					}

					if (colSchema.SelValOnly)
					{
						// A select-only system reference gives a grey textbox filled through
						// double-click pickers chosen by refCol. The keydown and context-menu
						// handlers are attached to block direct typing or pasting.
						if (refTb == XBizColumnSchema.REFTABLE_SYSTEM)
						{
							TextBox tb = new TextBox();
							ctrl = tb;
							tb.CssClass = "inputbox2";
							tb.Text = colValStr;
							if (refCol == XBizColumnSchema.REFCOL_USERNAME) tb.Attributes["ondblclick"] = "onselusername()";
							else if (refCol == XBizColumnSchema.REFCOL_DEPTNAME) tb.Attributes["ondblclick"] = "onseldeptname(0, 1)";
							else if (refCol == XBizColumnSchema.REFCOL_DEPTPATH) tb.Attributes["ondblclick"] = "onseldeptname(0, 0)";
							// The placeholder text clears on focus, so it is never submitted if
							// the user picks nothing.
							tb.Attributes["onfocus"] = "if(this.value=='<双击选择数据>')this.value='';";
							tb.ToolTip = "双击选择数据";
							if (tb.Text == "") tb.Text = "<双击选择数据>";
							if (colSchema.PresumedECODataType == norviNiaDataType.String) tb.Width = new Unit(95, UnitType.Percentage);
							tb.Attributes["onkeydown"] = "rtxtonkeydown();";
							tb.Attributes["oncontextmenu"] = "window.event.returnValue=false;";
							tb.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
							tb.ForeColor = System.Drawing.Color.Gray;
							if (colSchema.MultiLine && !colSchema.IsKey)
							{
								tb.TextMode = TextBoxMode.MultiLine;
								tb.Rows = SysBizInfo.SysBizString.Instance.MultiLineTextRowsInInputUI;
							}
						}
						else
						{
							// The dropdown always starts with an empty item. selIdx records the
							// first option whose value matches the current value, ignoring case.
							DropDownList ddl = new DropDownList();
							ctrl = ddl;
							ddl.Items.Add(new ListItem("- 空 -", ""));
							int selIdx = -1;
							if (refTb == XBizColumnSchema.REFTABLE_SPECIFIEDITEMS)
							{
								// The list reads "text=value;text=value", with %3D standing for a
								// literal '='. "Yes=1;No=0" gives Yes/1 and No/0. An item without
								// '=' uses its text as the value.
								string[] items = refCol.Split(new char[] { ';' });
								foreach (string item in items)
								{
									if (item.Trim() == "") continue;
									string[] strs = item.Trim().Split(new char[] { '=' });
									string txt = strs[0].Replace("%3D", "=");
									string val = txt;
									if (strs.Length > 1) val = strs[1].Replace("%3D", "=");
									ddl.Items.Add(new ListItem(txt, val));
									if (selIdx < 0 && colValStr.ToLower() == val.ToLower()) selIdx = ddl.Items.Count - 1;
								}
							}
							else
							{
								DataSet ds = null;
								bool dicItem = false;
								if (refTb == XBizColumnSchema.REFTABLE_CON_DICITEMS)
								{
									// Dictionary entries are read by dictionary name, ignoring
									// case. Each entry may use the same "text=value" form as the
									// specified items.
									ds = this._dbHelper.ExecuteDataSet(string.Format("select distinct dicitem from con_dicitems where lower(dicname) = '{0}' order by dicitem", refCol.ToLower().Replace("'", "''")));
									dicItem = true;
								}
								else
								{
									// Any other table gives the distinct values of the referenced
									// column, sorted. Blank values are skipped.
									ds = this._dbHelper.ExecuteDataSet(string.Format("select distinct {0} from {1} order by {0}", refCol, refTb));
								}
								foreach (DataRow dr in ds.Tables[0].Rows)
								{
									string txt = dr[0].ToString();
									if (txt.Trim() == "") continue;
									// Dates are formatted the same way as the current value, so
									// the case-insensitive match against colValStr can succeed.
									if (dr[0] is DateTime)
									{
										txt = ((DateTime)dr[0]).ToString("yyyy-MM-dd HH:mm:ss");
										if (txt.EndsWith(" 00:00:00")) txt = txt.Substring(0, 10);
									}
									string val = txt;
									if (dicItem)
									{
										string[] strs = txt.Trim().Split(new char[] { '=' });
										txt = strs[0].Replace("%3D", "=");
										val = txt;
										if (strs.Length > 1) val = strs[1].Replace("%3D", "=");
									}
									ddl.Items.Add(new ListItem(txt, val));
									if (selIdx < 0 && colValStr.ToLower() == val.ToLower()) selIdx = ddl.Items.Count - 1;
								}
							}

							// If no option matches, a non-empty current value is added as an extra
							// selected option so it is kept on save. An empty value selects the
							// blank item.
							if (selIdx >= 0)
								ddl.SelectedIndex = selIdx;
							else if (colValStr == "")
								ddl.SelectedIndex = 0;
							else
							{
								ddl.Items.Add(new ListItem(colValStr, colValStr));
								ddl.SelectedIndex = ddl.Items.Count - 1;
							}
						}
					}
					else
					{
						// When values are not restricted to the list, a normal textbox is used. A
						// double-click opens the matching picker: one for system references, a
						// column-value picker for everything else.
						TextBox tb = new TextBox();
						ctrl = tb;
						tb.CssClass = "inputbox2";
						tb.Text = colValStr;
						if (refTb == XBizColumnSchema.REFTABLE_SYSTEM)
						{
							if (refCol == XBizColumnSchema.REFCOL_USERNAME) tb.Attributes["ondblclick"] = "onselusername()";
							else if (refCol == XBizColumnSchema.REFCOL_DEPTNAME) tb.Attributes["ondblclick"] = "onseldeptname(0, 1)";
							else if (refCol == XBizColumnSchema.REFCOL_DEPTPATH) tb.Attributes["ondblclick"] = "onseldeptname(0, 0)";
						}
						else
						{
							tb.Attributes["ondblclick"] = string.Format("this.style.color='black';onselcolval('{0}');", colSchema.Name);
						}
						tb.Attributes["onfocus"] = "if(this.value=='<双击选择数据>')this.value='';this.style.color='black';";
						tb.ToolTip = "双击选择数据";
						if (tb.Text == "")
						{
							tb.Text = "<双击选择数据>";
							tb.ForeColor = System.Drawing.Color.Gray;
						}
						if (colSchema.PresumedECODataType == norviNiaDataType.String) tb.Width = new Unit(95, UnitType.Percentage);
					}
				}
				// With no reference (or no control built), the textbox setup depends on the
				// column: a select-only default comes first, then the data type.
				if (ctrl == null)	// 尝试以缺省值来确定控件属性
				{
					TextBox tb = new TextBox();
					ctrl = tb;
					tb.CssClass = "inputbox2";
					tb.Text = colValStr;
					if (colSchema.DefVal != "" && colSchema.SelValOnly)
					{
						tb.Attributes["onkeydown"] = "rtxtonkeydown();";
						tb.Attributes["oncontextmenu"] = "window.event.returnValue=false;";
						tb.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
						tb.ForeColor = System.Drawing.Color.Gray;
						if (colSchema.MultiLine && !colSchema.IsKey)
						{
							tb.TextMode = TextBoxMode.MultiLine;
							tb.Rows = SysBizInfo.SysBizString.Instance.MultiLineTextRowsInInputUI;
						}
						if (colSchema.PresumedECODataType == norviNiaDataType.String) tb.Width = new Unit(95, UnitType.Percentage);
						// In add mode, a select-only column whose default produced nothing shows
						// noDefValTip as both text and tooltip.
						if (cardUIFormType == 1 && tb.Text == "")
						{
							tb.Text = noDefValTip;
							tb.ToolTip = noDefValTip;
							tb.Width = new Unit(99, UnitType.Percentage);
						}
					}
					else if (colSchema.PresumedECODataType == norviNiaDataType.DateTime)
					{
						tb.Attributes["ondblclick"] = "this.style.color='black';ShowDateControl(this);";
						tb.Attributes["onfocus"] = "if(this.value=='<双击选择日期>')this.value='';this.style.color='black';";
						tb.ToolTip = "双击选择日期";
						if (tb.Text == "")
						{
							tb.Text = "<双击选择日期>";
							tb.ForeColor = System.Drawing.Color.Gray;
						}
					}
					else if (colSchema.PresumedECODataType == norviNiaDataType.Numeric)
					{
						// The client check gets the integer digits and the decimal digits. With
						// Size 10 and Scale 2 it calls IsNumeric(true, 8, 2), and the tooltip
						// shows 8 integer and 2 decimal digits.
						tb.Attributes["onkeypress"] = string.Format("IsNumeric(true, {0}, {1})", colSchema.Size - colSchema.Scale, colSchema.Scale);
						if (colSchema.Scale == 0)
						{
							tb.ToolTip = string.Format("{0}位整数", colSchema.Size);
						}
						else
						{
							tb.ToolTip = string.Format("{0}位整数, {1}位小数", colSchema.Size - colSchema.Scale, colSchema.Scale);
						}
					}
					else if (colSchema.PresumedECODataType == norviNiaDataType.String)
					{
						// MaxLength limits characters, while the tooltip states the size in bytes.
						tb.MaxLength = colSchema.Size;
						tb.ToolTip = string.Format("最多{0}字节", colSchema.Size);
						if (colSchema.MultiLine && !colSchema.IsKey)
						{
							tb.TextMode = TextBoxMode.MultiLine;
							tb.Rows = SysBizInfo.SysBizString.Instance.MultiLineTextRowsInInputUI;
						}
						tb.Width = new Unit(95, UnitType.Percentage);
					}
				}
				// Every input control gets its ID from ctrlIDFmt and the column name. The focus
				// script in constructCardUI depends on that naming.
				ctrl.ID = string.Format(ctrlIDFmt, colSchema.Name);
				if (lastCol) ctrl.Attributes["_lastcolctrl"] = "1";
				tdData.Controls.Add(ctrl);
			}
			tr.Cells.Add(tdData);

			#endregion
		}

		/// <summary>
		/// Adds one blank cell spanning count columns, used to pad the last layout row.
		/// </summary>
		private void addBlankTD(HtmlTableRow tr, int count, bool forExport)
		{
			HtmlTableCell td = new HtmlTableCell();
			if (!forExport) td.Attributes["class"] = "inputTDCtrl2";
			td.InnerHtml = "&nbsp;";
			td.ColSpan = count;
			tr.Cells.Add(td);
		}

		/// <summary>
		/// 解析参考表的列信息
		/// </summary>
		public refColInfo parseRefCol(string s, string reftb)
		{
			// Parses "column;filter;recursive". Without a ';' the whole text is the column. An
			// empty first part returns the info with no column set. For dictionary and system
			// tables, "{COL}" becomes an other-column filter. Any other filter without quotes
			// becomes a value filter. Other tables (except specified items) take any non-empty
			// filter as a value. A third part equal to "1" sets recursion.
			s = (s ?? "");
			s = s.Trim();

			refColInfo refColInfo = new refColInfo();

			if (s == "" || s.IndexOf(';') < 0)
			{
				refColInfo.refcol = s;
				return refColInfo;
			}

			string[] strs = s.Split(new char[] { ';' });

			if (strs[0].Trim() == "") return refColInfo;

			refColInfo.refcol = strs[0].Trim();
			string filters = strs[1].Trim();			// 过滤条件
			if (reftb == XBizColumnSchema.REFTABLE_CON_DICITEMS || reftb == XBizColumnSchema.REFTABLE_SYSTEM)
			{
				// The brace form needs more than two characters, so "{}" is rejected. After the
				// opening brace is removed, a missing closing brace leaves the text without it,
				// and the value-filter step below may still accept that text.
				if (filters != "" && filters.StartsWith("{") && filters.Length > 2)
				{
					filters = filters.Substring(1);
					if (filters.EndsWith("}"))
					{
						filters = filters.TrimEnd(new char[] { '}' }).Trim();
						if (filters.IndexOf("{") < 0 && filters.IndexOf("}") < 0 && filters.IndexOf("'") < 0 && filters.IndexOf("\"") < 0)
						{
							refColInfo.filterType = refColFilterType.OtherCol;
							refColInfo.filterValue = filters;
						}
					}
				}

				// Applies when the brace form did not set a filter type. Quotes rule out any
				// filter. Example: "DEPT;{CITY};1" gives an other-column filter CITY with
				// recursion on.
				if (refColInfo.filterType == refColFilterType.None && filters.IndexOf("'") < 0 && filters.IndexOf("\"") < 0) 
				{
					refColInfo.filterType = refColFilterType.SomeValue;
					refColInfo.filterValue = filters; 
				}
			}
			else if (reftb != XBizColumnSchema.REFTABLE_SPECIFIEDITEMS)
			{
				if (filters != "")
				{
					refColInfo.filterType = refColFilterType.SomeValue;
					refColInfo.filterValue = filters;
				}
			}

			// Any third-part value other than exactly "1" leaves recursion off.
			if (strs.Length > 2 && strs[2] == "1") refColInfo.recursively = true;

			return refColInfo;
		}

		/// <summary>
		/// 取过滤条件
		/// </summary>
		/// <param name="ft">如：USERNAME=张三,AGE=20,BIRTHDAY=1970/1/1,MARRIED=</param>
		public string parseRefFilters(string ft, string reftb, DataTable schema)
		{
			// Turns "COL=value,COL=value" into a SQL condition joined with " and ". The schema is
			// loaded from reftb when not supplied. Pairs are skipped if they lack exactly one '=',
			// name an unknown column, or name a column of unmapped type. Example with AGE numeric:
			// "AGE=20,MARRIED=" gives "AGE=20 and MARRIED is null".
			if (ft == null || ft.Trim() == "") return "";

			if (schema == null && !string.IsNullOrEmpty(reftb)) schema = this._dbHelper.GetSchemaTableWithECODataType(reftb, true);
			if (schema == null || schema.Rows.Count == 0) return "";

			string filters = "";
			string[] ftArr = ft.Split(new char[] { ',' });
			foreach (string filter in ftArr)
			{
				string[] strsarr = filter.Split(new char[] { '=' });
				if (strsarr.Length == 2 && strsarr[0].Trim() != "")
				{
					string colName = strsarr[0].Trim().ToUpper();
					// Single quotes in the value are doubled before the value is used in any
					// condition.
					string colVal = strsarr[1].Replace("'", "''");
					DataRow[] drsarr = schema.Select(string.Format("columnname = '{0}'", colName));
					if (drsarr.Length > 0)
					{
						DataRow dr = drsarr[0];
						if (dr["PresumedECODataType"] != DBNull.Value)
						{
							string condTxt;
							if (colVal.Trim() == "")
							{
								condTxt = string.Format("{0} is null", colName);
							}
							else
							{
								condTxt = string.Format("{0}='{1}'", colName, colVal);
								if ((norviNiaDataType)dr["PresumedECODataType"] == norviNiaDataType.Numeric)
								{
									float n;
									// A numeric value that does not parse as a float drops the
									// whole pair. A valid one goes in unquoted.
									if (!float.TryParse(colVal, out n)) continue;
									condTxt = string.Format("{0}={1}", colName, colVal);
								}
								else if ((norviNiaDataType)dr["PresumedECODataType"] == norviNiaDataType.DateTime)
								{
									string s = colVal;
									// A value with no colon gets midnight added only for parsing.
									// The check below still compares just the date part, to the
									// day. A value with a time is compared to the second.
									if (s.IndexOf(":") < 0) s += " 00:00:00";
									DateTime d;
									if (!DateTime.TryParse(s, out d)) continue;
									if (colVal.IndexOf(":") < 0)
									{
										// Oracle compares through to_char. Other databases use
										// convert with style 20, which yields the same text
										// layout.
										if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
											condTxt = string.Format("to_char({0}, 'yyyy-mm-dd')='{1}'", colName, d.ToString("yyyy-MM-dd"));
										else
											condTxt = string.Format("convert(varchar(10), {0}, 20)='{1}'", colName, d.ToString("yyyy-MM-dd"));
									}
									else
									{
										if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
											condTxt = string.Format("to_char({0}, 'yyyy-mm-dd hh24:mi:ss')='{1}'", colName, d.ToString("yyyy-MM-dd HH:mm:ss"));
										else
											condTxt = string.Format("convert(varchar(19), {0}, 20)='{1}'", colName, d.ToString("yyyy-MM-dd HH:mm:ss"));
									}
								}
							}
							if (filters == "")
							{
								filters = condTxt;
							}
							else
							{
								filters = filters + " and " + condTxt;
							}
						}
					}
				}
			}

			return filters;
		}

		#endregion

		/// <summary>
		/// Builds a multi-line reassignment note. The three users are looked up in one call, the
		/// third with post 0. The code reads results by position, so the helper is expected to
		/// return them in input order. The operator line uses the user's own department path,
		/// because no post is given.
		/// </summary>
		public string getReassignDesc(long fromUserOID, long fromPostOID, long toUserOID, long toPostOID, string reason, long opUserOID, DateTime opTime)
		{
			long[] userOIDs = new long[] { fromUserOID, toUserOID, opUserOID };
			long[] postOIDs = new long[] { fromPostOID, toPostOID, 0 };
			List<PublicAssistant.asDeptPostUserInfo> deptPostUserInfos = PublicAssistant.GetDeptPostUserInfos(userOIDs, postOIDs, false);

			string s = string.Format("原处理人：{0}\\{1}({2})", deptPostUserInfos[0].postDeptPath, deptPostUserInfos[0].userName, deptPostUserInfos[0].postName);
			s += string.Format("\r\n已改派给：{0}\\{1}({2})", deptPostUserInfos[1].postDeptPath, deptPostUserInfos[1].userName, deptPostUserInfos[1].postName);
			// The leading ideographic space (U+3000) lines up this shorter label with the lines
			// above it.
			s += string.Format("\r\n\u3000操作人：{0}\\{1}", deptPostUserInfos[2].userDeptPath, deptPostUserInfos[2].userName);
			s += string.Format("\r\n操作时间：{0}", opTime.ToString("yyyy-MM-dd HH:mm:ss"));
			s += string.Format("\r\n改派原因：{0}\r\n", reason);

			return s;
		}

		/// <summary>
		/// Writes one operation-log row for a web-service call. Under Oracle the OID comes from a
		/// sequence. The name, id, content and description fields are set only when they are not
		/// blank. Exceptions are swallowed, so a failed log write never reaches the caller.
		/// </summary>
		public void wsNewOPLog(string authID, string ip, string methodName, string opCnt, string opDesc)
		{
			try
			{
				Dictionary<string, object> cv = new Dictionary<string, object>();

				if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
				{
					cv["OID"] = this._dbHelper.ExecuteScalarInt64("select SEQ_CON_OPLOGO.NEXTVAL from dual");
				}

				cv["USEROID"] = 10000;
				cv["OPTIME"] = DateTime.Now;
				cv["OPMODEL"] = "易协Web服务";
				cv["OPLOCATION"] = "协作门户";
				cv["IP"] = ip;
				if (authID != null && authID != "") cv["USERNAME"] = authID;
				if (authID != null && authID != "") cv["USERID"] = string.Format("_ws_{0}", authID);
				cv["OPOBJECT"] = methodName;
				cv["OPTYPE"] = "远程调用";
				cv["LOGTYPE"] = "操作日志";
				if (opCnt != null && opCnt.Trim() != "") cv["OPCONTENT"] = opCnt;
				if (opDesc != null && opDesc.Trim() != "") cv["OPDES"] = opDesc;

				this._dbHelper.UpdateTableRow("CON_OPLOGO", null, null, cv, true, false);
			}
			catch
			{ }
		}

		/// <summary>
		/// Returns the user's memos that should show a web reminder now, or null after logging an
		/// error. SQL keeps memos whose reminder flags are set and whose event end time is still
		/// ahead. The loop then keeps a memo only from its reminder start day onward, which is the
		/// event day minus WEBREMINDDAYS. A flag of 10 sets webRemindDayNoRepeat, and such a memo
		/// is dropped if it was already reminded today.
		/// </summary>
		public DataTable getNeedRemindMemos(long userOID)
		{
			try
			{
				string cmdText;
				if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
				{
					cmdText = string.Format(@"
                        select * from FRM_MEMO where USEROID={0} and WEBREMINDFLAG > 0 and WEBREMINDDAYS > 0 and 
                        sysdate < to_date((to_char(EVENTDATE, 'yyyy-mm-dd')||' '||ENDTIME||':00'), 'yyyy-mm-dd hh24:mi:ss') 
                        order by EVENTDATE, STARTTIME, OID
                        ", userOID);
				}
				else
				{
					cmdText = string.Format(@"
                        select * from FRM_MEMO where USEROID={0} and WEBREMINDFLAG > 0 and WEBREMINDDAYS > 0 and 
                        getdate() < convert(datetime, (convert(varchar(10), EVENTDATE, 20)+' '+ENDTIME+':00'), 20) 
                        order by EVENTDATE, STARTTIME, OID
                        ", userOID);
				}
				DataTable dt = this._dbHelper.ExecuteDataTable(cmdText);
				List<DataRow> drsToDelete = new List<DataRow>();
				DateTime dnow = DateTime.Now;
				foreach (DataRow dr in dt.Rows)
				{
					DateTime.Parse(((DateTime)dr["EVENTDATE"]).ToString("yyyy-MM-dd") + " " + dr["ENDTIME"].ToString() + ":00");
					int webRemindDays = Convert.ToInt32(dr["WEBREMINDDAYS"]);
					bool webRemindDayNoRepeat = (Convert.ToInt32(dr["WEBREMINDFLAG"]) == 10);
					DateTime lastRemindTime = DateTime.MinValue;
					if (dr["LASTREMINDTIME"] != DBNull.Value) lastRemindTime = (DateTime)dr["LASTREMINDTIME"];
					// The reminder start is midnight of the event day minus WEBREMINDDAYS. With 3
					// days, reminders begin three calendar days before the event.
					DateTime remindBeginTime = DateTime.Parse(((DateTime)dr["EVENTDATE"]).ToString("yyyy-MM-dd") + " 00:00:00").AddDays(-webRemindDays);
					bool needToDel = false;
					// Days are compared as yyyyMMdd integers, so only the calendar date counts,
					// not the time of day.
					if (int.Parse(dnow.ToString("yyyyMMdd")) >= int.Parse(remindBeginTime.ToString("yyyyMMdd")))
					{
						needToDel = true;
						if (webRemindDayNoRepeat && lastRemindTime != DateTime.MinValue)
						{
							needToDel = (int.Parse(dnow.ToString("yyyyMMdd")) != int.Parse(lastRemindTime.ToString("yyyyMMdd")));
						}
					}
					if (!needToDel) drsToDelete.Add(dr);
				}
				// Rows are removed after the loop because changing Rows while it is enumerated
				// would throw.
				foreach (DataRow dr in drsToDelete)
				{
					dt.Rows.Remove(dr);
				}

				return dt;
			}
			catch (Exception ex)
			{
				PublicAssistant.NewException("ADClass2.getNeedRemindMemos()", ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Checks only files ending in .mht or .mhtml, ignoring case. The bytes are decoded with
		/// the system default encoding, and the upload is rejected with an exception when the
		/// helper flags the content.
		/// </summary>
		public void checkMhtmlContent(string fileName, byte[] fileBuffer)
		{
			// 检查mht或mhtml非法字句
			if (fileName.ToLower().EndsWith(".mht") || fileName.ToLower().EndsWith(".mhtml"))
			{
				string encoding = System.Text.Encoding.Default.GetString(fileBuffer);
				if (PublicAssistant.ecoHaveNotAllowedHtmlContent(encoding))
				{
					throw new Exception("上传的文件无效：文件内容含有非法字句。");
				}
			}
		}

		/// <summary>
		/// Shared helper for most queries in this class, created with the configured command
		/// timeout. The post and user lookups create their own helpers.
		/// </summary>
		private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizInfo.SysBizString.Instance.DBCommandTimeout);
		private SysBizInfo.SysBizString cfg = SysBizInfo.SysBizString.Instance;

		/// <summary>
		/// Lookup caches keyed by OID. They live as long as the instance and are never cleared, so
		/// values looked up once are not refreshed.
		/// </summary>
		private Dictionary<long, string> _deptNames = new Dictionary<long, string>();
		private Dictionary<long, long> _postDeptOIDs = new Dictionary<long, long>();
		private Dictionary<long, long> _userDeptOIDs = new Dictionary<long, long>();
		private Dictionary<long, string> _userNames = new Dictionary<long, string>();
	}

	#endregion
}
