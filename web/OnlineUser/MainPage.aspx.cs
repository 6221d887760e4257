/*
 * Shows a paged grid of online-user counts for the department whose OID arrives as a request
 * parameter. Every navigation path ends in btnPageButton_Click, which works out the target page
 * from ViewState and stores it. It then calls PageGridBind to fetch that page and ShowPageStatus
 * to update the status label and buttons. PageGridBind saves the page count and record total in
 * ViewState, so the next postback can clamp page moves against them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using norviNia.Web.Business.OnlineUser;
using norviNia.Web.Common;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;

public partial class OnlineUser_MainPage : BasePage
{
    protected long userOid;
    protected string DepName;
    protected long DepOID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both parameters are parsed on every request, including postbacks, so DepOID is set
        // before any grid query runs.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        DepOID = long.Parse(GetParaValue("DepOID"));
        DepName = DepBll.GetDeptNameByOID(DepOID);

        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
     }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // Passing btnFirstPage as sender makes the switch select page 1; the null event args are
        // never read.
        btnPageButton_Click(btnFirstPage, null);
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage = 1;
        int nPageCount = 1;
        // On the first request nPageCount is not yet in ViewState, so it defaults to 1 until
        // PageGridBind stores the real value.
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        string id = ((ImageButton)sender).ID;

        switch (id)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            // Example: on page 3 of 3, next gives 4, which is clamped back to 3.
            case "btnNextPage":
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
            // Any other button ID reads the typed page number. Text that is not a number, or is
            // below 1 or above the page count, clears the box and returns without rebinding, so
            // the current page stays shown.
            default:
                {
                    try
                    {
                        int num = Convert.ToInt32(txtGoToPage.Value);
                        if (num > nPageCount)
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
                    else if (Convert.ToInt32(txtGoToPage.Value) > 0
                        && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                    {
                        nCurPage = Convert.ToInt32(txtGoToPage.Value);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }

        // Must be stored before PageGridBind, which reads the page index back from ViewState
        // rather than taking a parameter.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }

    protected void PageGridBind()
    {
        GridView gvCtrl = (GridView)FindControl("CtrlGrid");
        if (gvCtrl == null)
        {
            return;
        }

        DataTable aDataTable;
        int totalCount = 0;

        int nPageCount = -1;
        int nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out aDataTable, out nPageCount, nCurPage, out totalCount);

        // Page and record counts are saved even when no table comes back, because ShowPageStatus
        // reads them unconditionally.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalCount;
        // With no table, the grid keeps whatever it was bound to before.
        if (aDataTable == null)
        {
            return;
        }

        gvCtrl.DataSource = aDataTable;
        gvCtrl.DataBind();
    }

    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int totalCount = 0;
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());

        string strPageNavigate;
        // The label text shows the current page, the page count and the total record count.
        strPageNavigate = "第" + nCurPage.ToString() + "页 / 共" + nPageCount + "页 " + totalCount + "条记录";

        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lblPageNavigate.Text = strPageNavigate;
    }

    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        GridView GvCtrl = (GridView)FindControl("CtrlGrid");

        OnlineUserInfoBll OnlineUserInfoBll = new OnlineUserInfoBll();
        aPageCount = 0;
        totalCount = 0;
        int p1 = 0;
        int p2 = 0;
        // The page size comes from the grid's PageSize; p1 and p2 are passed by ref, but what they
        // return is not used here.
        aDataTable = OnlineUserInfoBll.LoadOnlineUserCountByDepForPage(DepOID, ref p1, ref p2, aPageIndex, GvCtrl.PageSize, ref aPageCount, ref totalCount);
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Row styling is left to the ChangeRowColor method this page inherits.
        this.ChangeRowColor(e);
    }
}
