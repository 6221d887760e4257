/*
 * Lists the current admin department's scheduled messages as an HTML table and handles single-row
 * deletes. Page_Load opens one connection. On a postback whose fieldCmd is "del", it marks the row
 * with state -1 and logs the operation. It then loads the remaining rows, newest OID first, and
 * passes them with the same open command to GetRenderHtml. GetRenderHtml runs extra per-row name
 * lookups and builds the table string. The result lands in dsHtmlString for the form to render,
 * any failure puts an error span there instead, and the connection is closed in finally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;
using norviNia.Core.Database;
using norviNia.Utility;
using norviNia.Core;

public class DepAdmin_msgtimer_list : BasePage, System.Web.SessionState.IRequiresSessionState
{
    DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        DbConnection conn = null;
        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand dbCmd = conn.CreateCommand();

            #region 处理删除定时消息操作
            // long.Parse throws on a missing or non-numeric fieldArg. The catch below then shows
            // only an error span, because the listing query never runs.
            if (IsPostBack && Request.Form["fieldCmd"] == "del") // 单个删除处理
            {
                dbCmd.CommandType = System.Data.CommandType.Text;
                // The deptoid condition means an OID from another department updates no rows, yet
                // the log entry below is still written.
                dbCmd.CommandText = string.Format("update con_scheduledmsg set state = -1 where oid = {0} and deptoid = {1}", long.Parse(Request.Form["fieldArg"]), NewAssistant.CurrentAdminDeptOID);
                dbCmd.ExecuteNonQuery();
                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "定时消息发送设置", "控制台", BaseHelper.GetClientIPInHttpRequest(Request), "CON_SCHEDULEDMSG", "删除", "OID=" + Request.Form["fieldArg"], null, null);
            }
            #endregion

            #region 取得定时消息集
            dbCmd.CommandType = System.Data.CommandType.Text;
            // state >= 0 hides the -1 rows, and the delete runs first, so a removed row is already
            // gone from this response.
            dbCmd.CommandText = string.Format("select * from con_scheduledmsg where deptoid = {0} and state >= 0 order by oid desc", NewAssistant.CurrentAdminDeptOID);
            DataSet ds = _dbHelper.ExecuteDataSet(dbCmd);
            // Runs inside the try so the per-row lookups in GetRenderHtml use the connection
            // before finally closes it.
            dsHtmlString = GetRenderHtml(ds.Tables[0], dbCmd);
            #endregion
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            dsHtmlString = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
        }
        finally
        {
            // If Open itself threw, the state is not Open and Close is skipped.
            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }

    #region 内部帮助方法
    /// <summary>
    /// Builds one table row per DataRow by string concatenation. Each row runs one query per
    /// recipient OID plus one for the creator, so 10 rows with 3 recipients each cost 40 queries.
    /// </summary>
    string GetRenderHtml(DataTable dt, DbCommand comm)
    {
        string sRtn = "";

        #region 表头
        sRtn += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        sRtn += @"<tr class=""dsRowHead"">";
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "序号");
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "接收人");
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "消息内容");
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "发送时间");
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "创建人");
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "创建时间");
        sRtn += string.Format(@"<td class=""dsCellHead"" nowrap>{0}</td>", "&nbsp;");
        sRtn += @"</tr>";
        #endregion

        // Byte budget for the message preview: a width of 1366 falls in the 1280 band and gives
        // 46, 1400 or more gives 60, and anything below 1280 gives 18.
        int n消息显示长度;
        if (NewAssistant.ClientScreenWidth >= 1400)
            n消息显示长度 = 60;
        else if (NewAssistant.ClientScreenWidth >= 1280)
            n消息显示长度 = 46;
        else
            n消息显示长度 = 18;

        // The client-side delit and editit calls receive the row's OID; editit is attached to the
        // recipient cell.
        string Fmt功能删除 = @"<img src=""../../Images/delet.gif"" alt=""删除"" title=""删除"" style=""cursor: hand;"" onclick=""delit({0})"" />";
        string Fmt功能编辑 = @"<a href=""javascript:editit({0});"">{1}</a>";

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string sVCss = "";
            // Odd indexes get "Alt", so rows 0 and 2 use dsRow and rows 1 and 3 use dsRowAlt.
            if (i % 2 != 0) sVCss = "Alt";

            // currentClassName is a page-global script variable that keeps the class from
            // mouseover for restoring on mouseout.
            sRtn += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", sVCss);

            DataRow dr = dt.Rows[i];

            //序号
            sRtn += string.Format(@"<td class=""dsCell{0}"" nowrap>{1}</td>", sVCss, i + 1);
            //接收人

            string[] ss = dr["USEROIDS"].ToString().Trim().Split(',');
            // TryParse leaves 0 on failure, so for "12,abc,7" only 12 and 7 are looked up; blanks
            // and non-positive values are skipped.
            string 接收人名称 = "";
            foreach (string s in ss)
            {
                long n;
                long.TryParse(s, out n);
                if (n > 0)
                {
                        #region 根据OID取得给定对象的名称
                        comm.CommandType = System.Data.CommandType.Text;
                        // The command is shared with the caller and all lookups, so it is reset
                        // before each reuse.
                        comm.Parameters.Clear();

                        comm.CommandText = string.Format("select name from eng_user where oid = {0}", n);
                        object userName = comm.ExecuteScalar();

                        // Users with no name or no row are left out, so the joined list can be
                        // shorter than USEROIDS.
                        if (userName != null && userName.ToString() != "")
                        {
                            if (接收人名称 == "")
                                接收人名称 = userName.ToString();
                            else
                                接收人名称 += "," + userName.ToString();
                        }

                        #endregion
                }
            }

            // The cell shows at most 14 bytes with an ellipsis, while its title holds the full
            // encoded list.
            string s显示接收人名称 = BaseHelper.GetSubStringByByteLen(接收人名称, 0, 14, "…");
            sRtn += string.Format(@"<td class=""dsCell{0}"" title=""{1}"" nowrap>{2}</td>", sVCss, HttpUtility.HtmlEncode(接收人名称), string.Format(Fmt功能编辑, dr["OID"], HttpUtility.HtmlEncode(s显示接收人名称)));
            //消息内容
            string sContent = dr["MSGCONTENT"].ToString().Trim();
            string s消息显示内容 = BaseHelper.GetSubStringByByteLen(sContent, 0, n消息显示长度, "…");
            // The title escapes only double quotes, while the visible text goes through
            // ReplaceForInnerText.
            sRtn += string.Format(@"<td class=""dsCell{0}"" title=""{1}"" nowrap>{2}</td>", sVCss, sContent.Replace("\"", "&quot;"), NewAssistant.ReplaceForInnerText(s消息显示内容));
            //发送时间
            string s发送时间 = "";
            // When DAYTYPE is "0", DAYVALS holds weekdays: all 7 give 每天, and "1,3,7" gives
            // 每周的周一,三,日.
            if (dr["DAYTYPE"].ToString() == "0")//按周
            {
                string[] ss1 = dr["DAYVALS"].ToString().Trim().Split(',');
                if (ss1.Length == 7)
                    s发送时间 = "每天";
                else
                {
                    s发送时间 = "每周的周";
                    foreach (string st in ss1)
                    {
                        // int.Parse throws on a non-numeric entry and sends the whole page to the
                        // error span; an out-of-range number maps to an empty string.
                        s发送时间 += inttochs(int.Parse(st), true) + ",";
                    }
                    s发送时间 = s发送时间.TrimEnd(',');
                }
                // From here the recipient display variable is reused as the short schedule text,
                // because the recipient cell is already written.
                s显示接收人名称 = s发送时间;
            }
            else if (dr["DAYVALS"].ToString().Trim() == "31")
            {
                s发送时间 = "每月最后一天";
                s显示接收人名称 = "每月最后一天";
            }
            else 
            {
                string[] ss1 = dr["DAYVALS"].ToString().Trim().Split(',');
                // All 31 days listed means every day; a lone "31" is handled above as the last day
                // of the month.
                if (ss1.Length == 31)
                {
                    s发送时间 = "每天";
                    s显示接收人名称 = "每天";
                }
                else 
                {
                    s发送时间 = "每月的" + dr["DAYVALS"].ToString().Trim() + "号";
                    // Seven or more days are shortened to the first and last three. For
                    // "1,2,3,5,8,13,21,31" the short text is 每月的1,2,3…13,21,31号, which the Replace
                    // turns into 每月的1,2,3…13,21号以及最后一天.
                    if (ss1.Length < 7)
                    {
                        s显示接收人名称 = s发送时间;
                    }
                    else
                    {
                        string a = "";
                        for(int x=0;x<3;x++)
                        {
                            a += ss1[x] + ",";
                        }
                        a = a.TrimEnd(',');
                        a += "…";
                        for (int y = ss1.Length - 3; y < ss1.Length; y++)
                        {
                            a += ss1[y] + ",";
                        }
                        a = a.TrimEnd(',');
                        s显示接收人名称 = "每月的" + a + "号";
                    }
                    // Matches only when 31 is the last listed day, and it changes only the short
                    // text, not the title.
                    s显示接收人名称 = s显示接收人名称.Replace(",31号", "号以及最后一天");
                }
            }
            string ms = dr["MSGTIME"].ToString();
            // Needs at least one ':' in MSGTIME, otherwise ss[1] throws; "08:30" appends 的08点30分.
            ss = ms.Split(':');
            s发送时间 = s发送时间  + string.Format("的{0}点{1}分",ss[0],ss[1]);
            s显示接收人名称 = s显示接收人名称 + string.Format("的{0}点{1}分", ss[0], ss[1]);
            int t = int.Parse(dr["HOWMANYTIMES"].ToString());
            // With HOWMANYTIMES 3 and MININTERVAL 10, the short text ends 开始发送3次,间隔10分钟; the
            // interval is left out when it is 0 or less.
            s显示接收人名称 = s显示接收人名称 + string.Format("开始发送{0}次", t);
            int m = int.Parse(dr["MININTERVAL"].ToString());
            if(m>0)
            {
                s显示接收人名称 = s显示接收人名称 + string.Format(",间隔{0}分钟", m);
            }
            // Unlike the other cells this one has no nowrap, so the schedule text can wrap.
            sRtn += string.Format(@"<td class=""dsCell{0}"" title=""{1}"">{2}</td>", sVCss, HttpUtility.HtmlEncode(s发送时间), HttpUtility.HtmlEncode(s显示接收人名称));
            //创建人
            String area1 = dr["CREATOROID"].ToString();
            {
                comm.CommandType = System.Data.CommandType.Text;
                comm.Parameters.Clear();
                comm.CommandText = string.Format("select name from eng_user where oid = {0}", dr["CREATOROID"]);
                object creatorName = comm.ExecuteScalar();
                if (creatorName != null && creatorName.ToString().Trim() != "")
                    area1 = creatorName.ToString().Trim();
            }
            sRtn += string.Format(@"<td class=""dsCell{0}"" nowrap>{1}</td>", sVCss, HttpUtility.HtmlEncode(area1));
            //创建时间
            sRtn += string.Format(@"<td class=""dsCell{0}"">{1}</td>", sVCss, ((DateTime)dr["CREATETIME"]).ToString("yyyy-MM-dd HH:mm:ss"));

            //功能
            sRtn += string.Format(@"<td class=""dsCell{0}"" nowrap>{1}</td>", sVCss, string.Format(Fmt功能删除, dr["OID"]));
            sRtn += @"</tr>";
        }

        sRtn += @"</table>";

        return sRtn;
    }

    /// <summary>
    /// Maps 1 to 12 to Chinese numerals, with 7 giving 日 in week mode and 七 otherwise; any other
    /// value gives an empty string.
    /// </summary>
    private string inttochs(int n,bool isweek)
    {
        switch (n)
        {
            case 1 : return "一";
            case 2 : return "二";
            case 3 : return "三";
            case 4 : return "四";
            case 5 : return "五";
            case 6 : return "六";
            case 7:if (isweek)return "日";else return "七";
            case 8 : return "八";
            case 9 : return "九";
            case 10: return "十";
            case 11 : return "十一";
            case 12 : return "十二";
            default: return "";
        }
    }
    #endregion
    
    /// <summary>
    /// Set by Page_Load on both success and failure, and written into the form without further
    /// encoding.
    /// </summary>
    protected string dsHtmlString;

    #region 无修改内容
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Typed views of the context's profile and application instance, cast to this site's
    /// DefaultProfile and global_asax.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion
}
