/*
 * Builds a department tree for browsing online users. On the first request, TopNodes adds one root
 * node: department 5000 when the ShowAllOnineUsers config flag is on, otherwise the department
 * passed as Userdepartmentoid. Each label shows the department name with nTotal in red and total
 * in gray, both from LoadOnlineUserCountByDep, and links to MainPage.aspx in the MainFrame frame.
 * Children are not loaded up front: nodes that JudgeSub finds to have sub-departments are marked
 * PopulateOnDemand, and CtrlTree_TreeNodePopulate fills them one level at a time through
 * BindChildNode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.OnlineUser;
using norviNia.Web.Business.Console;

public partial class OnlineUser_DepMenu : BasePage
{
    protected long userOid;
    protected string TopDepName;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response no-cache, so the counts in the tree are fetched anew on each request.
        Response.CacheControl = "no-cache";
        // long.Parse throws if the userOid parameter is not numeric.
        userOid = long.Parse(GetParaValueAndJudge("userOid"));
        // The root is built only on the first request; on postbacks the TreeView keeps its nodes
        // and expands them through TreeNodePopulate.
        if (!IsPostBack)
            TopNodes();
    }

    /// <summary>
    /// Shared by TopNodes and BindChildNode for the per-department counts.
    /// </summary>
    private OnlineUserInfoBll onlineUserBll = new OnlineUserInfoBll();
    /// <summary>
    /// Used only by JudgeSub for its child-count query.
    /// </summary>
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
    /// <summary>
    /// 加载部门树顶
    /// </summary>
    private void TopNodes()
    {
        DataTable dt;

        // With the flag on, the root is fixed at department oid 5000; otherwise it comes from the
        // Userdepartmentoid parameter. The second argument is the default value.
        if (NewAssistant.ParseConfigBoolean("ShowAllOnineUsers", false))
        {
            dt = DepBll.GetAllDep("oid = 5000 and isgroup = 0");
        }
        else
        { 
            dt = DepBll.GetAllDep(string.Format("oid ={0} and isgroup = 0", long.Parse(GetParaValue("Userdepartmentoid"))));
        }

        // Only the first row becomes the root; with no rows, no node is added.
        if (dt != null && dt.Rows.Count > 0)
        {
            TreeNode node = new TreeNode();

            node.Value = dt.Rows[0]["OID"].ToString();

            int total = 0;
            int nTotal = 0;

            // total and nTotal are filled by reference, and the label shows nTotal first, e.g.
            // total 20 and nTotal 3 give "Name(3/20)".
            onlineUserBll.LoadOnlineUserCountByDep(long.Parse(dt.Rows[0]["OID"].ToString()), ref total, ref nTotal);
            node.Text = dt.Rows[0]["ShortName"].ToString() + string.Format("(<font color=#FF0000>{0}</font>/<font color=#808080>{1}</font>)", nTotal, total);
            TopDepName = dt.Rows[0]["ShortName"].ToString();
            if (int.Parse(dt.Rows[0]["isgroup"].ToString()) != 0)
                node.ImageUrl = "../Images/Treetop/WorkGroup.gif";
            else
                node.ImageUrl = "../Images/Treetop/Dep.gif";
            node.Target = "MainFrame";
            // Only the root link carries isRoot=1; child links omit it.
            node.NavigateUrl = string.Format("MainPage.aspx?DepOID={0}&DepName={1}&isRoot=1", node.Value, dt.Rows[0]["ShortName"].ToString());

            // Only nodes with sub-departments get an expand handle; all others are complete as
            // built.
            if (JudgeSub(long.Parse(node.Value)))
            {
                node.PopulateOnDemand = true;
            }

            node.SelectAction = TreeNodeSelectAction.Select;

            CtrlTree.Nodes.Add(node);
        }

        // Points MainFrame at the root department without isRoot. If no root row was found,
        // Nodes[0] does not exist and this line throws.
        RegisterClientScript(string.Format("parent.MainFrame.location.href ='MainPage.aspx?DepOID={0}&DepName={1}'",
            CtrlTree.Nodes[0].Value, TopDepName));
    }
    

    /// <summary>
    /// 动态绑定子节点
    /// </summary>
    /// <param name="node"></param>
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            long sOID = long.Parse(node.Value);
           
            // Children are the rows whose parentoid equals this node's value, restricted to
            // isgroup = 0.
            DataTable dt = DepBll.GetAllDep(string.Format("parentoid ={0} and isgroup = 0",sOID)) ;

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow sdr in dt.Rows)
                {
                    TreeNode snode = new TreeNode();
                    snode.Value = sdr["OID"].ToString();
                    int total = 0;
                    int nTotal = 0;
                    onlineUserBll.LoadOnlineUserCountByDep(long.Parse(sdr["OID"].ToString()),ref total,ref nTotal);

                    // Same label format as the root, except the total is drawn in #666666 instead
                    // of #808080.
                    snode.Text = sdr["ShortName"].ToString() + string.Format("(<font color=#FF0000>{0}</font>/<font color=#666666>{1}</font>)", nTotal,total);
                    
                    if (int.Parse(sdr["isgroup"].ToString()) != 0)
                        snode.ImageUrl = "../Images/Treetop/WorkGroup.gif";
                    else
                        snode.ImageUrl = "../Images/Treetop/Dep.gif";
                    snode.Target = "MainFrame";
                    snode.NavigateUrl = string.Format("MainPage.aspx?DepOID={0}&DepName={1}", snode.Value, sdr["ShortName"].ToString());

                    // Same on-demand rule as the root, so deeper levels load only when each child
                    // is expanded.
                    if (JudgeSub(long.Parse(snode.Value)))
                    {
                        snode.PopulateOnDemand = true;
                        snode.SelectAction = TreeNodeSelectAction.Select;
                    }

                    node.ChildNodes.Add(snode);
                }
            }
        }
    }
    /// <summary>
    /// The TreeView raises this when a PopulateOnDemand node is expanded; it adds exactly one level
    /// below that node.
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        //动态加载节点
        BindChildNode(e.Node);
    }
   
    /// <summary>
    /// 判断是否存在子部门
    /// </summary>
    /// <returns></returns>
    protected bool JudgeSub(long oid)
    {
        try
        {
            // Counts child rows with isdeleted = 0 of any isgroup value, while BindChildNode's
            // query filters on isgroup instead.
            int childCount = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            return childCount > 0;
        }
        catch { } 
        // Any failure in the query or conversion counts as "no children", so the node is not made
        // expandable.
        return false;
    }
}
