/*
 * Shows the list returned by VerpostBll.GetList("") in a paged GridView. The grid is bound on the
 * first load and again after each page change. While rows bind, a page and record count label is
 * written into the pager row.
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

public partial class SysAdmin_VerPostSet_Main :BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The grid binds only on the first request, so it is not rebound on postbacks that do not
        // change the page.
        if (!IsPostBack)
        {
            BindGrid();
        }
    }

    protected void BindGrid()
    {
        VerpostBll VerPostSet = new VerpostBll();
        DataSet ds = VerPostSet.GetList("");
        CtrlGrid.DataSource = ds;
        CtrlGrid.DataBind();
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // PageIndex must be set before rebinding so the grid shows the new page.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int records = 0;
            // DataSource is the DataSet set in BindGrid, so the DataSet branch counts its first
            // table. Any other type leaves records at 0.
            if (CtrlGrid.DataSource is DataView)
                records = (CtrlGrid.DataSource as DataView).Count;
            else if (CtrlGrid.DataSource is DataTable)
                records = (CtrlGrid.DataSource as DataTable).Rows.Count;
            else if (CtrlGrid.DataSource is DataSet)
                records = (CtrlGrid.DataSource as DataSet).Tables[0].Rows.Count;

            Label lblPages = new Label();
            // For example, on the first of 3 pages with 25 rows, the label shows 1/3 and 25
            // records.
            lblPages.Text = String.Format("<font color=red>{0}</font>/<font color=red>{1}</font>" + " 页 共" +
                "<font color=red> {2} </font>" + "条记录 ", (CtrlGrid.PageIndex + 1), CtrlGrid.PageCount, records);

            // The label is added only when the pager cell contains controls. AddAt(0) places it
            // before the page links.
            if ((e.Row.Cells[0].Controls.Count > 0) && (e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0))
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lblPages);
            }
        }
    }
}
