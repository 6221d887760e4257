/*
 * Lists the business workflows of one department that belong to a catalog, meaning their
 * catalogOid is not null. The department id comes from the DepOID request value. BindGrid keeps a
 * filter from the query string in view state and restores the filter controls and a requested page
 * index, then binds the grid. Afterwards it builds returnUrl, an encoded Index.aspx link that
 * carries the current page and filter. Paging goes back through BindGrid, and RowDataBound adds a
 * page and record summary to the pager row.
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

public partial class Common_ShowDepBusinessCatalog_ShowDepCBWF : BasePage
{
    /// <summary>
    /// Stays -1 when DepOID is missing or empty, so the query then asks for DepartmentOid =-1.
    /// </summary>
    long depOID = -1;
    protected string CodeName;
    protected string returnUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["DepOID"] !=null && Request["DepOID"].ToString() != "")
        {
            // Int64.Parse throws on a non-numeric DepOID, and nothing here catches it.
            depOID = Int64.Parse(Request["DepOID"].ToString());
        }
        if (!IsPostBack)
        {
            BindGrid();
        }

    }
    private void BindGrid()
    {
        string query = "";
        BusinessBll aBLL = new BusinessBll();

        // The request filter is copied into view state only on first load; paging postbacks reuse
        // the stored value.
        if (!IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            SetViewState("GridFilter", Request["GridFilter"].ToString());
           
        }
        if (GetViewState("GridFilter") != "")
        {
            SetFilterCtrlValue(GetViewState("GridFilter"));
        }
 
        // query is always empty here, so DepOID=7 gives the condition "DepartmentOid =7 and
        // catalogOid is not null".
        DataSet ds = aBLL.GetDepWFList(query + "DepartmentOid =" + depOID+" and catalogOid is not null");
        DataView dv = ds.Tables[0].DefaultView;
        // A pageIndex parameter is applied only on first load, so the index set by
        // CtrlGrid_PageIndexChanging survives paging; int.Parse throws if it is not numeric.
        if (!IsPostBack && GetParaValue("pageIndex") != "")
        {
            CtrlGrid.PageIndex = int.Parse(GetParaValue("pageIndex"));
        }

        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
        // Built after DataBind so it records the final page index; UrlEncode escapes the whole
        // URL, including its ? and & separators.
        if (GetViewState("GridFilter") != "")
        {
            this.returnUrl = Server.UrlEncode(string.Format("Index.aspx?pageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, GetViewState("GridFilter")));
        }
        else
        {
            this.returnUrl = Server.UrlEncode(string.Format("Index.aspx?pageIndex={0}", CtrlGrid.PageIndex));
        }
    }

    /// <summary>
    /// The grid's DataSource is not kept across postbacks, so the new page needs a full rebind.
    /// </summary>
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Same pager summary as the grid binding builds elsewhere; the base page's
        // GridView_RowDataBound is not called from this handler.
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int ct = 0;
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
            lb.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, ct);
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0,lb);
            }
        }
       

    }
   
    
}
