/*
 * Serves the category tree shown inside a frame. Page_Load checks for a logged-in user, reads the
 * selected oid from the cat query value and loads the public-file category table into _catTable.
 * Each row with no parent becomes a root node with value "0". BindChildNodes then attaches the
 * root directory's children and recurses, removing each row from _catTable once it has been
 * placed. Every node links to the client function selcat with its oid and name path. After the
 * build, the page expands the ancestors of the selected node and calls selcat for the selection
 * when the document is ready.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Utility;
using ASP;

public class pubfile_cat : BasePageV3, System.Web.SessionState.IRequiresSessionState
{

    #region === 成员变量 ===

    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// {0} is the oid, used in the span id nd{oid}; {1} is the name passed through
    /// WebReplaceForInnerText; {2} is the CSS class, which is ndnormal for every node built here.
    /// </summary>
    string nodeTextFmt = "<span id=\"nd{0}\" class=\"{2}\">{1}</span>";

    // 选中的分类名称，可能是样式化的名称路径
    string selNamePath = "";

    // 目录数据源
    private DataTable _catTable;

    // 当前选中分类oid
    private long selOID;

    /// <summary>
    /// Assigned by pubfile_cat_aspx when the control tree is built, before Page_Load runs.
    /// </summary>
    protected TreeView theTree;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion


    #region === 页面周期 ===
    protected void Page_Load(object sender, EventArgs e)
    {

        // Expiring at once and sending NoCache make the browser fetch the tree again on each
        // visit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A user oid of zero or less means no one is logged in; the error is shown and nothing
        // else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // A missing or non-numeric cat leaves selOID at 0, which stands for "(all files)".
        long.TryParse(Request.QueryString["cat"], out selOID);
        
        // 填充树
        try
        {
            // The table is built from, and changed by, this one tree: BindChildNodes removes rows
            // as it places them.
            _catTable = PublicAssistant.ecoGetTreeDataTable("FRM_PUBLICFILECAT", NewAssistant.PublicFileRootOID);
            DataView dv = _catTable.DefaultView;
            dv.Sort = "orderid, name";
            // Rows with a null parentoid become root nodes, ordered by orderid and then name.
            dv.RowFilter = "parentoid is null";
            foreach (DataRowView drv in dv)
            {
                TreeNode rootNode = new TreeNode();
                // The value "0", not the row's oid, is what sends BindChildNodes into the branch
                // that filters on PublicFileRootOID.
                rootNode.Value = "0";
                rootNode.Text = string.Format(nodeTextFmt, "0", BaseHelper.WebReplaceForInnerText(drv["name"].ToString()), "ndnormal");
                rootNode.SelectAction = TreeNodeSelectAction.Select;
                rootNode.ImageUrl = "../Images/seltree/folder16.gif";
                // The root link passes oid 0 and the label "(all files)" to selcat.
                rootNode.NavigateUrl = string.Format("javascript:selcat('{0}', '{1}');", rootNode.Value, "(全部文件)");
                theTree.Nodes.Add(rootNode);
                BindChildNodes(rootNode);
            }
            // SelectedNode is set only when BindChildNodes matched selOID. Walking up the Parent
            // chain expands every ancestor, so a deep selection is visible even with ExpandDepth
            // 1.
            if (theTree.SelectedNode != null)
            {
                for (TreeNode ptn = theTree.SelectedNode.Parent; ptn != null; ptn = ptn.Parent)
                {
                    ptn.Expand();
                }
            }
            // No node has oid 0, so the all-files label is set here. For an oid that is not found,
            // selNamePath stays empty.
            if (selOID == 0)
            {
                selNamePath = "(全部文件)";
            }
            // Runs at document ready, doing what clicking the selected node does: selcat is called
            // with selOID and the quote-adjusted name path.
            BaseHelper.WebRunJSWhenDocReady(string.Format("javascript:selcat('{0}', '{1}');",
                selOID, BaseHelper.WebReplaceQuotsForHrefText(selNamePath)));
        }
        catch (System.Threading.ThreadAbortException) { ; }
        catch (Exception exc)
        {
            // Other errors replace the response with the error and skip the frame script
            // registration below.
            BaseHelper.WebClearResponseAndShowError(exc);
            return;
        }

        // 要作为iframe显示，检查js是否存在以校正尺寸
        BaseHelper.WebRegJSMustInFrame();

    }

    #endregion

    #region === 方法 ===

    // 递归填充树
    void BindChildNodes(TreeNode node)
    {

        // Each call makes its own view over _catTable. The RowFilter stays live, so once a placed
        // row is removed, dv[0] becomes the next child in orderid, name order. For children A
        // (order 1) and B (order 2), A is placed, removed and recursed into, then B; after that
        // dv.Count is 0 and the loop ends.
        DataView dv = new DataView();
        dv.Table = _catTable;
        dv.Sort = "orderid, name";
        // A node value of "0" marks a root node, whose children are rows whose parentoid equals
        // PublicFileRootOID.
        if (node.Value == "0")
        {
            dv.RowFilter = string.Format("parentoid = {0}", NewAssistant.PublicFileRootOID);
            while (dv.Count > 0)
            {
                DataRowView drv = dv[0];
                string namePath = drv["eco_namepath"].ToString();
                // Drops the first backslash-separated segment, so "Root\Docs\Specs" becomes
                // "Docs\Specs". A path with no backslash, or one that starts with a backslash, is
                // kept whole.
                if (namePath.IndexOf("\\") > 0)
                {
                    namePath = namePath.Substring(namePath.IndexOf("\\") + 1);
                }
                TreeNode treeNode = new TreeNode();
                treeNode.Value = drv["oid"].ToString();
                treeNode.Text = string.Format(nodeTextFmt, drv["oid"],
                    BaseHelper.WebReplaceForInnerText(drv["name"].ToString()), "ndnormal");
                treeNode.SelectAction = TreeNodeSelectAction.Select;
                treeNode.ImageUrl = "../Images/seltree/folder16.gif";
                // Any "&amp;" in the text returned by WebReplaceQuotsForHrefText is turned back
                // into "&" before it goes into the link.
                treeNode.NavigateUrl = string.Format("javascript:selcat('{0}', '{1}');",
                    drv["oid"], BaseHelper.WebReplaceQuotsForHrefText(namePath).Replace("&amp;", "&"));
                // A match records the path for the document-ready call and marks the node
                // selected, which the ancestor expansion in Page_Load depends on.
                if (selOID == Convert.ToInt64(drv["oid"]))
                {
                    selNamePath = namePath;
                    treeNode.Selected = true;
                }
                node.ChildNodes.Add(treeNode);
                // Removing the row is what shrinks dv and ends the loop. Without it, dv[0] would
                // stay the same row and the loop would never finish.
                _catTable.Rows.Remove(drv.Row);

                BindChildNodes(treeNode);
            }
        }
        else
        {
            // Non-root nodes find their children by their own oid, which is stored as the node
            // value.
            dv.RowFilter = string.Format("parentoid = {0}", node.Value);
            while (dv.Count > 0)
            {
                DataRowView drv = dv[0];
                string namePath = drv["eco_namepath"].ToString();
                if (namePath.IndexOf("\\") > 0)
                {
                    namePath = namePath.Substring(namePath.IndexOf("\\") + 1);
                }
                TreeNode treeNode = new TreeNode();
                treeNode.Value = drv["oid"].ToString();
                treeNode.Text = string.Format(nodeTextFmt, drv["oid"],
                    BaseHelper.WebReplaceForInnerText(drv["name"].ToString()), "ndnormal");
                treeNode.SelectAction = TreeNodeSelectAction.Select;
                treeNode.ImageUrl = "../Images/seltree/folder16.gif";
                treeNode.NavigateUrl = string.Format("javascript:selcat('{0}', '{1}');",
                    drv["oid"], BaseHelper.WebReplaceQuotsForHrefText(namePath).Replace("&amp;", "&"));
                if (selOID == Convert.ToInt64(drv["oid"]))
                {
                    selNamePath = namePath;
                    treeNode.Selected = true;
                }
                node.ChildNodes.Add(treeNode);
                // As in the root branch, removal must come before the recursive call, so the next
                // pass of this loop sees the next sibling.
                _catTable.Rows.Remove(drv.Row);

                BindChildNodes(treeNode);
            }
        }

    }


    #endregion

}
