/*
 * Lists the child departments of one parent department, ordered by ORDERID then OID, and lets the
 * user reorder them. The parent id comes from the request's OID value, or 1 when absent, on first
 * load. It is kept in view state as "POID", which later postbacks read back. Up/down buttons and
 * "sort all" write new order values through DepartmentBll, then the grid is rebound from a freshly
 * loaded list. The return button sends both the tree frame and this window to pages for the same
 * parent.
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
using norviNia.EConsole.Entity;

public partial class DepManage_ModifyOrder : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request; postbacks depend on the "POID" view state stored here.
        if (!IsPostBack)
        {
            //绑定Grid控件
            if (Request["OID"] != null)
            {
                long poid = long.Parse(Request["OID"].ToString());
                SetViewState("POID", poid.ToString());
                BindGrid(poid);
            }
            else
            {
                // With no OID in the request, the children of department 1 are shown.
                long poid = 1;
                SetViewState("POID", poid.ToString());
                BindGrid(poid);
            }

            // Fills the heading with the parent's short name, HTML-encoded; nothing is set if no
            // department has that id.
            SetNavigateInfo(long.Parse(GetViewState("POID")));
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        long poid = long.Parse(GetViewState("POID"));
        RefreshLeft(poid);
    }

    #region 绑定GRID

    private void BindGrid()
    {
        // A request OID takes precedence over the stored value, and the chosen id is stored again
        // so later postbacks reuse it.
        long poid = Request["OID"] != null ? long.Parse(Request["OID"].ToString()) : long.Parse(GetViewState("POID"));
        SetViewState("POID", poid.ToString());

        //绑定Grid控件
        BindGrid(poid);

    }

    private void BindGrid(long aPoid)
    {
        DepartmentBll bll = new DepartmentBll();
        // Loads every department with an empty condition, then filters in memory to the direct
        // children of aPoid.
        DataSet ds = bll.GetList("");
        DataView dataView = ds.Tables[0].DefaultView;

        dataView.RowFilter = "PARENTOID=" + aPoid;
        // Rows with equal ORDERID fall back to OID, so the display order, and thus the row indexes
        // used for reordering, is stable.
        dataView.Sort = "ORDERID,OID";
        CtrlGrid.DataSource = dataView;
        CtrlGrid.DataBind();
    }

    #endregion

    /// <summary>
    /// 刷新机构树
    /// </summary>
    private void RefreshLeft(long strKeyValue)
    {
        string strScript = "<script Language=\"Javascript\"> ";
        // The left frame reloads the tree for this id, and this window moves to Main.aspx for the
        // same id.
        strScript += string.Format("parent.frames.LeftFrame.location.href='left.aspx?OID={0}';", strKeyValue);
        strScript += string.Format("window.location.href='Main.aspx?OID={0}';", strKeyValue);
        strScript += "</script>";
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshLeft", strScript);
    }
    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        DepartmentBll bll = new DepartmentBll();
        // Renumbers the rows in their current grid order as 0..n-1, so any gaps or ties in ORDERID
        // are removed.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            // DataKeys[i][0] is the first key field of row i, the department's OID.
            long oid = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
            bll.ModifyOrderId(oid, i);
        }

        BindGrid();
    }
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "UP")
        {
            CtrlGrid.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            // The top row has nothing above it, so nothing changes.
            if (CtrlGrid.SelectedIndex > 0)
            {
                DepartmentBll bll = new DepartmentBll();
                long intOidCurrent = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex][0].ToString());
                long intOidPrevious = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex - 1][0].ToString());

                // The two rows take each other's grid index as their new order value: moving up
                // row 2 gives its department order 1 and the row above order 2, while other rows
                // keep their stored values.
                bll.ModifyOrderId(intOidCurrent, CtrlGrid.SelectedIndex - 1);
                bll.ModifyOrderId(intOidPrevious, CtrlGrid.SelectedIndex);
                // Keeps the selection on the row that moved.
                CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex - 1;
                BindGrid();
                return;
            }
        }
        else if (e.CommandName == "DOWN")
        {
            CtrlGrid.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            // The last row cannot move down.
            if (CtrlGrid.SelectedIndex > -1 && CtrlGrid.SelectedIndex < CtrlGrid.Rows.Count - 1)
            {
                DepartmentBll bll = new DepartmentBll();
                long intOidCurrent = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex][0].ToString());
                long intOidPrevious = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex + 1][0].ToString());

                bll.ModifyOrderId(intOidCurrent, CtrlGrid.SelectedIndex + 1);
                bll.ModifyOrderId(intOidPrevious, CtrlGrid.SelectedIndex);
                CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex + 1;
                BindGrid();
            }
        }    

    }
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            // The row index is written again each time a row is created, including when a row is
            // rebuilt on postback, so RowCommand can read it from CommandArgument.
            btnUp.CommandArgument = e.Row.RowIndex.ToString();
            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            btnDown.CommandArgument = e.Row.RowIndex.ToString();
        }
    }

    private void SetNavigateInfo(long aDepOid)
    {
        DepartmentData dp = (new DepartmentBll()).GetModel(aDepOid); ;
        if (dp != null)
        {
            lblNavigate.Text = string.Format( "{0}", HttpUtility.HtmlEncode(dp.Shortname));
        }
    }
    #region gridview中控件的客户端样式


    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Passes row styling to the shared handler in BasePage.
        GridView_RowDataBound(sender, e);        
    }
    #endregion
}
