/*
 * Builds a checkbox tree of departments for picking several at once, then returns the checked ones
 * to the window that opened the page. Page_Load reads the root department id and the
 * already-selected ids on every request. On the first load, TopNodes adds the root and binds its
 * children at once. Deeper levels are added only when a node is expanded, through
 * CtrlTree_TreeNodePopulate and BindChildNode. JudgeSub decides whether a node can expand, and
 * HaveSelect pre-checks ids found in SelectDepoids. On OK, the checked nodes are joined into
 * window.returnValue and the window closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Database;
using System.Web.Configuration;
using norviNia.Web.Business.Console;


public partial class SelectOptions_SelectBulletinNotice_SelectMultipyDep : BasePage
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // An empty depOid falls back to the configured root department; any other value must parse
        // as a long or the request throws.
        data = GetParaValue("depOid") == "" ? norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot : long.Parse(GetParaValue("depOid"));
        // A colon-separated list of department ids, such as "12:15", that start out checked.
        SelectDepoids =  GetParaValue("SelectDepoids");
        if (!IsPostBack)
        {
            TopNodes();
        }
        
    }
    private void TopNodes()
    {
        // A null table leaves the tree empty.
        DataTable dt = DepBll.GetAllDep(string.Format("oid ={0}",data));
        if (dt == null)
            return;
        foreach (DataRow dr in dt.Rows)
        {
            TreeNode tn = new TreeNode();
            tn.Text = dr["ShortName"].ToString();
            tn.Value = dr["OID"].ToString();
            tn.ImageUrl = "../../Images/Treetop/Dep.gif";
            tn.NavigateUrl = "";
            if (HaveSelect(tn.Value))
            {
                tn.Checked = true;
            }
            // Only nodes that have sub-departments get PopulateOnDemand, so leaf nodes show no
            // expand icon.
            if (JudgeSub(long.Parse(tn.Value)))
            {
                tn.PopulateOnDemand = true;
                tn.SelectAction = TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(tn);
        }


        // Only the first top node has its children bound before the tree is shown; deeper levels
        // load on demand.
        if (CtrlTree.Nodes.Count > 0)
        {
            BindChildNode(CtrlTree.Nodes[0]);
            CtrlTree.Nodes[0].Expand();
        }

    }
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            long parentoid = long.Parse(node.Value);
            DataTable dt = new DataTable();
            // Only departments with isgroup=0 are listed as children.
            dt = DepBll.GetAllDep(string.Format("parentoid ={0} and isgroup=0", parentoid));
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = dr["ShortName"].ToString();
                    tn.Value = dr["OID"].ToString();
                    tn.ImageUrl = "../../Images/Treetop/Dep.gif";
                    tn.NavigateUrl = "";

                    if (HaveSelect(tn.Value))
                    {
                        tn.Checked = true;
                    }

                    if (JudgeSub(long.Parse(tn.Value)))
                    {
                        tn.PopulateOnDemand = true;
                        tn.SelectAction = TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(tn);
                }
            }
        }
    }
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        // The first node's children are bound before it is expanded (Mono populates it again on Expand).
        if (e.Node.ChildNodes.Count == 0) BindChildNode(e.Node);
    }
    /// <summary>
    /// Counts non-deleted departments under oid; any exception yields false, so the node is shown
    /// as a leaf.
    /// </summary>
    protected bool JudgeSub(long oid)
    {

        try
        {
            int count = Convert.ToInt32(_dbHelper.ExecuteScalar(String.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            return count > 0;
        }
        catch
        {

        }


        return false;
    }
    protected void CtrlTree_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        // Runs only when a postback happens, and shows the node's department id.
        Alert(e.Node.Value);
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        string checknode = "";

        // For checked nodes A (3) and B (7), this builds "A:3|B:7|"; TrimEnd then turns it into
        // "A:3|B:7".
        for (int i = 0; i < CtrlTree.CheckedNodes.Count; i++)
        {
            checknode += CtrlTree.CheckedNodes[i].Text + ":" + CtrlTree.CheckedNodes[i].Value + "|";
        }
        checknode = checknode.TrimEnd('|');
        // JavaScriptStringEncode escapes quotes so the result stays inside the single-quoted
        // literal.
        string script = string.Format("<SCRIPT language=\"JavaScript\"> window.returnValue='{0}'; window.close(); </SCRIPT>", HttpUtility.JavaScriptStringEncode(checknode));
        Response.Write(script);
    }
    protected void btnCancle_Click(object sender, EventArgs e)
    {        
        string script= string.Format("<SCRIPT language=\"JavaScript\"> window.close(); </SCRIPT>");
        Response.Write(script);
    }


    private long data;
    protected string SelectDepoids;
    /// <summary>
    /// Filled from SelectDepoids on the first HaveSelect call and reused for the rest of the
    /// request.
    /// </summary>
    private string[] seloids;

    protected bool HaveSelect(string depoid)
    {
        if (seloids == null)
        {
            if (string.IsNullOrEmpty(SelectDepoids))
                seloids = new string[0];
            else
                seloids = SelectDepoids.Split(':');
        }
        for (int i = 0; i < seloids.Length; i++)
        {
            // An id is pre-checked only on an exact string match.
            if (seloids[i] == depoid)
                return true;
        }
        return false;
    }
}
