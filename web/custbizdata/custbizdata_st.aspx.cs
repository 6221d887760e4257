/*
 * Runs a business-data statistics report for one template row from CON_BIZRPTTEMP, picked by the
 * "o" query value. Page_Load checks the login and the session list of viewable templates, then
 * loads the template into ViewState and sets up the date pickers and the filter column list.
 * btnOK_Click turns the chosen dates into report and chart windows through resetDates and builds
 * an aggregate SQL statement joined to ENG_PROCESS, plus an optional trend-chart query. genHtml
 * renders the rows as an HTML table and an export table, and genImg writes chart XML; all three go
 * to per-user temp files named from the template OID and the "_a1ts" value. btnSave_Click reads
 * those files back and stores them in CON_BIZRPTSAVED under the template and date description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Utility;
using norviNia.Core.Database;
using norviNia.Core;
using System.IO;
using norviNia.Web.Common;
using System.Configuration;

public partial class custbizdata_st : BasePageV3
{
    /// <summary>
    /// Runs every query on the page and the saved-result update; its DatabaseType decides between
    /// Oracle syntax (to_char) and the convert(...) syntax wherever dates are formatted in SQL.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Supplies the formatted schema table, per-column schema lookups and value formatting; every
    /// column name taken from the template is checked through it before it goes into SQL.
    /// </summary>
    ADClass2 adclass2 = new ADClass2();

    /// <summary>
    /// 分组字段名列表（包括多级分组）
    /// </summary>
    List<string> groupColNames = new List<string>();
    /// <summary>
    /// 分组字段中文名列表（包括多级分组）
    /// </summary>
    List<string> groupColCNNames = new List<string>();
    /// <summary>
    /// 合计字段名列表
    /// </summary>
    List<string> sumColNames = new List<string>();
    /// <summary>
    /// 合计字段中文名列表
    /// </summary>
    List<string> sumColCNNames = new List<string>();
    /// <summary>
    /// 平均值字段键值列表
    /// </summary>
    List<string> avgColNames = new List<string>();
    /// <summary>
    /// 平均值字段名列表
    /// </summary>
    List<string> avgColCNNames = new List<string>();
    /// <summary>
    /// X轴数据列表达式
    /// </summary>
    string axisXColExp = "";
    /// <summary>
    /// X轴数据列中文名
    /// </summary>
    string axisXColCNName = "";
    /// <summary>
    /// Y轴数据列表达式
    /// </summary>
    string axisYColExp = "";
    /// <summary>
    /// Y轴数据列键值
    /// </summary>
    string axisYColName = "";
    /// <summary>
    /// Y轴数据列中文名
    /// </summary>
    string axisYColCNName = "";

    /// <summary>
    /// 统计数据SQL
    /// </summary>
    string dataSql = "";
    /// <summary>
    /// Query for the trend chart; it stays empty when the template has no Y-axis column, and genImg
    /// is then handed null and does nothing.
    /// </summary>
    string imgSql = "";

    /// <summary>
    /// 此业务统计模版OID
    /// </summary>
    protected long tempOID
    {
        // The `+ ""` turns a missing query value into an empty string; a failed parse leaves 0,
        // which Page_Load rejects before anything else runs.
        get { long oid; long.TryParse(Request.QueryString["o"] + "", out oid); return oid; }
    }

    /// <summary>
    /// 统计日期描述
    /// </summary>
    string dateDesc
    {
        get
        {
            // Used both in the download title and as the DATEDESC key for saved results, so two
            // runs with the same description overwrite each other; periods 2 and 3 show only month
            // or year, other periods show the full start–end range.
            if (periodType == 2)
            {
                return leftTime.ToString("yyyy年MM月");
            }
            else if (periodType == 3)
            {
                return rightTime.ToString("yyyy年");
            }
            else
            {
                return leftTime.ToString("yyyy年MM月dd日") + "～" + rightTime.ToString("yyyy年MM月dd日");
            }
        }
    }

    /// <summary>
    /// Describes the chart window rather than the report window; for period 2 the chart spans about
    /// a month by day, so days are shown, and for period 3 it spans months.
    /// </summary>
    string dateDescInImg
    {
        get
        {
            if (periodType == 2)
            {
                return imgLeftTime.ToString("yyyy年MM月dd日") + "～" + imgRightTime.ToString("yyyy年MM月dd日");
            }
            else if (periodType == 3)
            {
                return imgLeftTime.ToString("yyyy年MM月") + "～" + imgRightTime.ToString("yyyy年MM月");
            }
            else
            {
                return imgLeftTime.ToString("yyyy年MM月dd日") + "～" + imgRightTime.ToString("yyyy年MM月dd日");
            }
        }
    }


    /// <summary>
    /// 开始时间
    /// </summary>
    DateTime leftTime
    {
        // Getter returns DateTime.MinValue when nothing is stored, which btnOK_Click treats as "no
        // date chosen"; otherwise the date is formatted and reparsed to force the time to
        // midnight.
        set { this.ViewState["leftTime"] = value; }
        get
        {
            if (this.ViewState["leftTime"] == null) return DateTime.MinValue;
            else return DateTime.Parse(((DateTime)this.ViewState["leftTime"]).ToString("yyyy-MM-dd") + " 00:00:00");
        }
    }

    /// <summary>
    /// 结束时间
    /// </summary>
    DateTime rightTime
    {
        set { this.ViewState["rightTime"] = value; }
        get
        {
            // Forcing 23:59:59 lets the SQL condition STARTTIME<=end include the whole last day
            // down to the second.
            if (this.ViewState["rightTime"] == null) return DateTime.MinValue;
            else return DateTime.Parse(((DateTime)this.ViewState["rightTime"]).ToString("yyyy-MM-dd") + " 23:59:59");
        }
    }

    /// <summary>
    /// 图形统计开始时间
    /// </summary>
    DateTime imgLeftTime
    {
        // Same midnight normalisation as leftTime, applied to the start of the chart window.
        set { this.ViewState["imgLeftTime"] = value; }
        get
        {
            if (this.ViewState["imgLeftTime"] == null) return DateTime.MinValue;
            else return DateTime.Parse(((DateTime)this.ViewState["imgLeftTime"]).ToString("yyyy-MM-dd") + " 00:00:00");
        }
    }

    /// <summary>
    /// 图形统计结束时间
    /// </summary>
    DateTime imgRightTime
    {
        // Same end-of-day normalisation as rightTime, so the chart query's <= bound covers the
        // last charted day.
        set { this.ViewState["imgRightTime"] = value; }
        get
        {
            if (this.ViewState["imgRightTime"] == null) return DateTime.MinValue;
            else return DateTime.Parse(((DateTime)this.ViewState["imgRightTime"]).ToString("yyyy-MM-dd") + " 23:59:59");
        }
    }

    /// <summary>
    /// Not kept in ViewState, so it is only valid within the request that loads it: Page_Load on
    /// the first request and btnOK_Click before genHtml, which reads it for column lookups.
    /// </summary>
    DataTable dtSchema;

    /// <summary>
    /// Y轴数据小数点精度
    /// </summary>
    int axisYValPrecision = 0;

    /// <summary>
    /// 此业务统计模版定义
    /// </summary>
    DataTable tempDT
    {
        // Stored in ViewState so every postback still has the template row without querying again;
        // it is only assigned on the first request.
        set { this.ViewState["dtTemp"] = value; }
        get
        {
            if (ViewState["dtTemp"] == null) return null;
            else return (DataTable)ViewState["dtTemp"];
        }
    }

    DataRow tempRow
    {
        get
        {
            // Yields null when no template is loaded; tbName handles that, but periodType,
            // recCountDesc and the other template getters index the row directly and would fail.
            if (tempDT == null || tempDT.Rows.Count == 0) return null;
            return tempDT.Rows[0];
        }
    }

    /// <summary>
    /// 表名
    /// </summary>
    protected string tbName
    {
        get { return tempRow == null ? "" : tempRow["TABLENAME"].ToString().ToUpper(); }
    }

    /// <summary>
    /// 时间段类型
    /// </summary>
    int periodType
    {
        // Drives date handling throughout: in resetDates 1 is a Monday-based seven-day week, 2 a
        // calendar month, 3 a calendar year, and any other value an explicit start and end date.
        get { return Convert.ToInt32(tempRow["PERIODTYPE"]); }
    }

    /// <summary>
    /// 记录数描述
    /// </summary>
    string recCountDesc
    {
        // A non-empty value switches on the count(*) column (alias SUM_RECCT) and is used as its
        // header text.
        get { return tempRow["RECCOUNTDESC"] + ""; }
    }

    /// <summary>
    /// 统计处理时长
    /// </summary>
    bool countProcTimes
    {
        // When CTPROCTIMES is 1, the query adds the sum and average of
        // ENG_PROCESS.HANDLINGDURATION and the table gets two extra columns.
        get { return Convert.ToInt32(tempRow["CTPROCTIMES"]) == 1; }
    }

    /// <summary>
    /// 是否显示合计行
    /// </summary>
    bool showTotals
    {
        // Only has effect together with sum columns or a record count; genHtml then adds a totals
        // row and, when there are no group columns, a leading label column.
        get { return Convert.ToInt32(tempRow["SHOWTOTALS"]) == 1; }
    }

    protected string ticks
    {
        // Becomes part of every temp file name; Page_Load rejects an empty value or one holding
        // any character from Path.GetInvalidFileNameChars.
        get { return Request.QueryString["_a1ts"] + ""; }
    }

    /// <summary>
    /// 结果TXT文件路径
    /// </summary>
    string fpathtxt
    {
        // Example: template OID 12 with ticks "abc" gives "<user temp folder>\bzst12abc.txt"; the
        // same name stem is shared by the htm and xml files.
        get { return string.Format(@"{0}\bzst{1}{2}.txt", NewAssistant.CurrentUserTmpFilePath, tempOID, ticks); }
    }

    /// <summary>
    /// 结果HTM文件路径
    /// </summary>
    string fpathhtm
    {
        // The HTML form of the last result; btnSave_Click reloads it to fill RESULTHTM and
        // redisplay the table.
        get { return string.Format(@"{0}\bzst{1}{2}.htm", NewAssistant.CurrentUserTmpFilePath, tempOID, ticks); }
    }

    /// <summary>
    /// 结果XML文件路径
    /// </summary>
    string fpathxml
    {
        // Written by genImg in UTF-8 and served to the browser through imgxmlurl, which uses the
        // same file name under the user's URL base.
        get { return string.Format(@"{0}\bzst{1}{2}.xml", NewAssistant.CurrentUserTmpFilePath, tempOID, ticks); }
    }

    /// <summary>
    /// Protected so the page markup can output it; it is filled after a successful btnOK_Click and
    /// again from the htm file in btnSave_Click.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// stm and etm hold the report window as "yyyy-MM-dd HH:mm:ss" text for the markup; they stay
    /// empty until btnOK_Click passes the date check.
    /// </summary>
    protected string stm = "";
    protected string etm = "";
    /// <summary>
    /// Copy of the search condition for the markup; for string columns the value goes through
    /// BaseHelper.WebReplaceQueryValues instead of being inserted as typed.
    /// </summary>
    protected string lstmoreFilter = "";
    /// <summary>
    /// 结果图形XML文件URL
    /// </summary>
    string imgxmlurl
    {
        // Same file name as fpathxml, so the chart script loads exactly the XML that genImg last
        // wrote for this template and ticks value.
        get { return string.Format("{0}/bzst{1}{2}.xml", NewAssistant.CurrentUserECOFSUrl, tempOID, ticks); }
    }

    /// <summary>
    /// 本次是否有图形统计
    /// </summary>
    bool hasImg
    {
        // Kept in ViewState because btnSave_Click is a separate postback that must register the
        // chart script again to keep the chart on screen.
        set { ViewState["hasImg"] = value; }
        get { return ViewState["hasImg"] == null ? false : (bool)ViewState["hasImg"]; }
    }

    /// <summary>
    /// 用于下载的统计结果文件名
    /// </summary>
    protected string dlTitle
    {
        // Template NAME followed by the date description in parentheses; genHtml puts it in the
        // title row of the export table.
        get { return tempRow["NAME"] + "(" + this.dateDesc + ")"; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and sending no-cache keeps browsers from reusing an old result page.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Every later step reads per-user paths and session data, so nothing runs without a
        // logged-in user.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        // The template OID and ticks must both be present before any path is built from them.
        if (tempOID <= 0 || ticks == "" || ticks.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            BaseHelper.WebClearResponseAndShowError("");
            return;
        }
        // 只限模版列表 frm.aspx 记下的可查看模版
        List<long> canViewBizRptTemps = Session["canViewBizRptTemps"] as List<long>;
        // Only templates that frm.aspx placed in the session list may be opened; a missing list
        // counts as no permission.
        if (canViewBizRptTemps == null || !canViewBizRptTemps.Contains(tempOID))
        {
            BaseHelper.WebClearResponseAndShowError("未授权访问。");
            return;
        }

        // The controls and tempDT survive postbacks through ViewState, so they are only set up on
        // the first request.
        if (!IsPostBack)
        {
            try
            {
                NewAssistant.bindDateTimeYearByMinProcTime(ddlYear, false);
                NewAssistant.bindDateTimeMon(ddlMonth, false);
                ddlYear.SelectedValue = DateTime.Now.Year.ToString();
                // Month is padded to two digits (3 becomes "03") before it is selected in the
                // month list.
                ddlMonth.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');

                // tempOID is a parsed long, so only a number reaches this statement.
                string strSql = string.Format("select * from CON_BIZRPTTEMP where oid={0}", tempOID);
                DataTable dtTemp = _dbHelper.ExecuteDataTable(strSql);

                if (dtTemp == null || dtTemp.Rows.Count == 0)
                {
                    // Thrown to the catch below, which clears the response and shows the message
                    // instead of the page.
                    throw new Exception("找不到指定模版。");
                }

                // Must be stored before periodType and the other template getters are read, since
                // they all go through tempRow.
                this.tempDT = dtTemp;

                // Only the pickers that resetDates reads for this period type stay visible: the
                // calendar for weeks, year and month lists for months, the year list for years,
                // and both calendars otherwise.
                if (periodType == 1)
                {
                    lbSelTip.Text = "请选取周内的任一天：";
                    ddlYear.Visible = false;
                    ddlMonth.Visible = false;
                    lbCal.Visible = false;
                    calEnd.Visible = false;
                }
                else if (periodType == 2)
                {
                    lbSelTip.Text = "请选取月份：";
                    calStart.Visible = false;
                    lbCal.Visible = false;
                    calEnd.Visible = false;
                }
                else if (periodType == 3)
                {
                    lbSelTip.Text = "请选取年份：";
                    ddlMonth.Visible = false;
                    calStart.Visible = false;
                    lbCal.Visible = false;
                    calEnd.Visible = false;
                }
                else
                {
                    lbSelTip.Text = "请选取起止日期：";
                    ddlYear.Visible = false;
                    ddlMonth.Visible = false;
                }

                // Lists filterable columns; built-in columns, computed columns (non-empty ColExp)
                // and VE-typed columns are left out of the dropdown.
                dtSchema = adclass2.getFormattedSchemaTable(tempRow["TABLENAME"].ToString());
                for (int i = 0; i < dtSchema.Rows.Count; i++)
                {
                    XBizColumnSchema xbizSchema = new XBizColumnSchema(dtSchema, i);
                    if (xbizSchema.IsBuidIn || xbizSchema.ColExp != "" || xbizSchema.PresumedECODataType == norviNiaDataType.VE) continue;
                    ddlBizCols.Items.Add(new ListItem(xbizSchema.DisplayName, xbizSchema.Name));
                }
                // The placeholder item has an empty value, which btnOK_Click reads as "no filter
                // column".
                if (ddlBizCols.Items.Count == 0) ddlBizCols.Items.Add(new ListItem("(无可选字段)", ""));
                ddlBizCols.SelectedIndex = 0;

                // Save and download stay hidden until btnOK_Click produces at least one result
                // row.
                btnSave.Visible = false;
                btnDownload.Visible = false;
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
        }

        // Registered on every request, postbacks included, so the page keeps its frame requirement
        // after each button click.
        BaseHelper.WebRegJSMustInFrame();
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Double and single quotes are removed and the text is trimmed before it is used inside
        // SQL literals below.
        this.txtSearchText.Text = this.txtSearchText.Text.Replace("\"", "").Replace("'", "").Trim();

        try
        {
            // Buttons are hidden first so that a failure anywhere below leaves no stale save or
            // download option.
            btnSave.Visible = false;
            btnDownload.Visible = false;

            // Fills the report and chart windows in ViewState from the visible pickers; both
            // windows must be set before the check below and before any SQL is built.
            resetDates();

            if (leftTime == DateTime.MinValue || rightTime == DateTime.MinValue)
            {
                throw new Exception("请选取日期。");
            }

            // Kept as text for the markup; the SQL gets its date bounds from
            // PublicAssistant.GetStringToDateTimeExp instead.
            stm = this.leftTime.ToString("yyyy-MM-dd HH:mm:ss");
            etm = this.rightTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Reloaded here because dtSchema is not kept between requests and is needed by the
            // filter, the SQL builder and genHtml.
            dtSchema = adclass2.getFormattedSchemaTable(tempRow["TABLENAME"].ToString());

            #region 生成筛选条件
            string filter = "";
            // A filter is built only when a real column is selected and the search text is not
            // empty after cleaning.
            if (!string.IsNullOrEmpty(ddlBizCols.SelectedValue) && this.txtSearchText.Text != "")
            {
                XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, ddlBizCols.SelectedValue);
                if (xbizSchema == null) throw new Exception("未找到筛选条件所选字段定义信息。");

                string fltExp = null;
                float f;
                DateTime dtt;
                // Data types other than String, Numeric and DateTime leave fltExp null and end up
                // with the no-match condition below.
                switch (xbizSchema.PresumedECODataType)
                {
                    case norviNiaDataType.String:
                        fltExp = string.Format("a.{0}='{1}'", ddlBizCols.SelectedValue, this.txtSearchText.Text);
                        lstmoreFilter = string.Format("a.{0}='{1}'", ddlBizCols.SelectedValue, BaseHelper.WebReplaceQueryValues(this.txtSearchText.Text));
                        break;
                    case norviNiaDataType.Numeric:
                        // The text is inserted as a number only when float.TryParse accepts it;
                        // otherwise no condition is set.
                        if (float.TryParse(this.txtSearchText.Text, out f))
                        {
                            fltExp = string.Format("a.{0}={1}", ddlBizCols.SelectedValue, this.txtSearchText.Text);
                            lstmoreFilter = fltExp;
                        }
                        break;
                    case norviNiaDataType.DateTime:
                        // Compares only the date part: both sides are formatted as yyyy-mm-dd, so
                        // "2/3" style input matches any time on that day once parsed.
                        if (DateTime.TryParse(this.txtSearchText.Text, out dtt))
                        {
                            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                                fltExp = string.Format("to_char(a.{0}, 'yyyy-mm-dd')='{1}'", ddlBizCols.SelectedValue, dtt.ToString("yyyy-MM-dd"));
                            else
                                fltExp = string.Format("convert(varchar(10), a.{0}, 20)='{1}'", ddlBizCols.SelectedValue, dtt.ToString("yyyy-MM-dd"));
                            lstmoreFilter = fltExp;
                        }
                        break;
                }
                // An unusable search value yields "1=2", so the report comes back empty instead of
                // silently ignoring the filter.
                if (fltExp == null) fltExp = "1=2";
                filter = fltExp;
            }
            if (filter != "")
            {
                // Wrapped as " and (...)" so it can follow "a.STATE=10" in both the data and chart
                // queries.
                filter = string.Format(" and ({0}) ", filter);
            }
            #endregion

            #region 生成统计SQL
            // The column lists and axis settings are rebuilt from scratch on each run so nothing
            // carries over from an earlier click.
            groupColNames.Clear();
            groupColCNNames.Clear();
            sumColNames.Clear();
            sumColCNNames.Clear();
            avgColNames.Clear();
            avgColCNNames.Clear();

            axisXColExp = "";
            axisXColCNName = "";
            axisYColExp = "";
            axisYColName = "";
            axisYColCNName = "";

            dataSql = "";
            imgSql = "";
            hasImg = false;
            axisYValPrecision = 0;

            // GROUPCOLS is a comma-separated list; every name must exist in the schema, and each
            // group column is selected as "a.<name>".
            if (tempRow["GROUPCOLS"] + "" != "")
            {
                groupColNames = new List<string>(tempRow["GROUPCOLS"].ToString().Split(','));
                foreach (string col in groupColNames)
                {
                    XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, col);
                    if (xbizSchema == null) throw new Exception(string.Format("字段【{0}】未找到，请联系管理员检查数据库表结构。", col));
                    groupColCNNames.Add(xbizSchema.DisplayName);
                    string sqlseg = string.Format("a.{0}", col);
                    if (dataSql == "") dataSql = sqlseg;
                    else dataSql += "," + sqlseg;
                }
            }

            // Tracks whether any aggregate was added; grouping with no aggregate is rejected
            // below.
            bool hasCalcs = false;

            // Computed columns are summed through their ColExp expression, others as a.<name>; the
            // alias SUM_<name> is what genHtml reads back.
            if (tempRow["SUMCOLS"] + "" != "")
            {
                hasCalcs = true;
                sumColNames = new List<string>(tempRow["SUMCOLS"].ToString().Split(','));
                foreach (string col in sumColNames)
                {
                    XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, col);
                    if (xbizSchema == null) throw new Exception(string.Format("字段【{0}】未找到，请联系管理员检查数据库表结构。", col));
                    sumColCNNames.Add(xbizSchema.DisplayName);
                    string sqlseg = string.Format("sum({0}) as SUM_{1}", xbizSchema.ColExp == "" ? "a." + col : xbizSchema.ColExp, col);
                    if (dataSql == "") dataSql = sqlseg;
                    else dataSql += "," + sqlseg;
                }
            }
            // Same rule as sums, with alias AVG_<name>; averages appear in rows but are left blank
            // in the totals row.
            if (tempRow["AVGCOLS"] + "" != "")
            {
                hasCalcs = true;
                avgColNames = new List<string>(tempRow["AVGCOLS"].ToString().Split(','));
                foreach (string col in avgColNames)
                {
                    XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, col);
                    if (xbizSchema == null) throw new Exception(string.Format("字段【{0}】未找到，请联系管理员检查数据库表结构。", col));
                    avgColCNNames.Add(xbizSchema.DisplayName);
                    string sqlseg = string.Format("avg({0}) as AVG_{1}", xbizSchema.ColExp == "" ? "a." + col : xbizSchema.ColExp, col);
                    if (dataSql == "") dataSql = sqlseg;
                    else dataSql += "," + sqlseg;
                }
            }
            // Aliases SUM_PROCTM and AVG_PROCTM are read by genHtml when it shows processing
            // times.
            if (countProcTimes)
            {
                hasCalcs = true;
                string sqlseg = "sum(b.HANDLINGDURATION) as SUM_PROCTM,avg(b.HANDLINGDURATION) as AVG_PROCTM";
                if (dataSql == "") dataSql = sqlseg;
                else dataSql += "," + sqlseg;
            }
            // Any record-count description adds count(*) as SUM_RECCT, which also feeds the
            // drill-down links in genHtml.
            if (recCountDesc != "")
            {
                hasCalcs = true;
                string sqlseg = "count(*) as SUM_RECCT";
                if (dataSql == "") dataSql = sqlseg;
                else dataSql += "," + sqlseg;
            }
            // Empty select list means the template defines nothing to compute.
            if (dataSql == "")
            {
                throw new Exception("未找到要统计的项目，请联系系统管理员检查模版设置。");
            }
            // Group columns without any aggregate would only list the distinct values, which the
            // template rules do not allow.
            if (groupColNames.Count > 0 && !hasCalcs)
            {
                throw new Exception("模版设置错误：不能只设置分组字段。请与系统管理员联系。");
            }

            // Tables starting with XBIZ_ join ENG_PROCESS through PROCOID, others through
            // PROCESSOID. Example: GROUPCOLS "DEPT", SUMCOLS "AMT" and a record count give "select
            // a.DEPT,sum(a.AMT) as SUM_AMT,count(*) as SUM_RECCT ... group by a.DEPT order by
            // a.DEPT".
            dataSql = string.Format(@"
                select {0} from {1} a inner join ENG_PROCESS b on a.{2}=b.OID and b.STATE=10 
                where a.STATE=10 {3} and b.STARTTIME>={4} and b.STARTTIME<={5} 
                ", dataSql, tempRow["TABLENAME"], tempRow["TABLENAME"].ToString().ToUpper().StartsWith("XBIZ_") ? "PROCOID" : "PROCESSOID", filter, PublicAssistant.GetStringToDateTimeExp(leftTime), PublicAssistant.GetStringToDateTimeExp(rightTime));

            if (groupColNames.Count > 0)
            {
                #region 分组配置设置时，生成针对非空筛选条件
                // With config flag bizdatastgroupsnotnull (default false), rows with a null group
                // value are left out; the conditions go in before "group by" so they stay in the
                // WHERE clause.
                if (BaseHelper.ParseConfigValueBoolean("bizdatastgroupsnotnull", false))
                {
                    foreach (string col in this.groupColNames)
                    {
                        dataSql += string.Format(" and a.{0} is not null", col);
                    }
                }
                #endregion

                #region 生成分组
                // Each column is written with a trailing comma, and the last one is trimmed off
                // afterwards.
                dataSql += " group by ";
                foreach (string col in this.groupColNames)
                {
                    dataSql += string.Format("a.{0},", col);
                }
                dataSql = dataSql.TrimEnd(',');
                #endregion

                #region 生成排序
                // Ordering repeats the grouping columns in the same sequence, so groups come out
                // nested in template order.
                dataSql += " order by ";
                foreach (string col in this.groupColNames)
                {
                    dataSql += string.Format("a.{0},", col);
                }
                dataSql = dataSql.TrimEnd(',');
                #endregion
            }

            // AXISYCOL has the form "<name>" or "<name>|avg"; three reserved names pick count(*)
            // or the processing-time sum or average instead of a business column.
            if (tempRow["AXISYCOL"] + "" != "")
            {
                string[] axisyVal = (tempRow["AXISYCOL"] + "").Split('|');
                string sy = axisyVal[0].Trim();
                // Reserved names report whole numbers, so the chart uses precision 0 for them.
                if (sy == "_BZST_RECCT")
                {
                    axisYValPrecision = 0;
                    axisYColName = sy;
                    axisYColCNName = string.IsNullOrEmpty(recCountDesc) ? "记录数" : recCountDesc;
                    axisYColExp = "count(*)";
                }
                else if (sy == "_BZST_PROCTMSUM")
                {
                    axisYValPrecision = 0;
                    axisYColName = sy;
                    axisYColCNName = "处理总时长";
                    axisYColExp = "sum(b.HANDLINGDURATION)";
                }
                else if (sy == "_BZST_PROCTMAVG")
                {
                    axisYValPrecision = 0;
                    axisYColName = sy;
                    axisYColCNName = "平均处理时长";
                    axisYColExp = "avg(b.HANDLINGDURATION)";
                }
                else if (sy != "")
                {
                    // A business column is charted with two decimals and summed unless the second
                    // part equals "avg" in any letter case.
                    axisYValPrecision = 2;
                    axisYColName = sy;
                    XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, sy);
                    if (xbizSchema == null) throw new Exception(string.Format("字段【{0}】未找到，请联系管理员检查数据库表结构。", sy));
                    axisYColCNName = xbizSchema.DisplayName;
                    if (axisyVal.Length > 1 && axisyVal[1].Trim().ToLower() == "avg")
                    {
                        axisYColExp = string.Format("avg({0})", xbizSchema.ColExp == "" ? "a." + sy : xbizSchema.ColExp);
                    }
                    else
                    {
                        axisYColExp = string.Format("sum({0})", xbizSchema.ColExp == "" ? "a." + sy : xbizSchema.ColExp);
                    }
                }
            }
            // A chart is built only when a Y expression exists; its X value is the month for
            // yearly templates and the day otherwise, formatted in SQL so it matches the "yyyy-MM"
            // or "yyyy-MM-dd" keys genImg builds.
            if (axisYColExp != "")
            {
                if (periodType == 3)
                {
                    axisXColCNName = "月";
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        axisXColExp = "to_char(b.STARTTIME, 'yyyy-mm')";
                    else
                        axisXColExp = "convert(varchar(7), b.STARTTIME, 20)";
                }
                else
                {
                    axisXColCNName = "日";
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                        axisXColExp = "to_char(b.STARTTIME, 'yyyy-mm-dd')";
                    else
                        axisXColExp = "convert(varchar(10), b.STARTTIME, 20)";
                }

                // NAME is the first group column, or the Y caption as a quoted literal with its
                // quotes doubled when there are no groups; the chart uses the chart window, not
                // the report window.
                imgSql = string.Format(@"
                    select {0} as NAME,{1} as XVAL,{2} as YVAL from {3} a inner join ENG_PROCESS b on a.{4}=b.OID and b.STATE=10 
                    where a.STATE=10 {5} and b.STARTTIME>={6} and b.STARTTIME<={7} 
                    ", groupColNames.Count == 0 ? string.Format("'{0}'", axisYColCNName.Replace("'", "''")) : string.Format("a.{0}", groupColNames[0]), axisXColExp, axisYColExp, tempRow["TABLENAME"], tempRow["TABLENAME"].ToString().ToUpper().StartsWith("XBIZ_") ? "PROCOID" : "PROCESSOID", filter, PublicAssistant.GetStringToDateTimeExp(imgLeftTime), PublicAssistant.GetStringToDateTimeExp(imgRightTime));

                // Only the first group column takes part in the chart, so only it gets the
                // not-null condition.
                if (groupColNames.Count > 0 && BaseHelper.ParseConfigValueBoolean("bizdatastgroupsnotnull", false))
                {
                    imgSql += string.Format(" and a.{0} is not null", groupColNames[0]);
                }
                // Grouped by X alone, or by the first group column and X, so each (series, point)
                // pair yields one YVAL.
                imgSql += " group by ";
                if (groupColNames.Count == 0)
                {
                    imgSql += axisXColExp;
                }
                else
                {
                    imgSql += string.Format("a.{0},{1}", groupColNames[0], axisXColExp);
                }
                // Orders by NAME and then XVAL, the first two select items.
                imgSql += " order by 1,2";
            }
            #endregion

            #region 生成统计结果
            // Old result files with the same name are removed first; when the folder does not
            // exist yet there is nothing to remove, so it is only created.
            try
            {
                if (Directory.Exists(NewAssistant.CurrentUserTmpFilePath))
                {
                    if (File.Exists(fpathtxt))
                    {
                        File.Delete(fpathtxt);
                    }
                    if (File.Exists(fpathhtm))
                    {
                        File.Delete(fpathhtm);
                    }
                    if (File.Exists(fpathxml))
                    {
                        File.Delete(fpathxml);
                    }
                }
                else
                {
                    Directory.CreateDirectory(NewAssistant.CurrentUserTmpFilePath);
                }
            }
            catch (Exception ex)
            {
                // The cause is logged and replaced by a message about folder permissions.
                PublicAssistant.NewException(ex);
                throw new Exception("无法创建或清理统计结果，请与管理员联系检查文件夹权限设置。");
            }

            DataTable dt = _dbHelper.ExecuteDataTable(dataSql);
            #region 设置行合并
            if (groupColNames.Count > 0)
            {
                // genHtml reads columns named "<group column>_rowspan" from this table, so this
                // step must run before it whenever grouping is used.
                BaseHelper.AppendMergeRowsInfoIntoDataTable(dt, groupColNames.ToArray());
            }
            #endregion

            // Stays null without a chart query, which makes genImg return at once.
            DataTable dtimg = null;
            if (imgSql != "")
            {
                dtimg = _dbHelper.ExecuteDataTable(imgSql);
            }

            string html = "";
            string txt = "";
            // Produces the page table and the export table in one pass so both share the same
            // columns and totals.
            genHtml(dt, out html, out txt);

            // Writes the chart XML and registers the chart script; a write failure there stops the
            // run before the htm and txt files are written.
            genImg(dtimg);

            try
            {
                // Written with Encoding.Default, the same encoding btnSave_Click uses to read them
                // back.
                File.WriteAllText(fpathhtm, html, System.Text.Encoding.Default);
                File.WriteAllText(fpathtxt, txt, System.Text.Encoding.Default);
            }
            catch (Exception ex)
            {
                PublicAssistant.NewException(ex);
                throw new Exception("无法创建统计结果，请与管理员联系检查文件夹权限设置。");
            }
            dsHtmlString = html;
            // Save and download appear only when at least one result row came back.
            btnSave.Visible = dt.Rows.Count > 0;
            btnDownload.Visible = dt.Rows.Count > 0;
            #endregion
        }
        catch (Exception ex)
        {
            // Any failure in the run is shown as an alert, and the page stays as it is.
            BaseHelper.WebAlert(ex);
        }
    }

    /// <summary>
    /// 根据统计结果集生成HTML及导出用文本
    /// </summary>
    private void genHtml(DataTable dt, out string html, out string txt)
    {
        // Both outputs start empty; txt is an export table with inline styles, html is the on-page
        // table using CSS classes.
        html = "";
        txt = "";
        // Export cells take their inline style from appSettings exportTableRowHeadStyle, while
        // page header cells use the dsCellHead class.
        string tdSegTxt = @"<td style=""" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + @""">{0}</td>";
        string tdSeg = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string tdSegTxt2 = @"<td>{0}</td>";
        // The {0} slot gets "" or "Alt", which selects the plain or alternate-row cell class.
        string tdSeg2 = @"<td class=""dsCell{0}"" nowrap>{1}</td>";
        string tdSegTxtRS = @"<td rowspan=""{1}"">{0}</td>";
        string tdSegRS = @"<td class=""dsCellRowspan"" rowspan=""{1}"" nowrap>{0}</td>";

        // seg1 is the record-count link that calls opendatalst with the row index (-1 for the
        // totals row); seg2 is a hidden input hdgrps<index> holding that row's group condition.
        string seg1 = @"<a href=""javascript:opendatalst({0})"" style=""font-weight: bold;"">{1}&nbsp;</a>";
        string seg2 = @"<input type=""text"" id=""hdgrps{0}"" value=""{1}"" style=""display: none;"" />";
        html = @"<table class=""dsTable2"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        string trHeadHtml = @"<tr class=""dsRowHead"">";
        html += trHeadHtml;
        int headCols = 0;

        txt = @"<tr>";
        // Reserves an empty first column for the "(总计)" label when totals will be shown but there
        // are no group columns to hold it.
        if (showTotals && dt.Rows.Count > 0)
        {
            if (sumColNames.Count > 0 || recCountDesc != "")
            {
                if (groupColNames.Count == 0)
                {
                    txt += string.Format(tdSegTxt, "&nbsp;");
                    html += string.Format(tdSeg, "&nbsp;");
                    headCols++;
                }
            }
        }
        // Header order (groups, sums, averages, record count, processing times) must match the
        // order in which each data row writes its cells.
        foreach (string gcname in groupColCNNames)
        {
            txt += string.Format(tdSegTxt, BaseHelper.WebReplaceForInnerText(gcname));
            html += string.Format(tdSeg, BaseHelper.WebReplaceForInnerText(gcname));
            headCols++;
        }


        foreach (string scname in sumColCNNames)
        {
            txt += string.Format(tdSegTxt, BaseHelper.WebReplaceForInnerText(scname) + "(合计)");
            html += string.Format(tdSeg, BaseHelper.WebReplaceForInnerText(scname) + "(合计)");
            headCols++;
        }
        foreach (string acname in avgColCNNames)
        {
            txt += string.Format(tdSegTxt, BaseHelper.WebReplaceForInnerText(acname) + "(平均)");
            html += string.Format(tdSeg, BaseHelper.WebReplaceForInnerText(acname) + "(平均)");
            headCols++;
        }
        if (recCountDesc != "")
        {
            txt += string.Format(tdSegTxt, recCountDesc);
            html += string.Format(tdSeg, recCountDesc);
            headCols++;
        }
        if (countProcTimes)
        {
            txt += string.Format(tdSegTxt, "总处理时长");
            html += string.Format(tdSeg, "总处理时长");
            txt += string.Format(tdSegTxt, "平均处理时长");
            html += string.Format(tdSeg, "平均处理时长");
            headCols += 2;
        }

        txt += @"</tr>";
        html += @"</tr>";
        string layoutHtmlTp = @"<table border=""1""><tr><td style=""{0}"" colspan=""{1}"">{2}</td></tr>";

        // The export table gets a title row spanning every column; for example one group, one sum
        // and a record count give headCols 3 and colspan 3.
        txt = string.Format(layoutHtmlTp, ConfigurationManager.AppSettings["exportTableHeadStyle"], headCols, dlTitle) + txt;

        // Holds running totals per alias (SUM_x, AVG_x, SUM_RECCT), which the totals row reads
        // after the loop.
        Dictionary<string, double?> sumsDic = new Dictionary<string, double?>();

        DataView dv = new DataView();
        dv.Table = dt;
        if (groupColNames.Count > 0)
        {
            // Sorting by the group columns keeps the row order the rowspan values assume.
            dv.Sort = BaseHelper.OneDimensionArrayToString(this.groupColNames.ToArray());
        }

        for (int i = 0; i < dv.Count; i++)
        {
            string cl = "";

            // Odd-numbered rows get the "Alt" class suffix.
            if (i % 2 != 0) cl = "Alt";
            txt += @"<tr>";
            html += @"<tr class=""dsRow" + cl + @""">";
            // Blank cell under the reserved leading header column, kept in step with the header
            // condition.
            if (showTotals && dt.Rows.Count > 0)
            {
                if (sumColNames.Count > 0 || this.recCountDesc != "")
                {
                    if (this.groupColNames.Count == 0)
                    {
                        txt += string.Format(tdSegTxt2, "&nbsp;");
                        html += string.Format(tdSeg2, cl, "&nbsp;");
                    }
                }
            }
            DataRowView drv = dv[i];

            // hg holds the current cell text; err collects the row's drill-down condition: "" for
            // none yet, "error" once one part cannot be built, otherwise parts joined with "&".
            string hg = "";
            string err = "";

            foreach (string gcol in groupColNames)//分组字段
            {
                hg = drv[gcol] + "";
                if (err != "error")
                {
                    string sec = "";
                    // Carriage returns, line feeds and tabs are stripped before the value is used
                    // in a condition.
                    string xs = hg.Trim().Replace("\r", "").Replace("\n", "").Replace("\t", "").Trim();
                    // A blank group value produces "a.<col>=" with nothing after the equals sign.
                    if (xs == "")
                    {
                        sec = string.Format("a.{0}=", gcol);
                    }
                    else
                    {
                        // Columns with no schema entry are compared as quoted text; known columns
                        // are compared by their data type.
                        XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, gcol);
                        if (xbizSchema == null)
                        {
                            sec = string.Format("a.{0}='{1}'", gcol, xs);
                        }
                        else
                        {
                            switch (xbizSchema.PresumedECODataType)
                            {
                                case norviNiaDataType.String:
                                    sec = string.Format("a.{0}='{1}'", gcol, BaseHelper.WebReplaceQueryValues(xs));
                                    break;
                                case norviNiaDataType.Numeric:
                                    sec = string.Format("a.{0}={1}", gcol, xs);
                                    break;
                                case norviNiaDataType.DateTime:
                                    // Date groups are matched to the second by formatting both
                                    // sides as yyyy-mm-dd hh:mi:ss.
                                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                                        sec = string.Format("to_char(a.{0}, 'yyyy-mm-dd hh24:mi:ss')='{1}'", gcol, ((DateTime)drv[gcol]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    else
                                        sec = string.Format("convert(varchar(19), a.{0}, 20)='{1}'", gcol, ((DateTime)drv[gcol]).ToString("yyyy-MM-dd HH:mm:ss"));
                                    break;
                                default:
                                    // Any other data type cannot be turned into a condition, which
                                    // later removes the drill-down link from this row.
                                    sec = "error";
                                    break;
                            }
                        }
                    }
                    // Once a row is marked "error" it stays so, because the check above skips
                    // further columns.
                    if (sec == "error") { err = "error"; }
                    else if (err == "") { err = sec; }
                    else { err += "&" + sec; }
                }
                // Cell text is escaped for HTML, and a blank value becomes &nbsp; so the cell
                // keeps its borders.
                hg = hg == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(hg);
                int gcolrspan = 1;
                // A rowspan of 1 writes a normal cell, more than 1 writes a merged cell, and any
                // other value writes no cell because a row above already covers it.
                if (drv[gcol + "_rowspan"] != DBNull.Value)
                {
                    gcolrspan = Convert.ToInt32(drv[gcol + "_rowspan"]);
                }
                if (gcolrspan == 1)
                {
                    txt += string.Format(tdSegTxt2, hg);
                    html += string.Format(tdSeg2, cl, hg);
                }
                else if (gcolrspan > 1)
                {
                    txt += string.Format(tdSegTxtRS, hg, gcolrspan);
                    html += string.Format(tdSegRS, hg, gcolrspan);
                }
            }

            // Null sums show as blank and are left out of the total; other values are added to
            // sumsDic as raw numbers and displayed with the column's DataFormat.
            foreach (string scol in sumColNames)//合计字段
            {
                hg = drv["SUM_" + scol] + "";
                if (hg == "")
                {
                    txt += string.Format(tdSegTxt2, "&nbsp;");
                    html += string.Format(tdSeg2, cl, "&nbsp;");
                }
                else
                {
                    double n = Convert.ToDouble(hg);
                    XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, scol);
                    hg = adclass2.formatXBizColVal(hg, drv["SUM_" + scol], xbizSchema.DataFormat);
                    // formatXBizColVal returning null shows a format-error marker in place of the
                    // value.
                    if (hg == null) hg = "[格式化错误]";
                    txt += string.Format(tdSegTxt2, hg);
                    html += string.Format(tdSeg2, cl, hg);
                    if (sumsDic.ContainsKey("SUM_" + scol))
                    {
                        sumsDic["SUM_" + scol] = sumsDic["SUM_" + scol] + n;
                    }
                    else
                    {
                        sumsDic["SUM_" + scol] = n;
                    }
                }
            }

            // Averages are formatted like sums and also added to sumsDic, though the totals row
            // shows them blank.
            foreach (string acol in avgColNames)//平均值字段
            {
                hg = drv["AVG_" + acol] + "";
                if (hg == "")
                {
                    txt += string.Format(tdSegTxt2, "&nbsp;");
                    html += string.Format(tdSeg2, cl, "&nbsp;");
                }
                else
                {
                    double n = Convert.ToDouble(hg);
                    XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, acol);
                    hg = adclass2.formatXBizColVal(hg, drv["AVG_" + acol], xbizSchema.DataFormat);
                    if (hg == null) hg = "[格式化错误]";
                    txt += string.Format(tdSegTxt2, hg);
                    html += string.Format(tdSeg2, cl, hg);
                    if (sumsDic.ContainsKey("AVG_" + acol))
                    {
                        sumsDic["AVG_" + acol] = sumsDic["AVG_" + acol] + n;
                    }
                    else
                    {
                        sumsDic["AVG_" + acol] = n;
                    }
                }
            }

            // The count becomes a drill-down link only when it is above zero and the row's
            // condition could be built; the export version is always plain.
            if (recCountDesc != "")
            {
                if (drv["SUM_RECCT"] == DBNull.Value)
                {
                    txt += string.Format(tdSegTxt2, "&nbsp;");
                    html += string.Format(tdSeg2, cl, "&nbsp;");
                }
                else
                {
                    int iRecCount = Convert.ToInt32(drv["SUM_RECCT"]);
                    txt += string.Format(tdSegTxt2, iRecCount);
                    if (iRecCount > 0 && err != "error")
                    {
                        hg = string.Format(seg1, i, iRecCount);
                        if (err != "")
                        {
                            hg += string.Format(seg2, i, err);
                        }
                        html += string.Format(tdSeg2, cl, hg);
                    }
                    else
                    {
                        html += string.Format(tdSeg2, cl, iRecCount);
                    }
                    if (sumsDic.ContainsKey("SUM_RECCT"))
                    {
                        sumsDic["SUM_RECCT"] = sumsDic["SUM_RECCT"] + iRecCount;
                    }
                    else
                    {
                        // The first count seeds the running total as a double; later rows add to
                        // it.
                        sumsDic["SUM_RECCT"] = (double)iRecCount;
                    }
                }
            }

            // Both processing-time values are converted to whole seconds before
            // BaseHelper.SecondsToTimeTextDescription turns them into text.
            if (countProcTimes)
            {
                if (drv["SUM_PROCTM"] == DBNull.Value)
                {
                    txt += string.Format(tdSegTxt2, "&nbsp;");
                    html += string.Format(tdSeg2, cl, "&nbsp;");
                }
                else
                {
                    int iProcTM = Convert.ToInt32(drv["SUM_PROCTM"]);
                    string sProcTMDesc = BaseHelper.SecondsToTimeTextDescription(iProcTM, "0");

                    txt += string.Format(tdSegTxt2, sProcTMDesc);
                    html += string.Format(tdSeg2, cl, sProcTMDesc);
                }
                if (drv["AVG_PROCTM"] == DBNull.Value)
                {
                    txt += string.Format(tdSegTxt2, "&nbsp;");
                    html += string.Format(tdSeg2, cl, "&nbsp;");
                }
                else
                {
                    int iProcTM = Convert.ToInt32(drv["AVG_PROCTM"]);
                    string sProcTMDesc = BaseHelper.SecondsToTimeTextDescription(iProcTM, "0");
                    txt += string.Format(tdSegTxt2, sProcTMDesc);
                    html += string.Format(tdSeg2, cl, sProcTMDesc);
                }
            }

            txt += @"</tr>";
            html += @"</tr>";
        }

        //处理合计行
        if (showTotals && dt.Rows.Count > 0)
        {
            // The totals row needs at least one summed column or a record count; the label fills
            // the first column and blanks fill the other group columns, so with no groups it lands
            // in the reserved leading column.
            if (sumColNames.Count > 0 || recCountDesc != "")
            {
                txt += @"<tr>";
                html += @"<tr class=""dsRowHead"">";
                string tsTxt = "(总计)";
                txt += string.Format(tdSegTxt, tsTxt);
                html += string.Format(tdSeg, tsTxt);
                for (int i = 1; i < this.groupColNames.Count; i++)
                {
                    txt += string.Format(tdSegTxt, "&nbsp;");
                    html += string.Format(tdSeg, "&nbsp;");
                }
                foreach (string scol in sumColNames)//合计值
                {
                    string hg = "&nbsp;";
                    string sMapKey = "SUM_" + scol;
                    if (sumsDic.ContainsKey(sMapKey))
                    {
                        if (sumsDic[sMapKey] != null)
                        {
                            XBizColumnSchema xbizSchema = adclass2.getXBizColSchema(dtSchema, scol);
                            // The grand total is formatted with the same DataFormat as the
                            // column's row values.
                            hg = adclass2.formatXBizColVal(((double)sumsDic[sMapKey]).ToString(), ((double)sumsDic[sMapKey]), xbizSchema.DataFormat);
                            if (hg == null) hg = "[格式化错误]";
                        }
                    }
                    txt += string.Format(tdSegTxt, hg);
                    html += string.Format(tdSeg, hg);
                }
                // Averages of averages are not computed, so these cells stay blank.
                foreach (string scol in avgColNames)//平均值,平均值字段不显示
                {
                    txt += string.Format(tdSegTxt, "&nbsp;");
                    html += string.Format(tdSeg, "&nbsp;");
                }
                if (recCountDesc != "")
                {
                    string sMapKey = "SUM_RECCT";
                    if (sumsDic.ContainsKey(sMapKey))
                    {
                        if (sumsDic[sMapKey] != null)
                        {
                            int iRecCount = Convert.ToInt32(sumsDic[sMapKey].Value);
                            txt += string.Format(tdSegTxt, iRecCount);
                            if (iRecCount > 0)
                            {
                                // Index -1 tells opendatalst the link covers all rows, and no
                                // hidden condition input is added.
                                string hg = string.Format(seg1, -1, iRecCount);
                                html += string.Format(tdSeg, hg);
                            }
                            else
                            {
                                html += string.Format(tdSeg, iRecCount);
                            }
                        }
                        else
                        {
                            txt += string.Format(tdSegTxt, "&nbsp;");
                            html += string.Format(tdSeg, "&nbsp;");
                        }
                    }
                    else
                    {
                        txt += string.Format(tdSegTxt, "&nbsp;");
                        html += string.Format(tdSeg, "&nbsp;");
                    }
                }
                // Processing times get no total, only two blank cells to keep the columns aligned.
                if (countProcTimes)
                {
                    txt += string.Format(tdSegTxt, "&nbsp;");
                    html += string.Format(tdSeg, "&nbsp;");
                    txt += string.Format(tdSegTxt, "&nbsp;");
                    html += string.Format(tdSeg, "&nbsp;");
                }

                txt += @"</tr>";
                html += @"</tr>";
            }
        }

        txt += @"</table>";
        html += @"</table>";
    }

    /// <summary>
    /// 生成统计图
    /// </summary>
    private void genImg(DataTable dt)
    {
        // No rows or no chart query means no XML file, and hasImg stays false.
        if (dt == null || dt.Rows.Count == 0) return;

        // Categories run from imgLeftTime to imgRightTime in months for yearly templates and in
        // days otherwise; the do-while adds at least one category even when the window is empty.
        string xml = "<categories>";
        DateTime dt1 = imgLeftTime;
        DateTime dt2 = imgRightTime;
        List<string> dList = new List<string>();
        do
        {
            if (periodType == 3)
            {
                dList.Add(dt1.ToString("yyyy-MM"));
                xml += string.Format("<category label='{0}月'/>", dt1.Month.ToString().PadLeft(2, '0'));
            }
            else
            {
                dList.Add(dt1.ToString("yyyy-MM-dd"));
                xml += string.Format("<category label='{0}'/>", dt1.Day.ToString().PadLeft(2, '0'));
            }
            if (periodType == 3)
            {
                dt1 = dt1.AddMonths(1);
            }
            else
            {
                dt1 = dt1.AddDays(1);
            }
        }
        while (dt1 <= dt2);
        xml += "</categories>";

        // Series names are collected without duplicates, with empty names grouped as "(未知)", and
        // sorted so series order does not depend on row order.
        List<string> nameList = new List<string>();
        foreach (DataRow dr in dt.Rows)
        {
            string name = dr["name"] + "";
            if (name == "")
            {
                name = "(未知)";
            }
            if (!nameList.Contains(name))
            {
                nameList.Add(name);
            }
        }
        nameList.Sort();

        // Three colours are the default; a non-empty "colorsequence" entry in maincfg.xml replaces
        // them with its comma-separated list.
        List<string> colorSqc = new List<string>(new string[] { "FF0000", "00FF00", "0000FF" });
        string maincfgfile = string.Format(@"{0}\..\..\files\configs\maincfg.xml", BaseHelper.WebRootPhysicalPath);
        if (File.Exists(maincfgfile))
        {
            string colorSqcConfig = BaseHelper.GetConfigValue(maincfgfile, "colorsequence") ?? "";
            if (colorSqcConfig != "")
            {
                colorSqc = new List<string>(colorSqcConfig.Split(','));
            }
        }
        int colorIndex = 0;
        foreach (string name in nameList)
        {
            // Colours wrap around: with three colours the fourth series reuses the first.
            if (colorIndex > colorSqc.Count - 1) colorIndex = 0;
            xml += string.Format("<dataset seriesname='{0}' color='{1}'>", name == "" ? "(未知)" : name, colorSqc[colorIndex]);
            foreach (string day in dList)
            {
                DataRow[] drs;
                // The "(未知)" series matches rows whose NAME is null, empty or literally "(未知)";
                // other names have their quotes doubled for DataTable.Select.
                if (name == "" || name == "(未知)")
                {
                    drs = dt.Select(string.Format("(name is null or name='' or name='(未知)') and XVAL='{0}'", day));
                }
                else
                {
                    drs = dt.Select(string.Format("name='{0}' and XVAL='{1}'", name.Replace("'", "''"), day));
                }

                // A category with no row or a null YVAL is plotted as 0; only the first matching
                // row is used.
                string value = "0";
                if (drs.Length > 0 && drs[0]["YVAL"] != DBNull.Value)
                {
                    // Business columns keep two decimals, and counts and durations are shown as
                    // whole numbers.
                    if (axisYValPrecision > 0)
                    {
                        value = Convert.ToDouble(drs[0]["YVAL"]).ToString("f" + axisYValPrecision);
                    }
                    else
                    {
                        value = Convert.ToInt32(drs[0]["YVAL"]).ToString();
                    }
                }
                xml += string.Format("<set value='{0}'/>", value);
            }
            xml += "</dataset> ";
            colorIndex++;
        }

        // Caption is the Y caption, subcaption the chart window, and decimals matches
        // axisYValPrecision so the labels agree with the data values.
        string xmlTp = string.Format(@"
            <chart caption='{0} 趋势图' subcaption='({1})' decimals='{2}' forceDecimals='1' animation='0'
             showAboutMenuItem='0' showPrintMenuItem='0' showLabels='1' labelDisplay='NONE' showValues='0' showYAxisValues='1'
             showBorder='0' bgColor='FFFFFF' canvasBorderColor='666666' drawAnchors='1' divLineColor='FF5904' divLineAlpha='20'
             showAlternateHGridColor='1' alternateHGridColor='FF5904' alternateHGridAlpha='5'
             showLegend='1' baseFont='宋体' baseFontSize='12' baseFontColor='666666'>
            ", axisYColCNName, dateDescInImg, axisYValPrecision);
        xmlTp += xml;
        xmlTp += "</chart> ";

        try
        {
            // Written as UTF-8, unlike the htm and txt files, which use Encoding.Default.
            File.WriteAllText(fpathxml, xmlTp, System.Text.Encoding.UTF8);
        }
        catch (Exception ex)
        {
            PublicAssistant.NewException(ex);
            throw new Exception("无法创建统计结果，请与管理员联系检查文件夹权限设置。");
        }
        // Set only after the file exists, so btnSave_Click re-registers the chart only when there
        // is XML to load.
        hasImg = true;

        showImg();
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Needs the files from the last btnOK_Click with the same template OID and ticks
            // value.
            if (!File.Exists(fpathhtm) || !File.Exists(fpathtxt))
            {
                throw new Exception("统计结果找不到了。");
            }
            string txt;
            try
            {
                // Read with Encoding.Default to match how btnOK_Click wrote them; dsHtmlString
                // also lets the page show the table again after this postback.
                dsHtmlString = File.ReadAllText(fpathhtm, System.Text.Encoding.Default);
                txt = File.ReadAllText(fpathtxt, System.Text.Encoding.Default);
            }
            catch (Exception ex)
            {
                PublicAssistant.NewException(ex);
                throw new Exception("无法获取统计结果，请与管理员联系检查文件夹权限设置。");
            }
            // An existing saved row for the same template and date description supplies its OID,
            // so saving the same period again overwrites it.
            long? oid = _dbHelper.ExecuteScalar<long?>(string.Format("select oid from CON_BIZRPTSAVED where TEMPOID={0} and DATEDESC='{1}'", tempOID, dateDesc));

            Dictionary<string, object> colVals = new Dictionary<string, object>();
            colVals["TEMPOID"] = tempOID;
            colVals["LEFTDATE"] = leftTime;
            colVals["RIGHTDATE"] = rightTime;
            colVals["DATEDESC"] = dateDesc;
            colVals["SAVEUSER"] = NewAssistant.CurrentUserCNName;
            colVals["SAVETIME"] = DateTime.Now;
            colVals["RESULTHTM"] = dsHtmlString;
            colVals["RESULTTXT"] = txt;

            Dictionary<string, norviNiaDataType> colTypes = new Dictionary<string, norviNiaDataType>();
            Dictionary<string, object> keyVals = new Dictionary<string, object>();

            colTypes["OID"] = norviNiaDataType.BigInt;
            // Without an existing row a new OID is taken from PublicAssistant.NewObjectID for
            // CON_BIZRPTSAVED.
            if (oid == null) oid = PublicAssistant.NewObjectID("CON_BIZRPTSAVED");
            keyVals["OID"] = oid.Value;

            // The same call is used whether the OID was found or newly allocated, keyed by OID as
            // a big integer, inside a transaction.
            _dbHelper.UpdateTableRow("CON_BIZRPTSAVED", colTypes, keyVals, colVals, isSysTable: true, isTransaction: true);

            BaseHelper.WebAlert("保存成功。");
        }
        catch (Exception ex)
        {
            BaseHelper.WebAlert(ex);
        }

        // Startup scripts do not persist across postbacks, so the chart is registered again
        // whenever the last run produced one.
        if (hasImg)
        {
            showImg();
        }
    }

    /// <summary>
    /// 根据所选条件自动定义开始结束日期
    /// </summary>
    private void resetDates()
    {

        // Each branch sets both windows; a missing date sets all four to MinValue, which
        // btnOK_Click reports as "no date chosen".
        if (this.periodType == 1)
        {
            if (!calStart.HasDateValue)
            {
                leftTime = DateTime.MinValue;
                rightTime = DateTime.MinValue;
                imgLeftTime = DateTime.MinValue;
                imgRightTime = DateTime.MinValue;
                return;
            }
            DateTime dt = calStart.SelectedDate;
            // Steps back day by day to Monday; picking a Wednesday gives the Monday two days
            // earlier and the following Sunday as the end.
            while (dt.DayOfWeek != DayOfWeek.Monday)
            {
                dt = dt.AddDays(-1);
            }
            leftTime = dt;

            rightTime = dt.AddDays(6);

            imgRightTime = rightTime;
            // Comparing yyyyMMdd as integers compares whole dates, so the chart window never ends
            // after today; it then starts one month before its end.
            if (int.Parse(imgRightTime.ToString("yyyyMMdd")) > int.Parse(DateTime.Now.ToString("yyyyMMdd")))
            {
                imgRightTime = DateTime.Now;
            }
            imgLeftTime = imgRightTime.AddMonths(-1);
        }
        else if (this.periodType == 2)
        {
            // Runs from the 1st to the day before the next month's 1st, so February of a leap year
            // ends on the 29th.
            leftTime = new DateTime(Convert.ToInt32(ddlYear.SelectedValue), Convert.ToInt32(ddlMonth.SelectedValue), 1);
            rightTime = leftTime.AddMonths(1).AddDays(-1);
            imgRightTime = rightTime;
            if (int.Parse(imgRightTime.ToString("yyyyMMdd")) > int.Parse(DateTime.Now.ToString("yyyyMMdd")))
            {
                imgRightTime = DateTime.Now;
            }
            imgLeftTime = imgRightTime.AddMonths(-1);
        }
        else if (this.periodType == 3)
        {
            // Runs from January 1 to December 31; when the year is not over, the chart instead
            // covers the current month and the twelve before it, giving 13 monthly categories.
            leftTime = new DateTime(Convert.ToInt32(ddlYear.SelectedValue), 1, 1);
            rightTime = new DateTime(Convert.ToInt32(ddlYear.SelectedValue) + 1, 1, 1).AddDays(-1);
            imgLeftTime = leftTime;
            imgRightTime = rightTime;
            if (int.Parse(imgRightTime.ToString("yyyyMMdd")) > int.Parse(DateTime.Now.ToString("yyyyMMdd")))
            {
                imgRightTime = new DateTime(DateTime.Now.Year, (DateTime.Now.Month), 1).AddMonths(1).AddDays(-1);
                imgLeftTime = new DateTime(DateTime.Now.Year, (DateTime.Now.Month), 1).AddYears(-1);
            }
        }
        else
        {
            // Both calendars are required; the chart shows the month before the end date and may
            // start before leftTime.
            if (calStart.HasDateValue && calEnd.HasDateValue)
            {
                leftTime = this.calStart.SelectedDate;
                rightTime = this.calEnd.SelectedDate;
                imgRightTime = rightTime;
                imgLeftTime = imgRightTime.AddMonths(-1);
            }
            else
            {
                leftTime = DateTime.MinValue;
                rightTime = DateTime.MinValue;
                imgLeftTime = DateTime.MinValue;
                imgRightTime = DateTime.MinValue;
            }
        }
    }

    /// <summary>
    /// 在前台显示图形统计结果
    /// </summary>
    private void showImg()
    {
        string js = "";
        // Creates a 900 by 400 multi-series line chart from ../ct/MSLine.swf that loads imgxmlurl
        // and draws into the element with id fc1div.
        js += string.Format(@"var fc1obj = new FusionCharts('../ct/MSLine.swf', 'fc1id', '{0}', '{1}');", 900, 400);
        js += string.Format("fc1obj.setDataURL('{0}');", imgxmlurl);
        js += "fc1obj.render('fc1div');";
        BaseHelper.WebRegStartupJS(js);
    }

}
