/*
 * Lists base post records in a paged grid, filtered by a name fragment and a post level, and lets
 * the user delete checked rows or open the add page. The filter is kept in view state as
 * "txtName:value|drpPostLevel:value", taken from the GridFilter query parameter on first load, and
 * written back into the controls before each query. BindGrid builds the condition string, binds
 * the grid and refreshes retUrl so the add page can return to the same page and filter. Search,
 * paging and delete each end by calling BindGrid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.EConsole.Business;

public partial class BasicPost_BasicPostMain : BasePage
{
    /// <summary>
    /// URL-encoded address of this page carrying the current page index and, when set, the saved
    /// filter; rebuilt by BindGrid and btnAdd_Click.
    /// </summary>
    protected string retUrl;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // When CheckNo returns false, the browser cancels the delete postback.
            btnDelete.Attributes.Add("onclick", "javascript:return CheckNo();");
            InitDropDownList();
            BindGrid();
        }
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid keeps no data across postbacks, so the new page index only shows after a
        // rebind.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }

    /// <summary>
    /// 初始化下拉列表
    /// </summary>
    private void InitDropDownList()
    {
        this.BindDropDownListByDictionary(drpPostLevel, "ENG_UNDERLYINGPOST", "LEVELNO");
        // "-1" marks no level chosen, and BindGrid adds no LEVELNO condition for it.
        drpPostLevel.Items.Insert(0, new ListItem("请选择岗位级别", "-1"));
    }

    /// <summary>
    /// 绑定数据集
    /// </summary>
    private void BindGrid()
    {
        UnderlyingpostBll bll = new UnderlyingpostBll();

        //将上级页面传过来的查询条件赋值到界面上
        if (!this.IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            // The query value is read only on first load; after that the view-state value from a
            // search wins.
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        }
        if (GetViewState("GridFilter") != "")
        {
            // The controls are refilled before they are read below, so the query matches the saved
            // filter, not stale control values.
            SetFilterCtrlValue(GetViewState("GridFilter"));
        }
        string c = "";
        if (this.txtName.Text.Trim() != "")
        {
            // Each condition ends in " and", and single quotes are doubled. Name "O'Neil" with
            // level 3 gives " Name LIKE '%O''Neil%' and LEVELNO = 3 and".
            c += string.Format(" Name LIKE '%{0}%' and", txtName.Text.Trim().Replace("'", "''"));
        }
        if (this.drpPostLevel.SelectedValue != "-1")
        {
            // Convert.ToInt16 throws on a non-numeric value or one outside the Int16 range.
            c += string.Format(" LEVELNO = {0} and", Convert.ToInt16(drpPostLevel.SelectedValue.ToString()));
        }

        c = BaseHelper.TrimEnd1(c, "and");
        DataSet ds = bll.GetList(c);
        DataView dv = ds.Tables[0].DefaultView;
        if (!IsPostBack && GetParaValue("pageIndex") != "")
        {
            // Restores the page the user left when coming back through retUrl.
            CtrlGrid.PageIndex = int.Parse(GetParaValue("pageIndex"));
        }
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();

        if (GetViewState("GridFilter") != "")
        {
            // The whole address is encoded so its own query string travels as the single retUrl
            // parameter.
            retUrl = Server.UrlEncode(string.Format("BasicPostMain.aspx?pageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            retUrl = Server.UrlEncode(string.Format("BasicPostMain.aspx?pageIndex={0}", CtrlGrid.PageIndex));
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        UnderlyingpostBll bll = new UnderlyingpostBll();
        foreach (GridViewRow gvr in CtrlGrid.Rows)
        {
            CheckBox chkBasicPost = (CheckBox)gvr.Cells[1].FindControl("chkBasicPost");
            if (chkBasicPost.Checked)
            {
                // The log entry is written first because GetModel has to read the name before the
                // record is deleted.
                WriteOperateLog("基础岗位管理", "ENG_UNDERLYINGPOST", "删除", "OID=" + Convert.ToInt64(CtrlGrid.DataKeys[gvr.RowIndex][0].ToString()), string.Format("删除基础岗位：{0}", bll.GetModel(Convert.ToInt64(CtrlGrid.DataKeys[gvr.RowIndex][0].ToString())).Name));
                bll.Delete(Convert.ToInt64(CtrlGrid.DataKeys[gvr.RowIndex][0].ToString()));
            }
        }
        BindGrid();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (GetViewState("GridFilter") != "")
        {
            retUrl = Server.UrlEncode(string.Format("BasicPostMain.aspx?pageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            retUrl = Server.UrlEncode(string.Format("BasicPostMain.aspx?pageIndex={0}", CtrlGrid.PageIndex));
        }
        Response.Redirect("BasicPostAdd.aspx?retUrl=" + retUrl);
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        string strGridFilter = "";
        // With name "abc" and level 2 this gives "txtName:abc|drpPostLevel:2".
        strGridFilter = string.Format("{0}:{1}|{2}:{3}", this.txtName.ID, this.txtName.Text, this.drpPostLevel.ID, this.drpPostLevel.SelectedValue);
        SetViewState("GridFilter", strGridFilter);
        BindGrid();
    }
    /// <summary>
    /// 控制行服务器添加的文件/超链接
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int allRowCount = 0;
            // allRowCount stays 0 for any other data source type.
            if (CtrlGrid.DataSource is DataView)
            {
                allRowCount = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                allRowCount = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                allRowCount = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }
            Label lab = new Label();
            lab.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, allRowCount);
            // Puts the label in front of the pager's nested controls. Page index 0 of 5 pages with
            // 42 rows shows "1/5 页 共 42 条记录".
            if (e.Row.Cells[0].Controls.Count > 0)
            {
                if (e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
                {
                    e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lab);
                }
            }
        }
        // The base handler runs for every row type, not only the pager row.
        base.GridView_RowDataBound(sender, e);
    }
}
