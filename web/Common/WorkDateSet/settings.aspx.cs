/*
 * Shows a month calendar for marking individual dates as work or off days in CON_WORKDATESETINFO,
 * with lunar dates and festival names on each cell. The year and month dropdowns and Calendar1's
 * visible month are kept in step. Whenever the month changes, GetCurrentMonthSettingsInDatabase
 * refills _currentMonthSettings with that month's stored flags. Calendar1_DayRender then reads
 * those flags while rendering to style each day and add a checkbox whose id encodes the date. The
 * set buttons read the comma-separated seldates form field, save the dates through a stored
 * procedure with 0 or 1, reload the flags and log the action. Because the hashtable is new on
 * every request, it must be filled before rendering or every day shows default styling.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Core.Database;

public class Common_WorkDateSet_settings : BasePage
{
    #region 控件声明

    protected RadioButtonList rdList;
    protected DropDownList ddlYears;
    protected DropDownList ddlMonths;
    protected Button btnSearch;
    protected Button btnSetOffDay;
    protected Button btnSetWorkingDay;
    protected Button btnDelData;
    protected Button btnDelAllData;
    protected System.Web.UI.WebControls.Calendar Calendar1;
    protected HtmlForm form1;

    protected string dsHtmlString;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// SelectedIndex is computed as Year - minYear, so it relies on one item per year starting at
    /// minYear; for example, 2024 maps to index 24, and a current year outside 2000–2050 gives an
    /// index outside the list.
    /// </summary>
    protected int minYear = 2000;
    protected int maxYear = 2050;

    #region 页面事件
    protected void Page_Load(object sender, EventArgs e)
    {
        // This sits before the IsPostBack check, so the radio list is hidden on postbacks as well.
        rdList.Visible = false;
        if (!IsPostBack)
        {
            ddlYears.Items.Clear();
            for (int i = minYear; i <= maxYear; i++)
            {
                ddlYears.Items.Add(new ListItem(i.ToString() + "年", i.ToString()));
            }

            ddlMonths.Items.Clear();
            // Values are zero-padded month numbers, so Convert.ToInt32 gives the month and the
            // index is always month - 1.
            ddlMonths.Items.Add(new ListItem("一月", "01"));
            ddlMonths.Items.Add(new ListItem("二月", "02"));
            ddlMonths.Items.Add(new ListItem("三月", "03"));
            ddlMonths.Items.Add(new ListItem("四月", "04"));
            ddlMonths.Items.Add(new ListItem("五月", "05"));
            ddlMonths.Items.Add(new ListItem("六月", "06"));
            ddlMonths.Items.Add(new ListItem("七月", "07"));
            ddlMonths.Items.Add(new ListItem("八月", "08"));
            ddlMonths.Items.Add(new ListItem("九月", "09"));
            ddlMonths.Items.Add(new ListItem("十月", "10"));
            ddlMonths.Items.Add(new ListItem("十一月", "11"));
            ddlMonths.Items.Add(new ListItem("十二月", "12"));

            //默认选择当前年月
            ddlYears.SelectedIndex = DateTime.Now.Year - minYear;
            ddlMonths.SelectedIndex = DateTime.Now.Month - 1;

            //默认选择设置工作日,默认不显示删除选项
            rdList.SelectedIndex = 0;
            // The delete buttons are hidden on the first load to match the default radio choice of
            // index 0.
            btnDelData.Visible = false;
            btnDelAllData.Visible = false;

            //从数据库中查询当前月的时间设置
            this.GetCurrentMonthSettingsInDatabase();
        }
    }
    #endregion

    #region 按钮单击
    /// <summary>
    /// Index 0 shows the set buttons and the calendar, and any other index shows the delete buttons
    /// and hides the calendar.
    /// </summary>
    protected void rdList_SelectedIndexChanged(object sender, EventArgs e)
    {
        //设置工作日
        if (rdList.SelectedIndex == 0)
        {
            btnSetOffDay.Visible = true;
            btnSetWorkingDay.Visible = true;
            btnDelData.Visible = false;
            btnDelAllData.Visible = false;
            Calendar1.Visible = true;
            dsHtmlString = null;
        }
            //删除设置
        else
        {
            btnSetOffDay.Visible = false;
            btnSetWorkingDay.Visible = false;
            btnDelData.Visible = true;
            btnDelAllData.Visible = true;
            Calendar1.Visible = false;
        }
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // At January 2000 or December 2050 the previous/next links are hidden, so the calendar
        // cannot reach a month the dropdowns cannot show; VisibleMonthChanged would otherwise set
        // an out-of-range index.
        if ((ddlYears.SelectedIndex == 0 && ddlMonths.SelectedIndex == 0) ||
            (ddlYears.SelectedIndex == ddlYears.Items.Count - 1 && ddlMonths.SelectedIndex == ddlMonths.Items.Count - 1))
            Calendar1.ShowNextPrevMonth = false;
        else
            Calendar1.ShowNextPrevMonth = true;

        //从数据库中查询当前月的时间设置
        this.GetCurrentMonthSettingsInDatabase();

        // The flags are loaded before VisibleDate is set, and DayRender runs later during
        // rendering, so the cells see the new month's flags.
        Calendar1.VisibleDate = new DateTime(Convert.ToInt32(ddlYears.SelectedValue),
                                             Convert.ToInt32(ddlMonths.SelectedValue), 1);
    }

    /// <summary>
    /// Off days are saved as 0, and an empty or malformed selection returns before anything is
    /// saved or logged.
    /// </summary>
    protected void btnSetOffDay_Click(object sender, EventArgs e)
    {
        string[] dates = GetSelDates();

        if (dates == null || dates.Length == 0)
            return;

        // The flags are reloaded so the re-rendered calendar shows the saved styles; the log line
        // below is still written if ExecSaveSettings caught a failure and alerted.
        this.ExecSaveSettings(dates, 0);
        //从数据库中查询当前月的时间设置
        this.GetCurrentMonthSettingsInDatabase();

        // The log records the raw seldates field (yyyyMMdd values), not the reformatted dates
        // passed to the procedure.
        this.WriteOperateLog("工作日设置", "CON_WORKDATESETINFO", "工作日设置", "ISWORKDATE = 0", Request.Form["seldates"]);
    }

    protected void btnSetWorkingDay_Click(object sender, EventArgs e)
    {
        string[] dates = GetSelDates();

        if (dates == null || dates.Length == 0)
            return;

        this.ExecSaveSettings(dates, 1);
        //从数据库中查询当前月的时间设置
        this.GetCurrentMonthSettingsInDatabase();

        this.WriteOperateLog("工作日设置", "CON_WORKDATESETINFO", "工作日设置", "ISWORKDATE = 1", Request.Form["seldates"]);
    }

    protected void btnDelData_Click(object sender, EventArgs e)
    {
    }

    protected void btnDelAllData_Click(object sender, EventArgs e)
    {
    }
    #endregion

    #region 日历事件
    /// <summary>
    /// Days from neighbouring months are blanked, keeping only the weekend class, so checkboxes
    /// appear only for the visible month.
    /// </summary>
    protected void Calendar1_DayRender(object sender, DayRenderEventArgs e)
    {
        //非本月日期
        if (e.Day.IsOtherMonth)
        {
            if (e.Day.IsWeekend)
                e.Cell.CssClass = "calWeekendDayStyle";

            e.Cell.Text = "";
            return;
        }

        //当前月日期

        //公历日期提示
        e.Cell.ToolTip = e.Day.Date.ToString("MM月dd日");

        if (e.Day.Date.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
            e.Cell.ToolTip += "(今天)";

        //默认日期的样式和"是否工作日"的初始值
        string chkStyle = "chkDefault";
        string chkMessage;

        // Without a stored flag, weekends default to rest and other days to work; the checkbox id
        // below is "calchk" plus yyyyMMdd, for example calchk20240315.
        if (e.Day.IsWeekend)
            chkMessage = "[默认休息]";
        else
            chkMessage = "[默认工作]";

        //checkbox标识
        string chkId = string.Format("calchk{0}", e.Day.Date.ToString("yyyyMMdd"));

        //标记为休息日还是工作日
        if (_currentMonthSettings.Contains(e.Day.Date))
        {
            // Hashtable keys are DateTime values compared by exact ticks, so a stored workdate
            // matches e.Day.Date only when its time is midnight; the stored 0 means off and 1
            // means work.
            if ((int)_currentMonthSettings[e.Day.Date] == 0)
            {
                //0:表示休息日;1:表示工作日
                chkStyle = "chkOffDay";
                chkMessage = "[今日休息]";
            }
            else
            {
                chkStyle = "chkWorkingDay";
                chkMessage = "[今日工作]";
            }
        }

        //农历日期
        string lunisolarDayString = this.GetLunisolarDayString(e.Day.Date);

        //农历日期提示
        e.Cell.ToolTip += "，农历[" + lunisolarDayString + "]";

        string lunisolarDayStyle = "calLunisolarFeastDayStyle";

        // New Year's Eve is found by checking that the next day is the first of the first lunar
        // month, because the twelfth month can end on day 29 or 30; lunar festivals are tested
        // before Gregorian ones, so the lunar name wins when both fall on the same day.
        if (lunisolarDayString.StartsWith("腊月") && GetLunisolarDayString(e.Day.Date.AddDays(1)) == "正月初一")
            lunisolarDayString = "除夕";
        else if (lunisolarDayString == "正月初一")
            lunisolarDayString = "春节";
        else if (lunisolarDayString == "正月十五")
            lunisolarDayString = "元宵节";
        else if (lunisolarDayString == "五月初五")
            lunisolarDayString = "端午节";
        else if (lunisolarDayString == "七月初七")
            lunisolarDayString = "七夕";
        else if (lunisolarDayString == "八月十五")
            lunisolarDayString = "中秋节";
        else if (lunisolarDayString == "九月初九")
            lunisolarDayString = "重阳节";
        else if (e.Day.Date.ToString("MMdd") == "0101")
            lunisolarDayString = "元旦";
        else if (e.Day.Date.ToString("MMdd") == "0501")
            lunisolarDayString = "劳动节";
        else if (e.Day.Date.ToString("MMdd") == "1001")
            lunisolarDayString = "国庆节";
        else
        {
            lunisolarDayStyle = "calLunisolarDayStyle";

            // An ordinary first day shows only the month name, for example "三月初一" becomes "三月",
            // and any other day shows only its two-character day name, for example "三月十五" becomes
            // "十五".
            if (lunisolarDayString.EndsWith("初一"))
                lunisolarDayString = lunisolarDayString.Substring(0, lunisolarDayString.IndexOf("初一"));
            else
                lunisolarDayString = lunisolarDayString.Substring(lunisolarDayString.Length - 2, 2);
        }

        LiteralControl lc = new LiteralControl();

        // The checkbox calls getseldates on click, and the label's class carries the off, work or
        // default style chosen above.
        lc.Text = string.Format("<br/>"
            + "<span class=\"{0}\">{1}</span>"
            + "<br/>"
            + "<input type=\"checkbox\" id=\"{2}\" class=\"chkorrdbox\" onclick=\"getseldates()\"/>"
            + "<label for=\"{2}\" class=\"{3}\">{4}</label>"
            , lunisolarDayStyle
            , lunisolarDayString
            , chkId
            , chkStyle
            , chkMessage);

        e.Cell.Controls.Add(lc);
    }

    protected void Calendar1_VisibleMonthChanged(object sender, MonthChangedEventArgs e)
    {
        // The dropdowns are synced from the navigated month, then the flags are reloaded and the
        // edge-month rule from btnSearch_Click is applied again.
        ddlYears.SelectedIndex = e.NewDate.Year - minYear;
        ddlMonths.SelectedIndex = e.NewDate.Month - 1;

        //从数据库中查询当前月的时间设置
        this.GetCurrentMonthSettingsInDatabase();

        if ((ddlYears.SelectedIndex == 0 && ddlMonths.SelectedIndex == 0) ||
            (ddlYears.SelectedIndex == ddlYears.Items.Count - 1 && ddlMonths.SelectedIndex == ddlMonths.Items.Count - 1))
            Calendar1.ShowNextPrevMonth = false;
        else
            Calendar1.ShowNextPrevMonth = true;
    }
    #endregion
    #endregion

    #region 辅助
    /// <summary>
    /// The range runs from the first day to the last day of the month at 00:00:00; for example,
    /// March 2024 gives "2024-03-01 00:00:00" to "2024-03-31 00:00:00", so a last-day row with a
    /// later time is not returned.
    /// </summary>
    private void GetCurrentMonthSettingsInDatabase()
    {
        _currentMonthSettings.Clear();

        try
        {
            DateTime firstDayInMonth = new DateTime(Convert.ToInt32(ddlYears.SelectedValue),
                                                    Convert.ToInt32(ddlMonths.SelectedValue), 1);

            string startDate = firstDayInMonth.ToString("yyyy-MM-dd") + " 00:00:00";
            string endDate = firstDayInMonth.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + " 00:00:00";

            string selectSqlString = "select * from con_workdatesetinfo where ";

            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                selectSqlString += string.Format("workdate >= to_date('{0}', 'yyyy-mm-dd hh24:mi:ss') and "
                                                 + "workdate <= to_date('{1}', 'yyyy-mm-dd hh24:mi:ss')",
                                                 startDate, endDate);
            }
            else
            {
                // Style 20 in SQL Server's convert parses the "yyyy-mm-dd hh:mi:ss" text, matching
                // the Oracle format mask above.
                selectSqlString += string.Format("workdate >= convert(datetime,'{0}', 20) and "
                                                 + "workdate <= convert(datetime,'{1}', 20)",
                                                 startDate, endDate);
            }

            selectSqlString += " order by workdate";

            DataTable dt = _dbHelper.ExecuteDataSet(selectSqlString).Tables[0];

            DateTime workDate;
            int isWorkDate;

            foreach (DataRow row in dt.Rows)
            {
                workDate = (DateTime)row["workdate"];
                isWorkDate = Convert.ToInt32(row["isworkdate"]);

                // If a date appears twice, the row read last sets the flag.
                if (_currentMonthSettings.Contains(workDate))
                    _currentMonthSettings[workDate] = isWorkDate;
                else
                    _currentMonthSettings.Add(workDate, isWorkDate);
            }
        }
        catch (Exception ex)
        {
            // Any failure replaces the whole response with the message and ends the request.
            Response.Clear();
            Response.Write(ex.Message);
            Response.End();
        }
    }

    //农历日习惯
    private string GetLunisolarDayString(DateTime date)
    {
        // GetMonth numbers a leap month as its own month after the month it repeats, so the loop
        // counts leap months up to this one. For example, with a leap 4th month at position 5,
        // month 5 gives b = 1 and m = 4 with the leap prefix, and month 6 gives m = 5 with no
        // prefix.
        int year = _chscal.GetYear(date);
        int month = _chscal.GetMonth(date);
        int day = _chscal.GetDayOfMonth(date);

        // Lunar months have at most 30 days, which is also the number of two-character entries in
        // _lunisolarDayNames.
        if (day < 1 || day > 30)
            return "[农历日异常]";

        string monthName = "";
        int b = 0;
        for (int i = 1; i <= month; i++)
        {
            if (_chscal.IsLeapMonth(year, i))
            {
                b++;
                if (i == month)
                    monthName = "闰";
            }
        }

        int m = month - b;
        if (m < 1 || m > 12)
            return "[农历月异常]";

        // _lunisolarMonthNames has one character per month, indexed from 0.
        monthName = monthName + this._lunisolarMonthNames.Substring(m - 1, 1) + "月";

        // Each day name is two characters, so day 15 starts at offset 28.
        return monthName + this._lunisolarDayNames.Substring((day - 1) * 2, 2);
    }
    #endregion

    #region 私有方法
    //获取FORM提交的日期
    private string[] GetSelDates()
    {
        // Each entry must be exactly eight characters (yyyyMMdd), and a single bad length rejects
        // the whole selection; for example, "20240315" becomes "2024-03-15", and digits are not
        // checked.
        if (Request.Form["seldates"] == null)
            return null;

        string dates = Request.Form["seldates"].Trim();
        string[] arr = dates.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        if (arr.Length == 0)
            return null;

        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i].Length != 8)
                return null;

            arr[i] = string.Format("{0}-{1}-{2}", arr[i].Substring(0, 4), arr[i].Substring(4, 2), arr[i].Substring(6, 2));
        }

        return arr;
    }

    //执行保存
    private void ExecSaveSettings(string[] seldates, int isWorkDay)
    {
        try
        {
            // All dates go to the procedure as one comma-separated array parameter.
            DbParameter p_dates = _dbHelper.CreateInArrayParameter("v_dates", norviNiaDataType.String, seldates, ",");
            //是否工作日:0休息;1工作
            DbParameter p_iswd = _dbHelper.CreateParameter("v_isWorkDay", norviNiaDataType.Int32, isWorkDay);

            string sp = "PKG_CON_WORKDATESET.SetWorkDates";

            // SQL Server uses an underscore-joined procedure name, while other databases call the
            // procedure inside the package.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
            {
                sp = "PKG_CON_WORKDATESET_SetWorkDates";
            }

            _dbHelper.ExecuteSPNonQuery(sp, new DbParameter[] { p_dates, p_iswd }, true);
        }
        catch (Exception ex)
        {
            // Failures are alerted rather than rethrown, so the caller goes on to reload and log.
            base.Alert(ex.Message);
        }
    }
    #endregion

    private norviNia.Core.Database.DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// The hashtable maps DateTime to int and is created empty for each request, so postbacks that
    /// do not call GetCurrentMonthSettingsInDatabase render every day with default styles.
    /// </summary>
    private Hashtable _currentMonthSettings = new Hashtable();

    private ChineseLunisolarCalendar _chscal = new ChineseLunisolarCalendar();
    private string _lunisolarMonthNames = "正二三四五六七八九十寒腊";
    private string _lunisolarDayNames = "初一初二初三初四初五初六初七初八初九初十十一十二十三十四十五十六十七十八十九二十"
        + "廿一廿二廿三廿四廿五廿六廿七廿八廿九三十";
}
