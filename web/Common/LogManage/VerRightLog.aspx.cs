/*
 * Shows one category of operation log entries as a paged grid, filtered by department, date range
 * and an optional column value, and exports the same filtered rows as a tab-separated .xls
 * download. Page_Load works out the department id on every request and stops the response when
 * none is allowed. Paging state lives in ViewState under nCurPage, nPageCount and nRecordCount.
 * Query and search reset to page 1 and go through btnPageButton_Click, which calls PageGridBind
 * and then ShowPageStatus. That order matters because ShowPageStatus reads the counts that
 * PageGridBind has just stored.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using System.Text;

public partial class Common_LogManage_VerRightLog : BasePage
{
    #region
    /// <summary>
    /// Department id set in Page_Load on each request and used as the default department for both
    /// the grid query and the export.
    /// </summary>
    protected long data;
    #endregion


    protected void Page_Load(object sender, EventArgs e)
    {
        // With no PostDep parameter, only a userOid equal to the system admin id gets the root
        // department. Any other caller with no PostDep gets the error text and the response ends.
        if (GetParaValue("PostDep") == "" && GetParaValue("userOid") == ConstBll.GetSysAdminOid().ToString())
        {
            data = ConstData.GetDepRoot();

        }
        else if (GetParaValue("PostDep") == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, "未授权访问。");
            Response.End();
            return;
        }
        else
            data = long.Parse(GetParaValue("PostDep"));
        // On first load both date boxes default to today and the grid is filled once. Later
        // postbacks keep whatever the user typed.
        if (!IsPostBack)
        {
            txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);

        }
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as sender so the ImageButton cast in btnPageButton_Click succeeds
        // and the switch takes the first-page branch.
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// Works out the target page from the clicked button's ID, saves it, then rebinds the grid and
    /// refreshes the status label. Any ID not listed below, such as the go-to button, reads the
    /// page typed in txtGoToPage.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        if (ViewState["nCurPage"] != null)
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        if (ViewState["nPageCount"] != null)
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        HtmlInputText txt = (HtmlInputText)FindControl("txtGoToPage");

        string ls_id = ((ImageButton)sender).ID;
        switch (ls_id)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Next on the last page stays put: with 5 pages, page 5 becomes 6 and is clamped
                // back to 5.
                nCurPage += 1;
                if (nCurPage > nPageCount)
                    nCurPage = nPageCount;
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                    nCurPage -= 1;
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            default:
                // A typed page that is not a number, is above the page count, or is below 1 clears
                // the box and returns without rebinding. With 5 pages, "7", "abc" and "0" all do
                // this.
                try
                {
                    int ln_CurPage = Convert.ToInt32(txt.Value);
                    if (ln_CurPage > nPageCount)
                    {
                        txt.Value = "";

                        return;
                    }
                }
                catch
                {
                    txt.Value = "";

                    return;
                }
                if (Convert.ToInt32(txt.Value) < 1)
                {
                    txt.Value = "";

                    return;
                }
                else
                {
                    if (Convert.ToInt32(txt.Value) > 0
                        && Convert.ToInt32(txt.Value) <= nPageCount)
                    {
                        nCurPage = Convert.ToInt32(txt.Value);
                    }
                    else
                        return;
                }
                break;

        }
        // Stored before binding because PageGridBind reads the current page from ViewState.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }


    protected void PageGridBind()
    {
        GridView grid = (GridView)FindControl("PageGrid");
        if (grid == null)
            return;
        DataSet ds;
        // These stay -1 unless GetPageGridDataSetInfo reports a record count.
        int nPageCount = -1;
        long nRecordCount = -1;
        int nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out ds, out nPageCount, out nRecordCount, nCurPage);
        // The counts are saved even when no DataSet comes back, so ShowPageStatus still finds
        // values to read.
        ViewState["nPageCount"] = nPageCount;
        ViewState["nRecordCount"] = nRecordCount;
        if (ds == null)
            return;

        DataTable dt = ds.Tables[0];
        grid.DataSource = dt;
        grid.DataBind();
    }

    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        long nRecordCount = 1;
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        // Relies on PageGridBind having run first in the same request to store these counts.
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        nRecordCount = Convert.ToInt64(ViewState["nRecordCount"].ToString());

        string strPageStatus = "当前第" + nCurPage
            + "页 / 总共" + nPageCount
            + "页 " + nRecordCount + " 条记录";
        SetPageBtn(nCurPage.ToString()
            , nPageCount.ToString()
            , btnFirstPage
            , btnPriorPage
            , btnNextPage
            , btnLastPage
            , btnGotoPage
            );
        lblPageNavigate.Text = strPageStatus;


    }

    protected void GetPageGridDataSetInfo(out DataSet aDataSet, out int aPageCount, out long aRecordCount, int aPageIndex)
    {
        GridView grid = (GridView)FindControl("PageGrid");
        OplogoBll eBll = new OplogoBll();
        aPageCount = -1;
        aRecordCount = -1;
        // An empty date box leaves DateTime.MinValue, which is passed on unchanged to the business
        // layer.
        DateTime startDate = DateTime.MinValue;
        DateTime endDate = DateTime.MinValue;
        if (txtStartDate.Text.Trim() != "")
            startDate = DateTime.Parse(txtStartDate.Text);
        if (txtEndDate.Text.Trim() != "")
        {
            DateTime tempEndDate = DateTime.Parse(txtEndDate.Text);
            // Widens the end date to the last second of that day, so day D becomes D 23:59:59 and
            // the whole day is included.
            endDate = tempEndDate.AddDays(1).AddSeconds(-1);
        }
        long Dep = data;

        // A session department equal to the root replaces the department with 0, overriding the
        // value from Page_Load.
        if (Session["PostDep"] != null)
        {
            if (Session["PostDep"].ToString() == ConstData.GetDepRoot().ToString())
                Dep = 0;
        }


        string condition = null;
        // Dropdown index 0 means no filter. Otherwise the selected value becomes the column name
        // after "a." and single quotes in the typed value are doubled, so O'Brien becomes
        // 'O''Brien'.
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
            condition = string.Format("a.{0}='{1}'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));

        // Fetches one page of the given size for the fixed log category. The total record count
        // comes back through the ref argument.
        aDataSet = eBll.GetList(Dep, startDate, endDate, condition, "授权复核", aPageIndex, grid.PageSize, ref aRecordCount);
        if (aRecordCount >= 0)
        {
            // Rounds up: 45 records with a page size of 20 give 3 pages, and 0 records give 0
            // pages.
            aPageCount = Convert.ToInt32(Math.Ceiling((decimal)aRecordCount / (decimal)grid.PageSize));
        }

    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }
    /// <summary>
    /// Builds the same date, department and column filters as GetPageGridDataSetInfo, but asks for
    /// an unpaged export list.
    /// </summary>
    protected void btnExportLog_Click(object sender, EventArgs e)
    {

        DateTime startDate = DateTime.MinValue;
        DateTime endDate = DateTime.MinValue;
        if (txtStartDate.Text.Trim() != "")
            startDate = DateTime.Parse(txtStartDate.Text);
        if (txtEndDate.Text.Trim() != "")
        {
            DateTime tempEndDate = DateTime.Parse(txtEndDate.Text);
            endDate = tempEndDate.AddDays(1).AddSeconds(-1);
        }
        long Dep = data;
        if (Session["PostDep"] != null)
        {
            if (Session["PostDep"].ToString() == ConstData.GetDepRoot().ToString())
                Dep = 0;
        }
        string condition = null;
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
            condition = string.Format("a.{0}='{1}'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));
        OplogoBll eBll = new OplogoBll();
        DataSet ds = eBll.GetListForExport(Dep, startDate, endDate, condition, "授权复核", 0);

        GenerateFile(this, ds, DateTime.Now.ToString("yyyy-MM-dd"));
    }

    /// <summary>
    /// Returns without writing anything if any argument is null. Otherwise it appends ".xls" to the
    /// file name when it is missing.
    /// </summary>
    private void GenerateFile(Page page, DataSet ds, string FileName)
    {
        if (page == null || ds == null || FileName == null)
            return;

        if (!FileName.EndsWith(".xls"))
            FileName = FileName + ".xls";

        try
        {

            HttpResponse res = page.Response;
            res.ContentEncoding = Encoding.GetEncoding("GB2312"); //对出口文件进行编码(导出中文)
            res.AppendHeader("Content-Type", "*.xls; charset=gb2312");
            res.Charset = "utf-8"; //设置字符集
            res.AddFileDependency("excel1.xls");
            res.ContentType = ".xls";
            //对抛出的字符进行编码转换
            FileName = HttpUtility.UrlEncode(FileName).Replace("+", "%20");
            res.AppendHeader("Content-Disposition", "online;filename=" + FileName);

            // This is the index of the last column rather than the column count, which is why the
            // loops below use <=.
            int colCount = ds.Tables[0].Columns.Count - 1;

            string colHeaders = null;

            DataColumn col;
            //取得数据表各列标题，各标题之间以\t分割，最后一个列标题后加回车符
            for (int i = 0; i <= colCount; i++)
            {
                col = ds.Tables[0].Columns[i];
                colHeaders = colHeaders + col.ColumnName + '\t';
            }
            // Each header is followed by a tab, so the header line ends with a tab before the
            // CRLF.
            colHeaders = colHeaders + '\r' + '\n';
            //向HTTP输出流中写入取得的数据信息
            res.Write(colHeaders);  //写标题列

            //遍历各行的各列数据
            foreach (DataRow row in ds.Tables[0].Rows)
            {

                //写数据列
                res.Write(FormatExportRow(colCount, row));
            }

            // Ends the response so that no page markup follows the exported rows.
            res.End();

        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// 行格式化
    /// </summary>
    private string FormatExportRow(int colCount, DataRow item)
    {
        string ls_item = null;
        // Columns are joined with tabs, and the last column ends the line with CRLF instead.
        for (int j = 0; j <= colCount; j++)
        {
            if (item[j].ToString() == null)
                item[j] = "";
            if (j == colCount)
                ls_item = ls_item + item[j].ToString() + '\r' + '\n';
            else
                ls_item = ls_item + item[j].ToString() + '\t';

        }
        // Every comma in the finished line becomes a space, so "a,b" is written as "a b".
        ls_item = ls_item.Replace(",", " ");
        return ls_item;
    }
    protected void PageGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Row formatting is left to the base page's shared handler.
        base.GridView_RowDataBound(sender, e);

    }
}
