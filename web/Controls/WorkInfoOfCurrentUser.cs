/*
 * Renders an HTML table of work counts for the user whose OID is in the session. It shows pending
 * work, work in progress, supervision items awaiting a receipt and scheduled tasks, then optional
 * search and delay-statistic cells, then up to six custom-business links. RenderControl first gets
 * the counts from GetWorkInfoCount and writes nothing if they are missing or cannot be parsed. A
 * count cell is highlighted and linked only when its count is above zero. After the table, a
 * script block sets JavaScript variables holding the department OIDs and the custom-business
 * lists.
 */
using System.Web.UI;
using System.Configuration;
using norviNia.Web.Common;
using System.Collections.Generic;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.Console;
using norviNia.Core.Database;
using System.Data;
using norviNia.Utility;
using norviNia.Scheduler;

namespace Controls
{
    public class WorkInfoOfCurrentUser : Control
    {
        public WorkInfoOfCurrentUser()
        { }

        public override void RenderControl(HtmlTextWriter writer)
        {
            string[] workCounts = GetWorkInfoCount();
            // A null result, fewer than 10 entries, or any entry that is not a long stops
            // rendering before any markup is written; of the parsed values only indexes 0, 1 and 7
            // are shown.
            if (workCounts == null || workCounts.Length < 10)
            {
                return;
            }

            long[] wcs = new long[workCounts.Length];
            for (int i = 0; i < workCounts.Length; i++)
            {
                if (!long.TryParse(workCounts[i], out wcs[i])) return;
            }

            try
            {
                // {0} receives the href and target attribute text, {1} the label and {2} the
                // count; passing an empty {0} leaves both anchors without a link.
                string format = "<td class=\"wkinfoctrl_td\" nowrap>";
                format += "<div class=\"wkinfoctrl_divl\">";
                format += "<a class=\"wkinfoctrl_href\" {0}>{1}</a>";
                format += "</div>";
                format += "<div class=\"wkinfoctrl_divr\">";
                format += "<a class=\"wkinfoctrl_href\" {0}>{2}&nbsp;项</a>";
                format += "</div>";
                format += "</td>";

                // Same layout as format but with the highlight classes, used only when the count
                // is above zero.
                string format_hl = "<td class=\"wkinfoctrl_tdhl\" nowrap>";
                format_hl += "<div class=\"wkinfoctrl_divl\">";
                format_hl += "<a class=\"wkinfoctrl_hrefhl\" {0}>{1}</a>";
                format_hl += "</div>";
                format_hl += "<div class=\"wkinfoctrl_divr\">";
                format_hl += "<a class=\"wkinfoctrl_hrefhl\" {0}>{2}&nbsp;项</a>";
                format_hl += "</div>";
                format_hl += "</td>";

                // Pads a row that has only one item, so every row keeps two cells.
                string format_empty = "<td class=\"wkinfoctrl_tdempty\" nowrap>&nbsp;</td>";

                string href_format = "href=\"{0}\" target=\"{1}\"";

                writer.Write("<table class=\"wkinfoctrl_tb\" cellspacing=\"10\" cellpadding=\"0\" border=\"0\">");
                writer.Write("<tr class=\"wkinfoctrl_tr\">");

                // 待签收工作。
                if (wcs[0] > 0)
                {
                    // Highlighted cells link to Frame.aspx with a Flag value and open in the frame
                    // named MiddleFrame.
                    writer.Write(string.Format(format_hl,
                        string.Format(href_format, "Frame.aspx?Flag=2", "MiddleFrame"), "待签收工作", wcs[0]));
                }
                else
                {
                    writer.Write(string.Format(format,
                        "", "待签收工作", wcs[0]));
                }

                // 在办工作。
                if (wcs[1] > 0)
                {
                    writer.Write(string.Format(format_hl,
                        string.Format(href_format, "Frame.aspx?Flag=3", "MiddleFrame"), "在办工作", wcs[1]));
                }
                else
                {
                    writer.Write(string.Format(format,
                        "", "在办工作", wcs[1]));
                }

                writer.Write("</tr>");
                writer.Write("<tr class=\"wkinfoctrl_tr\">");

                // 待回执督办。
                if (wcs[7] > 0)
                {
                    writer.Write(string.Format(format_hl,
                        string.Format(href_format, "Frame.aspx?Flag=6", "MiddleFrame"), "待回执督办", wcs[7]));
                }
                else
                {
                    writer.Write(string.Format(format,
                        "", "待回执督办", wcs[7]));
                }

                // 计划任务。
                int taskCnt = 0;
                try
                {
                    // The first department the user can manage decides the count. For a non-group
                    // department at level 1 or 2, the system task count is used when it is the
                    // root department, otherwise tasks of the user or that department are counted.
                    // Any other case, including no manageable department, counts only the user's
                    // own tasks.
                    List<DeptData> deptDatas = NewAssistant.GetDeptsThatCurrentUserCanManage(null, null);
                    if (deptDatas.Count > 0 && !deptDatas[0].isGroup
                        && (deptDatas[0].levelNO == 1 || deptDatas[0].levelNO == 2))
                    {
                        if (deptDatas[0].OID == norviNia.Core.PublicAssistant.RootDeptOID)
                        {
                            taskCnt = ScheduledTasks.GetSysScheduledTasksCount(deptDatas[0].OID, false);
                        }
                        else
                        {
                            taskCnt = ScheduledTasks.GetScheduledTasksCountByTaskUserOrDept(NewAssistant.CurrentUserOID,
                                deptDatas[0].OID, false);
                        }
                    }
                    else
                    {
                        taskCnt = ScheduledTasks.GetScheduledTasksCountByTaskUser(NewAssistant.CurrentUserOID, false);
                    }
                }
                catch
                { }
                // Any exception above is swallowed, which leaves taskCnt at 0 and the cell
                // unlinked; the highlighted link calls the page's opentasks script instead of a
                // frame URL.
                if (taskCnt > 0)
                {
                    writer.Write(string.Format(format_hl,
                        "href=\"javascript:opentasks();\"", "计划任务", taskCnt));
                }
                else
                {
                    writer.Write(string.Format(format,
                        "", "计划任务", taskCnt));
                }

                writer.Write("</tr>");

                long procRootDeptOID = 0;
                long delayRootDeptOID = 0;
                // Each OID stays 0 when the user has no department with the named right; the delay
                // right is looked up only when the EnableDelayStatistic setting is true, and that
                // setting defaults to false.
                DeptData rootDeptData = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");
                if (rootDeptData != null) procRootDeptOID = rootDeptData.OID;

                if (NewAssistant.ParseConfigBoolean("EnableDelayStatistic", false))
                {
                    rootDeptData = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构延时统计权");
                    if (rootDeptData != null) delayRootDeptOID = rootDeptData.OID;
                }

                string procItem = "";
                string delayItem = "";
                if (procRootDeptOID > 0)
                {
                    // Appending an empty string turns a missing app setting into an empty label
                    // instead of null.
                    string hoemProcCntText1 = ConfigurationManager.AppSettings["HomeFmtRootProcs1"] + "";
                    string hoemProcCntText2 = ConfigurationManager.AppSettings["HomeFmtRootProcs2"] + "";
                    string hm_proccnttd_format = "<td id=\"_hm_proccnttd\" class=\"wkinfoctrl_td\" nowrap>";
                    hm_proccnttd_format += "<div class=\"wkinfoctrl_divl\">";
                    hm_proccnttd_format += "<a id=\"_hm_proccnthref1\" class=\"wkinfoctrl_href\" {0}>{1}</a>";
                    hm_proccnttd_format += "</div>";
                    hm_proccnttd_format += "<div class=\"wkinfoctrl_divr\">";
                    hm_proccnttd_format += "<a id=\"_hm_proccnthref2\" class=\"wkinfoctrl_href\" {0}>{2}</a>";
                    hm_proccnttd_format += "</div>";
                    hm_proccnttd_format += "</td>";

                    try
                    {
                        // The second setting is a format string whose {0} is filled with "?", so
                        // "{0} items" gives "? items". A malformed setting, such as one with an
                        // unmatched brace, throws FormatException and is replaced by a fixed error
                        // marker.
                        hoemProcCntText2 = string.Format(hoemProcCntText2, "?");
                    }
                    catch
                    {
                        hoemProcCntText2 = "[格式错误]";
                    }

                    procItem = string.Format(hm_proccnttd_format,
                        "href=\"javascript:openbiztree();\"",
                        hoemProcCntText1, hoemProcCntText2);
                }

                if (delayRootDeptOID > 0)
                {
                    string hoemDelayCntText1 = ConfigurationManager.AppSettings["HomeFmtDelayStatistic1"] + "";
                    string hoemDelayCntText2 = ConfigurationManager.AppSettings["HomeFmtDelayStatistic2"] + "";
                    string hm_delaycnttd_format = "<td id=\"_hm_delaycnttd\" class=\"wkinfoctrl_td\" nowrap>";
                    hm_delaycnttd_format += "<div class=\"wkinfoctrl_divl\">";
                    hm_delaycnttd_format += "<a id=\"_hm_delaycnthref1\" class=\"wkinfoctrl_href\" {0}>{1}</a>";
                    hm_delaycnttd_format += "</div>";
                    hm_delaycnttd_format += "<div class=\"wkinfoctrl_divr\">";
                    hm_delaycnttd_format += "<a id=\"_hm_delaycnthref2\" class=\"wkinfoctrl_href\" {0}>{2}</a>";
                    hm_delaycnttd_format += "</div>";
                    hm_delaycnttd_format += "</td>";

                    try
                    {
                        // Same handling as the second label of the search cell.
                        hoemDelayCntText2 = string.Format(hoemDelayCntText2, "?");
                    }
                    catch
                    {
                        hoemDelayCntText2 = "[格式错误]";
                    }

                    delayItem = string.Format(hm_delaycnttd_format,
                        "href=\"javascript:opendelays();\"",
                        hoemDelayCntText1, hoemDelayCntText2);
                }

                // When both cells exist they share one row; with only one, an empty cell pads the
                // row; with neither, no row is written.
                if (procRootDeptOID > 0 && delayRootDeptOID > 0)
                {
                    writer.Write("<tr class=\"wkinfoctrl_tr\">");
                    writer.Write(procItem);
                    writer.Write(delayItem);
                    writer.Write("</tr>");
                }
                else if (procRootDeptOID > 0 && delayRootDeptOID == 0)
                {
                    writer.Write("<tr class=\"wkinfoctrl_tr\">");
                    writer.Write(procItem);
                    writer.Write(format_empty);
                    writer.Write("</tr>");
                }
                else if (delayRootDeptOID > 0 && procRootDeptOID == 0)
                {
                    writer.Write("<tr class=\"wkinfoctrl_tr\">");
                    writer.Write(delayItem);
                    writer.Write(format_empty);
                    writer.Write("</tr>");
                }

                string hm_custbizcttd_format = "<td id=\"_hm_custbizcttd{0}\" class=\"wkinfoctrl_td\" nowrap>";
                hm_custbizcttd_format += "<div class=\"wkinfoctrl_divl\">";
                hm_custbizcttd_format += "<a id=\"_hm_custbizcthref1{0}\" class=\"wkinfoctrl_href\" href=\"custbiz/frm.aspx?o={0}\" target=\"MiddleFrame\">{1}</a>";
                hm_custbizcttd_format += "</div>";
                hm_custbizcttd_format += "<div class=\"wkinfoctrl_divr\">";
                hm_custbizcttd_format += "<a id=\"_hm_custbizcthref2{0}\" class=\"wkinfoctrl_href\" href=\"custbiz/frm.aspx?o={0}\" target=\"MiddleFrame\">?&nbsp;份</a>{2}";
                hm_custbizcttd_format += "</div>";
                hm_custbizcttd_format += "</td>";

                // Custom businesses are the rows with ISCUSTBIZ = 1, read in orderid order.
                DataTable cbdt = new DatabaseHelper().ExecuteDataTable(
                    "select oid, name, altname from ENG_BUSINESS where ISCUSTBIZ = 1 order by orderid");

                string custbzoids = "";
                int recCnt = 0;
                string morecustbzs = "";
                for (int i = 0; i < cbdt.Rows.Count; i++)
                {
                    DataRow row = cbdt.Rows[i];
                    long boid = System.Convert.ToInt64(row["oid"]);
                    string bname = row["name"].ToString();
                    string baltn = row["altname"].ToString().Trim();
                    // A blank alternate name falls back to the business name.
                    if (baltn == "") baltn = bname;

                    // Only the first six businesses become cells; each later one is appended to
                    // morecustbzs as oid:name, joined by |. Colons, bars and both quote characters
                    // are stripped from the name so it cannot split that list or end the quoted
                    // JavaScript string written at the end. With eight businesses, the last two
                    // give "oid7:name7|oid8:name8".
                    if (recCnt >= 6)
                    {
                        baltn = baltn.Replace(":", "").Replace("|", "").Replace("'", "").Replace("\"", "");
                        string s = string.Format("{0}:{1}", boid, baltn);

                        if (morecustbzs == "")
                            morecustbzs = s;
                        else
                            morecustbzs = morecustbzs + "|" + s;

                        continue;
                    }

                    // While fewer than six cells exist, i equals recCnt, so an even i starts a new
                    // two-cell row and closes the previous one.
                    if (i % 2 == 0)
                    {
                        if (i > 0) writer.Write("</tr>");
                        writer.Write("<tr class=\"wkinfoctrl_tr\">");
                    }

                    // The sixth cell (recCnt 5) carries the >> link to onhmcustbizmore, but only
                    // when more than six businesses came back.
                    writer.Write(string.Format(hm_custbizcttd_format,
                        boid, BaseHelper.WebReplaceForInnerText(baltn),
                        recCnt == 5 && cbdt.Rows.Count > 6
                        ? "<a id=\"_hm_custbizmorehref\" title=\"点击查看更多业务\" href=\"javascript:onhmcustbizmore()\">&gt;&gt;</a>"
                        : ""));

                    // Collects the displayed OIDs as a comma list whose trailing comma is trimmed
                    // after the loop, so businesses 1, 2 and 3 give "1,2,3".
                    custbzoids += boid.ToString() + ",";
                    recCnt++;
                }
                custbzoids = custbzoids.TrimEnd(',');

                // An odd number of displayed cells leaves the last row half full, so it is padded
                // and closed here.
                if (recCnt > 0 && recCnt % 2 != 0)
                {
                    writer.Write(format_empty);
                    writer.Write("</tr>");
                }

                writer.Write("</table>");

                // Writes a script through NewAssistant.JSFormatString that assigns the two
                // department OIDs (0 when absent) and the two business lists to page variables.
                writer.Write(string.Format(NewAssistant.JSFormatString,
                    string.Format("_searchRootDeptOID={0};_delayRootDeptOID={1};_custbzoids='{2}';_morecustbzs='{3}';",
                    procRootDeptOID, delayRootDeptOID, custbzoids, morecustbzs)));
            }
            catch (System.Exception ex)
            {
                // A failure while building the table writes the exception message after whatever
                // markup was already written.
                writer.Write(ex.Message);
            }
        }
		/// <summary>
		/// Reads the user OID from the session key UserOid. A missing context, session or key, or a
		/// value that is not a long, returns null, and RenderControl then writes nothing; otherwise
		/// the counts come from UserBll.GetUserCurWorkCounts.
		/// </summary>
		private string[] GetWorkInfoCount()
        {
            long lId = 0;
            if (System.Web.HttpContext.Current == null || System.Web.HttpContext.Current.Session == null
                || System.Web.HttpContext.Current.Session["UserOid"] == null
                || !long.TryParse(System.Web.HttpContext.Current.Session["UserOid"].ToString(), out lId))
            {
                return null;
            }

            return UserBll.GetUserCurWorkCounts(lId);
        }
	}
}
