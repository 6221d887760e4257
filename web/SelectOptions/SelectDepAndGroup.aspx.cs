/*
 * Shows a tree of departments and groups rooted at one department, and hands the clicked node back
 * to the opening window. Page_Load reads the root id on every request, but TopNodes adds the root
 * row only on the first request. Expanding a node posts back and raises CtrlTree_TreeNodePopulate,
 * which calls BindChildNode to load that node's direct children. Each node links to script that
 * sets window.returnValue to 'name$oid' and closes the window. JudgeSub decides whether a node
 * gets an expand marker.
 */
using System;
using System.Web.SessionState;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.Console;
using norviNia.Core.Database;

//选择部门控件[仅支持Eng_Department里的部门]
public class SelectOptions_SelectDepAndGroup : BasePage, IRequiresSessionState
{
    protected HtmlHead Head1;
    protected TreeView CtrlTree;
    protected HtmlForm form1;

    /// <summary>
    /// 当前的Profile
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }


    /// <summary>
    /// 当前的ApplicationInstance
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Used only by JudgeSub to count child rows.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Root department oid, recomputed on every load and read by TopNodes.
    /// </summary>
    long data = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // When depOid reads as empty, DepRoot is used. Any other value must parse as a long, or
        // long.Parse throws.
        data = GetParaValue("depOid") == "" ? norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot : long.Parse(GetParaValue("depOid"));
        // Only the first request adds the root. On postbacks the tree's nodes come back from its
        // saved state, and only expanded nodes get new children.
        if (! Page.IsPostBack)
        {
            TopNodes();
        }
    }

    /// <summary>
    /// 绑定TopNodes
    /// </summary>
    private void TopNodes()
    {
        // The filter is on oid, so only the root's own row comes back. A null table leaves the
        // tree empty.
        DataTable dt = DepBll.GetAllDep(string.Format("oid ={0}", data));
        if (dt == null)
        {
            return;
        }

        TreeNode tnTemp;

        foreach (DataRow dr in dt.Rows)
        {
            tnTemp = new TreeNode();
            tnTemp.Text = dr["ShortName"].ToString();
            tnTemp.Value = dr["OID"].ToString();
            // A nonzero isgroup marks a group and gets the group icon; 0 gets the department icon.
            // A non-numeric value throws.
            if (int.Parse(dr["isgroup"].ToString()) != 0)
            {
                tnTemp.ImageUrl = "../Images/Treetop/WorkGroup.gif";
            }
            else
            {
                tnTemp.ImageUrl = "../Images/Treetop/Dep.gif";
            }
            // For example, Text "Sales" and Value "12" give
            // "javascript:window.returnValue='Sales$12'; window.close(); ".
            tnTemp.NavigateUrl = string.Format("javascript:window.returnValue='{0}${1}'; window.close(); ", ToScriptString(tnTemp.Text), ToScriptString(tnTemp.Value));

            // Only nodes with at least one undeleted child become expandable, so leaves show no
            // marker. Each node costs one count query.
            if (JudgeSub(long.Parse(tnTemp.Value)))
            {
                tnTemp.PopulateOnDemand = true;
                tnTemp.SelectAction = TreeNodeSelectAction.Select;
            }
            CtrlTree.Nodes.Add(tnTemp);
        }

    }


    /// <summary>
    /// 绑定节点
    /// </summary>
    /// <param name="node"></param>
    private void BindChildNode(TreeNode node)
    {
        // A null node adds nothing.
        if (node != null)
        {
            long oid = long.Parse(node.Value);
            // Loads the direct children only; grandchildren wait until their own parent is
            // expanded.
            DataTable dt = DepBll.GetAllDep(string.Format("parentoid ={0}", oid));

            if (dt.Rows.Count > 0)
            {
                TreeNode tnTemp;
                foreach (DataRow dr in dt.Rows)
                {
                    tnTemp = new TreeNode();
                    tnTemp.Text = dr["ShortName"].ToString();
                    tnTemp.Value = dr["OID"].ToString();
                    if (int.Parse(dr["isgroup"].ToString()) != 0)
                    {
                        tnTemp.ImageUrl = "../Images/Treetop/WorkGroup.gif";
                    }
                    else
                    {
                        tnTemp.ImageUrl = "../Images/Treetop/Dep.gif";
                    }
                    tnTemp.NavigateUrl = string.Format("javascript:window.returnValue='{0}${1}';window.close(); ", ToScriptString(tnTemp.Text), ToScriptString(tnTemp.Value));
                    if (JudgeSub(long.Parse(tnTemp.Value)))
                    {
                        tnTemp.PopulateOnDemand = true;
                        tnTemp.SelectAction = TreeNodeSelectAction.Select;
                    }
                    node.ChildNodes.Add(tnTemp);
                }
            }
           
        }
    }

    /// <summary>
    /// 转换为javascript:地址中的字符串内容
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string ToScriptString(string value)
    {
        return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
    }

    /// <summary>
    /// Runs on the expand postback for a node marked PopulateOnDemand.
    /// </summary>
    protected void CtrlTree_TreeNodePopulate(object sender, TreeNodeEventArgs e)
    {

        BindChildNode(e.Node);

    }



    /// <summary>
    /// 是否存在子节点
    /// </summary>
    /// <param name="oid"></param>
    /// <returns></returns>
    protected bool JudgeSub(long oid)
    {
        // Counts undeleted eng_department rows whose parentoid is the given oid. Any exception
        // from the query or the conversion is swallowed and yields false, so the node shows as a
        // leaf.
        try
        {
            int i = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_department where parentoid = {0} and isdeleted = 0", oid)));
            return i > 0;
        }

        catch
        {
        }

        return false;
    }

}
