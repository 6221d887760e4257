/*
 * Shows a grid of login log records, each with a location looked up from its IP address in a local
 * IP data file. On first load the page sets a default date range and lists every record for the
 * UserId in the query string. The query button lists records matching the chosen filter and date
 * range, and the pager buttons move tsPageIndex and rebind through BindGrid. Each path binds
 * PageGrid and then refreshes the pager through ShowPageInfo, which reads tsPageIndex and
 * tsTotalPageCount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.SqlClient;

using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
public partial class LogManage_LoginLog : System.Web.UI.Page
{
    /// <summary>
    /// The IP data file ipall.dat is read from the File folder under the application's base
    /// directory.
    /// </summary>
    private static readonly string FILE_PATH = System.AppDomain.CurrentDomain.BaseDirectory + "File\\";
    LoginlogBll loginLogInfoBll =new LoginlogBll ();
    private void BindGrid(int startRowIndex, int maximumRows)
    {
        // The value "-1" in drpFilterType means no filter is chosen; only a chosen filter applies
        // the text and date range and fills in locations.
        if (drpFilterType.SelectedValue != "-1")
        {
            // Start is midnight of the start date and end is the last moment of the end date, so
            // both whole days are included; for example, start on the 1st and end on the 15th
            // covers the 1st from 00:00 through the 15th up to 23:59:59.99.
            DateTime timeStart = Convert.ToDateTime(txtStartDate.Date.ToString("D") + " 00 : 00 : 00.00");
            DateTime timeEnd = Convert.ToDateTime(txtEndDate.Date.ToString("D") + " 23 : 59 : 59.99");
            // Each single quote in the filter text is doubled before the text is passed on.
            DataTable dt = loginLogInfoBll.QueryPageDataTable(startRowIndex, maximumRows, drpFilterType.SelectedValue, txtValue.Text.ToString().Trim().Replace("'", "''"), timeStart, timeEnd);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string IP = StringUtil.GetConvertToNullOrTrim(dt.Rows[i]["IP"]);
                    // The loginlocation column is overwritten in the returned table, so the grid
                    // shows the looked-up area rather than any stored value.
                    dt.Rows[i]["loginlocation"] = StringUtil.GetConvertToNullOrTrim(getiperea(StringUtil.IpToInt(IP)));
                }
            }
            PageGrid.DataSource = dt;
        }
        else
        {
            // The unfiltered path binds the result as returned, with no location lookup.
            PageGrid.DataSource = loginLogInfoBll.QueryPageAccordingObject(startRowIndex, maximumRows);
        }

        PageGrid.DataBind();
        this.ShowPageInfo();
    }

    protected void PageGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if ((e.Row.RowState & DataControlRowState.Edit) != DataControlRowState.Edit)
            {
                e.Row.CssClass = "GVNormalRow";

                //判断是否是成功提交的
                if (DataBinder.Eval(e.Row.DataItem, "SUCCESS").ToString() != "0")
                {
                    e.Row.Cells[0].Enabled = true;
                    ((CheckBox)e.Row.Cells[0].Controls[1]).Checked = false;
                }
                else
                {
                    e.Row.Cells[0].Enabled = false;
                    ((CheckBox)e.Row.Cells[0].Controls[1]).Visible = false;
                }

                // The row's current background colour is saved in CurrColor on hover and restored
                // on mouse out.
                e.Row.Attributes.Add("onmouseover", "CurrColor=this.style.backgroundColor;this.style.backgroundColor='#ECF0F7'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=CurrColor");

            }
            e.Row.ToolTip = "";
        }

    }

    #region 控制GRID显示样式
    //初始化页数相关参数
    private void InitializeParameters()
    {
        tsStartIndex = 0;
        tsPageIndex = 0;
        // The page size comes from the grid, so paging offsets stay in step with the rows it
        // shows.
        tsMaximumRows = PageGrid.PageSize;
        btnPriorPage.Enabled = false;
        btnNextPage.Enabled = true;
        btnFirstPage.Enabled = false;
        btnLastPage.Enabled = true;

        btnFirstPage.ImageUrl = "~/images/pager/frist.gif";
        btnPriorPage.ImageUrl = "~/images/pager/pageup.gif";
        btnNextPage.ImageUrl = "~/images/pager/pagedown.gif";
        btnLastPage.ImageUrl = "~/images/pager/end.gif";

    }

    //设置页数提示语句
    private void ShowPageInfo()
    {
        // Both indexes are zero-based, so they are shown plus one; with tsTotalPageCount 4 and
        // tsPageIndex 0 the label reads page 1 of 5.
        lblPageNavigate.Text = "当前第" + (tsPageIndex + 1) + "页" + " / 总共" + (tsTotalPageCount + 1) + "页";
        txtGoToPage.Value = "";
        // Prior and First are disabled on the first page, and Next and Last are disabled once
        // tsPageIndex reaches tsTotalPageCount.
        btnPriorPage.Enabled = tsPageIndex == 0 ? false : true;
        btnNextPage.Enabled = tsPageIndex < tsTotalPageCount ? true : false;
        btnFirstPage.Enabled = btnPriorPage.Enabled;
        btnLastPage.Enabled = btnNextPage.Enabled;
        btnFirstPage.ImageUrl = btnPriorPage.Enabled ? "~/images/pager/frist.gif" : "~/images/pager/frist-static.gif";
        btnPriorPage.ImageUrl = btnPriorPage.Enabled ? "~/images/pager/pageup.gif" : "~/images/pager/pageup-static.gif";
        btnNextPage.ImageUrl = btnNextPage.Enabled ? "~/images/pager/pagedown.gif" : "~/images/pager/pagedown-static.gif";
        btnLastPage.ImageUrl = btnLastPage.Enabled ? "~/images/pager/end.gif" : "~/images/pager/end-static.gif";

    }

    #endregion

    #region 直接面向前台页面的操作

    /// <summary>
    /// One handler serves all pager buttons and tells them apart by control ID.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        ImageButton button = sender as ImageButton;
        switch (button.ID)
        {
            case "btnFirstPage":
                tsPageIndex = 0;
                break;
            case "btnLastPage":
                tsPageIndex = tsTotalPageCount;
                break;
            case "btnPriorPage":
                tsPageIndex -= 1;
                break;
            case "btnNextPage":
                tsPageIndex += 1;
                break;
            case "btnGotoPage":
                if (txtGoToPage.Value != string.Empty)
                {
                    // The typed page number is one-based and is clamped to the valid range; for
                    // example, entering 7 gives index 6, cut down to tsTotalPageCount if that is
                    // smaller.
                    tsPageIndex = Convert.ToInt32(txtGoToPage.Value) - 1;
                    if (tsPageIndex > tsTotalPageCount)
                    {
                        tsPageIndex = tsTotalPageCount;
                    }
                    if (tsPageIndex < 0)
                    {
                        tsPageIndex = 0;
                    }
                }
                else
                {
                    tsPageIndex = 0;
                }
                break;
            default:
                break;
        }
        // The start row is the page index times the page size; page index 2 with size 10 starts at
        // row 20.
        BindGrid(tsPageIndex * PageGrid.PageSize, PageGrid.PageSize);
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        // Nothing happens if no filter type is chosen.
        if (drpFilterType.SelectedValue == "-1")
        {
            return;
        }
        DateTime timeStart;
        DateTime timeEnd;
        timeStart = Convert.ToDateTime(txtStartDate.Date.ToString("D") + " 00 : 00 : 00.00");
        timeEnd = Convert.ToDateTime(txtEndDate.Date.ToString("D") + " 23 : 59 : 59.99");
        if (timeEnd < timeStart)
        {
            CommonWebControlHelper.WebAlert("结束时间不能小于起始时间");
            return;
        }

        // All matching rows are fetched as one page starting at row 0.
        DataTable dt = loginLogInfoBll.QueryPageDataTable(0, 10000000, drpFilterType.SelectedValue, txtValue.Text.ToString().Trim().Replace("'", "''"), timeStart, timeEnd);
        if (dt != null && dt.Rows.Count > 0)
        {
            int number = dt.Rows.Count;
            string IP;
            string Str;
            for (int i = 0;i<number;i++)
            {
                IP = StringUtil.GetConvertToNullOrTrim(dt.Rows[i]["IP"]);
                Str = StringUtil.GetConvertToNullOrTrim(StringUtil.GetConvertToNullOrTrim(getiperea(StringUtil.IpToInt(IP))));
                dt.Rows[i]["loginlocation"] = Str;
            }
        }

        PageGrid.DataSource = dt;

        PageGrid.DataBind();
        this.ShowPageInfo();
    }

    #endregion


    private void InitialDefault()
    {

        DateTime today = System.DateTime.Now;
        // The default range runs from the first day of the current month to today.
        txtStartDate.Date = new DateTime(today.Year, today.Month, 1);
        txtEndDate.Date = today;

        this.InitializeParameters();

        this.drpFilterType.SelectedIndex = 0;
        this.txtValue.Text = string.Empty;


    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Defaults and the initial list are set only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            this.InitialDefault();

            // The UserId query string value is converted to an integer before it is used as the
            // filter value.
            int UserId = StringUtil.GetConvertToInt(Request.QueryString["UserId"]);

            DataTable dt = loginLogInfoBll.QueryPageDataTable(0, 10000000, "USERID|=", UserId.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                int number = dt.Rows.Count;
                string IP;
                string Str;
                for (int i = 0; i < number; i++)
                {
                    IP = StringUtil.GetConvertToNullOrTrim(dt.Rows[i]["IP"]);
                    Str = StringUtil.GetConvertToNullOrTrim(StringUtil.GetConvertToNullOrTrim(getiperea(StringUtil.IpToInt(IP))));
                    dt.Rows[i]["loginlocation"] = Str;
                }
            }

            PageGrid.DataSource = dt;

            PageGrid.DataBind();
            this.ShowPageInfo();
        }
    }


    public string getiperea(int iplocation)
    {
        string str;

        // A new IPComm is created and reloaded on each call, so the lookup runs once per grid row.
        IPComm IPDBH = new IPComm(FILE_PATH + "ipall.dat");
        System.Net.IPAddress ip;

        // 更新所有记录和记录数, 当 IP 库被更新之后需要调用这个方法以便使得 IPComm 实例能够获取最新的数据
        IPDBH.Reload();

        // The stored integer form of the address is turned back into an IPAddress for the lookup.
        ip = StringUtil.IpConverToIpAddress(iplocation);

        str = IPDBH.GetIPAddressInfo(ip).Area;
        // If the area text is just the address itself, an empty string is returned instead.
        if (ip.ToString() == str)
        {
            str = "";
        }
        return str;

    }
}
