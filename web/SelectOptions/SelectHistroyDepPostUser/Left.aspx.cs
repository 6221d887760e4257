/*
 * Builds a department tree for a date range and points the main frame at its top node. Page_Load
 * chooses the starting department, either the depOid parameter or DepRoot, and BindTree loads that
 * department as the only root. Nodes that JudgeSub finds children for are marked PopulateOnDemand,
 * so CtrlTree_TreeNodePopulate calls BindChildNode to load one level at a time as the user expands
 * them. Every node link carries OID, ShortName and the same startDate and endDate, so the main
 * frame queries the same window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.Console;


public partial class SelectOptions_SelectHistroyDepPostUser_Left : BasePage
{
    /// <summary>
    /// Page that every node link and the initial frame redirect open inside MainFrame.
    /// </summary>
    protected string mainUrl = "Main.aspx";
    private long depOid;
    protected string startDate;
    protected string endDate;
    /// <summary>
    /// Company root department OID taken from SysBizString, used when no depOid is passed.
    /// </summary>
    protected long DepRoot;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        SysBizString getSysBizString = SysBizString.Instance;
        DepRoot = getSysBizString.DepRoot;
        startDate = GetParaValue("startDate");
        endDate = GetParaValue("endDate");
        
        // A non-empty depOid must parse as a long, or long.Parse throws.
        depOid = GetParaValue("depOid") == "" ? DepRoot : long.Parse(GetParaValue("depOid"));//当前打开的部门OID，如果没有则为公司根节点
        // The tree is built only on first load; postbacks keep the nodes the TreeView restores
        // from view state.
        if (!IsPostBack)
        {
            BindTree(depOid);
            // Nodes[0] is the requested department; the script only runs when the root query
            // returned a row.
            if (CtrlTree.Nodes.Count > 0)
            {
                RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}?OID={1}&ShortName={2}&startDate={3}&endDate={4}'", mainUrl, HttpUtility.UrlEncode(CtrlTree.Nodes[0].Value), HttpUtility.UrlEncode(CtrlTree.Nodes[0].Text), HttpUtility.UrlEncode(startDate), HttpUtility.UrlEncode(endDate)));
            }
        }

    }

    /// <summary>
    /// Raised by the TreeView when a PopulateOnDemand node is expanded for the first time.
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }

    /// <summary>
    /// 绑定节点
    /// </summary>
    /// <param name="oid"></param>
    protected void BindTree(long oid)
    {

        // The filter selects the department itself, e.g. oid 5 gives "oid =5". A null table
        // returns before clearing, so existing nodes stay.
        DataTable dt = DepBll.GetHistroyDep(string.Format("oid ={0}", oid), startDate, endDate);
        if (dt == null)
            return;
        CtrlTree.Nodes.Clear();
        foreach (DataRow dr in dt.Rows)
        {
            TreeNode node = new TreeNode();
            node.Text = dr["ShortName"].ToString();
            node.Value = dr["OID"].ToString();
            // A non-zero isgroup gets the workgroup icon; zero gets the department icon.
            if (int.Parse(dr["isgroup"].ToString()) != 0)
            {
                node.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                node.ImageUrl = "../../Images/Treetop/Dep.gif";
            }
            node.Target = "MainFrame";
            node.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&startDate={3}&endDate={4}", mainUrl, HttpUtility.UrlEncode(node.Value), HttpUtility.UrlEncode(node.Text), HttpUtility.UrlEncode(startDate), HttpUtility.UrlEncode(endDate));
            // One extra query per node decides whether the node gets an expand marker and lazy
            // loading; leaf nodes get neither.
            if (JudgeSub(long.Parse(node.Value)))
            {
                node.PopulateOnDemand = true;
                node.SelectAction = TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(node);
        }
    }

    /// <summary>
    /// 绑定子节点
    /// </summary>
    /// <param name="node"></param>
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            //防止子节点List重复
            node.ChildNodes.Clear();
            // Node values are OID strings written by BindTree or this method, so they parse back
            // to long.
            long pid = long.Parse(node.Value);
            // Loads the direct children whose parentoid is this node, within the same date range
            // as the root.
            DataTable dt = DepBll.GetHistroyDep(string.Format("parentoid ={0}",pid),startDate,endDate);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    TreeNode node2 = new TreeNode();
                    node2.Text = dr["ShortName"].ToString();
                    node2.Value = dr["OID"].ToString();
                    if (int.Parse(dr["isgroup"].ToString()) != 0)
                    {
                        node2.ImageUrl = "../../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        node2.ImageUrl = "../../Images/Treetop/Dep.gif";
                    }
                    node2.Target = "MainFrame";
                    node2.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&startDate={3}&endDate={4}", mainUrl, HttpUtility.UrlEncode(node2.Value), HttpUtility.UrlEncode(node2.Text), HttpUtility.UrlEncode(startDate), HttpUtility.UrlEncode(endDate));
                    // Same check as in BindTree, so each new level can itself be expanded on
                    // demand.
                    if (JudgeSub(long.Parse(node2.Value)))
                    {
                        node2.PopulateOnDemand = true;
                        node2.SelectAction = TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(node2);
                }
            }
        }
    }
    /// <summary>
    /// 判断该节点下是否有子节点
    /// </summary>
    /// <param name="oid"></param>
    /// <returns></returns>
    protected bool JudgeSub(long oid)
    {
        // True when at least one department in the date window names oid as its parent; a null
        // table counts as no children.
        DataTable dt = DepBll.GetHistroyDep(string.Format("parentoid={0}",oid), startDate, endDate);
        if (dt != null && dt.Rows.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
