/*
 * Builds a tree for the department in the DepOID request value on first load, with the department
 * as root and its business catalogs beneath it. BindTree loads all of that department's catalogs
 * into the shared ds field. It adds the root-level catalogs, those with a null PARENTOID, under
 * the department node. InitTree then attaches each catalog's children recursively. InitTree
 * deletes each row it places from ds, which ends its loop and keeps a catalog from being added
 * twice.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
public partial class SysAdmin_ShowDepBusinessCatalog : BaseLeft
{
    private DataSet dsDep;
    private DataSet dsCatalog;
    /// <summary>
    /// Holds the department's catalog rows during one BindTree call; InitTree reads rows from it
    /// and deletes them.
    /// </summary>
    private DataSet ds;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request["DepOID"] != null && Request["DepOID"].ToString() != "")
        {
             BindTree(Int64.Parse(Request["DepOID"].ToString()));
        }

    }
    private void BindTree(Int64 aDepOID)
    {

        DeptbusinesscatalogBll aDeptbusinesscatalogBLL = new DeptbusinesscatalogBll();

         ds= aDeptbusinesscatalogBLL.GetList(String.Format("DepartmentOID={0}", aDepOID));
        
        CtrlTree.Nodes.Clear();
        TreeNode node = new TreeNode();
        // The root shows the department's short name and carries the department id as its value.
        node.Text = new DepartmentBll().GetModel(aDepOID).Shortname;
        node.Value = aDepOID.ToString();
        node.NavigateUrl = "#";
        node.Target = "_self";
        node.ImageUrl = "../../Images/Treetop/Dep.gif";
        CtrlTree.Nodes.Add(node);
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // Root-level catalogs show Name only and link to "#", unlike deeper nodes.
        dv.RowFilter = string.Format("PARENTOID is null");
        foreach (DataRowView drv in dv)
        {
            TreeNode child = new TreeNode();
            child.Text = drv["Name"].ToString();
            child.Value = drv["OID"].ToString();
            child.NavigateUrl = "#";
            child.Target = "_self";
            child.ImageUrl = "../../Images/Treetop/Catalog.gif";
            node.ChildNodes.Add(child);
            InitTree(child);
        }
       
        // The department node opens to show the root catalogs; deeper levels start collapsed.
        CtrlTree.ExpandDepth = 1;

    }
    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // aParentNode.Value holds the parent's OID text, so a parent with OID 12 gives the filter
        // PARENTOID=12.
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        // The view re-evaluates after each removal: take the first matching row, add it, delete it
        // from the table, recurse, and stop when no child of this parent remains.
        while (dv.Count > 0)
        {
            TreeNode node = new TreeNode();
            // Child nodes show Code and Name run together with no separator, and get no
            // NavigateUrl.
            node.Text = dv[0]["Code"].ToString()+dv[0]["Name"].ToString();
            node.Value = dv[0]["OID"].ToString();
            node.ImageUrl = "../../Images/Treetop/Catalog.gif";
            aParentNode.ChildNodes.Add(node);
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(node);
        }
    }

    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
