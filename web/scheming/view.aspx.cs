/*
 * Shows one scheduled task, picked by the oid query value, as an HTML table of its settings, and
 * handles two postback commands for its attachments. Page_Load checks the id and the signed-in
 * user. On postback it acts on the download or remove command from the fieldCmd and fieldArg form
 * fields and returns. Otherwise it loads the task, works out the actual next run time (moved to
 * the first work date when holidays are skipped), keeps that time in ViewState and builds the
 * table with GetRenderHtml. GetRenderHtml adds every row through newTRHtml, which alternates row
 * styles with the rowindex counter that GetRenderHtml resets first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;
using norviNia.Core.Model;
using norviNia.Core;
using norviNia.Utility;

using norviNia.Scheduler;
using System.Collections.Generic;

public partial class scheming_view : Page
{
	/// <summary>
	/// Stays 0 when the oid value is missing or not a number, which makes Page_Load return before
	/// anything else.
	/// </summary>
	protected long taskOID;
	/// <summary>
	/// Holds either the finished settings table or, for an ended task, a notice span; protected so
	/// the page markup can output it.
	/// </summary>
	protected string dsHtmlString;
	/// <summary>
	/// Set by Page_Load before GetRenderHtml runs; GetRenderHtml reads it without a null check.
	/// </summary>
	private ScheduledTask TheTask;
	private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

	protected void Page_Load(object sender, EventArgs e)
	{
		Response.Cache.SetExpires(DateTime.Now);  //清空缓存
		Response.Cache.SetCacheability(HttpCacheability.NoCache);

		long.TryParse(Request.QueryString["oid"], out taskOID);
		// This runs before the login check, so a missing or non-positive id gives an empty page
		// rather than an error.
		if (taskOID <= 0) return;
		if (NewAssistant.CurrentUserOID <= 0)
		{
			NewAssistant.ClearResponseAndShowError(Response, "请登录。");
			return;
		}

		// Both postback commands return when they are done, so the table is not built on those
		// requests.
		if (this.IsPostBack)
		{
			string cmd = Request.Form["fieldCmd"] + "";
			string arg = Request.Form["fieldArg"] + "";

			if (cmd == "download" && arg != "")
			{
				try
				{
					string file = arg;
					// Read-only attachments are listed with the four-character suffix (只读)
					// appended, so it is cut off to get the stored name, e.g. "a.doc(只读)" becomes
					// "a.doc".
					if (file.EndsWith("(只读)")) file = file.Substring(0, file.Length - 4);
					// Gives null when the name resolves outside the task's folder, which then
					// shows the not-found alert.
					string filename = GetAttachFilePath(taskOID, file);
					if (filename != null && System.IO.File.Exists(filename))
					{
						// The empty ThreadAbortException catch below lets a response ended during
						// the download pass without showing an alert.
						NewAssistant.DownloadFile(Response, filename, null);
					}
					else
					{
						NewAssistant.Alert(this, string.Format("找不到文件 {0}。", file));
					}
				}
				catch (System.Threading.ThreadAbortException) { }
				catch (Exception ex)
				{
					NewAssistant.Alert(this, ex.Message);
				}
				return;
			}

			if (cmd == "remove" && arg != "")
			{
				System.Data.Common.DbConnection myConnection = null;
				System.Data.Common.DbTransaction transaction = null;

				try
				{
					ScheduledTask ownerTask = ScheduledTasks.GetScheduledTask(taskOID);
					// Only users in the task's UserOIDs list may remove an attachment; a task that
					// no longer exists is refused too.
					if (ownerTask == null || Array.IndexOf<long>(ownerTask.UserOIDs, NewAssistant.CurrentUserOID) < 0)
					{
						NewAssistant.Alert(this, "无权移除该附件。");
						return;
					}

					string file = arg;
					if (file.EndsWith("(只读)")) file = file.Substring(0, file.Length - 4);

					myConnection = _dbHelper.CreateConnection();
					myConnection.Open();
					System.Data.Common.DbCommand myCommand = myConnection.CreateCommand();
					// The row delete and the file delete share one attempt: if File.Delete throws,
					// the catch rolls back and the row is restored.
					transaction = myConnection.BeginTransaction();
					myCommand.Transaction = transaction;

					// Matching uses lower() on both sides, so the name is case-insensitive; single
					// quotes are doubled for the SQL literal.
					myCommand.CommandText = string.Format("delete from con_scheduledtaskattach where taskoid = {0} and lower(filename) = '{1}'", taskOID, file.ToLower().Replace("'", "''"));
					myCommand.ExecuteNonQuery();

					string filename = GetAttachFilePath(taskOID, file);
					if (filename != null && System.IO.File.Exists(filename))
					{
						System.IO.File.Delete(filename);
					}

					transaction.Commit();
					// Clearing the reference keeps the catch from rolling back an already
					// committed transaction if logging or script registration throws.
					transaction = null;

					norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "计划任务", "协作门户",
							BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDTASK", "删除附件", string.Format("OID={0}", taskOID), file, null);

					// Passes the raw arg, suffix included, so the client can find the list option
					// whose value carries that same text.
					ClientScript.RegisterClientScriptBlock(
							this.GetType(), "onfileremovedJS", string.Format(NewAssistant.JSFormatString, string.Format("top.onfileremoved('{0}');", HttpUtility.JavaScriptStringEncode(arg))));
				}
				catch (Exception ex)
				{
					if (transaction != null) transaction.Rollback();
					NewAssistant.Alert(this, ex.Message);
				}
				finally
				{
					// Runs on every path after the connection was created, including failures
					// before the commit.
					if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
				}
				return;
			}
		}

		try
		{
			TheTask = ScheduledTasks.GetScheduledTask(taskOID);
			if (TheTask == null)
			{
				NewAssistant.ClearResponseAndShowError(Response, null);
				return;
			}

			// Copied so GetRenderHtml can decide whether the current user gets the edit and
			// attachment buttons.
			taskUserOIDs = new List<long>(TheTask.UserOIDs);

			// MinValue means no end date; a task whose end passed at least five seconds ago shows
			// only the ended notice.
			if (TheTask.EndDate != DateTime.MinValue && TheTask.EndDate <= DateTime.Now.AddSeconds(-5))
			{
				dsHtmlString = string.Format(NewAssistant.HtmlFmtInfoSpan, "该任务已结束。");
			}
			else
			{
				ActNextTime = TheTask.NextTime;
				// With PassHoliday set, the stored next time is shifted to the first work date;
				// GetRenderHtml later compares the two to show the shift.
				if (TheTask.NextTime != DateTime.MinValue && TheTask.PassHoliday)
				{
					ActNextTime = PublicAssistant.GetFirstWorkDate(TheTask.NextTime);
				}

				if (ActNextTime != DateTime.MinValue)
				{
					// Stays empty when there is no next time.
					taskTime = ActNextTime.ToString("yyyy-MM-dd HH:mm:ss");
				}

				dsHtmlString = GetRenderHtml();
			}
		}
		catch (System.Threading.ThreadAbortException) { }
		catch (Exception ex)
		{
			NewAssistant.ClearResponseAndShowError(Response, ex.Message);
		}
	}

	/// <summary>
	/// Resolves root\oid\file with GetFullPath and returns null unless the result lies inside the
	/// task folder. The trailing separator keeps folder 12 from matching a path under 123. A name
	/// such as "..\13\x.txt" resolves into folder 13 and gives null, and an empty name resolves to
	/// the folder itself, which the length check also rejects.
	/// </summary>
	private static string GetAttachFilePath(long oid, string file)
	{
		string folder = System.IO.Path.GetFullPath(string.Format(@"{0}\{1}", NewAssistant.TaskAttachRootFolder, oid)).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
		string path = System.IO.Path.GetFullPath(string.Format(@"{0}\{1}\{2}", NewAssistant.TaskAttachRootFolder, oid, file));
		if (!path.StartsWith(folder, StringComparison.OrdinalIgnoreCase) || path.Length <= folder.Length) return null;
		return path;
	}

	private string GetRenderHtml()
	{
		// Resetting to 0 makes the first row use the plain style and the second the Alt style.
		rowindex = 0;
		string html = "";
		string td2 = "";
		int i = 0;

		html += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

		html += newTRHtml("流程所属部门", TheTask.DeptName, null);

		td2 = string.Format("[{0}]{1}\\{2}", TheTask.BizOID, TheTask.BizCatalogName, TheTask.BizName);
		html += newTRHtml("流程名称", td2, null);

		if (string.IsNullOrEmpty(TheTask.BizVersion))
		{
			html += newTRHtml("流程当前版本", string.Format(warninghtml, "&lt;无&gt;", "注意：该流程还未启用任何版本，此任务将无法执行。"),
				"注意：该流程还未启用任何版本，此任务将无法执行。");
		}
		else
		{
			html += newTRHtml("流程当前版本", TheTask.BizVersion, null);
		}
		td2 = "";

		List<string> posts = TheTask.UserPostNameList;
		// When one of several users will auto-draft, this marks the user who would be chosen.
		if (TheTask.AutoDraft && posts.Count > 1 && TheTask.IsAnyUser)
		{
			int firstOnWorkIndex = 0;
			long[] userOIDs = TheTask.UserOIDs;
			for (i = 0; i < userOIDs.Length; i++)
			{
				// A null offjoboid is taken as on duty; the first such index is kept. If no user
				// is on duty the index stays 0, matching the "first user" wording. Positions in
				// posts are treated as lining up with UserOIDs.
				object jobOID = _dbHelper.ExecuteScalar(string.Format("select t.offjoboid from eng_user t where t.oid = {0}", userOIDs[i]));
				if (jobOID == DBNull.Value)
				{
					firstOnWorkIndex = i;
					break;
				}
			}

			for (i = 0; i < posts.Count; i++)
			{
				string postName = posts[i];
				if (i != firstOnWorkIndex)
				{
					postName = string.Format("<span style=\"color: #a9a9a9;\">{0}</span>", postName);
				}
				if (td2 == "") td2 = postName;
				else td2 += "<br />" + postName;
			}

			td2 = "以下第一个在岗用户(若都不在岗，则选用第一个用户)：<br />" + td2;
		}
		else
		{
			for (i = 0; i < posts.Count; i++)
			{
				string postName = posts[i];
				if (td2 == "") td2 = postName;
				else td2 += "<br />" + postName;
			}

			// A single executor gets no "any" or "all" prefix.
			if (posts.Count>1)
			{
				if (TheTask.IsAnyUser)
				{
					td2 = "以下任一用户：<br />" + td2;
				}
				else
				{
					td2 = "以下所有用户：<br />" + td2;
				}
			}
		}
		html += newTRHtml("执行人", td2, null);

		html += newTRHtml("任务时间设置", TheTask.TimeDesc, null);

		td2 = "";
		if (ActNextTime != DateTime.MinValue)
		{
			DateTime act = ActNextTime;
			td2 = act.ToString("yyyy年MM月dd日 HH点mm分");
			// The two times differ only when the holiday shift moved the date, so the original
			// date is shown as the source of the delay.
			if (ActNextTime != TheTask.NextTime)
			{
				td2 += string.Format("<span class=\"boldlabel\">(由 {0} 顺延)</span>", TheTask.NextTime.ToString("yyyy年MM月dd日"));
			}
		}

		// Flagged when there is no next time, when it falls after the end date, or when it is
		// already in the past.
		if (ActNextTime == DateTime.MinValue ||
				(TheTask.EndDate != DateTime.MinValue && ActNextTime > TheTask.EndDate) ||
				ActNextTime < DateTime.Now)
		{
			if (td2 == "")
			{
				html += newTRHtml("下次执行时间", string.Format(warninghtml, "&lt;已失效&gt;", "注意：时间已失效，说明任务已延时，或者时间设置有问题。"),
						"注意：时间已失效，说明任务已延时，或者时间设置有问题。");
			}
			else
			{
				html += newTRHtml("下次执行时间", string.Format(warninghtml, td2, "注意：时间已失效，说明任务已延时，或者时间设置有问题。"),
						"注意：时间已失效，说明任务已延时，或者时间设置有问题。");
			}
		}
		else
		{
			html += newTRHtml("下次执行时间", td2, null);
		}

		// Off unless the pvTaskTimeRange setting is true.
		if (NewAssistant.ParseConfigBoolean("pvTaskTimeRange", false))
		{
			td2 = "";
			if (TheTask.NextTime != DateTime.MinValue)
			{
				DateTime time1 = DateTime.MinValue, time2 = DateTime.MinValue;
				// Fills time1 and time2 with the range around the next time; only the end of the
				// range is moved for holidays.
				TheTask.GetTimesInExecTime(TheTask.NextTime, ref time1, ref time2, 0, NewAssistant.ParseConfigInt32("TaskWeekCheckMode", 1), 0);

				DateTime time22 = time2;
				if (TheTask.PassHoliday) time22 = PublicAssistant.GetFirstWorkDate(time2);
				td2 = string.Format("{0} 至 {1}", time1.ToString("yyyy年MM月dd日"), time22.ToString("yyyy年MM月dd日"));

				if (time22 != time2)
				{
					td2 += string.Format("<span class=\"boldlabel\">(由 {0} 顺延)</span>", time2.ToString("yyyy年MM月dd日"));
				}
			}

			html += newTRHtml("任务时间段", td2, null);
		}

		// 0 shows paused and 1 enabled; any other value is shown as deleted.
		if (TheTask.State == 0)
		{
			html += newTRHtml("状态", "暂停", null);
		}
		else if (TheTask.State == 1)
		{
			html += newTRHtml("状态", "启用", null);
		}
		else
		{
			html += newTRHtml("状态", string.Format(warninghtml, "&lt;已被删除&gt;", ""), null);
		}

		if (TheTask.AutoDraft)
		{
			td2 = "是";
			if (TheTask.MultiInstanceMode)
				td2 += "(为每个接收人各发起一份业务)";

			if (TheTask.ToDeptOIDsInRow != "" || TheTask.ToUserOIDsInRow != "")
				td2 += "(已设置接收人)";
			html += newTRHtml("自动发起", td2, null);

			td2 = "默认";
			// Values other than 0, 1 and 2 keep the default label.
			if (TheTask.WorkImportance == 0) td2 = "一般";
			else if (TheTask.WorkImportance == 1) td2 = "紧急";
			else if (TheTask.WorkImportance == 2) td2 = "非常紧急";
			html += newTRHtml("工作紧急程度", td2, null, "tbWkImp");

			// Falls back to the business name when the formatted subject is empty.
			td2 = TheTask.FormatSubject(TheTask.NextTime, 0);
			if (string.IsNullOrEmpty(td2)) td2 = TheTask.BizName;

			// Task users get a read-only box plus a button that calls onedit on the client.
			if (taskUserOIDs.Contains(NewAssistant.CurrentUserOID))
			{
				string tb = string.Format("<input id=\"txtSubject\" type=\"text\" style=\"border: 0px; width: 100%; background-color: Transparent;\" value=\"{0}\" readonly/>", td2);

				td2 = "<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"width: 100%;\"><tr>";
				td2 += "<td>" + tb + "</td>";
				td2 += "<td style=\"width: 20px;\">";
				td2 += "<input onclick=\"onedit();\" class=\"minibuttoncss\" type=\"button\" value=\"…\" title=\"点击修改\"  />";
				td2 += "</td></tr></table>";
			}
			html += newTRHtml("工作主题预览", td2, null);

			td2 = NewAssistant.ReplaceForInnerText(TheTask.DraftOpinion).Replace("\r\n", "<br />");
			html += newTRHtml("工作要求", td2, null, "tdOpinion");

			td2 = "";
			// Shown when there are attachments or when the viewer is a task user; only task users
			// get the add and remove buttons.
			if (TheTask.TaskAttachs.Count > 0 || taskUserOIDs.Contains(NewAssistant.CurrentUserOID))
			{
				td2 = "<div style=\"width: 100%; padding: 0px; margin: 0px; text-align: right;\">";
				if (taskUserOIDs.Contains(NewAssistant.CurrentUserOID))
				{
					td2 += "<input onclick=\"onaddfile();\" class=\"minibuttoncss\" type=\"button\" value=\"+\" title=\"添加附件\" />";
					td2 += "<input onclick=\"onremovefile();\" class=\"minibuttoncss\" type=\"button\" value=\"-\" title=\"移除附件\" />";
				}
				td2 += "<input onclick=\"ondlfile();\" class=\"minibuttoncss\" type=\"button\" value=\"↓\" title=\"下载附件\" />";
				td2 += "</div>";

				td2 += "<div style=\"width: 100%; padding: 0px; margin: 0px;\">";
				td2 += "<select size=\"4\" name=\"listAttach\" id=\"listAttach\" style=\"font-size:9pt;width:100%;\">";
				foreach (ScheduledTaskAttach att in TheTask.TaskAttachs)
				{
					string fileName = att.FileName;
					// Page_Load strips this suffix again before looking up or deleting the file.
					if (att.IsReadOnly) fileName += "(只读)";
					td2 += string.Format("<option value=\"{0}\" title=\"{0}\">{1}</option>", fileName, NewAssistant.ReplaceForInnerText(fileName));
				}
				td2 += "</div></select>";
			}
			html += newTRHtml(string.Format("自动上传的附件(<span id=\"lbAttachCount\">{0}</span>)", TheTask.TaskAttachs.Count), td2, null);
		}
		else
		{
			html += newTRHtml("自动发起", "否", null);
		}

		// All three parts zero means no advance notice.
		if (TheTask.PreInformTimeD == 0 && TheTask.PreInformTimeH == 0 && TheTask.PreInformTimeM == 0)
		{
			html += newTRHtml("提前通知时间", "&lt;不提前通知&gt;", null);
		}
		else
		{
			// An interval of 0 or less is described as following the system setting.
			td2 = string.Format("提前{0}天{1}小时{2}分钟通知用户{3}", TheTask.PreInformTimeD, TheTask.PreInformTimeH, TheTask.PreInformTimeM,
				TheTask.PreInformInterval > 0 ? string.Format("，间隔{0}分钟", TheTask.PreInformInterval) : "，间隔按系统配置");
			html += newTRHtml("提前通知时间", td2, null);

			html += newTRHtml("提前通知消息预览", NewAssistant.ReplaceForInnerText(TheTask.FormatPreInformMsg(TheTask.NextTime, 0)), null);
		}

		// Delay notices are only shown for tasks that do not auto-draft.
		if (!TheTask.AutoDraft)
		{
			html += newTRHtml("延时消息预览", NewAssistant.ReplaceForInnerText(TheTask.FormatDelayMsg(TheTask.NextTime, 0)), null);

			td2 = "";
			foreach (long userOID in TheTask.DelayUserOIDs)
			{
				string s = userOID.ToString();
				// Falls back to the numeric OID when no name is known. Only the text after the
				// first backslash is kept, so "A\B" shows "B"; a backslash at the start or end
				// leaves the text as is.
				if (TheTask.DelayUserNames.ContainsKey(userOID)) s = TheTask.DelayUserNames[userOID];
				i = s.IndexOf("\\");
				if (i > 0 && i < s.Length - 1)
					s = s.Substring(i + 1);

				if (td2 == "") td2 = s;
				else td2 += "<br />" + s;
			}
			html += newTRHtml("延时通知的其他用户", td2, null);

			// The preview row is added only when there are other users to notify.
			if (td2 != "")
				html += newTRHtml("通知其他用户消息预览", NewAssistant.ReplaceForInnerText(TheTask.FormatDelayMsg2(TheTask.NextTime, TheTask.UserOIDs)), null);
		}

		td2 = "遇节假日顺延：" + (TheTask.PassHoliday ? "是" : "否");
		td2 += "，发送手机短信：" + (TheTask.SendSMS ? "是" : "否");
		td2 += "，发送Email：" + (TheTask.SendEmail ? "是" : "否");
		html += newTRHtml("其它", td2, null);

		// Both the creator name and the creation time must be known for either row to appear.
		if (TheTask.CreatorName != "" && TheTask.CreateTime != DateTime.MinValue)
		{
			html += newTRHtml("创建人", TheTask.CreatorName, null);
			html += newTRHtml("创建时间", TheTask.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"), null);
		}

		html += "</table>";
		return html;
	}

	private int rowindex;
	private string newTRHtml(string td1, string td2, string title2)
	{
		return newTRHtml(td1, td2, title2, null);
	}
	private string newTRHtml(string td1, string td2, string title2, string td2id)
	{
		// Blank cells get &nbsp; so the cell is never left empty.
		if (td1 == null || td1.Trim() == "") td1 = "&nbsp;";
		if (td2 == null || td2.Trim() == "") td2 = "&nbsp;";

		string alt = "";
		// Odd row numbers take the Alt classes, so the rows alternate dsRow, dsRowAlt, dsRow and
		// so on.
		if (rowindex % 2 != 0) alt = "Alt";

		string html = string.Format("<tr class=\"dsRow{0}\">", alt);
		html += string.Format("<td class=\"dsCellBold{0}\" nowrap>{1}</td>", alt, td1);

		// Without an id the placeholder stays empty and the cell gets no id attribute.
		if (!string.IsNullOrEmpty(td2id)) td2id = string.Format(" id=\"{0}\" ", td2id);

		if (string.IsNullOrEmpty(title2))
		{
			html += string.Format("<td {2} class=\"dsCell{0}\">{1}</td>", alt, td2, td2id);
		}
		else
		{
			html += string.Format("<td {3} class=\"dsCell{0}\" title=\"{2}\">{1}</td>", alt, td2, title2, td2id);
		}

		html += "</tr>";

		// Counted after the row is built, so the next call switches style.
		rowindex++;

		return html;
	}

	/// <summary>
	/// Kept in ViewState so it survives postbacks; MinValue when never set.
	/// </summary>
	private DateTime ActNextTime
	{
		get { if (ViewState["ActNextTime"] == null) return DateTime.MinValue; else return (DateTime)ViewState["ActNextTime"]; }
		set { ViewState["ActNextTime"] = value; }
	}
	protected string taskTime = "";
	private List<long> taskUserOIDs = new List<long>();
	/// <summary>
	/// {0} is the shown text and {1} the tooltip used on both the span and the warning icon.
	/// </summary>
	private string warninghtml = "<span class=\"taskerrmsg\" title=\"{1}\">{0}</span><img src=\"../Images/warning2.gif\" alt=\"\" border=\"0\" title=\"{1}\"/>";
}
