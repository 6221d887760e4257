/*
 * Shows the signed-in user's memos in a paged grid, filtered by title and date, and lets rows be
 * deleted. On first load it resets paging, fills the date box and binds the grid. The paging
 * buttons, the query button and deletion all end in BindGrid. Record count and current page are
 * kept in ViewState. The page number is also copied to Session, and on first load to Cache, under
 * SearchRequest.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using norviNia.Core.Utilities;
using norviNia.Core.Model;
using System.Data.SqlClient;

public partial class PersonalAssistant_HistoryMemo : SearchBasePage
{

    #region 全局变量
    int PageSize
    {
        get
        {
            string pageSizeString = System.Configuration.ConfigurationManager.AppSettings["PCDefaultPageSize"];
            int pageSize = 5;
            // Falls back to 5 rows when the setting is missing, is not a number, or is zero or
            // negative.
            if (!int.TryParse(pageSizeString, out pageSize) || pageSize <= 0)
                pageSize = 5;
            return pageSize;
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Title = Label.Get("mbw.JS"); //即时消息今日消息
            SetDefaultNavigatorValue();
            //设置默认查询日期
            DateTime dtNow = DateTime.Now;
            // Subtracting the day of the month gives the last day of the previous month: on the
            // 15th of a month, AddDays(-15) lands on the previous month's final day.
            DateTime firstDay = DateTime.Now.AddDays(-(dtNow.Day));
            txtDate.Text = firstDay.ToString("yyyy年M月d日");

            // Binds the first page at once, so the list is filled before the user clicks anything.
            QueryWatch_Click(null, null);
        }
    }

    void BindGrid()
    {

        StringBuilder conditions = new StringBuilder();
        // Each fragment starts with " and " and doubles single quotes, so the user name, title and
        // date stay inside their SQL string literals.
        conditions.Append(" and USERID='" + Context.User.Identity.Name.Replace("'", "''") + "'");
        if (txtTitle.Text != "")
        {
            conditions.AppendFormat(" and TITLE like '%{0}%'", txtTitle.Text.Replace("'", "''"));
        }
        if (txtDate.Text != "")
        {
            string dateText = txtDate.Text;
            DateTime parsedDate;
            // The box shows the Chinese year-month-day format, which is rewritten as yyyy-MM-dd.
            // Text that does not parse is used as typed.
            if (DateTime.TryParseExact(dateText, "yyyy年M月d日", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedDate))
                dateText = parsedDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            conditions.AppendFormat(" and EVENTDATE='{0}'", dateText.Replace("'", "''"));
        }

        // The count is fetched first. When it is zero, the page query is skipped and the grid is
        // bound empty with the empty-template style.
        object count = DbRequestFactory.MemoRequestHandler.QueryMemoCount(conditions.ToString());
        RecordCount = Convert.ToInt32(count);
        if (RecordCount > 0)
        {
            QueryMemo qm = new QueryMemo();
            qm.conditions = conditions.ToString();
            // CurrentPageIndex is 1-based, the same as the paging buttons use.
            qm.currentPage = Convert.ToInt32(CurrentPageIndex);
            qm.pageSize = PageSize;
            DataSet ds = DbRequestFactory.MemoRequestHandler.QueryMemo(qm);
            if (ds != null)
            {
                CtrlGrid.DataSource = ds;
                CtrlGrid.DataBind();
                CtrlGrid.CssClass = "GVBody";
            }
            else
            {
                CtrlGrid.DataSource = null;
                CtrlGrid.DataBind();
                CtrlGrid.CssClass = "GVEmptyTemplate";

            }
        }
        else
        {
            CtrlGrid.DataSource = null;
            CtrlGrid.DataBind();
            CtrlGrid.CssClass = "GVEmptyTemplate";

        }
    }
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Column 5 is the delete column. RowDataBound relies on the same index.
            e.Row.Cells[5].Text = Label.Get("public.delete"); //删除
        }
    }
    #region 数据绑定过程

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ((LinkButton)(e.Row.Cells[5].Controls[0])).OnClientClick = "return  confirm('" + Label.Get("information.ConfirmDelete") + "');";
        }
    }
    #endregion
    #region 查询操做区

    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        BindGrid();
    }

    #endregion

    #region 分页处理

    int pageSize;

    /// <summary>
    /// 记录总数
    /// </summary>
    int RecordCount
    {
        get { return ViewState["RecordCount"] == null ? 0 : (int)ViewState["RecordCount"]; }
        set { ViewState["RecordCount"] = value; }
    }

    /// <summary>
    /// 当前页码
    /// </summary>
    int CurrentPageIndex
    {
        get { return ViewState["CurrentPageIndex"] == null ? 1 : (int)ViewState["CurrentPageIndex"]; }
        set { ViewState["CurrentPageIndex"] = value; }
    }

    /// <summary>
    /// 总页数
    /// </summary>
    int PageCount
    {
        // Ceiling division: 12 records at 5 per page gives (12+4)/5 = 3 pages. Zero records gives
        // 0 pages.
        get { return (RecordCount + PageSize - 1) / PageSize; }
    }

    /// <summary>
    /// 设置默认下拉菜单
    /// </summary>
    protected void SetDefaultNavigatorValue()
    {
        string tempPageSize = ConfigurationManager.AppSettings["PCDefaultPageSize"];
        pageSize = Convert.ToInt32(tempPageSize);
        // Paging restarts at page 1 whenever the page is opened fresh.
        CurrentPageIndex = 1;
        Cache[SearchRequest] = CurrentPageIndex;
        SessionOrder();
    }

    /// <summary>
    /// 将页码放到session中
    /// </summary>
    protected void SessionOrder()
    {
        Session[SearchRequest] = CurrentPageIndex;
    }

    /// <summary>
    /// 进行分页按钮处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, EventArgs e)
    {
        if (sender == btnFirstPage)
            CurrentPageIndex = 1;
        else if (sender == btnPriorPage)
        {
            if (CurrentPageIndex > 1)
                CurrentPageIndex = CurrentPageIndex - 1;
        }
        else if (sender == btnNextPage)
        {
            if (CurrentPageIndex < PageCount)
                CurrentPageIndex = CurrentPageIndex + 1;
        }
        else if (sender == btnLastPage)
        {
            // With no records, PageCount is 0, so this sets the page to 0. The check after the
            // branches raises it back to 1.
            CurrentPageIndex = PageCount;
        }
        else if (sender == btnGotoPage)
        {
            int selectPageIndex = 1;
            if (txtGoToPage.Value.Length == 0)
                return;
            // If the text is not a number, TryParse leaves 0, which the range check below turns
            // into page 1.
            int.TryParse(txtGoToPage.Value, out selectPageIndex);
            if (selectPageIndex > PageCount)
            {
                selectPageIndex = PageCount;
            }
            else if (selectPageIndex < 1)
            {
                selectPageIndex = 1;
            }
            CurrentPageIndex = selectPageIndex;
        }
        if (CurrentPageIndex < 1)
            CurrentPageIndex = 1;
        // The GridView index is zero-based, one less than CurrentPageIndex.
        CtrlGrid.PageIndex = CurrentPageIndex - 1;
        SessionOrder();
        BindGrid();
    }

    #endregion

    #region 删除备忘

    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The first data key of the clicked row identifies the memo. After deleting it, the grid
        // is rebound on the same page.
        string strOID = CtrlGrid.DataKeys[e.RowIndex].Values[0].ToString();
        string returnString = DbRequestFactory.MemoRequestHandler.DeleteMemo(strOID);
        BindGrid();
    }

    #endregion
}
