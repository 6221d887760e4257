/*
 * Builds, on the first request only, a tree of table categories and the tables that the current
 * user's department may view. It also fills a session list describing each viewable table.
 * Page_Load loads three tables: categories, department rights and tables. BindChildNodes nests the
 * category nodes. rebind then walks each subtree children-first; it shortens labels, resolves
 * rights through getTbRight, and lets BindTableNodes add table nodes for viewable categories.
 * removeEmptyCatNode then prunes categories without content. Finally, the selected table's
 * ancestors are expanded. selTbName must be read before the tree is built, because createTbNode
 * compares every table against it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using norviNia.Core;

public partial class mis_data_def : BasePageMIS
{
    /// <summary>
    /// One entry per table node added by BindTableNodes; it is placed in session before it is
    /// filled.
    /// </summary>
    private List<misCanViewTableInfo> canViewTables = new List<misCanViewTableInfo>();
    /// <summary>
    /// Category rows; BindChildNodes deletes each row from this table once it is attached, so the
    /// build consumes it.
    /// </summary>
    private DataTable dtCat;
    /// <summary>
    /// Right rows for one department, searched by CATOID in getTbRight.
    /// </summary>
    private DataTable dtCatRight;
    private DataTable dtTb;
    /// <summary>
    /// Requested table name from the query string; createTbNode compares it to each TABLENAME
    /// ignoring case.
    /// </summary>
    private string selTbName = "";
    /// <summary>
    /// Default title and page; Page_Load blanks both when the requested table ends up selected,
    /// leaving the setSelTb startup script to show it.
    /// </summary>
    protected string defTitle = "操作日志";
    protected string defPage = "logs.aspx";

    /// <summary>
    /// 格式化数据字符串, 参数依次为 id, text, style
    /// </summary>
    private string nodeTextFmt = "<span id=\"nd{0}\" class=\"{2}\">{1}</span>";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip the whole build.
        if ( !IsPostBack )
        {
            selTbName = Request.QueryString["seltb"] + "";
            Session["misCanViewTables"] = canViewTables;

            try
            {
                // Rights are looked up for the id that getL2DeptOID returns for the user's
                // department, not the department itself.
                long deptId = NewAssistant.getL2DeptOID(NewAssistant.CurrentUserDeptOID);
                dtCat = PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0L);
                dtCatRight = dbHelper.ExecuteDataTable(string.Format("select * from MIS_TBCATDEPTRIGHT where DEPTOID={0}", deptId));  //拿分类权限
                dtTb = dbHelper.ExecuteDataTable("select * from MIS_TB");
                DataView dv = new DataView();
                dv.Table = dtCat;
                dv.Sort = "orderid";
                // Top-level categories are rows with a null parentoid, in orderid order.
                dv.RowFilter = "parentoid is null";
                foreach ( DataRowView dr in dv )
                {
                    TreeNode node = createCatNode(dr.Row);
                    theTree.Nodes.Add(node);
                    BindChildNodes(node);
                }

                // rebind runs only after the full category tree exists, because getTbRight reads
                // each node's ValuePath through its ancestors.
                foreach ( TreeNode node in theTree.Nodes )
                {
                    rebind(node);
                }

                // Loops backwards because root nodes may be removed. A root left with no children
                // after pruning is dropped here, since removeEmptyCatNode never removes nodes
                // without a parent.
                for ( int i = theTree.Nodes.Count - 1; i >= 0; i-- )
                {
                    TreeNode node = theTree.Nodes[i];
                    removeEmptyCatNode(node);
                    if ( node.ChildNodes.Count == 0 )
                    {
                        theTree.Nodes.Remove(node);
                    }
                }

                // 为选定节点展开树
                if ( theTree.SelectedNode != null )
                {
                    // Expands every ancestor so the selected table is visible on load.
                    for ( TreeNode n = theTree.SelectedNode.Parent; n != null; n = n.Parent )
                    {
                        n.Expand();
                    }
                    theTree.SelectedNode.Expand();
                    // 如果指定页面，第一个载入的表就是指定的
                    if ( selTbName != "" && theTree.SelectedNode.Value == selTbName )
                    {
                        defTitle = "";
                        defPage = "about:blank";
                        ClientScript.RegisterStartupScript(GetType(), "_js_setseltb_s7n25x52v4", string.Format(NewAssistant.JSFormatString, string.Format(
                                "setSelTb('{0}', '{1}', '{2}');",
                                HttpUtility.JavaScriptStringEncode(selTbName),
                                HttpUtility.JavaScriptStringEncode(Request.QueryString["seltbcatcn"] + ""),
                                HttpUtility.JavaScriptStringEncode(Request.QueryString["seltbcn"] + ""))));
                    }
                }
            }
            catch ( System.Threading.ThreadAbortException )
            {
            }
            catch ( Exception ex )
            {
                // Any other failure replaces the response with the error message.
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    /// <summary>
    /// Attaches the children of a category depth-first.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = dtCat;
        dv.Sort = "orderid";
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        // Each pass takes the first child by orderid and deletes its row, which also drops it from
        // this view. The loop therefore ends when no children remain, and no row can be attached
        // twice. Example: children 7 and 9 of node 5 are attached as 7, then 7's subtree, then 9.
        while ( dv.Count > 0 )
        {
            DataRowView dr = dv[0];
            TreeNode child = createCatNode(dr.Row);
            node.ChildNodes.Add(child);
            dtCat.Rows.Remove(dr.Row);
            BindChildNodes(child);
        }
    }

    /// <summary>
    /// 递归处理
    /// </summary>
    /// <param name="node"></param>
    private void rebind(TreeNode node)
    {
        // Children are handled first, so the table nodes added below are never passed to rebind,
        // whose Int64 conversion of Value would fail on a table name.
        foreach ( TreeNode childNode in node.ChildNodes )
        {
            rebind(childNode);
        }

        string catPath = node.Text;  // 编辑\客户
        // Text still holds the full backslash path set by createCatNode; the label keeps the last
        // segment, and the full path goes to the script call.
        string[] nodeNames = catPath.Split('\\');
        node.Text = nodeNames[nodeNames.Length - 1];  // 编辑\客户 => 客户
        long nodeId = Convert.ToInt64(node.Value);  // Value 里是分类的id
        node.Text = string.Format(nodeTextFmt, nodeId, HttpUtility.HtmlEncode(node.Text), "ndnormal");  // 客户 => <span id="nd5002" class="ndnormal">客户</span>

        // 取显示权限
        misTableRightInfo misrt = getTbRight(node);

        // A category without view right keeps SelectAction Expand and gets no tables, which marks
        // it for removal by removeEmptyCatNode.
        if ( misrt.canView )
        {
            node.SelectAction = TreeNodeSelectAction.SelectExpand;
            node.NavigateUrl = "javascript:setSelCat(" + nodeId + ", '" + HttpUtility.JavaScriptStringEncode(catPath) + "');";
            BindTableNodes(node, catPath, misrt);
        }
    }

    /// <summary>
    /// 判断当前权限
    /// 从本级开始往上级找，如果找到记录，即返回
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    private misTableRightInfo getTbRight(TreeNode node)
    {
        misTableRightInfo rtnRt = new misTableRightInfo();
        // 节点上存放了该数据路径上的全部id
        string[] nodePaths = node.ValuePath.Split('/');
        // Walks ValuePath from this node up to the root. The first category with a right row
        // decides all three flags, even if it grants nothing. Example: with path 1/5/12 and rows
        // only for 5, node 12 gets 5's flags. If nothing matches, all flags stay false.
        for ( int i = nodePaths.Length - 1; i >= 0; i-- )
        {
            DataRow[] drs = dtCatRight.Select(string.Format("CATOID = {0}", nodePaths[i]));
            if ( drs.Length > 0 )
            {
                DataRow drCat = drs[0];
                rtnRt.canView = drCat["CANVIEW"].ToString() == "1";
                rtnRt.canMod = drCat["CANMOD"].ToString() == "1";
                rtnRt.canDel = drCat["CANDEL"].ToString() == "1";
                return rtnRt;
            }
        }
        return rtnRt;
    }

    /// <summary>
    /// 绑定节点
    /// </summary>
    /// <param name="node"></param>
    private void BindTableNodes(TreeNode node, string catPath, misTableRightInfo misrt)
    {
        DataView dv = new DataView();
        dv.Table = dtTb;
        dv.Sort = "orderid";
        // Only tables whose CATALOGOID is this category's id, in orderid order.
        dv.RowFilter = string.Format("CATALOGOID = {0}", node.Value);
        for ( int i = 0; i < dv.Count; i++ )
        {
            DataRowView dr = dv[i];
            TreeNode child = createTbNode(dr.Row, catPath);
            node.ChildNodes.Add(child);

            // 加入列表中
            misCanViewTableInfo tbinfo = new misCanViewTableInfo();
            // Every table inherits its category's id, paths and modify/delete flags; tbName is the
            // upper-cased table name.
            tbinfo.catOID = Convert.ToInt64(node.Value);
            tbinfo.catNamePath = catPath;
            string[] catName = catPath.Split('\\');
            tbinfo.catName = catName[catName.Length - 1];
            tbinfo.catOIDPath = node.ValuePath;
            tbinfo.tbName = child.Value;
            tbinfo.tbCNName = dr["CNNAME"].ToString();
            tbinfo.canMod = misrt.canMod;
            tbinfo.canDel = misrt.canDel;
            tbinfo.defOrderBy = dr["DEFAULTORDERBY"].ToString();
            canViewTables.Add(tbinfo);
        }
    }

    private class misTableRightInfo
    {
        public bool canView = false;
        public bool canMod = false;
        public bool canDel = false;
    }

    /// <summary>
    /// 递归删除父节点
    /// </summary>
    /// <param name="node"></param>
    private void removeEmptyCatNode(TreeNode node)
    {
        // Only category nodes use SelectAction Expand; table nodes and viewable categories use
        // SelectExpand, so a childless node is removed only when it is a category with no view
        // right.
        if ( node.ChildNodes.Count == 0 )
        {
            if ( node.SelectAction == TreeNodeSelectAction.Expand && node.Parent != null )
            {
                node.Parent.ChildNodes.Remove(node);
            }
        }
        else
        {
            // Backwards, because recursion may remove children; nodes that are not Expand are left
            // alone.
            for ( int i = node.ChildNodes.Count - 1; i >= 0; i-- )
            {
                TreeNode childNode = node.ChildNodes[i];
                if ( childNode.SelectAction == TreeNodeSelectAction.Expand )
                {
                    removeEmptyCatNode(childNode);
                }
            }
        }
    }

    private TreeNode createCatNode(DataRow row)
    {
        TreeNode node = new TreeNode();
        // The full name path is kept until rebind shortens it; Value holds oid, which feeds the
        // parentoid and CATALOGOID filters and ValuePath.
        node.Text = row["eco_namepath"].ToString();
        node.Value = row["oid"].ToString();
        node.ImageUrl = "../../Images/seltree/folder16.gif";
        node.SelectAction = TreeNodeSelectAction.Expand;
        return node;
    }

    /// <summary>
    /// 不需要进入具体的表
    /// </summary>
    /// <returns></returns>
    private TreeNode createTbNode(DataRow row, string catPath)
    {
        TreeNode node = new TreeNode();
        node.Text = string.Format(nodeTextFmt, HttpUtility.HtmlEncode(row["TABLENAME"].ToString()), HttpUtility.HtmlEncode(row["CNNAME"].ToString()), "ndnormal");
        // Upper-cased so the value matches tbName entries and the selection check.
        node.Value = row["TABLENAME"].ToString().ToUpper();
        node.ImageUrl = "../../Images/works/xbiztb.gif";
        node.SelectAction = TreeNodeSelectAction.SelectExpand;
        node.NavigateUrl = string.Format("javascript:setSelTb('{0}', '{1}', '{2}');",
            HttpUtility.JavaScriptStringEncode(row["TABLENAME"].ToString()), HttpUtility.JavaScriptStringEncode(catPath), HttpUtility.JavaScriptStringEncode(row["CNNAME"].ToString()));
        // Selecting here is what lets Page_Load find and expand the requested table.
        if ( row["TABLENAME"].ToString().ToUpper() == selTbName.ToUpper() )
        {
            node.Selected = true;
        }
        return node;
    }
}
