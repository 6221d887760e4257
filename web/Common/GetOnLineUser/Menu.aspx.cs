/*
 * Fills the department tree on the left. The first load adds one root node and tells the main
 * frame to open that department's user list; deeper levels are added only when a node is expanded,
 * through CtrlTree_TreeNodePopulate and BindChildNode. Each node shows the department short name
 * with online and total counts, an icon chosen by isgroup, and a link into Index.aspx in the
 * MainFrame frame. JudgeSub decides whether a node gets an expander.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;

public class Common_GetOnLineUser_Menu : BaseLeft
{
    protected HtmlHead Head1;
    protected TreeView CtrlTree;
    protected HtmlForm form2;
    protected long userOid;
    protected string topDepName;
    norviNia.EConsole.Business.OnlineuserBll onlineUserBll = new norviNia.EConsole.Business.OnlineuserBll();
    DepartmentBll DepBll = new DepartmentBll();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stops the browser caching the menu, so the counts are fetched afresh on each visit.
        Response.CacheControl = "no-cache";
        userOid = Int64.Parse(base.GetParaValue("userOid"));
        if (!IsPostBack)
        {
            TopNodes();
        }
    }
    private void TopNodes()
    {
        DataTable root;
        // The ShowAllOnineUsers setting picks a fixed department as root; otherwise the root is
        // the department given by the PostDep parameter.
        if (NewAssistant.ParseConfigBoolean("ShowAllOnineUsers", false))
        {
            root = DepBll.GetList("oid = 5000").Tables[0];
        }
        else
        {
            root = DepBll.GetList(string.Format("oid ={0}", Int64.Parse(base.GetParaValue("PostDep")))).Tables[0];
        }
        if (root != null && root.Rows.Count > 0)
        {
            TreeNode node = new TreeNode();
            node.Value = root.Rows[0]["OID"].ToString();
            int count = 0, onlineCount = 0;
            // count and onlineCount are filled by reference; the label shows onlineCount first.
            onlineUserBll.LoadOnlineUserCountByDep(Int64.Parse(root.Rows[0]["OID"].ToString()), ref count, ref onlineCount);
            // The online count (onlineCount) is shown in red over the total (count) in grey, for example
            // Sales(3/20).
            node.Text = root.Rows[0]["ShortName"].ToString() + string.Format("(<font color=#FF0000>{0}</font>/<font color=#808080>{1}</font>)", onlineCount, count);
            topDepName = root.Rows[0]["ShortName"].ToString();

            // Any nonzero isgroup gets the workgroup icon, zero gets the department icon.
            if (int.Parse(root.Rows[0]["isgroup"].ToString()) != 0)
            {
                node.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                node.ImageUrl = "../../Images/Treetop/Dep.gif";
            }

            node.Target = "MainFrame";
            // Only the root's link adds isRoot=1; child links carry just OID and ShortName.
            node.NavigateUrl = string.Format("Index.aspx?OID={0}&ShortName={1}&isRoot=1", node.Value, root.Rows[0]["ShortName"].ToString());
            // Only nodes with sub-departments get PopulateOnDemand, so leaf nodes show no expander
            // and never raise TreeNodePopulate.
            if (JudgeSub(Int64.Parse(node.Value)))
            {
                node.PopulateOnDemand = true;
            }
            node.SelectAction = TreeNodeSelectAction.Select;
            this.CtrlTree.Nodes.Add(node);
        }
        // Opens the root department's list in the main frame as soon as the menu loads; this link
        // carries no isRoot flag.
        base.RegisterClientScript(string.Format("parent.MainFrame.location.href ='Index.aspx?OID={0}&ShortName={1}'", this.CtrlTree.Nodes[0].Value, topDepName));
    }

    /// <summary>
    /// Adds one child per row whose parentoid matches the node's value, with the same text, icon
    /// and link pattern as the root; a null node adds nothing.
    /// </summary>
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            long parentOid = Int64.Parse(node.Value);
            DataTable childDeps = DepBll.GetList(string.Format("parentoid ={0}", parentOid)).Tables[0];
            if (childDeps.Rows.Count > 0)
            {
                foreach (DataRow row in childDeps.Rows)
                {
                    TreeNode child=new TreeNode ();
                    child.Value = row["OID"].ToString() ;
                    int count = 0, onlineCount = 0;
                    onlineUserBll.LoadOnlineUserCountByDep(Int64.Parse(row["OID"].ToString()), ref count, ref onlineCount);
                    child.Text = row["ShortName"].ToString() + string.Format("(<font color=#FF0000>{0}</font>/<font color=#808080>{1}</font>)", onlineCount, count);

                    if (int.Parse(row["isgroup"].ToString()) != 0)
                    {
                        child.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        child.ImageUrl = "../../Images/Treetop/Dep.gif";
                    }
                    child.Target = "MainFrame";
                    child.NavigateUrl = string.Format("Index.aspx?OID={0}&ShortName={1}", child.Value, row["ShortName"].ToString());
                  
                    // Children with sub-departments are marked to populate on demand in turn, so
                    // the tree grows one level per expansion.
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

    /// <summary>
    /// Counts children whose isgroup and isdeleted are both 0, so a department whose only children
    /// are workgroups gets no expander.
    /// </summary>
    protected bool JudgeSub(Int64 oid)
    {
        object i = new norviNia.Core.Database.DatabaseHelper().ExecuteScalar("select count(*) from eng_department where parentoid = " + oid + " and isgroup = 0 and isdeleted = 0");
        return Convert.ToInt32(i) > 0;
    }
}
