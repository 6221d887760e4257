/*
 * Shows one user's login history in a paged grid, optionally limited to a date range. Page_Load
 * reads the userOid request parameter and, on the first request, calls btnQuery_Click, which runs
 * btnPageButton_Click as if the first-page button were pressed. The current page, page count and
 * total row count are kept in ViewState between postbacks. PageGridBind has to run before
 * ShowPageStatus, because it stores the counts that ShowPageStatus reads. GetPageGridSql builds
 * the filter, and PersonalInfoBll.GetUserLoginHistoryForPage returns one page of rows for it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Core.Database;
using System.Data.SqlClient;

public partial class PersonalAssistant_PersonalLoginHistory : BasePage
{
    #region System Events

   
    protected long userOid = 0;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // With no userOid parameter, or an empty one, the page binds nothing and userOid stays 0.
        if (string.Empty == base.GetParaValueAndJudge("userOid") || null == base.GetParaValueAndJudge("userOid"))
        {
            return;
        }
        // long.Parse throws if the parameter is not numeric.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        if (!this.IsPostBack)
        {
            //初始化grid
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);

        }
    }
    protected void btnQuery_Click(Object sender, EventArgs e)
    {
        //直接调用翻页
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as the sender so that the switch picks the first-page case; the
        // sender must be an ImageButton because of the cast below.
        btnPageButton_Click(this.btnFirstPage, null);
    }

    //得到查询用的sql语句
    public String GetPageGridSql()
    {
        DateTime StartTime = DateTime.Now;
        DateTime EndTime = DateTime.Now;
        // If either date box is empty, the filter is by user only and the dates are ignored.
        string whereSql = string.Format(" useroid={0}", userOid);
        if (txtStartTime.Text.Trim() != "" && txtEndTime.Text.Trim() != "")
        {
            StartTime = DateTime.Parse(txtStartTime.Text);
            EndTime = DateTime.Parse(txtEndTime.Text);
            // Adding one day and then using a strict less-than makes the end date inclusive: rows
            // up to the midnight that starts the next day match.
            EndTime = EndTime.AddDays(1);
            DatabaseHelper aConnHelper = new DatabaseHelper();
            // Both branches take the same yyyy-MM-dd HH:mm:ss strings; Oracle reads them with
            // to_date, the other branch with convert style 20.
            if (aConnHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                whereSql = string.Format(" useroid={0} and logintime>=to_date('{1}','yyyy-mm-dd hh24:mi:ss') and logintime<to_date('{2}','yyyy-mm-dd hh24:mi:ss') ", userOid, StartTime.ToString("yyyy-MM-dd HH:mm:ss"), EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                whereSql = string.Format(" useroid={0} and logintime>=convert(datetime,'{1}', 20) and logintime<convert(datetime,'{2}', 20) ", userOid, StartTime.ToString("yyyy-MM-dd HH:mm:ss"), EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }              
        return whereSql;
    }

    protected void btnPageButton_Click(Object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        // Without stored values, both counters default to 1, so navigation works before the first
        // bind has saved a page count.
        if (this.ViewState["nCurPage"] != null)
            nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        if (this.ViewState["nPageCount"] != null)
            nPageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        HtmlInputText inPageText = (HtmlInputText)FindControl("txtGoToPage");
        String sCmdName;
        int nInPageIndex;
        sCmdName = ((ImageButton)sender).ID;
        switch (sCmdName)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            // Next is clamped to the last page, so on page 3 of 3 it stays on 3.
            case "btnNextPage":
                nCurPage = nCurPage + 1;
                if (nCurPage > nPageCount)
                    nCurPage = nPageCount;
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                    nCurPage = nCurPage - 1;
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            // This case handles the go-to button. A non-numeric value, or one above the page
            // count, clears the box and returns without rebinding; with 5 pages, entering 7 does
            // this. A value below 1 does the same.
            default:
                try
                {
                    nInPageIndex = Convert.ToInt32(inPageText.Value);
                    if (nInPageIndex > nPageCount)
                    {
                        inPageText.Value = "";
                        return;
                    }
                }
                catch
                {
                    inPageText.Value = "";
                    return;
                }
                if (Convert.ToInt32(inPageText.Value) < 1)
                {
                    inPageText.Value = "";
                    return;
                }
                else
                {
                    if (Convert.ToInt32(inPageText.Value) > 0
                        && Convert.ToInt32(inPageText.Value) <= nPageCount)
                    {
                        nCurPage = Convert.ToInt32(inPageText.Value);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }
        // The new page is stored first because PageGridBind reads it from ViewState.
        this.ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }
    //绑定页面数据
    protected void PageGridBind()
    {
        GridView objPageGrid = (GridView)FindControl("CtrlGrid");
        if (null == objPageGrid)
        {
            return;
        }
        DataTable dataTable;
        int nTotalCount = 0;
        int nPageCount = -1;
        int nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out dataTable, out nPageCount, nCurPage, out nTotalCount);
        // These stored counts are what the next postback uses to clamp navigation and to fill the
        // status label.
        this.ViewState["nPageCount"] = nPageCount;//这个代表了总页数
        this.ViewState["totalCount"] = nTotalCount;//这个代表了总条数
        // If no table comes back, the grid keeps the rows it showed before.
        if (null == dataTable)
        {
            return;
        }
        objPageGrid.DataSource = dataTable;
        objPageGrid.DataBind();
    }
    //  设置翻页状态       
    protected void ShowPageStatus()
    {
        Label labpage = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int nPageSum = 0;
        nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        nPageSum = Convert.ToInt32(this.ViewState["totalCount"].ToString());
        // When there are no pages, the label shows page 0 instead of page 1.
        if (nPageCount == 0)
            nCurPage = 0;

        String sPageGo;
        sPageGo = "第" + nCurPage.ToString() + "页 / 共"
                  + nPageCount + "页 " + nPageSum + "条记录";

        // The current page and the total page count are passed as strings, together with the five
        // navigation buttons.
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        labpage.Text = sPageGo;
    }

    //得到需要查询历史记录中的用户信息的数据

    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        GridView objPageGrid = (GridView)FindControl("CtrlGrid");
        aPageCount = -1;
        totalCount = 0;
        // The filter is a condition fragment without the WHERE keyword.
        string sd = GetPageGridSql();

         msg = new PersonalInfoBll();
         // The page size comes from the grid's PageSize, and the call fills the page count and
         // total count by reference.
         aDataTable = msg.GetUserLoginHistoryForPage(aPageIndex, sd, objPageGrid.PageSize, ref aPageCount, ref totalCount);
         
    }

    #endregion


    protected void btnArcSearch_Click(object sender, EventArgs e)
    {

        // Resetting the grid's PageIndex does not drive paging here; btnQuery_Click resets the
        // page kept in ViewState to 1.
        CtrlGrid.PageIndex = 0;
        btnQuery_Click(null, null);
    } 

   
    /// <summary>
    /// A new instance is assigned on every data fetch.
    /// </summary>
    private PersonalInfoBll msg = null;

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Every bound row is passed to ChangeRowColor.
        ChangeRowColor(e);
    }
}
