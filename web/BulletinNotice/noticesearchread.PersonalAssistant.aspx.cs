/*
 * Lists the current user's notice reading records with filter, paging, sorting and export. On
 * every load _Load copies filters from the query string into the form and stores scope SQL in
 * UserInfoUtil; only the first request runs QueryInfo. QueryInfo builds a WHERE clause, saves it
 * in ViewState["QueryCon"], fetches one page through AMS.ExecuteDataTable and calls Bind to render
 * it. The paging, sorting and export handlers share the ViewState keys QueryCon, OrderType and
 * PageSize, so export needs an earlier query to have saved QueryCon.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Utilities;
using System.Data.Sql;
using norviNia.Core;
using norviNia.Web.DataEntity;
using System.Collections.Generic;
using norviNia.Web.Business;
using norviNia.Web.DataEntity.BodyClass;
using norviNia.Web.Common;
using norviNia.Web.Common.UIHelper;
using norviNia.Web.Business.ESRemoteServiceReference;

public partial class PersonalAssistant_NoticeSearchRead : PortalPageBase
{
    /// <summary>
    /// 窗口第一次加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    override protected void _Load(object sender, EventArgs e)
    {
        txtTitle.Text = Request.QueryString[DocumentLogConst.Document_Name] != null ? Request.QueryString[DocumentLogConst.Document_Name] : "";
        // A non-blank date that DateTime.Parse cannot read throws here; a readable one is
        // rewritten as yyyy-MM-dd before it reaches the text box.
        txtStartTime.Text = (Request.QueryString[DocumentLogConst.Document_StartDate] != null && Request.QueryString[DocumentLogConst.Document_StartDate].Trim() != "") ? DateTime.Parse(Request.QueryString[DocumentLogConst.Document_StartDate]).ToString("yyyy-MM-dd") : "";
        txtEndTime.Text = (Request.QueryString[DocumentLogConst.Document_EndDate] != null && Request.QueryString[DocumentLogConst.Document_EndDate].Trim() != "") ? DateTime.Parse(Request.QueryString[DocumentLogConst.Document_EndDate]).ToString("yyyy-MM-dd") : "";
        string strIsRead = Request.QueryString[DocumentLogConst.Document_IsRead] != null ? Request.QueryString[DocumentLogConst.Document_IsRead] : "";
        if (!string.IsNullOrEmpty(strIsRead))
        {
            // Setting SelectedValue to a value that is not one of the radio list's items throws
            // ArgumentOutOfRangeException.
            RadioBIsRead.SelectedValue = strIsRead;
        }
        // Without a logged-in user the filter fields stay filled, but no scope is set and no query
        // runs.
        if (CurrentUserInfo == null)
        {
            return;
        }
        PageSetting();
        string strUserOID = CurrentUserInfo.UserOID.ToString();
        // Selects accounts when FUNC_PERMISSION has a row for the grid's first key name whose item
        // is one of the user's roles, one of the user's groups, or the user's own id.
        string strsetting = "SELECT OID FROM INT_ACCOUNT WHERE EXISTS (SELECT PERMISSIONOID FROM FUNC_PERMISSION WHERE T_OID=" + CtrlGrid.DataKeyNames[0].ToString() + " AND ITEMOID IN (SELECT ROLEOID as ITEMOID FROM SUR_ROLEUSER WHERE USEROID=" + strUserOID + " UNION SELECT GroupOID as ITEMOID FROM SUR_GROUPUSER WHERE USEROID=" + strUserOID + " UNION SELECT " + strUserOID + " as ITEMOID ))";
        UserInfoUtil.ScopeExpSql = QueryCondition.GetBaseIntegratedScopeSQLByTableName(CtrlGrid.DataKeyNames[0].ToString());
        UserInfoUtil.DeptID = DepOid;
        UserInfoUtil.BaseSettingSQL = strsetting;
        // Postbacks skip this, so their grid data comes from the clicked handler.
        if (!Page.IsPostBack)
        {
            this.CtrlGrid.PageIndex = 0;
            QueryInfo();
        }

    }

    /// <summary>
    /// 页面设置
    /// </summary>
    private void PageSetting()
    {
        QueryCondition[] conditions = QueryCondition.GetBaseScopeCondition(CtrlGrid.DataKeyNames[0].ToString(), DepOid, "71");
        UserInfoUtil.DeptID = DepOid;
    }

    /// <summary>
    /// 查询信息
    /// </summary>
    private void QueryInfo()
    {
        // Doubling single quotes keeps the title inside the quoted LIKE literal built below.
        string title = this.txtTitle.Text.Replace("'", "''").Replace("[", "[[]"); ;
        string startDate = this.txtStartTime.Text;
        string endDate = this.txtEndTime.Text;
        DateTime parsedDate;
        // Unlike _Load, this uses TryParse, so unreadable date text drops that filter instead of
        // throwing.
        startDate = DateTime.TryParse(startDate, out parsedDate) ? parsedDate.ToString("yyyy-MM-dd") : "";
        endDate = DateTime.TryParse(endDate, out parsedDate) ? parsedDate.ToString("yyyy-MM-dd") : "";
        string isRead = RadioBIsRead.SelectedValue;
        string createDeptId = DepOid;
        string strUserOID = CurrentUserInfo.UserOID.ToString();

        // Each piece ends in " and " so the next can be appended, and the final "1=1" closes the
        // last one. For user 5, title "abc", no dates and read flag 0 this gives "userid=5 and
        // <scope> and <name> like '%abc%' and  <isread>=0 and 1=1".
        string submitWhere = "userid=" + strUserOID + " and ";
        submitWhere += QueryCondition.GetBaseIntegratedScopeSQLByTableName_Seek(CtrlGrid.DataKeyNames[0].ToString(), strUserOID, "71");
        submitWhere += " and ";
        if (title != "")
        {
            submitWhere += DocumentLogConst.Document_Name + " like '%" + title + "%' and ";
        }
        if (startDate != "")
        {
            submitWhere += "issuancedate >= to_date('" + startDate + "','yyyy-mm-dd') and ";
        }
        if (endDate != "")
        {
            // Adding 23:59 makes the end date cover its whole day, up to that minute.
            submitWhere += "issuancedate <= to_date('" + endDate + " 23:59" + "','yyyy-mm-dd hh24:mi') and ";
        }
        // The selected value goes in without quotes.
        submitWhere += " " + DocumentLogConst.Document_IsRead + "=" + isRead + " and ";
        submitWhere += "1=1";
        if (submitWhere.Trim() != "")
        {
            StringBuilder sbOrder = new StringBuilder();

            // OrderType holds the expression saved by CtrlGrid_Sorting; until a sort is chosen,
            // rows come newest read date first.
            if (ViewState["OrderType"] != null)
            {
                sbOrder.Append(ViewState["OrderType"].ToString());
            }
            else
            {
                sbOrder.Append(DocumentLogConst.Document_ReadDate + " DESC ");
            }

            // Only one page is fetched: the grid's page size and index go to the call along with
            // its first key name.
            this.CtrlGrid.DataSource = AMS.ExecuteDataTable(DocumentLogConst.View_ReadDocumentView, "*", submitWhere, sbOrder.ToString(), this.CtrlGrid.PageSize, this.CtrlGrid.PageIndex, this.CtrlGrid.DataKeyNames[0].ToString());
            // Saving the finished clause lets paging and export reuse it without rebuilding it
            // from the form.
            ViewState["QueryCon"] = submitWhere;
        }
        Bind();
    }

    public string CreateDeptIDs = "";
    public string SubmitDeptIDs = "";

    /// <summary>
    /// 查询
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void QueryWatch_Click(object sender, EventArgs e)
    {
        // A new filter may match fewer pages, so the search restarts at the first one.
        this.CtrlGrid.PageIndex = 0;
        ViewState["PageSize"] = this.CtrlGrid.PageSize;
        QueryInfo();
    }

    /// <summary>
    /// 分页控件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnPageButton_Click(Object sender, ImageClickEventArgs e)
    {
        int pageSize = 0;
        // A page size saved by a query or sort wins over the grid's current setting.
        if (ViewState["PageSize"] == null)
        {
            pageSize = this.CtrlGrid.PageSize;
        }
        else
        {
            pageSize = Convert.ToInt32(ViewState["PageSize"]);
        }

        switch (((ImageButton)sender).ID)
        {
            case "btnFirstPage":
                this.CtrlGrid.PageIndex = 0;
                break;
            case "btnPriorPage":
                if (this.CtrlGrid.PageIndex > 0)
                {
                    this.CtrlGrid.PageIndex -= 1;
                }
                break;
            case "btnNextPage":
                // No upper bound is checked here.
                this.CtrlGrid.PageIndex += 1;
                break;
            case "btnLastPage":
                this.CtrlGrid.PageIndex = this.CtrlGrid.PageCount - 1;
                break;
            case "btnGotoPage":
                int page;
                // The typed number is 1-based. With 4 pages, 9 gives index 3, 0 or less gives
                // index 0, and 2 gives index 1. Text that is not a number leaves the index as it
                // was.
                if (int.TryParse(this.txtGoToPage.Value, out page))
                {
                    if (page > this.CtrlGrid.PageCount)
                    {
                        this.CtrlGrid.PageIndex = this.CtrlGrid.PageCount - 1;
                    }
                    else if (page <= 0)
                    {
                        this.CtrlGrid.PageIndex = 0;
                    }
                    else
                    {
                        this.CtrlGrid.PageIndex = page - 1;
                    }
                }
                break;
        }

        // The saved clause is reused as is, so filter edits made since the last query are ignored
        // until the query button is pressed.
        if (ViewState["QueryCon"] != null)
        {
            string submitWhere = ViewState["QueryCon"].ToString();
            if (!string.IsNullOrEmpty(submitWhere))
            {
                this.CtrlGrid.PageSize = pageSize;
                StringBuilder sbOrder = new StringBuilder();

                if (ViewState["OrderType"] != null)
                {
                    sbOrder.Append(ViewState["OrderType"].ToString());
                }
                else
                {
                    sbOrder.Append(DocumentLogConst.Document_ReadDate + " Desc ");
                }
                this.CtrlGrid.DataSource = AMS.ExecuteDataTable(DocumentLogConst.View_ReadDocumentView, "*", submitWhere, sbOrder.ToString(), this.CtrlGrid.PageSize, this.CtrlGrid.PageIndex, this.CtrlGrid.DataKeyNames[0].ToString());
                Bind();
            }
        }
        else
        {
            // With no saved clause, a full query is built from the current form values.
            this.CtrlGrid.PageSize = pageSize;
            QueryInfo();
        }
    }

    /// <summary>
    /// 绑定
    /// </summary>
    private void Bind()
    {
        DataTable source = this.CtrlGrid.DataSource as DataTable;
        // When the grid has no pages, the label shows page 0 instead of 1.
        this.lblPageNavigate.Text = "当前第" + (this.CtrlGrid.PageCount == 0 ? 0 : this.CtrlGrid.PageIndex + 1) + "页 / " + "总共" + this.CtrlGrid.PageCount + "页   共" + (source != null ? source.Rows.Count : 0) + "条数据";
        CtrlGrid.DataBind();
        // The navigation buttons and go-to box are hidden when there is one page or none.
        if (CtrlGrid.PageCount <= 1)
        {
            this.ShowPageNavigate(false);
        }
        else
        {
            this.ShowPageNavigate(true);
        }
    }

    /// <summary>
    /// 分页导航显示控制
    /// </summary>
    /// <param name="visible">是否显示</param>
    private void ShowPageNavigate(bool visible)
    {
        this.btnFirstPage.Visible = visible;
        this.btnPriorPage.Visible = visible;
        this.btnNextPage.Visible = visible;
        this.btnLastPage.Visible = visible;
        this.btnGotoPage.Visible = visible;
        this.txtGoToPage.Visible = visible;
    }

    #region 导出
    /// <summary>
    /// 导出
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnExport_Click(object sender, EventArgs e)
    {

        // No page size or index is passed, so the export draws from the saved clause and is not
        // limited to one page.
        DataTable dt = AMS.ExecuteDataTable(DocumentLogConst.View_ReadDocumentView, "*", ViewState["QueryCon"].ToString());
        if (dt.Rows.Count == 0)
        {
            Alert("数据不存在，导出失败！");
        }
        else
        {
            string tableName = "通知公告阅读记录";
            List<ExportColumn> cols;
            cols = new List<ExportColumn>();
            // Each ColumnName has to match a column returned by the read-document view; HeaderText
            // is the title shown in the export.
            cols.Add(new ExportColumn { ColumnName = "title", HeaderText = "通知公告标题", ColumnWidth = 30, ColumnDataType = "String" });
            cols.Add(new ExportColumn { ColumnName = "DepName", HeaderText = "发布部门", ColumnWidth = 20, ColumnDataType = "String" });
            cols.Add(new ExportColumn { ColumnName = "ISSUANCEDATE", HeaderText = "发布时间", ColumnWidth = 20, ColumnDataType = "DateTime" });
            cols.Add(new ExportColumn { ColumnName = "readdate", HeaderText = "阅读时间", ColumnWidth = 20, ColumnDataType = "DateTime" });
            ExportHtmlHelper.ExportFromDataTable(dt, "通知公告阅读记录", cols);
            Response.Clear();
        }
    }
    #endregion
    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_Sorting(object sender, GridViewSortEventArgs e)
    {
        ViewState["PageSize"] = this.CtrlGrid.PageSize;
        // The grid's sort expression is saved unchanged and used as the ORDER BY text in every
        // later query and page change.
        ViewState["OrderType"] = e.SortExpression;
        QueryInfo();
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Marks the header of the fourth cell (index 3) with a data-options value of
            // sortable:true for client-side markup that reads it.
            e.Row.Cells[3].Attributes.Add("data-options", "sortable:true");
        }
    }

}
