using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Web.Business.Console;
using norviNia.Web.Common.SysBizInfo;

public partial class SelectOptions_DepDownAndUpPath : BasePage
{
    /// <summary>
    /// Target page for every tree link and for the first frame load, already filtered through
    /// PageUrl. Each node adds OID, ShortName and ExcUserOid to it as URL-encoded query values.
    /// </summary>
    protected string mainUrl = "";
    /// <summary>
    /// Department id from the depOid query parameter, or DepRoot when that parameter is empty.
    /// BindChildNode passes it to DepBll.GetUpDep on every expansion.
    /// </summary>
    long data;
    protected string ExcUserOid;

    long DepRoot ;
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
    protected void Page_Load(object sender, EventArgs e)
    {
        SysBizString txtData = SysBizString.Instance;
        DepRoot = txtData.DepRoot;

        Response.CacheControl = "no-cache";
        mainUrl = PageUrl(GetParaValue("mainUrl"));
        ExcUserOid = GetParaValue("ExcUserOid");
        data = GetParaValue("depOid") == "" ? DepRoot : long.Parse(GetParaValue("depOid"));
        // Only the first request rebuilds the tree from DepRoot and sends the parent page's
        // MainFrame to the first root node, so postbacks keep the expanded tree and the current
        // frame.
        if (!IsPostBack)
        {
            BindTree(DepRoot);
            string startUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, HttpUtility.UrlEncode(CtrlTree.Nodes[0].Value), HttpUtility.UrlEncode(CtrlTree.Nodes[0].Text), HttpUtility.UrlEncode(ExcUserOid));
            RegisterClientScript(string.Format("parent.MainFrame.location.href ='{0}'", HttpUtility.JavaScriptStringEncode(startUrl)));
        }

    }

    /// <summary>
    /// Returns the url unchanged when it is empty, has no colon, or has a '/', '?' or '#' before
    /// its first colon, so relative paths such as "/a.aspx?t=1:2" pass through. Otherwise it keeps
    /// the url only when the scheme is http or https and returns "" for any other scheme, so
    /// "mailto:x" becomes "".
    /// </summary>
    private static string PageUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return url;
        }
        int colon = url.IndexOf(':');
        int end = url.IndexOfAny(new char[] { '/', '?', '#' });
        if (colon < 0 || (end >= 0 && end < colon))
        {
            return url;
        }
        string scheme = url.Substring(0, colon).Trim().ToLowerInvariant();
        return scheme == "http" || scheme == "https" ? url : "";
    }
    protected DataTable dtUpAndDown;
    /// <summary>
    /// Raised by the TreeView the first time a node marked PopulateOnDemand is expanded.
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }
    //绑定根部点
    protected void BindTree(long oid)
    {
        DataTable dtUpAndDown = DepBll.GetAllDep(string.Format("oid ={0}",oid));
        if (dtUpAndDown == null)
        {
            return;
        }
        CtrlTree.Nodes.Clear();
        foreach (DataRow dr in dtUpAndDown.Rows)
        {
            TreeNode NewNode = new TreeNode();
            NewNode.Text = dr["ShortName"].ToString();
            NewNode.Value = dr["OID"].ToString();
            // A non-zero isgroup shows the work-group icon; zero shows the department icon.
            if (int.Parse(dr["isgroup"].ToString()) != 0)
            {
                NewNode.ImageUrl = "../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                NewNode.ImageUrl = "../Images/Treetop/Dep.gif";
            }
            NewNode.Target = "MainFrame";
            NewNode.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, HttpUtility.UrlEncode(NewNode.Value), HttpUtility.UrlEncode(NewNode.Text), HttpUtility.UrlEncode(ExcUserOid));
            // Only nodes that have children get PopulateOnDemand, so leaf nodes show no expand
            // control and never reach CtrlTree_TreeNodePopulate.
            if (JudgeSub(long.Parse(NewNode.Value)))
            {
                NewNode.PopulateOnDemand = true;
                NewNode.SelectAction = TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(NewNode);
        }
    }

    private void BindChildNode(TreeNode node)
    {
        if (node != null)
        {
            // The full GetUpDep result for data is fetched again on each expansion and then
            // filtered here, so only rows whose parentoid equals this node's OID become its
            // children.
            dtUpAndDown = DepBll.GetUpDep(data);
            node.ChildNodes.Clear();
            long ParentId = long.Parse(node.Value);
            DataView Dv = new DataView();
            Dv.Table = dtUpAndDown;
            Dv.RowFilter = string.Format("parentoid ={0}", ParentId);
            if (Dv.Count > 0)
            {
                foreach (DataRowView Drv in Dv)
                {
                    TreeNode NewNode = new TreeNode();
                    NewNode.Text = Drv["ShortName"].ToString();
                    NewNode.Value = Drv["OID"].ToString();
                    if (int.Parse(Drv["isgroup"].ToString()) != 0)
                    {
                        NewNode.ImageUrl = "../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        NewNode.ImageUrl = "../Images/Treetop/Dep.gif";
                    }
                    NewNode.Target = "MainFrame";
                    NewNode.NavigateUrl = string.Format("{0}?OID={1}&ShortName={2}&ExcUserOid={3}", mainUrl, HttpUtility.UrlEncode(NewNode.Value), HttpUtility.UrlEncode(NewNode.Text), HttpUtility.UrlEncode(ExcUserOid));
                    if (JudgeSub(long.Parse(NewNode.Value)))
                    {
                        NewNode.PopulateOnDemand = true;
                        NewNode.SelectAction = TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(NewNode);
                }
            }
        }
    }

    /// <summary>
    /// Counts departments with isdeleted = 0 whose parentoid is oid. It returns true for a count
    /// above zero, and false for zero or when the query or conversion throws.
    /// </summary>
    protected bool JudgeSub(long oid)
    {
        try
        {
            int res = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            if (res > 0)
            {
                return true;
            }
        }
        catch
        {
        }
        return false;
    }
}
