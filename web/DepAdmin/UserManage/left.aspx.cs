/*
 * Builds a department tree for the left frame. It loads all departments, roots the tree at the
 * department whose OID equals PostDep, then recursively attaches children by PARENTOID. Each node
 * opens Main.aspx in MainFrame with the department id and short name. The search button delegates
 * node lookup to FindNodeLike.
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
public partial class UserManage_left : BaseLeft
{
    /// <summary>
    /// Shared with InitTree, which deletes rows from its first table as it places them.
    /// </summary>
    private DataSet ds;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindTree();
        }
    }

    private void BindTree()
    {
        DepartmentBll bll = new DepartmentBll();
        ds = bll.GetList("");
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        CtrlTree.Nodes.Clear();
        // If no row matches PostDep, the tree stays empty.
        dv.RowFilter = string.Format("OID={0}", PostDep);
        if (dv.Count > 0)
        {
            DataRowView drv = dv[0];
            TreeNode tn = new TreeNode();
            tn.Text = drv["ShortName"].ToString();
            tn.Value = drv["OID"].ToString();
            tn.Target = "MainFrame";
            tn.NavigateUrl = string.Format("Main.aspx?DEPOID={0}&ShortName={1}", tn.Value, tn.Text);
            tn.ImageUrl = "../../Images/Treetop/Dep.gif";
            CtrlTree.Nodes.Add(tn);
            InitTree(tn);
        }
        CtrlTree.ExpandDepth = 1;
    }

    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        while (dv.Count > 0)
        {
            TreeNode tn = new TreeNode();
            tn.Text = dv[0]["ShortName"].ToString();
            tn.Value = dv[0]["OID"].ToString();
            tn.Target = "MainFrame";
            tn.NavigateUrl = string.Format("Main.aspx?DEPOID={0}&ShortName={1}", tn.Value, tn.Text);
            tn.ImageUrl = "../../Images/Treetop/Dep.gif";
            aParentNode.ChildNodes.Add(tn);
            // Removing the placed row shrinks the filtered view, which ends the loop and keeps a
            // row from being added twice.
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(tn);
        }
    }
    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        FindNodeLike(txtFindValue.Text, CtrlTree, true);
    }
}
