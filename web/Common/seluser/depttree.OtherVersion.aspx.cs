/*
 * Builds a department tree for a picker page from a root department given in the query string,
 * marks the department named by seloid as selected, and tells the parent frame which department
 * and name path are chosen at the start. Page_Load checks the login and the root, then
 * BindDeptTree adds the root node and BindChildNodes recursively attaches descendants from one
 * DataTable, removing rows as it goes. The selected node's name path is captured in
 * seldeptnamepath during binding, so the startup script can only be built after BindDeptTree has
 * run. Each node's text is a span with id depttn_<oid>, which the startup script looks up to bold
 * the selection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Utility;
using norviNia.Core.Security;
using norviNia.Core.Model;
using norviNia.Core.Locale;
using norviNia.Core.ApplicationSetting;
using norviNia.Core.Globalization;
using norviNia.Core.Workflow;
using norviNia.Core.Database;
using norviNia.Core.AjaxControls;
using norviNia.ApplicationAdapters.DataBaseAdapter;

public class common_seluser_depttree : System.Web.UI.Page
{
    protected TreeView theTree;
    protected HtmlForm form1;

    DatabaseHelper dbHelper = new DatabaseHelper();

    /// <summary>
    /// Display path of the root department; used as the root node's text and as the prefix of child
    /// name paths.
    /// </summary>
    private String rootDeptPath = "";
    /// <summary>
    /// Name path of the selected department; stays empty until a node matching seloid is bound or
    /// the first node is selected by default.
    /// </summary>
    private String seldeptnamepath = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        // TryParse leaves 0 for a missing or non-numeric root, and the next check rejects it.
        long.TryParse(Request.QueryString["root"], out rootDeptOID);
        if (rootDeptOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        // A missing seloid stays 0, so no node matches and the first node is selected below.
        long.TryParse(Request.QueryString["seloid"], out selDeptOID);
        try
        {
            BindDeptTree();
            // Falls back to the root node when seloid matched nothing, and uses the root's path as
            // the selected path.
            if (theTree.SelectedNode == null && theTree.Nodes.Count > 0)
            {
                theTree.Nodes[0].Select();
                seldeptnamepath = rootDeptPath;
            }
            if (theTree.SelectedNode != null)
            {
                // Expands every ancestor so the selected node is visible when the page opens.
                for (TreeNode tn = theTree.SelectedNode.Parent; tn != null; tn = tn.Parent)
                {
                    tn.Expand();
                }

                // The node value is the oid, so depttn_{0} names the same span built into the node
                // text; the name path is JavaScript-encoded because it is placed inside quotes.
                ClientScript.RegisterStartupScript(this.GetType(), "initdeptJSa423j",
                    string.Format(NewAssistant.JSFormatStringWithinTryCatch,
                        string.Format("document.all.depttn_{0}.style.fontWeight = \"bold\";oldselnode = document.all.depttn_{0}; top._initdeptoid = {0};" +
                                "top._initdeptnamepath = '{1}';top.initdept();", theTree.SelectedNode.Value, HttpUtility.JavaScriptStringEncode(seldeptnamepath))
                                ));
            }

        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // Other errors, including a missing root row in BindDeptTree, replace the page with
            // the exception message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private DataTable deptTable;
    private long rootDeptOID = 0;
    private long selDeptOID = 0;

    /// <summary>
    /// 绑定树结构
    /// </summary>
    private void BindDeptTree()
    {
        rootDeptPath = PublicAssistant.GetDeptPath(rootDeptOID, false);
        DataSet ds = PublicAssistant.GetDeptTreeData(rootDeptOID, 2, false, true, false, true);

        deptTable = ds.Tables[0];
        DataView topNodeView = deptTable.DefaultView;
        // The default view is filtered to the single root row; if no row matches, indexing [0]
        // throws and Page_Load reports the error.
        topNodeView.RowFilter = string.Format("oid = {0}", rootDeptOID);

        TreeNode rootNode = new TreeNode();
        rootNode.Value = topNodeView[0]["oid"].ToString();
        rootNode.Text = string.Format("<span id=\"depttn_{1}\" onclick=\"selthislnk()\">{0}</span>", HttpUtility.HtmlEncode(rootDeptPath), topNodeView[0]["oid"]);

        rootNode.ToolTip = topNodeView[0]["shortname"].ToString();
        rootNode.SelectAction = TreeNodeSelectAction.SelectExpand;
        // Clicking the root calls onseldept with its oid and the encoded root path.
        rootNode.NavigateUrl = string.Format("javascript:onseldept({0}, '{1}');", topNodeView[0]["oid"], ScriptUrlText(rootDeptPath));
        // isgroup is compared as text, so any value other than "0" gets the group icon.
        if (topNodeView[0]["isgroup"].ToString() != "0")
        {
            rootNode.ImageUrl = "../../Images/seltree/group.gif";
        }
        else
        {
            rootNode.ImageUrl = "../../Images/seltree/dept.gif";
        }
        if (rootNode.Value == selDeptOID.ToString())
        {
            rootNode.Selected = true;
            seldeptnamepath = rootDeptPath;
        }
        theTree.Nodes.Add(rootNode);


        //添加子节点
        BindChildNodes(rootNode);

    }

    /// <summary>
    /// Encodes text for a quoted JavaScript string, then turns % into %25 because a javascript: URL
    /// is percent-decoded before the script runs; for example 50% becomes 50%25 and decodes back to
    /// 50%.
    /// </summary>
    private static string ScriptUrlText(string text)
    {
        return HttpUtility.JavaScriptStringEncode(text).Replace("%", "%25");
    }

    /// <summary>
    /// Attaches the rows whose parentoid equals this node's oid, each followed at once by its own
    /// subtree, so the tree is filled depth first.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView viewer = new DataView();
        viewer.Table = deptTable;
        viewer.RowFilter = String.Format("parentoid = {0}", node.Value);
        while (viewer.Count > 0)
        {
            DataRowView drv = viewer[0];

            TreeNode childNode = new TreeNode();
            childNode.Value = drv["oid"].ToString();
            childNode.Text = string.Format("<span id=\"depttn_{1}\" onclick=\"selthislnk()\">{0}</span>",
                HttpUtility.HtmlEncode(drv["shortname"].ToString()), drv["oid"]);
            childNode.ToolTip = drv["shortname"].ToString();
            childNode.SelectAction = TreeNodeSelectAction.SelectExpand;
            if (drv["isgroup"].ToString() != "0")
            {
                childNode.ImageUrl = "../../Images/seltree/group.gif";
            }
            else
            {
                childNode.ImageUrl = "../../Images/seltree/dept.gif";
            }
            string namepath = drv["namepath"].ToString();
            // For any root other than 5000, the first segment of the stored path is replaced by
            // the root's path: with namepath A\B\C and root path X\Y the result is X\Y\B\C. A path
            // without a backslash is kept whole and only prefixed.
            if (rootDeptOID != 5000)
            {
                int idx = namepath.IndexOf("\\");
                if (idx > 0 && namepath.Length > idx)
                {
                    namepath = namepath.Substring(idx + 1);
                }
                namepath = rootDeptPath + "\\" + namepath;
            }
            childNode.NavigateUrl = string.Format("javascript:onseldept({0}, '{1}');", drv["oid"], ScriptUrlText(namepath));
            // Records the path of the matching node so Page_Load can pass it to the parent frame.
            if (childNode.Value == selDeptOID.ToString())
            {
                childNode.Selected = true;
                seldeptnamepath = namepath;
            }
            node.ChildNodes.Add(childNode);
            // Removing the row also drops it from the filtered view; without this, viewer[0] would
            // stay the same row and the loop would not end, and a row could be added more than
            // once.
            deptTable.Rows.Remove(drv.Row);

            BindChildNodes(childNode);
        }
    }

}
