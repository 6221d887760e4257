/*
 * Lists SMS message records for one department subtree within a date range, with filtering, paging
 * and deletion. Page_Load sets the subtree root in `data`. On first load it fills in today's dates
 * and runs the query. The query button resets to page 1 and goes through the paging handler. That
 * handler updates the current page, rebinds the grid and refreshes the status label. The grid's
 * rows come from GetPageGridDataSetInfo, which builds the SQL with GetPageGridSql and asks
 * GridPageBll for one page. ViewState keys nCurPage, nPageCount and nRecordCount carry paging
 * state across postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using System.Data.SqlClient;
using System.Data.OleDb;
using static norviNia.EConsole.Common.DataBaseHelper;
using norviNia.EConsole.Entity;
using norviNia.Core.Database;

/// <summary>
///MobileMessage 手机短信记录管理
/// </summary>
public partial class Common_MessageManage_MobileMessage : BasePage
{
    /// <summary>
    /// Department OID used as the subtree root ({2}) in the query; assigned by Page_Load on every
    /// request before any event handler runs.
    /// </summary>
    protected long data;
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no PostDep and the system admin as user, the whole tree from the root is shown;
        // otherwise PostDep must parse as a long, so an empty PostDep for other users throws
        // FormatException.
        if (GetParaValue("PostDep") == "" && GetParaValue("userOid") == ConstBll.GetSysAdminOid().ToString())
        {
            data = ConstData.GetDepRoot();
        }
        else
            data = long.Parse(GetParaValue("PostDep"));

        if (!IsPostBack)
        {
            // Both date boxes default to today, so the first load shows only today's records.
            txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

            this.drpFilterType.SelectedIndex = 0;
            // The page number must be in ViewState before any bind, because PageGridBind and
            // ShowPageStatus convert it without a null check.
            ViewState["nCurPage"] = 1;
            btnQuery_Click(null, null);
        }
    }

    /// <summary>
    /// 查询按钮
    /// </summary>
    protected void btnQuery_Click(object sender, EventArgs e)
    {
        ViewState["nCurPage"] = 1;
        // btnFirstPage is passed as sender because btnPageButton_Click casts sender to ImageButton
        // and switches on its ID; passing null would throw.
        btnPageButton_Click(btnFirstPage, null);
    }

    /// <summary>
    /// 删除按钮
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        MessageBll bll = new MessageBll();
        // Walks only the rows of the current grid page; DataKeys is indexed in step with Rows, so
        // key [i][0] is that row's OID.
        for (int i = 0; i < PageGrid.Rows.Count; i++)
        {
            CheckBox checkBox1 = (CheckBox)PageGrid.Rows[i].FindControl("CheckBox_Sel");
            if (checkBox1.Checked)
            {
                long secObjOid = long.Parse(PageGrid.DataKeys[i][0].ToString());
                bll.DeleteMobileMessage(secObjOid);

            }
        }
        PageGridBind();
    }

    /// <summary>
    /// 构造查询语句
    /// </summary>
    public string GetPageGridSql()
    {
        // When a box is blank, the start defaults to 2006-1-1 and the end to today at midnight;
        // DateTime.Parse throws on text it cannot read.
        DateTime SearchStartTime = DateTime.Parse("2006-1-1");
        DateTime SearchEndTime;
        SearchEndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

        if (this.txtStartDate.Text.Trim() != "")
        {
            SearchStartTime = DateTime.Parse(this.txtStartDate.Text);
        }
        if (this.txtEndDate.Text.Trim() != "")
        {
            SearchEndTime = DateTime.Parse(this.txtEndDate.Text);
        }
        string sql;
        // Both dialects select the subtree's departments and map state codes to labels. Each wraps
        // the select as `t`, so a where clause on its output columns can be appended afterwards.
        if (DBHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            sql = "select * from (" +
                            "select a.OID, senderoid,b.id senderID,receiveroid,sendtime,receiverid,c.name receivername,receivermobile,context,decode(state,0,'未发送',1,'已发送',2,'发送失败') State,priority,typeid, nvl(senderdeptname,'系统') senderdeptname ,nvl(sendername,'系统') sendername " +
                            "from SMS_MESSAGE a left join  eng_user b on a.senderoid=b.oid  left join eng_user c on a.receiveroid=c.oid " +
                            "where a.SENDTIME>=to_date('{0}','YYYY-MM-DD HH24:MI:SS') and a.SENDTIME<=to_date('{1}','YYYY-MM-DD HH24:MI:SS') and (a.imsource is null or a.imsource <> 81) and c.departmentoid in (select oid from eng_department connect by prior oid = parentoid start with oid = {2}) " +
                            ") t ";
        }
        else
        {
            sql = "select * from (" +
                            "select a.OID, senderoid,b.id senderID,receiveroid,sendtime,receiverid,c.name receivername,receivermobile,context, CASE state WHEN 0 THEN '未发送' WHEN 1 THEN '已发送' WHEN 2 THEN '发送失败' END as State,priority,typeid, ISNULL(senderdeptname,'系统') senderdeptname ,ISNULL(sendername,'系统') sendername " +
                            "from SMS_MESSAGE a left join eng_user b on a.senderoid=b.oid left join eng_user c on a.receiveroid=c.oid " +
                            "where a.SENDTIME>=convert(datetime, '{0}', 20) and a.SENDTIME<=convert(datetime, '{1}', 20) and (a.imsource is null or a.imsource <> 81) and c.departmentoid in (select oid from dbo.PKG_CON_COMMON_msfunGetDeptTree({2}, 2, 1)) " +
                            ") t ";
        }
        // The end bound moves to the last second of the end day, so end day D becomes D 23:59:59
        // and that whole day is included.
        sql = string.Format(sql, SearchStartTime.ToString("yyyy-MM-dd HH:mm:ss"), SearchEndTime.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"), data);
        if (this.drpFilterType.SelectedIndex != 0)
        {
            if (this.txtValue.Text.Trim() != "")
            {
                // The column name comes from the dropdown's selected value. Single quotes in the
                // typed value are doubled for the SQL literal. Index 0, or blank text, adds no
                // filter.
                sql = sql + string.Format(" where {0}='{1}'", this.drpFilterType.SelectedValue, this.txtValue.Text.Trim().Replace("'", "''"));
            }
        }
        return sql;
    }

    /// <summary>
    /// 翻页按钮事件
    /// </summary>
    protected void btnPageButton_Click(object sender, ImageClickEventArgs e)
    {
        // Both values default to 1 when ViewState has no entry yet.
        int nCurPage = 1, nPageCount = 1;
        if (ViewState["nCurPage"] != null)
        {
            nCurPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        }
        if (ViewState["nPageCount"] != null)
        {
            nPageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        }
        HtmlInputText GoToPage = (HtmlInputText)this.FindControl("txtGoToPage");
        string btnName = ((ImageButton)sender).ID;
        switch (btnName)
        {
            case "btnFirstPage":
                nCurPage = 1;
                break;
            // Next stays at nPageCount at most; Prior below stops at 1.
            case "btnNextPage":
                {
                    nCurPage += 1;
                    if (nCurPage > nPageCount)
                    {
                        nCurPage = nPageCount;
                    }
                    break;
                }
            case "btnPriorPage":
                {
                    if (nCurPage > 1)
                    {
                        nCurPage -= 1;
                    }
                    break;
                }
            case "btnLastPage":
                nCurPage = nPageCount;
                break;
            // Any other button is the go-to action. If the page box is not a number, or is above
            // nPageCount or below 1, the box is cleared and the handler returns without rebinding.
            default:
                int pageNumber;
                try
                {
                    pageNumber = Convert.ToInt32(GoToPage.Value);
                    if (pageNumber > nPageCount)
                    {
                        GoToPage.Value = "";
                        return;
                    }
                }
                catch
                {
                    GoToPage.Value = "";
                    return;
                }
                if (Convert.ToInt32(GoToPage.Value) < 1)
                {
                    GoToPage.Value = "";
                    return;
                }
                if (Convert.ToInt32(GoToPage.Value) > 0 && Convert.ToInt32(GoToPage.Value) <= nPageCount)
                {
                    nCurPage = Convert.ToInt32(GoToPage.Value);
                }
                else
                {
                    return;
                }
                break;
        }
        // Saved before PageGridBind because that method reads the page index from ViewState.
        ViewState["nCurPage"] = nCurPage;

        PageGridBind();
        ShowPageStatus();
    }

    /// <summary>
    /// 绑定grid
    /// </summary>
    protected void PageGridBind()
    {
        GridView PageGrid = (GridView)this.FindControl("PageGrid");
        if (PageGrid == null) return;
        DataSet PageGridData;
        int nPageCount = -1;
        long nRecordCount = -1;
        int nPageIndex = System.Convert.ToInt32(ViewState["nCurPage"].ToString());
        GetPageGridDataSetInfo(out PageGridData, out nPageCount, out nRecordCount, nPageIndex);
        // Counts are stored before the null check, so ShowPageStatus still has values to read when
        // no data set comes back.
        ViewState["nPageCount"] = nPageCount;
        ViewState["nRecordCount"] = nRecordCount;
        if (PageGridData == null) return;
        DataTable PageDataTable = PageGridData.Tables[0];
        PageGrid.DataSource = PageDataTable;
        PageGrid.DataBind();
    }

    /// <summary>
    /// 分页状态显示
    /// </summary>
    protected void ShowPageStatus()
    {
        Label lblPageNavigate = (Label)this.FindControl("lblPageNavigate");
        int curPage = 1, pageCount = 1;

        long recordCount = 1;
        curPage = Convert.ToInt32(ViewState["nCurPage"].ToString());
        pageCount = Convert.ToInt32(ViewState["nPageCount"].ToString());
        recordCount = Convert.ToInt64(ViewState["nRecordCount"].ToString());
        string pageStatusInfo;

        // For example, page 2 of 5 with 87 records gives "当前第2页 / 总共5页 87 条记录".
        pageStatusInfo = "当前第" + curPage.ToString() + "页 / 总共" + pageCount.ToString() + "页 " + recordCount.ToString() + " 条记录";

        //设置按钮
        SetPageBtn(curPage.ToString(), pageCount.ToString(), btnFirstPage, btnPriorPage, btnNextPage, btnLastPage, btnGotoPage);

        lblPageNavigate.Text = pageStatusInfo;
    }

    /// <summary>
    /// 查询记录集
    /// </summary>
    protected void GetPageGridDataSetInfo(out DataSet aDataSet, out int aPageCount, out long aRecordCount, int aPageIndex)
    {
        // The grid's PageSize decides how many rows GetList returns per page.
        GridView PageGrid = (GridView)this.FindControl("PageGrid");

        GridPageBll bll = new GridPageBll();

        aPageCount = -1;
        aRecordCount = -1;

        string strSelectSql;
        strSelectSql = GetPageGridSql();
        // GetList takes the SQL, the sort "OID desc", the page index and the page size, and sets
        // the page and record counts through the ref arguments.
        aDataSet = bll.GetList(strSelectSql, "OID desc", aPageIndex, PageGrid.PageSize, ref aPageCount, ref aRecordCount);
    }
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        MessageBll bll = new MessageBll();
        // The row's OID comes from DataKeys at the event's row index, and the grid is rebound on
        // the same page.
        long secObjOid = long.Parse(PageGrid.DataKeys[e.RowIndex][0].ToString());
        bll.DeleteMobileMessage(secObjOid);
        PageGridBind();
    }
    protected void PageGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The shared base handling runs first, then this page's own content handling.
        GridView_RowDataBound(sender, e);
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl = (Label)e.Row.FindControl("lbNR");
            // Angle brackets in the message content are turned into entities, so they show as text
            // and not as HTML.
            lbl.Text = lbl.Text.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
