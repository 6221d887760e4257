/*
 * Builds score statistics for one department over a month range: average scores per month across
 * the department's tree, and one average per direct child department, shown as an HTML table, as
 * two charts, or as a downloadable .xls. Page_Load either answers a chart-data request (fcfxml=L
 * or C) with XML built from tables cached in Session, or checks login and permission, loads or
 * reuses those tables through getMonthsScore and getSubsScore, applies filter and sort to their
 * DefaultViews, and renders through GetRenderHtml or GetGraphHtml. The chart-data request reads
 * only Session, so an earlier page request with the same ts value must have stored the tables.
 * Sort state and view mode live in ViewState and change on postbacks carrying the fieldCmd and
 * fieldArg form values.
 */
using System;
using System.Text;
using System.Configuration;
using System.Data;
using System.Web.Security;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.DataEntity;

/// <summary>
/// 人员绩效统计
/// </summary>
public partial class eval_deptevals:
	BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    #region Fields
    /// <summary>
    /// Runs every query in this page; its DatabaseType picks between the Oracle and the other SQL
    /// dialect.
    /// </summary>
    private DatabaseHelper dbHelper = new DatabaseHelper();
    /// <summary>
    /// Parsed from the "dept" query value; stays 0 when missing or invalid, which the page rejects
    /// later.
    /// </summary>
    private long deptOID;
    private string startDT;
    private string endDT;
    /// <summary>
    /// Rule property code from "prop"; above 0 the queries read per-rule detail rows instead of
    /// overall assignment scores.
    /// </summary>
    private int ruleProp = 0;
    private string rulePropName;
    /// <summary>
    /// Comparison text appended to "avgscore " to form a DataView RowFilter, e.g. "&gt;= 60" gives
    /// "avgscore &gt;= 60"; empty means no filter.
    /// </summary>
    private string opstr;
    /// <summary>
    /// Suffix for the Session keys, so different ts values keep separate cached tables.
    /// </summary>
    private string skts;
    /// <summary>
    /// Department name shown in captions, titles and the download file name; chart-data requests
    /// receive it hex-encoded.
    /// </summary>
    private string deptnamepath;
    /// <summary>
    /// Passed to NewAssistant.FormatEvalScore with each average before display.
    /// </summary>
    private int evalTotalScore;
    /// <summary>
    /// CSS classes for the graph and table toggle buttons; the active view's button gets
    /// "imgbtnpushed".
    /// </summary>
    protected string gimgclass;
    protected string dimgclass;
    /// <summary>
    /// Markup produced by GetRenderHtml or GetGraphHtml for the page to emit.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// Chart script produced by GetGraphHtml; stays null in table mode.
    /// </summary>
    protected string fcfJS;
    /// <summary>
    /// Content width from the "pw" query value, raised to at least 500.
    /// </summary>
    protected int cntdivw;
    /// <summary>
    /// Number of child departments before and after the score filter.
    /// </summary>
    protected int subDeptCount;
    protected int filteredCount;
    #endregion
    #region Session and Page Variables

    /// <summary>
    /// Monthly averages table kept in Session under "evaldtdeptm" plus skts, so skts must be set
    /// before any read or write.
    /// </summary>
    private DataTable dtMonthsScore
    {
        get
        {
            if (Session["evaldtdeptm" + skts] == null)
            {
                return null;
            }
            else
            {
                return (DataTable)Session["evaldtdeptm" + skts];
            }
        }

        set
        {
            // The old table is cleared and disposed before the new one replaces it, so any view
            // still holding the old instance sees no rows.
            if (Session["evaldtdeptm" + skts] != null)
            {
                ((DataTable)Session["evaldtdeptm" + skts]).Clear();
                ((DataTable)Session["evaldtdeptm" + skts]).Dispose();
                Session["evaldtdeptm" + skts] = null;
            }
            Session["evaldtdeptm" + skts] = value;
        }
    }

    /// <summary>
    /// Child-department averages table kept in Session under "evaldtdepts" plus skts; the setter
    /// disposes the previous table in the same way.
    /// </summary>
    private DataTable dtSubsScore
    {
        get
        {
            if (Session["evaldtdepts" + skts] == null)
            {
                return null;
            }
            else
            {
                return (DataTable)Session["evaldtdepts" + skts];
            }
        }

        set
        {
            if (Session["evaldtdepts" + skts] != null)
            {
                ((DataTable)Session["evaldtdepts" + skts]).Clear();
                ((DataTable)Session["evaldtdepts" + skts]).Dispose();
                Session["evaldtdepts" + skts] = null;
            }
            Session["evaldtdepts" + skts] = value;
        }
    }

    /// <summary>
    /// Score sort for the monthly list: null (by month), "desc" or "asc"; kept in ViewState so it
    /// survives postbacks only.
    /// </summary>
    private string monthDTSort
    {
        get
        {
            if (ViewState["monthDTSort"] == null)
            {
                return null;
            }
            else
            {
                return (string)ViewState["monthDTSort"];
            }
        }

        set
        {
            ViewState["monthDTSort"] = value;
        }
    }

    /// <summary>
    /// Score sort for the child-department list, with the same three states as monthDTSort.
    /// </summary>
    private string subDTSort
    {
        get
        {
            if (ViewState["subDTSort"] == null)
            {
                return null;
            }
            else
            {
                return (string)ViewState["subDTSort"];
            }
        }

        set
        {
            ViewState["subDTSort"] = value;
        }
    }

    /// <summary>
    /// 1 shows charts, 0 shows the table; reads as 1 until a value is stored.
    /// </summary>
    protected int evalViewMode
    {
        get
        {
            if (ViewState["evalViewMode"] == null)
            {
                return 1;
            }
            return (int)ViewState["evalViewMode"];
        }

        set
        {
            ViewState["evalViewMode"] = value;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Output depends on Session and posted state, so browser caching is turned off.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // TryParse leaves 0 on missing or bad input; the later checks treat 0 as invalid.
        long.TryParse(Request.QueryString["dept"], out deptOID);
        int.TryParse(Request.QueryString["prop"], out ruleProp);
        // Appending "" turns a missing value into an empty string so Trim never sees null.
        rulePropName = Request.QueryString["propn"] + "";
        rulePropName = rulePropName.Trim();
        opstr = Request.QueryString["op"] + "";
        opstr = opstr.Trim();
        skts = Request.QueryString["ts"] + "";
        skts = skts.Trim();
        deptnamepath = Request.QueryString["n"] + "";
        deptnamepath = deptnamepath.Trim();

        DateTime tmpSm;
        // Time parts arrive with "_" instead of ":", as GetGraphHtml writes them. Start is snapped
        // to the first day of its month at 00:00:00; end keeps its date and gets 23:59:59, so edt
        // is expected to be date-only. If sdt does not parse, startDT and endDT stay null.
        DateTime.TryParse((Request.QueryString["sdt"] + "").Replace("_", ":"), out tmpSm);
        if (tmpSm != DateTime.MinValue)
        {
            startDT = new DateTime(tmpSm.Year, tmpSm.Month, 1).ToString("yyyy-MM-dd") + " 00:00:00";
            endDT = Request.QueryString["edt"].Replace("_", ":") + " 23:59:59";
        }

        int.TryParse(Request.QueryString["pw"], out cntdivw);
        if (cntdivw < 500)
        {
            cntdivw = 500;
        }

        // FCF XML
        if (Request.QueryString["fcfxml"] == "L" || Request.QueryString["fcfxml"] == "C")
        {
            // Chart-data branch: it runs before the login and permission checks, reads only the
            // Session tables, and answers "<graph></graph>" when the needed table is absent.
            StringBuilder fcfXML = new StringBuilder("<graph></graph>");

            try
            {
                try
                {
                    // Name and property name come as hex text of bytes in the system default
                    // encoding, as GetGraphHtml encodes them; if decoding throws, the raw text is
                    // kept.
                    deptnamepath = Encoding.Default.GetString(NewAssistant.HexStringToByte(deptnamepath));
                    rulePropName = Encoding.Default.GetString(NewAssistant.HexStringToByte(rulePropName));
                }
                catch
                {
                }

                evalTotalScore = NewAssistant.GetEvalTotalScore();

                // Line chart: the subcaption parses startDT and endDT, so this request also needs
                // a parseable sdt; otherwise the exception is caught below and an error graph is
                // returned.
                if (Request.QueryString["fcfxml"] == "L" && dtMonthsScore != null)
                {
                    fcfXML = new StringBuilder(string.Format("<graph caption='{0} 得分统计' subcaption='({1}～{2}){3}' yAxisMaxValue='{4}' animation='{5}' basefont='宋体' basefontsize='12' baseFontColor='666666' xAxisName='月份' yAxisMinValue='0' showNames='1' showValues='1' rotateNames='0' showColumnShadow='0' showAlternateHGridColor='1' AlternateHGridColor='ff5904' divLineColor='ff5904' divLineAlpha='20' alternateHGridAlpha='5' canvasBorderColor='666666'>",
                        deptnamepath, DateTime.Parse(startDT).ToString("yyyy年MM月"), DateTime.Parse(endDT).ToString("yyyy年MM月"), rulePropName == "" ? "" : "(" + rulePropName + ")",
                        evalTotalScore, NewAssistant.n_fcfEnableAnimation));
                    // A fresh DataView ignores the page's RowFilter and score sort, so the line
                    // always shows every month in month order.
                    DataView dv = new DataView(dtMonthsScore);
                    dv.Sort = "ym";
                    foreach (DataRowView drv in dv)
                    {
                        // A month without an average gets a set with only a name, leaving a gap in
                        // the line.
                        if (drv["avgscore"] == DBNull.Value)
                        {
                            fcfXML.Append(string.Format("<set name='{0}'/>", drv["ym"].ToString()));
                        }
                        else
                        {
                            fcfXML.Append(string.Format("<set name='{0}' value='{1}' hoverText='{2}'/>",
                                drv["ym"].ToString(), NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(drv["avgscore"])), drv["ym"].ToString().Replace("-", "年") + "月"));
                        }
                    }
                    fcfXML.Append("</graph>");
                }
                else if (Request.QueryString["fcfxml"] == "C" && dtSubsScore != null)
                {
                    fcfXML = new StringBuilder(string.Format("<graph caption='{0} 下属部门得分统计' subcaption='({1}～{2}){3}' yAxisMaxValue='{4}' animation='{5}' basefont='宋体' basefontsize='12' baseFontColor='666666' xAxisName='下属部门' yAxisMinValue='0' showNames='1' showValues='1' rotateNames='0' showColumnShadow='0' showAlternateHGridColor='1' AlternateHGridColor='ff5904' divLineColor='ff5904' divLineAlpha='20' alternateHGridAlpha='5' canvasBorderColor='666666'>",
                        deptnamepath, DateTime.Parse(startDT).ToString("yyyy年MM月"), DateTime.Parse(endDT).ToString("yyyy年MM月"), rulePropName == "" ? "" : "(" + rulePropName + ")",
                        evalTotalScore, NewAssistant.n_fcfEnableAnimation));
                    int tt = 0;
                    // Column chart uses DefaultView, so the filter and sort last set by a page
                    // request on this table apply here.
                    foreach (DataRowView drv in dtSubsScore.DefaultView)
                    {
                        if (drv["avgscore"] == DBNull.Value)
                        {
                            fcfXML.Append(string.Format("<set name='{0}'/>", drv["shortname"].ToString()));
                        }
                        else
                        {
                            // Colours cycle through ColorSequences and advance only for rows with
                            // a score; with three colours the fourth scored department gets the
                            // first colour again.
                            if (tt >= norviNia.EConsole.Common.Utility.ColorSequences.Length)
                            {
                                tt = 0;
                            }
                            fcfXML.Append(string.Format("<set name='{0}' value='{1}' color='{2}' />",
                                drv["shortname"].ToString(), NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(drv["avgscore"])), norviNia.EConsole.Common.Utility.ColorSequences[tt]));
                            tt += 1;
                        }
                    }
                    fcfXML.Append("</graph>");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception err)
            {
                // Error graph: the message is cut to 60 bytes with an ellipsis, line breaks
                // flattened, and markup characters replaced so it fits inside a single-quoted
                // attribute.
                fcfXML = new StringBuilder(string.Format("<graph basefont='宋体' basefontsize='12' caption='(获取XML出错)' yAxisMinValue='0' yAxisMaxValue='1'><set name='{0}' /></graph>",
                    BaseHelper.GetSubStringByByteLen(err.Message, 0, 60, "…").Replace("\r\n", " ").Replace("<", " ").Replace("&", "&amp;").Replace(">", "&gt;").Replace("'", "&apos;")));
            }

            try
            {
                // Response.End throws ThreadAbortException, which is swallowed; the return then
                // stops the normal page processing.
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(fcfXML.ToString());
                Response.End();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            return;
        }

        // Normal page path starts here; every step below needs a logged-in user.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Access needs a manageable department under either permission name, and that department
        // must be the root or deptOID must be it or one of its descendants.
        DeptData mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage("部门评分统计权", "根机构评分统计权");
        if (mngDept == null || (mngDept.OID != PublicAssistant.RootDeptOID && !PublicAssistant.IsSameOrChildDeptOfAnother(deptOID, mngDept.OID)))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        // An unparsed sdt leaves startDT null, which the queries cannot use, so the page stops
        // with a generic error.
        if (tmpSm == DateTime.MinValue)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // ts is required because it names the Session tables the chart requests read.
        if (deptOID <= 0 || endDT == "" || skts == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        
        try
        {
            evalTotalScore = NewAssistant.GetEvalTotalScore();

            if (!IsPostBack)
            {
                // rl=0 reuses cached tables when present; any other value requeries both and
                // replaces the cached ones.
                if (Request.QueryString["rl"] == "0")
                {
                    // "不刷新数据"方式快速跳转过来的。先尝试使用已有数据。
                    if (dtMonthsScore == null)
                    {
                        dtMonthsScore = getMonthsScore();
                    }
                    if (dtSubsScore == null)
                    {
                        dtSubsScore = getSubsScore();
                    }
                }
                else
                {
                    // 刷新数据
                    dtMonthsScore = getMonthsScore();
                    dtSubsScore = getSubsScore();
                }
            }
            else
            {
                // On postback the cached tables are reused and queried again only if the Session
                // lost them.
                if (dtMonthsScore == null)
                {
                    dtMonthsScore = getMonthsScore();
                }
                if (dtSubsScore == null)
                {
                    dtSubsScore = getSubsScore();
                }

                // Hidden form values posted by the docmd script links, e.g. docmd('switchorder',
                // 'monthdt').
                string fieldCmd = Request.Form["fieldCmd"] + "";
		        string fieldArg = Request.Form["fieldArg"] + "";

                // 执行排序
                if (fieldCmd == "switchorder")
                {
                    // Each click moves null to "desc" to "asc" and back to null.
                    if (fieldArg == "monthdt")
                    {
                        if (monthDTSort == null)
                        {
                            monthDTSort = "desc";
                        }
                        else if (monthDTSort == "desc")
                        {
                            monthDTSort = "asc";
                        }
                        else
                        {
                            monthDTSort = null;
                        }
                    }
                    else if (fieldArg == "subdt")
                    {
                        if (subDTSort == null)
                        {
                            subDTSort = "desc";
                        }
                        else if (subDTSort == "desc")
                        {
                            subDTSort = "asc";
                        }
                        else
                        {
                            subDTSort = null;
                        }
                    }
                }
            }

            // 执行过滤
            if (opstr == "")
            {
                // The filter is reapplied on every request because opstr comes from the query
                // string while the tables persist in Session.
                dtMonthsScore.DefaultView.RowFilter = null;
                dtSubsScore.DefaultView.RowFilter = null;
            }
            else
            {
                dtMonthsScore.DefaultView.RowFilter = "avgscore " + opstr;
                dtSubsScore.DefaultView.RowFilter = "avgscore " + opstr;
            }
            if (monthDTSort == null)
            {
                // Month order by default; with a score sort, month breaks ties.
                dtMonthsScore.DefaultView.Sort = "ym";
            }
            else
            {
                dtMonthsScore.DefaultView.Sort = "avgscore " + monthDTSort + ", ym";
            }
            if (subDTSort == null)
            {
                // Child departments follow their configured orderid, then name; a score sort puts
                // these after the score.
                dtSubsScore.DefaultView.Sort = "orderid, shortname";
            }
            else
            {
                dtSubsScore.DefaultView.Sort = "avgscore " + subDTSort + ", orderid, shortname";
            }

            if (!IsPostBack)
            {
                // First load takes the view from "g"; later postbacks change it only on showgraph
                // or showdata.
                if (Request.QueryString["g"] == "1")
                {
                    evalViewMode = 1;
                }
                else
                {
                    evalViewMode = 0;
                }
            }
            else
            {
                string fieldCmd = Request.Form["fieldCmd"] + "";
                if (fieldCmd == "showgraph")
                {
                    evalViewMode = 1;
                }
                else if (fieldCmd == "showdata")
                {
                    evalViewMode = 0;
                }
                else if (fieldCmd == "download")
                {
                    // Download counts rows left after filtering, so a filter that removes
                    // everything blocks it.
                    if (dtMonthsScore.DefaultView.Count == 0 && dtSubsScore.DefaultView.Count == 0)
                    {
                        NewAssistant.Alert(this, "无数据可下载。");
                    }
                    else
                    {
                        // File name holds the department name and month range; backslashes become
                        // "-" so the name stays usable as a file name.
                        string fileName = string.Format("{0}得分统计({1}～{2})", deptnamepath,
                            DateTime.Parse(startDT).ToString("yyyy年MM月"), DateTime.Parse(endDT).ToString("yyyy年MM月"));
                        fileName += ".xls";
                        fileName = fileName.Replace("\\", "-");

                        string htmlStr = GetRenderHtml(true);
                        // hdUTF8 = 1 selects UTF-8 bytes; otherwise the system default encoding is
                        // used.
                        NewAssistant.DownloadBuffer(Response, (Request.Form["hdUTF8"] == "1") ? System.Text.Encoding.UTF8.GetBytes(htmlStr) : System.Text.Encoding.Default.GetBytes(htmlStr), fileName);
                    }
                }
            }

            // Rendering happens after filter and sort so the output matches the current state.
            if (evalViewMode == 0)
            {
                dsHtmlString = GetRenderHtml(false);
            }
            else
            {
                dsHtmlString = GetGraphHtml();
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception err)
        {
            // Any other error replaces the response with the message text.
            NewAssistant.ClearResponseAndShowError(Response, err.Message);
            return;
        }

        // Marks the button of the active view as pressed.
        if (evalViewMode == 1)
        {
            // 图形输出
            gimgclass = "imgbtnpushed";
            dimgclass = "imgbtnnor";
        }
        else
        {
            // 表格输出
            gimgclass = "imgbtnnor";
            dimgclass = "imgbtnpushed";
        }

        // Total children versus children passing the filter.
        subDeptCount = dtSubsScore.Rows.Count;
        filteredCount = dtSubsScore.DefaultView.Count;
    }

    /// <summary>
    /// 从数据库取得月均分值数据。
    /// </summary>
    /// <returns></returns>
    private DataTable getMonthsScore()
    {
        // Picks one of eight queries: Oracle or the other dialect; ruleProp above 0 reads per-rule
        // details and scales each score to a percentage (8 of a rule score of 10 gives 80),
        // otherwise it averages assignment evalscore; the root department reads all rows, any
        // other joins the department subtree SQL from GetDeptTreeDataSql.
        string sql;
        // End is reformatted with invariant culture to match the 'yyyy-mm-dd hh24:mi:ss' and style
        // 20 formats; startDT was already built in that shape.
        string endText = DateTime.Parse(endDT).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        if (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            if (ruleProp > 0)
            {
                if (deptOID == PublicAssistant.RootDeptOID)
                {
                    sql = string.Format(@"select to_char(a.evaltime, 'yyyy-mm') as ym, round(avg((a.evalscore*100)/a.rulescore), 2) as avgscore from eng_assignevaldetails a where a.rulepropcode = {0} and a.evaltime >= to_date('{1}', 'yyyy-mm-dd hh24:mi:ss') and a.evaltime <= to_date('{2}', 'yyyy-mm-dd hh24:mi:ss') group by to_char(a.evaltime, 'yyyy-mm')",
                        ruleProp, startDT, endText);
                }
                else
                {
                    // The Oracle form wraps the subtree SQL in parentheses as a subquery; the
                    // other dialect's form inserts it as it is.
                    sql = string.Format(@"select to_char(a.evaltime, 'yyyy-mm') as ym, round(avg((a.evalscore*100)/a.rulescore), 2) as avgscore from eng_assignevaldetails a inner join ({0}) b on a.postdeptoid = b.oid where a.rulepropcode = {1} and a.evaltime >= to_date('{2}', 'yyyy-mm-dd hh24:mi:ss') and a.evaltime <= to_date('{3}', 'yyyy-mm-dd hh24:mi:ss') group by to_char(a.evaltime, 'yyyy-mm')",
                            PublicAssistant.GetDeptTreeDataSql(deptOID, 2, false, false, false, false), ruleProp, startDT, endText);
                }
            }
            else
            {
                if (deptOID == PublicAssistant.RootDeptOID)
                {
                    sql = string.Format(@"select to_char(a.evaltime, 'yyyy-mm') as ym, round(avg(a.evalscore), 2) as avgscore from eng_assignment a where a.evalscore is not null and a.evaltime >= to_date('{0}', 'yyyy-mm-dd hh24:mi:ss') and a.evaltime <= to_date('{1}', 'yyyy-mm-dd hh24:mi:ss') group by to_char(a.evaltime, 'yyyy-mm')",
                        startDT, endText);
                }
                else
                {
                    sql = string.Format(@"select to_char(a.evaltime, 'yyyy-mm') as ym, round(avg(a.evalscore), 2) as avgscore from eng_assignment a inner join eng_actualpost b on a.postoid = b.oid inner join ({0}) c on b.departmentoid = c.oid where a.evalscore is not null and a.evaltime >= to_date('{1}', 'yyyy-mm-dd hh24:mi:ss') and a.evaltime <= to_date('{2}', 'yyyy-mm-dd hh24:mi:ss') group by to_char(a.evaltime, 'yyyy-mm')",
                        PublicAssistant.GetDeptTreeDataSql(deptOID, 2, false, false, false, false), startDT, endText);
                }
            }
        }
        else
        {
            if (ruleProp > 0)
            {
                if (deptOID == PublicAssistant.RootDeptOID)
                {
                    // Style 20 cut to seven characters gives "yyyy-mm", the same month key
                    // Oracle's to_char produces, and numeric(5, 2) keeps two decimals.
                    sql = string.Format(@"select convert(varchar(7), a.evaltime, 20) as ym, convert(numeric(5, 2), round(avg((a.evalscore*100)/a.rulescore), 2)) as avgscore from eng_assignevaldetails a where a.rulepropcode = {0} and a.evaltime >= convert(datetime, '{1}', 20) and a.evaltime <= convert(datetime, '{2}', 20) group by convert(varchar(7), a.evaltime, 20)",
                        ruleProp, startDT, endText);
                }
                else
                {
                    sql = string.Format(@"select convert(varchar(7), a.evaltime, 20) as ym, convert(numeric(5, 2), round(avg((a.evalscore*100)/a.rulescore), 2)) as avgscore from eng_assignevaldetails a inner join {0} b on a.postdeptoid = b.oid where a.rulepropcode = {1} and a.evaltime >= convert(datetime, '{2}', 20) and a.evaltime <= convert(datetime, '{3}', 20) group by convert(varchar(7), a.evaltime, 20)",
                            PublicAssistant.GetDeptTreeDataSql(deptOID, 2, false, false, false, false), ruleProp, startDT, endText);
                }
            }
            else
            {
                if (deptOID == PublicAssistant.RootDeptOID)
                {
                    sql = string.Format(@"select convert(varchar(7), a.evaltime, 20) as ym, convert(numeric(5, 2), round(avg(a.evalscore), 2)) as avgscore from eng_assignment a where a.evalscore is not null and a.evaltime >= convert(datetime, '{0}', 20) and a.evaltime <= convert(datetime, '{1}', 20) group by convert(varchar(7), a.evaltime, 20)",
                        startDT, endText);
                }
                else
                {
                    sql = string.Format(@"select convert(varchar(7), a.evaltime, 20) as ym, convert(numeric(5, 2), round(avg(a.evalscore), 2)) as avgscore from eng_assignment a inner join eng_actualpost b on a.postoid = b.oid inner join {0} c on b.departmentoid = c.oid where a.evalscore is not null and a.evaltime >= convert(datetime, '{1}', 20) and a.evaltime <= convert(datetime, '{2}', 20) group by convert(varchar(7), a.evaltime, 20)",
                        PublicAssistant.GetDeptTreeDataSql(deptOID, 2, false, false, false, false), startDT, endText);
                }
            }
        }

        // The query returns rows only for months that have scores.
        DataTable resDT = dbHelper.ExecuteDataSet(sql).Tables[0];

        // 把本周期没数据的月份也加进去。

        DateTime t1 = DateTime.Parse(startDT);
        DateTime t2 = DateTime.Parse(endDT);

        // Both bounds are moved to the first of their month so the loop counts whole months; a
        // range from month 11 to month 2 of the next year checks 11, 12, 1 and 2 and adds any
        // missing ones with a null average.
        t1 = new DateTime(t1.Year, t1.Month, 1);
        t2 = new DateTime(t2.Year, t2.Month, 1);
        
        for (; t1 <= t2; t1 = t1.AddMonths(1))
        {
            // Matching is by exact text, so the month key must use "yyyy-MM" just as the query
            // returns it.
            DataRow[] rows = resDT.Select(string.Format("ym='{0}'", t1.ToString("yyyy-MM")));
            if (rows.Length == 0)
            {
                DataRow nrow = resDT.NewRow();
                nrow["ym"] = t1.ToString("yyyy-MM");
                resDT.Rows.Add(nrow);
            }
        }

        return resDT;
    }

    /// <summary>
    /// 从数据库取得下属部门分值数据。
    /// </summary>
    /// <returns></returns>
    private DataTable getSubsScore()
    {

        //  查询下属部门信息。

        string sql = string.Format(@"select t.oid, t.shortname, t.isgroup, t.orderid from eng_department t where t.parentoid = {0} and t.isdeleted = 0", deptOID);
        // Only direct, non-deleted children of deptOID; each child's score then covers that
        // child's whole subtree.
        DataTable resDT = dbHelper.ExecuteDataSet(sql).Tables[0];

        // 增加一个保存平均分的列。
        resDT.Columns.Add("avgscore", typeof(System.Single));

        // 逐条获取分数（效率非常低）
        foreach (DataRow row in resDT.Rows)
        {
            // One scalar query per child, timed with GetStringToDateTimeExp literals for the
            // current dialect; the score formula follows the same ruleProp rule as getMonthsScore.
            if (ruleProp > 0)
            {
                // Arguments 1 and 3 add parentheses around the subtree SQL only for Oracle.
                sql = string.Format(@"select {0} as avgscore from eng_assignevaldetails a inner join {1}{2}{3} b on a.postdeptoid = b.oid where a.rulepropcode = {4} and a.evaltime >= {5} and a.evaltime <= {6}",
                    dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "round(avg((a.evalscore*100)/a.rulescore), 2)" : "convert(numeric(5, 2), round(avg((a.evalscore*100)/a.rulescore), 2))",
                    dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "(" : "",
                    PublicAssistant.GetDeptTreeDataSql(Convert.ToInt64(row["oid"]), 2, false, false, false, false),
                    dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? ")" : "",
                    ruleProp, PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(startDT)), PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(endDT)));
            }
            else
            {
                sql = string.Format(@"select {0} as avgscore from eng_assignment a inner join eng_actualpost b on a.postoid = b.oid inner join {1}{2}{3} c on b.departmentoid = c.oid where a.evalscore is not null and a.evaltime >= {4} and a.evaltime <= {5}",
                    dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "round(avg(a.evalscore), 2)" : "convert(numeric(5, 2), round(avg(a.evalscore), 2))",
                    dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "(" : "",
                    PublicAssistant.GetDeptTreeDataSql(Convert.ToInt64(row["oid"]), 2, false, false, false, false),
                    dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? ")" : "",
                    PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(startDT)), PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(endDT)));
            }

            // An average over no rows comes back null, so the child keeps a null score and shows
            // as a blank cell or a nameless set.
            object avgscore = dbHelper.ExecuteScalar(sql);
            if (avgscore != null && avgscore != DBNull.Value)
            {
                row["avgscore"] = Convert.ToSingle(avgscore);
            }
        }

        return resDT;
    }

    /// <summary>
    /// 构造表格数据的HTML.
    /// </summary>
    /// <param name="forDownload">下载为1个文件的方式构造。</param>
    /// <returns></returns>
    private string GetRenderHtml(bool forDownload)
    {
        // Cell formats: htmlFmt2 and htmlFmt4 take the row-stripe suffix as argument 0, while
        // fmtTD ignores argument 0, so one argument list serves both table and download output.
        string htmlFmt1 = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string htmlFmt3 = "<td class=\"dsCellHeadL\" nowrap>{0}</td>";

        string htmlFmt1_dl = "<td style=\"" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";

        string htmlFmt2 = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        string htmlFmt4 = "<td class=\"dsCellL{0}\" nowrap>{1}</td>";

        // Spacer column between the monthly list and the child list; it has no placeholder, so
        // formatting returns it unchanged.
        string sortSpace = "<td style=\"dsSPCol\" nowrap>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;</td>";

        string fmtTD = "<td>{1}</td>";


        // 构造表头行

        string aFmt1 = "<a title=\"{0}\" href=\"javascript:docmd('switchorder', '{1}')\">{2}</a>";

        // Both lists sit side by side in one table, so the row count is the longer list and the
        // shorter one is padded with blank cells.
        int maxCnt = dtMonthsScore.DefaultView.Count;
        if (dtSubsScore.DefaultView.Count > maxCnt)
        {
            maxCnt = dtSubsScore.DefaultView.Count;
        }

        string tableHead = "";
        if (forDownload)
        {
            tableHead = "<table border=\"1\">";
        }
        else
        {
            tableHead = "<table class=\"dsTable2\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        }

        // 构造标题行
        if (forDownload)
        {
            string tmpstr = deptnamepath + " 得分统计";
            tmpstr += string.Format("<br />({0}～{1})",
                        DateTime.Parse(startDT).ToString("yyyy年MM月"), DateTime.Parse(endDT).ToString("yyyy年MM月"));
            // Title row spans five columns: month, score, spacer, child department, score.
            tableHead += "<tr><td style=\"" + ConfigurationManager.AppSettings["exportTableHeadStyle"] + string.Format("\" colspan=\"{0}\">{1}</td></tr>", 5, tmpstr);
        }

        string drs = "";
        if (forDownload)
        {
            drs = "<tr>";
        }
        else
        {
            drs = "<tr class=\"dsRowHead\">";
        }
        drs += string.Format(forDownload ? htmlFmt1_dl : htmlFmt1, "月份");

        if (forDownload)
        {
            drs += string.Format(htmlFmt1_dl, "得分");
        }
        else
        {
            // A sort link appears only when more than one row is visible; clicking it posts
            // switchorder for this list.
            if (dtMonthsScore.DefaultView.Count > 1)
            {
                string atitle = "点击按得分降序排序";
                string tmpstr = "得分";
                // The arrow shows the current order and the tooltip describes what the next click
                // does.
                if (monthDTSort == "desc")
                {
                    tmpstr += "(▼)";
                    atitle = "点击按得分升序排序";
                }
                else if (monthDTSort == "asc")
                {
                    tmpstr += "(▲)";
                    atitle = "点击取消得分排序";
                }
                drs += string.Format(htmlFmt1, string.Format(aFmt1, atitle, "monthdt", tmpstr));
            }
            else
            {
                drs += string.Format(htmlFmt1, "得分");
            }
        }

        drs += string.Format((forDownload ? htmlFmt1_dl : sortSpace), "&nbsp;");

        drs += string.Format((forDownload ? htmlFmt1_dl : htmlFmt3), "下属部门");

        if (forDownload)
        {
            drs += string.Format(htmlFmt1_dl, "得分");
        }
        else
        {
            if (dtSubsScore.DefaultView.Count > 1)
            {
                string atitle = "点击按得分降序排序";
                string tmpstr = "得分";
                if (subDTSort == "desc")
                {
                    tmpstr += "(▼)";
                    atitle = "点击按得分升序排序";
                }
                else if (subDTSort == "asc")
                {
                    tmpstr += "(▲)";
                    atitle = "点击取消得分排序";
                }
                drs += string.Format(htmlFmt1, string.Format(aFmt1, atitle, "subdt", tmpstr));
            }
            else
            {
                drs += string.Format(htmlFmt1, "得分");
            }
        }
        
        drs += "</tr>";

        // 构造数据行
        if (maxCnt == 0)
        {
            // With no visible rows in either list, only the header row is returned.
            tableHead += drs + "</table>";
            return tableHead;
        }

        for (int i = 0; i < maxCnt; i++)
        {
            string alt = "";
            // Odd rows get the "Alt" suffix for striped styling.
            if (i % 2 != 0)
            {
                alt = "Alt";
            }

            if (forDownload)
            {
                drs += "<tr>";
            }
            else
            {
                drs += string.Format("<tr class=\"dsRow{0}\">", alt);
            }

            DataRowView dr;

            if (dtMonthsScore.DefaultView.Count > i)
            {
                dr = dtMonthsScore.DefaultView[i];

                // The "yyyy-MM" key is shown as yyyy年MM月 by replacing the dash and adding 月.
                drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, dr["ym"].ToString().Replace("-", "年") + "月");

                if (dr["avgscore"] == DBNull.Value)
                {
                    drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, "&nbsp;");
                }
                else
                {
                    drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(dr["avgscore"])));
                }
            }
            else
            {
                drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, "&nbsp;");
                drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, "&nbsp;");
            }

            drs += string.Format((forDownload ? fmtTD : sortSpace), alt, "&nbsp;");

            if (dtSubsScore.DefaultView.Count > i)
            {
                dr = dtSubsScore.DefaultView[i];

                // The short name goes into the cell without HTML encoding.
                drs += string.Format((forDownload ? fmtTD : htmlFmt4), alt, dr["shortname"]);

                if (dr["avgscore"] == DBNull.Value)
                {
                    drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, "&nbsp;");
                }
                else
                {
                    drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(dr["avgscore"])));
                }
            }
            else
            {
                drs += string.Format((forDownload ? fmtTD : htmlFmt4), alt, "&nbsp;");
                drs += string.Format((forDownload ? fmtTD : htmlFmt2), alt, "&nbsp;");
            }

            drs += "</tr>";
        }

        tableHead += drs + "</table>";
        return tableHead;
    }

    /// <summary>
    /// 构造图形的HTML.
    /// </summary>
    /// <returns></returns>
    private string GetGraphHtml()
    {
        // Page height from "ph"; when missing it is 0 and both chart heights fall to the 250
        // minimum.
        int phh;
        int.TryParse(Request.QueryString["ph"], out phh);
        // Line chart width is 60 pixels per month, at least 500; 12 months give 720.
        int FCFW1 = dtMonthsScore.Rows.Count * 60; 
        if (FCFW1 < 500)
        {
            FCFW1 = 500;
        }
        int FCFH1;
        // c=1 gives half the height minus 21 so two charts fit stacked; otherwise full height
        // minus 40.
        if (Request.QueryString["c"] == "1")
        {
            FCFH1 = phh / 2 - 21;
        }
        else
        {
            FCFH1 = phh - 40;
        }
        if (FCFH1 < 250)
        {
            FCFH1 = 250;
        }

        // Column chart width is the longest visible short name times 15 times the number of
        // visible children, at least 500; 4-character names for 10 children give 600.
        int FCFW2 = cntdivw - 10;
        if (dtSubsScore != null && dtSubsScore.DefaultView.Count > 0) {
            int tt = 0;
            foreach (DataRowView drv0 in dtSubsScore.DefaultView)
            {
                int ttt = drv0["shortname"].ToString().Length;
                if (tt < ttt)
                {
                    tt = ttt;
                }
            }
            FCFW2 = tt * 15 * dtSubsScore.DefaultView.Count;
        }
        if (FCFW2 < 500)
        {
            FCFW2 = 500;
        }

        int FCFH2;
        // With a filter the line chart is left out, so the column chart gets the full height.
        if (opstr == "")
        {
            FCFH2 = phh / 2 - 21;
        }
        else
        {
            FCFH2 = phh - 40;
        }
        if (FCFH2 < 250)
        {
            FCFH2 = 250;
        }

        // Data URL for both charts: it carries the same dept and ts so the chart request reads
        // this Session's tables, hex-encodes the names, and swaps ":" for "_" in the dates as
        // Page_Load expects; op is not passed because the filter already sits on the cached
        // table's DefaultView.
        string fcfURL = "deptevals.aspx?dept={0}&n={1}&sdt={2}&edt={3}&prop={4}&propn={5}&ts={6}";
        fcfURL = string.Format(fcfURL,
            Request.QueryString["dept"], NewAssistant.ByteToHexString(Encoding.Default.GetBytes(deptnamepath)),
            Request.QueryString["sdt"].Replace(":", "_"),
            Request.QueryString["edt"].Replace(":", "_"),
            Request.QueryString["prop"], NewAssistant.ByteToHexString(Encoding.Default.GetBytes(rulePropName)),
            Request.QueryString["ts"]);
         
        string js = "";
        string tableHead = "";

        if (opstr == "")
        {
            // 线图项
            tableHead += "<div id=\"fcf1div\">折线图</div>";
            js += string.Format("var fcf1 = new FusionCharts('../fcf/FCF_Line.swf', 'fcf1div', '{0}', '{1}');", FCFW1, FCFH1);
            // UrlEncode writes spaces as "+", which are changed to "%20".
            js += string.Format("fcf1.setDataURL('{0}');", Server.UrlEncode(fcfURL + "&fcfxml=L").Replace("+", "%20"));
            js += "fcf1.render('fcf1div');";
        }

        // 柱图项
        if (dtSubsScore.DefaultView.Count > 0)
        {
            tableHead += "<div id=\"fcf2div\">柱状图</div>";
            // The fcf3D setting chooses the 3D or 2D column chart.
            js += string.Format("var fcf2 = new FusionCharts('../fcf/{0}', 'fcf2div', '{1}', '{2}');", NewAssistant.ParseConfigBoolean("fcf3D", false) ? "FCF_Column3D.swf" : "FCF_Column2D.swf" , FCFW2, FCFH2);
            js += string.Format("fcf2.setDataURL('{0}');", Server.UrlEncode(fcfURL + "&fcfxml=C").Replace("+", "%20"));
            js += "fcf2.render('fcf2div');";
        }
        else if (opstr != "")
        {
            tableHead += string.Format(NewAssistant.HtmlFmtInfoSpan10pt, "(无数据)");
        }

        // Script stored for the page markup to run after the chart placeholders exist.
        fcfJS = js;
        return tableHead;
    }
}
