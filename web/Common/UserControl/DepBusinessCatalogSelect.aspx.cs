/*
 * Shows the business catalogs of the posting department as a pop-up tree and returns the chosen
 * one to the opener as "text,OID" through window.returnValue. BindTree queries the catalogs
 * filtered by base.PostDep into the shared ds field. It adds a root node named after that
 * department and hangs the parentless catalogs under it, and InitTree then recurses through each
 * catalog's children. A node click returns directly through its javascript: link, and btnOK_Click
 * returns the selected node after a postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;


public partial class Common_UserControl_DepBusinessCatalogSelect : BaseLeft
{
    DataSet ds;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // 在此处放置用户代码以初始化页面
        if (!IsPostBack)
        {
            this.BindTree();
            base.SetTreestatus(this.CtrlTree);
        }
    }
    private void BindTree()
    {
        DeptbusinesscatalogBll proBll = new DeptbusinesscatalogBll();
        ds = proBll.GetList("DepartmentOID=" + base.PostDep);
        this.CtrlTree.Nodes.Clear();
        
        TreeNode root = new TreeNode();
        root.Text = new DepartmentBll().GetModel(base.PostDep).Shortname;
        // The department root carries the value -1, so picking it returns "ShortName,-1" rather
        // than a catalog OID.
        root.Value = "-1";
        root.SelectAction = TreeNodeSelectAction.SelectExpand;
        root.NavigateUrl = string.Format("javascript:window.returnValue='{0}';window.close(); ", JsUrlString(root.Text + "," + root.Value));
        root.ImageUrl = "../../Images/Treetop/Catalog.gif";
        CtrlTree.Nodes.Add(root);
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = "PARENTOID is null";
        foreach (DataRowView drv in dv)
        {
            TreeNode tn = new TreeNode();
            // Top-level catalogs here show Code plus Name, the same as the deeper levels.
            string text = drv["Code"].ToString() + drv["Name"].ToString();
            tn.Text = HttpUtility.HtmlEncode(text);
            tn.Value = drv["OID"].ToString();
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}';window.close(); ", JsUrlString(text + "," + tn.Value));
            tn.ImageUrl = "../../Images/Treetop/Catalog.gif";
            root.ChildNodes.Add(tn);
            InitTree(tn);
        }
        this.CtrlTree.ExpandDepth = 1;
    }
    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // The filter matches on the parent's OID. Rows are removed from ds as they are placed, so
        // InitTree adds each child row once.
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        while (dv.Count > 0)
        {
            TreeNode tn = new TreeNode();
            string text = dv[0]["Code"].ToString() + dv[0]["Name"].ToString();
            tn.Text = HttpUtility.HtmlEncode(text);
            tn.Value = dv[0]["OID"].ToString();
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}';window.close(); ", JsUrlString(text + "," + tn.Value));
            tn.ImageUrl = "../../Images/Treetop/Catalog.gif";
            aParentNode.ChildNodes.Add(tn);
            // Removing the row drops it from the view, so dv[0] advances and the while loop ends
            // once all children are placed.
            ds.Tables[0].Rows.Remove(dv[0].Row);
            InitTree(tn);
        }
    }

    protected void btnOK_Click(object sender, System.EventArgs e)
    {
        string strScript = "<SCRIPT language=\"JavaScript\">  window.returnValue='{0}';  window.close(); </SCRIPT>";
        strScript = string.Format(strScript, HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(this.CtrlTree.SelectedNode.Text) + "," + this.CtrlTree.SelectedNode.Value));
        Response.Write(strScript);
    }

    private static string JsUrlString(string value)
    {
        // Percent signs are escaped as %25 because the browser percent-decodes javascript: URLs
        // before running them.
        return HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25");
    }
}
