/*
 * Builds a department picker tree for the user given by the userOid parameter and returns the
 * chosen department to the opening window. On each load, TopNodes adds root nodes for the user's
 * leader-post departments. Children are loaded only when a node is expanded, through
 * CtrlTree_TreeNodePopulate and BindChildNode. JudgeSub decides whether a node gets an expand
 * marker.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using System.Data;
using norviNia.Core;
using norviNia.Core.Database;
public partial class SelectOptions_SelectForLeader_SelectLeaderDep : BasePage
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    protected void Page_Load(object sender, EventArgs e)
    {
        
        Response.CacheControl = "no-cache";
        // Int64.Parse throws if the parameter is not a whole number, so the page fails instead of
        // building a tree for no user.
        userOid = Int64.Parse(GetParaValueAndJudge("userOid"));

        TopNodes();
    }

    protected long userOid;
    protected DataTable dtDeps;
    /// <summary>
    /// A leader-post department becomes a root only if its parent is not among the user's post
    /// departments, because otherwise it already appears beneath that parent.
    /// </summary>
    private void TopNodes()
    {
        dtDeps = norviNia.Web.Business.Console.UserBll.Getuserpostdeps(userOid);
        if (dtDeps != null&&dtDeps.Rows.Count>0)
        {
            DataView dv = new DataView();
            dv.Table = dtDeps;
            DataTable dtposts = norviNia.Web.Business.Console.UserBll.GetUserLeaderPost(userOid);
            for (int i = 0; i < dtposts.Rows.Count; i++)
            {
                long postoid = long.Parse(dtposts.Rows[i]["departmentoid"].ToString());
                DataTable dep = norviNia.Web.Business.Console.DepBll.GetAllDep(string.Format("oid ={0}",postoid));
                // Department 1 has no parent to test, so the always-false filter empties the view
                // and lets it become a root.
                if (postoid != 1)
                {
                   long depoid = long.Parse(dep.Rows[0]["parentOid"].ToString());

                    // Example: a post in department 7 whose parent is 3. If the user also holds a
                    // post in 3, dv.Count is 1 and 7 is not added as a root.
                    dv.RowFilter = string.Format("oid ={0}", depoid);

                }
                else {
                    dv.RowFilter = "1=2";
                }

                TreeNode curnode = FromIdToNode(CtrlTree.Nodes, postoid.ToString());
                // The node lookup keeps a department that appears in several leader posts from
                // being added twice.
                if (dv.Count == 0 && curnode==null)
                {
                    TreeNode node = new TreeNode();
                    node.Text = dep.Rows[0]["ShortName"].ToString();
                    node.Value = dep.Rows[0]["OID"].ToString();
                    if (int.Parse(dep.Rows[0]["isgroup"].ToString()) != 0)
                    {
                        node.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        node.ImageUrl = "../../Images/Treetop/Dep.gif";
                    }
                    // Clicking a node hands "name$oid$1" back to the opener. The trailing 1 marks
                    // a root, and child nodes use 0.
                    node.NavigateUrl = string.Format("javascript:window.returnValue='{0}${1}$1';window.close(); ", ScriptLiteral(node.Text), ScriptLiteral(node.Value));
                    if (JudgeSub(Int64.Parse(node.Value)))
                    {
                        // Leaves the children unloaded until the node is expanded, when the
                        // TreeNodePopulate event fills them.
                        node.PopulateOnDemand = true;
                        node.SelectAction = TreeNodeSelectAction.Select;
                        
                    }
                    CtrlTree.Nodes.Add(node);
                }


            }
        }
    }
    /// <summary>
    /// Adds one child node for every department whose parentoid is this node's value, with the same
    /// icon and expand rules as the roots.
    /// </summary>
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            long parentoid = Int64.Parse(node.Value);
            DataTable dt = norviNia.Web.Business.Console.DepBll.GetAllDep(string.Format("parentoid ={0}", parentoid));
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow drow in dt.Rows)
                {
                    TreeNode child = new TreeNode();
                    child.Text = drow["ShortName"].ToString();
                    child.Value = drow["OID"].ToString();
                    if (int.Parse(drow["isgroup"].ToString()) != 0)
                    {
                        child.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        child.ImageUrl = "../../Images/Treetop/Dep.gif";
                    }
                    child.NavigateUrl = string.Format("javascript:window.returnValue='{0}${1}$0';window.close(); ", ScriptLiteral(child.Text), ScriptLiteral(child.Value));
                    if (JudgeSub(Int64.Parse(child.Value)))
                    {

                        child.PopulateOnDemand = true;
                        child.SelectAction = TreeNodeSelectAction.Select;

                    }
                    node.ChildNodes.Add(child);
                }
            }
        }
    }

    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }
    private static string ScriptLiteral(string text)
    {
        return HttpUtility.JavaScriptStringEncode(text ?? string.Empty).Replace("%", "\\u0025");
    }
    /// <summary>
    /// Counts child departments that are not deleted. Any database error is swallowed and reported
    /// as no children, so the node simply shows no expander.
    /// </summary>
    protected bool JudgeSub(long oid)
    {
        try
        {
            int res = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            return res > 0;
        }
        catch
        { }
        return false;
    }
}
