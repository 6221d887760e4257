/*
 * Draws a line chart of one user's average evaluation score per month over a date range. On a
 * normal request, Page_Load checks login and the required query values, then GetGraphHtml builds a
 * FusionCharts script into fcfJS. The chart's data URL points back to this same page with fcfxml=L
 * added. That second request reads the same query string, checks that the current user may manage
 * the target user's department, runs getMonthsScore and writes the rows out as chart XML. Names
 * travel hex-encoded and colons in the dates become underscores, so both survive the trip through
 * the URL.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using norviNia.Web.Common;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.DataEntity;
using norviNia.Utility;
using System.Data;
using Ajax;

#endregion

public partial class eval_userlc : BasePageV3
{
    /// <summary>
    /// Its DatabaseType picks the SQL dialect used in getMonthsScore.
    /// </summary>
    DatabaseHelper dbHelper = new DatabaseHelper();
    private long userOID;
    private string userName;
    private long deptOID;
    /// <summary>
    /// These are parsed with DateTime.Parse in several places, so a value that cannot be parsed
    /// throws there.
    /// </summary>
    private string startDT, endDT;
    /// <summary>
    /// A value above zero switches the query to the per-rule details table and filters it by this
    /// code.
    /// </summary>
    private int ruleProp;
    private string rulePropName;
    /// <summary>
    /// Only sizes the chart width in GetGraphHtml; the months actually shown come from startDT and
    /// endDT.
    /// </summary>
    private int monthsCount;
    private int evalTotalScore;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching so each request, including the XML data request, reads fresh scores.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // A missing or malformed value leaves the field at 0.
        long.TryParse(Request.QueryString["user"], out userOID);
        userName = "" + Request.QueryString["usern"];
        userName = userName.Trim();
        long.TryParse(Request.QueryString["dept"], out deptOID);
        startDT = "" + Request.QueryString["sdt"];
        startDT = startDT.Trim();
        endDT = "" + Request.QueryString["edt"];
        endDT = endDT.Trim();
        // Reverses the substitution made in GetGraphHtml, so "12_30_00" becomes "12:30:00" again.
        startDT = startDT.Replace("_", ":");
        endDT = endDT.Replace("_", ":");

        int.TryParse(Request.QueryString["prop"], out ruleProp);
        rulePropName = "" + Request.QueryString["propn"];
        rulePropName = rulePropName.Trim();
        int.TryParse(Request.QueryString["mc"], out monthsCount);

        // The chart's own data request: this branch writes XML and returns, so it never reaches
        // the checks and rendering below.
        if (Request.QueryString["fcfxml"] == "L")
        {
            if (NewAssistant.CurrentUserOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(base.Response, "请登录。");
                return;
            }
            // Access needs a manageable department under either permission name. The root
            // department grants every user; any other department must be the same as, or a parent
            // of, the target user's department.
            DeptData mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage("部门评分统计权", "根机构评分统计权");
            if (mngDept == null || (mngDept.OID != PublicAssistant.RootDeptOID && !PublicAssistant.IsSameOrChildDeptOfAnother(
                PublicAssistant.GetDeptPostUserInfo(null, userOID, 0, false).userDeptOID, mngDept.OID)))
            {
                NewAssistant.ClearResponseAndShowError(base.Response, "未授权访问。");
                return;
            }
            string graphData = "<graph></graph>";
            try
            {
                try
                {
                    // Names arrive as hex of their bytes in the default encoding. If decoding
                    // fails, the raw strings are kept as they are.
                    userName = System.Text.Encoding.Default.GetString(NewAssistant.HexStringToByte(userName));
                    rulePropName = System.Text.Encoding.Default.GetString(NewAssistant.HexStringToByte(rulePropName));
                }
                catch { }
                DataTable tblR = getMonthsScore();
                evalTotalScore = NewAssistant.GetEvalTotalScore();
                // User-supplied text is escaped for the XML attributes. yAxisMaxValue is the total
                // score, so the axis spans 0 to that value.
                graphData = string.Format(@"<graph caption='{0} 得分统计' subcaption='({1}～{2}){3}' yAxisMaxValue='{4}'
                        animation='{5}' basefont='宋体' basefontsize='12' baseFontColor='666666' xAxisName='月份'
                        yAxisMinValue='0' showNames='1' showValues='1' rotateNames='0' showColumnShadow='0' showAlternateHGridColor='1'
                        AlternateHGridColor='ff5904' divLineColor='ff5904' divLineAlpha='20' alternateHGridAlpha='5' canvasBorderColor='666666'>", 
                        System.Security.SecurityElement.Escape(userName), DateTime.Parse(startDT).ToString("yyyy年MM月"), DateTime.Parse(endDT).ToString("yyyy年MM月"),
                        rulePropName == "" ? "" : "(" + System.Security.SecurityElement.Escape(rulePropName) + ")", evalTotalScore, NewAssistant.n_fcfEnableAnimation
                        );
                // Filler months from getMonthsScore are added at the end of the table. "yyyy-MM"
                // strings sort in time order, so sorting restores the sequence.
                DataView dv = new DataView(tblR);
                dv.Sort = "ym";
                foreach (DataRowView drv in dv)
                {
                    // A null average marks a month with no scores: it gets a label but no value,
                    // which leaves a gap in the line.
                    if (drv["avgscore"] == DBNull.Value)
                        graphData += string.Format("<set name='{0}'/>", drv["ym"].ToString());
                    else
                        graphData += string.Format("<set name='{0}' value='{1}' hoverText='{2}'/>",
                            drv["ym"].ToString(), NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(drv["avgscore"])),
                            drv["ym"].ToString().Replace("-", "年") + "月");
                }

                graphData += @"</graph>";
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception exc)
            {
                // Shows the error inside the chart. The message is cut to 60 bytes, and line
                // breaks and markup characters are replaced so the attribute stays valid XML.
                graphData = string.Format(@"<graph basefont='宋体' basefontsize='12' caption='(获取XML出错)'
                            yAxisMinValue='0' yAxisMaxValue='1'><set name='{0}' /></graph>",
                        BaseHelper.GetSubStringByByteLen(exc.Message, 0, 60, "…").Replace("\r\n", " ").Replace("<", " ").Replace("&", "&amp;").Replace(">", "&gt;").Replace(@"'", "&apos;")
                    );
            }
            try
            {
                // Response.End raises ThreadAbortException, which the catch below swallows.
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(graphData);
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { }
            return;
        }

        // Login and parameters are checked only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            if (NewAssistant.CurrentUserOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(base.Response, "请登录。");
                return;
            }
            if (userOID <= 0 || 
                deptOID <= 0 ||
                startDT == "" ||
                endDT == "")
            {
                // A missing user, department or either date shows the error page with no message.
                NewAssistant.ClearResponseAndShowError(base.Response, null);
                return;
            }
        }

        try
        {
            GetGraphHtml();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception exc)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, exc.Message);
        }
    }

    /// <summary>
    /// Returns one row per month with "ym" as "yyyy-MM" and "avgscore". With ruleProp, it averages
    /// evalscore as a percentage of rulescore from the details table. Without it, it averages
    /// non-null evalscore from the assignments table. Both dialects yield the same columns.
    /// </summary>
    private DataTable getMonthsScore()
    {
        string sqlStr;
        // Invariant "yyyy-MM-dd HH:mm:ss" matches both the Oracle to_date mask and SQL Server
        // style 20.
        string sqlStartDT = DateTime.Parse(startDT).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        string sqlEndDT = DateTime.Parse(endDT).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        // Oracle's to_char 'yyyy-mm' and the other branch's convert(varchar(7), …, 20) give the
        // same "yyyy-MM" text, which the gap filling below relies on.
        if (dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle)
        {
            if (ruleProp > 0)
                sqlStr = string.Format(@"select to_char(a.evaltime, 'yyyy-mm') as ym, round(avg((a.evalscore*100)/a.rulescore), 2) as avgscore
                from eng_assignevaldetails a
                where a.useroid = {0} and a.rulepropcode = {1} and a.evaltime >= to_date('{2}', 'yyyy-mm-dd hh24:mi:ss') and a.evaltime <= to_date('{3}', 'yyyy-mm-dd hh24:mi:ss')
                group by to_char(a.evaltime, 'yyyy-mm')", userOID, ruleProp, sqlStartDT, sqlEndDT);
            else
                sqlStr =
                    string.Format(@"select to_char(a.evaltime, 'yyyy-mm') as ym, round(avg(a.evalscore), 2) as avgscore
                from eng_assignment a
                where a.performeroid = {0} and a.evalscore is not null and a.evaltime >= to_date('{1}', 'yyyy-mm-dd hh24:mi:ss') and a.evaltime <= to_date('{2}', 'yyyy-mm-dd hh24:mi:ss')
                group by to_char(a.evaltime, 'yyyy-mm')", userOID, sqlStartDT, sqlEndDT);
        }
        else
        {
            if (ruleProp > 0)
                sqlStr = string.Format(@"select convert(varchar(7), a.evaltime, 20) as ym, convert(numeric(5, 2), round(avg((a.evalscore*100)/a.rulescore), 2)) as avgscore
                from eng_assignevaldetails a
                where a.useroid = {0} and a.rulepropcode = {1} and a.evaltime >= convert(datetime, '{2}', 20) and a.evaltime <= convert(datetime, '{3}', 20)
                group by convert(varchar(7), a.evaltime, 20)", userOID, ruleProp, sqlStartDT, sqlEndDT);
            else
                sqlStr =
                    string.Format(@"select convert(varchar(7), a.evaltime, 20) as ym, convert(numeric(5, 2), round(avg(a.evalscore), 2)) as avgscore
                from eng_assignment a
                where a.performeroid = {0} and a.evalscore is not null and a.evaltime >= convert(datetime, '{1}', 20) and a.evaltime <= convert(datetime, '{2}', 20)
                group by convert(varchar(7), a.evaltime, 20)", userOID, sqlStartDT, sqlEndDT);
        }
        DataTable dt = dbHelper.ExecuteDataSet(sqlStr).Tables[0];

        //补充缺少的数据
        DateTime sdt, edt;
        sdt = DateTime.Parse(startDT);
        edt = DateTime.Parse(endDT);
        // Both ends are moved to the first of their month so the loop visits each calendar month
        // inclusively. For example, a mid-March start and an early-May end give March, April and
        // May.
        sdt = new DateTime(sdt.Year, sdt.Month, 1);
        edt = new DateTime(edt.Year, edt.Month, 1);
        DataRow[] drs;
        DataRow dr;
        while (sdt <= edt)
        {
            // A month with no query row is added with only "ym" set, so avgscore stays null.
            drs = dt.Select(string.Format("ym='{0}'", sdt.ToString("yyyy-MM")));
            if (drs.Length == 0)
            {
                dr = dt.NewRow();
                dr["ym"] = sdt.ToString("yyyy-MM");
                dt.Rows.Add(dr);
            }
            sdt = sdt.AddMonths(1);
        }
        return dt;
    }

    private void GetGraphHtml()
    {
        int graphWidth, graphHeight;

        //图表宽度
        graphWidth = monthsCount * 60;
        if (graphWidth < 500) graphWidth = 500;
        //图表高度
        graphHeight = 400;

        string fcfURL;
        string fcfHtml, fcfScript;
        // Repeats every parameter so the data request can rebuild the same state. Page_Load
        // reverses the hex encoding and the underscores.
        fcfURL = string.Format(@"userlc.aspx?user={0}&usern={1}&dept={2}&sdt={3}&edt={4}&prop={5}&propn={6}&mc={7}", 
                userOID, NewAssistant.ByteToHexString(System.Text.Encoding.Default.GetBytes(userName)), deptOID,
                startDT.Replace(":", "_"), endDT.Replace(":", "_"), ruleProp,
                NewAssistant.ByteToHexString(System.Text.Encoding.Default.GetBytes(rulePropName)), monthsCount);

        fcfHtml = "";
        fcfScript = "";
        fcfScript += string.Format(@"var fcf = new FusionCharts('../fcf/FCF_Line.swf', 'fcfdiv', '{0}', '{1}');", graphWidth, graphHeight);
        // The whole URL is encoded, and "+" becomes "%20" so spaces in the dates are not read back
        // as plus signs.
        fcfScript += string.Format(@"fcf.setDataURL('{0}');", Server.UrlEncode(fcfURL + "&fcfxml=L").Replace("+", "%20"));
        fcfScript += @"fcf.render('fcfdiv');";
        // Stays empty if GetGraphHtml throws before reaching this line.
        fcfJS = fcfScript;
    }

    /// <summary>
    /// Protected so the .aspx page, which derives from this class, can read it.
    /// </summary>
    protected string fcfJS = "";
}
