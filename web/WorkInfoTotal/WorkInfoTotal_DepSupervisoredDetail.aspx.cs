/*
 * Shows a paged grid of records for one department and time span, using filter values read from
 * the request parameters. Page_Load parses those values on every request; on the first load it
 * writes a heading and runs the query. btnQuery_Click and the paging buttons all go through
 * btnPageButton_Click, which works out the target page and stores it in ViewState. PageGridBind
 * then fetches that page through GetPageGridDataSetInfo and stores the page count and total in
 * ViewState, and ShowPageStatus reads them back, so it must run after PageGridBind.
 * CtrlGrid_RowDataBound formats each row, and btnReturn_Click redirects to one of two pages
 * depending on whether the return department has child departments.
 */
using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.Common;
using norviNia.Web.DataEntity.WorkStatistic;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class WorkInfoTotal_DepSupervisoredDetail : BasePage
{
    /// <summary>
    /// Parsed again from the request on every request, including postbacks, so these values are not
    /// kept in ViewState.
    /// </summary>
    protected long userOid;
    protected long deptOid;
    protected long retdeptOid;
    protected string DateType;
    protected DateTime startDate;
    protected DateTime endDate;
    protected string DepOrder;
    protected string orderdire;

    protected void Page_Load(object sender, EventArgs e)
    {
        // long.Parse and DateTime.Parse throw when a value is absent or malformed, so the page
        // loads only when all these parameters are supplied.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        deptOid = long.Parse(GetParaValue("deptOid"));
        retdeptOid = long.Parse(GetParaValue("retdeptOid"));
        DateType = GetParaValue("DateType");
        startDate = DateTime.Parse(GetParaValue("startDate"));
        endDate = DateTime.Parse(GetParaValue("endDate"));
        DepOrder = GetParaValue("DepOrder");
        orderdire = GetParaValue("orderdire");
        // Page_Load runs before event handlers, so the trimmed search text is what
        // GetPageGridDataSetInfo sends as the title filter.
        if (IsPostBack)
        {
            txtName.Text = txtName.Text.Trim();
        }
        if (!IsPostBack)
        {
            lblDepName.Text = string.Format("【{0}】 {1} 内被督办信息列表", norviNia.Web.Business.Console.DepBll.GetFullDepName(deptOid), NewAssistant.GetTimeDescString(DateType, startDate, endDate));

            // btnQuery_Click sets this again; the grid is filled on the first load without a
            // click.
            ViewState["nCurPage"] = 1;

            // 首次自动查询
            btnQuery_Click(null, null);
        }
    }

    // 查询，第一页
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // Passing btnFirstPage as the sender selects the "btnFirstPage" case; the null event args
        // are never read.
        this.btnPageButton_Click(this.btnFirstPage, null);
    }

    // 分页按钮
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // These defaults of 1 apply before the first bind, when ViewState has no page count yet.
        int nCurPageIndex = 1;
        int nPageCount = 1;

        if (ViewState["nCurPage"] != null)
            nCurPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());

        if (ViewState["nPageCount"] != null)
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());

        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        // The sender must be an ImageButton or the cast throws; its ID chooses the case, and any
        // unlisted ID, such as the go-to button, falls to default.
        string ctrlIdName = ((ImageButton)sender).ID;

        switch (ctrlIdName)
        {
            case "btnFirstPage":
                nCurPageIndex = 1;
                break;

            // Clamped to the page count: on page 3 of 3, Next stays on page 3.
            case "btnNextPage":
                nCurPageIndex = nCurPageIndex + 1;
                if (nCurPageIndex > nPageCount)
                    nCurPageIndex = nPageCount;
                break;

            case "btnPriorPage":
                if (nCurPageIndex > 1)
                    nCurPageIndex = nCurPageIndex - 1;
                break;

            case "btnLastPage":
                nCurPageIndex = nPageCount;
                break;

            // Go-to input that is non-numeric, above the page count or below 1 clears the box and
            // returns without rebinding, so the grid and ViewState keep the previous page. With 5
            // pages, "7" is cleared and "4" moves to page 4.
            default:

                int gotoPageIndex;
                try
                {
                    gotoPageIndex = Convert.ToInt32(txtGoToPage.Value);
                }
                catch (Exception)
                {
                    txtGoToPage.Value = "";
                    return;
                }

                if (gotoPageIndex > nPageCount)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                else if (Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                else if (Convert.ToInt32(txtGoToPage.Value) > 0 && Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                {
                    nCurPageIndex = Convert.ToInt32(txtGoToPage.Value);
                }
                else
                    return;
                break;
        }

        // 重设页索引，用户页面数据刷新
        ViewState["nCurPage"] = nCurPageIndex;

        PageGridBind();
        ShowPageStatus();
    }

    protected void PageGridBind()
    {
        GridView CtrlGrid = (GridView)FindControl("CtrlGrid");
        if (CtrlGrid == null)
            return;

        DataTable dt = new DataTable();
        int _totalCount = 0;

        int nPageCount = -1;
        // Every shown caller sets nCurPage first; without it this line would throw.
        int curPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());

        GetPageGridDataSetInfo(ref dt, ref nPageCount, curPageIndex, ref _totalCount);
        // These values are read back by ShowPageStatus and by the next paging click.
        ViewState["nPageCount"] = nPageCount;//总页数
        ViewState["totalCount"] = _totalCount;//总记录数

        CtrlGrid.DataSource = dt;
        CtrlGrid.DataBind();
    }

    // 显示分页数据
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)FindControl("lblPageNavigate");
        int nCurPageIndex = 1;
        int nPageCount = 1;
        int recordCount = 0;

        // These reads depend on the values that PageGridBind stored.
        nCurPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        recordCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        // Builds text in the form "page N / M pages, K records".
        string strInfo = "第" + nCurPageIndex.ToString() + "页 / 共" + nPageCount + "页 " + recordCount + "条记录";
        this.SetPageBtn(nCurPageIndex.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lblPageNavigate.Text = strInfo;
    }

    /// <summary>
    /// 根据页索引，取得页面数据记录集
    /// </summary>
    /// <param name="aDataTable"></param>
    /// <param name="aPageCount"></param>
    /// <param name="aPageIndex"></param>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        GridView CtrlGrid = (GridView)FindControl("CtrlGrid");

        NewBizStatisticBll dal = new NewBizStatisticBll();
        ParameterInfo pinfo = new ParameterInfo();
        pinfo.CurPageIndex = aPageIndex;
        // Page size comes from the grid's own PageSize setting.
        pinfo.PageSize = this.CtrlGrid.PageSize;
        pinfo.Title = txtName.Text;
        pinfo.OperationUserOid = userOid;
        pinfo.DepOid = deptOid;
        pinfo.StartDate = startDate;
        // Moves the end to the last second of the chosen day: midnight of day D becomes 23:59:59
        // of D, so records from that whole day are included.
        pinfo.EndDate = endDate.AddDays(1).AddSeconds(-1);

        // Reset before the query; the real counts are taken from pinfo after GetDeptHastnedInfo
        // returns.
        aPageCount = -1;
        totalCount = 0;
        aDataTable = dal.GetDeptHastnedInfo(pinfo);
        aPageCount = pinfo.TotalPageNum;
        totalCount = pinfo.TotalRecordNum;
    }

    // 判断某节点是否存在子节点
    protected bool JudgeSub(long oid)
    {
        try
        {
            // Counts eng_department rows whose parentoid is oid and isdeleted is 0. Any exception
            // is swallowed and yields false, which sends the return button to
            // MainForBasicLeader.aspx.
            int count = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            return count > 0;
        }
        catch { }
        return false;
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        if (JudgeSub(retdeptOid))
        {
            // Dates go back as yyyy-MM-dd with no time, and the ordering parameters pass through
            // unchanged, so the target page gets the same filter and order.
            Response.Redirect(string.Format("Main.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&DepOrder={4}&orderdire={5}", retdeptOid, DateType, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), DepOrder, orderdire));
        }
        else
        {
            Response.Redirect(string.Format("MainForBasicLeader.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&DepOrder={4}&orderdire={5}", retdeptOid, DateType, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"), DepOrder, orderdire));
        }
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            var hySubject = (HyperLink)e.Row.FindControl("hySubject");
            DataRowView drv = (DataRowView)e.Row.DataItem;

            if (hySubject != null)
            {
                // Truncation length by screen width: 1400 or more gives 100, 1280 to 1399 gives
                // 80, and anything below gives 40. For example, 1366 gives 80.
                var cutlength = 0;
                if (NewAssistant.ClientScreenWidth >= 1400)
                    cutlength = 100;
                else if (NewAssistant.ClientScreenWidth >= 1280)
                    cutlength = 80;
                else
                    cutlength = 40;

                // Rows with "0" show the cut title with a link; rows with "-1" add a red star; any
                // other value shows fixed text with no link or tooltip. The title is HTML-encoded
                // after cutting, while the star markup is added without encoding, and the tooltip
                // keeps the full title.
                if (drv["SECRECYLEVEL"].ToString() == "0")
                {
                    hySubject.ToolTip = drv["Title"].ToString();
                    hySubject.Text = HttpUtility.HtmlEncode(CutString(drv["Title"].ToString(), cutlength));
                    hySubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + drv["PROCESSOID"] + ")";
                }
                else if (drv["SECRECYLEVEL"].ToString() == "-1")
                {
                    hySubject.ToolTip = drv["Title"].ToString();
                    hySubject.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(CutString(drv["Title"].ToString(), cutlength));
                    hySubject.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + drv["PROCESSOID"] + ")";
                }
                else
                    hySubject.Text = "<font color=red>★</font>保密业务";
            }

            var lableContent = (Label)e.Row.FindControl("labelContent");

            // Angle brackets are escaped so the content shows as text. The control is not
            // null-checked, so every data row must contain labelContent.
            lableContent.Text = lableContent.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }

    }

    #region 属性定义

    /// <summary>
    /// Used only by JudgeSub; one helper is created for each page instance.
    /// </summary>
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    #endregion
}
