/*
 * Builds a department tree rooted at the department id given by the "root" query value, selects
 * the department named by "seloid", and emits startup script that reports the chosen department's
 * id and name path to the top frame. BindDeptTree loads one table of department rows, adds the
 * root node, and hands off to BindChildNodes, which attaches children recursively by parentoid.
 * Each row is removed from the shared deptTable once it becomes a node. If nothing was selected,
 * Page_Load falls back to the first node and expands all ancestors of the selected node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.Core;
using System.Collections.Generic;
using System.Data;
using System.Text;
using norviNia.Core.Database;

public partial class Common_seluser_depttree : System.Web.UI.Page
{
    DatabaseHelper dbHelper = new DatabaseHelper();

    /// <summary>
    /// Shared by every level of the BindChildNodes recursion; rows are deleted from it as they
    /// become nodes.
    /// </summary>
    private DataTable deptTable;
    private long rootDeptOID;
    private long selDeptOID;

    /// <summary>
    /// Set in BindDeptTree and used as the prefix for child name paths when the root id is not
    /// 5000.
    /// </summary>
    private string rootDeptPath = "";
    /// <summary>
    /// Set wherever the matching node is created; stays empty if no node matched until Page_Load
    /// falls back to the root.
    /// </summary>
    private string seldeptnamepath = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // A missing or non-numeric value leaves 0, which the next check rejects.
        long.TryParse(Request.QueryString["root"], out rootDeptOID);
        if (rootDeptOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // A missing value leaves 0, so no node matches unless one has oid 0, and the first node is
        // selected instead.
        long.TryParse(Request.QueryString["seloid"], out selDeptOID);
                
        try
        {
            BindDeptTree();
            if (theTree.SelectedNode == null && theTree.Nodes.Count > 0)
            {
                theTree.Nodes[0].Select();
                seldeptnamepath = rootDeptPath;
            }
            if (theTree.SelectedNode != null)
            {
                TreeNode parentNode = theTree.SelectedNode.Parent;
                // Expands every ancestor so the selected node is visible when the page renders.
                while (parentNode != null)
                {
                    parentNode.Expand();
                    parentNode = parentNode.Parent;
                }

                // The span id depttn_{oid} matches the ids written into each node's Text, so the
                // script can bold the selected node and keep it in oldselnode.
                ClientScript.RegisterStartupScript(this.GetType(), "initdeptJSa423j", 
                   string.Format(NewAssistant.JSFormatStringWithinTryCatch, 
                     string.Format(@"document.all.depttn_{0}.style.fontWeight = ""bold"";oldselnode = document.all.depttn_{0}; top._initdeptoid = {0};top._initdeptnamepath = '{1}';top.initdept();",
                     theTree.SelectedNode.Value, JsStringContent(seldeptnamepath))));
            }
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex) { NewAssistant.ClearResponseAndShowError(Response, ex.Message); }
    }

    private void BindDeptTree()
    {
        rootDeptPath = PublicAssistant.GetDeptPath(rootDeptOID, false);

        DataSet ds = PublicAssistant.GetDeptTreeData(rootDeptOID, 2, false, true, false, true);
        deptTable = ds.Tables[0];
        DataView dv = deptTable.DefaultView;
        // dv[0] below throws if the root row is absent; Page_Load's catch reports that error.
        dv.RowFilter = string.Format("oid = {0}", rootDeptOID);

        TreeNode root = new TreeNode();
        root.Value = dv[0]["oid"].ToString();
        root.Text = string.Format("<span id=\"depttn_{1}\" onclick=\"selthislnk()\">{0}</span>",
            HttpUtility.HtmlEncode(rootDeptPath), dv[0]["oid"]);
        root.ToolTip = dv[0]["shortname"].ToString();
        root.SelectAction = TreeNodeSelectAction.SelectExpand;

        root.NavigateUrl = string.Format("javascript:onseldept({0}, '{1}');", 
            dv[0]["oid"], JsStringContent(rootDeptPath));
       
        // Any isgroup value other than "0" gets the group icon.
        if (dv[0]["isgroup"].ToString() != "0")
        {
            root.ImageUrl = "../../Images/seltree/group.gif";
        }
        else
        {
            root.ImageUrl = "../../Images/seltree/dept.gif";
        }
        // Compared as strings because TreeNode.Value holds the oid text.
        if (root.Value == selDeptOID.ToString())
        {
            root.Selected = true;
            seldeptnamepath = rootDeptPath;
        }        
        theTree.Nodes.Add(root);

        BindChildNodes(root);
    }


    private void BindChildNodes(TreeNode node)
    {
        // A fresh view per call keeps each level's parentoid filter independent of the caller's
        // view.
        DataView dv = new DataView();
        dv.Table = deptTable;
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        
        // Always taking dv[0] works because the row is removed below, shrinking the view: for
        // parent 10 with children 11 and 12, row 11 is taken and removed, then row 12 is the only
        // row left.
        while(dv.Count > 0) 
        {
            DataRowView drv = dv[0];

            TreeNode child = new TreeNode();
            child.Value = drv["oid"].ToString();
            child.Text = string.Format("<span id=\"depttn_{1}\" onclick=\"selthislnk()\">{0}</span>", HttpUtility.HtmlEncode(drv["shortname"].ToString()), drv["oid"]);
            child.ToolTip = drv["shortname"].ToString();
            child.SelectAction = TreeNodeSelectAction.SelectExpand;
            
            if (drv["isgroup"].ToString() != "0")
            {
                child.ImageUrl = "../../Images/seltree/group.gif";
            }
            else
            {
                child.ImageUrl = "../../Images/seltree/dept.gif";
            }                     

            string pnamepath = drv["namepath"].ToString();
            // Example: namepath "A\B\C" with rootDeptPath "X\Y" becomes "X\Y\B\C". A namepath with
            // no backslash, or one at index 0, is kept whole and prefixed.
            if (rootDeptOID != 5000)
            {
                int xx = pnamepath.IndexOf("\\");
                if (xx > 0 && pnamepath.Length > xx)
                {
                    pnamepath = pnamepath.Substring(xx + 1);
                }
                pnamepath = rootDeptPath + "\\" + pnamepath;
            }
            child.NavigateUrl = string.Format("javascript:onseldept({0}, '{1}');", 
                drv["oid"], JsStringContent(pnamepath));
            if (child.Value == selDeptOID.ToString())
            {
                child.Selected = true;
                seldeptnamepath = pnamepath;
            }
            node.ChildNodes.Add(child);
            // Removing the row keeps it out of every later view, so the loop ends and no row is
            // added twice.
            deptTable.Rows.Remove(drv.Row);
            BindChildNodes(child);
        }
    }

    private static string JsStringContent(string s)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in s ?? "")
        {
            if (char.IsLetterOrDigit(c)) sb.Append(c);
            else sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }
}
