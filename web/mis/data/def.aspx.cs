/*
 * Builds, on first load, a navigation tree of the data-table catalogs that the current user may
 * open, and records each visible table with its rights in a list kept in Session. Catalog rows
 * become nested folder nodes, and rebind then walks every folder from the bottom up. For each
 * folder it resolves department rights from the nearest ancestor that has a rights row, and
 * attaches table nodes either from all tables or from the user's own table grants. Folders left
 * with no tables are pruned, and the preselected table's ancestors are expanded. selTbName must be
 * read before binding, because createTbNode uses it to mark the selected node.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class mis_data_def : BasePageMIS
{
    /// <summary>
    /// Department-level rights for one catalog; every flag stays false when no ancestor has a
    /// rights row.
    /// </summary>
    [Serializable]
    private class misTableRightInfo
    {
        public bool canView;
        public bool canMod;
        public bool canDel;
        public bool canExp;
    }

    /// <summary>
    /// dtCat is consumed while building, since BindChildNodes deletes each catalog row once it
    /// becomes a node.
    /// </summary>
    private DataTable dtCat, dtCatRight, dtTb, dtUserRightTb;

    private List<misCanViewTableInfo> canViewTables = new List<misCanViewTableInfo>();

    /// <summary>
    /// 当前已选中数据表名称
    /// </summary>
    private string selTbName = "";

    /// <summary>
    /// 当前右侧页面标题
    /// </summary>
    protected string defTitle = "操作日志";

    /// <summary>
    /// 当前右侧页面默认打开表
    /// </summary>
    protected string defPage = "logs.aspx";

    /// <summary>
    /// {0} becomes the span id suffix, {1} the HTML-encoded display text and {2} the CSS class.
    /// </summary>
    private string nodeTextFmt = "<span id=\"nd{0}\" class=\"{2}\">{1}</span>";

    /// <summary>
    /// Scratch list shared by removeEmptyClasses and getEmptyClassNodes; it holds the nodes found
    /// in one pruning pass.
    /// </summary>
    private List<TreeNode> _tmpList = new List<TreeNode>();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Appending "" turns a missing seltb parameter into an empty string instead of null.
            selTbName = Request.QueryString["seltb"] + "";
            Session["misCanViewTables"] = canViewTables;
            try
            {
                long curDeptOid = NewAssistant.CurrentUserDeptOIDL2;

                dtCat = norviNia.Core.PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0);
                dtCatRight = dbHelper.ExecuteDataTable(string.Format("select * from MIS_TBCATDEPTRIGHT where DEPTOID={0}", curDeptOid));
                dtTb = dbHelper.ExecuteDataTable("select * from MIS_TB");
                // The join adds CATALOGOID, CNNAME, DEFAULTORDERBY and ORDERID, so
                // BindUserRightTableNodes can build nodes and sort by orderid from this table
                // alone.
                dtUserRightTb = dbHelper.ExecuteDataTable(string.Format(@"
                    select a.*, b.CATALOGOID, b.CNNAME, b.DEFAULTORDERBY, b.ORDERID 
                    from MIS_TBUSERRIGHT a 
                    inner join MIS_TB b on a.TABLENAME=b.TABLENAME 
                    where a.USEROID={0}
                    ", NewAssistant.CurrentUserOID));

                DataView dv = new DataView();
                dv.Table = dtCat;
                dv.Sort = "orderid";
                dv.RowFilter = "parentoid is null";
                foreach (DataRowView drv in dv)
                {
                    TreeNode nd = createCatNode(drv.Row);
                    theTree.Nodes.Add(nd);
                    BindChildNodes(nd);
                }

                // Rights binding runs only after the whole folder tree exists, because getTbRight
                // reads ValuePath, which depends on each node's parents.
                foreach (TreeNode nd in theTree.Nodes)
                {
                    rebind(nd);
                }

                //remove empty nodes
                removeEmptyClasses();

                // A node is selected only when createTbNode matched a table name against seltb.
                if (theTree.SelectedNode != null)
                {
                    TreeNode pnd = theTree.SelectedNode.Parent;
                    while (pnd != null)
                    {
                        pnd.Expand();
                        pnd = pnd.Parent;
                    }
                    theTree.SelectedNode.Expand();

                    // The node Value is upper-cased, and this comparison is case-sensitive against
                    // seltb as given. On a match the right frame starts blank and setSelTb opens
                    // the table instead.
                    if (selTbName != "" && theTree.SelectedNode.Value == selTbName)
                    {
                        defTitle = "";
                        defPage = "about:blank";
                        ClientScript.RegisterStartupScript(GetType(), "_js_setseltb_s7n25x52v4", string.Format(NewAssistant.JSFormatString, string.Format("setSelTb('{0}', '{1}', '{2}');", jsEncode(selTbName), jsEncode(Request.QueryString["seltbcatcn"]), jsEncode(Request.QueryString["seltbcn"]))));
                    }
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception er)
            {
                // ThreadAbortException is caught separately so that ending or redirecting the
                // response is not reported as an error.
                NewAssistant.ClearResponseAndShowError(Response, er.Message);
            }
        }
    }

    /// <summary>
    /// Escapes text for a single-quoted JavaScript string placed in HTML or an href, and turns null
    /// into "". For example, a'b&lt;c becomes a\'b\x3Cc, and a tab becomes \x09.
    /// </summary>
    private static string jsEncode(string s)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in (s + ""))
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '\'': sb.Append("\\'"); break;
                case '"': sb.Append("\\x22"); break;
                case '<': sb.Append("\\x3C"); break;
                case '>': sb.Append("\\x3E"); break;
                case '&': sb.Append("\\x26"); break;
                case '\r': sb.Append("\\r"); break;
                case '\n': sb.Append("\\n"); break;
                case '\u2028': sb.Append("\\u2028"); break;
                case '\u2029': sb.Append("\\u2029"); break;
                default:
                    if (c < ' ')
                        sb.Append("\\x").Append(((int)c).ToString("X2"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    //绑定子目录
    private void BindChildNodes(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = dtCat;
        dv.Sort = "orderid";
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        // Each attached row is deleted from dtCat, and the view updates at once, so dv[0] is
        // always the next unattached child and no row is bound twice.
        while (dv.Count > 0)
        {
            DataRowView drv = dv[0];
            TreeNode nd = createCatNode(drv.Row);
            node.ChildNodes.Add(nd);
            dtCat.Rows.Remove(drv.Row);

            BindChildNodes(nd);
        }
    }

    /// <summary>
    /// Children are processed first, so every folder's subtree is finished before its own tables
    /// are attached.
    /// </summary>
    private void rebind(TreeNode node)
    {
        foreach (TreeNode nd in node.ChildNodes)
        {
            rebind(nd);
        }

        // Text still holds the full backslash-separated path from createCatNode. The full path is
        // kept for table nodes and scripts, while only the last segment is shown; for example,
        // A\B\C displays as C.
        string strFullCatName = node.Text;
        string[] catNamePaths = strFullCatName.Split('\\');
        node.Text = catNamePaths[catNamePaths.Length - 1];

        long oid = Convert.ToInt64(node.Value);
        node.Text = string.Format(nodeTextFmt, oid, HttpUtility.HtmlEncode(node.Text), "ndnormal");

        int bindedTables = 0;

        // When the department can view the catalog, all of its tables are listed; otherwise only
        // tables granted to the user directly are listed.
        misTableRightInfo misrt = getTbRight(node);
        if (misrt.canView)
        {
            bindedTables = BindTableNodes(node, strFullCatName, misrt);
        }
        else
        {
            bindedTables = BindUserRightTableNodes(node, strFullCatName);
        }

        // Only folders with at least one table become clickable. Empty folders keep SelectAction
        // Expand, which removeEmptyClasses uses as its mark for pruning.
        if (bindedTables > 0)
        {
            node.SelectAction = TreeNodeSelectAction.SelectExpand;
            node.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", oid, jsEncode(strFullCatName));
        }
    }

    /// <summary>
    /// Walks ValuePath from the node up to the root, and the first catalog with a rights row wins.
    /// For ValuePath 3/7/12 it checks 12, then 7, then 3. A column value of "1" means true.
    /// </summary>
    private misTableRightInfo getTbRight(TreeNode node)
    {
        misTableRightInfo tbRight = new misTableRightInfo();

        string[] valuePaths = node.ValuePath.Split('/');
        for (int i = valuePaths.Length - 1; i >= 0; i--)
        {
            DataRow[] rows = dtCatRight.Select(string.Format("CATOID = {0}", valuePaths[i]));
            if (rows.Length == 0)
                continue;
            DataRow row = rows[0];
            tbRight.canView = row["CANVIEW"].ToString() == "1";
            tbRight.canMod = row["CANMOD"].ToString() == "1";
            tbRight.canDel = row["CANDEL"].ToString() == "1";
            tbRight.canExp = row["CANEXP"].ToString() == "1";
            break;
        }
        return tbRight;
    }

    /// <summary>
    /// Department rights are the default for each table, but a user rights row for that table
    /// overrides them. A user row whose CANVIEW is not "1" hides the table even when the department
    /// can view it.
    /// </summary>
    private int BindTableNodes(TreeNode node, string catPath, misTableRightInfo misrt)
    {
        int bindedTables = 0;
        bool canMod = misrt.canMod, canDel = misrt.canDel, canExp = misrt.canExp;

        DataView dv = new DataView();
        dv.Table = dtTb;
        dv.Sort = "orderid";
        dv.RowFilter = string.Format("CATALOGOID = {0}", node.Value);
        for (int i = 0; i < dv.Count; i++)
        {
            DataRowView drv = dv[i];
            string tbName = drv["TABLENAME"].ToString().ToUpper();

            // The flags are reset for each table so that one table's user overrides do not carry
            // over to the next.
            canMod = misrt.canMod; canDel = misrt.canDel; canExp = misrt.canExp;
            DataRow[] rows = dtUserRightTb.Select(string.Format("TABLENAME='{0}'", tbName));
            if (rows.Length > 0)
            {
                DataRow row = rows[0];
                if (row["CANVIEW"].ToString() != "1")
                    continue;
                canMod = row["CANMOD"].ToString() == "1";
                canDel = row["CANDEL"].ToString() == "1";
                canExp = row["CANEXP"].ToString() == "1";
            }

            TreeNode tbNode = createTbNode(drv.Row, catPath);
            node.ChildNodes.Add(tbNode);

            misCanViewTableInfo misInfo = new misCanViewTableInfo();
            misInfo.catOID = Convert.ToInt64(node.Value);
            misInfo.catNamePath = catPath;
            string[] sss = catPath.Split('\\');
            misInfo.catName = sss[sss.Length - 1];
            misInfo.catOIDPath = node.ValuePath;
            // The node Value is the upper-cased table name, so every recorded tbName is upper
            // case.
            misInfo.tbName = tbNode.Value;
            misInfo.tbCNName = drv["CNNAME"].ToString();
            misInfo.canMod = canMod;
            misInfo.canDel = canDel;
            misInfo.canExp = canExp;
            misInfo.defOrderBy = drv["DEFAULTORDERBY"].ToString();
            canViewTables.Add(misInfo);

            bindedTables++;
        }

        return bindedTables;
    }

    /// <summary>
    /// Returns dv.Count, which equals the number of nodes attached because every filtered row is
    /// bound.
    /// </summary>
    private int BindUserRightTableNodes(TreeNode node, string catPath)
    {
        DataView dv = new DataView();
        dv.Table = dtUserRightTb;
        dv.Sort = "orderid";
        dv.RowFilter = string.Format("CATALOGOID={0} and CANVIEW=1", node.Value);
        for (int i = 0; i < dv.Count; i++)
        {
            DataRowView drv = dv[i];
            TreeNode tbNode = createTbNode(drv.Row, catPath);
            node.ChildNodes.Add(tbNode);

            misCanViewTableInfo misInfo = new misCanViewTableInfo();
            misInfo.catOID = Convert.ToInt64(node.Value);
            misInfo.catNamePath = catPath;
            string[] sss = catPath.Split('\\');
            misInfo.catName = sss[sss.Length - 1];
            misInfo.catOIDPath = node.ValuePath;
            misInfo.tbName = tbNode.Value;
            misInfo.tbCNName = drv["CNNAME"].ToString();
            misInfo.canMod = drv["CANMOD"].ToString() == "1";
            misInfo.canDel = drv["CANDEL"].ToString() == "1";
            misInfo.canExp = drv["CANEXP"].ToString() == "1";
            misInfo.defOrderBy = drv["DEFAULTORDERBY"].ToString();
            canViewTables.Add(misInfo);
        }
        return dv.Count;
    }

    /// <summary>
    /// Repeats until a pass removes nothing, because removing an empty folder can leave its parent
    /// childless. For example, with folder A containing only empty folder B, pass 1 removes B, pass
    /// 2 removes A and pass 3 finds nothing. Nodes are collected first and removed afterward so
    /// that no collection is changed while it is being enumerated.
    /// </summary>
    private void removeEmptyClasses()
    {
        do
        {
            _tmpList.Clear();
            getEmptyClassNodes(theTree.Nodes);
            foreach (TreeNode nd in _tmpList)
            {
                if (nd.Parent == null)
                {
                    theTree.Nodes.Remove(nd);
                }
                else
                {
                    nd.Parent.ChildNodes.Remove(nd);
                }
            }
        } while (_tmpList.Count > 0);
    }

    /// <summary>
    /// A childless node whose SelectAction is Expand is a folder with no tables, since table nodes
    /// and folders with tables use SelectExpand. Nodes that have children are searched but never
    /// collected themselves.
    /// </summary>
    private void getEmptyClassNodes(TreeNodeCollection nodes)
    {
        foreach (TreeNode nd in nodes)
        {
            if (nd.ChildNodes.Count == 0)
            {
                if (nd.SelectAction == TreeNodeSelectAction.Expand)
                {
                    _tmpList.Add(nd);
                }
            }
            else
            {
                getEmptyClassNodes(nd.ChildNodes);
            }
        }
    }

    private TreeNode createCatNode(DataRow row)
    {
        TreeNode nd = new TreeNode();
        // This full path is temporary; rebind replaces it with the last segment wrapped in a span.
        nd.Text = row["eco_namepath"].ToString();
        nd.Value = row["oid"].ToString();
        nd.ImageUrl = "../../Images/seltree/folder16.gif";
        nd.SelectAction = TreeNodeSelectAction.Expand;
        return nd;
    }

    private TreeNode createTbNode(DataRow row, string catPath)
    {
        TreeNode nd = new TreeNode();
        // The span id uses the encoded table name, while the visible text is the table's CNNAME.
        nd.Text = string.Format(nodeTextFmt, HttpUtility.HtmlEncode(row["TABLENAME"].ToString()), HttpUtility.HtmlEncode(row["CNNAME"].ToString()), "ndnormal");
        nd.Value = row["TABLENAME"].ToString().ToUpper();
        nd.ImageUrl = "../../Images/works/xbiztb.gif";
        nd.SelectAction = TreeNodeSelectAction.SelectExpand;
        nd.NavigateUrl = string.Format("javascript:setSelTb('{0}', '{1}', '{2}');", jsEncode(row["TABLENAME"].ToString()), jsEncode(catPath), jsEncode(row["CNNAME"].ToString()));
        // This match ignores case, unlike the check in Page_Load.
        if (row["TABLENAME"].ToString().ToUpper() == selTbName.ToUpper())
        {
            nd.Selected = true;
        }
        return nd;
    }

    #region 函数
    /// <summary>
    /// Depth-first search on numeric Value that returns the first match or null. TryParse yields 0
    /// for non-numeric values such as table names, so a search for 0 can match a table node.
    /// </summary>
    private TreeNode getCatNode(long val, TreeNodeCollection nodes)
    {
        TreeNode rnd = null;
        long tmpVal;
        foreach (TreeNode nd in nodes)
        {
            Int64.TryParse(nd.Value, out tmpVal);
            if (val == tmpVal)
            {
                rnd = nd; break;
            }
            rnd = getCatNode(val, nd.ChildNodes);
            if (rnd != null) break;
        }
        return rnd;
    }

    /// <summary>
    /// Depth-first search for an exact, case-sensitive Value match; returns the first hit in tree
    /// order or null.
    /// </summary>
    private TreeNode getLeafNode(string val, TreeNodeCollection nodes)
    {
        TreeNode rnd = null;
        foreach (TreeNode nd in nodes)
        {
            if (val == nd.Value)
            {
                rnd = nd; break;
            }
            rnd = getLeafNode(val, nd.ChildNodes);
            if (rnd != null) break;
        }
        return rnd;
    }
    #endregion
}
