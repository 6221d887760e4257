/*
 * Lists the departments whose LevelNo is 1 or 2 in CtrlGrid and adds a page summary to the grid's
 * pager row. The grid is bound once, on first load. BindGrid wraps the first table returned by
 * DepartmentBll in a DataView and binds it. CtrlGrid_RowDataBound reads that same DataView back to
 * count the records, then passes every row to the base page handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;

public partial class Common_ShowDepBusinessCatalog_Main : BasePage
{
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindGrid();
        }
    }
    private void BindGrid()
    {
        DepartmentBll aBLL = new DepartmentBll();
        DataSet ds = aBLL.GetList("(LevelNo=1 or LevelNo=2)");
        
        DataView dv = new DataView(ds.Tables[0]);
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int ct = 0;
            // The count covers all bound rows, not only the current page, because the DataView
            // holds the whole table; any other source type leaves it at 0.
            if (CtrlGrid.DataSource is DataView)
            {
                ct = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                ct = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                ct = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }
            Label lb = new Label();
            // For example, on page index 2 of 5 pages with 48 rows, the label shows 3/5 and 48 as
            // the record count.
            lb.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, ct);
            // The label is inserted only when the pager cell holds the nested pager table with a
            // row that has cells; it goes first in that first cell.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lb);
            }
        }
        // Every row type, not just the pager, reaches the shared base handler.
        base.GridView_RowDataBound(sender, e);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
    }
}
