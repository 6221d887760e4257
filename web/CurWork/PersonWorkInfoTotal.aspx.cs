/*
 * For the user named by the userOid query parameter, the page shows how many business items fall
 * in a chosen period and lists those items in a paged grid. On first load it fills the year and
 * month lists, restores a period passed in the query string, computes the counts, then binds page
 * one. WorkClassCountInfo and GetPageGridDataSetInfo each derive the period from the same radio
 * buttons and inputs, so they must stay in step. Paging state lives in the ViewState keys
 * nCurPage, nPageCount and totalCount. PageGridBind writes them and ShowPageStatus reads them, so
 * binding must come before the status display.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.WorkStatistic;
using norviNia.Utility;
using norviNia.Web.DataEntity.WorkStatistic;
using norviNia.Web.DataEntity;
using norviNia.Web.Common;
using norviNia.Web.Business;


public partial class CurWork_PersonWorkInfoTotal : BasePage
{
    /// <summary>
    /// Parsed again from the query string on every request, including postbacks.
    /// </summary>
    protected long userOid;
    /// <summary>
    /// Only the value 50 changes the grid query, to overdue items; every other value lists all
    /// items.
    /// </summary>
    protected int workClass;
    /// <summary>
    /// Set by GetPageGridDataSetInfo each time the grid is bound.
    /// </summary>
    protected DateTime StartDate;
    protected DateTime EndDate;
    private NewBizStatisticBll _newbll;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response immediately and marking it no-cache makes the browser fetch fresh
        // counts instead of showing a cached copy.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (IsPostBack)
        {
            // Trimmed before any handler runs, because txtName becomes the Title filter of the
            // grid query.
            txtName.Text = txtName.Text.Trim();
        }

        // long.Parse throws if the returned value is not numeric.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        // A ViewState value takes priority over the query string, so once btnSearch stores 0 the
        // BizCharactercur parameter is ignored on later postbacks. An empty parameter gives 0.
        workClass = ViewState["workClass"] != null ? (int)ViewState["workClass"] : (GetParaValue("BizCharactercur") == "" ? 0 : int.Parse(GetParaValue("BizCharactercur")));

        if (!IsPostBack)
        {
            _newbll = new NewBizStatisticBll(0L);
            BindDropYear();
            BindDropMonth();
            // Must follow the two Bind calls so the year and month items exist to select. It must
            // also precede WorkClassCountInfo so the counts use the restored period.
            LoadDateRad();
            WorkClassCountInfo();
            lblUserName.Text = "您在指定时间内 " + GetBizCharacter(workClass) + " 的业务列表";

            ViewState["nCurPage"] = 1;
            // The handler ignores its arguments, so null is passed for both.
            btnQuery_Click(null, null);
        }
    }

    //业务个数统计
    private void WorkClassCountInfo()
    {
        string strStartdate = "";
        string strEndDate = "";
        string timeType = "";
        int FromSuperior = 0;
        int FromSuperiorDelay = 0;
        int ToSuperior = 0;
        int ToSuperiorDelay = 0;
        int BetweenDepts = 0;
        int BetweenDeptsDelay = 0;
        int WithinDept = 0;
        int WithinDeptDelay = 0;
        int ByHanstenSum = 0;//批示过的
        int Total = 0;
        int DelayTotal = 0;


        norviNia.Web.DataEntity.WorkStatistic.ParameterInfo paraminfo = new
            ParameterInfo();
        paraminfo.UserOid = this.userOid;

        // Example for month M of year Y: the range runs from day 1 at 00:00:00 to the last day of
        // M at 23:59:59, because one second is subtracted from the first day of the next month.
        if (radByMonth.Checked == true)
        {
            timeType = "ByMonth";
            paraminfo.StartDate = DateTime.Parse(drpYear.SelectedValue + "/" + drpmonth.SelectedValue + "/1");
            paraminfo.EndDate = DateTime.Parse(drpYear.SelectedValue + "/" + drpmonth.SelectedValue + "/1").AddMonths(1).AddSeconds(-1);
        }
        else if (radByYear.Checked == true)
        {
            timeType = "ByYear";
            paraminfo.StartDate = DateTime.Parse(drpYear.SelectedValue + "/1/1");
            // The start of year Y+1 minus one second gives the last second of year Y.
            paraminfo.EndDate = DateTime.Parse(Convert.ToString(int.Parse(drpYear.SelectedValue) + 1) + "/1/1").AddSeconds(-1);
        }
        else
        {
            timeType = "Custom";
            paraminfo.StartDate = DateTime.Parse(txtStartDate.Text);
            // The custom end date is made inclusive: adding one day and subtracting one second
            // reaches 23:59:59 of that day.
            paraminfo.EndDate = DateTime.Parse(txtEndDate.Text).AddDays(1).AddSeconds(-1);
        }
        {
            DateTime startDate = paraminfo.StartDate;
            // Both dates go into the links as yyyy-MM-dd. The end is the inclusive last day, so
            // LoadDateRad can put it straight back into txtEndDate.
            strStartdate = startDate.ToString("yyyy-MM-dd");
            strEndDate = paraminfo.EndDate.ToString("yyyy-MM-dd");
            var bll = new NewBizStatisticBll();
            DataTable dt = bll.GetPersonalWorkSum(paraminfo);

            // With no rows, every count stays 0 and the links below are cleared.
            if (dt != null && dt.Rows.Count > 0)
            {
                FromSuperior = int.Parse(dt.Rows[0]["FromSuperior"].ToString());
                FromSuperiorDelay = int.Parse(dt.Rows[0]["FromSuperiorDelay"].ToString());
                ToSuperior = int.Parse(dt.Rows[0]["ToSuperior"].ToString());
                ToSuperiorDelay = int.Parse(dt.Rows[0]["ToSuperiorDelay"].ToString());
                BetweenDepts = int.Parse(dt.Rows[0]["BetweenDepts"].ToString());
                BetweenDeptsDelay = int.Parse(dt.Rows[0]["BetweenDeptsDelay"].ToString());
                WithinDept = int.Parse(dt.Rows[0]["WithinDept"].ToString());
                WithinDeptDelay = int.Parse(dt.Rows[0]["WithinDeptDelay"].ToString());
                ByHanstenSum = int.Parse(dt.Rows[0]["ByHanstenSum"].ToString());

                // Only the four categories are summed, and ByHanstenSum is excluded. For example,
                // 3+2+1+4 gives a Total of 10.
                Total = FromSuperior + ToSuperior + BetweenDepts + WithinDept;
                DelayTotal = FromSuperiorDelay + ToSuperiorDelay + BetweenDeptsDelay + WithinDeptDelay;
            }

            // The counts are stored as strings. The ByHanstenSum count is stored under the key
            // Supervisored, not under its column name.
            SetViewState("FromSuperior", FromSuperior.ToString());
            SetViewState("FromSuperiorDelay", FromSuperiorDelay.ToString());
            SetViewState("ToSuperior", ToSuperior.ToString());
            SetViewState("ToSuperiorDelay", ToSuperiorDelay.ToString());
            SetViewState("BetweenDepts", BetweenDepts.ToString());
            SetViewState("BetweenDeptsDelay", BetweenDeptsDelay.ToString());
            SetViewState("WithinDept", WithinDept.ToString());
            SetViewState("WithinDeptDelay", WithinDeptDelay.ToString());
            SetViewState("Supervisored", ByHanstenSum.ToString());//批示过的
            SetViewState("Total", Total.ToString());//总共包括已完成和未完成
            SetViewState("BizDelayTotal", DelayTotal.ToString());//按时间统计的小计
            hyTotal.Text = string.Format("{0}", Total.ToString());
            // A link is set only for a nonzero total. BizCharactercur=0 lists all items, and 50 in
            // the overdue link below triggers the overdue filter in GetPageGridDataSetInfo.
            if (Total.ToString() != "0")
            {
                hyTotal.NavigateUrl = string.Format("PersonWorkInfoTotal.aspx?BizCharactercur=0&startDate={0}&endDate={1}&DateType={2}",
                strStartdate, strEndDate, timeType);
            }
            else
            {
                hyTotal.NavigateUrl = "";
            }
            if (DelayTotal.ToString() != "0")//超时业务
            {
                hyTotalDelay.Text = string.Format("({0})", DelayTotal.ToString());
                hyTotalDelay.NavigateUrl = string.Format("PersonWorkInfoTotal.aspx?BizCharactercur=50&startDate={0}&endDate={1}&DateType={2}",
                    strStartdate, strEndDate, timeType);
            }
            else
            {
                // When there are no overdue items only the text is cleared; the NavigateUrl keeps
                // whatever value it had.
                hyTotalDelay.Text = "";
            }
        }
    }

    /// <summary>
    /// 绑定年间下拉框
    /// </summary>
    private void BindDropYear()
    {
        NewAssistant.bindDateTimeYearCHSByMinProcTime(drpYear, false);
        // Defaults to the current year unless LoadDateRad later overrides it.
        drpYear.SelectedValue = DateTime.Now.Year.ToString();
    }

    /// <summary>
    /// 绑定月
    /// </summary>
    private void BindDropMonth()
    {
        // Values are 1 to 12 with no leading zero, so DateTime.Now.Month.ToString() matches an
        // item and the period strings read as year/month/1.
        for (int i = 1; i <= 12; i++)
        {
            drpmonth.Items.Add(new ListItem(i.ToString() + "月", i.ToString()));
        }
        drpmonth.SelectedValue = DateTime.Now.Month.ToString();
    }

    /// <summary>
    /// 查询按钮 单击事件
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as the sender because btnPageButton_Click chooses its action from
        // the sender's ID.
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// Shared handler for the navigation image buttons and the go-to button. It works out the new
    /// page, saves it, rebinds and refreshes the pager.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        // Both values default to 1 when absent, as before the first bind.
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        HtmlInputText myGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        string ButtonID = ((ImageButton)sender).ID;
        switch (ButtonID)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                nCurPage += 1;
                // Next is clamped to the last page. For example, with 5 pages, page 5 stays 5.
                if (nCurPage > nPageCount) nCurPage = nPageCount;
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                    nCurPage -= 1;
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            // Any other button reads the go-to box. A non-numeric value, a value above nPageCount
            // or a value below 1 clears the box and returns without rebinding. For example, with 5
            // pages, entering 7 clears the box.
            default:
                try
                {
                    int v_GoToPage = Convert.ToInt32(myGoToPage.Value);
                    if (v_GoToPage > nPageCount)
                    {
                        myGoToPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    myGoToPage.Value = "";
                    return;
                }
                if (Convert.ToInt32(myGoToPage.Value) < 1)
                {
                    myGoToPage.Value = "";
                    return;
                }
                else
                {
                    if (Convert.ToInt32(myGoToPage.Value) > 0 && Convert.ToInt32(myGoToPage.Value) <= nPageCount)
                    {
                        nCurPage = Convert.ToInt32(myGoToPage.Value);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }
        // The page must be saved before PageGridBind, which reads nCurPage from ViewState.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }

    protected void PageGridBind()
    {
        GridView CtrlGrid = (GridView)FindControl("CtrlGrid");
        // Without the grid, nothing is bound and the ViewState paging values are left unchanged.
        if (CtrlGrid == null)
        {
            return;
        }

        DataTable tempDataTable = new DataTable();
        int nTotalCount = 0;
        // -1 is only a placeholder; GetPageGridDataSetInfo overwrites it.
        int nPageCount = -1;
        int nPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(ref tempDataTable, ref nPageCount, nPageIndex, ref nTotalCount);
        // Stored for ShowPageStatus and for range checks on the next page click.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = nTotalCount;

        CtrlGrid.DataSource = tempDataTable;
        CtrlGrid.DataBind();
    }

    /// <summary>
    /// 显示当前页划信息，和开第页按钮的隐藏不隐藏
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblInfo = (Label)FindControl("lblPageNavigate");

        int nCurPage = 1;
        int nPageCount = 1;
        int totalCount = 0;

        // Relies on PageGridBind having written all three keys. For example, page 2 of 5 with 47
        // records shows "第2页 / 共5页 47条记录".
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        string strPageInfo = "第" + nCurPage.ToString() + "页" + " / " + "共" + nPageCount +
            "页 " + totalCount + "条记录";
        // Passes the current page and page count to the base class with the five pager buttons.
        base.SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        lblInfo.Text = strPageInfo;
    }

    /// <summary>
    /// 取得绑定作名点录信息，并分页
    /// </summary>
    /// <param name="aDataTable"></param>
    /// <param name="aPageCount"></param>
    /// <param name="aPageIndex"></param>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        // Repeats the period logic of WorkClassCountInfo, so the grid rows match the counts shown.
        if (radByMonth.Checked == true)
        {
            StartDate = DateTime.Parse(drpYear.SelectedValue + "/" + drpmonth.SelectedValue + "/1");
            EndDate = DateTime.Parse(drpYear.SelectedValue + "/" + drpmonth.SelectedValue + "/1").AddMonths(1).AddSeconds(-1);
        }
        else if (radByYear.Checked == true)
        {
            StartDate = DateTime.Parse(drpYear.SelectedValue + "/1/1");
            EndDate = DateTime.Parse(Convert.ToString(int.Parse(drpYear.SelectedValue) + 1) + "/1/1").AddSeconds(-1);
        }
        else
        {
            StartDate = DateTime.Parse(txtStartDate.Text);
            EndDate = DateTime.Parse(txtEndDate.Text).AddDays(1).AddSeconds(-1);
        }


        GridView CtrlGrid = (GridView)FindControl("CtrlGrid");
        norviNia.Web.Business.WorkStatistic.NewBizStatisticBll
        bll = new norviNia.Web.Business.WorkStatistic.NewBizStatisticBll();
        norviNia.Web.DataEntity.WorkStatistic.ParameterInfo paraminfo = new norviNia.Web.DataEntity.WorkStatistic.ParameterInfo();
        paraminfo.CurPageIndex = aPageIndex;
        // The page size comes from the grid's own PageSize, so the query returns one grid page.
        paraminfo.PageSize = CtrlGrid.PageSize;
        paraminfo.Title = txtName.Text;

        // Any workClass other than 50 is sent as 0.
        if (this.workClass == 50)//超时
        {
            paraminfo.BizEmunValue = workClass;
        }
        else
        {
            paraminfo.BizEmunValue = 0;
        }

        paraminfo.OperationUserOid = this.userOid;
        paraminfo.UserOid = this.userOid;
        paraminfo.StartDate = StartDate;
        paraminfo.EndDate = EndDate;
        // The outputs are reset first, then TotalPageNum and TotalRecordNum are read back from
        // paraminfo after the query.
        aPageCount = -1;
        totalCount = 0;
        aDataTable = bll.GetPersonalWorkDetial(paraminfo);
        aPageCount = paraminfo.TotalPageNum;
        totalCount = paraminfo.TotalRecordNum;
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        //统计业务个数信息
        WorkClassCountInfo();

        //清空业务名称
        txtName.Text = "";

        // Stored in ViewState so Page_Load keeps 0 on later postbacks instead of rereading
        // BizCharactercur.
        workClass = 0;
        ViewState["workClass"] = workClass;
        lblUserName.Text = "您在指定时间内 " + this.GetBizCharacter(this.workClass) + " 的业务列表";
        this.btnQuery_Click(null, null);
    }

    protected void LoadDateRad()
    {

        string DateType = GetParaValue("DateType");
        string StartDate = GetParaValue("StartDate");
        string EndDate = GetParaValue("EndDate");
        // With no DateType, the radio buttons keep their markup defaults.
        if (DateType != "")
        {
            if (DateType == "ByMonth")
            {
                radByYear.Checked = false;
                radByMonth.Checked = true;
                radBYUser.Checked = false;
                // Only StartDate is parsed here. In month and year modes the range is rebuilt from
                // the selected year and month.
                drpYear.SelectedValue = DateTime.Parse(StartDate).Year.ToString();
                drpmonth.SelectedValue = DateTime.Parse(StartDate).Month.ToString();
            }
            else if (DateType == "ByYear")
            {
                radByYear.Checked = true;
                radByMonth.Checked = false;
                radBYUser.Checked = false;
                drpYear.SelectedValue = DateTime.Parse(StartDate).Year.ToString();

            }
            else
            {
                // Any DateType other than ByMonth or ByYear selects the custom range and copies
                // both strings into the text boxes.
                radBYUser.Checked = true;
                radByYear.Checked = false;
                radByMonth.Checked = false;
                txtStartDate.Text = StartDate;
                txtEndDate.Text = EndDate;
            }
        }
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink myLink = (HyperLink)e.Row.FindControl("hySubject");
            DataRowView row = (DataRowView)e.Row.DataItem;

            //重要程度标示颜色，粗体突出显示
            if (myLink != null)
            {
                // Styles the link according to the row's Importance value.
                NewAssistant.setClassNameByImportance(myLink, int.Parse(row["Importance"].ToString()), true, false, null);
                int subjectLength;
                // Example: a width of 1366 passes the 1280 threshold, so subjects are cut to 90
                // characters.
                if (NewAssistant.ClientScreenWidth >= 1400)
                    subjectLength = 110;
                else if (NewAssistant.ClientScreenWidth >= 1280)
                    subjectLength = 90;
                else
                    subjectLength = 50;
                // SECRECYLEVEL "0" shows the plain subject and "-1" prefixes a red star. With any
                // other value the link text and URL are left unset.
                if (row["SECRECYLEVEL"].ToString() == "0")
                {
                    myLink.ToolTip = row["Subject"].ToString();
                    // The subject is cut first, then < and > are replaced with entities. The full
                    // subject goes into the tooltip.
                    myLink.Text = base.CutString(row["Subject"].ToString(), subjectLength).Replace("<", "&lt;").Replace(">", "&gt;");
                    // PROCESSOID is placed directly into a javascript: call that opens the trace
                    // dialog.
                    myLink.NavigateUrl = "javascript:OpenTranceDialogs(" + row["PROCESSOID"].ToString() + ");";
                }
                else if(row["SECRECYLEVEL"].ToString() == "-1")
                {
                    myLink.Text = "<font color=red>★</font>" + base.CutString(row["Subject"].ToString(), subjectLength).Replace("<", "&lt;").Replace(">", "&gt;");
                    myLink.ToolTip = row["Subject"].ToString();
                    myLink.NavigateUrl = "javascript:OpenTranceDialogs(" + row["PROCESSOID"].ToString() + ");";
                }
            }

            //绑定进程状态，并加暂停的连接
            string strProcessState = row["ProcessStateName"].ToString();
            HyperLink state = (HyperLink)e.Row.FindControl("hlState");
            state.Text = strProcessState;
            // Only the "已暂停" and "被中止" states get a link, to the suspend or cancel details. Other
            // states show text only.
            if (strProcessState == "已暂停")
            {
                state.ToolTip = "点击查看暂停信息";
                state.NavigateUrl = string.Format("javascript:viewsuspendinfo({0});", row["PROCESSOID"]);

            }
            else if (strProcessState == "被中止")
            {
                state.ToolTip = "点击查看中止信息";
                state.NavigateUrl = string.Format("javascript:viewcancelinfo({0});", row["PROCESSOID"]);
            }

        }
    }
}
