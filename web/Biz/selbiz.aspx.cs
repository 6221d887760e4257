/*
 * Builds a tree for picking a business flow: catalog nodes from the catalog tree of
 * BaseInternalOrgOID, with the flows of the department given in the query string hung under their
 * catalog as selectable leaves. Page_Load loads the flows into _bizTableView and the catalogs into
 * _deptCatTable, then walks the root catalogs. For each catalog, AddBizNodes attaches flows by
 * re-filtering the shared _bizTableView, and BindChildNodes recurses into sub-catalogs. Clicking a
 * flow runs the client function setSelBiz with its oid, name, catalog path and department.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utility;
using norviNia.Core.Database;

#endregion

/// <summary>
/// 选择固定流程
/// </summary>
public class Biz_selbiz : System.Web.UI.Page, IRequiresSessionState
{
    private const long BaseInternalOrgOID = 5000L;

    protected TreeView theTree;
    protected HtmlForm form1;

    private DataTable _deptCatTable;

    private DataView _bizTableView;
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private long _deptOID;
    private long _selBizOID;
    protected string selallButtonDisplay = "none";

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Caching is turned off so each request rebuilds the tree from current data.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // TryParse leaves 0 on a missing or bad value, and the page then returns with an empty
        // tree and no error text.
        Int64.TryParse(Request.QueryString["dept"], out _deptOID);
        if (_deptOID <= 0)
        {
            return;
        }
        // A missing seloid gives 0, so a flow is preselected only when its oid text equals this
        // number's text.
        Int64.TryParse(Request.QueryString["seloid"], out _selBizOID);
        // selallButtonDisplay is a CSS display value; it is "none" unless selall=1.
        if (Request.QueryString["selall"] == "1")
        {
            selallButtonDisplay = "inline";
        }

        try
        {
            string sql;
            // For BaseInternalOrgOID every flow is listed; any other department lists only its own
            // flows. Both lists are sorted by orderid, then oid.
            if (_deptOID == BaseInternalOrgOID)
            {
                sql =
                    "select a.oid, a.name, b.version, a.catalogoid, a.orderid, a.departmentoid as deptoid, c.shortname as deptname from eng_business a left join eng_businessdefinition b on a.definitionoid = b.oid left join eng_department c on a.departmentoid = c.oid order by a.orderid, a.oid";
            }
            else
            {
                sql =
                    string.Format(
                        "select a.oid, a.name, b.version, a.catalogoid, a.orderid, a.departmentoid as deptoid, c.shortname as deptname from eng_business a left join eng_businessdefinition b on a.definitionoid = b.oid left join eng_department c on a.departmentoid = c.oid where a.departmentoid = {0} order by a.orderid, a.oid",
                        _deptOID);
            }
            _bizTableView = _dbHelper.ExecuteDataSet(sql).Tables[0].DefaultView;

            // The exclusion list is checked only against root catalogs, so an excluded catalog
            // drops out together with its whole subtree.
            List<long> exceptCatOIDs = NewAssistant.ExcludeDeptCatOIDs;

            // The catalog tree is always read for BaseInternalOrgOID, whatever department was
            // asked for.
            DataSet deptCatDataSet = PublicAssistant.GetDeptBizCatalogTreeDataByDeptOID(
                BaseInternalOrgOID, false);
            _deptCatTable = deptCatDataSet.Tables[0];
            DataView deptCatView = _deptCatTable.DefaultView;
            deptCatView.Sort = "orderid";
            deptCatView.RowFilter = "parentoid is null";
            foreach (DataRowView drv in deptCatView)
            {
                if (exceptCatOIDs.Contains(Convert.ToInt64(drv["oid"])))
                {
                    continue;
                }
                TreeNode node = new TreeNode();
                node.Value = drv["oid"].ToString();
                node.Text = HttpUtility.HtmlEncode(drv["name"].ToString());
                node.SelectAction = TreeNodeSelectAction.Expand;
                node.ImageUrl = "../Images/Treetop/CATALOG.gif";
                theTree.Nodes.Add(node);
                // Flows are added before sub-catalogs, so a catalog lists its flows first.
                AddBizNodes(node);
                BindChildNodes(node);
            }
            // SelectedNode is set in AddBizNodes when a flow matches seloid. Expanding its
            // ancestors makes that flow visible.
            if (theTree.SelectedNode != null)
            {
                for (TreeNode node = theTree.SelectedNode.Parent; node != null; node = node.Parent)
                {
                    node.Expand();
                }
            }
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Any other exception puts its message in place of the page output.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Takes the first row of a live view of the node's child catalogs, lowest orderid first, and
    /// removes that row before recursing. The view therefore shrinks until the loop ends. Only rows
    /// with a parent are removed, so the root-level view iterated in Page_Load keeps its rows.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView clonedTableView = new DataView();
        clonedTableView.Table = _deptCatTable;
        clonedTableView.Sort = "orderid";
        clonedTableView.RowFilter = string.Format("parentoid = {0}", node.Value.ToString());
        while (clonedTableView.Count > 0)
        {
            DataRowView drv = clonedTableView[0];
            TreeNode childNode = new TreeNode();
            childNode.Value = drv["oid"].ToString();
            childNode.Text = HttpUtility.HtmlEncode(drv["name"].ToString());
            childNode.SelectAction = TreeNodeSelectAction.Expand;
            childNode.ImageUrl = "../Images/Treetop/CATALOG.gif";
            node.ChildNodes.Add(childNode);

            AddBizNodes(childNode);

            _deptCatTable.Rows.Remove(drv.Row);
            BindChildNodes(childNode);
        }
    }

    /// <summary>
    /// Resets the filter of the shared _bizTableView for each catalog, so the view is only valid
    /// for the catalog currently being filled.
    /// </summary>
    private void AddBizNodes(TreeNode node)
    {
        _bizTableView.RowFilter = string.Format("catalogoid = {0}", node.Value.ToString());
        foreach (DataRowView drv in _bizTableView)
        {
            TreeNode childNode = new TreeNode();
            childNode.Value = drv["oid"].ToString();
            // A flow from a department other than BaseInternalOrgOID is shown as "deptname\name".
            if (Int64.Parse(drv["deptoid"].ToString()) == BaseInternalOrgOID)
            {
                childNode.Text = HttpUtility.HtmlEncode(drv["name"].ToString());
            }
            else
            {
                childNode.Text = HttpUtility.HtmlEncode(string.Format("{0}\\{1}", drv["deptname"], drv["name"]));
            }
            childNode.SelectAction = TreeNodeSelectAction.Select;
            childNode.ImageUrl = "../Images/Treetop/flow.gif";
            // An empty version means no definition row was joined. A warning icon is appended as
            // raw HTML after the text was encoded, so the icon renders as an image.
            if (drv["version"].ToString() == "")
            {
                childNode.ToolTip = "尚未启用任何版本。";
                childNode.Text += string.Format("<img src=\"../Images/warning2.gif\" alt=\"\" border=\"0\" title=\"尚未启用任何版本。\"/>");
            }
            else
            {
                childNode.ToolTip = string.Format("当前版本：{0}", drv["version"]);
            }

            if (childNode.Value == _selBizOID.ToString())
            {
                childNode.Selected = true;
            }
            // The node is added before the path loop because Parent is only set once the node is
            // in the tree.
            node.ChildNodes.Add(childNode);

            // Prepends each ancestor catalog's decoded text. For parents "A" and then "B", the
            // loop builds "A\B\", and TrimEnd turns it into "A\B".
            string parentPath = "";
            for (TreeNode n = childNode.Parent; n != null; n = n.Parent)
            {
                parentPath = HttpUtility.HtmlDecode(n.Text) + "\\" + parentPath;
            }
            parentPath = parentPath.TrimEnd('\\');
            // oid and deptoid go into the script unquoted; the text values are quoted and escaped.
            childNode.NavigateUrl = string.Format("javascript:setSelBiz({0}, '{1}', '{2}', {3}, '{4}');",
                                                   drv["oid"], ScriptString(drv["name"]), ScriptString(parentPath),
                                                   drv["deptoid"], ScriptString(drv["deptname"]));
        }
    }

    /// <summary>
    /// JavaScriptStringEncode escapes quotes and backslashes for a single-quoted literal. The % is
    /// also escaped because a javascript: URL is percent-decoded before the script runs.
    /// </summary>
    private static string ScriptString(object value)
    {
        return HttpUtility.JavaScriptStringEncode(Convert.ToString(value)).Replace("%", "\\u0025");
    }
}
