/*
 * Drives a department tree that loads lazily and whose nodes open mainUrl in the parent's
 * MainFrame with the node's OID, name and ExcUserOid. Page_Load reads the parameters and hides the
 * up and all links when asked. On first load it roots the tree at depOid or the configured root
 * and points MainFrame at that root. lkAll_Click and lklevel2_Click re-root both the tree and
 * MainFrame, at the configured root or at the top department that Page_Load computes. Deeper
 * levels arrive through CtrlTree_TreeNodePopulate and BindChildNode, and JudgeSub decides which
 * nodes can expand.
 */
using System;

using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using norviNia.Web.Business.Console;
using norviNia.Web.Common.SysBizInfo;
using System.Data.SqlClient;
using norviNia.Core.Database;




public partial class SelectOptions_SelectDepPostUserLeft : BasePage
{
    protected string mainUrl = "";
    long data;
    protected string ExcUserOid;
    protected string isUp;
    long DepRoot;
    protected string DepName;
    protected long topDep;
    private  readonly DatabaseHelper _dbHelper = new DatabaseHelper();
    protected string IsSessionClear;
    protected void Page_Load(object sender, EventArgs e)
    {
        SysBizString obizstring = SysBizString.Instance;
        DepRoot = obizstring.DepRoot;      
        IsSessionClear = GetParaValue("IsSessionClear");
        Response.CacheControl = "no-cache";
        mainUrl = PageUrl(GetParaValue("mainUrl"));
       
        ExcUserOid = GetParaValue("ExcUserOid");
        isUp = GetParaValue("isUp");
        string isAll = GetParaValue("isAll");
       

        // Only the exact value "0" hides these controls; a missing parameter leaves them visible.
        if (isUp == "0")
        {
            tableIsup.Visible = false;
        }
        if (isAll == "0")
        {
            lkAll.Visible = false;
        }
        if (GetParaValue("depOid") == "")
        {
          
                data = DepRoot;

          
        }
        else
        {
            data = long.Parse(GetParaValue("depOid"));
        }
     

        if (!IsPostBack)
        {
            BindTree(data);
          
            // Opens the first root node in MainFrame. This relies on BindTree having added at
            // least one node, since Nodes[0] is read directly. The whole URL is
            // JavaScript-string-encoded rather than URL-encoded, and unlike the click handlers it
            // also carries IsSessionClear.
            RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", HttpUtility.JavaScriptStringEncode(string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}&IsSessionClear={4}", mainUrl, CtrlTree.Nodes[0].Value, CtrlTree.Nodes[0].Text, ExcUserOid, IsSessionClear))));
        }
        // Computed on every request, postbacks included, because page fields do not survive
        // between requests, and lklevel2_Click runs after Page_Load and needs topDep and DepName.
        topDep = DepBll.GetTopDep(data);
        DepName = DepBll.GetDeptNameByOID(topDep);
    }


    /// <summary>
    /// Re-roots both the tree and the side frame at the configured department root.
    /// </summary>
    protected void lkAll_Click(object sender, EventArgs e)
    {
        // This local DepName hides the field of the same name; the field keeps the top
        // department's name.
        string DepName = DepBll.GetDeptNameByOID(DepRoot);
        RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", HttpUtility.JavaScriptStringEncode(string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, DepRoot, DepName, ExcUserOid))));
        BindTree(DepRoot);
    }

    protected void lklevel2_Click(object sender, EventArgs e)
    {

        RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", HttpUtility.JavaScriptStringEncode(string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl,topDep,DepName,ExcUserOid))));
        // BindTree clears the tree first, so this replaces the tree with one rooted at topDep.
        BindTree(topDep);
    }

    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }

    private static string PageUrl(string url)
    {
        int colon = url.IndexOf(':');
        int end = url.IndexOfAny(new[] { '/', '?', '#' });
        // Empties any URL that names a scheme other than http or https before its first '/', '?'
        // or '#'. A relative URL without a scheme passes unchanged, e.g.
        // "SelectDepPostUserMain.aspx" stays as it is, and an empty string stays empty.
        if (colon >= 0 && (end < 0 || colon < end)
            && !url.StartsWith("http:", StringComparison.OrdinalIgnoreCase)
            && !url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
        {
            return "";
        }
        return url;
    }

    protected void BindTree(long oid)
    {
        DataTable dt = DepBll.GetAllDep(string.Format("oid ={0}",  oid));
        // A null result returns before Nodes.Clear, so the previous tree stays in place.
        if (dt == null)
            return;
        CtrlTree.Nodes.Clear();
        foreach (DataRow drc in dt.Rows)
        {
            TreeNode tn = new TreeNode();
            tn.Text = drc["ShortName"].ToString();
            tn.Value = drc["OID"].ToString();
            if (int.Parse(drc["isgroup"].ToString()) != 0)
            {
                tn.ImageUrl = "../" + "Images/Treetop/WorkGroup.gif";//组
            }
            else
            {
                tn.ImageUrl = "../" + "Images/Treetop/Dep.gif";//部门
            }
            tn.Target = "MainFrame";
            // The query string starts here with '?', so mainUrl must not already carry one; names
            // are not URL-encoded.
            tn.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, tn.Value, tn.Text, ExcUserOid);
            if (JudgeSub(long.Parse(tn.Value)))
            {
                tn.PopulateOnDemand = true;
                tn.SelectAction = TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(tn);
        }
    }
    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            // Clearing first stops a repeated populate of the same node from adding its children
            // twice.
            node.ChildNodes.Clear();
            long oid = long.Parse(node.Value);
            // Every child is listed, groups included, and each gets its icon from isgroup.
            DataTable dt = DepBll.GetAllDep(string.Format("parentoid ={0}", oid));
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow drc in dt.Rows)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = drc["ShortName"].ToString();
                    tn.Value = drc["OID"].ToString();
                    if (int.Parse(drc["isgroup"].ToString()) != 0)
                    {
                        tn.ImageUrl = "../" + "Images/Treetop/WorkGroup.gif";//组
                    }
                    else
                    {
                        tn.ImageUrl = "../" + "Images/Treetop/Dep.gif";//部门
                    }

                    tn.Target = "MainFrame";
                    tn.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, tn.Value, tn.Text, ExcUserOid);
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

    protected bool JudgeSub(long oid)
    {
        try
        {
            // Any exception counts as having no children, so the node is shown without an expand
            // handle.
            int count = Convert.ToInt32(_dbHelper.ExecuteScalar("select count(*) from eng_department where parentoid = " + oid + " and isdeleted = 0"));

                if (count > 0)
                {
                    return true;
                }
            
        }
        catch { }
        return false;
    }
}
