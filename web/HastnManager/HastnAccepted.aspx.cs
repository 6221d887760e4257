/*
 * Code-behind for a page with two grids: items assigned to the logged-in user, and those already
 * given a receipt. A session user is required, otherwise the page writes a login link and ends the
 * response. Each grid is filled by its own bind method, which fetches all matching rows once into
 * the shared dtHastn table and copies only the current page's slice into a new table. The query
 * button reads the IsHastnBack hidden field to pick which grid to reload, then resets the filters
 * to the last 365 days.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.DataEntity;
using AjaxControlToolkit;

public partial class HastnManager_HastnAccepted : BasePage
{
    /// <summary>
    /// Title length limit for both grids: the first grid shows up to sublen + 6 (36) characters,
    /// the second grid shows sublen (30).
    /// </summary>
    public int sublen = 30;
    /// <summary>
    /// Full result set shared by both bind methods. Whichever method runs first on this page
    /// instance fills it, and any later call reuses it instead of querying again.
    /// </summary>
    protected HastnDataTable dtHastn;

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        UserInfo lguser = (UserInfo)Session["User"];
        if (lguser == null)
        {
            Response.Write("对不起，你无权进入本栏目：<a href='../Login.aspx' target='_top'>马上登录</a>");
            Response.End();
            return;
        }
        if (!IsPostBack)
        {
            // The default range is the past 365 days up to now, in "yyyy-MM-dd HH:mm" format;
            // BtnQuery_Click restores the same values after each search.
            Txt_StartDate.Text = DateTime.Now.AddDays(-365).ToString("yyyy-MM-dd HH:mm");
            Txt_EndDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            Panel2.Height = 32;
            RadioList_Flag.SelectedIndex = 0;
            IsHastnBack.Value = "0";
        }
    }
    #endregion

    # region HastnAcceptedInfo_RowDataBound
    protected void HastnAcceptedInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header and footer rows carry no DataItem, so they leave here before any label is looked
        // up.
        var drv = e.Row.DataItem as DataRowView;
        if (drv == null) return;
        if (e.Row.RowIndex == -1 && e.Row.RowType == DataControlRowType.Footer) return;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            var title = (Label)e.Row.FindControl("lbGZZT");
            // The cut text is HTML-encoded before display, while the tooltip keeps the full
            // untruncated title.
            title.Text = HttpUtility.HtmlEncode(CutString(drv["TITLE"].ToString(), sublen + 6));
            title.ToolTip = drv["TITLE"].ToString();
            var content = (Label)e.Row.FindControl("lbDBNR");
            content.Text = HttpUtility.HtmlEncode(CutString(drv["CONTENT"].ToString(), 36));
            content.ToolTip = drv["CONTENT"].ToString();
        }
    }
    #endregion

    #region HastnAcceptedBackedInfo_RowDataBound
    protected void HastnAcceptedBackedInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        var drv = e.Row.DataItem as DataRowView;
        if (drv == null) return;
        if (e.Row.RowIndex == -1 && e.Row.RowType == DataControlRowType.Footer) return;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            var title = (Label)e.Row.FindControl("lbGZZT");
            title.Text = HttpUtility.HtmlEncode(CutString(drv["TITLE"].ToString(), sublen));
            title.ToolTip = drv["TITLE"].ToString();
            var content = (Label)e.Row.FindControl("lbDBNR");
            content.Text = HttpUtility.HtmlEncode(CutString(drv["CONTENT"].ToString(), 30));
            content.ToolTip = drv["CONTENT"].ToString();
        }
    }
    #endregion

    #region HastnAcceptedInfo_RowCommand
    /// <summary>
    /// Left empty, so grid commands cause no action here.
    /// </summary>
    protected void HastnAcceptedInfo_RowCommand(object sender, GridViewCommandEventArgs e)
    {
    }
    #endregion

    #region btnPageButton_Click
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        HastnBindData();
    }
    #endregion

    #region btnPageButton1_Click
    protected void btnPageButton1_Click(object sender, ImageClickEventArgs e)
    {
        HastnResutlBindData();
    }
    #endregion

    #region 按条件查询
    protected void BtnQuery_Click(object sender, EventArgs e)
    {
        // "0" reloads the first grid from page one and expands Panel2 to 242; any other value does
        // the same for the second grid and Panel4.
        if (IsHastnBack.Value == "0")
        {
            btnFirstPage_Click(null, null);
            Panel2.Height = 242;
        }
        else
        {
            btnFirstPage1_Click(null, null);
            Panel4.Height = 242;
        }
        // The field and filters are reset after the search has run, so the next query goes to the
        // first grid unless something sets the field again.
        IsHastnBack.Value = "0";
        RadioList_Flag.SelectedIndex = 0;
        Txt_StartDate.Text = DateTime.Now.AddDays(-365).ToString("yyyy-MM-dd HH:mm");
        Txt_EndDate.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
    }
    #endregion

    #region 被督办绑定数据
    /// <summary>
    /// 被督办绑定数据
    /// </summary>
    public void HastnBindData()
    {
        UserInfo lguser = (UserInfo)Session["User"];
        if (lguser == null) return;
        //---分页绑定数据
        int currentPageIndex = HastnAcceptedInfo.PageIndex;
        var num = 0;
        if (dtHastn == null)
        {
            CHastntmanageBll cha = new CHastntmanageBll();
            // The filter limits rows to the session user's ID. The DATESTATUS check is always true
            // for this string, so "DATESTATUS=0" is always added.
            string sqlWhere = " And RECEIVER.USERID='" + lguser.UserID + "'";

            if (sqlWhere.IndexOf("DATESTATUS") < 0)
                sqlWhere += "AND DATESTATUS=0 ";

            // num receives the total count from the data layer and is passed to ShowPage; it is
            // only set when this call runs.
            dtHastn = cha.HastBindData(sqlWhere, "12345", ref num);
        }

        // Example: PageSize 10 at PageIndex 2 gives startP 20; with 25 rows, showNum drops to 5
        // and rows 20–24 are copied.
        int startP = (int)HastnAcceptedInfo.PageSize * currentPageIndex;
        int showNum = (int)HastnAcceptedInfo.PageSize;
        DataTable dt = new DataTable();
        // If startP is at or past the row count, showNum becomes zero or negative, the copy loop
        // does not run, and the grid binds an empty table.
        if ((dtHastn.Rows.Count - startP) < showNum)
        {
            showNum = (int)(dtHastn.Rows.Count - startP);
        }
        // Columns are added by name only, so each copied column is a string column and the values
        // are converted when the rows are added.
        for (int i = 0; i < dtHastn.Columns.Count; i++)
        {
            dt.Columns.Add(dtHastn.Columns[i].ColumnName);
        }
        for (int i = startP; i < showNum + startP; i++)
        {
            dt.Rows.Add(dtHastn.Rows[i].ItemArray);
        }
        HastnAcceptedInfo.DataSource = dt;
        HastnAcceptedInfo.DataBind();
        ShowPage(num, currentPageIndex);
    }
    #endregion

    #region 已回执绑定数据
    /// <summary>
    /// 已回执绑定数据
    /// </summary>
    public void HastnResutlBindData()
    {
        UserInfo lguser = (UserInfo)Session["User"];
        if (lguser == null) return;
        //---分页绑定数据
        int currentPageIndex = HastnAcceptedBackedInfo.PageIndex;
        var num = 0;
        if (dtHastn == null)
        {
            CHastntmanageBll cha = new CHastntmanageBll();
            string sqlWhere = " And RECEIVER.USERID='" + lguser.UserID + "'";

            if (sqlWhere.IndexOf("DATESTATUS") < 0)
                sqlWhere += "AND DATESTATUS=0 ";

            // Same filter as HastnBindData, but it fetches the receipted set, which is then paged
            // into the second grid and counted by ShowPage1.
            dtHastn = cha.HastResultBindData(sqlWhere, "12345", ref num);
        }

        int startP = (int)HastnAcceptedBackedInfo.PageSize * currentPageIndex;
        int showNum = (int)HastnAcceptedBackedInfo.PageSize;
        DataTable dt = new DataTable();
        if ((dtHastn.Rows.Count - startP) < showNum)
        {
            showNum = (int)(dtHastn.Rows.Count - startP);
        }
        for (int i = 0; i < dtHastn.Columns.Count; i++)
        {
            dt.Columns.Add(dtHastn.Columns[i].ColumnName);
        }
        for (int i = startP; i < showNum + startP; i++)
        {
            dt.Rows.Add(dtHastn.Rows[i].ItemArray);
        }
        HastnAcceptedBackedInfo.DataSource = dt;
        HastnAcceptedBackedInfo.DataBind();
        ShowPage1(num, currentPageIndex);
    }
    #endregion
}
