/*
 * Builds a tree of departments and their workgroups, starting at one root department, for the left
 * frame of a picker. On the first request, BindTree loads both tables once and adds the root node.
 * It then calls InitDepTree and InitWorkGroupTree, which recurse through PARENTOID links. Each
 * node, when clicked, opens Main.aspx in the frame named MainFrame with that node's OID and name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;

public partial class UserControl_SelectUpPost_Left : BaseLeft
{
    protected long depoid;
    /// <summary>
    /// Filled only by BindTree, so the Init methods must run after it in the same request; on
    /// postback these fields stay null.
    /// </summary>
    private DataSet dsDep;
    private DataSet dsWorkGroup;
    protected void Page_Load(object sender, EventArgs e)
    {
        // An empty "Depoid" falls back to the configured root; a non-numeric value makes
        // long.Parse throw FormatException.
        if (GetParaValue("Depoid") == "")
        {
            this.depoid = ConstData.GetDepRoot();
        }
        else
        {
            this.depoid = long.Parse(GetParaValue("Depoid"));
        }

        // The tree is built once; on postback the TreeView keeps its nodes from view state.
        if (!IsPostBack)
        {
            BindTree();
        }
    }
    /// <summary>
    /// Hands the search box text and the tree to the base class's FindNodeLike.
    /// </summary>
    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        FindNodeLike(this.txtFindValue.Text, CtrlTree, true);
    }
    private void BindTree()
    {
        dsDep = new DepartmentBll().GetList("");
        dsWorkGroup = new WorkgroupBll().GetList("");
        DataView dvParentDep = new DataView();
        dvParentDep.Table = dsDep.Tables[0];
        DataView dvParentGroup = new DataView();
        dvParentGroup.Table = dsWorkGroup.Tables[0];
        CtrlTree.Nodes.Clear();
        // Selects the root department row only; this row is not removed from the table, unlike the
        // rows added below it.
        dvParentDep.RowFilter = string.Format("oid={0}", depoid);
        foreach (DataRowView drv in dvParentDep)
        {
            TreeNode node = new TreeNode();
            node.Text = drv["ShortName"].ToString();
            node.Value = drv["OID"].ToString();
            node.ImageUrl = "../../../Images/Treetop/Dep.gif";
            node.Target = "MainFrame";
            node.NavigateUrl = string.Format("Main.aspx?depOid={0}&ShortName={1}", node.Value, node.Text);
            CtrlTree.Nodes.Add(node);
            // Workgroups and subdepartments share the PARENTOID column, so a group can hang
            // directly under a department.
            dvParentGroup.RowFilter = string.Format("PARENTOID={0}", node.Value);
            foreach (DataRowView drvg in dvParentGroup)
            {
                TreeNode nodeG = new TreeNode();
                nodeG.Text = drvg["ShortName"].ToString();
                nodeG.Value = drvg["OID"].ToString();
                nodeG.ImageUrl = "../../../Images/Treetop/WORKGROUP.gif";
                nodeG.Target = "MainFrame";
                nodeG.NavigateUrl = string.Format("Main.aspx?depOid={0}&ShortName={1}", nodeG.Value, nodeG.Text);
                node.ChildNodes.Add(nodeG);
                InitWorkGroupTree(nodeG);
            }
            InitDepTree(node);
        }
        //默认展开一级节点
        CtrlTree.ExpandDepth = 1;
    }
    private void InitDepTree(TreeNode aParentNode)
    {
        DataView dvSub = new DataView();
        dvSub.Table = dsDep.Tables[0];
        // The filter is live, so removing a row from the table drops it from dvSub; this makes the
        // loop shrink and end. Example: departments 5 and 6 under 1 give two passes, then Count is
        // 0.
        dvSub.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        while (dvSub.Count > 0)
        {

            TreeNode nodesub = new TreeNode();
            nodesub.Text = dvSub[0]["ShortName"].ToString();
            nodesub.Value = dvSub[0]["OID"].ToString();
            nodesub.ImageUrl = "../../../Images/Treetop/Dep.gif";
            nodesub.Target = "MainFrame";
            nodesub.NavigateUrl = string.Format("Main.aspx?depOid={0}&ShortName={1}", nodesub.Value, nodesub.Text);
            aParentNode.ChildNodes.Add(nodesub);
            //删除已经绑定的节点
            dsDep.Tables[0].Rows.Remove(dvSub[0].Row);
            //机构节点下的组节点
            InitWorkGroupTree(nodesub);
            // Recurses before the next sibling, so each branch is complete, with its groups listed
            // before its subdepartments.
            InitDepTree(nodesub);
        }

    }
    private void InitWorkGroupTree(TreeNode aParentNode)
    {
        DataView dvSubGroup = new DataView();
        dvSubGroup.Table = dsWorkGroup.Tables[0];
        dvSubGroup.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        while (dvSubGroup.Count > 0)
        {
            TreeNode nodesubGroup = new TreeNode();
            nodesubGroup.Text = dvSubGroup[0]["ShortName"].ToString();
            nodesubGroup.Value = dvSubGroup[0]["OID"].ToString();
            nodesubGroup.ImageUrl = "../../../Images/Treetop/WORKGROUP.gif";
            nodesubGroup.Target = "MainFrame";
            nodesubGroup.NavigateUrl = string.Format("Main.aspx?depOid={0}&ShortName={1}", nodesubGroup.Value, nodesubGroup.Text);
            aParentNode.ChildNodes.Add(nodesubGroup);
            //删除已经绑定的节点
            dsWorkGroup.Tables[0].Rows.Remove(dvSubGroup[0].Row);
            // Groups nest under groups as well, so this repeats with the new group's OID as the
            // parent.
            InitWorkGroupTree(nodesubGroup);
        }
    }
}
