/*
 * Shows a department tree whose root comes from the configured DepRoot and whose children load
 * only when a node is expanded. On first load it binds the root and sends the MainFrame frame to
 * the root's page. Each node links into MainFrame with mainUrl plus OID, ShortName and ExcUserOid.
 * Expansion goes through CtrlTree_TreeNodePopulate to BindChildNode, which filters
 * DepBll.GetUpDep(data) by the node's OID. JudgeSub decides whether a node gets an expander.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;
using System.Data;
using norviNia.Web.Business.Console;


public partial class SelectOptions_DepDownAndUpPath : BasePage
{
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();

    protected string mainUrl = "";
    protected string ExcUserOid;

    // 树结点过滤机构oid
    long data;
    long DepRoot = 0;
    /// <summary>
    /// 机构上下线树数据表
    /// </summary>
    protected DataTable dtUpAndDown = null;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        
        SysBizString sss = SysBizString.Instance;
        DepRoot = sss.DepRoot;
        Response.CacheControl = "no-cache";

        mainUrl = GetPageUrl(GetParaValue("mainUrl"));
        ExcUserOid = GetParaValue("ExcUserOid");

        // An empty depOid falls back to DepRoot; any other value must parse as a long or the
        // request throws.
        data = GetParaValue("depOid") == ""? DepRoot : long.Parse(GetParaValue("depOid"));

        if (!IsPostBack)
        {
            BindTree(DepRoot);
            // The whole URL is JavaScript-string-encoded so it can sit inside the quoted href
            // assignment; Nodes[0] is the first root row bound just above.
            RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", HttpUtility.JavaScriptStringEncode(string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, CtrlTree.Nodes[0].Value,CtrlTree.Nodes[0].Text,ExcUserOid)))); 
        }
    }

    /// <summary>
    /// Lets through relative URLs and URLs with an http or https scheme, and returns empty for any
    /// other scheme. A colon counts as a scheme only before the first '/', '?' or '#'. So
    /// "list.aspx?t=a:b" is kept, and "mailto:x" becomes "".
    /// </summary>
    private static string GetPageUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return url;
        }
        int colon = url.IndexOf(':');
        int end = url.IndexOfAny(new char[] { '/', '?', '#' });
        if (colon >= 0 && (end < 0 || colon < end))
        {
            string trimmed = url.Trim();
            if (!trimmed.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && !trimmed.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
            {
                return "";
            }
        }
        return url;
    }

    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }

    protected void BindTree(long oid)
    {
        DataTable dtRoot = DepBll.GetAllDep(string.Format("oid ={0}", oid));

        if (dtRoot == null)
        {
            return;
        }
        CtrlTree.Nodes.Clear();
        foreach (DataRow dr in dtRoot.Rows)
        {
            TreeNode tnode = new TreeNode();
            tnode.Text = dr["ShortName"].ToString();
            tnode.Value = dr["OID"].ToString();

            if (int.Parse(dr["isgroup"].ToString()) != 0)
            {
                tnode.ImageUrl = "../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                tnode.ImageUrl = "../Images/Treetop/Dep.gif";
            }

            tnode.Target = "MainFrame";
            tnode.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, tnode.Value,tnode.Text,ExcUserOid); 
            // Only nodes with undeleted children become expandable, so leaf departments show no
            // expand sign.
            if (JudgeSub(long.Parse(tnode.Value)))
            {
                tnode.PopulateOnDemand = true;
                tnode.SelectAction = TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(tnode);
        }
    }

    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            // The up-and-down table is fetched again on every expand and then narrowed to the rows
            // whose parentoid is this node's OID.
            dtUpAndDown = DepBll.GetUpDep(data);

            // Clearing first keeps a repeated populate from adding the same children twice.
            node.ChildNodes.Clear();

            long parentoid = long.Parse(node.Value);

            DataView dv = new DataView();
            dv.Table = dtUpAndDown;
            dv.RowFilter = string.Format("parentoid ={0}", parentoid);

            if (dv.Count > 0)
            {
                foreach (DataRowView dr in dv)
                {
                    TreeNode tnode = new TreeNode();
                    tnode.Text = dr["ShortName"].ToString();
                    tnode.Value = dr["OID"].ToString();
                    
                    if (int.Parse(dr["isgroup"].ToString()) != 0)
                    {
                        tnode.ImageUrl = "../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        tnode.ImageUrl = "../Images/Treetop/Dep.gif";
                    }

                    tnode.Target = "MainFrame";
                    tnode.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, tnode.Value, tnode.Text, ExcUserOid); 
                    if (JudgeSub(long.Parse(tnode.Value)))
                    {
                        tnode.PopulateOnDemand = true;
                        tnode.SelectAction = TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(tnode);
                }
            }
        }


    }


    protected bool JudgeSub(long oid)
    {
        try
        {
            // The count covers only rows with isdeleted = 0. Any database error is swallowed, and
            // the method then returns false, so the node is shown as having no children.
            int count = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));

            return count > 0;
        }
        catch
        {
        }

        return false;
    }
}
