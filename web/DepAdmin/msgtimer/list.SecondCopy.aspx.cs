/*
 * Lists the current user's scheduled messages as an HTML table and handles deleting them. On a
 * postback whose fieldCmd form value is "del", Page_Load sets state -1 on the record named by
 * fieldArg and logs the action. It then loads that creator's rows with state >= 0, newest oid
 * first, and passes them to GetRenderHtml together with the still-open command. GetRenderHtml
 * looks up recipient names, shortens the content to suit the screen width, and turns the day,
 * time, count and interval columns into a schedule description. The page output is held in
 * dsHtmlString, which holds an error span instead when anything throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public class DepAdmin_msgtimer_list : BasePage
{
    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Holds the rendered table, or the error markup, for the page markup to output.
    /// </summary>
    protected string dsHtmlString;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!NewAssistant.IsCurrentUserHasRight("定时消息设置权"))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }
        
        System.Data.Common.DbConnection conn = null;
        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();

            System.Data.Common.DbCommand comm = conn.CreateCommand();

            // 删除
            if (IsPostBack && Request.Form["fieldCmd"] == "del")
            {
                comm.CommandType = CommandType.Text;
                comm.CommandText = string.Format("update con_scheduledmsg set state = -1 where oid = {0} and creatoroid = {1}", long.Parse(Request.Form["fieldArg"]), NewAssistant.CurrentUserOID);
                comm.ExecuteNonQuery();
                
                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID,
                "定时消息发送设置", "协作门户", BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDMSG", "删除", "OID=" + Request.Form["fieldArg"], null, null);
            }
            
            // 显示列表
            comm.CommandType = CommandType.Text;
            // Runs after any deletion, so a deleted row is already gone from this response.
            comm.CommandText = string.Format("select * from con_scheduledmsg where creatoroid = {0} and state >= 0 order by oid desc", NewAssistant.CurrentUserOID);
            DataSet ds = _dbHelper.ExecuteDataSet(comm);
            dsHtmlString = GetRenderHtml(ds.Tables[0], comm);
        }
        catch (System.Threading.ThreadAbortException tae)
        {
        }
        catch (Exception ex)
        {
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, ex.Message);
        }
        finally
        {
            if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
        }
    }

    /// <summary>
    /// Reuses comm for recipient name lookups, so the caller's connection must still be open. The
    /// finally block in Page_Load only closes it after this method returns.
    /// </summary>
    string GetRenderHtml(DataTable dt, System.Data.Common.DbCommand comm)
    {
        // 打印data set
        string dsHtml = "";

        dsHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        dsHtml += "<tr class=\"dsRowHead\">";
        dsHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "序号");
        dsHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "接收人");
        dsHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "消息内容");
        dsHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "发送时间");
        dsHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "创建时间");
        dsHtml += string.Format("<td class=\"dsCellHead\" nowrap>{0}</td>", "&nbsp;");
        dsHtml += "</tr>";

        int msgContentLen;
        // Content is cut to 90 bytes at widths of 1400 or more, to 66 bytes at 1280 or more, and
        // to 36 bytes otherwise.
        if (NewAssistant.ClientScreenWidth >= 1400)
        {
            msgContentLen = 90;
        }
        else if (NewAssistant.ClientScreenWidth >= 1280)
        {
            msgContentLen = 66;
        }
        else
        {
            msgContentLen = 36;
        }

        string operationHtmlFmt = "<img src=\"../../Images/delet.gif\" alt=\"删除\" title=\"删除\" style=\"cursor: hand;\" onclick=\"delit({0})\" />";
        string optIcon2 = "<a href=\"javascript:editit({0});\">{1}</a>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string oddString = "";
            // Odd indexes get the "Alt" suffix, so the second row (i = 1) uses dsRowAlt and
            // dsCellAlt.
            if ((i % 2) != 0) { oddString = "Alt"; }
            dsHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", oddString);

            DataRow dr = dt.Rows[i];
            dsHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", oddString, i + 1);

            string userOIDs = dr["USEROIDS"].ToString().Trim();
            string[] oids = userOIDs.Split(',');
            string userNames = "";
            foreach (string oidStr in oids)
            {
                long oid;
                long.TryParse(oidStr, out oid);
                // Skips ids that are not positive numbers and users with no name. The remaining
                // names are joined with commas.
                if (oid <= 0) { continue; }
                comm.CommandType = CommandType.Text;
                comm.Parameters.Clear();
                comm.CommandText = string.Format("select name from eng_user where oid = {0}", oid);
                object result = comm.ExecuteScalar();
                if (result != null && result.ToString() != "")
                {
                    if (userNames == "")
                    {
                        userNames = result.ToString();
                    }
                    else
                    {
                        userNames += "," + result.ToString();
                    }
                }
            }

            // Names are cut to 21 bytes for the cell, with the full list in the title. The cell
            // text links to editit with the record's oid.
            string fString = BaseHelper.GetSubStringByByteLen(userNames, 0, 21, "…");
            dsHtml += string.Format("<td class=\"dsCell{0}\" title=\"{1}\" nowrap>{2}</td>", oddString, HttpUtility.HtmlEncode(userNames), string.Format(optIcon2, dr["OID"], HttpUtility.HtmlEncode(fString)));

            // 消息内容
            string xxnr = dr["MSGCONTENT"].ToString().Trim();
            string fContStr = BaseHelper.GetSubStringByByteLen(xxnr, 0, msgContentLen, "…");
            dsHtml += string.Format("<td class=\"dsCell{0}\" title=\"{1}\" nowrap>{2}</td>", oddString, xxnr.Replace("\"", "&quot;"), NewAssistant.ReplaceForInnerText(fContStr));

            string dateStr = "";
            string dateStrShort = "";
            // Weekly rows with all 7 values read as every day; otherwise each value is turned into
            // its weekday label.
            if (dr["DAYTYPE"].ToString() == "0")
            {
                string dayVals = dr["DAYVALS"].ToString().Trim();
                oids = dayVals.Split(',');
                if (oids.Length == 7)
                {
                    dateStr = "每天";
                }
                else
                {
                    dateStr = "每周的周";
                    foreach (string oidStr in oids)
                    {
                        dateStr += inttochs(int.Parse(oidStr), true) + ",";
                    }
                    dateStr = dateStr.TrimEnd(',');
                }
                dateStrShort = dateStr;
            }
            else if (dr["DAYVALS"].ToString().Trim() == "31")
            {
                dateStr = "每月最后一天";
                dateStrShort = "每月最后一天";
            }
            else
            {
                string dayVals = dr["DAYVALS"].ToString().Trim();
                oids = dayVals.Split(',');
                // Selecting all 31 month days reads as every day.
                if (oids.Length == 31)
                {
                    dateStr = "每天";
                    dateStrShort = "每天";
                }
                else
                {
                    dateStr = "每月的" + dr["DAYVALS"].ToString().Trim() + "号";

                    // Lists of 7 or more days keep only the first three and the last three in the
                    // short text. For example, 1 to 10 becomes "1,2,3…8,9,10".
                    if (oids.Length < 7)
                    {
                        dateStrShort = dateStr;
                    }
                    else
                    {
                        string ds = "";
                        for (int kk = 0; kk < 3; kk++)
                        {
                            ds += oids[kk] + ",";
                        }
                        ds = ds.TrimEnd(',');
                        ds += "…";
                        for (int kk = oids.Length - 3; kk < oids.Length; kk++)
                        {
                            ds += oids[kk] + ",";
                        }
                        ds = ds.TrimEnd(',');
                        dateStrShort = "每月的" + ds + "号";
                    }

                    // A trailing ",31号" becomes the last-day wording. This applies only in the
                    // short text and only when 31 is not the first value.
                    dateStrShort = dateStrShort.Replace(",31号", "号以及最后一天");
                }
            }

            // The time is added to both texts; the short text also gets the send count and, when
            // it is above 0, the interval.
            string[] time = dr["MSGTIME"].ToString().Split(':');
            dateStr += string.Format("的{0}点{1}分", time[0], time[1]);
            dateStrShort += string.Format("的{0}点{1}分", time[0], time[1]);
            int howmany = int.Parse(dr["HOWMANYTIMES"].ToString());
            dateStrShort += string.Format("开始发送{0}次", howmany);
            int interval = int.Parse(dr["MININTERVAL"].ToString());
            if (interval > 0)
            {
                dateStrShort += string.Format(",间隔{0}分钟", interval);
            }

            // The full schedule text goes in the tooltip and the short text in the cell.
            dsHtml += string.Format("<td class=\"dsCell{0}\" title=\"{1}\">{2}</td>", oddString, dateStr, dateStrShort);
            dsHtml += string.Format("<td class=\"dsCell{0}\">{1}</td>", oddString,
                ((DateTime)dr["CREATETIME"]).ToString("yyyy-MM-dd HH:mm:ss"));

            // The delete icon passes the record's oid to the client function delit.
            dsHtml += string.Format("<td class=\"dsCell{0}\" nowrap>{1}</td>", oddString, string.Format(operationHtmlFmt, dr["OID"]));
            dsHtml += "</tr>";
        }
        dsHtml += "</table>";
        return dsHtml;
    }

    /// <summary>
    /// Same mapping as the edit page: numerals for 1 to 12, with only 7 depending on isweek.
    /// </summary>
    string inttochs(int n, bool isweek)
    {
        switch (n)
        {
            case 1:
                return "一";
            case 2:
                return "二";
            case 3:
                return "三";
            case 4:
                return "四";
            case 5:
                return "五";
            case 6:
                return "六";
            case 7:
                return isweek ? "日" : "七";
            case 8:
                return "八";
            case 9:
                return "九";
            case 10:
                return "十";
            case 11:
                return "十一";
            case 12:
                return "十二";
            default:
                return "";
        }
    }
}
