/*
 * Pages through a grid of notices fetched from BulletinNoticeBll for the user id held in session,
 * filtered by the title and date text boxes. Both query entry points set the current page to 1 and
 * go through btnPageButton_Click, which works out the target page. PageGridBind then loads that
 * one page and stores the page count and total in ViewState, and ShowPageStatus draws the status
 * label and pager buttons. ViewState keys "nCurPage", "nPageCount" and "totalCount" carry the
 * paging state across postbacks, so ShowPageStatus must run after PageGridBind has stored them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Data;
using norviNia.Web.Business.BulletinNotice;

public partial class PersonalAssistant_NoticeSearchIssue : BasePage, IRequiresSessionState
{
    private BulletinNoticeBll notic;

    protected long userOid;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a "userOid" parameter the page returns early, leaving userOid at 0 and the grid
        // unbound.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
        {
            return;
        }
        // The id is read from Session, not from the parameter checked above, so Session must
        // already hold "UserOid".
        userOid = long.Parse(Session["UserOid"].ToString());
        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
        
    }

    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        // This resets the grid's own PageIndex, but the page actually shown comes from ViewState
        // "nCurPage".
        CtrlGrid.PageIndex = 0;
        btnQuery_Click(null, null);
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // Passing btnFirstPage as sender makes the switch below take the first-page case.
        btnPageButton_Click(btnFirstPage, null);
    }
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        // The sender must be an ImageButton, and its ID picks the case; any other ID, such as the
        // goto button's, falls to the typed page number.
        string sClickButton = ((ImageButton)sender).ID;
        switch (sClickButton)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // With 3 pages and the current page 3, next gives 4, which is clamped back to 3.
                nCurPage++;
                if (nCurPage > nPageCount)
                {
                    nCurPage = nPageCount;
                }
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                {
                    nCurPage--;
                }
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            default:
                // Bad input clears the box and returns without rebinding: "abc" hits the catch,
                // "5" with 3 pages fails the upper check, and "0" fails the lower check.
                int gotoInt = 0;
                try
                {
                    gotoInt = Convert.ToInt32(txtGoToPage.Value);
                    if (gotoInt > nPageCount)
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
                if (Convert.ToInt32(txtGoToPage.Value) > 0 && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                {
                    nCurPage = Convert.ToInt32(txtGoToPage.Value);
                }
                break;
        }
        // This must be stored before PageGridBind, which reads the page index back from ViewState.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }
    protected void PageGridBind()
    {
        GridView gridCtrl = (GridView)FindControl("CtrlGrid");
        if (gridCtrl == null)
        {
            return;
        }
        DataTable aDataTable;
        int totalCount = 0;
        int nPageCount = -1;
        int nPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out aDataTable, out nPageCount, nPageIndex, out totalCount);
        // Both counts are saved even when no table comes back, so ShowPageStatus still finds
        // values.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalCount;
        if (aDataTable == null)
        {
            return;
        }
        gridCtrl.DataSource = aDataTable;
        gridCtrl.DataBind();
    }
    protected void ShowPageStatus()
    {
        Label labelCtrl = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int totalCount = 0;
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        // With no records the label reads page 0 of 0 instead of page 1 of 0.
        if (nPageCount == 0)
        {
            nCurPage = 0;
        }
        string sPageStatus;
        sPageStatus = "第" + nCurPage.ToString() + "页 / 共" + nPageCount + "页 " + totalCount + "条记录";
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        labelCtrl.Text = sPageStatus;
    }
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        GridView gridCtrl = (GridView)FindControl("CtrlGrid");
        aPageCount = -1;
        totalCount = 0;
        notic = new BulletinNoticeBll();
        // The business call fills the page count and total through its ref arguments, and the page
        // size comes from the grid's PageSize.
        aDataTable = notic.GetNoIssueNotice(userOid, 2, txtTitle.Text, txtStartTime.Text, txtEndTime.Text, aPageIndex, gridCtrl.PageSize, ref aPageCount, ref totalCount);
    }
    /// <summary>
    /// 显示操作链接
    /// </summary>
    /// <param name="oid"></param>
    /// <param name="state"></param>
    /// <returns></returns>
    public string ShowOption(object oid, object processOid, object processTartDate, object state, object createDate)
    {
        string returnString = string.Empty;
        // State "1" yields a link to NoticeIssue.aspx carrying oid, ProcessOID and CreateDate.
        if (state.ToString() == "1")
        {
            returnString = "<a href='NoticeIssue.aspx?oid=" + oid.ToString() + "&ProcessOID=" + processOid.ToString() + "&CreateDate=" + processTartDate.ToString()+ " '>发布</a>";
            
        }
        // State "2" yields a link that calls the client function OpenUserModelDialogs, and any
        // other state yields an empty string.
        if (state.ToString() == "2")
        {
            returnString = "<a  onclick=\"OpenUserModelDialogs('" + oid.ToString() + "','" + processOid.ToString() + "','" + createDate + "')\" target='_self'>查 看</a>";
        }

        return returnString;
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);        
    }
}
