/*
 * Fills the archive menu's department tree one level at a time from department rows, and links
 * each node to Main.aspx in the MainFrame frame.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
//--------------------扩展-------------------

public partial class Archives_Menu : System.Web.UI.Page
{
    // The tree starts at the root department for holders of the root archive right, else at the
    // user's own department; a node's sub-departments are read when it is expanded.
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Runs only on the first request from a logged-in user. The session values must hold
        // numeric text or long.Parse throws; the department value is read only when the right
        // check fails.
        if (!IsPostBack && Session["UserOid"] != null)
        {
            long userOid = long.Parse(Session["UserOid"].ToString());
            long depOid = norviNia.Web.Business.Console.CommonInfoBll.CheckRightByUserOId(userOid, "根机构归档查看权")
                ? norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot : long.Parse(Session["Userdepartmentoid"].ToString());
            AddDepNodes(CtrlTree.Nodes, string.Format("oid = {0} and isgroup = 0", depOid));
        }
    }

    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        // e.Node.Value is the OID stored by AddDepNodes, so expanding node 12 reads rows with
        // parentoid = 12.
        AddDepNodes(e.Node.ChildNodes, string.Format("parentoid = {0} and isgroup = 0", long.Parse(e.Node.Value)));
    }

    private void AddDepNodes(TreeNodeCollection nodes, string where)
    {
        System.Data.DataTable dt = norviNia.Web.Business.Console.DepBll.GetAllDep(where);
        foreach (System.Data.DataRow row in dt.Rows)
        {
            TreeNode node = new TreeNode(row["ShortName"].ToString(), row["OID"].ToString());
            node.NavigateUrl = string.Format("Main.aspx?OID={0}&ShortName={1}", node.Value, HttpUtility.UrlEncode(row["ShortName"].ToString()));
            node.Target = "MainFrame";
            // Set on every node, leaves included, so any node can be expanded; a node with no
            // sub-departments just gets no children.
            node.PopulateOnDemand = true;
            nodes.Add(node);
        }
    }
}
