/*
 * Counts task records per user or per department over a chosen date range and shows the counts in
 * grids and total links. A search or contrast click turns the radio choice (previous month,
 * previous half-year or typed dates) into an inclusive start and end date. Those dates are kept in
 * ViewState, and the click then rebinds the user grid, the department grid or the cross-department
 * user list. Each binder reads the ViewState dates and builds either SQL-like WHERE fragments for
 * the counter control or LinkTable condition lists. Clicking a total turns the same dates and
 * conditions into a query string and opens a result-list window.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Utility;
using norviNia.Core.Utility;
using norviNia.Utility.Data;
using norviNia.Web.Common;
using norviNia.Web.Business;
using norviNia.Web.DataEntity;
using norviNia.Web.DataEntity.MySqlDb;
using norviNia.Web.DataEntity.OracleDb;
using System.Collections;
using ZedGraph;
public partial class WorkInfoTotal_Main : BasePage
{
    /// <summary>
    /// Scratch string shared by LoadDepTitle, LoadCtrlGridUserBind and LoadCtrlGridMultiple; each
    /// of them assigns it before reading it.
    /// </summary>
    string data = string.Empty;
    /// <summary>
    /// Reference date for the month and half-year ranges. As a field initializer it is taken when
    /// the page object is created for the current request, not on the first page load.
    /// </summary>
    protected DateTime setDate = DateTime.Now;
    /// <summary>
    /// Filled by LoadDepTitle on every request, because page fields are not kept between postbacks.
    /// </summary>
    protected string depName = "";//部门名称
    protected void Page_Load(object sender, EventArgs e)
    {
        // First request: fill the year and month lists, then bind the grid chosen by the radio
        // buttons.
        if (!IsPostBack)
        {
            LoadTimeDrpData();
            Loaded();
        }
        else
        {
            // Postbacks only recompute depName here; any grid rebinding is left to the event
            // handler that raised the postback.
            LoadDepTitle();
        }
    }
    #region 事件
    /// <summary>
    /// 统计
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Set back to true before each normal return below.
        btnSearch.Visible = false;
        DateTime datetimeStart;
        DateTime datetimeEnd;
        if (radByMonth.Checked)//按月统计
        {
            // Previous calendar month. For setDate 2024-03-15, start is 2024-02-15 and end is
            // 2024-03-01. The start is earlier, so end becomes 2024-02-29, and start is moved to
            // 2024-02-01 below.
            datetimeStart = setDate.AddMonths(-1);
            datetimeEnd = new DateTime(setDate.Year, setDate.Month, 1);
            // If the shifted start lay after the first of the current month, the end would stay at
            // setDate instead.
            if (datetimeStart.CompareTo(datetimeEnd) > 0)
            {
                datetimeEnd = setDate;
            }
            else
            { datetimeEnd = datetimeEnd.AddDays(-1); }
            // Both stored dates are inclusive. Every reader adds one day to the end and queries
            // with '<', so the whole last day is counted.
            ViewState["startDate"] = new DateTime(datetimeStart.Year, datetimeStart.Month, 1);
            ViewState["endDate"] = datetimeEnd;
        }
        else if (radByYear.Checked)//按上半年或是下半年
        {
            // Previous completed half-year, judged from yesterday's month. setDate 2024-07-01
            // gives yesterday 2024-06-30 (month 6) and the range 2023-07-01 to 2023-12-31. setDate
            // 2024-07-02 gives 2024-01-01 to 2024-06-30.
            datetimeStart = setDate.AddDays(-1);
            datetimeEnd = setDate;
            if (datetimeStart.Month <= 6)
            {
                ViewState["startDate"] = new DateTime(datetimeStart.Year - 1, 7, 1);
                // The first of January minus one day yields 31 December of the previous year.
                ViewState["endDate"] = new DateTime(datetimeStart.Year, 1, 1).AddDays(-1);
            }
            else
            {
                ViewState["startDate"] = new DateTime(datetimeStart.Year, 1, 1);
                ViewState["endDate"] = new DateTime(datetimeStart.Year, 7, 1).AddDays(-1);
            }
        }
        else//指定时间，才验证日期
        {
            // A blank start or end clears both boxes and returns, leaving the ViewState dates from
            // any earlier search untouched.
            if (txtStartDate.Text.Trim() == "" || txtEndDate.Text.Trim() == "")
            {
                btnSearch.Visible = true;
                txtStartDate.Text = "";
                txtEndDate.Text = "";
                return;
            }

            // Convert.ToDateTime throws FormatException on text it cannot parse; nothing checks
            // that the start comes before the end.
            ViewState["startDate"] = Convert.ToDateTime(txtStartDate.Text.Trim());
            ViewState["endDate"] = Convert.ToDateTime(txtEndDate.Text.Trim());
        }
        // Paging goes back to the first page because the new range can have fewer pages than the
        // old one.
        if (radBySelectUser.Checked)
        {
            CtrlGridUser.PageIndex = 0;
            LoadCtrlGridUserBind();
        }
        else if (radByDep.Checked)
        {
            CtrlGrid.PageIndex = 0;
            LoadCtrlGridBind();
        }
        btnSearch.Visible = true;
    }
    /// <summary>
    /// 刷选用户
    /// </summary>
    protected void lkUserContrast_Click(object sender, EventArgs e)
    {
        // Same range logic as btnSearch_Click, but the button is not toggled, and a third mode,
        // radMultiply, binds the cross-department user list.
        DateTime datetimeStart;
        DateTime datetimeEnd;
        if (radByMonth.Checked)//按月统计
        {
            datetimeStart = setDate.AddMonths(-1);
            datetimeEnd = new DateTime(setDate.Year, setDate.Month, 1);
            if (datetimeStart.CompareTo(datetimeEnd) > 0)
            {
                datetimeEnd = setDate;
            }
            else
            { datetimeEnd = datetimeEnd.AddDays(-1); }
            ViewState["startDate"] = new DateTime(datetimeStart.Year, datetimeStart.Month, 1);
            ViewState["endDate"] = datetimeEnd;
        }
        else if (radByYear.Checked)//按上半年或是下半年
        {
            datetimeStart = setDate.AddDays(-1);
            datetimeEnd = setDate;
            if (datetimeStart.Month <= 6)
            {
                ViewState["startDate"] = new DateTime(datetimeStart.Year - 1, 7, 1);
                ViewState["endDate"] = new DateTime(datetimeStart.Year, 1, 1).AddDays(-1);
            }
            else
            {
                ViewState["startDate"] = new DateTime(datetimeStart.Year, 1, 1);
                ViewState["endDate"] = new DateTime(datetimeStart.Year, 7, 1).AddDays(-1);
            }
        }
        else//指定时间，才验证日期
        {
            if (txtStartDate.Text.Trim() == "" || txtEndDate.Text.Trim() == "")
            {
                txtStartDate.Text = "";
                txtEndDate.Text = "";
                return;
            }

            ViewState["startDate"] = Convert.ToDateTime(txtStartDate.Text.Trim());
            ViewState["endDate"] = Convert.ToDateTime(txtEndDate.Text.Trim());
        }
        if (radBySelectUser.Checked)
        {
            CtrlGridUser.PageIndex = 0;
            LoadCtrlGridUserBind();
        }
        else if (radByDep.Checked)
        {
            CtrlGrid.PageIndex = 0;
            LoadCtrlGridBind();
        }
        else if (radMultiply.Checked)
        {
            // LoadCtrlGridMultiple also fills CtrlGridUser, so that grid's paging is reset.
            CtrlGridUser.PageIndex = 0;
            LoadCtrlGridMultiple();
        }
    }
    protected void lkShowUserData_Click(object sender, EventArgs e)
    {
        // Inverts every row's checkbox, so a second click restores the previous selection; rows
        // without a chkUser control are skipped.
        if (CtrlGridUser.Rows.Count > 0)
        {
            for (int i = 0; i < CtrlGridUser.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)CtrlGridUser.Rows[i].FindControl("chkUser");
                if (chk != null)
                {
                    chk.Checked = !chk.Checked;
                }

            }
        }
    }
    protected void CtrlGridUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // A row with a non-zero, non-empty delay count gets a link text made of the
            // LblIncluding text, the count, then the LblShareDelayed text.
            if (((DataRowView)e.Row.DataItem)["UserDelaytime"].ToString() != "0" && ((DataRowView)e.Row.DataItem)["UserDelaytime"].ToString() != "")
            {
                HyperLink hyDelay = (HyperLink)e.Row.FindControl("hyTotalUserDelay");
                if (hyDelay != null)
                {
                    hyDelay.Text = GetResource("LblIncluding", "包含") + ((DataRowView)e.Row.DataItem)["UserDelaytime"].ToString() + GetResource("LblShareDelayed", "个延期");
                }
            }
        }
    }
    protected void lkTotalUser_Click(object sender, EventArgs e)
    {
        // Opens the result list for the current user's own records, using the count shown in
        // hyTotal as the remark.
        string Status = GetResource("LblAll", "全部");
        string remark = hyTotal.Text;
        string employeeOid = currentUser.Oid;
        // int.Parse needs hyTotal to hold a number; a count of zero opens nothing.
        int total = int.Parse(hyTotal.Text);
        if (total == 0)
            return;
        OpenSummaryList(LETable.USER, employeeOid, Status, remark, ViewState, total);
    }
    /// <summary>
    /// 跳转到相应的统计ID列表
    /// </summary>
    protected void lkSupervisoredUser_Click(object sender, EventArgs e)
    {
        string Status = GetResource("LblAll", "全部");
        string remark = HylblSupervisored.Text;
        string employeeOid = currentUser.Oid;
        int sum = 0;
        // TryParse leaves sum at 0 on non-numeric text, which is handled like an empty count and
        // returns.
        int.TryParse(HylblSupervisored.Text, out sum);
        if (sum == 0)
            return;
        OpenSummaryList(LETable.USER, employeeOid, Status, remark, ViewState, sum);
    }
    protected void lkShowDepData_Click(object sender, EventArgs e)
    {
        if (CtrlGrid.Rows.Count > 0)
        {
            for (int i = 0; i < CtrlGrid.Rows.Count; i++)
            {
                CheckBox chk = (CheckBox)CtrlGrid.Rows[i].FindControl("chkDep");
                if (chk != null)
                {
                    chk.Checked = !chk.Checked;
                }

            }
        }
    }
    protected void lkTotal_Click(object sender, EventArgs e)
    {
        // Same as lkTotalUser_Click but scoped as a department, with the current user's Oid passed
        // as the entity id.
        string Status = GetResource("LblAll", "全部");
        string remark = hyTotal.Text;
        string employeeOid = currentUser.Oid;
        int total = int.Parse(hyTotal.Text);
        if (total == 0)
            return;
        OpenSummaryList(LETable.DEPARTMENT, employeeOid, Status, remark, ViewState, total);
    }
    /// <summary>
    /// 跳转到相应的统计ID列表
    /// </summary>
    protected void lkSupervisored_Click(object sender, EventArgs e)
    {
        string Status = GetResource("LblAll", "全部");
        string remark = HylblSupervisored.Text;
        string employeeOid = currentUser.Oid;
        int sum = 0;
        int.TryParse(HylblSupervisored.Text, out sum);
        if (sum == 0)
            return;
        OpenSummaryList(LETable.DEPARTMENT, employeeOid, Status, remark, ViewState, sum);

    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
                // Department-row counterpart of CtrlGridUser_RowDataBound, reading the Delaytime
                // column and writing to the hyTotalDelay link.
                if (((DataRowView)e.Row.DataItem)["Delaytime"].ToString() != "0" && ((DataRowView)e.Row.DataItem)["Delaytime"].ToString() != "")
                {
                    HyperLink hyDelay = (HyperLink)e.Row.FindControl("hyTotalDelay");
                    if (hyDelay != null)
                    {
                        hyDelay.Text = GetResource("LblIncluding", "包含") + ((DataRowView)e.Row.DataItem)["Delaytime"].ToString() + GetResource("LblShareDelayed", "个延期");
                    }
                }
        }
    }

    #endregion


    #region 自定义方法

    private void LoadTimeDrpData()
    {
        // The year list holds the current year and the one before, e.g. 2024 then 2023; the item
        // values are the bare year numbers.
        int yearMonth = DateTime.Now.Year;
        if (drpYear.Items.Count == 0)
        {
            for (int i = 0; i < 2; i++)
            {
                drpYear.Items.Add(new ListItem((yearMonth) + GetResource("LblYear", "年"), (yearMonth) + ""));
                yearMonth--;
            }
        }
        if (drpmonth.Items.Count == 0)
        {
            for (int i = 1; i < 13; i++)
            {
                // Month values join the current year and the month number, e.g. '2024-3', whatever
                // year is selected.
                drpmonth.Items.Add(new ListItem(i + GetResource("LblMonth", "月"), DateTime.Now.Year + "-" + i));
            }
        }
        // The current month is selected again on every call, even when the lists were already
        // filled.
        drpmonth.SelectedIndex = DateTime.Now.Month-1;
    }

    /// <summary>
    /// 加载页面
    /// </summary>
    private void Loaded()
    {
        if (!Page.IsPostBack)
        {
            // Both grids show 20 rows per page; the radio buttons decide which grid is visible and
            // bound.
            CtrlGrid.PageSize = 20;
            CtrlGridUser.PageSize = 20;
            LoadDepTitle();

            if (radBySelectUser.Checked)
            {
                CtrlGridUser.Visible = true;
                CtrlGrid.Visible = false;
                LoadCtrlGridUserBind();
            }
            else if (radByDep.Checked)
            {
                CtrlGridUser.Visible = false;
                CtrlGrid.Visible = true;
                LoadCtrlGridBind();
            }
        }
        else  // eventtarget为null为wintows窗口post过来的。
        {
            // A postback whose event argument is 'Reload' comes from a child window and rebinds
            // the department grid.
            if (Request["__EVENTARGUMENT"] != null && Request["__EVENTARGUMENT"] == "Reload")//小窗口post过来
            {
                LoadCtrlGridBind();
            }
        }
    }


    #region 统计汇总
    /// <summary>
    /// 节点
    /// </summary>
    private bool AddEntityCondition(string IdList, LETable typeEnum, ref LinkTable dim)
    {
        // Appends entity conditions for a '$'-separated id list. For users it adds ENTITYNAME, the
        // full list as ENTITYID and the part before the first '$' as USERID; for departments it
        // adds only the part before '$'. An empty or null list adds nothing and returns false.
        // Otherwise it returns whether dim holds any condition, which includes conditions the
        // caller added earlier.
        bool added = false;
        if (!String.IsNullOrEmpty(IdList))
        {
            switch (typeEnum)
            {
                case LETable.USER:
                    dim.Add(new ChildCollection("ENTITYNAME", LETable.USER.ToString(), true));
                    dim.Add(new ChildCollection("ENTITYID", IdList, true));
                    dim.Add(new ChildCollection("USERID", IdList.Split('$')[0].ToString(), false));
                    break;
                case LETable.DEPARTMENT:
                    dim.Add(new ChildCollection("ENTITYNAME", LETable.DEPARTMENT.ToString(), true));
                    dim.Add(new ChildCollection("ENTITYID", IdList.Split('$')[0], false));
                    break;
                default:
                    ;
                    break;
            }
            added = dim.Count > 0;
        }
        return added;
    }
    /// <summary>
    /// 以指定人员或组织为基础进行条件统计
    /// </summary>
    private void OpenSummaryList(LETable typeEnum, string employeeOid, string Status, string remark, StateBag ViewState, int total)
    {
        // Each condition holds a name, a value, a flag and an optional operator. Their order in
        // dim is the order of the query-string parameters built below.
        LinkTable dim = new LinkTable();
        dim.Add(new ChildCollection("STATUSNAME", Status, true));
        // The remark shown on the result page is the count followed by the EvalUnit203 unit text.
        remark += GetResource("EvalUnit203", "份安排");
        dim.Add(new ChildCollection("REMARK", remark, true));
        DateTime datetimeStart = Convert.ToDateTime(ViewState["startDate"]);
        DateTime datetimeEnd = Convert.ToDateTime(ViewState["endDate"]);
        DateTime datetime;

        // The date window is half-open: endDate 2024-02-29 becomes CREATEDATE < 2024-03-01, so
        // records created on the last day still count. ToString("d") uses the current culture's
        // short date format.
        dim.Add(new ChildCollection("CREATEDATE1", datetimeStart.ToString("d"), true, ">="));
        datetime = datetimeEnd.AddDays(1);
        dim.Add(new ChildCollection("CREATEDATE", datetime.ToString("d"), true, "<"));

        string URLParam = "";
        // The empty id list makes AddEntityCondition add nothing and return false, so the entity
        // condition comes from employeeOid in the switch below.
        if (!AddEntityCondition("", typeEnum, ref dim))
        {
            switch (typeEnum)
            {
                case LETable.USER:
                    // Without an employee id a message is posted, but the list window below still
                    // opens with only the status, remark and date conditions.
                    if (employeeOid == "")
                    {
                        HasPostMessage(GetResource("PostMessage10", "您还没有选择人员，请先选择人员再查看"));
                    }
                    else
                    {
                        dim.Add(new ChildCollection("ENTITYNAME", LETable.USER.ToString(), true));
                        dim.Add(new ChildCollection("ENTITYID", employeeOid, true));
                        dim.Add(new ChildCollection("USERID", employeeOid, false));
                    }
                    break;
                case LETable.DEPARTMENT:
                    if (employeeOid == "")
                    {
                        HasPostMessage(GetResource("PostMessage10", "您还没有选择人员，请先选择人员再查看"));
                    }
                    else
                    {
                        dim.Add(new ChildCollection("ENTITYNAME", LETable.DEPARTMENT.ToString(), true));
                        dim.Add(new ChildCollection("ENTITYID", employeeOid, false));
                    }
                    break;
                default:
                    ;
                    break;
            }
        }
        // Fixed parameters for the result page. The first condition is appended right after the
        // trailing comma of valueIsdOid, and later conditions are joined with '&'.
        URLParam = "Text=" + UrlEncode(remark) + "&TYPE=AssignedTaskSummary&ITEM=SummaryItem&SELECTTYPE=No&STATUSNAME=" + HttpUtility.UrlEncode(Status, Encoding.UTF8) + "&valueIsdOid=true,\"Status\",";

        for (int i = 0; i < dim.Count; i++)
        {
            if (i > 0)
            {
                URLParam += "&";
            }
            // Each condition is written value first: a condition ENTITYID with value abc becomes
            // abc=true,"ENTITYID". Only the value is URL-encoded.
            string strParam = HttpUtility.UrlEncode(dim[i].PropertyValue);
            URLParam += strParam + "=true,\"" + dim[i].PropertyName + "\"";
        }
        // Makes the link carry Pager_TotalCount_JS=1000, cutting off an existing
        // '&Pager_TotalCount_JS=' part and everything after it before appending.
        if (hyTotal.NavigateUrl.Contains("Pager_TotalCount_JS="))
            hyTotal.NavigateUrl = hyTotal.NavigateUrl.Contains("&Pager_TotalCount_JS=") ? hyTotal.NavigateUrl.Substring(0, hyTotal.NavigateUrl.IndexOf("&Pager_TotalCount_JS=")) + "&Pager_TotalCount_JS=1000" : hyTotal.NavigateUrl + "&Pager_TotalCount_JS=1000";
        else
        {
            hyTotal.NavigateUrl = hyTotal.NavigateUrl +"&Pager_TotalCount_JS=1000";
        }
        // The result-page URL is stored on hyTotal and then opened in a window; the entity type is
        // used for both InitTypeEnum and selectTable.
        hyTotal.NavigateUrl = "Search/ResultDetail.aspx?MasterTableRelationProperty=ENTITYNAME,ENTITYID&MasterTable=LERelation&InitTypeEnum=" +
            typeEnum.ToString() + "&selectTable=" + typeEnum.ToString() + "&" +
            URLParam + "&referenceId=Status&SearchReferenceId=Status&PageTitle=" + UrlEncode(remark) + "&UrlEncodPageTitle=" + UrlEncode(remark);

        //打开一个分页的列表
        OpenEditWin(hyTotal.NavigateUrl);
    }



    #endregion


    #region 人员对比


    /// <summary>
    /// 加载gridview
    /// </summary>
    private void LoadCtrlGridUserBind()
    {
        string strWhereBefore = "";
        string strWhereTotalSum = "";
        // Turns the inclusive ViewState range into a half-open RECEIVEDATE filter: endDate
        // 2024-02-29 gives RECEIVEDATE < 2024-03-01.
        DateTime datetimeStart = Convert.ToDateTime(ViewState["startDate"]);
        DateTime datetimeEnd = Convert.ToDateTime(ViewState["endDate"]).AddDays(1);

        strWhereBefore += " AND RECEIVEDATE >= " + Sqlstr(datetimeStart.ToString("d"));
        strWhereBefore += " AND RECEIVEDATE < " + Sqlstr(datetimeEnd.ToString("d"));
        strWhereTotalSum += strWhereBefore;
        // The department id is the part of DepOid before '$' when '$' appears after the first
        // character, so 'D01$X' gives 'D01'. The comma list returned is then quoted item by item,
        // so 'a,b' becomes 'a','b'.
        string selectedDeps = BCommon.getSubEmployee((currentUser.DepOid.IndexOf('$') > 0) ? currentUser.DepOid.Split('$')[0] : currentUser.DepOid, false);
        selectedDeps = "'" + selectedDeps.Replace(",", "','") + "'";
        // Users belonging to those departments, trimmed with the same Replace(1, RightToLeft) call
        // used in LoadCtrlGridMultiple.
        data = DropListItem.LoadTableByRelation(selectedDeps, LETable.USER,
            LETable.DEPARTMENT, DropListItem.RelativeType.Belong, null).Replace(1, DataDirection.RightToLeft);
        // Narrows the date filter to user relations whose PROPERTYVALUE is in the user list. When
        // that list is empty, the filter uses the user's own department id prefixed with '$',
        // followed by what LoadTableByRelation returns for that department.
        strWhereTotalSum += " AND (LERelation.ENTITYNAME = " + Sqlstr(LETable.USER.ToString()) + ")";
        strWhereTotalSum += " AND LERelation.ENTITYID IN ( select LERelation.ENTITYID";
        strWhereTotalSum += " from LERelation left join LESysUser on LESysUser.OID=LERelation.ENTITYID )";
        if (!String.IsNullOrEmpty(data))
        {
            strWhereTotalSum += " AND LERelation.PROPERTYVALUE IN (" + data + ")";
        }
        else
        {
            strWhereTotalSum += " AND LERelation.PROPERTYVALUE IN (" + Sqlstr("$" + ((currentUser.DepOid.IndexOf('$') > 0) ? currentUser.DepOid.Split('$')[0] : currentUser.DepOid));
            strWhereTotalSum += DropListItem.LoadTableByRelation((currentUser.DepOid.IndexOf('$') > 0) ? currentUser.DepOid.Split('$')[0] : currentUser.DepOid, LETable.DEPARTMENT, null) + ")";
        }
        // Parameters are name/value pairs: ParamSepWord separates a name from its value, and
        // ParamSepTop separates the pairs.
        string param = "strWhereBefore" + Constant.ParamSepWord + strWhereBefore + Constant.ParamSepTop +
                   "strWhereTotalSum" + Constant.ParamSepWord + strWhereTotalSum + Constant.ParamSepTop +
                   "strDepOid" + Constant.ParamSepWord + ((currentUser.DepOid.IndexOf('$') > 0) ? currentUser.DepOid.Split('$')[0] : currentUser.DepOid) + Constant.ParamSepTop +
                   "dbName" + Constant.ParamSepWord + LETable.SPTASKLIST.ToString();
        // The counter returns rows separated by '|' with fields separated by ',', in the column
        // order of UserRows.
        string[] call = CallCtrlMethod("CounterControl", "StatisticsCountsUser", param).Split('|');
        DataTable arr = UserRows();
        int totalsum = 0;
        for (int i = 0, j = call.Length; i < j; i++)
        {
            ArrayList arr1 = new ArrayList();
            string[] a = call[i].Split(',');
            for (int k = 0, l = a.Length; k < l; k++)
            {
                arr1.Add(a[k]);
            }
            arr.Rows.Add(arr1.ToArray());
            // Each row needs at least six fields. Field 5 (Total) is summed, so rows with totals 3
            // and 4 make hyTotal show 7.
            totalsum += int.Parse(a[5]);
        }

        hyTotal.Text = totalsum + "";

        // A separate call returns the delayed count for the same filter; an empty answer leaves
        // hyTotalDelay as it was.
        string param2 = "strWhereTotalSum" + Constant.ParamSepWord + strWhereTotalSum + Constant.ParamSepWord;
        string call2 = CallCtrlMethod("CounterControl", "StatisticsCountsDelayUser", param2);
        if (call2 != "")
        {
            hyTotalDelay.Text = GetResource("LblIncluding", "包含") + call2 + GetResource("LblShareDelayed", "个延期");
        }

        CtrlGridUser.DataSource = arr;
        CtrlGridUser.DataBind();
        CtrlGridUser.Visible = true;
        CtrlGrid.Visible = false;
    }

    /// <summary>
    /// The counter's rows of users: EmployeeOid, UserName, UserId, DepName, ByHanstenSum, Total, UserDelaytime, DepOid
    /// </summary>
    private static DataTable UserRows()
    {
        // The columns are given no type, so they hold strings. Rows are added by position, so the
        // names must stay in the counter's field order.
        DataTable dt = new DataTable();
        foreach (string column in "EmployeeOid,UserName,UserId,DepName,ByHanstenSum,Total,UserDelaytime,DepOid".Split(','))
        {
            dt.Columns.Add(column);
        }
        return dt;
    }

    #endregion

    #region 对比机构
    private void LoadCtrlGridBind()
    {
        // Department counterpart of the user binding: the same half-open date window as LinkTable
        // conditions, plus the current user's department (the part before '$') as the entity.
        LinkTable dim = new LinkTable();
        DateTime datetimeStart = Convert.ToDateTime(ViewState["startDate"]);
        DateTime datetimeEnd = Convert.ToDateTime(ViewState["endDate"]).AddDays(1);
        dim.Add(new ChildCollection("CREATEDATE1", datetimeStart.ToString("d"), true, ">="));
        dim.Add(new ChildCollection("CREATEDATE", datetimeEnd.ToString("d"), true, "<"));

        string date = string.Empty;
        // AddEntityCondition with an empty list returns false, so the department condition below
        // is always added.
        if (!AddEntityCondition("", LETable.DEPARTMENT, ref dim))
        {
            dim.Add(new ChildCollection("ENTITYNAME", LETable.DEPARTMENT.ToString(), true));
            dim.Add(new ChildCollection("ENTITYID", ((currentUser.DepOid.IndexOf('$') > 0) ? currentUser.DepOid.Split('$')[0] : currentUser.DepOid), false));
        }
        // LoadTableInfo turns the conditions into a string. After the same Replace(1, RightToLeft)
        // trimming, StatisticsCounts uses that string to fill CtrlGrid.
        date = DropListItem.LoadTableInfo(dim, LETable.DEPARTMENT);
        DataDirection.StatisticsCounts(CtrlGrid, date.Replace(1, DataDirection.RightToLeft));
        CtrlGridUser.Visible = false;
        CtrlGrid.Visible = true;
        
    }

    #endregion


    #region 加载机构名称
    /// <summary>
    /// 加载机构名称
    /// </summary>
    private void LoadDepTitle()
    {
        //加载机构名称
        depName = ((currentUser.DepOid.IndexOf('$') > 0) ? currentUser.DepOid.Split('$')[0] : currentUser.DepOid);
        // depName first holds the department id, then the Title looked up by that OID.
        LinkTable dimOrigin = new LinkTable();
        dimOrigin.Add(new ChildCollection("OID", depName, false));
        data = DropListItem.LoadTableInfo(dimOrigin, LETable.BODEPARTMENT, "Title", false);
        if (!string.IsNullOrEmpty(data))
        {
            // The title is cleaned by removing '$' and '"' and turning '=' into ':'; with no
            // match, the user's Department property is used.
            depName = data.Replace("$", "").Replace("\"", "").Replace("=", ":");
        }
        else
        {
            depName = currentUser.Department;
        }
    }

    #endregion

    #region 跨子机构统计
    /// <summary>
    /// 跨子机构人员对比
    /// </summary>
    private void LoadCtrlGridMultiple()
    {
        LinkTable dim = new LinkTable();
        DateTime datetimeEnd = Convert.ToDateTime(ViewState["endDate"]).AddDays(1);
        // dim covers the year to date up to the search end, independent of startDate. endDate
        // 2024-02-29 gives CREATEDATE1 >= 2024-1-1 and CREATEDATE < 2024-03-01.
        dim.Add(new ChildCollection("CREATEDATE1", datetimeEnd.AddDays(-1).Year + "-1-1", true, ">="));
        dim.Add(new ChildCollection("CREATEDATE", datetimeEnd.ToString("d"), true, "<"));
        CtrlGridUser.PageIndex = 0;
        string strWhereBefore = "";
        string strWhereTotalSum = "";
        DateTime datetimeStart = Convert.ToDateTime(ViewState["startDate"]);
        datetimeEnd = Convert.ToDateTime(ViewState["endDate"]).AddDays(1);

        // The counter's RECEIVEDATE filter uses the normal startDate to endDate window instead.
        strWhereBefore += " AND RECEIVEDATE >= " + Sqlstr(datetimeStart.ToString("d"));
        strWhereBefore += " AND RECEIVEDATE < " + Sqlstr(datetimeEnd.ToString("d"));
        strWhereTotalSum += strWhereBefore;
        // Limits the count to user relations whose entity appears in a DEPARTMENT relation.
        strWhereTotalSum += " AND (LERelation.ENTITYNAME = " + Sqlstr(LETable.USER.ToString()) + ")";
        strWhereTotalSum += " AND LERelation.ENTITYID IN ( select LERelation.ENTITYID";
        strWhereTotalSum += " from LERelation left join LESysUser on LESysUser.OID=LERelation.ENTITYID WHERE LERelation.RELATIONNAME = " + Sqlstr(LETable.DEPARTMENT.ToString()) + ")";
        string strWhere = " AND DEPARTMENTOID IN ( select LERelation.ENTITYID";
        strWhere += ",(SELECT USERID FROM LESysUser WHERE LESysUser.OID=LERelation.ENTITYID) USERID";
        strWhere += " from LERelation left join LESysUser on LESysUser.OID=LERelation.ENTITYID WHERE LERelation.RELATIONNAME = " + Sqlstr(LETable.USER.ToString()) + ")";
        
        data = DropListItem.LoadTableInfo(dim, LETable.USER);//查詢時間范圍必須合理,否則會跑小數
        if (!string.IsNullOrEmpty(data))
        {
            // Drops the list's leading comma so it can be used in a SQL IN clause.
            data = data.Replace(1, DataDirection.RightToLeft);
            // The user list narrows the counter filter by ENTITYOID.
            strWhereTotalSum += " AND LERelation.ENTITYOID IN (" + data + ")";
            strWhere += " AND USERID IN (" + data + ")";
        }
        else
        {
            // With no users in the window, data is loaded again from the current user's MCSUSER
            // relations.
            LinkTable dimDepID = new LinkTable();
            dimDepID.Add(new ChildCollection("ENTITYNAME", LETable.MCSUSER.ToString(), true));
            dimDepID.Add(new ChildCollection("ENTITYID", currentUser.Oid, false));
            data = DropListItem.LoadTableInfo(dimDepID, LETable.MCSUSER);
        }
        string param = "strWhereBefore" + Constant.ParamSepWord + strWhereBefore + Constant.ParamSepTop +
                   "strWhereTotalSum" + Constant.ParamSepWord + strWhereTotalSum + Constant.ParamSepTop +
                   "dbName" + Constant.ParamSepWord + LETable.SPTASKLIST.ToString();
        // StatisticsCountsUserMin is given no department id; its rows are filtered by department
        // further down.
        string[] call = CallCtrlMethod("CounterControl", "StatisticsCountsUserMin", param).Split('|');
        DataTable arr = UserRows();
        LinkTable dimDepID2 = new LinkTable();
        LinkTable dimDepID3 = new LinkTable();
        // Selects the current user's relations to departments; GetListValue1 hands their ENTITYOID
        // values to the callback.
        dimDepID3.Add(new ChildCollection("RELATIONNAME", LETable.USER.ToString(), true));
        dimDepID3.Add(new ChildCollection("ENTITYNAME", LETable.DEPARTMENT.ToString(), true));
        dimDepID3.Add(new ChildCollection("RELATIONOID", currentUser.Oid, true));
    // The grid and the totals are set only inside this callback, so they change only when
    // GetListValue1 invokes it.
    DataCalculate.GetListValue1(dimDepID3, LETable.LERELATION, "ENTITYOID", delegate(string userdepartmentvalue)
    {
                // Finds the department linked both to the callback's value and to the user's
                // DepOid, read from RELATIONOID.
                dimDepID2.Add(new ChildCollection("RELATIONNAME", LETable.DEPARTMENT.ToString(), true));
                dimDepID2.Add(new ChildCollection("RELATIONOID", userdepartmentvalue, true));
                dimDepID2.Add(new ChildCollection("ENTITYNAME", LETable.BODEPARTMENT.ToString(), true));
                dimDepID2.Add(new ChildCollection("ENTITYOID", currentUser.DepOid, true));
                string departmentvalue1 = DataCalculate.GetListValue(dimDepID2, LETable.LERELATION, "RELATIONOID");
                hyTotal.Text = "0";

                for (int i = 0, j = call.Length; i < j; i++)
                {
                    ArrayList arr1 = new ArrayList();
                    string[] a = call[i].Split(',');
                    // Keeps the counter rows whose DepOid field (index 7) equals that department;
                    // each row needs eight fields.
                    if (departmentvalue1 == a[7])
                    {
                        for (int k = 0, l = a.Length; k < l; k++)
                        {
                            arr1.Add(a[k]);
                        }
                        arr.Rows.Add(arr1.ToArray());
                    }
                   
                }
                // Here hyTotal shows the number of kept user rows, not the sum of their Total
                // fields as in LoadCtrlGridUserBind; three kept rows show '3'. The delay text is
                // cleared.
                hyTotal.Text = arr.Rows.Count+"";
                hyTotalDelay.Text = "";
                CtrlGridUser.DataSource = arr;
                CtrlGridUser.DataBind();
                CtrlGridUser.Visible = true;
                CtrlGrid.Visible = false;

            });

    }
    #endregion
    #endregion
}
