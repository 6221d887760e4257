/*
 * Lists the bulletin notices of the user given by the "userOid" parameter, filtered by read state,
 * title and date range, one page at a time. Every query and paging action goes through
 * btnPageButton_Click, which stores the target page in ViewState "nCurPage". PageGridBind then
 * fetches that page from BulletinNoticeBll and stores the page count and total in ViewState, and
 * ShowPageStatus builds the status label and button states from those values. A row command opens
 * a notice dialog through client script and, under the unread filter, marks the notice read and
 * reruns the query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using norviNia.Core;
using norviNia.Web.Business.BulletinNotice;
using norviNia.Web.DataEntity;

public partial class PersonalAssistant_NoticeSearchRead : BasePage
{
    
    /// <summary>
    /// Created anew for each fetch or mark-read call, so it holds nothing between requests.
    /// </summary>
    private norviNia.Web.Business.BulletinNotice.BulletinNoticeBll notic;
    /// <summary>
    /// 登录用户的Oid
    /// </summary>
    protected long userOid = 0;
    protected void Page_Load(object sender, EventArgs e)
    {

        // Without a user id the page stops here: userOid stays 0 and nothing is bound on first
        // load. A non-numeric value makes Int64.Parse throw.
        if (GetParaValueAndJudge("userOid") == string.Empty || GetParaValueAndJudge("userOid") == null)
            return;
        userOid = Int64.Parse(GetParaValueAndJudge("userOid"));

        if (!IsPostBack)
        {
            // Seeds the current page so the first paging pass finds a value in ViewState.
            this.ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
    }

    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        // Paging is driven by ViewState, not by the grid's PageIndex; btnQuery_Click also resets
        // nCurPage to 1.
        this.CtrlGrid.PageIndex = 0;
        btnQuery_Click(null, null);
    }

    /// <summary>
    /// 加载第一页
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        this.ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as the sender so the switch takes its "btnFirstPage" case; the
        // sender must be an ImageButton because of the cast.
        btnPageButton_Click(this.btnFirstPage, null);
    }
    /// <summary>
    /// 分页按钮点击后的翻页动作
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // These defaults apply when ViewState has no values yet, for example before the first
        // bind.
        int pageIndex = 1, pageCount = 1;
        if (this.ViewState["nCurPage"] != null)
            pageIndex = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        if (this.ViewState["nPageCount"] != null)
            pageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        HtmlInputText txt = (HtmlInputText)this.FindControl("txtGoToPage");
        string ID = ((ImageButton)sender).ID;

        // The sender's ID picks the step. With page 3 of 3, Next gives 4, which is clamped back to
        // 3. Prior on page 1 stays on 1. Last with 0 pages gives 0.
        switch (ID)
        {
            case "btnFirstPage":
                pageIndex = 1;
                break;
            case "btnNextPage":
                pageIndex++;
                if (pageIndex > pageCount) pageIndex = pageCount;
                break;
            case "btnPriorPage":
                if (pageIndex > 1) pageIndex--;
                break;
            case "btnLastPage":
                pageIndex = pageCount;
                break;
            default:
                // Any other ID, such as the go-to button, reads the text box. With 5 pages, "7"
                // clears the box and returns without rebinding. "abc" throws, and the catch clears
                // the box.
                try
                {
                    int txtPage = Convert.ToInt32(txt.Value);
                    if ((txtPage > pageCount))
                    {
                        txt.Value = "";
                        return;
                    }
                    if ((Convert.ToInt32(txt.Value) < 1))
                    {
                        txt.Value = "";
                        return;
                    }
                    if (Convert.ToInt32(txt.Value) > 0 && Convert.ToInt32(txt.Value) <= pageCount)
                        pageIndex = Convert.ToInt32(txt.Value);
                    else
                        return;
                }
                catch
                {
                    txt.Value = "";
                    return;
                }
                break;
        }

        // This must be saved before PageGridBind, which reads the current page back from
        // ViewState.
        this.ViewState["nCurPage"] = pageIndex;
        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// 加载当前页的数据
    /// </summary>
    protected void PageGridBind()
    {
        DataTable dataTable;
        // Without the grid this returns early and leaves the stored counts unchanged.
        if (((GridView)this.FindControl("CtrlGrid")) == null)
            return;
        int totalCount = 0;
        int intPageCount = -1;//用来存储返回的总页数，此句可以没有，不过存储在viewstate较好
        int pageIndex = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        //获取当前页的DataTable和需分页的总页数
        GetPageGridDataSetInfo(out dataTable, out intPageCount, pageIndex, out totalCount);

        // The counts are stored before the null check, so the status line stays current even when
        // no table comes back.
        ViewState["nPageCount"] = intPageCount;//将分页的总页数写入ViewState
        ViewState["totalCount"] = totalCount;
        if (dataTable == null) return;


        // Under filter "1" the fifth column (index 4) is hidden; under any other filter it is
        // shown.
        if (RadioBIsRead.SelectedItem.Value == "1")
        {
            CtrlGrid.Columns[4].Visible = false;
        }
        else
        {
            CtrlGrid.Columns[4].Visible = true;
        }
        CtrlGrid.DataSource = dataTable;
        CtrlGrid.DataBind();
    }

    /// <summary>
    /// 显示当前的分页状态
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lbl = (Label)this.FindControl("lblPageNavigate");
        int pageIndex = 1;
        int pageCount = 1;
        int totalCount = 0;
        pageIndex = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        pageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        totalCount = Convert.ToInt32(this.ViewState["totalCount"].ToString());
        // An empty result shows page 0 of 0 rather than page 1 of 0.
        if (pageCount == 0)
            pageIndex = 0;
        // Example: page 2 of 5 pages with 48 records gives "第2页 / 共5页 48条记录".
        string ShowStatus = "第" + pageIndex.ToString() + "页 / 共" + pageCount + "页 " + totalCount + "条记录";//用于初始化翻页状态显示

        SetPageBtn(pageIndex.ToString(), pageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lbl.Text = ShowStatus;
    }


    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        aPageCount = -1;
        totalCount = 0;
        GridView ctl = (GridView)this.FindControl("CtrlGrid");
        notic = new BulletinNoticeBll();

        // The filters come straight from the controls and the page size from the grid. The
        // business layer overwrites the -1 and 0 through the ref arguments.
        aDataTable = notic.GetAllNotice(userOid, RadioBIsRead.SelectedItem.Value, txtTitle.Text, txtStartTime.Text, txtEndTime.Text,
                                       aPageIndex, ctl.PageSize, ref aPageCount, ref totalCount);


    }

    /// <summary>
    /// An empty string, which is what DBNull.ToString returns, gives the red unread marker; any
    /// other value counts as read. A null argument throws.
    /// </summary>
    protected string ShowReadInfo(object readdate)
    {
        string readTime = readdate.ToString();
        StringBuilder sb = new StringBuilder();

        if (readTime != "")
        {
            sb.Append("已阅");
        }
        else
        {
            sb.Append("<font color=\"#ff0000\">未阅</font>");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Uses the same empty-string test as ShowReadInfo but returns "1" for read and "0" for unread.
    /// </summary>
    protected string GetState(object vReadDate)
    {
        string stateStr = "0";
        string readTime = vReadDate.ToString();
        if (readTime != "")
        {
            stateStr = "1";
        }
        else
        {
            stateStr = "0";
        }
        return stateStr;
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
    }

    /// <summary>
    /// 将公告的状态改为已阅
    /// </summary>
    /// <param name="oid"></param>
    private void DoWithReadNotice(long oid)
    {
        //登录用户的id
        string currUserOid = GetParaValueAndJudge("UserOid");
        // An empty id skips both the update and the refresh.
        if (currUserOid != string.Empty)
        {
            notic = new BulletinNoticeBll();
            // The refresh starts again from page 1, so under the unread filter the notice just
            // read no longer appears.
            notic.SetNoticeToRead(oid, Int64.Parse(currUserOid));
            //刷新界面
            QueryWatch_Click(null, null);
        }
    }

    private static string JsEncode(string s)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in s)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '\'': sb.Append("\\'"); break;
                case '"': sb.Append("\\\""); break;
                case '<': sb.Append("\\x3C"); break;
                case '>': sb.Append("\\x3E"); break;
                case '&': sb.Append("\\x26"); break;
                case '\r': sb.Append("\\r"); break;
                case '\n': sb.Append("\\n"); break;
                default:
                    if (c < 0x20 || c == '\u2028' || c == '\u2029')
                        sb.Append("\\u" + ((int)c).ToString("x4"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "ShowNotice")
        {
            string strArgument = e.CommandArgument.ToString();
            if (strArgument != string.Empty)
            {
                // The argument is comma-separated, and only the first three parts are used. A
                // comma inside a value would shift the parts.
                string[] arrStr = strArgument.Split(',');
                if (arrStr.Length >= 3)
                {
                    //增加命令行，打开未读公告的对话框的同时，将这个公告变为已读
                    try
                    {
                        // The parse only checks that the id is numeric; if it fails, the catch
                        // skips both marking the notice read and opening the dialog.
                        Int64.Parse(arrStr[0].ToString());
                        // The notice is marked read only when the grid is showing the unread
                        // filter.
                        if (RadioBIsRead.SelectedItem.Value == "1")
                        {
                            DoWithReadNotice(Int64.Parse(arrStr[0].ToString()));
                        }

                        //打开公告内容界面
                        RegisterClientScript("OpenUserModelDialogs('" + JsEncode(arrStr[0].ToString()) + "' ,'" + JsEncode(arrStr[1].ToString()) + "','" + JsEncode(arrStr[2].ToString()) + "')");
                    }
                    catch
                    {

                    }
                }

            }
        }
    }

}
