/*
 * Shows a tree of department business catalogs for picking one; each node's link calls the client
 * function setSelCat with its oid and encoded name. On first load, Page_Load reads every catalog
 * row under the root department into _deptCatTable and adds one top node for each parentless row.
 * BindChildNodes then recurses by parentoid and removes each row from the table once it has become
 * a node. The node whose oid matches the seloid query value is selected, and its ancestors are
 * expanded.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Utility;


public partial class Common_seldeptcat : System.Web.UI.Page
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Shared by Page_Load and BindChildNodes; BindChildNodes removes the rows it turns into nodes.
    /// </summary>
    private DataTable _deptCatTable;
    /// <summary>
    /// Stays 0 when seloid is missing or not a number, so no node is then selected unless one has
    /// oid 0.
    /// </summary>
    private long _selCatOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Without a session user the page returns silently with an empty tree.
        if (Session["UserOid"] == null)
        {
            return;
        }

        if(!IsPostBack)
        {
            Int64.TryParse(Request.QueryString["seloid"], out _selCatOID);

            string strSql;
            // Both queries must return oid, parentoid, name and orderid; the Oracle one walks the
            // hierarchy itself, while the other calls a table function ordered by oidpath.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                strSql = string.Format(@"select * from eng_deptbusinesscatalog where departmentoid = {0} connect by prior oid = parentoid start with parentoid is null", norviNia.EConsole.Entity.ConstData.GetDepRoot());
            }
            else
            {
                strSql = string.Format("select * from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptOID({0}) order by oidpath", norviNia.EConsole.Entity.ConstData.GetDepRoot());
            }
            try
            {
                DataSet ds = _dbHelper.ExecuteDataSet(strSql);
                _deptCatTable = ds.Tables[0];
                // 作为s Key 的字段必须有 --> ParentOID 父ID ，OID ID           
                DataView dv = _deptCatTable.DefaultView;
                dv.Sort = "orderid";
                dv.RowFilter = "parentoid is null";


                //绑定权限树所需的 跟节点
                foreach (DataRowView drv in dv)
                {
                    // With nopub=1, the top catalog whose oid equals the PublicDeptCatalogOID
                    // setting is skipped, together with its subtree, because children are bound
                    // only under nodes that were added.
                    if (Request.QueryString["nopub"] == "1" && drv["oid"].ToString() == System.Configuration.ConfigurationManager.AppSettings["PublicDeptCatalogOID"])
                        continue;
                    TreeNode tnTopRoot = new TreeNode();
                    tnTopRoot.Value = drv["oid"].ToString();
                    tnTopRoot.Text = drv["name"].ToString();
                    tnTopRoot.SelectAction = TreeNodeSelectAction.SelectExpand;
                    tnTopRoot.ImageUrl = "../Images/Treetop/CATALOG.gif";
                    tnTopRoot.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", tnTopRoot.Value, JsEncode(tnTopRoot.Text));
                    if (tnTopRoot.Value == _selCatOID.ToString())
                    {
                        tnTopRoot.Selected = true;
                    }
                    theTree.Nodes.Add(tnTopRoot);

                    //绑定子节点  
                    BindChildNodes(tnTopRoot);
                }

                // Every ancestor of the preselected node is expanded so that the node is visible
                // when the page opens.
                if (theTree.SelectedNode != null)
                {
                    for (TreeNode tn = theTree.SelectedNode.Parent; null != tn; tn = tn.Parent)
                    {
                        tn.Expand();
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {

            }
            catch(Exception ex)
            {
                // Replaces the page output with just the error text.
                Response.Clear();
                Response.Write(ex.Message);
                Response.End();
            }
        }
    }

    private void BindChildNodes(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = _deptCatTable;
        dv.Sort = "orderid";
        // node.Value is the numeric oid text, so the filter compares the column with a number.
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);

        // Each pass takes dv[0] and then removes its row, which shrinks the view, so the next
        // sibling in orderid order becomes dv[0] and no row is bound twice.
        while (dv.Count > 0)
        {
            DataRowView childrow = dv[0];

            TreeNode tnChild = new TreeNode();
            tnChild.Value = childrow["oid"].ToString();
            tnChild.Text = childrow["name"].ToString();
            tnChild.SelectAction = TreeNodeSelectAction.SelectExpand;
            tnChild.ImageUrl = "../Images/Treetop/CATALOG.gif";
            tnChild.NavigateUrl = string.Format("javascript:setSelCat({0}, '{1}');", tnChild.Value, JsEncode(tnChild.Text));
            if (tnChild.Value == _selCatOID.ToString())
            {
                tnChild.Selected = true;
            }
            node.ChildNodes.Add(tnChild);

            //剔除已经循环的节点从数据源内
            _deptCatTable.Rows.Remove(childrow.Row);

            //递归插入节点
            BindChildNodes(tnChild);
        }
    }

    private static string JsEncode(string s)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in s)
        {
            if (char.IsLetterOrDigit(c) || c == ' ')
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }
}
