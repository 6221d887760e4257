/*
 * Shows print requests for the department held in the session, in a paged GridView filtered by a
 * request-time range and an optional text match on one column. Page_Load, the paging event and
 * both search buttons all end in BindGrid. BindGrid rebuilds the date WHERE clause, fetches a
 * fresh DataSet and applies the text filter each time. The text filter travels between requests as
 * a "GridFilter" string in view state, seeded once from the query string. BindGrid also rebuilds
 * returnUrl so the link back to Main.aspx keeps the page and filter.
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

using norviNia.EConsole.Business;
using norviNia.EConsole.Common;

public partial class FormManage_RequestInfo : BasePage
{
    protected String returnUrl = "Main.aspx";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Only on the first request does the range default to the last 30 days. Postbacks keep
            // whatever the user typed.
            txtStartDate.Text = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd");
            txtEndDate.Text = DateTime.Now.ToString("yyyy-MM-dd");

            BindGrid();
        }
    }

    #region 分页处理
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    #endregion

    private void BindGrid()
    {
        
        DataSet ds = null;

        PrintrequestBll printreqbll = new PrintrequestBll();

        // A blank box falls back to a fixed early start or to today. Text that DateTime.Parse
        // cannot read throws out of BindGrid.
        DateTime startDate=DateTime.Parse("2006-1-1");
        DateTime endDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
        if (txtStartDate.Text.Trim() != "")
        { startDate = DateTime.Parse(txtStartDate.Text); }
        if (txtEndDate.Text.Trim() != "")
        { endDate = DateTime.Parse(txtEndDate.Text); }
        string whereString = "";
        if (DBHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.Oracle)
        {
            // The end bound is moved to the last second of the end day, so day D becomes D
            // 23:59:59 and requests made late that day still match. Both branches build the same
            // range in the configured database's date syntax.
            whereString = string.Format("REQUESTTIME>=to_date('{0}','YYYY-MM-DD HH24:MI:SS') and REQUESTTIME<=to_date('{1}','YYYY-MM-DD HH24:MI:SS')", startDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
        }
        else
        {
            whereString = string.Format("REQUESTTIME>=convert(datetime,'{0}', 20) and REQUESTTIME<=convert(datetime,'{1}', 20)", startDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        // A missing Session["PostDep"] fails at ToString, and a non-numeric one fails at
        // long.Parse.
        ds = printreqbll.GetList(whereString, long.Parse(Session["PostDep"].ToString()));        

        if (ds == null)
            return;

        DataView dv = ds.Tables[0].DefaultView;

        if (!IsPostBack)
        {
            // The query-string filter is copied into view state only on the first load. Later
            // postbacks keep what the search buttons stored.
            if (Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
                this.SetViewState("GridFilter", Request["GridFilter"].ToString());
        }
        if (this.GetViewState("GridFilter") != "")
        {
            // This runs before the row-filter step below, which reads drpFilterType and txtValue.
            SetFilterCtrlValue(this.GetViewState("GridFilter"));
        }
        //GridView筛选
        if (this.drpFilterType.SelectedIndex != 0 && this.txtValue.Text.Trim() != "")
        {
            // The filter works on the in-memory DataView: the selected column must contain the
            // trimmed text, with single quotes doubled. If RowFilter rejects the expression, the
            // text box is cleared and all fetched rows are shown.
            try
            {
                //设置查询
                dv.RowFilter = string.Format("{0} LIKE '%{1}%'", this.drpFilterType.SelectedValue, this.txtValue.Text.Trim().Replace("'", "''"));
            }
            catch
            {
                this.txtValue.Text = "";
            }
        }

        if (!IsPostBack)
        {
            if (this.Request["PageIndex"] != null)
            {
                // Later page changes come from CtrlGrid_PageIndexChanging.
                CtrlGrid.PageIndex = int.Parse(this.Request["PageIndex"].ToString());
            }
        }



        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();

        if (this.GetViewState("GridFilter") != "")
        {
            if (this.Request["CertTypeOID"] != null && this.Request["CertTypeOID"].ToString() != "")
            {
                this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?CertTypeOID={0}&PageIndex={1}&GridFilter={2}", this.Request["CertTypeOID"], CtrlGrid.PageIndex, this.GetViewState("GridFilter")));
            }
            else
            {
                this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, this.GetViewState("GridFilter")));
            }
        }
        else
        {
            if (this.Request["CertTypeOID"] != null && this.Request["CertTypeOID"].ToString() != "")
            {
                this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?CertTypeOID={0}&PageIndex={1}", this.Request["CertTypeOID"], CtrlGrid.PageIndex));
            }
            else
            {
                this.returnUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}", CtrlGrid.PageIndex));
            }
        }
    }

    #region GridView筛选事件处理
    /// <summary>
    /// 查询按钮。查询结果在当前页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        if (this.drpFilterType.SelectedIndex != 0 && this.txtValue.Text.Trim() != "")
        {
            string gridFilter = "";
            // The filter is stored as "controlId:value|controlId:value", for example
            // "drpFilterType:{column}|txtValue:abc". Picking the first drop-down entry or leaving
            // the text blank stores an empty filter instead.
            gridFilter = string.Format("{0}:{1}|{2}:{3}", this.drpFilterType.ID, this.drpFilterType.SelectedValue, this.txtValue.ID, this.txtValue.Text.Trim());
            //设置允许下钻查询的条件
            this.SetViewState("GridFilter", gridFilter);

            this.BindGrid();
        }
        else
        {
            string gridFilter = "";
            this.SetViewState("GridFilter", gridFilter);
            this.BindGrid();
        }
    }
    /// <summary>
    /// 查询按钮。查询结果在全部信息中查找
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSearchAll_Click(object sender, EventArgs e)
    {
        string gridFilter = "";
        if (this.drpFilterType.SelectedIndex != 0 && this.txtValue.Text.Trim() != "")
        {
            gridFilter = string.Format("{0}:{1}|{2}:{3}", this.drpFilterType.ID, this.drpFilterType.SelectedValue, this.txtValue.ID, this.txtValue.Text.Trim());
        }

        // The redirect starts a fresh first load. The dates reset to the last 30 days, paging
        // restarts because no PageIndex is passed, and the filter returns through GridFilter.
        Response.Redirect("RequestInfo.aspx" + "?QueryAll=1&GridFilter=" + Server.UrlEncode(gridFilter));
    }
    #endregion

    private void SetNavigateInfo(long aDepOid, String aMessage)
    {
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            //获得记录总数
            int recordCount = 0;
            // The pager row is built during DataBind while DataSource still holds BindGrid's view,
            // so this count is the rows left after RowFilter. A source of any other type leaves it
            // at 0.
            if (CtrlGrid.DataSource is DataView)
                recordCount = (CtrlGrid.DataSource as DataView).Count;
            else if (CtrlGrid.DataSource is DataTable)
                recordCount = (CtrlGrid.DataSource as DataTable).Rows.Count;
            else if (CtrlGrid.DataSource is DataSet)
                recordCount = (CtrlGrid.DataSource as DataSet).Tables[0].Rows.Count;

            Label labNum = new Label();
            // PageIndex is zero-based, so the first page reads "1/PageCount".
            labNum.Text = String.Format("<font color=red>{0}</font>"
                + "/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                 CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, recordCount);

            // The label is placed first inside the control nested three levels under the pager
            // cell. Pagers without that nesting are skipped.
            if (e.Row.Cells[0].Controls.Count > 0 &&
                e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, labNum);
            }
        }
        base.GridView_RowDataBound(sender, e);
    }
}
