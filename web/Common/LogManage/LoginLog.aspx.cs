/*
 * Lists login records for one organization unit in a paged GridView and exports the same records
 * as a tab-separated .xls download. Page_Load sets the unit from the PostDep parameter, or to the
 * root unit for the system administrator, and on first load runs the query for today's date. The
 * query and pager buttons put the target page into ViewState["nCurPage"]. PageGridBind then
 * fetches that page through LoginfoBll and saves the page and record counts to ViewState, and
 * ShowPageStatus reads all three back to update the pager. Export builds the same date, unit and
 * user filter again and writes the rows straight into the response.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Text;

using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;

/*
 * 类名:	 LogManage_LoginLog
 * 功能:     登录操作记录
 * 技术特点: GridView分页，导出Excel
 * 设计时间: 2008-09-18
 */

public partial class LogManage_LoginLog : BasePage
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    //当前登陆人的机构
    protected long data;

    #region  窗体事件函数

    /// <summary>
    /// LOAD事件函数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        string d = GetParaValue("PostDep");

        // An empty PostDep is accepted only when userOid equals the system administrator oid,
        // which gives the root unit. Any other caller gets an error message and the response is
        // ended.
        if (d == "")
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
            data = long.Parse(GetParaValue("PostDep"));

        // Defaults are set only on the first request. On postbacks the date boxes and the filter
        // keep the values restored from view state.
        if (!IsPostBack)
        {
            
            txtStartDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            txtEndDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd"); 

            drpFilterType.SelectedIndex = 0;

            ViewState["nCurPage"] = 1;
            // btnQuery_Click does not use its arguments, so passing nulls is enough to run the
            // initial query.
            btnQuery_Click(null, null);
        }
    }


    /// <summary>
    /// 查询按钮的处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;

        // Passing btnFirstPage as the sender sends the pager switch into its first-page branch, so
        // a new query always binds page 1 and refreshes the pager.
        btnPageButton_Click(btnFirstPage, null);
    }


    /// <summary>
    /// Shared handler for every pager ImageButton, chosen by the sender's ID. The page count comes
    /// from the previous bind and defaults to 1 before any bind has run.
    /// </summary>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        int currentPageCount = 1;
        int pageCount = 1;

        if (ViewState["nCurPage"] != null)
            currentPageCount = Convert.ToInt32(ViewState["nCurPage"].ToString());
        if (ViewState["nPageCount"] != null)
            pageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());

        //取出数据
        HtmlInputText txtGoToPage = ((HtmlInputText)this.FindControl("txtGoToPage"));
        // The cast throws if the sender is not an ImageButton.
        string ctrlName = ((ImageButton)sender).ID;

        //除1、2外，为缺省参数或者pageClick类型
        switch (ctrlName)
        {
            case "btnFirstPage":
                currentPageCount = 1;
                break;
            case "btnNextPage":
                // The next-page move is capped at the page count. With 5 pages, page 5 stays 5.
                currentPageCount += 1;
                if (currentPageCount > pageCount)
                    currentPageCount = pageCount;
                break;
            case "btnPriorPage":
                // The previous-page move never goes below page 1.
                if (currentPageCount > 1)
                    currentPageCount -= 1;
                break;
            case "btnLastPage":
                currentPageCount = pageCount;
                break;
            // The go-to button reads txtGoToPage. Non-numeric input, or a page below 1 or above
            // the page count, clears the box and returns without rebinding. With 7 pages, "9" is
            // cleared and "3" moves to page 3.
            default:
                try
                {
                    int selPage = Convert.ToInt32(txtGoToPage.Value);
                    if (selPage > pageCount)
                    {
                        txtGoToPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    txtGoToPage.Value = "";
                    return;
                }

                if (Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                if ((Convert.ToInt32(txtGoToPage.Value) > 0) &&
                    (Convert.ToInt32(txtGoToPage.Value) <= pageCount))
                    currentPageCount = Convert.ToInt32(txtGoToPage.Value);
                else
                    return;

                break;
        }
        // The page must be stored before binding because PageGridBind reads it from ViewState.
        // Binding has to run before ShowPageStatus, which reads the counts that the bind writes.
        ViewState["nCurPage"] = currentPageCount;

        PageGridBind();
        ShowPageStatus();
    }

    #endregion

    #region GridView分页进度条有关的函数

    /// <summary>
    /// 绑定显示GRIDVIEW.
    /// </summary>
    protected void PageGridBind()
    {
        // Without a PageGrid control nothing is fetched, so the ViewState counts stay unchanged.
        GridView PageGrid = ((GridView)(this.FindControl("PageGrid")));
        if (PageGrid == null)
            return;

        DataSet ds;
        int pageCount = -1;
        long recordCount = -1;

        int newPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out ds, out pageCount, out recordCount, newPage);
        // Both counts are saved even when no DataSet comes back, so the pager still shows -1
        // values from a failed fetch.
        ViewState["nPageCount"] = pageCount;
        ViewState["nRecordCount"] = recordCount;

        if (ds == null)
            return;

        // Only the first table of the DataSet is bound.
        DataTable dt = ds.Tables[0];

        PageGrid.DataSource = dt;

        PageGrid.DataBind();
    }

    /// <summary>
    /// 位置进度条显示当前页数
    /// </summary>
    protected void ShowPageStatus()
    {
        //当前页数
        Label lblShowPostion = ((Label)this.FindControl("lblPageNavigate"));

        int currentPage = 1;	//目前页数
        int pageCount = 1;	//总共页数
        long recordCount = 1;   //数据记录总条数

        // These conversions have no null checks, so PageGridBind must already have stored the
        // counts in this request or an earlier one.
        currentPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        pageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        recordCount = Convert.ToInt64(ViewState["nRecordCount"].ToString());

        string positionStr = "当前第" + currentPage.ToString() + "页 / 总共" +
                pageCount.ToString() + "页 " + recordCount.ToString() + " 条记录";

        // The current page and page count are passed as strings together with all five pager
        // buttons, which SetPageBtn uses to set up the navigation buttons.
        SetPageBtn(currentPage.ToString(), pageCount.ToString(),
           btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        lblShowPostion.Text = positionStr;
    }

    /// <summary>
    /// 取得GridView的_DataSet
    /// </summary>
    protected void GetPageGridDataSetInfo(out DataSet aDataSet, out int aPageCount, out long aRecordCount, int aPageIndex)
    {
        GridView PageGrid = ((GridView)(this.FindControl("PageGrid")));
        aPageCount = -1;
        aRecordCount = -1;

        // An empty date box leaves DateTime.MinValue. An end date D is widened to D 23:59:59 so
        // the whole end day is included.
        DateTime startDate = DateTime.MinValue;
        DateTime endDate = DateTime.MinValue;
        if (this.txtStartDate.Text.Trim() != "")
        {
            startDate = DateTime.Parse(this.txtStartDate.Text);
        }
        if (this.txtEndDate.Text.Trim() != "")
        {
            DateTime endDateNoZeroTime = DateTime.Parse(this.txtEndDate.Text);
            endDate = endDateNoZeroTime.AddDays(1).AddSeconds(-1);
        }

        long theDepId = this.data;
        if (this.Session["PostDep"] != null)
        {
            // When the session unit equals the root unit, 0 is passed in place of the unit id.
            if (this.Session["PostDep"].ToString() == ConstData.GetDepRoot().ToString())
            {
                theDepId = 0;
            }
        }
        String condition = GetUserFilter();

        //写数据生成类的接口函数
        aDataSet = new LoginfoBll().GetList(theDepId, startDate, endDate, condition, aPageIndex, PageGrid.PageSize, ref aRecordCount);
        // Page count is the ceiling of records divided by PageSize. For example, 45 records with a
        // page size of 20 gives 3 pages. If the record count is left negative, the page count
        // stays -1.
        if (aRecordCount >= 0)
            aPageCount = Convert.ToInt32(Math.Ceiling((Decimal)aRecordCount / PageGrid.PageSize));
    }

    /// <summary>
    /// 将1，1-》成功，0，1-》失败
    /// </summary>
    public string ConvertNumberToWord(string number)
    {
        // Any value other than "0", including null or empty, is shown as the success word.
        if (number == "0")
            return "失败";
        else
            return "成功";
    }
    #endregion

    #region 文件导出函数

    /// <summary>
    /// 导出文件
    /// </summary>
    protected void btnExportLog_Click(object sender, EventArgs e)
    {
        DateTime startDate = DateTime.MinValue;
        DateTime endDate = DateTime.MinValue;
        if (this.txtStartDate.Text.Trim() != "")
        {
            startDate = DateTime.Parse(this.txtStartDate.Text);
        }
        if (this.txtEndDate.Text.Trim() != "")
        {
            DateTime endDateNoZeroTime = DateTime.Parse(this.txtEndDate.Text);
            endDate = endDateNoZeroTime.AddDays(1).AddSeconds(-1);
        }

        long theDepId = this.data;
        if (this.Session["PostDep"] != null)
        {
            if (this.Session["PostDep"].ToString() == ConstData.GetDepRoot().ToString())
            {
                theDepId = 0;
            }
        }
        String condition = GetUserFilter();

        int maxCount = 0;
        // A missing, non-numeric or negative MaxExportCount setting gives 0. That 0 is passed on
        // as the limit, and the too-many-records check below is skipped.
        int.TryParse(System.Configuration.ConfigurationManager.AppSettings["MaxExportCount"], out maxCount);
        if (maxCount <= 0)
        {
            maxCount = 0;
        }

        //写数据生成类的接口函数
        LoginfoBll bll = new LoginfoBll();
        DataSet ds = bll.GetListForExport(theDepId, startDate, endDate, condition, maxCount);

        if (ds.Tables[0].Rows.Count == 0)
        {
            this.Alert("未找到满足条件的数据。");
            return;
        }
        else if (maxCount > 0 && ds.Tables[0].Columns.Count == 1 && ds.Tables[0].Rows.Count == 1)
        {
            this.Alert(string.Format("记录数过多，请缩小检索范围再试(当前配置的最大记录数为 {0})。", maxCount));
            return;
        }

        string FileName;
        // The file name follows the date boxes. Equal dates give a single date. Two different
        // dates give a range. Neither date gives "before today". Only an end date gives "before"
        // that date. Only a start date gives a range up to today, or just the start date when it
        // is today.
        if (this.txtStartDate.Text.Trim() != "" && this.txtEndDate.Text.Trim() != "")
        {
            if (this.txtStartDate.Text.Trim() == this.txtEndDate.Text.Trim())
            {
                FileName = String.Format("{0}登录日志", this.txtStartDate.Text.Trim());
            }
            else
            {
                FileName = String.Format("{0}至{1}登录日志", this.txtStartDate.Text.Trim(), this.txtEndDate.Text.Trim());
            }
        }
        else if (this.txtStartDate.Text.Trim() == "" && this.txtEndDate.Text.Trim() == "")
        {
            FileName = String.Format("{0}之前登录日志", DateTime.Now.ToString("yyyy-MM-dd"));
        }
        else if (this.txtStartDate.Text.Trim() == "")
        {
            FileName = String.Format("{0}之前登录日志", this.txtEndDate.Text.Trim());
        }
        else
        {
            DateTime day = DateTime.Parse(this.txtStartDate.Text);
            if (day.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
            {
                FileName = String.Format("{0}登录日志", this.txtStartDate.Text.Trim());
            }
            else
            {
                FileName = String.Format("{0}至{1}登录日志", this.txtStartDate.Text.Trim(), DateTime.Now.ToString("yyyy-MM-dd"));
            }
            
        }

        GenerateFile(this, ds, FileName);
    }

    /// <summary>
    /// 导出文件
    /// </summary>
    /// <param name="page">控制页面指针</param>
    /// <param name="ds">导出的数据集</param>
    /// <param name="FileName">下载文件名字</param>
    private void GenerateFile(Page page, DataSet ds, String FileName)
    {
        if (page == null || ds == null || FileName == null)
            return;

        // ".xls" is added only when the name does not already end with it.
        if (!FileName.EndsWith(".xls"))
            FileName = FileName + ".xls";

        try
        {
            HttpResponse l_oResponse = page.Response;
            l_oResponse.ContentEncoding = Encoding.GetEncoding("GB2312");
            l_oResponse.AppendHeader("Content-Type", "*.xls; charset=gb2312");

            l_oResponse.Charset = "utf-8";
            l_oResponse.AddFileDependency("excel1.xls");
            l_oResponse.ContentType = ".xls";
            // UrlEncode turns spaces into '+', so each '+' is replaced with %20 to keep spaces in
            // the downloaded name.
            FileName = HttpUtility.UrlEncode(FileName).Replace("+", "%20");
            l_oResponse.AppendHeader("Content-Disposition", "online;filename=" + FileName);

            // This holds the highest column index, not the column count, which is why both loops
            // run with <=.
            int l_nColumnNumB = ds.Tables[0].Columns.Count - 1;
            String l_sTemp = null;

            // The header row lists the column names, each followed by a tab, and ends with CRLF.
            for (int i = 0; i <= l_nColumnNumB; i++)
            {
                DataColumn aDataColumn = ds.Tables[0].Columns[i];

                l_sTemp += aDataColumn.ColumnName + '\t';
            }

            l_sTemp += "\r\n";
            l_oResponse.Write(l_sTemp);

            foreach (DataRow aDataRow in ds.Tables[0].Rows)
            {
                l_oResponse.Write(FormatExportRow(l_nColumnNumB, aDataRow));
            }

            // Ending the response after the rows stops the page markup from being appended to the
            // downloaded file.
            l_oResponse.End();
        }
        catch { }
    }

    /// <summary>
    /// Builds one export line by joining the cells from index 0 to colCount with tabs and adding
    /// CRLF after the last cell. colCount is the highest column index.
    /// </summary>
    private string FormatExportRow(int colCount, DataRow item)
    {
        string aTmpResult = null;

        for (int i = 0; i <= colCount; i++)
        {
            if (item[i].ToString() == null)
            {
                item[i] = "";
            }

            if (i == colCount)
            {
                aTmpResult = aTmpResult + item[i].ToString() + '\r' + '\n';
            }
            else
            {
                aTmpResult = aTmpResult + item[i].ToString() + '\t';
            }
        }

        aTmpResult.Replace(",", " ");
        return aTmpResult;
    }

    /// <summary>
    /// GridView行绑定事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void PageGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        // Hands each row event to GridView_RowDataBound.
        GridView_RowDataBound(sender, e);
    }
    #endregion

    #region 其他函数
    /// <summary>
    /// Returns null when the first filter item is selected or the text is empty. Otherwise the
    /// selected value is a field F, optionally followed by "|T" where T is a format template. With
    /// "F|T" the result is "a.F " plus T with {0} replaced by the text. Without a '|' the result is
    /// "a.F='text'". Single quotes in the text are doubled before it is inserted.
    /// </summary>
    private string GetUserFilter()
    {
        string condition = null;

        if (this.drpFilterType.SelectedIndex != 0 && this.txtValue.Text.Trim() != "")
        {
            string strFieldValue = this.drpFilterType.SelectedValue;
            string strTextValue = this.txtValue.Text.Trim().Replace("'", "''");

            // IndexOf must be greater than 0, so a '|' in the first position falls through to the
            // plain equality branch.
            if (strFieldValue.IndexOf("|") > 0)
            {
                string[] aConditon = strFieldValue.Split('|');

                condition = String.Format("a.{0} {1}", aConditon[0], String.Format(aConditon[1], strTextValue));
            }
            else
            {
                condition = String.Format("a.{0}='{1}'", strFieldValue, strTextValue);
            }
        }
        return condition;
    }
    #endregion
}
