/*
 * Builds a department tree whose nodes open Main.aspx in the MainFrame frame for the clicked
 * department and the current PostOID. BindTree loads every department row into dsDep and adds the
 * root row configured in ConstData as the top node. InitDepTree then attaches children recursively
 * by matching PARENTOID to the parent node's value. btnFind_Click searches node text with the
 * inherited FindNodeLike helper.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class WorkGroupManage_Post_AddUser_left : BaseLeft
{
    private Int64 data;
    private DataSet dsDep;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";

        // The tree is built only on the first request; on postbacks the TreeView restores it from
        // view state and dsDep stays unset.
        if (!IsPostBack)
        {
            long subOID = long.Parse(Request["PostOID"].ToString());
            SetViewState("PostOID", Request["PostOID"].ToString());
            BindTree();
        }
    }

    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        FindNodeLike(txtFindValue.Text, CtrlTree, true);
    }

    /// <summary>
    /// 绑定树型菜单

    /// </summary>

    private void BindTree()
    {
        DepartmentBll deptBll = new DepartmentBll();
        dsDep = deptBll.GetList("");
        DataView dv = new DataView();
        dv.Table = dsDep.Tables[0];
        CtrlTree.Nodes.Clear();

        // The tree starts only from the configured root, so departments not reachable from it
        // through PARENTOID never appear.
        dv.RowFilter = string.Format("OID={0}", ConstData.GetDepRoot());
        TreeNode node;

        foreach (DataRowView rov in dv)
        {
            node = new TreeNode();
            node.Text = rov["ShortName"].ToString();
            node.Value = rov["OID"].ToString();
            node.ImageUrl = "../../../Images/Treetop/Dep.gif";
            node.Target = "MainFrame";
            node.NavigateUrl = string.Format("Main.aspx?DepOID={0}&PostOID={1}", node.Value, Request["PostOID"].ToString());
            CtrlTree.Nodes.Add(node);
            InitDepTree(node);
        }

        // Shows the root expanded to its direct children, with deeper levels collapsed.
        CtrlTree.ExpandDepth = 1;
    }

    private void InitDepTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = dsDep.Tables[0];
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);

        // Each row is removed from the table once it becomes a node, so the filtered view shrinks
        // and dv[0] moves to the next child. The loop ends when no rows under this parent remain.
        // Because rows are consumed, dsDep must be reloaded before the tree is built again, which
        // BindTree does.
        while (dv.Count > 0)
        {
            TreeNode node = new TreeNode();
            node.Text = dv[0]["ShortName"].ToString();
            node.Value = dv[0]["OID"].ToString();
            node.ImageUrl = "../../../Images/Treetop/Dep.gif";
            node.Target = "MainFrame";
            node.NavigateUrl = string.Format("Main.aspx?DepOID={0}&PostOID={1}", node.Value, Request["PostOID"].ToString());
            aParentNode.ChildNodes.Add(node);
            dsDep.Tables[0].Rows.Remove(dv[0].Row);
            InitDepTree(node);
        }
    }
}
