/*
 * Builds the business-catalog tree for the root department on the first request. BindTree loads
 * all catalog rows of that department into ds once, adds the department as the root node, then
 * adds each top-level catalog and hands it to InitTree, which recursively attaches descendants by
 * filtering ds in memory. Every catalog node opens Main.aspx in MainFrame with its OID, its
 * encoded name and a nobiz flag taken from its top-level catalog. ds and currootoid are state
 * shared by the two methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using norviNia.Core;
using System.Collections.Generic;

public class DepAdmin_DEPTBUSINESSCATALOG_left : BaseLeft, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// InitTree removes rows from its first table as it binds them, so during a build the table
    /// holds only rows not yet bound.
    /// </summary>
    DataSet ds;
    /// <summary>
    /// Holds the top-level catalog being bound; InitTree reads it, so every descendant carries that
    /// catalog's nobiz value.
    /// </summary>
    private long currootoid;
    protected HtmlHead Head1;
    protected TreeView CtrlTree;
    protected HtmlForm form1;
    /// <summary>
    /// 有可能出现在经营单位体系的目录，
    /// 这些目录属于包含经营单位的，没法隔离
    /// 但其商品往往属于，某个虚拟供应商，
    /// 那么当商品目录为这些特定值的时候，需要排除，
    /// 当用户是供应商时，如果排除了，选择目录的界面就没法用
    /// 所以，形成这样一种特殊的包含关系
    /// </summary>
    List<long> excludeDeptCatOIDs = NewAssistant.ExcludeDeptCatOIDs;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            //得到递归树形菜单数据源
            BindTree();
            //获得树型对象状态
            base.SetTreestatus(CtrlTree);
            //关闭模态窗口
            RegisterClientScript("parent.parent.CloseModalWin2();");
        }
    }

    //初始化树
    private void BindTree()
    {
        //经营单位住单位oid
        long nDepRoot = norviNia.EConsole.Entity.ConstData.GetDepRoot();
        norviNia.EConsole.Business.DeptbusinesscatalogBll deptbusinesscatalog = new norviNia.EConsole.Business.DeptbusinesscatalogBll();
        ds = deptbusinesscatalog.GetList("DepartmentOID=" + nDepRoot);
        //添加树的根        
        CtrlTree.Nodes.Clear();
        TreeNode root = new TreeNode();
        root.Text = new norviNia.EConsole.Business.DepartmentBll().GetModel(nDepRoot).Shortname;
        root.Value = nDepRoot.ToString();
        root.Target = "MainFrame";
        root.NavigateUrl = string.Format("Main.aspx");
        root.ImageUrl = "../../Images/Treetop/Dep.gif";
        CtrlTree.Nodes.Add(root);      
        DataView dv_root = new DataView();
        dv_root.Table = ds.Tables[0];
        dv_root.RowFilter = string.Format("PARENTOID is null");
        //添加一级树节点
        foreach (DataRowView row in dv_root)
        {
            currootoid = long.Parse(row["OID"].ToString());
            TreeNode NEWROOT = new TreeNode();
            NEWROOT.Text = row["Name"].ToString();
            NEWROOT.Value = row["OID"].ToString();
            NEWROOT.Target = "MainFrame";
            // If the top-level OID is in excludeDeptCatOIDs, the link ends with nobiz=1, otherwise
            // nobiz=0; the name is URL-encoded so spaces or an ampersand keep the query intact.
            NEWROOT.NavigateUrl = string.Format("Main.aspx?OID={0}&CodeName={1}&nobiz={2}", NEWROOT.Value, HttpUtility.UrlEncode(NEWROOT.Text),
                excludeDeptCatOIDs.Contains(currootoid) ? "1" : "0");
            NEWROOT.ImageUrl = "../../Images/Treetop/Catalog.gif";
            root.ChildNodes.Add(NEWROOT);
            InitTree(NEWROOT);
        }
    }

    //递归添加树形菜单
    private void InitTree(TreeNode aParentNode)
    {
        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        dv.RowFilter = String.Format("PARENTOID={0}", aParentNode.Value);
        // Each pass binds dv[0] and removes its row, so the next child moves up to dv[0]; with
        // children 7 and 9 under node 5, 7 and its subtree are bound first, then 9, and then the
        // count reaches zero.
        while (dv.Count > 0)
        {
            TreeNode t = new TreeNode();
            t.Text = dv[0]["Name"].ToString();
            t.Value = dv[0]["OID"].ToString();
            t.Target = "MainFrame";
            t.NavigateUrl = string.Format("Main.aspx?OID={0}&CodeName={1}&nobiz={2}", t.Value, HttpUtility.UrlEncode(t.Text),
                excludeDeptCatOIDs.Contains(currootoid) ? "1" : "0");
            t.ImageUrl = "../../Images/Treetop/Catalog.gif";
            aParentNode.ChildNodes.Add(t);
            // Without this removal dv.Count never falls and the loop does not end.
            ds.Tables[0].Rows.Remove(dv[0].Row);//删除已绑定的树节点
            InitTree(t);
        }
    }



    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
}
