/*
 * Lists the posts of one department in a paged grid. The first load binds rows from ActualpostBll
 * for the OID request value and shows the department's encoded short name, and each page change
 * rebinds with the same OID. The pager row gets an extra label showing the current page, the page
 * count and the record count, and then the shared GridView_RowDataBound handler runs for every
 * row. Return redirects only to a local URL taken from the returl parameter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public class DepManage_ShowPost : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected System.Web.UI.WebControls.Label lblNavigate;

    protected System.Web.UI.WebControls.Button btnReturn;

    protected System.Web.UI.WebControls.GridView CtrlGrid;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request["OID"] != null)
            {
                // OID is parsed separately for the grid and for the navigation label; both use the
                // same value.
                BindGrid(long.Parse(Request["OID"]));
                SetNavigateInfo(long.Parse(Request["OID"]));
            }
        }
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string returl = GetParaValue("returl");
        // An empty or non-local returl makes the click do nothing.
        if (IsLocalUrl(returl))
        {
            Response.Redirect(returl);
        }
    }

    /// <summary>
    /// Same relative-URL check as the one on the add-work-group page.
    /// </summary>
    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url) || char.IsWhiteSpace(url[0]) || char.IsControl(url[0]))
            return false;
        foreach (char c in url)
            if (char.IsControl(c))
                return false;
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            return false;
        int schemeEnd = url.IndexOf(':');
        int pathStart = url.IndexOfAny(new char[] { '/', '?', '#', '\\' });
        return schemeEnd < 0 || (pathStart >= 0 && pathStart < schemeEnd);
    }
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        CtrlGrid.PageIndex = e.NewPageIndex;
        // Reads OID from the request again, so the value must still be present on postback.
        BindGrid(long.Parse(Request["OID"]));
    }

    private void BindGrid(long aDepOID)
    {
        ActualpostBll bllActualPost = new ActualpostBll();       

        DataSet ds = null;

        ds =  bllActualPost.GetList(-1, aDepOID);        
        

        // Binds the first table of the result; DataSource is then a DataTable, which the pager
        // code in CtrlGrid_RowDataBound counts.
        CtrlGrid.DataSource = ds.Tables[0];
        CtrlGrid.DataBind();
    }

    /// <summary>
    /// 设置当前节点
    /// </summary>
    private void SetNavigateInfo(long aDepOid)
    {
        DepartmentBll depAdmin = new DepartmentBll();

        DepartmentData depData = depAdmin.GetModel(aDepOid);
        if (depData != null)
        {
            lblNavigate.Text = string.Format("{0}", HttpUtility.HtmlEncode(depData.Shortname));
        }
    }
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // pages holds the number of records in the bound source, not a page count. For example,
        // PageIndex 0, PageCount 3 and 25 rows show 1/3 pages with 25 records.
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int pages = 0;

            if (CtrlGrid.DataSource is DataView)
            {
                pages = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                pages = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                pages = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            Label lbl = new Label();
            lbl.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, pages);

            // Checks that the pager cell holds a control and that its inner row has cells before
            // inserting, so the label is added at position 0 of the first inner cell only when
            // that cell exists.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lbl); //这样就加到了TabelCell里
            }
        }
        // Runs for every row type, not only the pager.
        GridView_RowDataBound(sender, e);
    }

    /// <summary>
    /// Typed accessors over the context's profile and application instance.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
