/*
 * Builds the catalog tree for the left frame from the whole eng_businesscatalog table, which is
 * loaded once into ds. BindTree adds the top-level rows, then InitTree recursively attaches each
 * node's children, taking the child rows out of the shared DataSet as it goes. Every node opens
 * Main.aspx in MainFrame. The node whose OID matches the request's OID query value is selected,
 * and its ancestors are expanded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class BusinessPlan_Catalog_Left : BaseLeft
{
    /// <summary>
    /// Holds the catalog rows for one request. BindTree fills it and InitTree removes child rows
    /// from it, so it must be loaded before InitTree runs.
    /// </summary>
    private DataSet ds;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindTree();
            // Runs only on first load: after the tree is built, it asks the frame two levels up to
            // close its modal window.
            RegisterClientScript("parent.parent.CloseModalWin2();");
        }
    }


    private void BindTree()
    {
        try
        {
            string str = "select * from eng_businesscatalog";
            ds = new norviNia.Core.Database.DatabaseHelper().ExecuteDataSet(str);
        }
        catch (Exception ex)
        {
            // If the query fails, the response is replaced with the error text and ended, so the
            // tree-building code below is not reached.
            Response.Clear();
            Response.Write(ex.Message);
            Response.End();
        }
        CtrlTree.Nodes.Clear();
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = string.Format("PARENTOID is null");
        foreach (DataRowView dvr in dv)
        {
            TreeNode tn = new TreeNode();
            tn.Text = dvr["Name"].ToString();
            tn.Value = dvr["OID"].ToString();
            tn.Target = "MainFrame";
            tn.NavigateUrl = string.Format("Main.aspx?OID={0}&CodeName={1}", dvr["OID"], dvr["Name"]);
            tn.ImageUrl = "../../../Images/Treetop/Catalog.gif";
            // The match is a string comparison, so the query value must equal the OID text
            // exactly.
            if (Request.QueryString["OID"] == dvr["OID"].ToString())
                tn.Selected = true;
            CtrlTree.Nodes.Add(tn);
            InitTree(tn);
        }
        // Walks from the selected node's parent up to the root, expanding each one; for example, a
        // selected node 7 under 3 under 1 expands 3 and 1.
        if (CtrlTree.SelectedNode != null)
            for (TreeNode tn = CtrlTree.SelectedNode.Parent; tn != null; tn = tn.Parent)
                tn.Expand();
    }

    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // For example, a node value of 12 gives the filter "PARENTOID=12".
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        // The view tracks the table, so removing dv[0].Row below shrinks the view; the loop ends
        // when no unattached child is left, and each row is attached only once.
        while (dv.Count > 0)
        {
            TreeNode tn = new TreeNode();
            tn.Text = dv[0]["Name"].ToString();
            tn.Value = dv[0]["OID"].ToString();
            tn.Target = "MainFrame";
            tn.NavigateUrl = string.Format("Main.aspx?OID={0}&CodeName={1}", dv[0]["OID"], dv[0]["Name"]);
            tn.ImageUrl = "../../../Images/Treetop/Catalog.gif";
            aParentNode.ChildNodes.Add(tn);
            if (Request.QueryString["OID"] == dv[0]["OID"].ToString())
                tn.Selected = true;
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(tn);
        }
    }
}
