/*
 * Shows a department picker tree that hands the chosen department back to the window that opened
 * it. Page_Load takes the start department from the depOid parameter, or from the configured root,
 * and on first load only TopNodes adds it as the tree's root. Deeper levels are fetched one level
 * at a time when the user expands a node, through CtrlTree_TreeNodePopulate and BindChildNode.
 * JudgeSub decides for each node whether it gets an expand handle.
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
public partial class SelectOptions_SelectDepExcGroup : BasePage
{
    long data;
    private  readonly DatabaseHelper _dbHelper = new DatabaseHelper();

    string OnlyRoot;

    protected string curDepoid="";
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // A missing depOid arrives as an empty string and falls back to the configured root; any
        // other value must parse as a long, or Page_Load throws.
        if (GetParaValue("depOid") == "")
        {
                data = SysBizString.Instance.DepRoot;

          
        }
        else
        {
            data = long.Parse(GetParaValue("depOid"));
        }
        // These are read on postbacks too, because expanding a node runs BindChildNode in a later
        // request that filters by curDepoid and OnlyRoot.
        curDepoid = GetParaValue("curDepoid");
        OnlyRoot = GetParaValue("OnlyRoot");
        if (!IsPostBack)
        {
            TopNodes();
        }
    }
    private void TopNodes()
    {
        DataTable dt = DepBll.GetAllDep(string.Format("oid ={0}", data));
        if (dt == null)
            return;
        foreach (DataRow drc in dt.Rows)
        {
            TreeNode tn = new TreeNode();
            tn.Text = drc["ShortName"].ToString();
            tn.Value = drc["OID"].ToString();
            tn.ImageUrl = "../" + "Images/Treetop/Dep.gif";
            // Clicking a node runs script that sets window.returnValue to "ShortName:OID" and
            // closes the dialog; both parts are JavaScript-string-encoded so that a quote in a
            // name does not end the literal.
            tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}:{1}';window.close(); ", HttpUtility.JavaScriptStringEncode(tn.Text), HttpUtility.JavaScriptStringEncode(tn.Value));
            // Only nodes with at least one child get PopulateOnDemand, so the tree raises
            // TreeNodePopulate for them when expanded and shows the rest as leaves.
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
            long oid = long.Parse(node.Value);
          
            var dt = new DataTable();
            // Only non-group children (isgroup=0) are listed here.
            dt =DepBll.GetAllDep(string.Format("parentoid ={0} and isgroup=0", oid));
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow drc in dt.Rows)
                {
                    // The department whose OID equals curDepoid is left out, and so is everything
                    // below it; e.g. curDepoid "15" drops the child with OID 15. An empty
                    // curDepoid keeps every child.
                    if (curDepoid == "" || curDepoid != drc["OID"].ToString())
                    {
                        TreeNode tn = new TreeNode();
                        tn.Text = drc["ShortName"].ToString();
                        tn.Value = drc["OID"].ToString();
                        tn.ImageUrl = "../" + "Images/Treetop/Dep.gif";
                        tn.NavigateUrl = string.Format("javascript:window.returnValue='{0}:{1}';window.close(); ", HttpUtility.JavaScriptStringEncode(tn.Text), HttpUtility.JavaScriptStringEncode(tn.Value));
                        // A non-empty OnlyRoot stops expansion here: children are added without
                        // PopulateOnDemand, so the tree never goes deeper than the root plus one
                        // level.
                        if (JudgeSub(long.Parse(tn.Value)) && OnlyRoot == "")
                        {
                            tn.PopulateOnDemand = true;
                            tn.SelectAction = TreeNodeSelectAction.Select;
                        }
                        node.ChildNodes.Add(tn);
                    }
                }
            }
        }
    }
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {
        BindChildNode(e.Node);
    }
    protected bool JudgeSub(long oid)
    {
        // Counts non-deleted departments whose parent is oid; any exception is swallowed and
        // yields false, so the node is shown as a leaf.
        try
        {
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
