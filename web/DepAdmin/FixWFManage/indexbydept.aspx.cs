/*
 * Shows a two-level department tree to users holding the corporate admin post. Page_Load rejects
 * anyone else, then BindTree reads the department with oid 5000 and its direct children. Sorted by
 * level, the first row becomes the single root and every other row becomes its child. Each node's
 * link calls the client-side showdeptflows function with the department oid and short name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class DepAdmin_FixWFManage_indexbydept : BasePageV3
{
    protected TreeView theTreeView;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A non-positive user OID ends the request before any check or query.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        // 系统管理员
        if ((NewAssistant.CurrentAdminPostOID != ConstData.GetCorpAdminOid()))
        {
            NewAssistant.ClearResponseAndShowError(Response, "拒绝访问。");
            return;
        }

        try
        {
            // BindTree errors are shown to the user as their message. ThreadAbortException is
            // caught first so an ended response is not reported as an error.
            BindTree();
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private void BindTree()
    {
        DepartmentBll bll = new DepartmentBll();

        // 取得全部1、2级部门
        DataSet ds = bll.GetList("(oid = 5000 or parentoid = 5000)");

        DataView dv = new DataView();
        dv.Table = ds.Tables[0];
        // Sorting by levelno first puts the lowest level, the oid 5000 row, at index 0.
        dv.Sort = "levelno, orderid";

        // With no rows it returns before Nodes.Clear, so the tree keeps any nodes it already has.
        if (dv.Count == 0)
        {
            return;
        }

        theTreeView.Nodes.Clear();

        TreeNode node = new TreeNode();

        // 准备第一级结点
        node.Text = string.Format("<span onclick=\"selthislnk()\">{0}</span>", HttpUtility.HtmlEncode(Convert.ToString(dv[0]["shortname"])));
        node.Value = dv[0]["oid"].ToString();
        // The name is JavaScript-encoded for the quoted argument. '%' becomes '%25' because the
        // browser URL-decodes javascript: links, so "50%off" arrives as "50%off".
        node.NavigateUrl = string.Format("javascript:showdeptflows({0}, '{1}');", node.Value, HttpUtility.JavaScriptStringEncode(Convert.ToString(dv[0]["shortname"])).Replace("%", "%25"));
        node.ImageUrl = "../../Images/Treetop/Dep.gif";
        theTreeView.Nodes.Add(node);

        if (dv.Count < 2)
        {
            return;
        }

        // 从dv的第2条数据开始就是下级部门，添加到树中
        for (int i = 1; i < dv.Count; i++)
        {
            TreeNode child = new TreeNode();
            child.Text = string.Format("<span onclick=\"selthislnk()\">{0}</span>", HttpUtility.HtmlEncode(Convert.ToString(dv[i]["shortname"])));
            child.Value = dv[i]["oid"].ToString();
            child.NavigateUrl = string.Format("javascript:showdeptflows({0}, '{1}');", child.Value, HttpUtility.JavaScriptStringEncode(Convert.ToString(dv[i]["shortname"])).Replace("%", "%25"));
            child.ImageUrl = "../../Images/Treetop/Dep.gif";
            node.ChildNodes.Add(child);
        }

        // Only reached with at least one child; the root is shown expanded so its children are
        // visible.
        theTreeView.ExpandDepth = 1;
    }
}
