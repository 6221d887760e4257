/*
 * Builds, on a logged-in user's first request, a tree of business catalogs with the report
 * templates that user may see under each one. Page_Load loads the catalog table, the catalogs the
 * user's department has rights to, and two template tables. loadtree then builds the catalog nodes
 * recursively, rebind attaches templates to each catalog, and catalogs left empty are pruned. A
 * catalog covered by a department right, directly or through an ancestor, lists all its templates;
 * any other catalog lists only templates granted to the user. Each shown template OID goes into a
 * list kept in session, and clicks call the client functions setSelCat or setSelLeaf.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.Core.Utilities;
using norviNia.Core;
using norviNia.Utility;
using System.Threading;
using System.Web.UI.WebControls.Expressions;
using norviNia.Core.Database;

public class custbizdata_frm : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    #region 声明

    protected TreeView theTree;
    protected HtmlForm form1;
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// OIDs of every template placed in the tree, filled by BindLeafNodes and
    /// BindUserRightLeafNodes.
    /// </summary>
    List<long> canViewBizRptTemps = new List<long>();
    /// <summary>
    /// Maps a catalog OID to the OIDs of its direct child catalogs only, filled by BindChildNodes;
    /// grandchildren are not added to the list.
    /// </summary>
    Dictionary<long, List<long>> catChildOIDs = new Dictionary<long, List<long>>();
    #endregion
    #region 属性

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    #endregion

    #region 方法
    DataTable dtCat;
    DataTable dtCatRight;
    DataTable dtLeaves;
    DataTable dtUserRightTb;
    /// <summary>
    /// {0} is the span id suffix ("cat"+OID for catalogs, the template OID for leaves), {1} is the
    /// HTML-encoded text, and {2} is the CSS class.
    /// </summary>
    private string nodeTextFmt = "<span id=\"nd{0}\" class=\"{2}\">{1}</span>";
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);   
        Response.Cache.SetCacheability(HttpCacheability.NoCache); 
        // A non-positive OID means no logged-in user, so the error replaces the response and
        // nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。"); 
            return;
        }
        if (!IsPostBack)
        {
            // The list is stored before loadtree fills it, so the session holds the same instance
            // that collects the template OIDs.
            Session["canViewBizRptTemps"] = canViewBizRptTemps;
            try
            {
                dtCat = PublicAssistant.ecoGetTreeDataTable("ENG_BUSINESSCATALOG", 0);
                // Clone copies only the schema, so dtCatRight starts empty and gets just the OID
                // of each permitted catalog.
                dtCatRight = dtCat.Clone();
                foreach (DataRow row in dtCat.Rows)
                {
                    string right = row["BIZRPTDEPTOIDS"].ToString();
                    if (right == "")
                        continue;
                    // Both sides are wrapped in commas so a whole ID must match: for right
                    // "3,15,27" and department 15, ",3,15,27," contains ",15,", but department 1
                    // does not match, because ",1," is not found.
                    if (("," + right + ",").IndexOf("," + NewAssistant.CurrentUserDeptOIDL2.ToString() + ",") >= 0)
                    {
                        DataRow newrow = dtCatRight.NewRow();
                        newrow["oid"] = row["oid"];
                        dtCatRight.Rows.Add(newrow);
                    }
                }
                
                {
                    // Oracle and SQL Server use different functions to fall back from the
                    // ENG_BIZTABLE catalog to the ENG_XBIZTABLE one.
                    string ifnull = _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? "NVL" : "ISNULL";
                    string sql =
                    string.Format(@"
                    select a.*, {0}(b.CATALOGOID, c.CATALOGOID) as CATALOGOID, {0}(b.CNNAME, c.CNNAME) as TBCNNAME 
                    from CON_BIZRPTTEMP a 
                    left join ENG_BIZTABLE b on a.TABLENAME=b.TABLENAME
                    left join ENG_XBIZTABLE c on a.TABLENAME=c.TABLENAME
                    where {0}(b.CATALOGOID, c.CATALOGOID) is not null
                    ", ifnull);
                    // All templates whose table resolves to a catalog, used for catalogs the
                    // department has rights to.
                    dtLeaves = _dbHelper.ExecuteDataTable(sql);

                    string sqlRight =
                    string.Format(@"
                    select distinct a.*, {0}(b.CATALOGOID, c.CATALOGOID) as CATALOGOID, {0}(b.CNNAME, c.CNNAME) as TBCNNAME 
                    from ENG_USERXBIZ t 
                    inner join CON_BIZRPTTEMP a on t.XBIZNAME=a.TABLENAME 
                    left join ENG_BIZTABLE b on a.TABLENAME=b.TABLENAME
                    left join ENG_XBIZTABLE c on a.TABLENAME=c.TABLENAME
                    where t.USEROID={1} and {0}(b.CATALOGOID, c.CATALOGOID) is not null
                    ", ifnull, NewAssistant.CurrentUserOID);
                    // Only templates linked to the current user through ENG_USERXBIZ, used for
                    // every other catalog.
                    dtUserRightTb = _dbHelper.ExecuteDataTable(sqlRight);

                    loadtree();
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                BaseHelper.WebClearResponseAndShowError(ex);
                return;
            }
        }
        //使窗体上只能有js的操作控制层的dragdrop，不能整个窗体改变统一改变大小
        BaseHelper.WebRegJSMustInFrame();
    }

    private void loadtree()
    {
        System.Data.DataView dvCat = new System.Data.DataView();
        dvCat.Table = dtCat;
        dvCat.Sort = "orderid";
        // Only root catalogs are taken here; BindChildNodes attaches everything below them.
        dvCat.RowFilter = "parentoid is null";
        foreach (DataRowView dvCatr in dvCat)
        {
            TreeNode node = createCatNode(dvCatr.Row);
            theTree.Nodes.Add(node);
            //下层节点
            BindChildNodes(node);
        }
        //线露绑定
        foreach (TreeNode node in theTree.Nodes)
        {
            // Runs only after the whole catalog tree exists, because hasRight reads each node's
            // ValuePath through its ancestors.
            rebind(node);
        }
        //移除下级为空的节点
        removeEmptyClasses();
        {
            if (theTree.SelectedNode != null)
            {
                TreeNode p = theTree.SelectedNode.Parent;
                while (p != null)
                {
                    p.Expand();
                    p = p.Parent;
                }
                theTree.SelectedNode.Expand();
            }
        }

    }
    private void BindChildNodes(TreeNode node)
    {
        System.Data.DataView dv = new System.Data.DataView();
        dv.Table = dtCat;
        dv.Sort = "orderid";
        // Rows are sorted by orderid, so children are added in that order.
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        while (dv.Count > 0)
        {
            DataRowView dr = dv[0];
            //创建节点对象
            TreeNode tNode = createCatNode(dr.Row);
            //添加节点到根节点
            node.ChildNodes.Add(tNode);
            // Removing the row shrinks the filtered view, which is what ends the while loop, and a
            // catalog row can never be attached twice.
            dtCat.Rows.Remove(dr.Row);

            //下层节点
            BindChildNodes(tNode);

            //分类的全部子节点
            if (!catChildOIDs.ContainsKey(Convert.ToInt64(node.Value)))
            {
                catChildOIDs[Convert.ToInt64(node.Value)] = new List<long>();
            }
            catChildOIDs[Convert.ToInt64(node.Value)].Add(Convert.ToInt64(tNode.Value));
        }   
    }

    private void rebind(TreeNode node)
    {
        foreach (TreeNode child in node.ChildNodes)
        {
            rebind(child);
        }
        // Before rebind, the node text holds the full backslash path from eco_namepath; it is kept
        // here for the leaf links and setSelCat.
        string catPath = node.Text;
        {
            string[] text = catPath.Split('\\');
            // A path like "A\B\C" leaves only "C" as the visible text.
            node.Text = text[text.Length - 1];
            long catoid = Convert.ToInt64(node.Value);
            node.Text = string.Format(nodeTextFmt, "cat" + catoid, HttpUtility.HtmlEncode(node.Text), "ndnormal");
            int res = 0;
            // Children were rebound first in post-order, so templates added here are appended
            // after the child catalogs.
            if (hasRight(node))
            {
                res = BindLeafNodes(node, catPath);
            }
            else
            {
                res = BindUserRightLeafNodes(node, catPath);
            }
            // A catalog with no templates of its own keeps the Expand-only action and gets no
            // link.
            if (res > 0)
            {
                string catoids = node.Value;
                if (catChildOIDs.ContainsKey(Convert.ToInt64(node.Value)))
                {
                    foreach (Int64 childoid in catChildOIDs[Convert.ToInt64(node.Value)])
                    {
                        // For catalog 12 with direct children 40 and 41, catoids becomes
                        // "12,40,41".
                        catoids += "," + childoid;
                    }
                }
                node.SelectAction = TreeNodeSelectAction.SelectExpand;
                node.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}', '{2}');", catoid, catoids, HttpUtility.JavaScriptStringEncode(catPath));
            }
        }
    }

    /// <summary>
    /// 判断是否有权限
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    private bool hasRight(TreeNode node)
    {
        if (dtCatRight.Rows.Count == 0)
            return false;
        {
            string vp = node.ValuePath;
            string[] oidstrs = vp.Split('/');
            // Walks from the node up to its root, so a right on any ancestor applies: for
            // ValuePath "5/12/40", 40 is checked first, then 12, then 5.
            for (int i = oidstrs.Length - 1; i >= 0; i--)
            {
                DataRow[] rows = dtCatRight.Select(string.Format("OID = {0}", oidstrs[i]));
                if (rows.Length > 0)
                    return true;
            }
            return false;
        }
    }

    private int BindLeafNodes(TreeNode node, string catPath)
    {
        System.Data.DataView dv = new System.Data.DataView();
        dv.Table = dtLeaves;
        dv.Sort = "TBCNNAME, orderid";
        // Templates are matched to this catalog only, sorted by table name and then by orderid.
        dv.RowFilter = string.Format("CATALOGOID = {0}", node.Value);
        for (int i = 0; i < dv.Count; ++i)
        {
            DataRowView dr = dv[i];
            //创建节点对象
            TreeNode tNode = createLeafNode(dr.Row, catPath);
            //添加节点到根节点
            node.ChildNodes.Add(tNode);
            canViewBizRptTemps.Add(Convert.ToInt64(tNode.Value));
        }
        // The count tells rebind whether the catalog gets a selection link.
        return dv.Count;
    }

    private int BindUserRightLeafNodes(TreeNode node, string catPath)
    {
        System.Data.DataView dv = new System.Data.DataView();
        dv.Table = dtUserRightTb;
        dv.Sort = "TBCNNAME, orderid";
        dv.RowFilter = string.Format("CATALOGOID = {0}", node.Value);
        for (int i = 0; i < dv.Count; i++)
        {
            DataRowView dr = dv[i];
            //创建节点对象
            TreeNode tNode = createLeafNode(dr.Row, catPath);
            //添加节点到根节点
            node.ChildNodes.Add(tNode);
            canViewBizRptTemps.Add(Convert.ToInt64(tNode.Value));
        }
        return dv.Count;
    }

    private TreeNode createCatNode(DataRow row)
    {
        TreeNode node = new TreeNode();
        node.Text = row["eco_namepath"].ToString();
        node.Value = row["oid"].ToString();
        // removeEmptyClasses tells catalog nodes from template nodes by this image name.
        node.ImageUrl = "../Images/seltree/folder16.gif";
        node.SelectAction = TreeNodeSelectAction.Expand;
        return node;
    }

    private TreeNode createLeafNode(DataRow row, string catPath)
    {
        TreeNode node = new TreeNode();
        // The span id is "nd"+OID, while catalogs use "ndcat"+OID, so the two kinds of node ids
        // stay distinct.
        node.Text = string.Format(nodeTextFmt, row["OID"], HttpUtility.HtmlEncode(row["NAME"].ToString()), "ndnormal");
        node.Value = row["OID"].ToString();
        node.ImageUrl = "../Images/works/card2.gif";
        node.SelectAction = TreeNodeSelectAction.SelectExpand;
        // The name is HTML-encoded in the text but JavaScript-encoded inside the link.
        node.NavigateUrl = string.Format("javascript:setSelLeaf('{0}', '{1}', '{2}');", row["OID"], HttpUtility.JavaScriptStringEncode(catPath), HttpUtility.JavaScriptStringEncode(row["NAME"].ToString()));
        return node;
    }

    /// <summary>
    /// Scratch list shared by removeEmptyClasses and getEmptyClassNodes; it is cleared before each
    /// pass.
    /// </summary>
    List<TreeNode> _tmpList = new List<TreeNode>();
    /// <summary>
    /// 移除下级为空的节点
    /// </summary>
    private void removeEmptyClasses()
    {
        // Removing an empty catalog can leave its parent empty, so passes repeat until one finds
        // nothing to remove.
        do
        {
            _tmpList.Clear();
            getEmptyClassNodes(theTree.Nodes);
            // Nodes are collected first and removed afterwards, because a collection can't be
            // changed while a foreach walks it.
            foreach (TreeNode node in _tmpList)//不能边遍历边删除
            {
                if (node.Parent == null)
                {
                    theTree.Nodes.Remove(node);
                }
                else
                {
                    node.Parent.ChildNodes.Remove(node);
                }
            }

        } while (_tmpList.Count > 0);
    }
    private void getEmptyClassNodes(TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.ChildNodes.Count == 0)
            {
                // Only childless catalogs are collected; template nodes never are, even though
                // they have no children.
                if (node.ImageUrl.EndsWith("folder16.gif"))
                {
                    _tmpList.Add(node);
                }
            }
            else
            {
                // A node that has children is not collected itself on this pass, only searched.
                getEmptyClassNodes(node.ChildNodes);
            }
        }
    }
    #endregion
}
