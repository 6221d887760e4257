/*
 * Builds the left-hand department tree for leader selection and loads the right-hand pane. On
 * first load it adds root nodes in one of two ways. With a depOid parameter it adds that one
 * department. Without it, it adds each department of the user's leader posts whose parent is not
 * one of the user's own post departments. Nodes that have sub-departments populate on demand, so
 * TreeNodePopulate and BindChildNode load their children one level at a time. Each node opens
 * Main.aspx in MainFrame with its OID and short name, and client script loads the first root there
 * at once.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.Core.Database;
using norviNia.Web.Business.Console;
using norviNia.Web.Common.SysBizInfo;

public partial class SelectOptions_SelectForLeader_SelectLeaderManageUser_Left : BasePage
{
    /// <summary>
    /// 数据库工具
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// 当前操作用户
    /// </summary>
    protected long userOid;
    /// <summary>
    /// 当前用户当岗位所关联的编辑部门
    /// </summary>
    protected DataTable dtDeps;

    /// <summary>
    /// 当前编辑部门的OID
    /// </summary>
    protected long depOid;
    /// <summary>
    /// 加载树结构
    /// </summary>
    protected  void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // userOid is parsed on every request, postbacks included, because child nodes built during
        // populate also put it into their links.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        // Root nodes are built only on first load; after that the TreeView keeps its nodes across
        // postbacks and grows only through TreeNodePopulate.
        if (!IsPostBack)
        {
            TopNodes();         
        }
    }
    /// <summary>
    /// 绑定根节点到树
    /// </summary>
    private void TopNodes()
    {
        // Without depOid the roots come from the user's leader posts; with it, the tree starts at
        // that single department.
        if (GetParaValue("depOid") == "")
        {
            dtDeps = UserBll.Getuserpostdeps(userOid);
            if (dtDeps != null && dtDeps.Rows.Count > 0)
            {
                // This view over the user's post departments is refiltered for each leader post,
                // to test whether that department's parent is one of them.
                DataView dv = new DataView();
                dv.Table = dtDeps;
                DataTable dtLeaders = UserBll.GetUserLeaderPost(userOid);
                for (int i = 0; i < dtLeaders.Rows.Count; i++)
                {
                    long LDepOid =long.Parse(dtLeaders.Rows[i]["departmentoid"].ToString());
                    DataTable dtLevelNo = DepBll.GetAllDep("oid =" + LDepOid);
                    if (LDepOid != SysBizString.Instance.DepRoot)
                    {
                        long parendOid=long.Parse(dtLevelNo.Rows[0]["parentOid"].ToString());
                        dv.RowFilter = "oid =" + parendOid;
                    }
                    else
                    {
                        // The root department has no parent, so an always-false filter empties the
                        // view and the root qualifies whenever it is not already in the tree.
                        dv.RowFilter = "1=2";
                    }
                    TreeNode tn = FromIdToNode(CtrlTree.Nodes,LDepOid.ToString());
                    // A department is added only when its parent is not among the user's post
                    // departments and no root node with its OID was found; two leader posts in the
                    // same department therefore give one node.
                    if (dv.Count == 0 && tn == null)
                    {
                        TreeNode node = new TreeNode();

                        node.Text = dtLevelNo.Rows[0]["ShortName"].ToString();
                        node.Value = dtLevelNo.Rows[0]["OID"].ToString();
                        // A nonzero isgroup picks the work-group icon, zero the department icon.
                        if (int.Parse(dtLevelNo.Rows[0]["isgroup"].ToString()) != 0)
                        {
                            node.ImageUrl = "../../../Images/Treetop/WorkGroup.gif";
                        }
                        else
                        {
                            node.ImageUrl = "../../../Images/Treetop/Dep.gif";
                        }

                        node.Target = "MainFrame";
                        // isRoot=1 is set only on top-level nodes; child nodes built in
                        // BindChildNode leave it out.
                        node.NavigateUrl = "Main.aspx?" + "OID=" + node.Value + "&ShortName=" + node.Text + "&isRoot=1&userOid=" + userOid;
                        if (JudgeSub(long.Parse(node.Value)))
                        {
                            // Only departments with undeleted sub-departments get an expand
                            // control, and their children are fetched later by
                            // CtrlTree_TreeNodePopulate.
                            node.PopulateOnDemand = true;
                        }

                        node.SelectAction = TreeNodeSelectAction.Select;
                        CtrlTree.Nodes.Add(node);
                    }
                }
            }
        }
        else
        {
            // An explicit depOid yields exactly one root for that department, without the
            // leader-post checks of the other branch.
            depOid = long.Parse(GetParaValue("depOid"));
            DataTable dtDep = DepBll.GetDepinfoDepOid(depOid);
            TreeNode node = new TreeNode();

            node.Text = dtDep.Rows[0]["ShortName"].ToString();
            node.Value = dtDep.Rows[0]["OID"].ToString();
            if (int.Parse(dtDep.Rows[0]["isgroup"].ToString()) != 0)
            {
                node.ImageUrl = "../../../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                node.ImageUrl = "../../../Images/Treetop/Dep.gif";
            }

            node.Target = "MainFrame";
            node.NavigateUrl = "Main.aspx?" + "OID=" + node.Value + "&ShortName=" + node.Text + "&isRoot=1&userOid=" + userOid;
            if (JudgeSub(long.Parse(node.Value)))
            {
                node.PopulateOnDemand = true;
            }

            node.SelectAction = TreeNodeSelectAction.Select;
            CtrlTree.Nodes.Add(node);
        }

        if (CtrlTree.Nodes.Count > 0)
        {
            // The first root is shown in MainFrame right away; its value and text are
            // JavaScript-string-encoded because they sit inside a single-quoted script literal.
            RegisterClientScript("parent.MainFrame.location.href ='" + "Main.aspx" + "?OID=" + HttpUtility.JavaScriptStringEncode(CtrlTree.Nodes[0].Value) + "&ShortName=" + HttpUtility.JavaScriptStringEncode(CtrlTree.Nodes[0].Text) + "&isRoot=1&userOid=" + userOid + "'");
        }
    }
    /// <summary>
    /// 绑定子节点
    /// </summary>
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            // Each departments row whose parentoid equals this node's OID becomes a child, and
            // each child's own children wait for that child's populate event.
            long oid = long.Parse(node.Value);
            var tree = DepBll.GetAllDep("parentoid =" + oid);
            if (tree.Rows.Count > 0)
            {
                foreach (DataRow row in tree.Rows)
                {
                    TreeNode child = new TreeNode();
                    child.Text = row["ShortName"].ToString();
                    child.Value = row["OID"].ToString();
                    if (int.Parse(row["isgroup"].ToString()) != 0)
                    {
                        child.ImageUrl = "../../../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        child.ImageUrl = "../../../Images/Treetop/Dep.gif";
                    }
                    child.Target = "MainFrame";
                    child.NavigateUrl = "Main.aspx?" + "OID=" + child.Value + "&ShortName=" + child.Text + "&userOid=" + userOid;
                    if (JudgeSub(long.Parse(child.Value)))
                    {
                        child.PopulateOnDemand = true;
                        child.SelectAction = TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(child);
                }
            }
        }
    }
    /// <summary>
    /// 树展开
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }

    /// <summary>
    /// 检查该节点下面有没有子节点
    /// </summary>
    protected bool JudgeSub(long oid)
    {
        try
        {
            // Counts departments that are not deleted and have this OID as parent; any count above
            // zero means the node can expand.
            int i = Convert.ToInt32(_dbHelper.ExecuteScalar(("select count(*) from eng_department where parentoid = " + oid + " and isdeleted = 0")));
            return i > 0;
        }
        catch { }
        return false;
    }
}
