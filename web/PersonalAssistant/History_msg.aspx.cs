/*
 * Shows a user's message history in a paged grid, filtered by message type and by date range. On
 * the first request Page_Load fills the type list and runs a query. Each query or page button goes
 * through btnPageButton_Click, which works out the page to show and calls PageGridBind and then
 * ShowPageStatus. PageGridBind gets one page of rows through GetPageGridDataSetInfo, which builds
 * the date bounds with GetPageGridSql and calls MessageBll.GetPageMsgByFilter. The current page,
 * page count and total record count are kept in ViewState between postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Utility;

public partial class PersonalAssistant_IMManageHistory : BasePage
{
    /// <summary>
    /// Replaced with a new MessageBll on every GetPageGridDataSetInfo call; InitRadList uses its
    /// own local instance instead.
    /// </summary>
    private MessageBll msg;

    protected long userOid;

    /// <summary>
    /// Type ID to name table used by GetMsgType; it is only assigned in InitRadList, so it is set
    /// only on the request that fills the type list.
    /// </summary>
    DataTable msgTypeDt;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a userOid parameter the method returns early, so nothing is parsed or bound.
        if (this.GetParaValueAndJudge("userOid") == string.Empty || this.GetParaValueAndJudge("userOid") == null)
        {
            return ;
        }
        userOid = long.Parse(this.GetParaValueAndJudge("userOid"));

        // On a postback the ViewState paging values and the control selections already exist, so
        // only the first request fills the type list and loads page 1.
        if (!IsPostBack)
        {
            //初始化收发类别
            this.InitRadList();
            this.ViewState["nCurPage"] = 1;
            // Passing nulls is accepted because btnQuery_Click does not read its arguments.
            btnQuery_Click(null, null);
        }
    }
    /// <summary>
    /// 初始化收发类别
    /// </summary>
    private void InitRadList()
    {
        MessageBll msg = new MessageBll();
        DataTable dt = msg.GetMessageType();
        this.msgTypeDt = dt;
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each TYPEID/TYPENAME row becomes one list item, so the selected value is the
                // type ID that GetPageGridDataSetInfo parses as an int.
                radMessageType.Items.Add(new ListItem(dt.Rows[i]["TYPENAME"].ToString(), dt.Rows[i]["TYPEID"].ToString()));
            }
        }
    }
 
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        this.ViewState["nCurPage"] = 1;
        // Passes btnFirstPage as the sender because btnPageButton_Click casts the sender to
        // ImageButton and picks the page from its ID.
        this.btnPageButton_Click(this.btnFirstPage, null);
    }

    /// <summary>
    /// Returns both bounds as strings; a bound is left empty when the option at index 2 is selected
    /// and either text box is blank.
    /// </summary>
    public void GetPageGridSql(out string BegTime, out string EndTime)
    {
        BegTime = string.Empty;
        EndTime = string.Empty;
        DateTime date = DateTime.Now;
        //最近三天
        if (RadioButtonList1.SelectedIndex == 0)
        {
            // The range runs from midnight two days back to midnight tomorrow, so if today is day
            // 10 it covers days 8, 9 and 10 in full.
            BegTime = DateTime.Now.Date.AddDays(-2).ToString();
            EndTime =DateTime.Now.Date.AddDays(1).ToString();
        }
        else if (RadioButtonList1.SelectedIndex == 1)
        {
            //最近7天
            BegTime = DateTime.Now.Date.AddDays(-6).ToString();
            EndTime = DateTime.Now.Date.AddDays(1).ToString();
        }
        else if (RadioButtonList1.SelectedIndex == 2)
        {
            // Both boxes must be filled; if either is empty, both bounds stay empty.
            if (txtStartTime.Text.Trim() != "" && txtEndTime.Text.Trim() != "")
            {//自定义
                BegTime = DateTime.Parse(txtStartTime.Text).ToString();
                date = DateTime.Parse(txtEndTime.Text);
                // One day is added to the end date so that the whole chosen end day falls inside
                // the range.
                date = date.AddDays(1);
                EndTime = date.ToString();
            }
        }   
    }
    /// <summary>
    /// The target page is worked out from the sender's ID, using the page and page count stored in
    /// ViewState, which default to 1 if missing.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        int CurPage = 1;
        int PageCount = 1;
        if (this.ViewState["nCurPage"] != null)
        {
            CurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        }
        if (this.ViewState["nPageCount"] != null)
        {
            PageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        }
        HtmlInputText cGotoPage = (HtmlInputText)this.FindControl("txtGoToPage");
        switch (((ImageButton)sender).ID)
        {
            case "btnFirstPage":
                {
                    CurPage = 1;
                    break;
                }
            // Next is clamped to the stored page count, so on the last page it stays on the last
            // page.
            case "btnNextPage":
                {
                    CurPage = CurPage + 1;
                    if (CurPage > PageCount)
                    {
                        CurPage = PageCount;
                    }
                    break;
                }
            case "btnPriorPage":
                {
                    if (CurPage > 1)
                    {
                        CurPage = CurPage - 1;
                    }
                    break;
                }
            case "btnLastPage":
                {
                    CurPage = PageCount;
                    break;
                }
            // Any other button is treated as a go-to request that reads the number typed in
            // txtGoToPage.
            default:
                {
                    try
                    {
                        // Text that is not a number, or a number above the page count, clears the
                        // box and returns without rebinding the grid.
                        int nInput = Convert.ToInt32(cGotoPage.Value);
                        if (nInput > PageCount)
                        {
                            cGotoPage.Value = "";
                            return;
                        }
                    }
                    catch
                    {
                        cGotoPage.Value = "";
                        return;
                    }
                    // With a page count of 5, an input of 0 is cleared and ignored, and an input
                    // of 3 shows page 3.
                    if (Convert.ToInt32(cGotoPage.Value) < 1)
                    {
                        cGotoPage.Value = "";
                        return;
                    }
                    else
                    {
                        if ((Convert.ToInt32(cGotoPage.Value) > 0) && (Convert.ToInt32(cGotoPage.Value) <= PageCount))
                        {
                            CurPage = Convert.ToInt32(cGotoPage.Value);
                        }
                        else
                        {
                            return;
                        }
                    }
                    break;
                }
        }
        // The page is stored before binding because PageGridBind and ShowPageStatus read it back
        // from ViewState.
        this.ViewState["nCurPage"] = CurPage;
        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// Nothing is bound if the page has no CtrlGrid control.
    /// </summary>
    protected void PageGridBind()
    {
        GridView CtrlGrid = (GridView)this.FindControl("CtrlGrid");
        if (CtrlGrid == null)
        {
            return;
        }
        DataTable aDataTable;
        int iTotalCount = 0;
        int PageCount = -1;
        int nCurPage;

        //初始化各参数
        nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        //调用GetPageGridDataSetInfo方法获得当前页面的记录集、总页数、总记录数
        GetPageGridDataSetInfo(out aDataTable, out PageCount, nCurPage,out iTotalCount);
        //保存总页数和总记录数
        this.ViewState["nPageCount"] = PageCount;
        // The counts are saved before the null check, so ShowPageStatus still finds them when no
        // table comes back.
        this.ViewState["totalCount"] = iTotalCount;
        if (aDataTable == null)
        {
            // 如果记录集为空则直接返回
            return;
        }
        CtrlGrid.DataSource = aDataTable;
        CtrlGrid.DataBind();
    }
    /// <summary>
    /// Builds the text of the form page X of Y with N records and sets the state of the navigation
    /// buttons through the base page.
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lbl_PageNavigate = (Label)this.FindControl("lblPageNavigate");
        int nCurPage = 1;
        int PageCount = 1;
        int totalCount = 0;
        nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        PageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(this.ViewState["totalCount"].ToString());
        // With no pages the current page is shown as 0, so the label reads page 0 of 0 with 0
        // records instead of page 1 of 0.
        if (PageCount == 0)
        {
            nCurPage = 0;
        }
        string PageStr = "";
        PageStr = "第" + nCurPage.ToString() + "页 / 共" + PageCount + "页 " + totalCount + "条记录";
        //显示首页、末页、下一页、前页的链接状态
        base.SetPageBtn(nCurPage.ToString(), PageCount.ToString(), this.btnFirstPage, this.btnPriorPage, this.btnNextPage, this.btnLastPage, this.btnGotoPage);
        // 显示数据列表的页码索引
        lbl_PageNavigate.Text = PageStr;
    }

    /// <summary>
    /// The page count and total start at -1 and 0 and are passed by ref so that the business call
    /// can overwrite them.
    /// </summary>
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex ,out int totalCount)
    {
        GridView CtrlGrid =(GridView)this.FindControl("CtrlGrid");
        aPageCount = -1;
        totalCount = 0;
        string begTime=string.Empty;
        string endTime=string.Empty;
        this.GetPageGridSql(out begTime, out endTime); 
        msg =new MessageBll();      
        // Both list selections are parsed as ints, and the grid's PageSize sets how many rows one
        // page holds.
        aDataTable = msg.GetPageMsgByFilter(userOid,begTime,endTime,int.Parse(this.radMessageType.SelectedValue),int.Parse(RadioButtonList1.SelectedItem.Value.ToString()), aPageIndex, CtrlGrid.PageSize,ref aPageCount,ref totalCount);

    }

    /// <summary>
    /// Shows the start and end fields when the date option with value "0" is selected, and hides
    /// them for any other value.
    /// </summary>
    protected void RadList_Date_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (RadioButtonList1.SelectedItem.Value.ToString() == "0")
        {
            Lab_Start.Visible = true;
            Lab_End.Visible = true;

            txtStartTime.Visible = true;
            txtEndTime.Visible = true;
        }
        else
        {
            Lab_Start.Visible = false;
            Lab_End.Visible = false;

            txtStartTime.Visible = false;
            txtEndTime.Visible = false;
        }

    }


    protected void btnArcSearch_Click(object sender, EventArgs e)
    {
        // The grid's own PageIndex is reset as well as the ViewState page, so both begin at the
        // first page.
        CtrlGrid.PageIndex = 0;
        this.btnQuery_Click(null, null);
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            string msgContext = drv["context"].ToString();
            // The link text is a shortened copy of the message (start 0, length 68, ending "…"),
            // and the full text goes into the tooltip.
            string temContext = norviNia.Utility.BaseHelper.GetSubStringByByteLen(msgContext, 0, 68, "…");
            HyperLink hl = (HyperLink)e.Row.FindControl("hlNR");
            hl.Text = NewAssistant.ReplaceForInnerText(temContext);
            hl.ToolTip = msgContext;
            // A bare javascript: URL stops the link from navigating, so a click only runs the
            // client-side viewtitle handler.
            hl.NavigateUrl = "javascript:";
            hl.Attributes["onclick"] = "viewtitle('查看消息内容', this)";


        }



    }
    /// <summary>
    /// //根据消息类别ID,从缓存中获取消息类别的名称
    /// </summary>
    public string GetMsgType(string typeid)
    {
        // Default name returned when there is no type table or no single matching row.
        string str = "办公";
        if (msgTypeDt == null)
        {//缓存不存在
          return str;
        }
        //缓存存在
        DataView dv = new DataView();
        dv.Table = this.msgTypeDt;
        // TYPEID is compared as a raw expression, so typeid must be a number string, and a name is
        // used only when exactly one row matches.
        dv.RowFilter = "TYPEID=" + typeid;
        if (dv.Count == 1)
        {
            str = dv[0]["TYPENAME"].ToString();
        }
        return str;


    }
}
