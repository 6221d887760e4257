/*
 * Builds the table-catalog tree page: on first load it reads seloid, cmd, tooid and tb from the
 * query string, may move a catalog under a new parent or move a table into a catalog, logs that
 * move, and then fills theTree from the MIS_TBCATALOG rows. Page_Load adds the root and top-level
 * nodes, createNode builds each node and marks the one matching selOID, and BindChildNodes
 * attaches children recursively while removing rows from the shared dtTree. An error during a move
 * only points defUrl at err.aspx, and the tree is still built; other errors replace the response
 * with an error message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Data;

public partial class mis_admin_def : BasePageMIS
{
    new protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    new protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected string selName = "(根目录)";
    protected string defUrl = "about:blank";

    /// <summary>
    /// Shared by Page_Load and BindChildNodes. Rows are removed from it as they become nodes, so it
    /// must be loaded before any binding starts.
    /// </summary>
    private DataTable dtTree;
    /// <summary>
    /// {0} is the oid used in the span id, {1} the HTML-encoded name, and {2} the CSS class, either
    /// "ndsel" or "ndnormal".
    /// </summary>
    private string nodeTextFmt = "<span id=\"nd{0}\" class=\"{2}\">{1}</span>";
    protected long selOID = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A missing or unparsable value leaves selOID at 0, which stands for the root.
            long.TryParse(Request.QueryString["seloid"], out selOID);
            TreeNode tnRoot;

            defUrl = string.Format("tbs.aspx?cat={0}", selOID);
            try
            {
                // Appending "" turns a missing parameter into an empty string, so the comparisons
                // below need no null checks.
                string cmd = Request.QueryString["cmd"] + "";

                long tooid;
                long.TryParse(Request.QueryString["tooid"], out tooid);
                string TB = Request.QueryString["tb"] + "";
                string path1, path2, sql;
                try
                {
                    // Both name paths are read before any update, so the log records where the
                    // catalog was before it moved.
                    if (cmd != "")
                    {
                        path1 = "";
                        if (selOID > 0)
                        {
                            path1 = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", selOID);
                        }
                        path2 = "";
                        if (tooid > 0)
                        {
                            path2 = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", tooid);
                        }

                        if (cmd == "movecat" && selOID > 0)
                        {
                            // This check runs before the update so that a catalog never becomes
                            // its own ancestor and no cycle is written.
                            if (IsSelfOrDescendant(selOID, tooid))
                                throw new Exception("不能将目录移动到自身或其下级目录中");
                            // A tooid of 0 or less writes a null parent, which makes the catalog
                            // top-level.
                            sql = string.Format("update MIS_TBCATALOG set parentoid={0} where oid={1}", tooid > 0 ? tooid.ToString() : "null", selOID);
                            _dbHelper.ExecuteNonQuery(sql);

                            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台",
                                "MIS_TBCATALOG", "移动目录", selOID.ToString(),
                                string.Format("{0},{1},{2}", path1, tooid, path2));
                        }
                        if (cmd == "movetb" && TB != "" && tooid > 0)
                        {
                            // The table name is matched without regard to case, and single quotes
                            // are doubled inside the SQL literal.
                            sql = string.Format("update MIS_TB set CATALOGOID={0} where upper(TABLENAME)='{1}'", tooid, TB.ToUpper().Replace("'", "''"));
                            _dbHelper.ExecuteNonQuery(sql);

                            norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.misModuleName, "控制台",
                                TB, "移动表", selOID.ToString(),
                                string.Format("{0},{1},{2}", path1, tooid, path2));

                            // The selection follows the moved table, so the tree highlights the
                            // target catalog and defUrl lists that catalog's tables.
                            selOID = tooid;
                            defUrl = string.Format("tbs.aspx?cat={0}", selOID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    defUrl = string.Format("err.aspx?err={0}", NewAssistant.ReplaceQueryValues(ex.Message));
                }

                //Set Root Node
                tnRoot = new TreeNode();
                tnRoot.Text = "数据目录";
                tnRoot.SelectAction = TreeNodeSelectAction.SelectExpand;
                tnRoot.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", 0, "");
                theTree.Nodes.Add(tnRoot);

                dtTree = norviNia.Core.PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0);

                DataView view = dtTree.DefaultView;
                view.Sort = "orderid";
                // Only top-level rows are added here; BindChildNodes adds everything below them.
                view.RowFilter = "parentoid is null";
                TreeNode tnNew;
                //递归创建树 TreeNode节点
                foreach (DataRowView row in view)
                {
                    tnNew = createNode(row.Row);
                    tnRoot.ChildNodes.Add(tnNew);
                    BindChildNodes(tnNew);
                }
                // SelectedNode is set only when createNode found a row whose oid equals selOID;
                // otherwise nothing is expanded.
                if (theTree.SelectedNode != null)
                {
                    // 展开被选中的节点
                    for (TreeNode tnx = theTree.SelectedNode.Parent; tnx != null; tnx = tnx.Parent)
                    {
                        tnx.Expand();
                    }
                    theTree.SelectedNode.Expand();

                    // Copies the selected node's oid into the client-side selOID variable.
                    ClientScript.RegisterStartupScript(this.GetType(), "_js_setseloid_sa8saj63nm5", string.Format(NewAssistant.JSFormatString, string.Format("selOID={0};", theTree.SelectedNode.Value)));
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    /// <summary>
    /// 该算法在树中寻找子目录，并在目录中填充子目录。
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView view = new DataView();
        view.Table = dtTree;
        view.Sort = "orderid";
        // Matches rows whose parentoid equals this node's oid, ordered by orderid.
        view.RowFilter = String.Format("parentoid = {0}", node.Value);

        // Each placed row is removed from dtTree and so leaves the view, which makes view[0] the
        // next child and lets the loop end.
        while (view.Count > 0)
        {
            // Create new tree node.
            DataRowView row = view[0];
            TreeNode tnNew = createNode(row.Row);

            // Remove row from data table and add new node to tree.
            node.ChildNodes.Add(tnNew);
            dtTree.Rows.Remove(row.Row);

            BindChildNodes(tnNew);
        }
    }

    /// <summary>
    /// Walks from targetOID up the parent chain and returns true on reaching oid. For oid 5 and
    /// target 9, with 9 under 7 and 7 under 5, cur goes 9, 7, 5 and the result is true. A target of
    /// 0 returns false. The step limit stops a walk on cyclic data, and such a walk still ends with
    /// cur &gt; 0, so it counts as a descendant.
    /// </summary>
    private bool IsSelfOrDescendant(long oid, long targetOID)
    {
        DataTable dt = norviNia.Core.PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0);
        long cur = targetOID;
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
        TreeNode tnNew = new TreeNode();
        tnNew.Value = row["oid"].ToString();
        tnNew.ImageUrl = "../../Images/Treetop/Catalog.gif";
        tnNew.SelectAction = TreeNodeSelectAction.SelectExpand;
        // The name path is encoded because it is placed inside a JavaScript string literal.
        tnNew.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", row["oid"], HttpUtility.JavaScriptStringEncode(row["eco_namepath"].ToString()).Replace("%", "\\u0025") );
        // Node values are compared as strings. A match also sets selName to the full name path.
        if (tnNew.Value == selOID.ToString())
        {
            tnNew.Text = string.Format(nodeTextFmt, row["oid"], HttpUtility.HtmlEncode(row["name"].ToString()), "ndsel");
            tnNew.Selected = true;
             selName = norviNia.Core.PublicAssistant.ecoGetTreeNamePath("MIS_TBCATALOG", selOID);
        }
        else
            tnNew.Text = string.Format(nodeTextFmt, row["oid"], HttpUtility.HtmlEncode(row["name"].ToString()), "ndnormal");
        return tnNew;
    }
}
