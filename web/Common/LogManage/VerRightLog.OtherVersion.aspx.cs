/*
 * Shows the query-log records in a paged grid, with buttons to query, page through the list and
 * export to Excel. On first load, NavigationPager sets the starting page index and binds the grid.
 * Page load, query and export each record an operation-log entry through OperateLog. Paging
 * buttons change the index held by NavigationPager and then reload through
 * GetOperateLogCollection. Export binds every matching row, turns the first column into plain text
 * and passes the grid's rendered HTML to CommonClass.ExportToExcel.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Web.UI.WebControls;

using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;

public partial class Common_LogManage_VerRightLog : System.Web.UI.Page
{
    #region 页面加载事件
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so button postbacks neither reset the page index nor log
        // another load entry.
        if (!IsPostBack)
        {
            NavigationPager.SetInitPageIndex(this);
            NavigationPager.BindGridView(this.PageGrid, ucPager);
            OperateLog operateLog = new OperateLog();
            operateLog.RecordLog(this.Page, new OpLogInfo(OpModelType.系统日志管理, OpObjType.查询日志, OpLocationType.页面, OpOperateType.查询));
        }
    }
    #endregion 页面加载事件

    #region 查询，导出查询的结果

    /// <summary>
    /// 显示查询日志列表
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        GetOperateLogCollection();
        OperateLog operateLog = new OperateLog();
        operateLog.RecordLog(this.Page, new OpLogInfo(OpModelType.系统日志管理, OpObjType.查询日志, OpLocationType.页面, OpOperateType.查询));

    }

    /// <summary>
    /// 导出日志记录
    /// </summary>
    protected void btnExportLog_Click(object sender, EventArgs e)
    {
        // With paging off, the rebind and render cover every matching row, not only the current
        // page.
        PageGrid.AllowPaging = false;
        PageGrid.DataSource = GetOperateLogCollection();
        PageGrid.DataBind();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.Web.UI.HtmlTextWriter tw = new System.Web.UI.HtmlTextWriter(new System.IO.StringWriter(sb));

        //去掉按钮生成的html代码
        PageGrid.HeaderRow.Cells[0].Controls.RemoveAt(0);
        PageGrid.HeaderRow.Cells[0].Text = "操作时间";
        // Each data row's first cell loses its control and takes the date reformatted as two-digit
        // year, month, day and 24-hour time; Convert.ToDateTime throws if the cell text is not a
        // date.
        for (int i = 0; i < PageGrid.Rows.Count; i++)
        {
            PageGrid.Rows[i].Cells[0].Controls.RemoveAt(0);
            PageGrid.Rows[i].Cells[0].Text = Convert.ToDateTime(PageGrid.Rows[i].Cells[0].Text).ToString("yy-MM-dd HH:mm:ss");
        }
        // Writes the grid's HTML into sb through tw, so sb.ToString() is what gets exported.
        PageGrid.RenderControl(tw);
        CommonClass.ExportToExcel(sb.ToString());
        OperateLog operateLog = new OperateLog();
        operateLog.RecordLog(this.Page, new OpLogInfo(OpModelType.系统日志管理, OpObjType.查询日志, OpLocationType.页面, OpOperateType.导出));

    }
    #endregion 查询，导出查询的结果

    #region 绘制网格
    protected void PageGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Saves the row's background in the script variable c and restores it on mouseout;
            // header and footer rows get no highlight.
            e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#e7f4ff'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
        }
    }
    #endregion 绘制网格

    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // The sender's control ID picks the action, so several image buttons share this handler.
        string name = ((ImageButton)sender).ID;
        switch (name)
        {
            case "btnFirstPage":
                NavigationPager.SetPageIndex(this, 1);//第一页
                break;
            case "btnPriorPage":
                NavigationPager.SetPageIndex(this, NavigationPager.GetPageIndex(this.Page) - 1);//上一页
                break;
            case "btnNextPage":
                NavigationPager.SetPageIndex(this, NavigationPager.GetPageIndex(this.Page) + 1);//下一页
                break;
            case "btnLastPage":
                NavigationPager.SetPageIndex(this, Int32.MaxValue);//最后一页
                break;
            case "btnGotoPage":
                // An empty or non-numeric page box leaves the page as it is.
                int goToPage;
                if (Int32.TryParse(txtGoToPage.Value, out goToPage))
                    NavigationPager.SetPageIndex(this, goToPage);//转到指定的页面
                break;
        }
        // Reloads the list at whatever index the button set; an unmatched ID just reloads the
        // current page.
        GetOperateLogCollection();
    }
}
