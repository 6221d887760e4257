/*
 * Builds the department tree for the left frame of the selection page, starting from the
 * department whose OID arrives as "depoid". On first load it also points the sibling MainFrame at
 * Main.aspx for the root node. Every node links to Main.aspx in MainFrame with its OID and
 * ShortName. Nodes with undeleted children are marked populate-on-demand, so expanding one raises
 * CtrlTree_TreeNodePopulate, which loads just that level through BindChildNode; JudgeSub decides
 * which nodes get this.
 */
using System;
using norviNia.Web.Business.Console;


public partial class SelectOptions_SelectBulletinNotice_Left : BasePage
{
    protected string data;

    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    protected void Page_Load(object sender, EventArgs e)
    {
        data = GetParaValue("depoid");
        Response.CacheControl = "no-cache";
        if (!IsPostBack)
        {
            // Int64.Parse throws if depoid is missing or not numeric.
            BindTree(Int64.Parse(data));
            // Nodes[0] requires BindTree to have added at least one node, so the starting OID must
            // match a department row.
            string mainUrl = string.Format("{0}?OID={1}&ShortName={2}", "Main.aspx", CtrlTree.Nodes[0].Value, CtrlTree.Nodes[0].Text);
            // JavaScriptStringEncode escapes quotes and backslashes so the URL stays inside the
            // single-quoted script literal.
            RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", System.Web.HttpUtility.JavaScriptStringEncode(mainUrl)));
        }
    }

    protected void CtrlTree_TreeNodePopulate(object sender, System.Web.UI.WebControls.TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }

    protected void BindTree(Int64 oid)
    {
        // The "oid =" filter selects only the starting department, which becomes the single
        // top-level node.
        System.Data.DataTable dt = DepBll.GetAllDep(string.Format("oid ={0}", oid));
        // A null table returns before Clear, so any existing nodes stay as they were.
        if (dt == null) { return; }
        CtrlTree.Nodes.Clear();
        foreach (System.Data.DataRow dr in dt.Rows)
        {
            System.Web.UI.WebControls.TreeNode node = new System.Web.UI.WebControls.TreeNode();
            node.Text = dr["ShortName"].ToString();
            node.Value = dr["OID"].ToString();
            // A nonzero isgroup marks a work group and gets its own icon; zero means an ordinary
            // department.
            if (int.Parse(dr["isgroup"].ToString()) != 0)
            {
                node.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                node.ImageUrl = "../../Images/Treetop/Dep.gif";
            }
            node.Target = "MainFrame";
            node.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}", "Main.aspx", node.Value, node.Text);
            // Only nodes that have children get PopulateOnDemand, so leaves render without an
            // expand control.
            if (JudgeSub(Int64.Parse(node.Value)))
            {
                node.PopulateOnDemand = true;
                node.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(node);
        }
    }

    private void BindChildNode(System.Web.UI.WebControls.TreeNode node)
    {
        if (node != null)
        {
            // Clearing first keeps a repeated populate request from adding the same children
            // twice.
            node.ChildNodes.Clear();
            Int64 oid = Int64.Parse(node.Value.ToString());
            System.Data.DataTable dtNode = DepBll.GetAllDep(string.Format("parentoid ={0}", oid));
            // Unlike BindTree there is no null check here, so the table must be non-null.
            if (dtNode.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dtNode.Rows)
                {
                    System.Web.UI.WebControls.TreeNode childNode = new System.Web.UI.WebControls.TreeNode();
                    childNode.Text = dr["ShortName"].ToString();
                    childNode.Value = dr["OID"].ToString();
                    if (int.Parse(dr["isgroup"].ToString()) != 0)
                    {
                        childNode.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        childNode.ImageUrl = "../../Images/Treetop/Dep.gif";
                    }
                    childNode.Target = "MainFrame";
                    childNode.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}", "Main.aspx", childNode.Value, childNode.Text);
                    if (JudgeSub(Int64.Parse(childNode.Value)))
                    {
                        childNode.PopulateOnDemand = true;
                        childNode.SelectAction = System.Web.UI.WebControls.TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(childNode);
                }
            }
        }
    }


    protected bool JudgeSub(Int64 oid)
    {
        try
        {
            // Counts only child departments with isdeleted = 0, so a parent whose children are all
            // deleted is treated as a leaf.
            Object objIsSub = _dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid));
            int i = Convert.ToInt32(objIsSub);
            if (i > 0) { return true; }
        }
        catch
        { }
        return false;
    }
}
