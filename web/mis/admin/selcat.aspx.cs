/*
 * Builds a selectable category tree from the MIS_TBCATALOG table on the first page load.
 * Query-string ids mark one node as preselected, one as not selectable and one whose subtree is
 * dropped. A root node is added first, and whether it can be picked depends on canselroot.
 * Top-level rows sorted by orderid hang under the root, and BindChildNodes fills each branch
 * recursively. Selectable nodes navigate to a javascript: call of setSelCat with the escaped oid
 * and name path, and the ancestors of the preselected node are expanded last.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;

public class mis_admin_selcat : BasePageMIS
{
    DataTable dtTree;
    long selOID;
    long noselOID;
    long removeOID;
    protected TreeView theTree;
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A missing or non-numeric value leaves the field at 0, and a removeOID of 0 skips the
            // removal step.
            long.TryParse(this.Request.QueryString["seloid"], out selOID);
            long.TryParse(this.Request.QueryString["noseloid"], out noselOID);
            long.TryParse(this.Request.QueryString["rmoid"], out removeOID);
            try
            {
                TreeNode top = new TreeNode();
                top.Text = "(根目录)";
                if (Request.QueryString["canselroot"] == "1")
                {
                    top.SelectAction = TreeNodeSelectAction.SelectExpand;
                    top.NavigateUrl = "javascript:setSelCat('', '');";
                }
                else
                {
                    top.SelectAction = TreeNodeSelectAction.Expand;
                    top.Text = string.Format("<span class=\"ndnosel\">{0}</span>", top.Text);
                }
                theTree.Nodes.Add(top);
                dtTree = PublicAssistant.ecoGetTreeDataTable("MIS_TBCATALOG", 0);
                DataView temp = dtTree.DefaultView;
                temp.Sort = "orderid";
                temp.RowFilter = "parentoid is null";
                foreach (DataRowView rowView in temp)
                {
                    TreeNode node = createNode(rowView.Row);
                    top.ChildNodes.Add(node);
                    this.BindChildNodes(node);
                }
                // The search covers everything under the root, so removing the node drops its
                // whole subtree, including a preselected node inside it.
                if (removeOID > 0)
                {
                    TreeNode node = this.findNode(top.ChildNodes, removeOID.ToString());
                    if (node != null)
                    {
                        if (node.Parent == null)
                        {
                            theTree.Nodes.Remove(node);
                        }
                        else
                        {
                            node.Parent.ChildNodes.Remove(node);
                        }
                    }
                }
                // SelectedNode is set only when createNode matched selOID; each ancestor is
                // expanded so that node shows when the page opens.
                if (theTree.SelectedNode != null)
                {
                    for (TreeNode node = theTree.SelectedNode.Parent; node != null; node = node.Parent)
                    {
                        node.Expand();
                    }

                    theTree.SelectedNode.Expand();
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            }
        }
    }

    /// <summary>
    /// Each pass takes the first row of the filtered, sorted view and deletes it from dtTree, which
    /// shrinks the view; the loop ends when this parent has no rows left. For example, if parent 5
    /// has children 7 (orderid 1) and 9 (orderid 2), 7 and its subtree are built before 9.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView temp = new DataView();
        temp.Table = dtTree;
        temp.Sort = "orderid";
        temp.RowFilter = string.Format("parentoid = {0}", node.Value);
        while (temp.Count > 0)
        {
            DataRowView rowView = temp[0];
            TreeNode childNode = createNode(rowView.Row);
            node.ChildNodes.Add(childNode);
            dtTree.Rows.Remove(rowView.Row);
            this.BindChildNodes(childNode);
        }
    }
    private TreeNode createNode(DataRow row)
    {
        TreeNode node = new TreeNode();
        node.Text = HttpUtility.HtmlEncode(row["name"].ToString());
        node.Value = row["oid"].ToString();
        node.ImageUrl = "../../Images/Treetop/Catalog.gif";
        // The noselOID check comes first, so a node equal to both noselOID and selOID shows as
        // expand-only and is never selected.
        if (node.Value == noselOID.ToString())
        {
            node.SelectAction = TreeNodeSelectAction.Expand;
            node.Text = string.Format("<span class=\"ndnosel\">{0}</span>", node.Text);
        }
        else
        {
            node.SelectAction = TreeNodeSelectAction.SelectExpand;
            node.NavigateUrl = string.Format("javascript:setSelCat('{0}', '{1}');", EncodeJsArgument(row["oid"].ToString()), EncodeJsArgument(row["eco_namepath"].ToString()));

            if (node.Value == selOID.ToString())
            {
                node.Selected = true;
            }
        }
        return node;
    }
    private static string EncodeJsArgument(string value)
    {
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '_' || c == '.')
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }
    /// <summary>
    /// Depth-first, preorder search with a case-insensitive comparison; it returns the first match,
    /// or null if no node matches.
    /// </summary>
    private TreeNode findNode(TreeNodeCollection nodes, string val)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.Value != null && node.Value.ToString().ToLower() == val.ToLower())
                return node;
            TreeNode temp = findNode(node.ChildNodes, val);
            if (temp != null)
            {
                return temp;
            }
        }
        return null;
    }
    /// <summary>
    /// Casts the request's profile to the default profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
}
