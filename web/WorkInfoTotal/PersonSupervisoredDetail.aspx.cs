/*
 * Lists, page by page, the items for which one selected user was supervised within a date range,
 * with an optional title filter. Every request reads the operator, selected user, department, date
 * range and ordering from the request parameters. On the first request, the page writes a heading
 * and runs the query at page 1. Every paging button goes through btnPageButton_Click, which stores
 * the page number in ViewState. PageGridBind then fetches that page and stores the page and record
 * counts in ViewState, and ShowPageStatus shows them. The return button redirects to one of two
 * summary pages, depending on whether the department has child departments.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Web.Business.Console;
using norviNia.Web.Business.WorkStatistic;
using norviNia.Web.DataEntity.WorkStatistic;
using norviNia.Core.Database;

public partial class WorkInfoTotal_PersonSupervisoredDetail : BasePage
{

    /// <summary>
    /// Used only by JudgeSub for its direct count query.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// These fields are set again from the request on every load, postbacks included, so they
    /// always reflect the current URL.
    /// </summary>
    protected long selectUserOid;
    protected long userOid;//操作者Oid
    protected long deptOid;
    protected string DateType;
    protected DateTime startDate;
    protected DateTime endDate;
    protected string UserOrder;
    protected string orderDireUser;
    public WorkInfoTotal_PersonSupervisoredDetail()
    { 
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Each value must parse, or the page throws before anything is shown.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        selectUserOid = long.Parse(GetParaValue("SelectUserOid"));
        deptOid = long.Parse(GetParaValue("deptOid"));
        DateType = GetParaValue("DateType");
        startDate = DateTime.Parse(GetParaValue("startDate"));
        endDate = DateTime.Parse(GetParaValue("endDate"));
        UserOrder = GetParaValue("UserOrder");
        orderDireUser = GetParaValue("orderDireUser");
        if (IsPostBack)
        {
            // On postback, the search text is trimmed before any click handler uses it as the
            // title filter.
            txtName.Text = txtName.Text.Trim();
        }
        else
        {
            //人员名字打开执行
            lblUserName.Text = string.Format("用户【{0}】 {1} 内被督办信息列表", UserBll.GetUserCNNameByOid(selectUserOid), NewAssistant.GetTimeDescString(DateType, startDate, endDate));
            // The first load sets page 1 and then runs the query as if the user had pressed the
            // search button.
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
    }

    protected void btnQuery_Click(object sender, EventArgs e)
    {
        // A new search always starts again at the first page. btnFirstPage is passed as the sender
        // so the switch takes the first-page branch.
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// Works out the target page from the button's ID, then binds and refreshes the status. The
    /// page and page count live in ViewState between requests and default to 1 when missing. Any ID
    /// other than the four named buttons is treated as "go to page": the typed number must be from
    /// 1 to the total. For example, with 5 pages, typing 7 or 0 clears the box and returns without
    /// rebinding.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int nCurrentPageIndex = 1;
        int nTotalPageIndex = 1;

        if (ViewState["nCurPage"] != null)
        {
            nCurrentPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nTotalPageIndex = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        HtmlInputText txtPageIndex = (HtmlInputText)this.FindControl("txtGoToPage");
        string btnID = ((ImageButton)sender).ID;

        switch (btnID)
        {
            case "btnFirstPage":
                nCurrentPageIndex = 1;
                break;
            case "btnNextPage":
                // Stays on the last page rather than moving past it.
                if (nCurrentPageIndex + 1 <= nTotalPageIndex)
                    nCurrentPageIndex = nCurrentPageIndex + 1;
                else
                    nCurrentPageIndex = nTotalPageIndex;//加在这是方便以后处理总页数为0时的情况
                break;
            case "btnPriorPage":
                // Never moves below page 1.
                if (nCurrentPageIndex > 1)
                    nCurrentPageIndex = nCurrentPageIndex - 1;
                break;
            case "btnLastPage":
                nCurrentPageIndex = nTotalPageIndex;
                break;
            //默认按转到指定页跳转
            default:
                #region 用户输入的页数大于总页数
                int tempPageIndex;
                try
                {
                    tempPageIndex = Convert.ToInt32(txtPageIndex.Value);
                    if (tempPageIndex > nTotalPageIndex)
                    {
                        txtPageIndex.Value = "";
                        return;
                    }
                }
                catch
                {
                    txtPageIndex.Value = "";
                    return;
                }
                #endregion
                if (Convert.ToInt32(txtPageIndex.Value) < 1)
                {
                    txtPageIndex.Value = "";
                    return;
                }

                if (Convert.ToInt32(txtPageIndex.Value) > 0 && Convert.ToInt32(txtPageIndex.Value) <= nTotalPageIndex)
                    nCurrentPageIndex = Convert.ToInt32(txtPageIndex.Value);
                else
                    return;
                break;
        }
        // The new page is stored before binding because PageGridBind reads it back from ViewState.
        ViewState["nCurPage"] = nCurrentPageIndex;
        PageGridBind();
        ShowPageStatus();
    }

    protected void PageGridBind()
    {
        GridView dgrdMain = (GridView)this.FindControl("CtrlGrid");

        if (dgrdMain == null)
            return;

        DataTable mainSource = new DataTable();//指出你要取到的数据类型
        int totalCount = 0;
        int totalPageNum = -1;
        // ViewState["nCurPage"] must already be set, which btnPageButton_Click does before calling
        // this.
        int nCurrentPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());

        GetPageGridDataSetInfo(ref mainSource, ref totalPageNum, nCurrentPageIndex, ref totalCount);

        // ShowPageStatus and the next paging click read these counts, so this method must run
        // before either of them.
        ViewState["nPageCount"] = totalPageNum;
        ViewState["totalCount"] = totalCount;

        dgrdMain.DataSource = mainSource;
        dgrdMain.DataBind();
    }

    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)this.FindControl("lblPageNavigate");

        int nCurrentPageIndex = 1;
        int totalPageIndex = 1;
        int totalCount = 0;

        // All three ViewState values are read with ToString, so they must have been set by a bind
        // earlier in this request.
        nCurrentPageIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        totalPageIndex = Convert.ToInt32(ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(ViewState["totalCount"].ToString());
        string pageStatus = "第" + nCurrentPageIndex.ToString() + "页 / 共" + totalPageIndex + "页 " + totalCount + "条记录";

        //设置页面按钮显示
        SetPageBtn(nCurrentPageIndex.ToString(), totalPageIndex.ToString(), this.btnFirstPage, this.btnPriorPage, this.btnNextPage, this.btnLastPage, this.btnGotoPage);

        lblPageNavigate.Text = pageStatus;
    }

    /// <summary>
    /// Sends the current page, page size, title filter, operator, selected user, department and
    /// dates to GetUserHastnedInfo. The page count and record count are read back from the
    /// parameter object after that call.
    /// </summary>
    protected void GetPageGridDataSetInfo(ref DataTable aDataTable, ref int aPageCount, int aPageIndex, ref int totalCount)
    {
        GridView dgrdMain = (GridView)this.FindControl("CtrlGrid");
        NewBizStatisticBll s = new NewBizStatisticBll();
        ParameterInfo _ParaInfo = new ParameterInfo();
        _ParaInfo.CurPageIndex = aPageIndex;
        _ParaInfo.PageSize = this.CtrlGrid.PageSize;
        _ParaInfo.Title = this.txtName.Text;
        _ParaInfo.OperationUserOid = this.userOid;
        _ParaInfo.UserOid = this.selectUserOid;
        _ParaInfo.DepOid = this.deptOid;
        _ParaInfo.StartDate = this.startDate;
        // Moves the end date to the last second of the same day, e.g. midnight becomes 23:59:59,
        // so items on the end date are included.
        _ParaInfo.EndDate = this.endDate.AddDays(1).AddSeconds(-1);
        // If GetUserHastnedInfo throws, these defaults stay in the ref arguments.
        aPageCount = -1;
        totalCount = 0;
        aDataTable = s.GetUserHastnedInfo(_ParaInfo);
        aPageCount = _ParaInfo.TotalPageNum;
        totalCount = _ParaInfo.TotalRecordNum;
    }

    //水泥特殊地方用于判断是否有下属部门,以决定跳转页面
    protected bool JudgeSub(long oid)
    {
        try
        {
            // Counts the non-deleted departments whose parent is this department. Any failure,
            // including a null result, is treated as "no child departments".
            int isHasSub = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            if (isHasSub > 0)
                return true;
        }
        catch
        { }
        return false;
    }
    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // A department with child departments goes back to Main.aspx, and one without goes to
        // MainForBasicLeader.aspx. Both get the same date type, dates in yyyy-MM-dd form and
        // ordering values.
        if (JudgeSub(this.deptOid))
        {
            Response.Redirect(string.Format("Main.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&UserOrder={4}&orderDireUser={5}", this.deptOid, this.DateType,
                this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"), this.UserOrder, this.orderDireUser));
        }
        else
        {
            Response.Redirect(string.Format("MainForBasicLeader.aspx?Oid={0}&DateType={1}&StartDate={2}&EndDate={3}&UserOrder={4}&orderDireUser={5}",
                this.deptOid, this.DateType, this.startDate.ToString("yyyy-MM-dd"), this.endDate.ToString("yyyy-MM-dd"), this.UserOrder, this.orderDireUser));
        }
    }

    protected void CtrlGrid_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            HyperLink h1 = (HyperLink)e.Row.FindControl("hySubject");
            DataRowView dataRow = (DataRowView)e.Row.DataItem;

            if (h1 != null)
            {
                int intScreen;
                // Titles are cut to 100, 80 or 40 characters depending on the client screen width.
                if (NewAssistant.ClientScreenWidth >= 1400)
                    intScreen = 100;
                else if (NewAssistant.ClientScreenWidth >= 1280)
                    intScreen = 80;
                else
                    intScreen = 40;

                // SECRECYLEVEL "0" shows the title as a link. "-1" shows it with a red star in
                // front. Any other level shows a starred placeholder with no tooltip or link. The
                // title is HTML-encoded, but the star markup is added unencoded so it renders.
                if (dataRow["SECRECYLEVEL"].ToString() == "0")
                {
                    h1.ToolTip = dataRow["Title"].ToString();
                    h1.Text = HttpUtility.HtmlEncode(CutString(dataRow["Title"].ToString(), intScreen));
                    h1.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + dataRow["PROCESSOID"].ToString() + ")";
                }
                else if (dataRow["SECRECYLEVEL"].ToString() == "-1")
                {
                    h1.ToolTip = dataRow["Title"].ToString();
                    h1.Text = "<font color=red>★</font>" + HttpUtility.HtmlEncode(CutString(dataRow["Title"].ToString(), intScreen));
                    h1.NavigateUrl = "javascript:OpenWorkFlowDetialInfo(" + dataRow["PROCESSOID"].ToString() + ")";
                }
                else
                    h1.Text = "<font color=red>★</font>" + "保密业务";
            }
            // The row template must contain labelContent, or the next line throws. Its angle
            // brackets are escaped so they show as text.
            Label l1 = (Label)e.Row.FindControl("labelContent");
            l1.Text = l1.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
	}
}
