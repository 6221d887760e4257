/*
 * Reorders a department's users by rewriting their ORDERID values. Page_Load binds the users of
 * DEPOID sorted by ORDERID and then OID. The up, down and sort-all actions renumber every grid row
 * from 1 to n through ModifyOrderId and then rebind so the new order shows. BindGrid reads DEPOID
 * from the request, so DEPOID must stay in the query string on every postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
public partial class UserManage_ModifyOrder : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["DEPOID"] != null && Request["DEPOID"].ToString() != "")
            {
                long cDepOid = long.Parse(Request["DEPOID"].ToString());
                // Kept in view state for btnReturn_Click.
                SetViewState("DEPOID", cDepOid.ToString());
                BindGrid(cDepOid);
                SetNavigateInfo(long.Parse(GetViewState("DEPOID")));
            }
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        long cDepOid = long.Parse(GetViewState("DEPOID"));
        Response.Redirect(string.Format("Main.aspx?DEPOID={0}", cDepOid));
    }
    private void BindGrid()
    {
        long cDepOid = long.Parse(Request["DEPOID"].ToString());
        BindGrid(cDepOid);
    }
    private void BindGrid(long aDepoid)
    {
        UserBll bll = new UserBll();
        DataSet ds = bll.GetUsers(long.Parse(Request["DEPOID"]));
        DataView dv = ds.Tables[0].DefaultView;
        // OID breaks ties between equal ORDERID values so that the order is stable.
        dv.Sort = "ORDERID,OID";
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }
    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        UserBll bll = new UserBll();
        // Numbers the rows currently in the grid 1..n in their displayed order, which removes gaps
        // and duplicate ORDERID values.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            long OID = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
            bll.ModifyOrderId(OID, i + 1);
        }
        BindGrid();
    }
    // Renumbers all rows 1..n in grid order with the two given rows exchanged, as btnSortAll_Click does.
    private void SwapRows(UserBll bll, int aIndex0, int aIndex1)
    {
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            // Exchanges the two indexes while numbering. For example, swapping rows 1 and 2 of
            // four writes rows 0, 2, 1 and 3 as orders 1 to 4.
            int j = i == aIndex0 ? aIndex1 : (i == aIndex1 ? aIndex0 : i);
            bll.ModifyOrderId(long.Parse(CtrlGrid.DataKeys[j][0].ToString()), i + 1);
        }
    }
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "UP")
        {
            CtrlGrid.SelectedIndex = System.Convert.ToInt32(e.CommandArgument);
            // The top row cannot move up.
            if (CtrlGrid.SelectedIndex > 0)
            {
                UserBll bll = new UserBll();
                SwapRows(bll, CtrlGrid.SelectedIndex, CtrlGrid.SelectedIndex - 1);
                // Moves the selection along with the row.
                CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex - 1;
                BindGrid();
            }
        }
        else if (e.CommandName == "DOWN")
        {
            CtrlGrid.SelectedIndex = System.Convert.ToInt32(e.CommandArgument);
            // The last row cannot move down.
            if (CtrlGrid.SelectedIndex > -1 && CtrlGrid.SelectedIndex < CtrlGrid.Rows.Count - 1)
            {
                UserBll bll = new UserBll();
                SwapRows(bll, CtrlGrid.SelectedIndex, CtrlGrid.SelectedIndex + 1);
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
            // Each row's index is stored as its CommandArgument and read back in
            // CtrlGrid_RowCommand.
            btnUp.CommandArgument = e.Row.RowIndex.ToString();

            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            btnDown.CommandArgument = e.Row.RowIndex.ToString();
        }
    }
    private void SetNavigateInfo(long aDepOid)
    {
        DepartmentData aModel = (new DepartmentBll()).GetModel(aDepOid);
        if (aModel != null)
        {
            lblNavigate.Text = string.Format("{0}", aModel.Shortname);
        }
    }
}
