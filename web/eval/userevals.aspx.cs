/*
 * Lists each user's average evaluation score for a department subtree over a range of whole
 * months. The result can be shown as a table with checkboxes and sortable columns, as a column
 * chart, or as an .xls download. Page_Load reads the query, checks login and permission, and loads
 * the score table through getSubsScore into session under a key suffixed by the ts value. It then
 * applies the row filter, the sort and any postback command before rendering through GetRenderHtml
 * or GetGraphHtml. The chart fetches its data by calling this same page with fcfxml=C, which reads
 * the same session table and selected-user list and answers with XML. Sort order and view mode
 * live in ViewState and the table and selection live in session, so every request for one report
 * must carry the same ts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.DataEntity;
using norviNia.Utility;

public partial class eval_userevals : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Root of the department subtree, taken from "dept". It is 0 when missing or unparsable, and
    /// Page_Load then stops with an error.
    /// </summary>
    protected long deptOID;
    /// <summary>
    /// Both are set only when sdt parses, and are parsed again with DateTime.Parse wherever they
    /// are used.
    /// </summary>
    protected string startDT, endDT;
    /// <summary>
    /// When above 0, scores come from the per-rule detail table filtered by this code; otherwise
    /// they come from whole assignments.
    /// </summary>
    protected int ruleProp; 
    protected string rulePropName;
    /// <summary>
    /// opstr is appended after "avgscore " to form the DataView RowFilter. skts suffixes every
    /// session key, so each ts value keeps its own table and selection.
    /// </summary>
    private string opstr, skts;
    /// <summary>
    /// Plain text from "n" on page requests, but hex-encoded on chart XML requests, where the XML
    /// branch decodes it.
    /// </summary>
    private string deptnamepath;

    /// <summary>
    /// Passed to NewAssistant.FormatEvalScore with every shown score, and used as the chart's
    /// y-axis maximum.
    /// </summary>
    private int evalTotalScore;

    /// <summary>
    /// Button classes: the active view mode gets imgbtnpushed and the other gets imgbtnnor.
    /// </summary>
    protected string gimgclass, dimgclass;
    /// <summary>
    /// Markup for either the score table or the chart placeholder div.
    /// </summary>
    protected string dsHtmlString;

    /// <summary>
    /// Chart script built by GetGraphHtml; it stays null in table mode.
    /// </summary>
    protected string fcfJS;
    protected int cntdivw;

    /// <summary>
    /// monthsCount counts months inclusively. usersCount counts every row of the cached table, and
    /// filteredCount counts the rows left after the row filter.
    /// </summary>
    protected int monthsCount, usersCount, filteredCount;

    private DatabaseHelper dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The table and the chart XML depend on session state rather than on the URL alone, so the
        // browser is told not to reuse an earlier response.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        long.TryParse(Request.QueryString["dept"], out deptOID);

        int.TryParse(Request.QueryString["prop"], out ruleProp);
        this.rulePropName = Request.QueryString["propn"] + "";
        this.rulePropName = this.rulePropName.Trim();

        opstr = Request.QueryString["op"] + "";
        opstr = opstr.Trim();

        skts = Request.QueryString["ts"] + "";
        skts = skts.Trim();

        deptnamepath = Request.QueryString["n"] + "";
        deptnamepath = deptnamepath.Trim();

        DateTime tmpdt;
        // GetGraphHtml sends colons as underscores, and this turns them back. If parsing fails,
        // tmpdt stays DateTime.MinValue, which later counts as "no start date".
        DateTime.TryParse(((Request.QueryString["sdt"]) + "").Replace("_", ":"), out tmpdt);
        if (tmpdt != DateTime.MinValue)
        {
            // The start is pulled back to day 1 of its month at midnight, so an sdt on the 17th
            // becomes the 1st. edt is taken as given, with 23:59:59 added so the whole last day is
            // included.
            this.startDT = new DateTime(tmpdt.Year, tmpdt.Month, 1).ToString("yyyy-MM-dd") + " 00:00:00";
            this.endDT = Request.QueryString["edt"].Replace("_", ":") + " 23:59:59";
        }

        // Width from "pw", raised to at least 500.
        int.TryParse(Request.QueryString["pw"], out cntdivw);
        if (cntdivw < 500)
            cntdivw = 500;

        string s;
        int i;
        // Chart data request, issued by FusionCharts with the URL built in GetGraphHtml. It relies
        // on the table and selection that an earlier page request stored in session under the same
        // ts, writes XML and returns.
        if (Request.QueryString["fcfxml"] == "C")
        {
            // Sent as is when no table is cached for this ts.
            s = "<graph></graph>";
            try
            {
                try
                {
                    // Reverses the ByteToHexString step in GetGraphHtml, using the same
                    // Encoding.Default. If decoding throws, both values stay as received.
                    this.deptnamepath = Encoding.Default.GetString(NewAssistant.HexStringToByte(this.deptnamepath));
                    this.rulePropName = Encoding.Default.GetString(NewAssistant.HexStringToByte(this.rulePropName));
                }
                catch
                {
                }

                evalTotalScore = NewAssistant.GetEvalTotalScore();

                if (dtSubsScore != null)
                {
                    // The placeholders are the department path, the month range, the rule name in
                    // parentheses (or nothing), the y-axis maximum and the animation flag. Text is
                    // XML-escaped because it goes into single-quoted attributes.
                    s = string.Format("<graph caption='{0} 人员得分统计' subcaption='({1}～{2}){3}' yAxisMaxValue='{4}' animation='{5}' basefont='宋体' basefontsize='12' baseFontColor='666666' xAxisName='人员' yAxisMinValue='0' showNames='1' showValues='1' rotateNames='0' showColumnShadow='0' showAlternateHGridColor='1' AlternateHGridColor='ff5904' divLineColor='ff5904' divLineAlpha='20' alternateHGridAlpha='5' canvasBorderColor='666666'>",
                                            System.Security.SecurityElement.Escape(this.deptnamepath),
                                            DateTime.Parse(this.startDT).ToString("yyyy年MM月"),
                                            DateTime.Parse(this.endDT).ToString("yyyy年MM月"),
                                            (rulePropName == "" ? "" : "(" + System.Security.SecurityElement.Escape(rulePropName) + ")"),
                                            evalTotalScore,
                                            NewAssistant.n_fcfEnableAnimation);
                    i = 0;
                    long tuseroid;
                    // Walks the DefaultView with whatever filter and sort are set on the session
                    // table. Bars follow view order, not selection order, and only selected users
                    // are drawn.
                    foreach (DataRowView dr in this.dtSubsScore.DefaultView)
                    {
                        tuseroid = Convert.ToInt64(dr["useroid"]);
                        if (this.evalSelectedUsers.Contains(tuseroid))
                        {
                            // A user without a score still gets a named set, but with no value or
                            // colour.
                            if (dr["avgscore"] == DBNull.Value)
                            {
                                s += string.Format("<set name='{0}' link='javascript:showlinechart({1}, \"{2}\");' />", System.Security.SecurityElement.Escape(dr["username"].ToString()), dr["useroid"], Server.UrlEncode(dr["username"].ToString()));
                            }
                            else
                            {
                                // i counts only scored bars and wraps, so with N entries in
                                // ColorSequences, bar N+1 reuses the first colour.
                                if (i >= norviNia.EConsole.Common.Utility.ColorSequences.Length)
                                    i = 0;
                                s += string.Format("<set name='{0}' value='{1}' color='{2}' link='javascript:showlinechart({3}, \"{4}\");' />", System.Security.SecurityElement.Escape(dr["username"].ToString()),
                                                        NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(dr["avgscore"])),
                                                        norviNia.EConsole.Common.Utility.ColorSequences[i],
                                                        dr["useroid"],
                                                        Server.UrlEncode(dr["username"].ToString()));
                                i++;
                            }

                        }
                    }

                    s += "</graph>";
                }
            }
            catch (System.Threading.ThreadAbortException) { } //在 Response.End 方法时允许
            catch (Exception er)
            {
                // The error is shown inside the chart. The message is cut to 60 bytes with "…",
                // newlines and '<' become spaces, and &, > and ' are escaped so the XML still
                // parses.
                s = string.Format("<graph basefont='宋体' basefontsize='12' caption='(获取XML出错)' yAxisMinValue='0' yAxisMaxValue='1'><set name='{0}' /></graph>",
                                    BaseHelper.GetSubStringByByteLen(er.Message, 0, 60, "…").Replace("\r\n", " ").Replace("<", " ").Replace("&", "&amp;").Replace(">", "&gt;").Replace("'", "&apos;"));
            }

            try
            {
                // Clearing drops any buffered page output, so only the XML is sent.
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(s);
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { } //在 Response.End 方法时允许

            return;
        }

        string s2;
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // The user needs one of the two named rights on some department. Access is granted when
        // that department is the root or the requested department is it or lies below it.
        DeptData mngDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage("部门评分统计权", "根机构评分统计权");
        if (mngDept == null || (mngDept.OID != PublicAssistant.RootDeptOID && !PublicAssistant.IsSameOrChildDeptOfAnother(deptOID, mngDept.OID)))
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            return;
        }

        // A missing or unparsable sdt ends here with a generic error.
        if (tmpdt == DateTime.MinValue)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        if (deptOID <= 0 || this.endDT == "" || this.skts == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }


        try
        {
            this.evalTotalScore = NewAssistant.GetEvalTotalScore();

            // A first GET resets this ts's selection. When rl is "0", a table already cached under
            // ts is kept and only a missing one is queried; any other value forces a new query,
            // and the setter disposes the old table.
            if (!Page.IsPostBack)
            {
                this.evalSelectedUsers.Clear();
                if (Request.QueryString["rl"] == "0")
                {
                    
                    if (this.dtSubsScore == null)
                        this.dtSubsScore = getSubsScore();
                    
                }
                else
                    this.dtSubsScore = getSubsScore();
            }
            else
            {
                // On postback the query runs again only if the session lost the table.
                if (this.dtSubsScore == null)
                    this.dtSubsScore = getSubsScore();

                s = Request.Form["fieldCmd"] + "";
                s2 = Request.Form["fieldArg"] + "";
                // The score column cycles desc → asc → unsorted, and the name column cycles asc →
                // desc → unsorted. Clicking the column not currently sorted starts its own cycle.
                // GetRenderHtml's header arrows and tips describe the same cycle.
                if (s == "switchorder")
                {
                    if (s2 == "avgscore")
                    {
                        if (this.subDTSort == null || this.subDTSort.StartsWith("username "))
                        {
                            this.subDTSort = "avgscore desc";
                        }
                        else if (this.subDTSort == "avgscore desc")
                        {
                            this.subDTSort = "avgscore asc";
                        }
                        else
                        {
                            this.subDTSort = null;
                        }
                    }

                    if (s2 == "username")
                    {
                        if (this.subDTSort == null || this.subDTSort.StartsWith("avgscore "))
                        {
                            this.subDTSort = "username asc";
                        }
                        else if (this.subDTSort == "username asc")
                        {
                            this.subDTSort = "username desc";
                        }
                        else
                        {
                            this.subDTSort = null;
                        }
                    }
                }
            }


            // opstr must complete a DataColumn expression; for example, "< 60" yields "avgscore <
            // 60".
            if (opstr == "")
                dtSubsScore.DefaultView.RowFilter = null;
            else
                dtSubsScore.DefaultView.RowFilter = "avgscore " + opstr;

            // Department path, orderid and name break ties after the chosen column, and alone give
            // the order when nothing is chosen.
            if (subDTSort == null)
                dtSubsScore.DefaultView.Sort = "deptnamepath, orderid, username";
            else
                dtSubsScore.DefaultView.Sort = subDTSort + ", deptnamepath, orderid, username";

            if (!Page.IsPostBack)
            {

                // Only the first load reads "g"; after that ViewState carries the mode.
                if (Request.QueryString["g"] == "1")
                    this.evalViewMode = 1;
                else
                    this.evalViewMode = 0;

                
            }
            else
            {
                s = Request.Form["fieldCmd"] + "";
                // The selection is read from the form only while the table, which holds the
                // checkboxes, was on screen. In graph mode the session selection is left as it is.
                if (this.evalViewMode == 0)
                {
                    if (s == "selall")
                    {
                        // Select-all acts as a toggle. When the selection size equals the visible
                        // row count it clears; otherwise it selects exactly the visible rows,
                        // which drops users hidden by the filter.
                        if (this.evalSelectedUsers.Count == dtSubsScore.DefaultView.Count)
                        {
                            this.evalSelectedUsers.Clear();
                        }
                        else
                        {
                            this.evalSelectedUsers.Clear();
                            foreach (DataRowView dr1 in dtSubsScore.DefaultView)
                            {
                                this.evalSelectedUsers.Add(Convert.ToInt64(dr1["useroid"]));
                            }
                        }
                    }
                    else
                    {
                        // Every other command in table mode, sorting and switching included,
                        // rebuilds the selection from the posted uchk_<useroid> fields. Unchecked
                        // boxes are not posted, so they drop out, and ids that are not positive or
                        // are duplicates are skipped.
                        this.evalSelectedUsers.Clear();

                        foreach (string k in Request.Form.Keys)
                        {
                            if (k.StartsWith("uchk_"))
                            {
                                long selUserOID;
                                long.TryParse(k.Split('_')[1], out selUserOID);
                                if (selUserOID > 0 && !this.evalSelectedUsers.Contains(selUserOID))
                                    this.evalSelectedUsers.Add(selUserOID);
                            }
                        }
                    }
                }

                // View switches run after the selection update, so the chart shows the users just
                // checked.
                if (s == "showgraph")
                {
                    this.evalViewMode = 1;
                }
                else
                    if (s == "showdata")
                    {
                        this.evalViewMode = 0;
                    }
                    else
                        if (s == "download")
                        {
                            if (dtSubsScore.DefaultView.Count == 0)
                            {
                                NewAssistant.Alert(this, "无数据可下载。");
                            }
                            else
                            {
                                // The file name uses the raw "n" value and the month range, and
                                // backslashes from the department path become '-'.
                                string fn = string.Format("{0}人员得分统计({1}～{2})",
                                        Request.QueryString["n"],
                                        DateTime.Parse(this.startDT).ToString("yyyy年MM月"),
                                        DateTime.Parse(this.endDT).ToString("yyyy年MM月"));

                                fn += ".xls";

                                fn = fn.Replace("\\", "-");

                                string rhm;
                                // The export is an HTML table given an .xls name. It is encoded as
                                // UTF-8 when hdUTF8 is "1", otherwise as Encoding.Default.
                                rhm = GetRenderHtml(true);

                                NewAssistant.DownloadBuffer(Response,
                                    (Request.Form["hdUTF8"] == "1" ? Encoding.UTF8.GetBytes(rhm) : Encoding.Default.GetBytes(rhm)),
                                    fn);
                            }
                        }
            }

            if (this.evalViewMode == 0)
            {
                this.dsHtmlString = GetRenderHtml(false);
            }
            else
            {
                this.dsHtmlString = GetGraphHtml();
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception er0)
        {
            NewAssistant.ClearResponseAndShowError(Response, er0.Message);
            return;
        }


        DateTime.TryParse(this.startDT, out tmpdt);
        DateTime tmpdt2;
        DateTime.TryParse(this.endDT, out tmpdt2);
        this.monthsCount = 0;
        // Comparing yyyyMM integers counts calendar months and ignores days. For example, a start
        // in month 11 and an end in month 2 of the next year pass for 11, 12, 1 and 2, giving 4.
        while (Convert.ToInt32(tmpdt.ToString("yyyyMM")) <= Convert.ToInt32(tmpdt2.ToString("yyyyMM")))
        {
            monthsCount += 1;
            tmpdt = tmpdt.AddMonths(1);
        }

        if (evalViewMode == 1)
        {
            gimgclass = "imgbtnpushed";
            dimgclass = "imgbtnnor";
        }
        else
        {
            gimgclass = "imgbtnnor";
            dimgclass = "imgbtnpushed";
        }

        // Computed after rendering, from the table and the view as they stand at that point.
        this.usersCount = dtSubsScore.Rows.Count;
        this.filteredCount = this.dtSubsScore.DefaultView.Count;
    }

    /// <summary>
    /// Builds one row per user, with their first department's path plus the others appended, and an
    /// average score over the date range that stays DBNull when the user has no score.
    /// </summary>
    private DataTable getSubsScore()
    {
        // Yields one row per user and department for every non-deleted user holding a non-deleted
        // post in the subtree, so users with several departments repeat. For Oracle the subtree
        // SQL is wrapped in parentheses.
        string s = string.Format("select distinct d.oid as useroid, d.name as username, d.orderid, "
                                + "a.oid as deptoid, a.namepath as deptnamepath, a.isgroup as deptisgroup, a.levelno as deptlevelno, a.orderid as deptorderid "
                                + "from {0}{1}{2} a inner join eng_actualpost b "
                                + "on a.oid = b.departmentoid and b.isdeleted = 0 inner join eng_userpost c "
                                + "on b.oid = c.postoid inner join eng_user d on c.useroid = d.oid and d.delflag = 0",
                                (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "(" : ""),
                                PublicAssistant.GetDeptTreeDataSql(this.deptOID, 2, false, false, true, false),
                                (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? ")" : ""));
        DataTable btmpUsers = dbHelper.ExecuteDataSet(s).Tables[0];
        // Filled during the merge below. As a float column it filters and sorts numerically.
        btmpUsers.Columns.Add("avgscore", typeof(float));
        // Returning the empty table with its avgscore column still lets callers filter and sort
        // it.
        if (btmpUsers.Rows.Count == 0)
            return btmpUsers;

        string s9;
        // s9 limits scores to a set of users: every non-deleted user for the root department,
        // otherwise the subtree's users again, as ids only.
        if (this.deptOID == PublicAssistant.RootDeptOID)
        {
            s9 = "select distinct oid as useroid from eng_user where delflag = 0";
        }
        else
        {
            s9 = string.Format("select distinct d.oid as useroid from {0}{1}{2} a inner join eng_actualpost b "
                                + "on a.oid = b.departmentoid and b.isdeleted = 0 inner join eng_userpost c "
                                + "on b.oid = c.postoid inner join eng_user d on c.useroid = d.oid and d.delflag = 0",
                                (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "(" : ""),
                                PublicAssistant.GetDeptTreeDataSql(this.deptOID, 2, false, false, true, false),
                                (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? ")" : ""));
        }


        // Averages each user's percentage evalscore*100/rulescore for this rule code, rounded to 2
        // places. For example, 8 of 10 and 15 of 20 give 80 and 75, so 77.5. On SQL Server the
        // result is converted to numeric(5,2). Both time bounds are inclusive.
        if (this.ruleProp > 0)
        {
            s = string.Format("select a.useroid, {0} as avgscore from eng_assignevaldetails a inner join ({1}) b on a.useroid = b.useroid where a.rulepropcode = {2} and a.evaltime >= {3} and a.evaltime <= {4} group by a.useroid",
                                ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? ("round(avg((a.evalscore*100)/a.rulescore), 2)") : ("convert(numeric(5, 2), round(avg((a.evalscore*100)/a.rulescore), 2))"))
                                , s9
                                , this.ruleProp
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.startDT))
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.endDT))
                                );
        }
        else
        {
            // Averages the raw evalscore of the user's scored assignments within the same
            // inclusive window.
            s = string.Format("select a.performeroid as useroid, {0} as avgscore from eng_assignment a inner join ({1}) b on a.performeroid = b.useroid where a.evalscore is not null and a.evaltime >= {2} and a.evaltime <= {3} group by a.performeroid",
                                ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? ("round(avg(a.evalscore), 2)") : ("convert(numeric(5, 2), round(avg(a.evalscore), 2))"))
                                , s9
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.startDT))
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.endDT))
                                );
        }



        DataTable btmpSubs = dbHelper.ExecuteDataSet(s).Tables[0];
        // gstmpSubs copies the schema but no rows. The sort makes each user's first row the one
        // whose department sorts lowest by isgroup, level and orderid, and that row's path becomes
        // the base.
        DataTable gstmpSubs = btmpUsers.Clone();
        btmpUsers.DefaultView.Sort = "useroid, deptisgroup, deptlevelno, deptorderid";
        foreach (DataRowView dr1 in btmpUsers.DefaultView)
        {
            long tuseroid = Convert.ToInt64(dr1["useroid"]);
            DataRow[] rs = gstmpSubs.Select(string.Format("useroid={0}", tuseroid));
            if (rs.Length == 0)
            {
                DataRow newdr = gstmpSubs.NewRow();
                foreach (DataColumn dc in gstmpSubs.Columns)
                {
                    newdr[dc.ColumnName] = dr1[dc.ColumnName];
                }
                // The score query groups by user, so at most one row matches.
                DataRow[] burs = btmpSubs.Select(string.Format("useroid={0}", tuseroid));
                if (burs.Length > 0)
                {
                    newdr["avgscore"] = burs[0]["avgscore"];
                }

                gstmpSubs.Rows.Add(newdr);
            }
            else
            {
                // For later departments the first path segment is removed, unless the backslash is
                // at index 0, and the rest is appended. For example, "X\A" then "X\B\C" gives
                // "X\A, B\C".
                string dpn = dr1["deptnamepath"].ToString();
                if (dpn.IndexOf("\\") > 0)
                    dpn = dpn.Substring(dpn.IndexOf("\\") + 1);

                rs[0]["deptnamepath"] = string.Format("{0}, {1}", rs[0]["deptnamepath"], dpn);
            }
        }

        return gstmpSubs;
    }

    /// <summary>
    /// Same user list and merge as getSubsScore, but scores are grouped per user and department and
    /// limited by the department tree. A user's department averages are then averaged together, and
    /// evalTotalScore must already be set.
    /// </summary>
    private DataTable getSubsScore1()
    {
        string s = string.Format("select distinct d.oid as useroid, d.name as username, d.orderid, "
                                + "a.oid as deptoid, a.namepath as deptnamepath, a.isgroup as deptisgroup, a.levelno as deptlevelno, a.orderid as deptorderid "
                                + "from {0}{1}{2} a inner join eng_actualpost b "
                                + "on a.oid = b.departmentoid and b.isdeleted = 0 inner join eng_userpost c "
                                + "on b.oid = c.postoid inner join eng_user d on c.useroid = d.oid and d.delflag = 0",
                                (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "(" : ""),
                                PublicAssistant.GetDeptTreeDataSql(this.deptOID, 2, false, false, true, false),
                                (dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? ")" : ""));
        DataTable btmpUsers = dbHelper.ExecuteDataSet(s).Tables[0];
        btmpUsers.Columns.Add("avgscore", typeof(float));
        if (btmpUsers.Rows.Count == 0)
            return btmpUsers;

        if (this.ruleProp > 0)
        {
            // Detail rows are grouped by the department of the post they were scored under.
            s = string.Format("select a.useroid, a.postdeptoid as deptoid, {0} as avgscore from eng_assignevaldetails a inner join {1}{2}{3} b on a.postdeptoid = b.oid where a.rulepropcode = {4} and a.evaltime >= {5} and a.evaltime <= {6} group by a.useroid, a.postdeptoid",
                                ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? ("round(avg((a.evalscore*100)/a.rulescore), 2)") : ("convert(numeric(5, 2), round(avg((a.evalscore*100)/a.rulescore), 2))"))
                                , ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? ("(") : (""))
                                , PublicAssistant.GetDeptTreeDataSql(this.deptOID, 2, false, false, false, false)
                                , ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? (")") : (""))
                                , this.ruleProp
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.startDT))
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.endDT))
                                );
        }
        else
        {
            // An assignment's department is found through its post.
            s = string.Format("select a.performeroid as useroid, c.oid as deptoid, {0} as avgscore from eng_assignment a inner join eng_actualpost b on a.postoid = b.oid inner join {1}{2}{3} c on b.departmentoid = c.oid where a.evalscore is not null and a.evaltime >= {4} and a.evaltime <= {5} group by a.performeroid, c.oid",
                                ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? ("round(avg(a.evalscore), 2)") : ("convert(numeric(5, 2), round(avg(a.evalscore), 2))"))
                                , ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? ("(") : (""))
                                , PublicAssistant.GetDeptTreeDataSql(this.deptOID, 2, false, false, false, false)
                                , ((dbHelper.DatabaseType == norviNiaDatabaseType.Oracle) ? (")") : (""))
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.startDT))
                                , PublicAssistant.GetStringToDateTimeExp(dbHelper, DateTime.Parse(this.endDT))
                                );
        }



        DataTable btmpSubs = dbHelper.ExecuteDataSet(s).Tables[0];
        DataTable gstmpSubs = btmpUsers.Clone();
        btmpUsers.DefaultView.Sort = "useroid, deptisgroup, deptlevelno, deptorderid";
        foreach (DataRowView dr1 in btmpUsers.DefaultView)
        {
            long tuseroid = Convert.ToInt64(dr1["useroid"]);
            DataRow[] rs = gstmpSubs.Select(string.Format("useroid={0}", tuseroid));
            if (rs.Length == 0)
            {
                DataRow newdr = gstmpSubs.NewRow();
                foreach (DataColumn dc in gstmpSubs.Columns)
                {
                    newdr[dc.ColumnName] = dr1[dc.ColumnName];
                }

                // -1 marks "no score rows", so such users keep DBNull.
                float as0 = -1;
                DataRow[] burs = btmpSubs.Select(string.Format("useroid={0}", tuseroid));
                if (burs.Length > 0)
                {
                    as0 = 0;
                    // Sums the formatted per-department averages and formats their mean again. For
                    // example, formatted values 80 and 90 give 170, then 85 before the final
                    // formatting.
                    foreach (DataRow br in burs)
                    {
                        as0 += float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(br["avgscore"])));
                    }

                    as0 = float.Parse(NewAssistant.FormatEvalScore(evalTotalScore, as0 / burs.Length));
                }

                if (as0 >= 0)
                    newdr["avgscore"] = as0;

                gstmpSubs.Rows.Add(newdr);
            }
            else
            {
                string relDeptNamePath = dr1["deptnamepath"].ToString();
                if (relDeptNamePath.IndexOf("\\") > 0)
                    relDeptNamePath = relDeptNamePath.Substring(relDeptNamePath.IndexOf("\\") + 1);
                rs[0]["deptnamepath"] = string.Format("{0}, {1}", rs[0]["deptnamepath"], relDeptNamePath);
            }
        }

        return gstmpSubs;
    }

    /// <summary>
    /// Renders the current DefaultView. The download form is a bordered three-column table with a
    /// title row and inline styles from AppSettings. The screen form adds a checkbox column,
    /// sortable headers and a chart link column.
    /// </summary>
    private string GetRenderHtml(bool forDownload)
    {
        string headCellFmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string exportHeadCellFmt = "<td style=\"" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";
        string cellFmt = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        // The export format ignores {0}, so both cell formats can take the same (altSuffix, text)
        // pair.
        string exportCellFmt = "<td>{1}</td>";
        string sortLinkFmt = "<a title=\"{0}\" href=\"javascript:docmd('switchorder', '{1}')\">{2}</a>";
        string selAllFmt = "<input title=\"{0}\" id=\"chkselall\" name=\"chkselall\" type=\"checkbox\" style=\"cursor: hand;\" onclick=\"docmd('selall', '')\"/>";
        string userChkFmt = "<input id=\"uchk_{0}\" name=\"uchk_{0}\" type=\"checkbox\" style=\"cursor: hand;\" {1}/>";
        string lineChartFmt = "<a href=\"javascript:showlinechart({0}, '{1}')\"><img alt=\"\" style=\"border: none;\" src=\"../Images/works/linechart.gif\" /></a>";

        string colHeadFmt = forDownload ? exportHeadCellFmt : headCellFmt;
        string colCellFmt = forDownload ? exportCellFmt : cellFmt;
        int rowCount = dtSubsScore.DefaultView.Count;

        string html = forDownload
            ? "<table border=\"1\">"
            : "<table class=\"dsTable2\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";

        if (forDownload)
        {
            string title = HttpUtility.HtmlEncode(Request.QueryString["n"]) + " 人员得分统计"
                + string.Format("<br />({0}～{1})",
                                DateTime.Parse(this.startDT).ToString("yyyy年MM月"),
                                DateTime.Parse(this.endDT).ToString("yyyy年MM月"));
            // colspan 3 spans the export's name, department and score columns.
            html += string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>",
                                ConfigurationManager.AppSettings["exportTableHeadStyle"], 3, title);
            html += "<tr>";
        }
        else
        {
            html += "<tr class=\"dsRowHead\">";

            // The select-all box appears only when there are rows. Its tip says whether a click
            // will clear or select all, matching the toggle in Page_Load.
            if (rowCount == 0)
                html += string.Format(headCellFmt, "&nbsp;");
            else
                html += string.Format(headCellFmt, string.Format(selAllFmt,
                            this.evalSelectedUsers.Count == rowCount ? "点击取消全部选择" : "点击选择全部"));
        }

        // Sort links appear only with more than one row. The label arrow shows the current state
        // and the tip names the next step.
        if (!forDownload && rowCount > 1)
        {
            string nameTip = "点击按姓名升序排序";
            string nameText = "姓名";
            if (this.subDTSort == "username asc")
            {
                nameText += "(▲)";
                nameTip = "点击按姓名降序排序";
            }
            else if (this.subDTSort == "username desc")
            {
                nameText += "(▼)";
                nameTip = "点击取消排序";
            }
            html += string.Format(headCellFmt, string.Format(sortLinkFmt, nameTip, "username", nameText));
        }
        else
            html += string.Format(colHeadFmt, "姓名");

        html += string.Format(colHeadFmt, "部门");

        if (!forDownload && rowCount > 1)
        {
            string scoreTip = "点击按得分降序排序";
            string scoreText = "得分";
            if (this.subDTSort == "avgscore desc")
            {
                scoreText += "(▼)";
                scoreTip = "点击按得分升序排序";
            }
            else if (this.subDTSort == "avgscore asc")
            {
                scoreText += "(▲)";
                scoreTip = "点击取消排序";
            }
            html += string.Format(headCellFmt, string.Format(sortLinkFmt, scoreTip, "avgscore", scoreText));
        }
        else
            html += string.Format(colHeadFmt, "得分");

        if (!forDownload)
            html += string.Format(headCellFmt, "&nbsp;");

        html += "</tr>";

        for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
        {
            // Odd rows get the "Alt" suffix, so they use the dsRowAlt and dsCellAlt classes.
            string altSuffix = (rowIndex % 2 != 0) ? "Alt" : "";
            DataRowView row = dtSubsScore.DefaultView[rowIndex];

            html += forDownload ? "<tr>" : string.Format("<tr class=\"dsRow{0}\">", altSuffix);

            if (!forDownload)
            {
                bool isSelected = this.evalSelectedUsers.Contains(Convert.ToInt64(row["useroid"]));
                // The box name uchk_<useroid> is what Page_Load parses back into the selection on
                // postback.
                html += string.Format(cellFmt, altSuffix, string.Format(userChkFmt, row["useroid"], isSelected ? "checked" : ""));
            }

            html += string.Format(colCellFmt, altSuffix, HttpUtility.HtmlEncode(row["username"].ToString()));

            // Drops the first path segment, so "X\A, B\C" is shown as "A, B\C".
            string dpn = row["deptnamepath"].ToString();
            if (dpn.IndexOf("\\") > 0)
                dpn = dpn.Substring(dpn.IndexOf("\\") + 1);
            html += string.Format(colCellFmt, altSuffix, HttpUtility.HtmlEncode(dpn));

            if (row["avgscore"] == DBNull.Value)
                html += string.Format(colCellFmt, altSuffix, "&nbsp;");
            else
                html += string.Format(colCellFmt, altSuffix, NewAssistant.FormatEvalScore(evalTotalScore, Convert.ToSingle(row["avgscore"])));

            if (!forDownload)
                html += string.Format(cellFmt, altSuffix, string.Format(lineChartFmt, row["useroid"], HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(row["username"].ToString()))));

            html += "</tr>";
        }

        html += "</table>";
        return html;
    }

    /// <summary>
    /// May fill the selection with defaults, stores the chart script in fcfJS and returns a
    /// placeholder div; the chart then loads its XML from the URL built here.
    /// </summary>
    private string GetGraphHtml()
    {
        // With nothing selected, the first N visible rows are picked in the current sort order. N
        // comes from evalDefaultGraphUserCount, or is 10 when that is unset or not positive.
        if (this.evalSelectedUsers.Count == 0)
        {
            int defaultUserCount;
            int.TryParse(ConfigurationManager.AppSettings["evalDefaultGraphUserCount"], out defaultUserCount);
            if (defaultUserCount <= 0)
                defaultUserCount = 10;

            for (int idx = 0; idx < dtSubsScore.DefaultView.Count && this.evalSelectedUsers.Count < defaultUserCount; idx++)
            {
                long tuseroid = Convert.ToInt64(dtSubsScore.DefaultView[idx]["useroid"]);
                if (!this.evalSelectedUsers.Contains(tuseroid))
                    this.evalSelectedUsers.Add(tuseroid);
            }
        }

        if (this.evalSelectedUsers.Count == 0)
            return string.Format(NewAssistant.HtmlFmtInfoSpan10pt, "(无数据)");

        // More than 100 selected users returns a message instead of a chart.
        if (this.evalSelectedUsers.Count > 100)
            return string.Format(NewAssistant.HtmlFmtInfoSpan10pt, "(选取的用户过多)");

        int pageHeight;
        int.TryParse(Request.QueryString["ph"], out pageHeight);

        // Each bar gets 60 pixels, with minimums of 500 wide and 250 high. For example, 12 users
        // give 720 and 5 users give 300, raised to 500. A ph of 600 gives a height of 560, and a
        // missing ph gives -40, raised to 250.
        int chartWidth = 60 * this.evalSelectedUsers.Count;
        if (chartWidth < 500)
            chartWidth = 500;

        int chartHeight = pageHeight - 40;
        if (chartHeight < 250)
            chartHeight = 250;

        // Points back at this page. Names are hex-encoded and date colons become '_', and
        // Page_Load undoes both. ts is carried so the XML request finds the same session entries.
        string dataUrl = string.Format("userevals.aspx?dept={0}&n={1}&sdt={2}&edt={3}&prop={4}&propn={5}&ts={6}",
                                Request.QueryString["dept"],
                                NewAssistant.ByteToHexString(Encoding.Default.GetBytes(this.deptnamepath)),
                                Request.QueryString["sdt"].Replace(":", "_"),
                                Request.QueryString["edt"].Replace(":", "_"),
                                Request.QueryString["prop"],
                                NewAssistant.ByteToHexString(Encoding.Default.GetBytes(this.rulePropName)),
                                Request.QueryString["ts"]);

        string js = string.Format("var fcf = new FusionCharts('../fcf/{0}', 'fcfdiv', '{1}', '{2}');",
                                NewAssistant.ParseConfigBoolean("fcf3D", false) ? "FCF_Column3D.swf" : "FCF_Column2D.swf",
                                chartWidth,
                                chartHeight);
        // The whole URL is encoded as one value, with '+' turned into %20.
        js += string.Format("fcf.setDataURL('{0}');", Server.UrlEncode(dataUrl + "&fcfxml=C").Replace("+", "%20"));
        js += "fcf.render('fcfdiv');";
        this.fcfJS = js;

        return "<div id=\"fcfdiv\">柱状图</div>";
    }

    /// <summary>
    /// The session-held score table for this ts. The setter clears and disposes the previous table
    /// first, so earlier references become unusable, and assigning the same instance back would
    /// empty it.
    /// </summary>
    private DataTable dtSubsScore
    {
        get
        {
            if (Session["evaldtusers" + skts] == null)
                return null;
            return (DataTable)Session["evaldtusers" + skts];
        }
        set
        {
            if (Session["evaldtusers" + skts] != null)
            {
                ((DataTable)Session["evaldtusers" + skts]).Clear();
                ((DataTable)Session["evaldtusers" + skts]).Dispose();
                Session["evaldtusers" + skts] = null;
            }

            Session["evaldtusers" + skts] = value;
        }
    }

    /// <summary>
    /// Kept in ViewState, so it lasts across postbacks of this page only. null means the default
    /// order; the other values are "username asc/desc" and "avgscore asc/desc".
    /// </summary>
    private string subDTSort
    {
        get
        {
            if (ViewState["subDTSort"] == null)
                return null;

            return (string)ViewState["subDTSort"];
        }
        set
        {
            ViewState["subDTSort"] = value;
        }
    }

    /// <summary>
    /// 1 is the graph and 0 the table. It reads as graph when ViewState holds nothing, though
    /// Page_Load sets it on first load.
    /// </summary>
    protected int evalViewMode
    {
        get
        {
            if (this.ViewState["evalViewMode"] == null)
                return 1;

            return (int)this.ViewState["evalViewMode"];
        }
        set
        {
            this.ViewState["evalViewMode"] = value;
        }
    }

    /// <summary>
    /// Selected user ids, shared through session between the page request and the chart XML request
    /// for the same ts. The getter creates and stores an empty list when none exists, so it never
    /// returns null.
    /// </summary>
    private List<long> evalSelectedUsers
    {
        get
        {
            if (Session["evalselectedusers" + skts] == null)
                Session["evalselectedusers" + skts] = new List<long>();

            return (List<long>)Session["evalselectedusers" + skts];
        }
        set
        {
            Session["evalselectedusers" + skts] = value;
        }
    }
}
