/*
 * Lists one department's online users in a paged grid. Page_Load reads userOid and DepOID and
 * looks up DepName; on the first request it sets page 1 and calls btnQuery_Click, which goes
 * through btnPageButton_Click as if the first-page button were clicked. btnPageButton_Click works
 * out the target page and stores it in ViewState. PageGridBind then fetches that page and stores
 * nPageCount and totalCount, and ShowPageStatus reads all three to set the label and buttons.
 * ViewState is the only state these steps share, so PageGridBind must run before ShowPageStatus.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.OnlineUser;
using norviNia.Web.Business.Console;

public partial class OnlineUser_MainPage : BasePage
{
    protected long userOid;
    protected string DepName;
    protected long DepOID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // long.Parse throws if either parameter is missing or not numeric.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        DepOID = long.Parse(GetParaValue("DepOID"));
        DepName = DepBll.GetDeptNameByOID(DepOID);
        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            // Passing nulls is harmless because btnQuery_Click ignores both arguments.
            btnQuery_Click(null, null);
        }
    }
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // The sender's ID, btnFirstPage, selects the first-page case below; e is not read.
        btnPageButton_Click(btnFirstPage, null);
    }
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // These defaults apply before the first bind, when ViewState holds no page count yet.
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

        HtmlInputText txtPageText = (HtmlInputText)FindControl("txtGoToPage");
        // A sender that is not an ImageButton throws here. The button's ID picks the navigation
        // rule.
        string ImgBtnId = ((ImageButton)sender).ID;
        switch (ImgBtnId)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Next and prior are clamped, e.g. with 5 pages, next from page 5 stays on 5 and
                // prior from page 1 stays on 1.
                nCurPage++;
                if (nCurPage > nPageCount) nCurPage = nPageCount;
                break;
            case "btnPriorPage":
                if (nCurPage > 1) nCurPage--;
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            // Any other button ID, such as the go-to button, takes its target page from the
            // txtGoToPage box.
            default:
                //检查输入是否为数字
                try
                {
                    // Non-numeric input throws and lands in the catch; input above the page count
                    // clears the box. Both return without rebinding.
                    int pageTest = Convert.ToInt32(txtPageText.Value);
                    if (pageTest > nPageCount)
                    {
                        txtPageText.Value = "";
                        return;
                    }
                }
                catch
                {
                    txtPageText.Value = "";
                    return;
                }
                // With 5 pages, "3" goes to page 3, while "0" or "7" clears the box and keeps the
                // current page.
                if (Convert.ToInt32(txtPageText.Value) < 1)
                {
                    txtPageText.Value = "";
                    return;
                }
                if (Convert.ToInt32(txtPageText.Value) > 0 && Convert.ToInt32(txtPageText.Value) <= nPageCount)
                {
                    nCurPage = Convert.ToInt32(txtPageText.Value);
                }
                else
                {
                    return;
                }
                break;
        }
        // Stored before binding, because PageGridBind reads the page number from ViewState rather
        // than from this local.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus(); //显示当前的页次等信息
    }
    /// <summary>
    /// 重新绑定数据
    /// </summary>
    protected void PageGridBind()
    {
        GridView datagrid1 = (GridView)FindControl("CtrlGrid");
        if (datagrid1 == null)
        {
            return;
        }
        DataTable dtTemp = null;

        int rowCount = 0;
        int nPageCount = -1;
        int nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out dtTemp, out nPageCount, nCurPage, out rowCount);

        // Saved before the null check, so ShowPageStatus sees the new counts even when no table
        // comes back.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = rowCount;

        // With a null table the grid is not rebound and keeps whatever it showed before.
        if (dtTemp == null)
        {
            return;
        }
        datagrid1.DataSource = dtTemp; //绑定到数据源
        datagrid1.DataBind();//绑定
    }

    /// <summary>
    /// 设置导航文字和导航栏灰度状态
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblNavigate = (Label)FindControl("lblPageNavigate");

        int nCurPage = 1;
        int nPageCount = 1;
        int TotalCount = 0;

        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        TotalCount = Convert.ToInt32(ViewState["totalCount"].ToString());

        // For example, page 2 of 5 with 48 records gives "第2页 / 共5页 48条记录".
        string CurPosition = "第" + nCurPage.ToString() + "页 / 共" + nPageCount + "页 " + TotalCount + "条记录";

        // The page numbers are passed as strings, together with the five navigation buttons.
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage,
        btnLastPage, btnGotoPage);
        lblNavigate.Text = CurPosition;
    }

    /// <summary>
    /// 得到数据集和总页数及记录总数
    /// </summary>
    /// <param name="aDataTable"></param>
    /// <param name="aPageCount"></param>
    /// <param name="aPageIndex"></param>
    /// <param name="totalCount"></param>
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        GridView datagrid1 = (GridView)FindControl("CtrlGrid");

        OnlineUserInfoBll onlineUserBll = new OnlineUserInfoBll();

        // ref arguments must be initialised before the call; the business method fills them in.
        aPageCount = 0;
        totalCount = 0;
        int total = 0, nTotal = 0;
        // The rows fetched per page follow the grid's PageSize setting.
        aDataTable = onlineUserBll.LoadOnlineUserCountByDepForPage(DepOID, ref total, ref nTotal, aPageIndex, datagrid1.PageSize, ref aPageCount, ref totalCount);
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Runs once for each row as it is bound.
        ChangeRowColor(e);
    }
}
