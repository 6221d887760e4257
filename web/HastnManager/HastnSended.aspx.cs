/*
 * Shows two paged lists for the user given by the UserOid parameter, filtered by the start and end
 * date boxes: items sent by that user in HastnAcceptedInfo and items sent back in
 * HastnAcceptedBackedInfo. Each list has its own paging path: a button handler works out the page
 * number, a bind method loads that page from HastnBll, and a status method updates the pager
 * buttons and label. The two paths use separate view state keys, nCurPage, nPageCount and
 * nTotalRecordCount for the first list and the same names ending in 1 for the second. The bind
 * step must run before the status step, because it writes the counts the status step reads.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.Adapters;
using norviNia.Web.Business.Hastn;

public partial class HastnManager_HastnSended : BasePage
{
    #region 属性.................

    /// <summary>
    /// Picks a length from the client screen width: 1400 or more gives 110, 1280 to 1399 gives 50,
    /// and anything smaller gives 18. For example, a width of 1366 fails the first test, matches
    /// the second and returns 50.
    /// </summary>
    protected int sublen
    {
        get
        {
            if (NewAssistant.ClientScreenWidth >= 1400)
            {
                return 110;
            }
            else if (NewAssistant.ClientScreenWidth >= 1280)
            {
                return 50;

            }
            else
            {
                return 18;

            }
        }

    }


    #endregion

    #region 事件.................

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on the first request do both lists start at page 1 and load. Postbacks keep the
        // page numbers already held in view state.
        if (!IsPostBack)
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
            ViewState["nCurPage1"] = 1;
            btnQuery1_Click(null, null);
        }
    }

    #endregion

    #region 查询已下发督办公文.................
    /// <summary>
    /// Resets to page 1 and reuses the pager handler with btnFirstPage as the sender. That handler
    /// casts the sender to ImageButton and picks its action from the sender's ID.
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {

        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }

    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // Defaults of 1 apply while view state has no value yet, as with the page count on the
        // first load.
        int nCurPage = 1;
        int nPageCount = 1;
        // 检查页面包含的当前页码是否存在，若存在则读取内容
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        // 检查页面包含的总页数是否存在，若存在则读取内容
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        HtmlInputText txtGoToPage = (HtmlInputText)this.FindControl("txtGoToPage");
        // The sender must be an ImageButton. Any ID other than the four listed, such as
        // btnGotoPage, falls to the go-to branch.
        string sCtrlID = ((ImageButton)sender).ID;
        int nTemp;
        switch (sCtrlID)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            case "btnNextPage":
                // Clamped to the last page: at page 3 of 3, next gives 4, which is set back to 3.
                // With a page count of 0, the result is 0.
                nCurPage += 1;
                if (nCurPage > nPageCount)
                    nCurPage = nPageCount;
                break;
            case "btnPriorPage":
                if (nCurPage > 1)
                    nCurPage -= 1;
                break;
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            default:

                try
                {
                    // Empty or non-numeric input throws a FormatException, which is caught; the
                    // box is cleared and the method returns without rebinding. A number above the
                    // page count, such as 7 with 5 pages, is cleared the same way.
                    nTemp = Convert.ToInt32(txtGoToPage.Value);
                    if (nTemp > nPageCount)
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

                // Values below 1, such as 0 or -2, are also cleared, so only 1 through the page
                // count reaches nCurPage.
                if (Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                else
                {
                    if ((Convert.ToInt32(txtGoToPage.Value) > 0) && (Convert.ToInt32(txtGoToPage.Value) <= nPageCount))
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

        // The new page is stored before binding because PageGridBind reads it back from view
        // state, and ShowPageStatus then reads the counts that the bind wrote.
        ViewState["nCurPage"] = nCurPage;
        PageGridBind();
        ShowPageStatus();
    }

    // GridView绑定
    protected void PageGridBind()
    {
        // 从页面控件获得GridView的对象
        GridView PageGridView = (GridView)this.FindControl("HastnAcceptedInfo");
        // 判断GridView对象是否存在
        if (PageGridView == null)
        {
            return;
        }
        // 从数据层获得数据集
        System.Data.DataTable aDataTable;
        int nPageCount = -1;
        // Expects nCurPage to be in view state already. The pager handler stores it before calling
        // this method.
        int nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out aDataTable, out nPageCount, nCurPage);
        // Written even when no table came back, so ShowPageStatus sees the count of 0 set by
        // GetPageGridDataSetInfo.
        ViewState["nPageCount"] = nPageCount;
        if (aDataTable == null)
        {
            return;
        }
        //将数据集绑定到GridView上
        PageGridView.DataSource = aDataTable;
        PageGridView.DataBind();
    }

    // 设置翻页导航文字信息，目标控件是lbl_Page
    protected void ShowPageStatus()
    {
        Label lbl_Page = (Label)this.FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        int nRecodeCount = 1;
        nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        // nTotalRecordCount is stored as a string in one branch of GetPageGridDataSetInfo and as
        // an int in the others. Going through ToString lets both forms convert.
        nRecodeCount = Convert.ToInt32(ViewState["nTotalRecordCount"].ToString());
        // With no pages, the current page and the record count are forced to 0, so all three
        // values passed on are 0 instead of page 1.
        if (nPageCount == 0)
        {
            nPageCount = 0;
            nCurPage = nPageCount;
            nRecodeCount = nPageCount;
        }
        // SetPageBtn and GetPageInfo receive the three numbers as strings.
        this.SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lbl_Page.Text = this.GetPageInfo(nCurPage.ToString(), nPageCount.ToString(),
                            nRecodeCount.ToString());
    }

    /// <summary>
    /// 获得翻页的数据集
    /// </summary>
    /// <param name="aDataTable"></param>
    /// <param name="aPageCount"></param>
    /// <param name="aPageIndex"></param>
    protected void GetPageGridDataSetInfo(out System.Data.DataTable aDataTable, out int aPageCount, int aPageIndex)
    {
        GridView PageGridView = (GridView)this.FindControl("HastnAcceptedInfo");
        // Defaults for the case where UserOid is empty and no data is loaded.
        aPageCount = 0;
        int nRecordCount = 0;
        //获得组织代码
        string UserOid = this.GetParaValueAndJudge("UserOid");
        if (UserOid.Equals("") == false)
        {
            HastnBll aProDocHandleExBll = new HastnBll();
            // Passes the requested page, the grid's PageSize and the two date box texts as typed.
            // The page count and record count come back through out parameters.
            aDataTable = aProDocHandleExBll.GetHastnInfoBySender(long.Parse(UserOid), aPageIndex, PageGridView.PageSize, out aPageCount,out nRecordCount , Txt_StartDate.Text , Txt_EndDate.Text);

            //绑定GridView控件

            if (aDataTable != null)
            {
                PageGridViewBind(HastnAcceptedInfo, aDataTable);
                ViewState["nTotalRecordCount"] = nRecordCount.ToString();
            }
            else
            {
                PageGridViewBind(HastnAcceptedInfo, aDataTable);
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

    protected void HastnAcceptedInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        ChangeRowColor(e);

        //替换小于号
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbGZZT = (Label)e.Row.FindControl("lbGZZT");
            // In data rows only, < and > in the label text become &lt; and &gt;, so angle brackets
            // in the data show as text instead of being read as HTML tags. Header and footer rows
            // are left alone.
            lbGZZT.Text = lbGZZT.Text.Replace("<", "&lt;").Replace(">", "&gt;");

            Label lbDBNR = (Label)e.Row.FindControl("lbDBNR");
            lbDBNR.Text = lbDBNR.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }

    }


    #endregion

    #region 查询已下发催办公文................

    protected void BtnQuery_Click(object sender, EventArgs e)
    {
        // Value 1 reloads the sent list and value 2 the sent-back list, each from page 1 with the
        // current date filters. Any other value reloads nothing.
        string flag = RadioList_Flag.SelectedItem.Value.ToString();
        if (flag.Equals("1"))
        {
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
        else if (flag.Equals("2"))
        {
            ViewState["nCurPage1"] = 1;
            btnQuery1_Click(null, null);
        }
    }
   
    protected void HastnAcceptedInfo_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string argument = e.CommandArgument.ToString();

        if (e.CommandName == "Issued" && !argument.Equals(""))
        {
           
        }
    }

    protected void btnQuery1_Click(object sender, EventArgs e)
    {

        ViewState["nCurPage1"] = 1;
        // Starts from btnFirstPage1 so that the second handler's first-page branch runs, as
        // btnQuery_Click does for the first list.
        btnPageButton1_Click(btnFirstPage1, null);
    }

    /// <summary>
    /// Mirrors btnPageButton_Click for the second list, with its own button IDs, go-to box and view
    /// state keys ending in 1. Paging one list never moves the other.
    /// </summary>
    protected void btnPageButton1_Click(object sender, ImageClickEventArgs e)
    {
        int nCurPage1 = 1;
        int nPageCount1 = 1;
        // 检查页面包含的当前页码是否存在，若存在则读取内容
        if (ViewState["nCurPage1"] != null)
        {
            nCurPage1 = Convert.ToInt32(ViewState["nCurPage1"].ToString());
        }
        // 检查页面包含的总页数是否存在，若存在则读取内容
        if (ViewState["nPageCount1"] != null)
        {
            nPageCount1 = Convert.ToInt32(ViewState["nPageCount1"].ToString());
        }
        HtmlInputText txtGoToPage1 = (HtmlInputText)this.FindControl("txtGoToPage1");
        string sCtrlID = ((ImageButton)sender).ID;
        int nTemp;
        switch (sCtrlID)
        {
            case "btnFirstPage1":
                nCurPage1 = 1;
                break;
            case "btnNextPage1":
                nCurPage1 += 1;
                if (nCurPage1 > nPageCount1)
                    nCurPage1 = nPageCount1;
                break;
            case "btnPriorPage1":
                if (nCurPage1 > 1)
                    nCurPage1 -= 1;
                break;
            case "btnLastPage1":
                nCurPage1 = nPageCount1;
                break;
            default:

                try
                {
                    nTemp = Convert.ToInt32(txtGoToPage1.Value);
                    if (nTemp > nPageCount1)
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
                    if ((Convert.ToInt32(txtGoToPage1.Value) > 0) && (Convert.ToInt32(txtGoToPage1.Value) <= nPageCount1))
                    {
                        nCurPage1 = Convert.ToInt32(txtGoToPage1.Value);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }

        ViewState["nCurPage1"] = nCurPage1;
        PageGridBind1();
        ShowPageStatus1();
    }

    // GridView绑定
    protected void PageGridBind1()
    {
        // 从页面控件获得GridView的对象
        GridView PageGridView1 = (GridView)this.FindControl("HastnAcceptedBackedInfo");
        // 判断GridView对象是否存在
        if (PageGridView1 == null)
        {
            return;
        }
        // 从数据层获得数据集
        System.Data.DataTable aDataTable;
        int nPageCount = -1;
        int nCurPage = Convert.ToInt32(ViewState["nCurPage1"].ToString());
        GetPageGridDataSetInfo1(out aDataTable, out nPageCount, nCurPage);
        // Stored under nPageCount1 for ShowPageStatus1, even when no table came back.
        ViewState["nPageCount1"] = nPageCount;
        if (aDataTable == null)
        {
            return;
        }
        //将数据集绑定到GridView1上
        PageGridView1.DataSource = aDataTable;
        PageGridView1.DataBind();
    }

    // 设置翻页导航文字信息，目标控件是lbl_Page
    protected void ShowPageStatus1()
    {
        Label lbl_Page1 = (Label)this.FindControl("lblPageNavigate1");
        int nCurPage1 = 1;
        int nPageCount1 = 1;
        int nRecodeCount1 = 1;
        nCurPage1 = Convert.ToInt32(ViewState["nCurPage1"].ToString());
        nPageCount1 = Convert.ToInt32(ViewState["nPageCount1"].ToString());
        nRecodeCount1 = Convert.ToInt32(ViewState["nTotalRecordCount1"].ToString());
        if (nPageCount1 == 0)
        {
            nPageCount1 = 0;
            nCurPage1 = nPageCount1;
            nRecodeCount1 = nPageCount1;
        }
        this.SetPageBtn(nCurPage1.ToString(), nPageCount1.ToString(), btnFirstPage1, btnPriorPage1, btnNextPage1, btnLastPage1, btnGotoPage1);
        lbl_Page1.Text = this.GetPageInfo(nCurPage1.ToString(), nPageCount1.ToString(),
                            nRecodeCount1.ToString());
    }

    /// <summary>
    /// 获得翻页的数据集
    /// </summary>
    /// <param name="aDataTable"></param>
    /// <param name="aPageCount"></param>
    /// <param name="aPageIndex"></param>
    protected void GetPageGridDataSetInfo1(out System.Data.DataTable aDataTable, out int aPageCount, int aPageIndex)
    {
        GridView PageGridView = (GridView)this.FindControl("HastnAcceptedBackedInfo");
        aPageCount = 0;
        int nRecordCount = 0;
        //获得组织代码
        string UserOid = this.GetParaValueAndJudge("UserOid");
        if (UserOid.Equals("") == false)
        {
            HastnBll aProDocHandleExBll = new HastnBll();
            // Same arguments as the sent-list query, but GetHastnInfoBySendBack supplies the rows
            // for the second grid.
            aDataTable = aProDocHandleExBll.GetHastnInfoBySendBack(long.Parse(UserOid), aPageIndex, PageGridView.PageSize, out aPageCount, out nRecordCount, Txt_StartDate.Text, Txt_EndDate.Text);

            //绑定GridView控件

            if (aDataTable != null)
            {
                PageGridViewBind(HastnAcceptedBackedInfo, aDataTable);
                ViewState["nTotalRecordCount1"] = nRecordCount.ToString();
            }
            else
            {
                PageGridViewBind(HastnAcceptedBackedInfo, aDataTable);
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

    protected void HastnAcceptedBackedInfo_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        ChangeRowColor(e);

        //替换小于号
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbGZZT = (Label)e.Row.FindControl("lbGZZT");
            lbGZZT.Text = lbGZZT.Text.Replace("<", "&lt;").Replace(">", "&gt;");

            Label lbHZNR = (Label)e.Row.FindControl("lbHZNR");
            // Same angle-bracket escaping as the first grid, applied to lbGZZT and lbHZNR in each
            // data row.
            lbHZNR.Text = lbHZNR.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }

    }


    #endregion

}
