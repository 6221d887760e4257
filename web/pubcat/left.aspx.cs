/*
 * Builds the catalog tree on the first request. One query loads the public department catalog
 * subtree, and the root node is added first. BindChildNodes then attaches every descendant,
 * consuming rows from the shared _treeSourceTable as it goes. The catoid query value is kept in
 * _selOID so the matching node is selected and its ancestors are expanded. Each node's link calls
 * the client function refreshMainFrame with the node's OID and name.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using System.Data.Common;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

public partial class pubcat_left : BasePage
{
    #region 获取必要执行参数和初始化
    /// <summary>
    /// Holds the rows of the whole subtree; BindChildNodes deletes each row once it becomes a node,
    /// so the table shrinks while binding.
    /// </summary>
    private DataTable _treeSourceTable;
    /// <summary>
    /// Holds the catoid query value, or 0 when it is missing or not a number; it is compared as
    /// text with each node's Value.
    /// </summary>
    private long _selOID;

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (!this.IsPostBack)
        {
            if (SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID <= 0)
            {
                Response.Clear();
                Response.Write("此模块不可用。");
                try
                {
                    Response.End();	//触发ThreadAbortException，所以使用try {} catch {}

                }
                catch
                {

                }
                return;
            }

            string sql;
            // Both branches return the root and all its descendants with the same four columns,
            // ordered by orderid. Oracle walks the parentoid links with CONNECT BY; other
            // databases use a table function given the root OID.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sql = string.Format(
                    @"select oid, code, name, parentoid from eng_deptbusinesscatalog connect by prior oid = parentoid start with oid = {0} order by orderid"
                    , SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID);
            }
            else
            {
                sql = string.Format(
                    @"select oid, code, name, parentoid from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptBizCatOID({0}) order by orderid"
                    , SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID);
            }

            try
            {
                if (!long.TryParse(this.Request.QueryString["catoid"], out _selOID))
                {
                    _selOID = 0;
                }

                DataSet ds = _dbHelper.ExecuteDataSet(sql);
                _treeSourceTable = ds.Tables[0];

                DataView dv = _treeSourceTable.DefaultView;
                // Picks out the root row. If the query returned no row for it, dv[0] throws and
                // the general catch below writes that message instead of a tree.
                dv.RowFilter = string.Format("oid = {0}", SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID);

                TreeNode tn = new TreeNode();
                tn.Value = dv[0]["oid"].ToString();
                tn.Text = dv[0]["name"].ToString();
                tn.NavigateUrl = string.Format(@"javascript:refreshMainFrame({0}, '{1}');", tn.Value, HttpUtility.JavaScriptStringEncode(tn.Text).Replace("%", "\\u0025"));
                tn.SelectAction = TreeNodeSelectAction.SelectExpand;
                this.theTree.Nodes.Add(tn);

                BindChildNodes(tn);

                // SelectedNode is set only when BindChildNodes met an OID equal to _selOID;
                // otherwise the root is shown selected.
                if (theTree.SelectedNode == null)
                {
                    tn.Selected = true;
                }
                else
                {
                    //展开选中节点的各级上级节点，直到根节点
                    tn = theTree.SelectedNode.Parent;
                    while (tn != null)
                    {
                        tn.Expand();
                        tn = tn.Parent;
                    }
                }


            }
            catch (System.Threading.ThreadAbortException)
            {

            }
            catch (Exception exception)
            {
                Response.Clear();
                Response.Write(exception.Message);
                try
                {
                    Response.End();	//触发ThreadAbortException，所以使用try {} catch {}

                }
                catch
                {

                }
            }
        }

    }
    #endregion

    private void BindChildNodes(TreeNode node)
    {

        DataView dv = new DataView();
        dv.Table = this._treeSourceTable;

        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        // The filtered view follows deletions from its table, so removing each taken row below
        // shrinks dv until it is empty, which ends the loop. Taking dv[0] each time keeps the
        // query's orderid order.
        while (dv.Count > 0)
        {
            DataRowView drv = dv[0];
            TreeNode tn = new TreeNode();
            tn.Value = drv["oid"].ToString();
            tn.Text = drv["name"].ToString();
            tn.NavigateUrl = string.Format(@"javascript:refreshMainFrame({0}, '{1}');", tn.Value, HttpUtility.JavaScriptStringEncode(tn.Text).Replace("%", "\\u0025"));
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            if (tn.Value == this._selOID.ToString())
            {
                tn.Selected = true;
            }

            node.ChildNodes.Add(tn);
            this._treeSourceTable.Rows.Remove(drv.Row);

            // Works depth-first: the child's own subtree is built before the next sibling is
            // taken.
            this.BindChildNodes(tn);
        }
    }
}
