/*
 * Shows the MIS_TBCATALOG catalog tree and, on a first (non-postback) request, carries out a move
 * command taken from the query string. Before the tree is built, "movecat" re-parents a catalog
 * and "movetb" moves a table into another catalog, and each move writes an operation log entry. A
 * failed move only redirects the detail frame URL to an error page. The tree is then built
 * recursively from one in-memory catalog table, and the selected node's ancestors are expanded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Core.Utility;
using System.Data.OleDb;

public class mis_admin_def : BasePageMIS
{
    #region 成员字段和属性  --------------------------------

    protected TreeView theTree;
    protected HtmlForm form1;
    protected long selOID = 0;
    protected string selName = "(根目录)";
    protected string defUrl = "about:blank";
    DataTable dtTree;
    /// <summary>
    /// Node markup: {0} is the catalog OID, {1} the HTML-encoded name and {2} the CSS class that
    /// marks the selected node.
    /// </summary>
    private string nodeTextFmt = "<span id=\"nd{0}\" class=\"{2}\">{1}</span>";

    #endregion

    #region 事件及事件处理  --------------------------------

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // If seloid is missing or not a number, selOID becomes 0, which means the root.
            long.TryParse(Request.QueryString["seloid"], out selOID);
            defUrl = string.Format("tbs.aspx?cat={0}", selOID);
            try
            {
                /* 执行操作 */
                string cmd = string.Concat(Request.QueryString["cmd"], "");
                long toOID;
                long.TryParse(Request.QueryString["tooid"], out toOID);
                string tbName = string.Concat(Request.QueryString["tb"], "");
                try
                {
                    if (cmd != "")
                    {
                        string fromNamePath = "";
                        if (selOID > 0)
                            fromNamePath = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", selOID);
                        string toPath = "";
                        if (toOID > 0)
                            toPath = PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", toOID);
                        if (cmd == "movecat" && selOID > 0)
                        {
                            // Stops a catalog from being moved under itself, which would cut that
                            // branch off from the root.
                            if (IsSelfOrDescendant(selOID, toOID))
                                throw new Exception("不能将目录移动到自身或其下级目录中");
                            // A toOID of 0 or less writes a null parentoid, which makes the
                            // catalog a top-level entry.
                            string sql = string.Format("update MIS_TBCATALOG set parentoid={0} where oid={1}",
                                (toOID > 0) ? toOID.ToString() : "null",
                                selOID);
                            _dbHelper.ExecuteNonQuery(sql);
                            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", "MIS_TBCATALOG",
                                "移动目录", selOID.ToString(),
                                string.Format("{0},{1},{2}", fromNamePath, toOID, toPath));
                        }
                        if (cmd == "movetb" && tbName != "" && toOID > 0)
                        {
                            string sql = string.Format("update MIS_TB set CATALOGOID={0} where upper(TABLENAME)='{1}'",
                                toOID, tbName.ToUpper().Replace("'", "''"));
                            _dbHelper.ExecuteNonQuery(sql);
                            PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台", tbName,
                                "移动表", selOID.ToString(),
                                string.Format("{0},{1},{2}", fromNamePath, toOID, toPath));
                            // After a table move, the destination catalog becomes the selected
                            // node and the page shown in the detail frame.
                            selOID = toOID;
                            defUrl = string.Format("tbs.aspx?cat={0}", selOID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    defUrl = string.Format("err.aspx?err={0}", NewAssistant.ReplaceQueryValues(ex.Message));
                }
                TreeNode root = new TreeNode();
                root.Text = "数据目录";
                root.SelectAction = TreeNodeSelectAction.SelectExpand;
                root.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", 0, "");
                theTree.Nodes.Add(root);
                // Rows with a null parentoid are the top level; each one is bound and then its
                // subtree is bound recursively.
                dtTree = PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0);
                DataView dv = dtTree.DefaultView;
                dv.Sort = "orderid";
                dv.RowFilter = "parentoid is null";
                foreach (DataRowView dr in dv)
                {
                    TreeNode node = createNode(dr.Row);
                    root.ChildNodes.Add(node);
                    BindChildNodes(node);
                }

                if (theTree.SelectedNode != null)
                {
                    for (TreeNode nd = theTree.SelectedNode.Parent; nd != null; nd = nd.Parent)
                        nd.Expand();
                    theTree.SelectedNode.Expand();
                    // Passes the selected OID to the client script, so it starts with the same
                    // selection as the server-rendered tree.
                    ClientScript.RegisterStartupScript(this.GetType(), "_js_setseloid_sa8saj63nm5",
                        string.Format(NewAssistant.JSFormatString,
                        string.Format("selOID={0};", theTree.SelectedNode.Value)));
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }

        }
    }

    /// <summary>
    /// Always takes the first matching child, then removes its row from dtTree, which shrinks the
    /// view until no children are left. Removing rows also means a row is never bound twice.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = dtTree;
        dv.Sort = "orderid";
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        while (dv.Count > 0)
        {
            DataRowView drv = dv[0];
            TreeNode child = createNode(drv.Row);
            node.ChildNodes.Add(child);
            dtTree.Rows.Remove(drv.Row);
            BindChildNodes(child);
        }
    }

    /// <summary>
    /// Walks up the parent chain from targetOID. For example, oid 5 and target 9, with 9's parent 7
    /// and 7's parent 5: the walk goes 9, then 7, then 5 and returns true. A target of 0 returns
    /// false.
    /// </summary>
    private bool IsSelfOrDescendant(long oid, long targetOID)
    {
        DataTable dt = PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0);
        long cur = targetOID;
        // The loop is capped at the row count plus one. If the chain repeats and uses up the cap,
        // cur stays above zero and the method returns true.
        for (int i = 0; cur > 0 && i <= dt.Rows.Count; i++)
        {
            if (cur == oid)
                return true;
            DataRow[] rows = dt.Select(string.Format("oid = {0}", cur));
            if (rows.Length == 0 || rows[0]["parentoid"] == DBNull.Value)
                return false;
            cur = Convert.ToInt64(rows[0]["parentoid"]);
        }
        return cur > 0;
    }

    private TreeNode createNode(DataRow row)
    {
        TreeNode node = new TreeNode();
        node.Value = row["oid"].ToString();
        node.ImageUrl = "../../Images/Treetop/Catalog.gif";
        node.SelectAction = TreeNodeSelectAction.SelectExpand;
        node.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", row["oid"],
            HttpUtility.JavaScriptStringEncode(row["eco_namepath"].ToString()).Replace("%", "\\u0025"));
        string nodeName = HttpUtility.HtmlEncode(row["name"].ToString());
        // The node whose OID matches selOID is marked selected and gets the "ndsel" class, and its
        // raw name goes into selName.
        if (node.Value == selOID.ToString())
        {
            node.Text = string.Format(nodeTextFmt, row["oid"], nodeName, "ndsel");
            node.Selected = true;
            selName = row["name"].ToString();
        }
        else
            node.Text = string.Format(nodeTextFmt, row["oid"], nodeName, "ndnormal");
        return node;
    }

    #endregion
}
