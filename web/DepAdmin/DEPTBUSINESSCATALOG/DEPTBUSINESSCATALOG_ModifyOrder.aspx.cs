/*
 * Shows the catalog entries that sit under one parent catalog for the department in PostDep, or
 * its top-level entries when no OID is given, and lets the user reorder them. Page_Load reads the
 * return URL and OID on every request, and fills the label and grid only on the first load. The
 * up, down and renumber-all actions write ORDERID values 1..n in the displayed order through
 * ModifyOrderId, then rebind. The return button redirects only to a URL that IsLocalUrl accepts.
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

public class DepAdmin_DEPTBUSINESSCATALOG_ModifyOrder : BasePage
{
    protected HtmlHead Head1;
    protected Label lblNavigate;
    protected Button btnReturn;
    protected GridView CtrlGrid;
    protected HtmlForm form1;
    protected string retUrl;
    protected string catalogOid;

    protected void Page_Load(object sender, EventArgs e)
    {
        // These are read on postbacks too, because the click and row-command handlers use both
        // fields and they are not kept between requests.
        retUrl = Server.UrlDecode(Request.QueryString["retUrl"]);
        catalogOid = GetParaValue("OID");
        if (!IsPostBack)
        {
            SetNavigateInfo(catalogOid);
            BindGrid(catalogOid);
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // When the URL is rejected, the click does nothing and the page stays where it is.
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
    }

    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        foreach (char c in url)
        {
            if (char.IsControl(c))
            {
                return false;
            }
        }
        string trimmed = url.Trim();
        // Browsers can treat a leading "//" or backslash as a link to another host even though it
        // looks relative.
        if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
        {
            return false;
        }
        Uri uri;
        if (!Uri.TryCreate(trimmed, UriKind.RelativeOrAbsolute, out uri))
        {
            return false;
        }
        if (!uri.IsAbsoluteUri)
        {
            return true;
        }
        return Uri.Compare(uri, Request.Url, UriComponents.SchemeAndServer, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
    }

    private void BindGrid(string catalogOid)
    {
        DataSet dsDepCatalog;

        DeptbusinesscatalogBll deptcatalogBll = new DeptbusinesscatalogBll();
        // An empty OID selects entries with no parent; any other value must parse as a long, or
        // long.Parse throws.
        if (catalogOid == "")
        {
            dsDepCatalog = deptcatalogBll.GetList(string.Format("departmentoid ={0} and parentoid is null", PostDep));
        }
        else
        {
            dsDepCatalog = deptcatalogBll.GetList(string.Format("departmentoid ={0} and parentoid ={1}", PostDep, long.Parse(catalogOid)));
        }

        DataView dv = dsDepCatalog.Tables[0].DefaultView;
            // OID breaks ties between equal ORDERIDs so the row order stays stable, which the
            // index-based moves depend on.
            dv.Sort = "ORDERID,OID";
            CtrlGrid.DataSource = dv;
            CtrlGrid.DataBind();
    }

    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        DeptbusinesscatalogBll deptcatalogBll = new DeptbusinesscatalogBll();
        // Each row gets its position plus one. For example, rows holding 5, 5, 9 become 1, 2, 3.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            long iOid = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
            deptcatalogBll.ModifyOrderId(iOid, (i +1));
        }
        BindGrid(catalogOid);
    }
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        
        if (e.CommandName == "UP")
        {
            // The argument is the row index that CtrlGrid_RowCreated stored on the button.
            CtrlGrid.SelectedIndex = Convert.ToInt32(e.CommandArgument);

            // The first row cannot move up.
            if (CtrlGrid.SelectedIndex > 0)
            {
                DeptbusinesscatalogBll deptcatalogBll = new DeptbusinesscatalogBll();

                long iOid = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex][0].ToString());
                long iOid1 = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex - 1][0].ToString());

                // The up and down moves renumber every row 1..n in displayed order with the two
                // rows exchanged, the same scheme as renumbering, and the sort on OID breaks
                // ties.
                for (int i = 0; i < CtrlGrid.Rows.Count; i++)
                {
                    // For rows A, B, C with UP on index 2, position 1 gets C and position 2 gets
                    // B, giving A=1, C=2, B=3.
                    long rowOid = (i == CtrlGrid.SelectedIndex - 1) ? iOid : (i == CtrlGrid.SelectedIndex) ? iOid1 : long.Parse(CtrlGrid.DataKeys[i][0].ToString());
                    deptcatalogBll.ModifyOrderId(rowOid, (i + 1));
                }

                // The selection follows the moved row to its new position.
                CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex - 1;
                BindGrid(catalogOid);
            }
        }
        else if (e.CommandName == "DOWN")
        {
            CtrlGrid.SelectedIndex = Convert.ToInt32(e.CommandArgument);
            // The last row cannot move down.
            if(CtrlGrid.SelectedIndex>-1&&CtrlGrid.SelectedIndex<CtrlGrid.Rows.Count-1)
            {
            DeptbusinesscatalogBll deptcatalogBll = new DeptbusinesscatalogBll();
            long iOid = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex][0].ToString());
            long iOid1 = long.Parse(CtrlGrid.DataKeys[CtrlGrid.SelectedIndex + 1][0].ToString());
            for (int i = 0; i < CtrlGrid.Rows.Count; i++)
            {
                long rowOid = (i == CtrlGrid.SelectedIndex) ? iOid1 : (i == CtrlGrid.SelectedIndex + 1) ? iOid : long.Parse(CtrlGrid.DataKeys[i][0].ToString());
                deptcatalogBll.ModifyOrderId(rowOid, (i + 1));
            }

            CtrlGrid.SelectedIndex = CtrlGrid.SelectedIndex + 1;


            BindGrid(catalogOid);
            }
        }
    }
   
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The row template must contain btnUp and btnDown, or the cast leaves null and the
            // next line throws.
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            btnUp.CommandArgument = e.Row.RowIndex.ToString();

           
            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            btnDown.CommandArgument = e.Row.RowIndex.ToString();

            
        }
    }
    private void SetNavigateInfo(string aCatalogOid)
    {
        // This checks the field but parses the parameter, so it relies on Page_Load passing
        // catalogOid.
        if (catalogOid != "")
        {
            //获取分类详细数据
            DeptbusinesscatalogData catalogData = new DeptbusinesscatalogBll().GetModel(long.Parse(aCatalogOid));
            if (catalogData != null)
            {
                // The catalog name is HTML-encoded before it goes into the label.
                lblNavigate.Text = string.Format("{0}", System.Web.HttpUtility.HtmlEncode(catalogData.Name));
            }
        }
        else
        {
            DepartmentBll dept = new DepartmentBll();
            // At the top level the label shows the department's short name instead.
            lblNavigate.Text = dept.GetModel(PostDep).Shortname;
        }
    }

}
