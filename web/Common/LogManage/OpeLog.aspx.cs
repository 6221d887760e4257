/*
 * Shows a paged, filterable grid of operation log entries for one department, and exports the same
 * filtered set as a tab-separated download with an .xls name. On every request Page_Load sets the
 * department id in the data field, and on first load it runs a query for today. Query, search and
 * pager clicks all go through btnPageButton_Click, which works out the target page from ViewState,
 * stores it, and then calls PageGridBind and ShowPageStatus. PageGridBind writes nPageCount and
 * nRecordCount into ViewState and ShowPageStatus reads them back, so the status must follow a
 * bind. The export repeats the same date, department and filter steps but fetches rows up to a
 * configured cap.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.EConsole.Business;
using System.Configuration;
using norviNia.EConsole.Entity;

public class LogManage_OpeLog : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Department id that scopes the log queries. Page fields do not survive postbacks, so
    /// Page_Load sets it on every request before any handler reads it.
    /// </summary>
    protected long data;
    protected HtmlHead Head1;
    protected UserControl_AspnetCalendar txtStartDate;
    protected UserControl_AspnetCalendar txtEndDate;
    protected DropDownList drpFilterType;
    protected TextBox txtValue;
    protected Button btnSearch;
    protected Button btnExportLog;
    protected GridView PageGrid;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // With no PostDep parameter, only the system administrator's oid may go on, and it is
        // scoped to the root department. Any other caller gets an error page and the response
        // ends.
        if (GetParaValue("PostDep") == "")
        {
            if (GetParaValue("userOid") == ConstBll.GetSysAdminOid().ToString())
            {
                data = ConstData.GetDepRoot();
            }
            else
            {
                NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
                Response.End();
                return;
            }
        }
        else
        {
            // long.Parse throws on a non-numeric PostDep value.
            data = long.Parse(GetParaValue("PostDep"));
        }

        if (!IsPostBack)
        {
            // Both date boxes default to today, so the first grid shows only today's entries.
            txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            ViewState["nCurPage"] = 1;    //初始化ViewState   

            // Runs the first query directly with null arguments. btnQuery_Click resets the page to
            // 1.
            btnQuery_Click(null, null);
        }
    }

    /// <summary>
    /// Passing btnFirstPage as sender reuses the pager logic, because the switch there picks its
    /// branch from the sender's ID.
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }

    #region 页面跳转
    /// <summary>
    /// 页面跳转（首页/尾页/上一页/下一页）
    /// </summary> 
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;   //当前页
        int nPageCount = 1; //总页数

        // Missing ViewState entries fall back to page 1 of 1, which is the state before the first
        // bind has stored a page count.
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }

        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        //获得<input>的Control资源（匹配HTML名称）
        HtmlInputText txt = (HtmlInputText)FindControl("txtGoToPage");

        //判断点击按钮的功能
        string ID = ((ImageButton)sender).ID;
        // Any sender ID not listed, such as btnGotoPage, is treated as a jump to the number typed
        // in txtGoToPage.
        switch (ID)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;

            case "btnNextPage":
                ++nCurPage;

                // Next is held at the last page: on page 5 of 5 it stays at 5.
                if (nCurPage > nPageCount) { nCurPage = nPageCount; }
                break;

            case "btnPriorPage":
                if (nCurPage > 1) { --nCurPage; }
                break;

            case "btnLastPage":
                nCurPage = nPageCount;
                break;

            default:
                {
                    try
                    {
                        // A jump is refused by clearing the box and returning without a rebind
                        // when the text is not an integer, is below 1 or is above the page count.
                        // With 4 pages, typing 7 or "abc" leaves the grid unchanged.
                        int mPage = Convert.ToInt32(txt.Value); //测试输入是否为有效数字
                        if (mPage > nPageCount)
                        {
                            txt.Value = "";
                            return;
                        }
                    }
                    catch   //转换异常，直接返回并清空文本框
                    {
                        txt.Value = "";
                        return;
                    }

                    //查看输入内容是否合法有效
                    if (Convert.ToInt32(txt.Value) >= 1)
                    {                       
                    }
                    else
                    {
                        txt.Value = "";
                        return;
                    }

                    // Only values from 1 to nPageCount reach this point, and they become the
                    // target page.
                    if (Convert.ToInt32(txt.Value) > 0 && Convert.ToInt32(txt.Value) <= nPageCount)
                    {
                        nCurPage = Convert.ToInt32(txt.Value);
                    }
                    else { return; }
                }
                break;
        }

        //更新分页
        ViewState["nCurPage"] = nCurPage;
        // The bind must come first, because it refreshes the page and record counts that the
        // status line shows.
        PageGridBind();	//重新绑定数据
        ShowPageStatus();   //显示分页	
    }
    #endregion

    #region 绑定数据和显示分页状态
    protected void PageGridBind() //重新绑定数据
    {
        // If the grid is not found, the method returns before any count is written to ViewState.
        GridView PageGrid = (GridView)FindControl("PageGrid");
        if (PageGrid == null) { return; }
        DataSet ds;

        //需要用到的变量
        int nPageCount = -1;  //总页数
        long nRecordCount = -1;   //总记录数

        int nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());  //当前页

        // The counts are saved to ViewState even when the dataset comes back null, so the pager
        // still shows them.
        GetPageGridDataSetInfo(out ds, out nPageCount, out nRecordCount, nCurPage);  //绑定数据
        ViewState["nPageCount"] = nPageCount;
        ViewState["nRecordCount"] = nRecordCount;
        if (ds == null) { return; }
        DataTable dt = ds.Tables[0];
        PageGrid.DataSource = dt;
        PageGrid.DataBind();
    }

    //实现页面跳转
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");

        int nCurPage = 1;   //当前页
        int nPageCount = 1; //总页数
        long nRecordCount = 1;  //总记录数

        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        nRecordCount = Convert.ToInt64(ViewState["nRecordCount"].ToString());
        // For page 2 of 5 with 93 records, the label reads 当前第2页 / 总共5页 93 条记录.
        string sShowPageStatus = "当前第" + nCurPage.ToString() + "页 / 总共" + nPageCount.ToString() + "页 " + nRecordCount.ToString() + " 条记录";

        //设置页面按钮状态
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage,
            btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        lblPageNavigate.Text = sShowPageStatus;
    }

    /// <summary>
    /// 此方法用于绑定平面gridview的方法，不适用于绑定树的gridview
    /// </summary>
    protected void GetPageGridDataSetInfo(out DataSet aDataSet, out int aPageCount, out long aRecordCount, int aPageIndex)
    {
        GridView PageGrid = (GridView)FindControl("PageGrid");
        OplogoBll bllLog = new OplogoBll();

        //返回参数初始化
        aPageCount = -1;
        aRecordCount = -1;

        // An empty date box leaves its bound at DateTime.MinValue, which is passed on as is.
        DateTime dStartDate = DateTime.MinValue;
        DateTime dEndDate = DateTime.MinValue;
        if (txtStartDate.Text.Trim() != "")
        {
            dStartDate = DateTime.Parse(txtStartDate.Text);
        }
        if (txtEndDate.Text.Trim() != "")
        {
            DateTime dtTemp = DateTime.Parse(txtEndDate.Text);
            // The end bound moves to the last second of the chosen day, so a day D becomes D
            // 23:59:59 and entries from that whole day match.
            dEndDate = dtTemp.AddDays(1).AddSeconds(-1);
        }

        long ldata = data;
        // When the session's PostDep equals the root department, 0 is passed instead of data. Any
        // other session value leaves data in use.
        if (Session["PostDep"] != null)
        {
            if (Session["PostDep"].ToString() == ConstData.GetDepRoot().ToString())
            {
                ldata = 0;
            }
        }

        //用户查询参数
        string strUserFilter = GetUserFilter();
        // aRecordCount starts at -1 and is passed by ref to receive the total match count. While
        // it stays negative, aPageCount remains -1.
        aDataSet = bllLog.GetList(ldata, dStartDate, dEndDate, strUserFilter, "操作日志", aPageIndex, PageGrid.PageSize, ref aRecordCount);
        if (aRecordCount >= 0)
        {
            // The page count is the ceiling of records divided by page size, using decimal
            // division. 93 records at 20 per page gives 4.65, which rounds up to 5, and 0 records
            // gives 0 pages.
            aPageCount = Convert.ToInt32(Math.Ceiling((decimal)aRecordCount / (decimal)PageGrid.PageSize));
        }
    }
    #endregion

    /// <summary>
    /// Same as btnQuery_Click: goes back to page 1 with the current filter.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// Builds the same date bounds, department id and user filter as GetPageGridDataSetInfo, then
    /// requests matching rows with no paging.
    /// </summary>
    protected void btnExportLog_Click(object sender, EventArgs e)
    {
        DateTime dStartDate = DateTime.MinValue;
        DateTime dEndDate = DateTime.MinValue;
        if (txtStartDate.Text.Trim() != "")
        {
            dStartDate = DateTime.Parse(txtStartDate.Text);
        }
        if (txtEndDate.Text.Trim() != "")
        {
            DateTime dtTemp = DateTime.Parse(txtEndDate.Text);
            DateTime dEndDate1 = dtTemp.AddDays(1);
            dEndDate = dEndDate1.AddSeconds(-1);
        }

        long ldata = data;
        if (Session["PostDep"] != null)
        {
            if (Session["PostDep"].ToString() == ConstData.GetDepRoot().ToString())
            {
                ldata = 0;
            }
        }

        //用户查询参数
        string sFilter = GetUserFilter();

        int maxRow = 0;
        // A missing, non-numeric or non-positive MaxExportCount leaves maxRow at 0. That 0 is
        // passed to GetListForExport, and the too-many-rows check below runs only when maxRow is
        // positive.
        int.TryParse(ConfigurationManager.AppSettings["MaxExportCount"], out maxRow);
        if (maxRow <= 0)
        {
            maxRow = 0;
        }

        OplogoBll bllLog = new OplogoBll();
        DataSet dsLog = bllLog.GetListForExport(ldata, dStartDate, dEndDate, sFilter, "操作日志", maxRow);
        if (dsLog == null) { return; }
        if (dsLog.Tables[0].Rows.Count == 0)
        {
            Alert("未找到满足条件的数据。");
            return;
        }
        else if (maxRow > 0 && dsLog.Tables[0].Columns.Count == 1 && dsLog.Tables[0].Rows.Count == 1)
        {
            Alert(string.Format("记录数过多，请缩小检索范围再试(当前配置的最大记录数为 {0})。", maxRow));
            return;
        }

        string sFileName;
        // The file name describes the range. Equal dates give one date, and two different dates
        // give start至end. With no dates it is today's date plus 之前, with only an end it is that
        // date plus 之前, and with only a start it is start至today, or just the start when the start
        // is today.
        if (txtStartDate.Text.Trim() != "" && txtEndDate.Text.Trim() != "")
        {
            if (txtStartDate.Text.Trim() == txtEndDate.Text.Trim())
            {
                sFileName = string.Format("{0}操作日志", txtStartDate.Text.Trim());
            }
            else
            {
                sFileName = string.Format("{0}至{1}操作日志", txtStartDate.Text.Trim(), txtEndDate.Text.Trim());
            }
        }
        else if (txtStartDate.Text.Trim() == "" && txtEndDate.Text.Trim() == "")
        {
            sFileName = string.Format("{0}之前操作日志", DateTime.Now.ToString("yyyy-MM-dd"));
        }
        else if (txtStartDate.Text.Trim() == "")
        {
            sFileName = string.Format("{0}之前操作日志", txtEndDate.Text.Trim());
        }
        else
        {
            DateTime dtStart = DateTime.Parse(txtStartDate.Text);
            if (dtStart.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
            {
                sFileName = string.Format("{0}操作日志", txtStartDate.Text.Trim());
            }
            else
            {
                sFileName = string.Format("{0}至{1}操作日志", txtStartDate.Text.Trim(), DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        // GenerateFile writes straight into this page's response and ends it.
        GenerateFile(this, dsLog, sFileName);
    }

    #region 显示行样式

    /// <summary>
    /// 生成文件
    /// </summary>
    private void GenerateFile(Page page, DataSet ds, string FileName)
    {
        // Null arguments produce no file, and the normal page renders instead.
        if (page == null || ds == null || FileName == null) { return; }

        if (!FileName.EndsWith(".xls"))
        {
            // Appends .xls unless the name already ends with it.
            FileName += ".xls";
        }

        try
        {
            HttpResponse Response = page.Response;
            //设置HTTP表头和编码
            Response.ContentEncoding = Encoding.GetEncoding("GB2312");
            Response.AppendHeader("Content-Type", "*.xls; charset=gb2312");
            Response.Charset = "utf-8";

            //设置文件依赖,目前以一个只有二级表头的excel作为选择
            Response.AddFileDependency("excel1.xls");
            Response.ContentType = ".xls";
            //为了避免用户传过来的文件名中有特殊字符在此进行编码，处理后web器端要解码
            FileName = HttpUtility.UrlEncode(FileName).Replace("+", "%20");

            //把文件流发往浏览器，并且按照指定的文件名存为文件
            Response.AppendHeader("Content-Disposition", "online;filename=" + FileName);

            //写出列名
            int colCount = ds.Tables[0].Columns.Count - 1;
            // The output is one tab-separated header line of column names, then one line per row.
            // colCount holds the index of the last column, not the number of columns.
            string strExcelHead = null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (DataColumn col in ds.Tables[0].Columns)
            {
                strExcelHead += col.ColumnName + '\t';
            }
            strExcelHead += "\r\n";
            Response.Write(strExcelHead);

            foreach (DataRow item in ds.Tables[0].Rows)
            {
                // Rows are written to the response one at a time.
                Response.Write(FormatExportRow(colCount, item));
            }

            // Ends page processing so no page markup follows the data in the download.
            Response.End();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Joins the values of columns 0 through colCount with tabs and ends the line with CR LF, so
    /// colCount must be the last column index. For three columns, pass 2.
    /// </summary>
    private string FormatExportRow(int colCount, DataRow item)
    {
        string strExcelBody = null;
        for (int i = 0; i <= colCount; i++)
        {
            if (item[i].ToString() == null)
            {
                item[i] = "";
            }
            if (i == colCount)
            {
                strExcelBody = strExcelBody + item[i].ToString() + '\r' + '\n';
            }
            else
            {
                strExcelBody = strExcelBody + item[i].ToString() + '\t';
            }
        }
        strExcelBody.Replace(",", " ");
        return strExcelBody;
    }

    /// <summary>
    /// After the base row styling, escapes &lt; and &gt; in lbNR and lbMS on data rows so their
    /// text shows literally, and makes each label show its title in an alert when clicked.
    /// </summary>
    protected void PageGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        base.GridView_RowDataBound(sender, e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbNR = (Label)e.Row.FindControl("lbNR");
            lbNR.Text = lbNR.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            lbNR.CssClass = "handcursorcss";
            lbNR.Attributes["onclick"] = "alert(this.title)";

            Label lbMS = (Label)e.Row.FindControl("lbMS");
            lbMS.Text = lbMS.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            lbMS.CssClass = "handcursorcss";
            lbMS.Attributes["onclick"] = "alert(this.title)";
        }
    }

    #endregion

    /// <summary>
    /// Returns null when the first dropdown entry is selected or the value box is blank. Otherwise
    /// the selected value names a column, optionally followed after at least one character by | and
    /// a format pattern that takes the value as {0}, and single quotes in the input are doubled.
    /// For example, Name with ab'c gives a.Name='ab''c', and Name|like '%{0}%' gives a.Name like
    /// '%ab''c%'.
    /// </summary>
    private string GetUserFilter()
    {
        string sFilter = null;

        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            string col = drpFilterType.SelectedValue;
            string con = txtValue.Text.Trim().Replace("'", "''");

            if (col.IndexOf("|") > 0)
            {
                string[] arr = col.Split('|');
                sFilter = string.Format("a.{0} {1}", arr[0], string.Format(arr[1], con));
            }
            else
            {
                sFilter = string.Format("a.{0}='{1}'", col, con);
            }
        }
        return sFilter;
    }

    #region Properties

    /// <summary>
    /// Typed access to the request's profile, cast from Context.Profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Typed access to the application instance, cast from Context.ApplicationInstance.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    #endregion
}
