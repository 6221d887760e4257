/*
 * Shows the signed-in user's FRM_CONTACTS rows as a paged HTML table, with a dropdown filter on
 * lxrbm and a text search on lxrxm. Page_Load checks the login, fixes the page size and cleans the
 * search text on every request. On the first request it fills the dropdown and binds page 1. On
 * later postbacks the hidden form fields fieldCmd and fieldArg ask for a delete or a reload.
 * bindlist builds the query from the user id, filter and orderBy, keeps the record count and page
 * number in ViewState, and renders the rows into dsHtmlString. The pager buttons and the search
 * button both end in bindlist.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;

using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;

public partial class contacts_list : BasePageV3
{
    /// <summary>
    /// One helper per page instance, used for the delete, the dropdown query and to choose the
    /// field-list argument in bindlist.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Table markup built by bindlist for the page to output; it stays null if bindlist fails
    /// before it is assigned.
    /// </summary>
    protected string dsHtmlString;

    #region 事件句柄

    /// <summary>
    /// 页面加载事件。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring at once and sending no-cache makes the browser fetch the list again rather than
        // show an old copy after a delete.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // A user id of zero or less counts as not signed in, and the error replaces the page
        // output.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }
        // A failed parse leaves 0, which is raised to 5. With a maximum of 100, an input of "200"
        // becomes 100. A maximum of 0 or less means there is no upper limit. The result is always
        // positive.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5)
            pageSize = 5;
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
            pageSize = NewAssistant.xbizDataMaxPageSize;
        // Writes back the value actually used, so the box matches the paging.
        txtPageSize.Text = pageSize.ToString();
        
        // Quote and percent characters are removed before filter places this text inside a like
        // pattern. This runs on every request, so every later handler sees the cleaned text.
        txtLXRXM.Text = txtLXRXM.Text.Replace("'", "").Replace("\"", "").Replace("%", "").Trim();
          
        if (!IsPostBack)
        {
            bindLXRBM();
            bindlist(1);
        }
        else
        {
            // The delete only matches rows whose useroid is the current user. A fieldArg that is
            // not a number skips the delete but still rebinds.
            if (Request.Form["fieldCmd"] == "del")//删除
            {
                try
                {
                    long delOid;
                    if (long.TryParse(Request.Form["fieldArg"], out delOid))
                        _dbHelper.ExecuteNonQuery(string.Format("delete from FRM_CONTACTS where OID={0} and useroid={1}", delOid, NewAssistant.CurrentUserOID));
                }
                catch (System.Threading.ThreadAbortException)
                { }
                catch (Exception ex)
                {
                    // Any other failure is shown as an alert, and the page still rebinds below.
                    BaseHelper.WebAlert(ex);
                }
                // The dropdown is rebuilt because deleting the last contact with a given lxrbm
                // value removes that value from the distinct list.
                bindLXRBM();
                bindlist(CurrentPageNumber);
            }
            else if (Request.Form["fieldCmd"] == "reload")//重新加载
            {
                // A reload rebuilds the dropdown and the list at the current page, the same as
                // after a delete.
                bindLXRBM();
                bindlist(CurrentPageNumber);
            }
        }
    }
    #endregion

    #region 函数
    /// <summary>
    /// 绑定数据
    /// </summary>
    private void bindlist(int pageNumber)
    {
        try
        {
            // filter starts with " and " when it is not empty, so it can be appended straight
            // after the useroid condition.
            string sql = string.Format("select * from FRM_CONTACTS where useroid={0}", NewAssistant.CurrentUserOID);
            sql += filter;
            int count = 0;
            // pageNumber and count are passed by ref, so the helper returns the page it actually
            // used and the total number of rows. The field-list argument is null for Oracle and
            // "*" for other databases.
            DataTable _tb = PublicAssistant.GetPagedDataTable(sql,
                _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*",
                orderBy,
                ref pageNumber,
                pageSize,
                ref count);
            TotalRecordCount = count;
            // With no records the page is stored as 0 rather than 1.
            if (TotalRecordCount == 0)
            {
                CurrentPageNumber = 0;
            }
            else
            {
                CurrentPageNumber = pageNumber;
            }
            dsHtmlString = GetRenderHtml(_tb);
            // The pager controls are refreshed from the values just saved to ViewState.
            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount,
                lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // Any failure replaces the whole response with the error message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 生成联系人列表的HTML
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private string GetRenderHtml(DataTable dt)
    {
        // Each body cell's class is "dsCell" plus the row suffix, so the same formats serve both
        // plain and Alt rows.
        const string cellHeadStringFormat = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        const string cellHeadWidthStringFormat = "<td class=\"dsCellHead\" style=\"width: {1}px;\" nowrap>{0}</td>";
        const string cellStringFormat = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        const string hrefStringFormat = "<a href=\"javascript:onedit({0});\">{1}</a>";
        const string hrefDeleteStringFormat = "<a href=\"javascript:ondel('{0}', '{1}')\">删除</a>";

        string mHtml = "";
        mHtml += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        mHtml += "<tr class=\"dsRowHead\">";
        mHtml += string.Format(cellHeadStringFormat, "姓名");
        mHtml += string.Format(cellHeadStringFormat, "部门");
        mHtml += string.Format(cellHeadStringFormat, "职称");
        mHtml += string.Format(cellHeadStringFormat, "电话");
        mHtml += string.Format(cellHeadStringFormat, "分机");
        mHtml += string.Format(cellHeadStringFormat, "手机");
        mHtml += string.Format(cellHeadStringFormat, "短号");    
        mHtml += string.Format(cellHeadStringFormat, "邮箱");
        mHtml += string.Format(cellHeadWidthStringFormat, "&nbsp;", 30);
        mHtml += "</tr>";
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string classstyle = "";
            // Rows with an odd index get the Alt suffix: row 0 is plain, row 1 is Alt, row 2 is
            // plain.
            if (i % 2 != 0)
                classstyle = "Alt";
            // On mouseover the row's class is saved in a script variable, currentClassName, and
            // restored on mouseout.
            mHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">",
                classstyle);
            DataRow dr = dt.Rows[i];
            // OID must convert to a long, because it is written into both the edit link and the
            // delete link.
            long oid = Convert.ToInt64(dr["OID"]);
            string lxrxm = dr["lxrxm"].ToString();
            mHtml += string.Format(cellStringFormat, classstyle,
                string.Format(hrefStringFormat, oid, BaseHelper.WebReplaceForInnerText(lxrxm)));
            string val = dr["LXRBM"].ToString().Trim();
            // An empty or blank value becomes &nbsp;, so the cell is not left empty.
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));
            val = dr["LXRZHC"].ToString().Trim();
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));

            val = dr["LXRDH"].ToString().Trim();
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));
            val = dr["LXRDHFJ"].ToString().Trim();
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));
            val = dr["LXRSHJ"].ToString().Trim();
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));
            val = dr["LXRSHJDH"].ToString().Trim();
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));
            val = dr["LXRYX"].ToString().Trim();
            mHtml += string.Format(cellStringFormat, classstyle,
                val == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(val));

            // The row id and the name go to the ondel script. The name is passed through the quote
            // helper because it sits inside a quoted script argument.
            mHtml += string.Format(cellStringFormat, classstyle, string.Format(hrefDeleteStringFormat, oid, BaseHelper.WebReplaceQuotsForHrefText(lxrxm)));
            mHtml += "</tr>";
        }
        mHtml += "</table>";
        return mHtml;
    }
    /// <summary>
    /// 处理分页事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // A sender that is not a button, or an empty CommandArgument, falls back to "first". An
        // unknown command keeps the current page.
        string cmdText = "";
        if (sender != null && sender is System.Web.UI.WebControls.IButtonControl)
        {
            cmdText = ((System.Web.UI.WebControls.IButtonControl)sender).CommandArgument + "";
        }
        cmdText = cmdText.Trim().ToLower();
        if (cmdText == "") cmdText = "first";
        int pageNumber = CurrentPageNumber;
        switch (cmdText)
        {
            case "first":
                pageNumber = 1;
                break;
            // There is no clamping here. "previous" from page 1 gives 0, and "next" from the last
            // page gives PageCount+1. These values go to the paging helper as they are.
            case "previous":
                pageNumber--;
                break;
            case "next":
                pageNumber++;
                break;
            case "last":
                pageNumber = PageCount;
                break;
            case "goto":
                // A goto box that is not a number leaves pageNumber at 0.
                int.TryParse(txtGoToPage.Text, out pageNumber);
                break;
        }
        bindlist(pageNumber);
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search always starts again at page 1.
        bindlist(1);
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// 绑定部门列表
    /// </summary>
    private void bindLXRBM()
    {
        // The current selection is remembered before the items are cleared. A failed query leaves
        // only the "(全部)" item at index 0, which has an empty value.
        string selectedValue = ddlLXRBM.SelectedValue + "";
        ddlLXRBM.Items.Clear();
        ddlLXRBM.Items.Add(new ListItem("(全部)", ""));
        try
        {
            DataTable _tb = _dbHelper.ExecuteDataTable(string.Format("select distinct lxrbm from FRM_CONTACTS where useroid={0}",
                NewAssistant.CurrentUserOID));
            foreach (DataRow _dr in _tb.Rows)
            {
                string val = _dr[0].ToString().Trim();
                if (val != "")
                    ddlLXRBM.Items.Add(new ListItem(_dr[0].ToString(), _dr[0].ToString()));
            }
        }
        catch
        {
        }
        // The old value is selected again only if it is still in the new list; otherwise the
        // "(全部)" item is selected.
        if (selectedValue != "")
        {
            ListItem item = ddlLXRBM.Items.FindByValue(selectedValue);
            if (item != null)
                ddlLXRBM.SelectedIndex = ddlLXRBM.Items.IndexOf(item);
            else
                ddlLXRBM.SelectedIndex = 0;
        }
        else
            ddlLXRBM.SelectedIndex = 0;
    }  
    private string filter
    {
        get
        {
            string _filter = "";

            // Index 0 is "(全部)", so only a real value adds a condition, with single quotes
            // doubled. For example, selecting A and searching li combines both conditions through
            // ConnectAndFilters.
            if (ddlLXRBM.SelectedIndex > 0)
                _filter = string.Format("lxrbm='{0}'",
                    ddlLXRBM.SelectedValue.Replace("'", "''"));
            if (txtLXRXM.Text != "")
                _filter = BaseHelper.ConnectAndFilters(_filter, string.Format("lxrxm like '%{0}%'",
                    txtLXRXM.Text));
            if (_filter == "")
                return "";
            return string.Format(" and {0} ", _filter);
        }
    }
    #endregion

    #region 分页属性
    /// <summary>
    /// pageSize is not kept in ViewState; Page_Load sets it again on each request before any click
    /// handler runs.
    /// </summary>
    private int pageSize;
    /// <summary>
    /// 当前页码。
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            // The page number is kept in ViewState and is 0 before the first bind.
            if (ViewState["CurrentPageNumber"] == null)
                return 0;
            return (int)ViewState["CurrentPageNumber"];
        }
        set
        {
            ViewState["CurrentPageNumber"] = value;
        }
    }
    /// <summary>
    /// 总记录数
    /// </summary>
    private int TotalRecordCount
    {
        get
        {
            if (ViewState["TotalRecordCount"] == null)
                return 0;
            return (int)ViewState["TotalRecordCount"];
        }
        set { ViewState["TotalRecordCount"] = value; }
    }
    /// <summary>
    /// 上一次查询数据的总页数
    /// </summary>
    private int PageCount
    {
        get
        {
            // Rounds up, so 23 records at 10 per page give 3 pages. Page_Load has already made
            // pageSize positive.
            return (int)Math.Ceiling((decimal)TotalRecordCount / pageSize);
        }
    }
    #endregion
    #region OrderBy属性
    private string orderBy
    {
        get
        {
            // Without a stored value, rows are sorted by LXRXM and then by OID, highest first. The
            // setter stores an empty string in place of null.
            if (ViewState["orderBy"] == null)
                return "LXRXM ASC, OID desc";
            return (string)ViewState["orderBy"];
        }
        set { ViewState["orderBy"] = value == null ? "" : value; }
    }
    #endregion
}
