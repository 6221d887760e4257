/*
 * Shows the signed-in user the notices addressed to them, with title, release time and read time,
 * filtered by read state, title text and release date range, and split into pages. On every
 * request Page_Load rejects anonymous users, settles the page size and cleans the title box. It
 * binds page 1 only on the first load; later requests rebind through btnSearch_Click or
 * btnPageButton_Click. Each bind builds a SQL query, fetches one page through
 * PublicAssistant.GetPagedDataTable, keeps the record count and page number in ViewState, and
 * renders the rows into dsHtmlString as an HTML table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MSPractice.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Model;
using norviNia.Core.Database;

public class notice_mine : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    #region 控件与字段

    /// <summary>
    /// Table markup produced by GetRenderHtml; it is set only when bindlist runs.
    /// </summary>
    protected string dsHtmlString;
    /// <summary>
    /// Page size for this request. Page_Load recomputes it before any click handler runs, and
    /// PageCount reads it.
    /// </summary>
    private int pageSize;
    protected System.Web.UI.WebControls.RadioButtonList rdStates;
    protected System.Web.UI.WebControls.TextBox txtTitle;
    protected MSPractice.Web.UI.WebControls.MspCalendar calStart;
    protected MSPractice.Web.UI.WebControls.MspCalendar calEnd;
    protected System.Web.UI.WebControls.Button btnSearch;
    protected System.Web.UI.WebControls.Label lbPageTip;
    protected System.Web.UI.WebControls.TextBox txtPageSize;
    protected System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected System.Web.UI.WebControls.TextBox txtGoToPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion

    #region Event Handler
    
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    #region Page_Load
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // An immediate expiry combined with NoCache keeps a stale copy of the list from being
        // reused.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user OID of zero or less counts as not signed in; the response is replaced with an
        // error and nothing is bound.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            norviNia.Utility.BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // Text that fails to parse leaves pageSize at 0, which is raised to the minimum of 5. A
        // positive xbizDataMaxPageSize caps the size: with a cap of 100, "abc" gives 5, "200"
        // gives 100 and "20" stays 20. A cap of 0 or less means no upper limit.
        int.TryParse(this.txtPageSize.Text, out pageSize);
        if (pageSize < 5)
        {
            pageSize = 5;
        }
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize)
        {
            pageSize = NewAssistant.xbizDataMaxPageSize;
        }

        // Writes the settled size back, so the box shows the value actually used.
        this.txtPageSize.Text = pageSize.ToString();

        // Strips single quotes, double quotes and percent signs before filter places the text
        // inside a LIKE pattern. This runs in Page_Load, ahead of the click handlers that build
        // the filter.
        this.txtTitle.Text = this.txtTitle.Text.Replace("'", "").Replace("\"", "").Replace("%", "").Trim();//清除特殊字符;

        // Only the first request binds here; postbacks rebind from the search and paging handlers.
        if (!this.IsPostBack)
        {
            bindlist(pageNumber: 1);
        }

        norviNia.Utility.BaseHelper.WebRegJSMustInFrame();
    }
    
    #endregion

    #region bind数据
    
    private void bindlist(int pageNumber)
    {
        try
        {
            // The query ends inside its WHERE clause, so filter can append " and ..." terms. Only
            // released notices (RELEASETIME not null) that are joined to this user's
            // FRM_NOTICEUSER rows are returned.
            string sql = string.Format(@"
                select b.OID, b.TITLE, b.RELEASETIME, a.READTIME 
                from FRM_NOTICEUSER a 
                inner join FRM_NOTICE b on a.NOTICEOID=b.OID and b.RELEASETIME is not null 
                where a.USEROID={0}
                ", NewAssistant.CurrentUserOID);
            
            sql += this.filter;
            
            int recordCount = 0;
            // The column argument is null for MySQL and "*" for other database types. pageNumber
            // is passed by ref, so the helper can return a different page number from the one
            // requested, and the returned value is the one stored.
            DataTable dt = norviNia.Core.PublicAssistant.GetPagedDataTable(sql, //基础SQL
                (_dbHelper.DatabaseType == norviNiaDatabaseType.MySql ? null : "*"), //列
                this.orderBy, //排序
                ref pageNumber, //当前页数(计算后)
                pageSize, //分页大小
                ref recordCount); //总计录数
            this.TotalRecordCount = recordCount; //保存分页数据
            // With no records the current page is stored as 0, not the requested page; this agrees
            // with PageCount, which is 0 when there are no records.
            if (this.TotalRecordCount == 0)
            {
                this.CurrentPageNumber = 0;
            }
            else
            {
                this.CurrentPageNumber = pageNumber;
            }
            this.dsHtmlString = GetRenderHtml(dt);

            //刷新翻页按钮
            NewAssistant.RefreshPageButtons(this.TotalRecordCount,
                this.CurrentPageNumber,
                this.PageCount,
                this.lbPageTip,
                this.txtGoToPage,
                this.imgbtnFirstPage,
                this.imgbtnPriorPage,
                this.imgbtnNextPage,
                this.imgbtnLastPage,
                this.imgbtnGotoPage);
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            // The ThreadAbortException catch above swallows the exception raised by Response.End
            // and Response.Redirect; any other error replaces the response with its message.
            NewAssistant.ClearResponseAndShowError(this.Response, ex.Message);
        }
    }

    /// <summary>
    /// 输出列表HTML代码
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    private string GetRenderHtml(DataTable dt)
    {
        string cellHeadTemplate = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        string cellTemplate = "<td class=\"dsCell{0}\" nowrap>{1}</td>";
        // The title link calls the client function onreadntc with the notice OID.
        string linkTemplate = "<a href=\"javascript:onreadntc({0});\">{1}</a>";

        string strReturn = "";

        //表头
        strReturn += "<table class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">";
        strReturn += "<tr class=\"dsRowHead\">";
        strReturn += string.Format(cellHeadTemplate, "标题");
        strReturn += string.Format(cellHeadTemplate, "发布时间");
        strReturn += string.Format(cellHeadTemplate, "阅读时间");
        strReturn += "</tr>";

        //数据
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            string cssAlt = "";
            // Odd rows add the Alt suffix to both row and cell classes: row 0 uses dsRow and
            // dsCell, row 1 uses dsRowAlt and dsCellAlt. The mouseover script saves the row's
            // class in a global variable, and mouseout restores it.
            if (i % 2 != 0)
            {
                cssAlt = "Alt";
            }
            strReturn += "<tr class=\"dsRow" + cssAlt + "\" " + "onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\"" + " onmouseout=\"this.className=currentClassName;\">";

            DataRow dr = dt.Rows[i];

            //标题
            string cellText = string.Format(linkTemplate, dr["OID"], norviNia.Utility.BaseHelper.WebReplaceForInnerText(dr["TITLE"].ToString()));
            strReturn += string.Format(cellTemplate, cssAlt, cellText);

            //发布时间
            cellText = "&nbsp;";
            // A null release or read time renders as &nbsp; rather than as an empty cell; both
            // dates use the same 24-hour format.
            if (dr["RELEASETIME"] != DBNull.Value)
            {
                DateTime date = (DateTime)dr["RELEASETIME"];
                cellText = date.ToString("yyyy-MM-dd HH:mm:ss");
            }
            strReturn += string.Format(cellTemplate, cssAlt, cellText);

            //阅读时间
            cellText = "&nbsp;";
            if (dr["READTIME"] != DBNull.Value)
            {
                cellText =((DateTime) dr["READTIME"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            strReturn += string.Format(cellTemplate, cssAlt, cellText);



            strReturn += "</tr>";
        }
        // With no rows, the result is still a table holding the header row alone.
        strReturn += "</table>";

        return strReturn;
    }
    #endregion

    #endregion

    #region 方法

    /// <summary>
    /// SQL过虑
    /// </summary>
    private string filter
    {
        get
        {
            string strFilter = "";

            // SelectedIndex 1 keeps unread notices and 2 keeps read ones; index 0 or no selection
            // adds no read-state term.
            if (rdStates.SelectedIndex == 1)
            {
                strFilter = "a.READTIME is null";
            }
            else if (rdStates.SelectedIndex == 2)
            {
                strFilter = "a.READTIME is not null";
            }

            if (this.txtTitle.Text != "")
            {
                // ConnectAndFilters joins the title term to any read-state term already built.
                strFilter = norviNia.Utility.BaseHelper.ConnectAndFilters(strFilter, string.Format("b.TITLE like '%{0}%'", this.txtTitle.Text));
            }

            // The date term is built from the two calendars' selected dates and joined in the same
            // way.
            string strDateFilter = norviNia.Core.PublicAssistant.GetColumnDateFilter("b.RELEASETIME", this.calStart.SelectedDate, this.calEnd.SelectedDate);

            strFilter = norviNia.Utility.BaseHelper.ConnectAndFilters(strFilter, strDateFilter);

            // An empty result adds nothing. Otherwise the leading " and " continues the WHERE
            // clause that bindlist's query ends with; for example, unread with no other terms
            // gives " and a.READTIME is null ".
            if (strFilter == "")
            {
                return "";
            }
            return " and " + strFilter + " ";
        }
    }

    /// <summary>
    /// 排序规则
    /// </summary>
    private string orderBy
    {
        get
        {
            // Newest release first, with OID descending to order notices released at the same
            // moment.
            return "b.RELEASETIME desc, b.OID desc";
        }
    }

    #endregion

    #region ViewState数据保存
    //标明ViewState中变量来自哪一个方法

    /// <summary>
    /// 当前页的页码.
    /// </summary>
    private int CurrentPageNumber
    {
        get
        {
            // A missing ViewState entry reads as 0, so a page that has never bound reports page 0
            // and zero records.
            if (this.ViewState["CurrentPageNumber"] == null)
            {
                return 0;
            }
            return (int)this.ViewState["CurrentPageNumber"];
        }
        set
        {
            this.ViewState["CurrentPageNumber"] = value;
        }
    }


    /// <summary>
    /// 总页数. 
    /// </summary>
    private int PageCount
    {
        get
        {
            // Rounds up: 23 records at 10 per page give 2.3, so 3 pages, and 0 records give 0
            // pages. The decimal cast keeps the division from truncating.
            return (int)Math.Ceiling(this.TotalRecordCount / (decimal)pageSize);
        }
    }

    /// <summary>
    /// 记录数量.
    /// </summary>
    private int TotalRecordCount
    {
        get
        {
            if (this.ViewState["TotalRecordCount"] == null)
            {
                return 0;
            }
            return (int)this.ViewState["TotalRecordCount"];
        }
        set
        {
            this.ViewState["TotalRecordCount"] = value;
        }
    }
    #endregion
    #region btnPageButton_Click
    
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // The command is the clicked button's CommandArgument, trimmed and lower-cased; a missing
        // or empty argument acts as "first".
        string command = "";
        if (sender != null && sender is IButtonControl)
        {
            command = ((IButtonControl)sender).CommandArgument + "";
        }

        command = command.Trim().ToLower();
        if (command == "")
        {
            command = "first";
        }

        int pageNumber = this.CurrentPageNumber;

        switch (command)
        {
            case "first":
                pageNumber = 1;
                break;
            // previous and next move one page from the stored page number; for example, from page
            // 3 they give 2 and 4.
            case "previous":
                pageNumber--;
                break;
            case "next":
                pageNumber++;
                break;
            case "last":
                pageNumber = this.PageCount;
                break;

            case "goto":
                // A non-numeric value in the goto box parses to 0. Any unrecognised command leaves
                // the stored page number unchanged and rebinds that page.
                int.TryParse(this.txtGoToPage.Text, out pageNumber);
                break;
        }
        this.bindlist(pageNumber);
    }
    
    #endregion

    #region btnSearch_Click
    
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search always starts again from page 1.
        this.bindlist(1);
    }
    
    #endregion

    #region Profile

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // Casts the current request's profile to DefaultProfile.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #endregion
}
