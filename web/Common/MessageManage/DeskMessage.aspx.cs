/*
 * Shows a paged grid of messages whose receivers belong to a department subtree and were sent
 * within a date range, and lets the user delete rows. Page_Load picks the department, and on first
 * load fills in today's dates and runs a query. Every query or page change goes through
 * btnPageButton_Click, which stores the current page in ViewState and rebinds. PageGridBind builds
 * the SQL with GetPageGridSql, fetches one page through GridPageBll and saves the page and record
 * counts in ViewState, where ShowPageStatus and later navigation read them back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using static norviNia.EConsole.Common.DataBaseHelper;
using norviNia.EConsole.Entity;

public partial class MessageManage_Index :BasePage
{
    /// <summary>
    /// Department oid whose subtree limits the receivers. It is set on every request in Page_Load
    /// and formatted into the SQL as placeholder {2}.
    /// </summary>
    protected long data;
    protected void Page_Load(object sender, EventArgs e)
    {
        // When no PostDep is given and userOid is the system admin, the department root is used.
        // Otherwise PostDep must parse as a long, so an empty PostDep for any other user throws.
        if (GetParaValue("PostDep") == "" && GetParaValue("userOid") == norviNia.EConsole.Business.ConstBll.GetSysAdminOid().ToString())
        {
            data = ConstData.GetDepRoot();
        }
        else
        {
            data = long.Parse(this.GetParaValue("PostDep"));
        }
        // Only on the first request, so postbacks keep the user's filter values and the paging
        // state in ViewState.
        if (!IsPostBack)
        {
            txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            drpFilterType.SelectedIndex = 0;
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
    }
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        // Resetting to page 1 makes each new query start at the first page. btnFirstPage is passed
        // as sender because btnPageButton_Click casts the sender to ImageButton and switches on
        // its ID.
        ViewState["nCurPage"] = 1;
        btnPageButton_Click(btnFirstPage, null);
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        norviNia.EConsole.Business.MessageBll bll = new norviNia.EConsole.Business.MessageBll();
        // Rows and DataKeys share index i, so each checked row maps to the oid key of the same
        // grid row, and rows are deleted one at a time.
        for (int i = 0; i < PageGrid.Rows.Count; i++)
        {
            CheckBox chkDel1 = (CheckBox)PageGrid.Rows[i].FindControl("CheckBox_Sel");
            if (chkDel1.Checked == true)
            {
                long oid = long.Parse(PageGrid.DataKeys[i][0].ToString());
                bll.Delete(oid);
            }
        }
        // Only the grid is rebound here; the navigation label and buttons are refreshed on the
        // next call to btnPageButton_Click.
        PageGridBind();
    }

    public string GetPageGridSql()
    {
        // Fallback start used when the start box is empty; the end falls back to today's date at
        // midnight.
        DateTime starttime = DateTime.Parse("2006-1-1");
        // 查询时间范围渐变：考虑到查询慢，缩小了范围时间为当前日期
        DateTime endtime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
        if (txtStartDate.Text.Trim() != "")
        {
            starttime = DateTime.Parse(txtStartDate.Text);
        }
        if (txtEndDate.Text.Trim() != "")
        {
            endtime = DateTime.Parse(txtEndDate.Text);
        }
        string sql;
        // Two dialects of the same query. Oracle walks the department tree with CONNECT BY
        // starting at {2}, other databases use a tree function. Both replace a null sender name or
        // department with a fixed label.
        if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle)
        {
            sql =
                "select oid, senderoid, receiveroid,sendtime,receiverid,context, state,priority,typeid, nvl(senderdeptname,'系统') senderdeptname ,nvl(sendername,'系统') sendername from IMS_MESSAGE a where SENDTIME>=to_date('{0}','YYYY-MM-DD HH24:MI:SS') and SENDTIME<=to_date('{1}','YYYY-MM-DD HH24:MI:SS') and receiveroid in (select oid from eng_user where departmentoid in (select oid from eng_department connect by prior oid = parentoid start with oid = {2})) ";
        }
        else
        {
            sql =
               "select oid, senderoid, receiveroid,sendtime,receiverid,context, state,priority,typeid, ISNULL(senderdeptname,'系统') senderdeptname ,ISNULL(sendername,'系统') sendername from IMS_MESSAGE a where SENDTIME>=convert(datetime, '{0}', 20) and SENDTIME<=convert(datetime, '{1}', 20) and receiveroid in (select oid from eng_user where departmentoid in (select oid from dbo.PKG_CON_COMMON_msfunGetDeptTree({2}, 2, 1))) ";
        }

        // Adding one day and subtracting one second turns an end date D into D 23:59:59, so the
        // whole end day is included.
        TimeSpan ts = new TimeSpan(1, 0, 0, 0);

        sql = string.Format(sql, starttime.ToString("yyyy-MM-dd HH:mm:ss"), endtime.Add(ts).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"),data);
        // Rows with a null imsource are kept; only rows whose value is 81 are dropped.
        sql += " and (imsource is null or imsource <> 81) ";
        // Index 0 means no extra filter. Otherwise the selected value is used as the column name,
        // and the typed text is compared with its single quotes doubled.
        if (drpFilterType.SelectedIndex != 0 && txtValue.Text.Trim() != "")
        {
            sql += string.Format(" and {0}='{1}'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));
        }

        return sql;
    }
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // These defaults apply until a first bind has stored the values in ViewState.
        int nCurPageIndex = 1;
        int nPageCount = 1;
        #region 获得分页显示的相关数据
        //当前页数
        if (ViewState["nCurPage"] != null)
        {
            nCurPageIndex = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        //总页数
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = System.Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        //跳转页数
        HtmlInputText txtGoToPage = (HtmlInputText)FindControl("txtGoToPage");
        #endregion
        // The button ID chooses the target page. Next stops at nPageCount and Prior stops at 1.
        switch (((ImageButton)sender).ID)
        {
            case "btnFirstPage":
                nCurPageIndex = 1;
                break;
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
            // The Go path rejects nonnumeric input, values below 1 and values above nPageCount,
            // and returns without rebinding. For example, with 5 pages "7" clears the box and
            // returns, while "3" moves to page 3.
            default:
                //按其他按钮则为Go按钮
                try
                {
                    //Go按钮
                    //比总页数大也返回
                    int gotoPageIndex = System.Convert.ToInt32(txtGoToPage.Value);

                    if (gotoPageIndex > nPageCount)
                    {
                        txtGoToPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    //非数值返回
                    txtGoToPage.Value = "";
                    return;
                }
                if (System.Convert.ToInt32(txtGoToPage.Value) < 1)
                {
                    txtGoToPage.Value = "";
                    return;
                }
                if (System.Convert.ToInt32(txtGoToPage.Value) > 0 && System.Convert.ToInt32(txtGoToPage.Value) <= nPageCount)
                {
                    nCurPageIndex = System.Convert.ToInt32(txtGoToPage.Value);
                }
                else
                {
                    return;
                }
                break;
        }
        #region 将处理后的结果保存到ViewState[]状态变量集合中
        //当前页数保存
        ViewState["nCurPage"] = nCurPageIndex;
        //表格绑定
        PageGridBind();
        //显示分页状态信息
        ShowPageStatus();
        #endregion
    }
    /// <summary>
    /// 表格与数据的绑定
    /// </summary>
    protected void PageGridBind()
    {
        //通过名称获取显示表格
        GridView tempPageGrid = (GridView)FindControl("PageGrid");
        if (tempPageGrid == null)
        {
            return;
        }
        #region 获得相关数据
        DataSet ds;
        int nPageCount = -1;
        long nRecordCount = -1;
        // ViewState nCurPage must already be set, which Page_Load and btnQuery_Click do before any
        // bind.
        int nPageIndex = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out ds, out nPageCount, out nRecordCount, nPageIndex);
        // The counts are stored before the null check, so they are updated even when no data set
        // comes back.
        ViewState["nPageCount"] = nPageCount;
        ViewState["nRecordCount"] = nRecordCount;
        if (ds == null)
        {
            return;
        }
        #endregion
        //表格分页数据绑定
        DataTable dt = ds.Tables[0];
        tempPageGrid.DataSource = dt;
        tempPageGrid.DataBind();
    }
    /// <summary>
    /// 显示分页状态信息
    /// </summary>
    protected void ShowPageStatus()
    {
        #region 用于分页导航
        Label tempPageNavText = (Label)FindControl("lblPageNavigate");
        int nCurPage = 1;
        int nPageCount = 1;
        long nRecordCount = 1;
        nCurPage = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        nPageCount = System.Convert.ToInt32(ViewState["nPageCount"].ToString());
        nRecordCount = System.Convert.ToInt64(ViewState["nRecordCount"].ToString());
        // Builds the label "page X / total Y pages, N records" from the values saved by
        // PageGridBind.
        string strPageNavText = "当前第" + nCurPage.ToString() + "页 / 总共" + nPageCount.ToString() + "页 " + nRecordCount.ToString() + " 条记录";
        SetPageBtn(nCurPage.ToString(), nPageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);
        tempPageNavText.Text = strPageNavText;
        #endregion
    }
    protected void GetPageGridDataSetInfo(out DataSet aDataSet, out int aPageCount, out long aRecordCount, int aPageIndex)
    {
        GridView tempPageGrid = (GridView)FindControl("PageGrid");
        norviNia.EConsole.Business.GridPageBll gridPageBll = new norviNia.EConsole.Business.GridPageBll();
        // Both counts start at -1 before GetList fills them by ref. The page size comes from the
        // grid, and rows are ordered by OID descending.
        aPageCount = -1;
        aRecordCount = -1;
        string sql = GetPageGridSql();
        aDataSet = gridPageBll.GetList(sql, "OID desc", aPageIndex, tempPageGrid.PageSize, ref aPageCount, ref aRecordCount);
    }
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        norviNia.EConsole.Business.MessageBll bll = new norviNia.EConsole.Business.MessageBll();
        // The deleted row's index selects its oid from DataKeys, and the grid is then rebound on
        // the same page.
        long oid = long.Parse(PageGrid.DataKeys[e.RowIndex][0].ToString());
        bll.Delete(oid);
        PageGridBind();
    }


    protected void PageGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The base handling runs first. Then, for data rows only, the lbNR label's angle brackets
        // are escaped, so message text shows as literal text rather than markup.
        base.GridView_RowDataBound(sender, e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label serverHtmlText = (Label)e.Row.FindControl("lbNR");
            serverHtmlText.Text = serverHtmlText.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
