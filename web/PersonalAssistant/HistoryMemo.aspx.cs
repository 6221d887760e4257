/*
 * Lists one user's memo records in a paged grid, filtered by an optional date and title text, and
 * lets rows be deleted. Each rebind goes from btnQuery_Click to btnPageButton_Click, then to
 * PageGridBind and GetPageGridDataSetInfo, which builds a filter fragment in GetPageGridSql and
 * asks PersonalMemoBll for one page. ShowPageStatus then draws the page label and buttons. Paging
 * state lives in ViewState under nCurPage, nPageCount and totalCount, so PageGridBind must run
 * before ShowPageStatus reads them. userOid scopes the query and the operation log.
 */
using System;
using System.Data;
using norviNia.Core.Database;
using norviNia.Utility;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using System.Web.UI.WebControls;

using norviNia.Web.DataEntity;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Web.Business;
using norviNia.Core.Meta;

public partial class PersonalAssistant_HistoryMemo : BasePage
{
    /// <summary>
    /// Set in Page_Load from the request parameter, and stays 0 when that parameter is empty.
    /// </summary>
    protected long userOid;

    protected void Page_Load(object sender, EventArgs e)
    {

        // With no userOid parameter the page returns before the first bind, so the grid stays
        // empty; a non-numeric value makes long.Parse throw.
        if (GetParaValueAndJudge("userOid") == string.Empty)
        {
            return;
        }
        userOid = long.Parse(GetParaValueAndJudge("userOid"));

        if (!IsPostBack)
        {

            this.ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);


        }



    }

    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The delete link must be the first control of the sixth cell (index 5); reordering
            // grid columns breaks this cast. Returning false from the confirm dialog cancels the
            // delete postback.
            LinkButton lb = (LinkButton)e.Row.Cells[5].Controls[0];// 为了改变Delete连接的Attribute
            lb.Attributes.Add("onclick", "return confirm('你真的要删除此条备忘信息吗？');");
        }
    }

    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        PersonalMemoBll bll = new PersonalMemoBll();

        // The row's first data key is taken as the memo OID to delete.
        long id = long.Parse(CtrlGrid.DataKeys[e.RowIndex][0].ToString());

        bll.DeleteMemoByOid(id);

        WriteOperationLog("个人辅助，历史备忘", "FRM_MEMO", "删除", "OID=" + id.ToString(), "删除备忘", userOid.ToString(), "操作日志");
        // Requerying from page 1 after the delete also refreshes the page count and total, which
        // may have shrunk.
        btnQuery_Click(null, null);
    }

    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        // Paging here is driven by ViewState nCurPage, which btnQuery_Click resets to 1, so both
        // page indexes start over.
        CtrlGrid.PageIndex = 0;
        btnQuery_Click(null, null);
    }


    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblAirport = (Label)(e.Row.FindControl("lbNR"));
            // Angle brackets in the memo content are encoded, so "<b>" appears as literal text
            // instead of being read as markup.
            lblAirport.Text = lblAirport.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }

	#region 页面分页初始化
    /// <summary>
    /// 查询时将页面参数带回。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnQuery_Click(object sender, EventArgs e)
    {

        this.ViewState["nCurPage"] = 1;
        // Passing btnFirstPage as sender makes the switch below take the first-page branch.
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// 得到页面详细纪录的数据集SQL语句
    /// </summary>
    /// <returns>得到页面详细纪录的数据集SQL语句</returns>
    public string GetPageGridSql()
    {
        // Each condition starts with " and", so the fragment is appended to a condition the
        // business layer builds; an empty string means no extra filter.
        string aSqlStr = "";

        if (txtDate.Text != "")
        {
            DatabaseHelper helper = new DatabaseHelper();

            // The date literal is converted per database type; both forms expect text like
            // "yyyy-mm-dd hh:mi:ss" and compare with equality, so a stored time part must match
            // exactly.
            if (helper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                aSqlStr = aSqlStr + string.Format(" and eventdate=to_date('{0}','yyyy-mm-dd hh24:mi:ss')", txtDate.Text.Replace("'", "''"));
            }
            else
            {
                aSqlStr = aSqlStr + string.Format(" and eventdate=convert(datetime, '{0}', 20)", txtDate.Text.Replace("'", "''"));
            }
        }

        if (txtTitle.Text != "")
        {
            // Substring match on the title: "plan" becomes title like '%plan%'. Single quotes are
            // doubled first.
            aSqlStr = aSqlStr + string.Format(" and title like '%{0}%'  ", txtTitle.Text.Replace("'", "''"));
        }

        return aSqlStr;
    }

    /// <summary>
    /// 分页按钮单击事件
    /// </summary>
    /// <param name="sender">事件源</param>
    /// <param name="e">ImageClickEventArgs</param>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {

        int h_nCurPage = 1;
        int h_nPageCount = 1;

        // Missing ViewState entries fall back to page 1 of 1.
        if (this.ViewState["nCurPage"] != null)
        {
            h_nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        }

        if (this.ViewState["nPageCount"] != null)
        {
            h_nPageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        }

        HtmlInputText txtGoToPage = (HtmlInputText)this.FindControl("txtGoToPage");
        // The branch is chosen by the sender's ID, so the sender must be an ImageButton; a null
        // sender throws here.
        string Command = ((ImageButton)sender).ID;
        switch (Command)
        {
            case "btnFirstPage":
                {
                    h_nCurPage = 1;
                    break;
                }
            case "btnNextPage":
                {
                    h_nCurPage = h_nCurPage + 1;
                    // Clamped at the last page: on page 3 of 3, Next stays on 3.
                    if (h_nCurPage > h_nPageCount)
                    {
                        h_nCurPage = h_nPageCount;
                    }
                    break;
                }
            case "btnPriorPage":
                {
                    // Prior never goes below page 1.
                    if (h_nCurPage > 1)
                    {
                        h_nCurPage = h_nCurPage - 1;
                    }

                    break;
                }
            case "btnLastPage":
                {
                    h_nCurPage = h_nPageCount;
                    break;
                }
            default:
                {
                    // Any other button reads the typed page number. Non-numeric text, or a number
                    // above the page count, clears the box and returns without rebinding; with 5
                    // pages, "7" clears, "0" clears below, "3" moves to page 3.
                    try
                    {
                        int nSelPageNum = Convert.ToInt32(txtGoToPage.Value);
                        if (nSelPageNum > h_nPageCount)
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
                    if (Convert.ToInt32(txtGoToPage.Value) > 0 && Convert.ToInt32(txtGoToPage.Value) <= h_nPageCount)
                    {
                        h_nCurPage = Convert.ToInt32(txtGoToPage.Value);
                    }
                    else
                    {
                        return;
                    }

                    break;
                }
        }
        // Stored before binding because PageGridBind reads the page from ViewState.
        this.ViewState["nCurPage"] = h_nCurPage;
        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// 页面详细数据显示，提供给加载页面使用
    /// </summary>
    protected void PageGridBind()
    {
        GridView ctrlGrid = (GridView)this.FindControl("CtrlGrid");
        if (ctrlGrid == null)
        {
            return;
        }
        DataTable aDataTable;
        int totalCount = 0;
        int h_nPageCount = -1;
        // nCurPage must already be set in ViewState, or this throws.
        int n = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out aDataTable, out h_nPageCount, n, out totalCount);
        // Count and total are saved before the null check so ShowPageStatus still finds them when
        // no table comes back.
        this.ViewState["nPageCount"] = h_nPageCount;
        this.ViewState["totalCount"] = totalCount;
        if (aDataTable == null)
        {
            return;
        }
        ctrlGrid.DataSource = aDataTable;
        ctrlGrid.DataBind();
    }

    /// <summary>
    /// 显示详细记录的分页状态
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)this.FindControl("lblPageNavigate");

        int h_nCurPage = 1;
        int h_nPageCount = 1;
        int totalcount = 0;
        h_nCurPage = Convert.ToInt32(this.ViewState["nCurPage"].ToString());
        h_nPageCount = Convert.ToInt32(this.ViewState["nPageCount"].ToString());
        totalcount = Convert.ToInt32(this.ViewState["totalCount"].ToString());

        // With no matching records the label reads page 0 of 0.
        if (h_nPageCount == 0)
        {
            h_nCurPage = 0;
        }

        string h_nNavigate = "第" + h_nCurPage.ToString() + "页 / 共" + h_nPageCount + "页 " + totalcount + "条记录";

        SetPageBtn(h_nCurPage.ToString(), h_nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        lblPageNavigate.Text = h_nNavigate;
    }

    /// <summary>
    /// 得到访问页面的DataTable和页面总数
    /// </summary>
    /// <param name="aDataTable">传出所要浏览页面的DataTable</param>
    /// <param name="aPageCount">传出查询后产生的页面总数的记录</param>
    /// <param name="aPageIndex">需要浏览的当前页面的页码</param>
    protected void GetPageGridDataSetInfo(out DataTable aDataTable, out int aPageCount, int aPageIndex, out int totalCount)
    {
        GridView ctrlGrid = (GridView)this.FindControl("CtrlGrid");
        aPageCount = -1;
        totalCount = 0;
        string sqlStr = GetPageGridSql();
        PersonalMemoBll bll = new PersonalMemoBll();
        // The business layer gets the user, the 1-based page number, the filter fragment and the
        // grid's PageSize, and returns the page's rows plus the page count and total record count.
        aDataTable = bll.GetUserMemoListForPage(userOid, aPageIndex, sqlStr, ctrlGrid.PageSize, out aPageCount, out totalCount);

    }
	#endregion
}
