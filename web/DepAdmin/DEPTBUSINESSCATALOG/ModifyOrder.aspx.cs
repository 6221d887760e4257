/*
 * Lists the child entries of one record in CtrlGrid and lets the user swap neighbouring entries or
 * renumber a whole level. Page_Load binds the grid only on first load, using the oid value.
 * GridViewBind builds the breadcrumb in lblNavigate from the entry and its parent, then binds the
 * rows returned by GetSubDeptBizCat. An UP or DOWN row command swaps the Orderid of the row's
 * entry with the neighbour that GetModel returns and saves both records. It then calls
 * btnSortAll_Click to renumber the level and reloads the page. btnReturn_Click redirects only to a
 * retUrl that IsLocalUrl accepts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;

public partial class DepAdmin_DEPTBUSINESSCATALOG_ModifyOrder : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt64 gives 0 for a null value and throws on text that is not numeric.
        // GridViewBind treats 0 as the department root.
        long strKeyValue = Convert.ToInt64(Common.GetValue(Context, "oid"));

        if (!IsPostBack)
        {
            // Binding happens only on the first request. On postback the rows come back from view
            // state, and CtrlGrid_RowCommand reads its keys from DataKeys.
            sys_getCachePageSize();
            GridViewBind(strKeyValue);
        }
    }

    private void GridViewBind(long strKeyValue)
    {
        norviNia.EConsole.Entity.DeptbusinesscatalogData bizCatData = GetDeptBizCat(strKeyValue);

        bool bIsRoot = bizCatData.Parentoid == null;
        // Key 0 is swapped for Common.GetDepRoot's id and forced to root, so the child list is
        // read under the department root.
        if (strKeyValue == 0)
        {
            strKeyValue = Common.GetDepRoot();
            bIsRoot = true;
            lblNavigate.Text = "经营单位体系";
        }
        else
        {
            lblNavigate.Text = "当前：" + HttpUtility.HtmlEncode(bizCatData.Name);
        }
        if (bIsRoot)
        {
            lblNavigate.Text += " 》 根目录";
        }
        else
        {
            // For a child entry, the breadcrumb adds the parent's name, or the root label when
            // that parent has no parent itself. Example: for C under B under root A the label
            // reads "当前：C 》 B", and for B under A it reads "当前：B 》 根目录".
            norviNia.EConsole.Entity.DeptbusinesscatalogData allParentDeptBizCat = GetDeptBizCat(bizCatData.Parentoid.GetValueOrDefault(0));
            if (allParentDeptBizCat.Parentoid == null)
            {
                lblNavigate.Text += " 》 根目录";
            }
            else
            {
                lblNavigate.Text += " 》 " + HttpUtility.HtmlEncode(allParentDeptBizCat.Name);
            }
        }

        norviNia.EConsole.Business.DeptbusinesscatalogBll deptbusinesscatalog = new norviNia.EConsole.Business.DeptbusinesscatalogBll();
        DataSet ds = deptbusinesscatalog.GetSubDeptBizCat(strKeyValue, bizCatData);
        // A null result is replaced by an empty data set so that DataBind still runs and the grid
        // renders with no rows.
        if (ds == null)
        {
            ds = NewAssistant.createEmptyDataSet<Guid>();
        }
        CtrlGrid.DataSource = ds;
        CtrlGrid.DataBind();
    }

    private norviNia.EConsole.Entity.DeptbusinesscatalogData GetDeptBizCat(long strKeyValue)
    {
        norviNia.EConsole.Business.DeptbusinesscatalogBll deptbusinesscatalog = new norviNia.EConsole.Business.DeptbusinesscatalogBll();
        // This method never returns null: a missing record becomes a new empty data object, so
        // callers can read its fields without a null check.
        norviNia.EConsole.Entity.DeptbusinesscatalogData bizCatData = deptbusinesscatalog.GetModel(strKeyValue);
        if (bizCatData == null)
        {
            bizCatData = new norviNia.EConsole.Entity.DeptbusinesscatalogData();
        }
        return bizCatData;
    }
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "UP" || e.CommandName == "DOWN")
        {         
            // The clicked button's naming container gives the row index, and DataKeys gives that
            // row's record key.
            int nRowIndex = ((GridViewRow)((Control)e.CommandSource).NamingContainer).RowIndex;
            string strKeyValue = CtrlGrid.DataKeys[nRowIndex].Value.ToString();

            norviNia.EConsole.Business.DeptbusinesscatalogBll deptbusinesscatalog = new norviNia.EConsole.Business.DeptbusinesscatalogBll();
            norviNia.EConsole.Entity.DeptbusinesscatalogData EntityData=deptbusinesscatalog.GetModel(StrParse(strKeyValue));
            norviNia.EConsole.Entity.DeptbusinesscatalogData Entity2Data = null;
            if (e.CommandName == "UP")
            {
                // UP stops when the entry already holds its parent's maximum Orderid and otherwise
                // fetches the neighbour with OrderOpType.Add. DOWN mirrors this with the minimum
                // and OrderOpType.Sub.
                if (norviNia.EConsole.DataAccess.DalFactory._IDeptbusinesscatalog.GetMaxOrder(Convert.ToInt64(EntityData.Parentoid)) == EntityData.Orderid) return;
                Entity2Data = deptbusinesscatalog.GetModel(EntityData.Oid, norviNia.EConsole.Business.DeptbusinesscatalogBll.OrderOpType.Add);
            }
            if (e.CommandName == "DOWN")
            {
                if (norviNia.EConsole.DataAccess.DalFactory._IDeptbusinesscatalog.GetMinOrder(Convert.ToInt64(EntityData.Parentoid)) == EntityData.Orderid) return;
                Entity2Data = deptbusinesscatalog.GetModel(EntityData.Oid, norviNia.EConsole.Business.DeptbusinesscatalogBll.OrderOpType.Sub);
            }
            // The two Orderid values are exchanged: for example, entries at 5 and 6 end up at 6
            // and 5.
            long nOrder =EntityData.Orderid;
            EntityData.Orderid = Entity2Data.Orderid;
            Entity2Data.Orderid = nOrder;
            Entity2Data.DepartmentoidReference = null;
            Entity2Data.Parent = null;
            // The second update runs only if the first one succeeds. The level is renumbered only
            // after both succeed, and location.replace then reloads the page without adding a
            // history entry.
            if (deptbusinesscatalog.Update(EntityData) && deptbusinesscatalog.Update(Entity2Data))
            {
                WriteOperateLog("业务分类", "ENG_DEPTBUSINESSCATALOG", "上下移动", "OID=" + strKeyValue, "上下移动");
                // Renumbering uses the OID request value, not the key of the clicked row.
                btnSortAll_Click(null, null);
                RegisterClientScript("location.replace('" + Common.GetThisPageURLWithParam(Request, "xid", "NewGUID()") + "')");
            }
        }
    }
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            // Both buttons are hidden on any row whose key equals this value. Convert.ToInt32
            // throws for a key outside the Int32 range.
            if (Convert.ToInt32(CtrlGrid.DataKeys[e.Row.RowIndex].Value) == 2147483640)
            {
                btnUp.Visible = false;
            }
            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            if (Convert.ToInt32(CtrlGrid.DataKeys[e.Row.RowIndex].Value) == 2147483640)
            {
                btnDown.Visible = false;
            }
        }
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        string retUrl = GetParaValue("retUrl");
        if (!IsLocalUrl(retUrl))
        {
            return;
        }
        Response.Redirect(retUrl);
    }

    private bool IsLocalUrl(string url)
    {
        // This follows the same rules as the Add page. For example, an https URL naming another
        // host is refused, while a relative path such as list.aspx?x=1 is accepted.
        if (string.IsNullOrEmpty(url)) return true;
        string u = url.Trim();
        if (u.StartsWith("//") || u.StartsWith("\\\\") || u.StartsWith("/\\") || u.StartsWith("\\/")) return false;
        Uri uri;
        if (Uri.TryCreate(u, UriKind.Absolute, out uri))
        {
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
        return true;
    }
    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        // Both values, 0 and 2147483647, are refused with a message. Convert.ToInt32 throws if OID
        // is not numeric or is outside the Int32 range.
        if (Convert.ToInt32(GetParaValue("OID")) == 0 || Convert.ToInt32(GetParaValue("OID")) == 2147483647)
        {
            RegisterClientScript("", "不能对根目录进行初始化排序！");

        }
        else
        {
            norviNia.EConsole.Business.DeptbusinesscatalogBll deptbusinesscatalog = new norviNia.EConsole.Business.DeptbusinesscatalogBll();
            // SortAll renumbers the children of OID. Afterwards the grid and the breadcrumb are
            // rebuilt, and the new breadcrumb text is passed to RegisterClientScript as its
            // message argument.
            int ireturn = deptbusinesscatalog.SortAll(Convert.ToInt64(GetParaValue("OID")));
            WriteOperateLog("业务分类", "ENG_DEPTBUSINESSCATALOG", "初始化排序", "OID=" + GetParaValue("OID"), "初始化排序");
            GridViewBind(Convert.ToInt64(GetParaValue("OID")));
            RegisterClientScript("", string.Format("{0}", lblNavigate.Text));
        }
    }
}
