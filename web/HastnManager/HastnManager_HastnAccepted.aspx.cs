/*
 * Shows two paged grids of records for the user identified by GetParaValueAndJudge("UserOid").
 * HastnAcceptedInfo is filled from GetHastnInfoByOther and HastnAcceptedBackedInfo from
 * GetOldHastnInfoByOther, and both are filtered by the start and end date text boxes. Each grid
 * runs its own chain: a query handler resets the page to 1, a page-button handler picks the target
 * page and stores it in ViewState, the bind method fetches the rows and records the page and
 * record counts, and the status method redraws the navigation. The first grid uses the ViewState
 * keys nCurPage, nPageCount and nTotalRecordCount, and the second uses the same keys with a 1
 * suffix, so the two never overwrite each other's position.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.Hastn;

public partial class HastnManager_HastnAccepted : BasePage
{
    /// <summary>
    /// Picks a length from the client screen width: 1400 or more gives 110, 1280 to 1399 gives 60,
    /// anything narrower gives 26. For example, a width of 1366 yields 60.
    /// </summary>
    protected int sublen
    {
        get
        {
            if (NewAssistant.ClientScreenWidth >= 1400)
                return 110;
            else if (NewAssistant.ClientScreenWidth >= 1280)
                return 60;
            else
                return 26;
        }
    }
    /// <summary>
    /// Both grids are loaded only on the first request; postbacks rely on the page numbers kept in
    /// ViewState.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);

            ViewState["nCurPage1"] = 1;
            btnQuery1_Click(null, null);
        }
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // The first-page button is passed as sender because btnPageButton_Click chooses its action
        // from the sender's ID, so the sender must be a non-null ImageButton.
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// 翻页按钮
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // Both values default to 1 when ViewState has none yet, as on the very first call before
        // any bind has stored a page count.
        int nTempCurPage = 1;
        int nTempPageCount = 1;
        if (ViewState["nCurPage"] != null)
        {
            nTempCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nTempPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        System.Web.UI.HtmlControls.HtmlInputText txtGoToPage1 = (System.Web.UI.HtmlControls.HtmlInputText)FindControl("txtGoToPage");
        string sButtonName = ((ImageButton)sender).ID;

        // Next is capped at the page count, so with 3 pages, Next from page 3 stays on 3. Prior
        // never goes below 1. Last with a page count of 0 sets the page to 0.
        switch (sButtonName)
        {
            case "btnFirstPage":
                nTempCurPage = 1;
                break;
            case "btnNextPage":
                nTempCurPage = nTempCurPage + 1;
                if (nTempCurPage > nTempPageCount)
                    nTempCurPage = nTempPageCount;
                break;
            case "btnPriorPage":
                if (nTempCurPage > 1)
                    nTempCurPage = nTempCurPage - 1;
                break;
            case "btnLastPage":
                nTempCurPage = nTempPageCount;
                break;
            // Any other button ID reads the typed page number instead. A non-numeric entry, or one
            // above the page count, clears the box and returns before ViewState or the grid
            // change. For example, with 5 pages, "7" is rejected and "4" moves to page 4.
            default:
                int nGotoPage;
                try
                {
                    nGotoPage = Convert.ToInt32(txtGoToPage1.Value);
                    if (nGotoPage > nTempPageCount)
                    {
                        txtGoToPage1.Value = "";
                        return;
                    }
                }
                catch
                {
                    txtGoToPage1.Value = "";
                    return;
                }
                // A null box value converts to 0, passes the check above, and is rejected here
                // because it is below 1.
                if (Convert.ToInt32(txtGoToPage1.Value) < 1)
                {
                    txtGoToPage1.Value = "";
                    return;
                }
                else
                {
                    if (Convert.ToInt32(txtGoToPage1.Value) > 0 &&
                        Convert.ToInt32(txtGoToPage1.Value) <= nTempPageCount)
                    {
                        nTempCurPage = Convert.ToInt32(txtGoToPage1.Value);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }
        // The page must be stored before binding because PageGridBind reads it back from
        // ViewState, and ShowPageStatus then reads what the bind stored.
        ViewState["nCurPage"] = nTempCurPage;
        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void PageGridBind()
    {
        // Returns quietly if the grid is not found, leaving ViewState page counts unchanged.
        GridView UserInfo = (GridView)FindControl("HastnAcceptedInfo");
        if (UserInfo == null)
            return;
        DataTable table;
        int nPageCount = -1;
        int nPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());

        GetPageGridDataSetInfo(out table, out nPageCount, nPageIndex);

        // The page count is saved even when no table came back, so the next Next or Last click
        // clamps against it (0 in that case).
        ViewState["nPageCount"] = nPageCount;
        if (table == null)
        {
            return;
        }
        UserInfo.DataSource = table;
        UserInfo.DataBind();
    }

    /// <summary>
    /// 工具栏显示控制
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int nTotalRecordCount = 1;

        // These keys must already be set by PageGridBind and GetPageGridDataSetInfo. The total
        // count may be stored as a string or an int, and ToString handles both.
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        nTotalRecordCount = Convert.ToInt32(ViewState["nTotalRecordCount"].ToString());

        // With no pages, the current page and the total are forced to 0 as well, so the navigation
        // shows 0 of 0 rather than page 1.
        if (nPageCount == 0)
        {
            // 无纪录或有纪录
            nPageCount = 0;
            nCurPage = nPageCount;
            nTotalRecordCount = nPageCount;
        }
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        lblPageNavigate.Text = GetPageInfo(nCurPage.ToString(), nPageCount.ToString(), nTotalRecordCount.ToString());
    }

    /// <summary>
    /// With an empty user id, returns a null table, a page count of 0 and a total of 0. Otherwise
    /// long.Parse converts the id, which throws if the id is not numeric. The page size comes from
    /// the grid, the page and total counts are filled through ref, and the date box texts are
    /// passed as typed.
    /// </summary>
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex)
    {
        GridView UserInfo = (GridView)FindControl("HastnAcceptedInfo");
        long userOid = 0;
        int aTotalRecordCount = 0;
        DataTable dt;
        aPageCount = 0;
        string userID = GetParaValueAndJudge("UserOid");
        if (!userID.Equals(""))
        {
            userOid = long.Parse(userID);
            HastnBll bll = new HastnBll();
            dt = bll.GetHastnInfoByOther(userOid, aPageIndex, UserInfo.PageSize, ref aPageCount, ref aTotalRecordCount, Txt_StartDate.Text, Txt_EndDate.Text);
            aDataTable = dt;
            if (dt != null)
            {
                // The grid is bound inside this method and bound again by PageGridBind when the
                // table is not null.
                base.PageGridViewBind(HastnAcceptedInfo, dt);
                ViewState["nTotalRecordCount"] = aTotalRecordCount.ToString();
            }
            else
            {
                // A null result is still handed to PageGridViewBind, and the total is stored as
                // the int 0 instead of a string.
                base.PageGridViewBind(HastnAcceptedInfo, dt);
                ViewState["nTotalRecordCount"] = 0;
            }
        }
        else
        {
            aDataTable = null;
            aPageCount = 0;
            ViewState["nTotalRecordCount"] = 0;
        }
    }
    /// <summary>
    /// Every row gets ChangeRowColor. In data rows, angle brackets in the two labels are replaced
    /// with entities so that markup in the data displays as text. For example, "&lt;b&gt;" shows
    /// literally.
    /// </summary>
    protected void HastnAcceptedInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbGZZT = (Label)e.Row.FindControl("lbGZZT");
            lbGZZT.Text = lbGZZT.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            Label lbDBNR = (Label)e.Row.FindControl("lbDBNR");
            lbDBNR.Text = lbDBNR.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }

    /// <summary>
    /// A radio value of "1" reloads the first grid from page 1, and "2" reloads the second. Any
    /// other value reloads neither unless the back flag is set.
    /// </summary>
    protected void BtnQuery_Click(object sender, System.EventArgs e)
    {
        string flag = RadioList_Flag.SelectedItem.Value.ToString();
        string backFlag = IsHastnBack.Value;
        if (flag.Equals("1"))
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
        else if(flag.Equals("2"))
        {
            ViewState["nCurPage1"] = 1;
            btnQuery1_Click(null, null);
        }
        //返回后刷新当前页
        if(backFlag == "1")
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
            ViewState["nCurPage1"] = 1;
            btnQuery1_Click(null, null);
            IsHastnBack.Value = "0";
        }
    }

    protected void HastnAcceptedInfo_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string argument = e.CommandArgument.ToString();
        if (e.CommandName == "Issued")
        {
            if (argument != "")
            {

            }
        }
    }

    protected void btnQuery1_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage1"] = 1;
        // Mirrors btnQuery_Click for the second grid, passing btnFirstPage1 so the handler below
        // matches on its ID.
        btnPageButton1_Click(btnFirstPage1, null);
    }

    /// <summary>
    /// 翻页按钮
    /// </summary>
    protected void btnPageButton1_Click(object sender, ImageClickEventArgs e)
    {
        int nTempCurPage = 1;
        int nTempPageCount = 1;
        if (ViewState["nCurPage1"] != null)
        {
            nTempCurPage = Convert.ToInt32(ViewState["nCurPage1"].ToString());
        }
        if (ViewState["nPageCount1"] != null)
        {
            nTempPageCount = Convert.ToInt32(ViewState["nPageCount1"].ToString());
        }

        // This handler uses the "txtGoToPage1" box, while the first grid's handler uses
        // "txtGoToPage". The local variable name is the same in both.
        System.Web.UI.HtmlControls.HtmlInputText txtGoToPage1 = (System.Web.UI.HtmlControls.HtmlInputText)FindControl("txtGoToPage1");
        string sButtonName = ((ImageButton)sender).ID;

        switch (sButtonName)
        {
            case "btnFirstPage1":
                nTempCurPage = 1;
                break;
            case "btnNextPage1":
                nTempCurPage = nTempCurPage + 1;
                if (nTempCurPage > nTempPageCount)
                    nTempCurPage = nTempPageCount;
                break;
            case "btnPriorPage1":
                if (nTempCurPage > 1)
                    nTempCurPage = nTempCurPage - 1;
                break;
            case "btnLastPage1":
                nTempCurPage = nTempPageCount;
                break;
            default:
                int nGotoPage;
                try
                {
                    nGotoPage = Convert.ToInt32(txtGoToPage1.Value);
                    if (nGotoPage > nTempPageCount)
                    {
                        txtGoToPage1.Value = "";
                        return;
                    }
                }
                catch
                {
                    txtGoToPage1.Value = "";
                    return;
                }
                if (Convert.ToInt32(txtGoToPage1.Value) < 1)
                {
                    txtGoToPage1.Value = "";
                    return;
                }
                else
                {
                    if (Convert.ToInt32(txtGoToPage1.Value) > 0 &&
                        Convert.ToInt32(txtGoToPage1.Value) <= nTempPageCount)
                    {
                        nTempCurPage = Convert.ToInt32(txtGoToPage1.Value);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }
        // Stored under nCurPage1 before binding, because PageGridBind1 and ShowPageStatus1 read
        // the second grid's position from that key.
        ViewState["nCurPage1"] = nTempCurPage;
        PageGridBind1();
        ShowPageStatus1();
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void PageGridBind1()
    {
        GridView UserInfo = (GridView)FindControl("HastnAcceptedBackedInfo");
        if (UserInfo == null)
            return;
        DataTable table;
        int nPageCount = -1;
        int nPageIndex = Convert.ToInt32(ViewState["nCurPage1"].ToString());

        GetPageGridDataSetInfo1(out table, out nPageCount, nPageIndex);

        // The second grid's page count goes to nPageCount1, which is what the Next and Last clamps
        // above read.
        ViewState["nPageCount1"] = nPageCount;
        if (table == null)
        {
            return;
        }
        UserInfo.DataSource = table;
        UserInfo.DataBind();
    }

    /// <summary>
    /// 工具栏显示控制
    /// </summary>
    protected void ShowPageStatus1()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate1");
        int nCurPage = 1;
        int nPageCount = 1;
        int nTotalRecordCount = 1;

        nCurPage = Convert.ToInt32(ViewState["nCurPage1"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount1"].ToString());
        nTotalRecordCount = Convert.ToInt32(ViewState["nTotalRecordCount1"].ToString());

        // As for the first grid, zero pages shows the current page and the total as 0.
        if (nPageCount == 0)
        {
            // 无纪录或有纪录
            nPageCount = 0;
            nCurPage = nPageCount;
            nTotalRecordCount = nPageCount;
        }
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage1, btnPriorPage1, btnNextPage1, btnLastPage1, btnGotoPage1);

        lblPageNavigate.Text = GetPageInfo(nCurPage.ToString(), nPageCount.ToString(), nTotalRecordCount.ToString());
    }

    protected void GetPageGridDataSetInfo1(out DataTable aDataTable, out int aPageCount, int aPageIndex)
    {
        GridView UserInfo = (GridView)FindControl("HastnAcceptedBackedInfo");
        long userOid = 0;
        int aTotalRecordCount = 0;
        DataTable dt;
        aPageCount = 0;
        string userID = GetParaValueAndJudge("UserOid");
        if (!userID.Equals(""))
        {
            userOid = long.Parse(userID);
            HastnBll bll = new HastnBll();
            // Same parameters as the first grid's query, but rows come from
            // GetOldHastnInfoByOther, and the total goes to nTotalRecordCount1.
            dt = bll.GetOldHastnInfoByOther(userOid, aPageIndex, UserInfo.PageSize, ref aPageCount, ref aTotalRecordCount, Txt_StartDate.Text, Txt_EndDate.Text);
            aDataTable = dt;
            if (dt != null)
            {
                base.PageGridViewBind(HastnAcceptedBackedInfo, dt);
                ViewState["nTotalRecordCount1"] = aTotalRecordCount.ToString();
            }
            else
            {
                base.PageGridViewBind(HastnAcceptedBackedInfo, dt);
                ViewState["nTotalRecordCount1"] = 0;
            }
        }
        else
        {
            aDataTable = null;
            aPageCount = 0;
            ViewState["nTotalRecordCount1"] = 0;
        }
    }
    /// <summary>
    /// Applies the same row coloring and angle-bracket escaping to the second grid's lbGZZT and
    /// lbDBNR labels.
    /// </summary>
    protected void HastnAcceptedBackedInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbGZZT = (Label)e.Row.FindControl("lbGZZT");
            lbGZZT.Text = lbGZZT.Text.Replace("<", "&lt;").Replace(">", "&gt;");
            Label lbDBNR = (Label)e.Row.FindControl("lbDBNR");
            lbDBNR.Text = lbDBNR.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
