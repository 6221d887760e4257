/*
 * Builds a tree of a department's business catalogs, with each catalog's businesses beneath it, so
 * the user can pick one business. Page_Load loads the department's businesses into a shared view
 * and the catalog rows into a table, then creates each top-level catalog node. AddBizNodes hangs a
 * catalog's businesses under it, and BindChildNodes recurses into subcatalogs. Clicking a business
 * runs a client-side setSelBiz call with its oid, encoded name and catalog path.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;

public partial class Common_selbiz : System.Web.UI.Page
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Catalog rows; BindChildNodes deletes each non-root row once it becomes a node, so the table
    /// shrinks while the tree is built.
    /// </summary>
    private DataTable _deptCatTable = null;
    /// <summary>
    /// Business rows for the department, shared by every AddBizNodes call, which overwrites its
    /// RowFilter each time.
    /// </summary>
    private DataView _bizTableView = null;
    private long _deptOID = 0;
    /// <summary>
    /// Business oid from the seloid query value; stays 0 when missing or unparsable.
    /// </summary>
    private long _selBizOID = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Without a logged-in user no nodes are built.
        if (Session["UserOid"] == null)
            return;
        if (!this.IsPostBack)
        {
            long.TryParse(Request.QueryString["dept"], out this._deptOID);
            // A missing, non-numeric or non-positive dept value leaves the tree empty.
            if (this._deptOID <= 0)
                return;
            long.TryParse(Request.QueryString["seloid"], out this._selBizOID);
            try
            {
                this._bizTableView =
                    _dbHelper.ExecuteDataSet(
                    string.Format(
                        @"select a.oid, a.name, b.version, a.catalogoid, a.orderid 
from eng_business a 
left join eng_businessdefinition b 
 on a.definitionoid is not null and a.definitionoid = b.oid
where a.departmentoid = {0}
order by a.orderid", this._deptOID)).Tables[0].DefaultView;
                string sql;
                // Both branches fill the catalog query with ConstData.GetDepRoot(). Oracle walks
                // parent links with CONNECT BY, and other databases call a tree function ordered
                // by oidpath.
                if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                {
                    sql = string.Format(
                        @"select * from eng_deptbusinesscatalog where departmentoid = {0}
 connect by prior oid = parentoid start with parentoid is null",
                        norviNia.EConsole.Entity.ConstData.GetDepRoot());
                }
                else
                {
                    sql = string.Format(
                        @"select * from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptOID({0}) order by oidpath",
                        norviNia.EConsole.Entity.ConstData.GetDepRoot());
                }
                    DataSet ds = _dbHelper.ExecuteDataSet(sql);
                this._deptCatTable = ds.Tables[0];
                DataView viewDeptCat = _deptCatTable.DefaultView;
                viewDeptCat.Sort = "orderid";
                // Only roots are taken here. The catalog named by the PublicDeptCatalogOID setting
                // is skipped along with its subtree, since its children are reached only through
                // it.
                viewDeptCat.RowFilter = "parentoid is null";
                foreach (DataRowView drv in viewDeptCat)
                {
                    if (drv["oid"].ToString() == System.Configuration.ConfigurationManager.AppSettings["PublicDeptCatalogOID"])
                        continue;
                    TreeNode node = new TreeNode();
                    node.Value = drv["oid"].ToString();
                    node.Text = HttpUtility.HtmlEncode(drv["name"].ToString());
                    node.SelectAction = TreeNodeSelectAction.Expand;
                    node.ImageUrl = "../Images/Treetop/CATALOG.gif";
                    this.theTree.Nodes.Add(node);
                    AddBizNodes(node);
                    BindChildNodes(node);
                }

                // AddBizNodes marks the business matching seloid as selected; expanding its
                // ancestors makes it visible.
                if (this.theTree.SelectedNode != null)
                {
                    TreeNode parent;
                    for (parent = this.theTree.SelectedNode.Parent;
                        parent != null;
                        parent = parent.Parent)
                        parent.Expand();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    private void BindChildNodes(TreeNode node)
    {
        DataView childView = new DataView();
        childView.Table = this._deptCatTable;
        childView.Sort = "orderid";
        // node.Value is an oid, inserted unquoted as a number.
        childView.RowFilter = string.Format("parentoid = {0}", node.Value);

        // Removing the first row from the table also drops it from this live view, so Count falls
        // by one each pass and the loop ends when no children remain.
        while (childView.Count > 0)
        {
            DataRowView drv = childView[0];
            TreeNode child = new TreeNode();
            child.Value = drv["oid"].ToString();
            child.Text = HttpUtility.HtmlEncode(drv["name"].ToString());
            child.SelectAction = TreeNodeSelectAction.Expand;
            child.ImageUrl = "../Images/Treetop/CATALOG.gif";
            node.ChildNodes.Add(child);
            AddBizNodes(child);
            this._deptCatTable.Rows.Remove(drv.Row);
            BindChildNodes(child);//递归绑定孩子
        }
    }

    private void AddBizNodes(TreeNode node)
    {
        // Reusing the shared view works because this loop finishes before any other AddBizNodes
        // call resets the filter.
        this._bizTableView.RowFilter = string.Format("catalogoid = {0}", node.Value);
        foreach (DataRowView drv in this._bizTableView)
        {
            TreeNode childNode = new TreeNode();
            childNode.Value = drv["oid"].ToString();
            childNode.Text = HttpUtility.HtmlEncode(drv["name"].ToString());
            childNode.SelectAction = TreeNodeSelectAction.Select;
            childNode.ImageUrl = "../Images/Treetop/flow.gif";
            // An empty version means the left join found no definition; the warning image is
            // appended after encoding so it renders as markup.
            if (drv["version"].ToString() == "")
            {
                childNode.ToolTip = "尚未启用任何版本。";
                childNode.Text += "<img src=\"../Images/warning2.gif\" alt=\"\" border=\"0\" title=\"尚未启用任何版本。\"/>";
            }
            else
                childNode.ToolTip = string.Format("当前版本：{0}", drv["version"]);
            if (childNode.Value == this._selBizOID.ToString())
            {
                childNode.Selected = true;
            }
            // The node is attached before the path walk, because Parent is null until then.
            node.ChildNodes.Add(childNode);
            string parentSeq = "";
            // Builds the path from the root down. For example, root A and child B give "A\B\",
            // which is trimmed to "A\B". Text is decoded because it was HTML-encoded when the node
            // was made.
            for (TreeNode parent = childNode.Parent;
                parent != null;
                parent = parent.Parent)
                parentSeq = HttpUtility.HtmlDecode(parent.Text) + "\\" + parentSeq;
            parentSeq = JsEncode(parentSeq.TrimEnd('\\'));
            childNode.NavigateUrl = string.Format("javascript:setSelBiz({0}, '{1}', '{2}');",
                drv["oid"], JsEncode(drv["name"].ToString()), parentSeq);
        }
    }

    /// <summary>
    /// Escapes text for a single-quoted JavaScript string inside a javascript: URL. Backslash is
    /// doubled first so later escapes aren't doubled again, and % becomes %25 because the URL is
    /// percent-decoded before the script runs; "a'b" becomes a\x27b.
    /// </summary>
    private static string JsEncode(string s)
    {
        return s.Replace("\\", "\\\\").Replace("'", "\\x27").Replace("\"", "\\x22")
            .Replace("<", "\\x3c").Replace(">", "\\x3e").Replace("&", "\\x26")
            .Replace("\r", "\\r").Replace("\n", "\\n").Replace("%", "%25");
    }
}
