/*
 * Builds a whole department and work-group tree in one pass and links every node to a page in the
 * MainFrame frame. BindTree loads all departments once into dtDep, adds the start department as a
 * root, and then InitDepTree attaches children recursively by PARENTOID. Each row is removed from
 * dtDep as soon as it becomes a node, and this is what ends both loops. mainUrl comes from the
 * request through PageUrl, and btnFind_Click searches the finished tree.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Xml.Linq;

using norviNia.Web.Business.Console;




public partial class SelectOptions_SelectDepLeft : BasePage
{
    long data;
    protected string mainUrl = "";
    protected DataTable dtDep;
    protected DataTable dtWorkGroup;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        mainUrl = PageUrl(GetParaValue("mainUrl"));
        // Without depOid the tree starts at OID 1.
        data = GetParaValue("depOid") == "" ? 1 : long.Parse(GetParaValue("depOid"));
        if (!IsPostBack)
        {
            BindTree(data);
        }

    }

    //递归获取组织结构树
    private void BindTree(long depoid)
    {
        dtDep = DepBll.GetAllDep("");

        DataView dv = new DataView();
        dv.Table = dtDep;

        CtrlTree.Nodes.Clear();        
        dv.RowFilter = string.Format("oid={0}", depoid);
        // The filtered DataView follows dtDep, so removing the row just added lowers dv.Count and
        // ends the loop once every row with this OID has been used.
        while (dv.Count > 0)
        {
            //当前节点，添加为根节点
            TreeNode mainNode = new TreeNode();
            mainNode.Text = dv[0]["ShortName"].ToString();
            mainNode.Value = dv[0]["OID"].ToString();

            if (int.Parse(dv[0]["isgroup"].ToString()) != 0)
            {
                mainNode.ImageUrl = "../" + "Images/Treetop/WorkGroup.gif";//组
            }
            else
            {
                mainNode.ImageUrl = "../" + "Images/Treetop/Dep.gif";//部门
            }
            mainNode.Target = "MainFrame";
            // Parameters are appended with '&', so mainUrl must already carry its own query
            // string; the name is inserted without URL encoding.
            mainNode.NavigateUrl = string.Format("{0}&OID={1}&ShortName={2}", mainUrl, mainNode.Value, mainNode.Text);

            CtrlTree.Nodes.Add(mainNode);

            //去除该条记录
            dtDep.Rows.Remove(dv[0].Row);

            //第一次没有去调用方法，后面的调用的方法之中直接调用自己就行。
            InitDepTree(mainNode);
        }

        //默认展开两层
        CtrlTree.ExpandDepth = 1;

    }

    //根据父节点绑定父节点下面的节点
    private void InitDepTree(TreeNode aParentNode)
    {
        //在菜单里取出当前节点的所有子节点
        DataView dv = new DataView();
        dv.Table = dtDep;
        // Each recursion level opens its own view on the shared dtDep, so a row used deep in the
        // recursion also disappears from the views of its ancestors.
        dv.RowFilter = string.Format("PARENTOID={0}", aParentNode.Value);

        //如果没有子节点就返回
        while (dv.Count > 0)
        {
            // Taking row 0 and removing it before recursing means no row is attached twice. Even
            // parent links that form a loop come to an end, because a department that is already
            // placed is gone from dtDep.
            TreeNode sonNode = new TreeNode();
            sonNode.Text = dv[0]["ShortName"].ToString();
            sonNode.Value = dv[0]["OID"].ToString();


            if (int.Parse(dv[0]["isgroup"].ToString()) != 0)
            {
                sonNode.ImageUrl = "../" + "Images/Treetop/WorkGroup.gif";//组
            }
            else
            {
                sonNode.ImageUrl = "../" + "Images/Treetop/Dep.gif";//部门
            }
            sonNode.Target = "MainFrame";
            sonNode.NavigateUrl = string.Format("{0}&OID={1}&ShortName={2}", mainUrl, sonNode.Value, sonNode.Text);
            

            //增加到父节点
            aParentNode.ChildNodes.Add(sonNode);

            //去除
            dtDep.Rows.Remove(dv[0].Row);

            //如果有子节点递归处理
            InitDepTree(sonNode);
        }
    }
    private static string PageUrl(string url)
    {
        int colon = url.IndexOf(':');
        int end = url.IndexOfAny(new[] { '/', '?', '#' });
        if (colon >= 0 && (end < 0 || colon < end)
            && !url.StartsWith("http:", StringComparison.OrdinalIgnoreCase)
            && !url.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
        {
            return "";
        }
        return url;
    }

    protected void btnFind_Click(object sender, ImageClickEventArgs e)
    {
        // FindNodeLike is inherited from BasePage and receives the search text and the populated
        // tree.
        FindNodeLike(txtFindValue.Text, CtrlTree, true);
    }
}
