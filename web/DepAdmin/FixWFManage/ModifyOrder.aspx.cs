/*
 * Lists the current department's fixed workflows in a grid and rewrites their stored order
 * numbers. BindGrid loads the rows for PostDep. The sort-all button numbers the rows 1..n in their
 * displayed order. Each row's up and down buttons carry that row's index, set in
 * CtrlGrid_RowCreated. CtrlGrid_RowCommand uses SwapRows to renumber with two neighbouring rows
 * exchanged, then rebinds the grid so it shows the stored order.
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


public partial class DepAdmin_FixWFManage_ModifyOrder : BasePage
{
    protected HtmlHead Head1;
    protected Button btnReturn;
    protected GridView CtrlGrid;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindGrid();
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect(string.Format("Index.aspx"));
    }

    private void BindGrid()
    {
        DataSet ds;
        BusinessBll bll = new BusinessBll();

        // The order of the rows comes from GetDepWFList, and the other methods number rows by that
        // grid position.
        ds = bll.GetDepWFList("DepartmentOid =" + PostDep);

        DataView dv = ds.Tables[0].DefaultView;

        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }

    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        BusinessBll bll = new BusinessBll();
        // Renumbers from the current grid order, so three rows always end up as 1, 2 and 3,
        // whatever numbers they had before.
        for (int j = 0; j < CtrlGrid.Rows.Count; j++)
        {

            long lngoid = long.Parse(CtrlGrid.DataKeys[j][0].ToString());
            bll.ModifyOrderId(lngoid, j + 1);
        }

        BindGrid();
    }

    // Renumbers all rows 1..n in grid order with the two given rows exchanged, as btnSortAll_Click does.
    private void SwapRows(BusinessBll bll, int aIndex0, int aIndex1)
    {
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            // For example, with four rows, aIndex0=2 and aIndex1=1, position 1 takes row 2's key
            // and gets order 2, and position 2 takes row 1's key and gets order 3.
            int j = i == aIndex0 ? aIndex1 : (i == aIndex1 ? aIndex0 : i);
            bll.ModifyOrderId(long.Parse(CtrlGrid.DataKeys[j][0].ToString()), i + 1);
        }
    }

    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "UP")
        {
            // CommandArgument holds the row index set in CtrlGrid_RowCreated.
            CtrlGrid.SelectedIndex = System.Convert.ToInt32(e.CommandArgument);
            // The first row cannot move up.
            if (CtrlGrid.SelectedIndex > 0)
            {
                BusinessBll bll = new BusinessBll();
                SwapRows(bll, CtrlGrid.SelectedIndex, CtrlGrid.SelectedIndex - 1);
                // Moves the selection with the row so it stays highlighted after the rebind.
                CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex - 1;
                this.BindGrid();
            }
        }
        else if (e.CommandName == "DOWN")
        {
            CtrlGrid.SelectedIndex = System.Convert.ToInt32(e.CommandArgument);
            // The last row cannot move down.
            if (CtrlGrid.SelectedIndex > -1 && CtrlGrid.SelectedIndex < (CtrlGrid.Rows.Count - 1))
            {
                BusinessBll bll = new BusinessBll();
                SwapRows(bll, CtrlGrid.SelectedIndex, CtrlGrid.SelectedIndex + 1);
                CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex + 1;
                this.BindGrid();
            }
        }
    }

    /// <summary>
    /// Each data row's buttons get their own row index as the command argument, which
    /// CtrlGrid_RowCommand then reads.
    /// </summary>
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            btnUp.CommandArgument = e.Row.RowIndex.ToString();
            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            btnDown.CommandArgument = e.Row.RowIndex.ToString();
        }
    }
}
