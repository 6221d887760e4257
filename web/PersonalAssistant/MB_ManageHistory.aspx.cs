/*
 * Shows a user's short-message history in a paged grid, filtered by a date range, a message type
 * and a second radio choice (RadRecType). Page_Load reads userOid from the request and, on first
 * load, fills the type list and runs the query. Every query or page change goes through
 * btnPageButton_Click, which works out the target page from ViewState. PageGridBind then fetches
 * that page and stores the page count and total in ViewState, and ShowPageStatus reads them back
 * to draw the pager. The ViewState keys nCurPage, nPageCount and totalCount are the shared state,
 * so binding must run before ShowPageStatus.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Core;
using norviNia.Utility;

/// <summary>
/// 短信历史记录
/// </summary>

public partial class PersonalAssistant_MBManageHistory : BasePage
{
    /// <summary>
    /// Created again in GetPageGridDataSetInfo on each fetch; InitRadList uses its own local
    /// instance instead.
    /// </summary>
    private norviNia.Web.Business.PersonalAssistant.MessageBll msg;  //短信对象
    /// <summary>
    /// Set from the request on every load; long.Parse throws if the value is not numeric.
    /// </summary>
    protected long userOid;

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a userOid the page stops here, so on first load nothing is filled or bound.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
            return;
        userOid = long.Parse(GetParaValueAndJudge("userOid"));

        if (!IsPostBack)
        {
            InitRadList();
            ViewState["nCurPage"] = 1;
            // The null arguments are harmless because btnQuery_Click ignores both.
            btnQuery_Click(null, null);

        }
    }

    /// <summary>
    /// 初始化查询条件
    /// </summary>
    private void InitRadList()
    {
        //初始化Rad，消息类型
        norviNia.Web.Business.PersonalAssistant.MessageBll msg = new norviNia.Web.Business.PersonalAssistant.MessageBll();
        DataTable dtType = msg.GetMessageType();
        if (dtType != null && dtType.Rows.Count > 0)
        {
            for (int i = 0; i < dtType.Rows.Count; i++)
            {
                // Text is TYPENAME and value is TYPEID; the selected value is later passed through
                // int.Parse as the type filter, so TYPEID must be numeric.
                radMessageType.Items.Add(new ListItem(dtType.Rows[i]["TYPENAME"].ToString(), dtType.Rows[i]["TYPEID"].ToString()));
            }
        }
    }

    #region 方法提取
    /// <summary>
    /// 功能: 更新查询，并绑定第一页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // Passing btnFirstPage as sender picks the first-page branch, which binds page 1.
        this.btnPageButton_Click(btnFirstPage, null);
    }
    /// <summary>
    /// 传输参数
    /// </summary>
    /// <param name="BegTime"></param>
    /// <param name="EndTime"></param>
    public void GetPageGridSql(out string BegTime, out string EndTime)
    {
        BegTime = string.Empty;
        EndTime = string.Empty;

        DateTime _nowtime = System.DateTime.Now;
        DateTime _endtime = System.DateTime.Now;

        //1.时间选定
        if (RadioButtonList1.SelectedIndex == 0)//按最近三天
        {
            // Range runs from midnight two days ago to midnight tomorrow, so three calendar days
            // including today; the strings use the current culture's format.
            BegTime = System.DateTime.Now.Date.AddDays(-2).ToString();
            EndTime = System.DateTime.Now.Date.AddDays(1).ToString();
        }
        else if (RadioButtonList1.SelectedIndex == 1)//按最近一周
        {
            // Seven calendar days including today, with the same end at midnight tomorrow.
            BegTime = System.DateTime.Now.Date.AddDays(-6).ToString();

            EndTime = System.DateTime.Now.Date.AddDays(1).ToString();
        }
        else if (RadioButtonList1.SelectedIndex == 2 && txtStartTime.Text.Trim() != "" && txtEndTime.Text.Trim() != "")//自定义时间段
        {
            // If neither box is filled, or no item is selected, both strings stay empty.
            BegTime = System.DateTime.Parse(this.txtStartTime.Text).ToString();
            _endtime = System.DateTime.Parse(this.txtEndTime.Text);
            // One day is added so the whole end day falls in range; an end of day D becomes
            // midnight of day D+1.
            _endtime = _endtime.AddDays(1);
            EndTime = _endtime.ToString();
        }

    }


    /// <summary>
    /// Shared by the four pager buttons and the go-to button; the sender's ID decides the action.
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {

        //如果执行了搜索操作，或者是执行了【第一页】【上一页】【下一页】【末页】的操作，可能执行以下语句,   
        int nIndex = 1;
        int nMaxPage = 1;

        // Before the first bind has stored anything, the current page and the last page both
        // default to 1.
        if (ViewState["nCurPage"] != null)
        {
            nIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nMaxPage = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }

        HtmlInputText GotoPage = (HtmlInputText)this.FindControl("txtGoToPage");

        // The sender must be an ImageButton, because it is cast before the switch.
        string _gotoName = ((ImageButton)sender).ID;
        switch (_gotoName)
        {
            case "btnFirstPage":
                nIndex = 1;
                break;
            // Next is clamped to the last page; on page 5 of 5 it stays at 5.
            case "btnNextPage":
                nIndex = nIndex + 1;
                if (nIndex > nMaxPage)
                {
                    nIndex = nMaxPage;
                }
                break;
            case "btnPriorPage":
                // On page 1, Prior leaves the index unchanged.
                if (nIndex <= 1)
                { break; }//如果是第一页，
                nIndex = nIndex - 1;
                break;
            case "btnLastPage":
                nIndex = nMaxPage;
                break;
            default:

                // A go-to value that is not a number, is above the last page or is below 1 clears
                // the box and returns without rebinding. With 4 pages, typing 7 or "abc" empties
                // the box and typing 3 jumps to page 3.
                try
                {
                    int inetx = Convert.ToInt32(GotoPage.Value);
                    if (inetx > nMaxPage)
                    {
                        GotoPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    GotoPage.Value = "";
                    return;
                }

                if (Convert.ToInt32(GotoPage.Value) < 1)
                {
                    GotoPage.Value = "";
                    return;
                }

                if (Convert.ToInt32(GotoPage.Value) > 0 && Convert.ToInt32(GotoPage.Value) <= nMaxPage)
                {
                    nIndex = Convert.ToInt32(GotoPage.Value);
                }
                else
                {
                    return;
                }
                break;
        }

        // Saved first because PageGridBind reads the index back from ViewState.
        ViewState["nCurPage"] = nIndex;//记录到viewstate
        PageGridBind();
        ShowPageStatus();
    }


    protected void PageGridBind()
    {
        GridView _GridView = this.FindControl("CtrlGrid") as GridView;
        // If the grid is not found it returns before the page count and total are stored.
        if (_GridView == null)
            return;

        int totalCount = 0;
        DataTable result;
        int nPageCount = -1;

        int nCurIndex = Convert.ToInt32(ViewState["nCurPage"].ToString());
        // The business call fills the page count and total through ref parameters.
        GetPageGridDataSetInfo(out result, out nPageCount, nCurIndex, out totalCount);

        // Stored before the null check so the pager reflects the latest counts even when no table
        // comes back.
        ViewState["nPageCount"] = nPageCount;
        ViewState["totalCount"] = totalCount;
        if (result == null) { return; }

        _GridView.DataSource = result;
        _GridView.DataBind();
    }

    /// <summary>
    /// Relies on PageGridBind having run, since it converts all three ViewState entries without
    /// null checks.
    /// </summary>
    protected void ShowPageStatus()
    {
        Label Lbl_NavigateLabel = (Label)this.FindControl("lblPageNavigate");
        int curPage = 1;
        int maxPage = 1;
        int sumNum = 0;

        string _Label;

        curPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        maxPage = Convert.ToInt32(ViewState["nPageCount"].ToString());
        sumNum = Convert.ToInt32(ViewState["totalCount"].ToString());//总记录数

        // With no records the page count is 0, and the label shows page 0 of 0.
        if (maxPage == 0)
        {
            curPage = 0;
        }
        _Label = "第" + curPage.ToString() + "页 / 共" + maxPage + "页 " + sumNum + "条记录";
        base.SetPageBtn(curPage.ToString(), maxPage.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        Lbl_NavigateLabel.Text = _Label;

    }
    #endregion

    /// <summary>
    /// Combines the date strings from GetPageGridSql, the selected message type and RadRecType into
    /// one paged call, with the page size taken from the grid.
    /// </summary>
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount,
                                    int aPageIndex, out int totalCount)
    {
        GridView CtrlGrid = this.FindControl("CtrlGrid") as GridView;
        aPageCount = -1;
        totalCount = 0;

        string begTime = string.Empty;
        string endTime = string.Empty;
        GetPageGridSql(out begTime, out endTime);
        // Kind 1 is the default; the second RadRecType item selects kind 2.
        int messageType = 1;
        if (RadRecType.SelectedIndex == 1)
            messageType = 2;

        msg = new norviNia.Web.Business.PersonalAssistant.MessageBll();

        aDataTable = msg.GetPageMobileMsgByFilter(userOid, begTime, endTime, int.Parse(this.radMessageType.SelectedValue), messageType, aPageIndex, CtrlGrid.PageSize, ref aPageCount, ref totalCount);
    }

    protected void RadList_Date_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The start and end boxes are shown only when the selected item's value is "0".
        if (RadioButtonList1.SelectedItem.Value.ToString() == "0")//自定义时间
        {
            Lab_Start.Visible = true;
            Lab_End.Visible = true;
            this.txtStartTime.Visible = true;
            this.txtEndTime.Visible = true;
        }
        else
        {
            Lab_Start.Visible = false;
            Lab_End.Visible = false;
            this.txtStartTime.Visible = false;
            this.txtEndTime.Visible = false;
        }
    }

    protected void btnArcSearch_Click(object sender, EventArgs e)
    {
        // Resets the GridView's built-in page index; the custom pager's index is reset in
        // btnQuery_Click.
        CtrlGrid.PageIndex = 0;
        btnQuery_Click(null, null);
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // ChangeRowColor runs for every row type, including the header and footer.
        ChangeRowColor(e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            string context = drv["context"].ToString();
            //内容截取
            string _strContent = BaseHelper.GetSubStringByByteLen(context, 0, 68, "…");
            HyperLink _txtheader = (HyperLink)e.Row.FindControl("hlNR");
            _txtheader.Text = NewAssistant.ReplaceForInnerText(_strContent);
            _txtheader.ToolTip = context;
            // The link does not navigate; its onclick calls viewtitle with the link element.
            _txtheader.NavigateUrl = "javascript:";
            _txtheader.Attributes["onclick"] = "viewtitle('查看消息内容', this)";
        }
    }
}
