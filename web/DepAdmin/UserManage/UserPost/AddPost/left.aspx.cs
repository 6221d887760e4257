/*
 * Builds the unit tree from which a post is chosen for a user. Each node opens Main.aspx in
 * MainFrame, passing the node OID, the UserOID request value and the node's short name. Page_Load
 * stores UserOID in view state and builds the tree once. BindTree loads the department and
 * work-group tables into the two fields. The recursive InitDepTree and InitWorkGroupTree then use
 * up those tables, deleting each row once it has become a node. btnFind searches the finished tree
 * by text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;

public partial class UserManage_UserPost_AddPost_left : BaseLeft
{
    /// <summary>
    /// Shared by the recursive builders. Rows are deleted from these tables as nodes are made, so
    /// the tables must be reloaded before any rebuild, which BindTree does.
    /// </summary>
    private DataSet dsDep = null;
    private DataSet dsWorkGroup = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        if (!IsPostBack)
        {
            // A missing or non-numeric UserOID makes long.Parse throw here, before anything is
            // bound.
            long pUserOID = long.Parse(Request["UserOID"].ToString());
            SetViewState("UserOID", Request["UserOID"].ToString());
            BindTree();
        }
    }
    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        FindNodeLike(txtFindValue.Text, CtrlTree, true);
    }
    private void BindTree()
    {
        dsDep = new DepartmentBll().GetList("");
        dsWorkGroup = new WorkgroupBll().GetList("");
        DataView dvWorkGroup = new DataView();
        // Despite the names, dvWorkGroup views the department table and dvDep views the work-group
        // table. The roots are departments whose oid equals PostDep, and their first-level
        // children come from the work-group table.
        dvWorkGroup.Table = dsDep.Tables[0];
        DataView dvDep = new DataView();
        dvDep.Table = dsWorkGroup.Tables[0];
        CtrlTree.Nodes.Clear();
        dvWorkGroup.RowFilter = string.Format("oid={0}", PostDep);
        foreach (DataRowView dr in dvWorkGroup)
        {
            TreeNode tnParent = new TreeNode();
            tnParent.Text = dr["ShortName"].ToString();
            tnParent.Value = dr["OID"].ToString();
            tnParent.ImageUrl = "../../../../Images/Treetop/Dep.gif";
            tnParent.Target = "MainFrame";
            tnParent.NavigateUrl = string.Format("Main.aspx?OID={0}&USEROID={1}&deptname={2}", tnParent.Value, Request["UserOID"].ToString(), dr["ShortName"]);
            CtrlTree.Nodes.Add(tnParent);
            dvDep.RowFilter = string.Format("PARENTOID={0}", tnParent.Value);
            foreach (DataRowView drDepChild in dvDep)
            {
                TreeNode tnDepChild = new TreeNode();
                tnDepChild.Text = drDepChild["ShortName"].ToString();
                tnDepChild.Value = drDepChild["OID"].ToString();
                tnDepChild.ImageUrl = "../../../../Images/Treetop/WORKGROUP.gif";
                tnDepChild.Target = "MainFrame";
                tnDepChild.NavigateUrl = string.Format("Main.aspx?OID={0}&USEROID={1}&deptname={2}", tnDepChild.Value, Request["UserOID"].ToString(), drDepChild["ShortName"]);
                tnParent.ChildNodes.Add(tnDepChild);
                //初始化下级单位
                InitWorkGroupTree(tnDepChild);
            }
            //初始化部门
            InitDepTree(tnParent);
        }
        // The tree opens with one level expanded.
        CtrlTree.ExpandDepth = 1;
    }
    private void InitDepTree(TreeNode aParentNode)
    {
        DataView dvDep = new DataView();
        dvDep.Table = dsDep.Tables[0];
        dvDep.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        // Each pass deletes the row at view index 0 from the table, which also drops it from the
        // filtered view. The loop therefore ends once every child of this node has become a node,
        // and no department is added twice.
        while (dvDep.Count > 0)
        {
            TreeNode nodDepChild = new TreeNode();
            nodDepChild.Text = dvDep[0]["ShortName"].ToString();
            nodDepChild.Value = dvDep[0]["OID"].ToString();
            nodDepChild.ImageUrl = "../../../../Images/Treetop/Dep.gif";
            nodDepChild.Target = "MainFrame";
            nodDepChild.NavigateUrl = string.Format("Main.aspx?OID={0}&USEROID={1}&deptname={2}", nodDepChild.Value, Request["UserOID"].ToString(), dvDep[0]["ShortName"]);
            aParentNode.ChildNodes.Add(nodDepChild);
            // The row is deleted only after its fields have been read, because after deletion
            // index 0 points at the next sibling.
            dsDep.Tables[0].Rows.Remove(dvDep[0].Row);
            InitWorkGroupTree(nodDepChild);
            InitDepTree(nodDepChild);
        }
    }
    private void InitWorkGroupTree(TreeNode aParentNode)
    {
        DataView dvWorkGroup = new DataView();
        dvWorkGroup.Table = dsWorkGroup.Tables[0];
        dvWorkGroup.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        while (dvWorkGroup.Count > 0)
        {
            TreeNode nodWorkGroupChild = new TreeNode();
            nodWorkGroupChild.Text = dvWorkGroup[0]["ShortName"].ToString();
            nodWorkGroupChild.Value = dvWorkGroup[0]["OID"].ToString();
            nodWorkGroupChild.ImageUrl = "../../../../Images/Treetop/WORKGROUP.gif";
            nodWorkGroupChild.Target = "MainFrame";
            nodWorkGroupChild.NavigateUrl = string.Format("Main.aspx?OID={0}&USEROID={1}&deptname={2}", nodWorkGroupChild.Value, Request["UserOID"].ToString(), dvWorkGroup[0]["ShortName"]);
            aParentNode.ChildNodes.Add(nodWorkGroupChild);
            // Works the same way as the department loop. Deleting the row shrinks the view, and
            // the recursion nests work groups under their parent work group.
            dsWorkGroup.Tables[0].Rows.Remove(dvWorkGroup[0].Row);
            InitWorkGroupTree(nodWorkGroupChild);
        }
    }
}
