/*
 * Builds a department tree rooted at the DEPOID from the request. Each node links into MainFrame
 * with its DepOID and ShortName. BindTree loads the department list into dsDep and adds the root,
 * then InitDepTree recursively attaches children read from that same DataSet. When path=1, each
 * link also gets a path of URL-encoded names separated by an encoded backslash. The find button
 * searches the bound tree through the base class.
 */
#region

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using norviNia.EConsole.Business;

#endregion

public partial class UserControl_SelectUser_Left : BaseLeft
{
    /// <summary>
    /// Filled by BindTree and read by InitDepTree, so BindTree must run first. InitDepTree also
    /// removes rows from it as it consumes them.
    /// </summary>
    private DataSet dsDep;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
      
        if (!IsPostBack)
        {
            // DEPOID must be present on the first request; otherwise ToString on the missing value
            // throws before the tree is bound.
            SetViewState("DEPOID", Request["DEPOID"].ToString());
            BindTree();
        }
    }

    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        base.FindNodeLike(txtFindValue.Text, CtrlTree, true);
    }

    private void BindTree()
    {
        dsDep = new DepartmentBll().GetList("");
   
        var dv = new DataView();
        dv.Table = dsDep.Tables[0];
        CtrlTree.Nodes.Clear();

        // Only rows whose OID equals the requested id become root nodes.
        dv.RowFilter = string.Format("OID={0}", long.Parse(Request["DEPOID"].ToString()));
        foreach (DataRowView drv in dv)
        {
            var rootNode = new TreeNode();
            rootNode.Text = drv["ShortName"].ToString();
            
            rootNode.Value = drv["OID"].ToString();
            rootNode.ImageUrl = "../../../Images/Tree/Dep.gif";
            rootNode.Target = "MainFrame";

            rootNode.NavigateUrl = string.Format("Main.aspx?DepOID={0}&ShortName={1}", HttpUtility.UrlEncode(rootNode.Value),
                HttpUtility.UrlEncode(rootNode.Text));

            CtrlTree.Nodes.Add(rootNode);
            if (Request.QueryString["path"] == "1")
            {
                var path = HttpUtility.UrlEncode(rootNode.Text);
                // A node just added to the tree's root collection has no parent, so this loop does
                // not run and the path is just the root's encoded name.
                TreeNode parent = rootNode.Parent;
                while (parent != null)
                {
                    // %5C is an encoded backslash; a parent "A" and a child "B" give "A%5CB".
                    path = HttpUtility.UrlEncode(parent.Text) + @"%5C" + path;
                    parent = parent.Parent;
                }

                rootNode.NavigateUrl += string.Format("&path={0}", path);
            }

            InitDepTree(rootNode);
        }

        // Expands one level, so the root's direct children are visible on load.
        CtrlTree.ExpandDepth = 1;
    }

    private void InitDepTree(TreeNode aParentNode)
    {
        var dv = new DataView();
        dv.Table = dsDep.Tables[0];
        // Each recursion level uses its own view, filtered to rows whose PARENTOID is this node's
        // OID.
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);
        // Always reads index 0 because the removal below drops that row from the view, so the next
        // child shifts into its place. Without the removal the loop would not end.
        while (dv.Count > 0)
        {
            var ChildNode = new TreeNode();
            ChildNode.Text = dv[0]["ShortName"].ToString();
            ChildNode.Value = dv[0]["OID"].ToString();
            ChildNode.ImageUrl = "../../../Images/Tree/Dep.gif";
            ChildNode.Target = "MainFrame";

            ChildNode.NavigateUrl = string.Format("Main.aspx?DepOID={0}&ShortName={1}", HttpUtility.UrlEncode(ChildNode.Value),
                HttpUtility.UrlEncode(ChildNode.Text));

            aParentNode.ChildNodes.Add(ChildNode);
            if (Request.QueryString["path"] == "1")
            {
                var path = HttpUtility.UrlEncode(ChildNode.Text);
                TreeNode parent = ChildNode.Parent;
                while (parent != null)
                {
                    path = HttpUtility.UrlEncode(parent.Text) + @"%5C" + path;
                    parent = parent.Parent;
                }

                ChildNode.NavigateUrl += string.Format("&path={0}", path);
            }

            dsDep.Tables[0].Rows.Remove(dv[0].Row);
            InitDepTree(ChildNode);
        }
    }
}
