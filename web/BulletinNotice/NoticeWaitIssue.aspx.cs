/*
 * Lists the current user's unissued notices in a paged grid, filtered by title and a start/end
 * time. Paging state lives in ViewState: nCurPage is set by the button handler, and nPageCount and
 * totalCount are filled by each data fetch and then read by the status display. Each rebind runs
 * through btnPageButton_Click, then PageGridBind and GetPageGridDataSetInfo, and finally
 * ShowPageStatus. Clicking a title redirects to NoticeIssue.aspx with the filters and current page
 * in the URL. A return carrying "back" restores both.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Business.BulletinNotice;
using System.Data;
public class PersonalAssistant_NoticeWaitIssue : BasePage
{
    /// <summary>
    /// 通知公告
    /// </summary>
    private BulletinNoticeBll notic;
    /// <summary>
    /// Parsed from the userOid parameter on every request. Each data fetch passes it to the
    /// business layer.
    /// </summary>
    protected long userOid;
    protected HtmlHead Head1;
    protected Panel Panel1;
    protected TextBox txtTitle;
    protected TextBox txtStartTime;
    protected TextBox txtEndTime;
    protected Button QueryWatch;
    protected Panel Panel2;
    protected Panel Panel5;
    protected GridView CtrlGrid;
    protected Label lblPageNavigate;
    protected ImageButton btnFirstPage;
    protected ImageButton btnPriorPage;
    protected ImageButton btnNextPage;
    protected ImageButton btnLastPage;
    protected HtmlInputText txtGoToPage;
    protected ImageButton btnGotoPage;
    protected HtmlGenericControl CustomPager;
    protected Panel Panel6;
    protected HtmlForm form1;

    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a userOid value the page stops here, so nothing is bound and paging state is
        // never initialised.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }


        // long.Parse throws on any non-numeric userOid.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            // This first bind must run before GetParament, because it stores the nPageCount that
            // the restored page is clamped against.
            btnQuery_Click(null, null);
            if (Request.QueryString["back"] != null && Request.QueryString["back"].ToString() != string.Empty)
            {
                GetParament();
            }
        }
    }
    #region 查询按钮事件
    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        // Paging actually follows ViewState nCurPage, which btnQuery_Click resets, so this line
        // only keeps the grid's own index at zero.
        CtrlGrid.PageIndex = 0;
        btnQuery_Click(null, null);
    }
    #endregion 

    #region 查询按钮事件
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // Passing btnFirstPage as sender makes the shared handler take its first-page branch.
        btnPageButton_Click(btnFirstPage, null);
    }
    #endregion 

    #region 分页按钮
    /// <summary>
    /// Shared by all paging buttons, which are told apart by control ID. Any ID that is not a
    /// first, next, prior or last button falls to the go-to-page branch.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }

        int nPageCount = 1;
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        string aButtonName = ((ImageButton)sender).ID;
        switch (aButtonName)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Next is clamped to the page count, so with 3 pages a click on page 3 stays on 3.
                nCurPage = nCurPage + 1;
                if (nCurPage > nPageCount)
                {
                    nCurPage = nPageCount;
                }
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                {
                    nCurPage = nCurPage - 1;
                }
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            default:
                // A go-to value that is non-numeric, below 1 or above the page count clears the
                // box and returns without rebinding. With 4 pages, "5" is rejected.
                try
                {
                    int curPage = Convert.ToInt32(txtGoToPage.Value);
                    if (curPage > nPageCount)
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
                if (Convert.ToInt32(txtGoToPage.Value) > 0
                    && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                {
                    nCurPage = Convert.ToInt32(txtGoToPage.Value);
                }
                else
                {
                    return;
                }
                break;
        }
        // The chosen page is stored before the rebind, because PageGridBind reads it back from
        // ViewState.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }
    #endregion 

    #region 分页绑定
    protected void PageGridBind()
    {
        GridView aGridView = (GridView)FindControl("CtrlGrid");

        if (aGridView == null)
            return;

        DataTable aDataTable = null;
        int totalCount = 0;
        int aPageCount = -1;
        int aPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());

        GetPageGridDataSetInfo(out aDataTable, out aPageCount, aPageIndex, out totalCount);
        // Counts are stored even when no table comes back, and ShowPageStatus reads them
        // afterwards.
        ViewState["nPageCount"] = aPageCount;
        ViewState["totalCount"] = totalCount;

        // With a null table the grid keeps whatever it showed before.
        if (aDataTable == null)
            return;

        aGridView.DataSource = aDataTable;
        aGridView.DataBind();
    }
    #endregion 

    #region ShowPageStatus
    protected void ShowPageStatus()
    {
        Control aLabel = FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int totalCount = 0;
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        // With no records, the status reads page 0 of 0.
        if (nPageCount == 0)
        {
            nCurPage = 0;
        }
        string strPageStatus = "第" + nCurPage.ToString()
            + "页 / 共" + nPageCount + "页 " + totalCount + "条记录";

        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(),
            btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        ((Label)aLabel).Text = strPageStatus;
    }
    #endregion 

    #region 获取分页数据
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        GridView aGridView = (GridView)this.FindControl("CtrlGrid");
        aPageCount = -1;
        totalCount = 0;
        notic = new BulletinNoticeBll();
        // The page count and total are returned through ref, and the fixed 1 is passed as the
        // business layer's status argument.
        aDataTable = notic.GetNoIssueNotice(userOid, 1, txtTitle.Text, txtStartTime.Text, txtEndTime.Text, aPageIndex, aGridView.PageSize, ref aPageCount, ref totalCount);

    }
    #endregion 
    
    #region 改变行颜色
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
    }
    #endregion
    #region 点击标题打开消息
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "ShowNotice")
        {
            string OIDStr = e.CommandArgument.ToString();
            if (OIDStr != string.Empty)
            {
                // CommandArgument is expected as "oid,processOID,createDate". Arguments with fewer
                // than three parts are ignored.
                string[] OIDArr = OIDStr.Split(new char[1] { ',' });
                if (OIDArr.Length >= 3)
                {
                    // The filter texts and current page travel in the URL, so that the list can be
                    // rebuilt when the user comes back.
                    string startUrl = "NoticeIssue.aspx?oid=" + OIDArr[0].ToString() + "&ProcessOID=" + OIDArr[1].ToString() + "&CreateDate=" + OIDArr[2].ToString()
                                     + "&Title=" + txtTitle.Text + "&BegTime=" + txtStartTime.Text
                                      + "&EndTime=" + txtEndTime.Text + "&ncurPage=" + ViewState["nCurPage"].ToString() + "";
                    Response.Redirect(startUrl);
                }
            }
        }
    }
    #endregion

    #region 带参数回到主页面
    private void GetParament()
    {

        txtTitle.Text = Request.QueryString["Title"].ToString();
        txtStartTime.Text = Request.QueryString["BegTime"].ToString();
        txtEndTime.Text = Request.QueryString["EndTime"].ToString();
        if (Request.QueryString["bcurPage"] != null && Request.QueryString["bcurPage"].ToString() != string.Empty)
        {
            // The page is stored one lower and then advanced by a simulated Next click, which
            // clamps it to the current page count. For example, bcurPage=3 becomes 2 and then 3,
            // or stays at 2 if only two pages exist now.
            ViewState["nCurPage"] = (int.Parse(Request.QueryString["bcurPage"].ToString()) - 1);
            btnPageButton_Click(btnNextPage, null);
        }

    }
    #endregion

   
}
