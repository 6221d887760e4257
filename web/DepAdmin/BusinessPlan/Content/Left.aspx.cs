/*
 * Builds the business catalog tree for the left frame. One query loads the catalog rows for the
 * chosen business type plus every root; each root then becomes a node, and InitTree attaches its
 * children recursively. Every node links to Main.aspx in the MainFrame target, passing the node's
 * OID and display text. Changing the type in the drop-down reloads the rows and rebuilds the tree.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.Utility;

public partial class BusinessPlan_Content_Left : BaseLeft
{
    /// <summary>
    /// BindTree and InitTree share these rows. InitTree removes each row as it places it, so the
    /// set is fetched again on every rebuild.
    /// </summary>
    private DataSet ds;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindDropDownList(DrpBizType, "BizType");
            BindTree();
            RegisterClientScript("parent.parent.CloseModalWin2();");
        }
    }

    protected void btnFind_Click(object sender, EventArgs e)
    {
        // Both search buttons pass the same text; only the last argument differs, false here and
        // true for Find Next.
        base.FindNodeLike(txtFindValue.Text, CtrlTree, false);
    }

    protected void btnFindNext_Click(object sender, EventArgs e)
    {
        base.FindNodeLike(txtFindValue.Text, CtrlTree, true);
    }

    private void BindTree()
    {
        //绑定树
        BusinesscatalogBll BizCatalogBll = new BusinesscatalogBll();
        // Selects rows whose Code starts with the selected value, so 01 matches 0101, plus all
        // roots; quotes are doubled.
        ds = BizCatalogBll.GetList(string.Format("Code like '{0}%' or (PARENTOID is null)", DrpBizType.SelectedValue.Replace("'", "''")));
        CtrlTree.Nodes.Clear();
        //根节点
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = string.Format("PARENTOID is null");
        foreach (DataRowView drv in dv)
        {
            TreeNode tn_0 = new TreeNode();
            tn_0.Text = drv["Name"].ToString();
            tn_0.Value = drv["OID"].ToString();
            tn_0.Target = "MainFrame";
            // Roots show only their name, while child nodes show code plus name.
            tn_0.NavigateUrl = string.Format("Main.aspx?OID={0}&CodeName={1}"
                , tn_0.Value, tn_0.Text);
            tn_0.ImageUrl = "../../../Images/Treetop/Catalog.gif";
            CtrlTree.Nodes.Add(tn_0);
            InitTree(tn_0);
        }

        CtrlTree.ExpandDepth = 1;
    }

    /// <summary>
    /// Tree初始化
    /// </summary>
    /// <param name="aParentNode"></param>
    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value); ;
        // Each pass takes the first child left in the filtered view. Removing its row shrinks the
        // view, so the loop ends once every child is placed, and each child is recursed into.
        while (dv.Count > 0)
        {
            //绑定子节点
            TreeNode tn = new TreeNode();
            tn.Text = dv[0]["Code"].ToString() + dv[0]["Name"].ToString();
            tn.Value = dv[0]["OID"].ToString();
            tn.Target = "MainFrame";
            tn.NavigateUrl = string.Format("Main.aspx?OID={0}&CodeName={1}"
                , tn.Value, tn.Text);
            tn.ImageUrl = "../../../Images/Treetop/Catalog.gif"; ;
            aParentNode.ChildNodes.Add(tn);
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(tn);
        }
    }
    protected void DrpBizType_SelectedIndexChanged(object sender, EventArgs e)
    {

        BindTree();
        // After the rebuild only the first root is opened.
        CtrlTree.Nodes[0].Expand();
    }
}
