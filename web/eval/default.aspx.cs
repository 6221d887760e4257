/*
 * Shows a department tree and month-range pickers to a signed-in user who holds one of two
 * statistics rights. Page_Load rejects the request unless the user is logged in and has a
 * department they can manage. It then builds a TreeView rooted at that department. BindChildNodes
 * fills the tree from a flat table by using up its rows, and formatNodes then wraps each node's
 * text in a clickable span. Next it fills the start and end month lists and the property list, and
 * selects the root through startup script. RemoveEvalDataSessions, callable from script, drops
 * session tables keyed by a client-supplied suffix.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using norviNia.Web.Common;
using norviNia.Web.DataEntity;
using norviNia.Core;
using norviNia.Core.Database;
using System.Data;
using Ajax;
using System.Configuration;

#endregion

public partial class eval_default : BasePageV3
{
    /// <summary>
    /// 数据库操作对象
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    /// <summary>
    /// Flat department rows set in Page_Load; BindChildNodes deletes each row it attaches, so the
    /// table must be loaded before binding and is consumed by it.
    /// </summary>
    private DataTable _deptTable;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expire at once and disable caching so every request rebuilds the tree and month lists.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // Registers the page so client script can call RemoveEvalDataSessions.
        Ajax.Utility.RegisterTypeForAjax(typeof(eval_default));

        //必须已经登录
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, "请登录。");
            return;
        }

        //当前用户的权限
        DeptData manageDept = NewAssistant.GetFirstDeptThatCurrentUserCanManage("部门评分统计权", "根机构评分统计权");

        //所有权限都没有，炸。
        if (manageDept == null)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, "未授权访问。");
            return;
        }

        try
        {
            // Root Value holds the OID that BindChildNodes filters children by; Text is the
            // backslash-separated path that formatNodes shortens.
            TreeNode rootNode = new TreeNode();
            rootNode.Value = manageDept.OID.ToString();
            rootNode.Text = manageDept.pathName;
            rootNode.SelectAction = TreeNodeSelectAction.Expand;
            rootNode.NavigateUrl = "javascript:";
            if (manageDept.isGroup) rootNode.ImageUrl = "../Images/seltree/group.gif";
            else rootNode.ImageUrl = "../Images/seltree/dept.gif";
            theTree.Nodes.Add(rootNode);

            DataSet ds = PublicAssistant.GetDeptTreeData(manageDept.OID, 2, false, true, false, true);
            // Only the first table is used; BindChildNodes reads its oid, parentoid, namepath and
            // isgroup columns.
            _deptTable = ds.Tables[0];
            BindChildNodes(rootNode);
            // Must follow binding, because each span's hassub flag depends on the node's child
            // count.
            formatNodes(rootNode);

            DateTime bizStart;
            // TryParse leaves MinValue when the setting is missing or unparsable; that, or a start
            // in the future, falls back to the fixed start.
            DateTime.TryParse(ConfigurationManager.AppSettings["bizStartDay"], out bizStart);
            if (bizStart == DateTime.MinValue ||
                bizStart >= DateTime.Now)
                bizStart = new DateTime(2012, 1, 1);
            // Last day of the current month: on 15 March, 1 March plus one month minus one day
            // gives 31 March.
            DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1);
            DateTime dt;
            // Adds one month-end item per month. With bizStart 10 Jan and now 31 Mar, it adds Jan,
            // Feb and Mar; bizStart then becomes 10 Apr and the loop stops.
            while (bizStart < now)
            {
                dt = new DateTime(bizStart.Year, bizStart.Month, 1).AddMonths(1).AddDays(-1);
                ddlStartDay.Items.Add(new ListItem(dt.ToString("yyyy年MM月"), dt.ToString("yyyy-MM-dd")));
                ddlEndDay.Items.Add(new ListItem(dt.ToString("yyyy年MM月"), dt.ToString("yyyy-MM-dd")));
                //改成加一个月，如果改回来，请注意改下面的selectedindex一段。
                bizStart = bizStart.AddMonths(1);
            }
            // Empty only when bizStart is not before the current month end, e.g. when the server
            // clock is earlier than the fallback start.
            if (ddlStartDay.Items.Count == 0)
            {
                NewAssistant.ClearResponseAndShowError(base.Response, "请检查服务器日期时间是否正确。");
                return;
            }
            // Default range is the last 12 months: with 30 items the start index is 18; with fewer
            // than 12 items it is the first item.
            int index = ddlStartDay.Items.Count - 12;
            ddlStartDay.SelectedIndex = index < 0 ? 0 : index;
            ddlEndDay.SelectedIndex = ddlEndDay.Items.Count - 1;

            ds = _dbHelper.ExecuteDataSet("select * from con_evalprop order by code");

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                ddlProperty.Items.Add(new ListItem(dr["name"].ToString(), dr["code"].ToString()));
            }

            //5.0+默认选中根部门
            ClientScript.RegisterStartupScript(GetType(), "jsSelRootDeptas!22sd343",
                string.Format(NewAssistant.JSFormatString, string.Format("ondeptclk('deptnd{0}')", manageDept.OID)));
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception exc)
        {
            NewAssistant.ClearResponseAndShowError(base.Response, exc.Message);
        }
    }
    /// <summary>
    /// Depth-first: each pass takes the first row whose parentoid matches, adds it, removes it from
    /// the table so the filtered view shrinks, and recurses before taking the next sibling. Rows
    /// not under the root stay in the table.
    /// </summary>
    private void BindChildNodes(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = _deptTable;
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);

        while (dv.Count > 0)
        {
            DataRowView drv = dv[0];

            TreeNode n = new TreeNode();
            n.Value = drv["oid"].ToString();
            n.Text = drv["namepath"].ToString();
            n.SelectAction = TreeNodeSelectAction.Expand;
            // Any isgroup value other than "0" gets the group icon.
            if (drv["isgroup"].ToString() != "0") n.ImageUrl = "../Images/seltree/group.gif";
            else n.ImageUrl = "../Images/seltree/dept.gif";
            n.NavigateUrl = "javascript:";

            node.ChildNodes.Add(n);

            _deptTable.Rows.Remove(drv.Row);

            BindChildNodes(n);
        }
    }
    private void formatNodes(TreeNode node)
    {
        // Shows only the last path segment, with the full path as tooltip: "A\B\C" displays "C"
        // titled "A\B\C".
        string[] deptns = node.Text.Split('\\');
        node.Text = string.Format(@"<span id=""deptnd{0}"" value=""{0}"" hassub=""{1}"" title=""{2}"" onclick=""ondeptclk(null)"">{3}</span>",
                node.Value, node.ChildNodes.Count > 0 ? 1 : 0, HttpUtility.HtmlAttributeEncode(node.Text), HttpUtility.HtmlEncode(deptns[deptns.Length - 1]));
        foreach (TreeNode n in node.ChildNodes)
        {
            formatNodes(n);
        }
    }
    /// <summary>
    /// Disposes and removes the three evaluation tables stored under the suffix skts.
    /// </summary>
    [global::Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public void RemoveEvalDataSessions(string skts)
    {
        // A null or empty suffix leaves the session untouched.
        if (skts == null || skts == "") return;
        if (Session["evaldtdeptm" + skts] != null)
        {
            ((DataTable)Session["evaldtdeptm" + skts]).Clear();
            ((DataTable)Session["evaldtdeptm" + skts]).Dispose();
        }
        if (Session["evaldtdepts" + skts] != null)
        {
            ((DataTable)Session["evaldtdepts" + skts]).Clear();
            ((DataTable)Session["evaldtdepts" + skts]).Dispose();
        }
        if (Session["evaldtusers" + skts] != null)
        {
            ((DataTable)Session["evaldtusers" + skts]).Clear();
            ((DataTable)Session["evaldtusers" + skts]).Dispose();
        }
        Session.Remove("evaldtdeptm" + skts);
        Session.Remove("evaldtdepts" + skts);
        Session.Remove("evaldtusers" + skts);
        // The selected-users entry is only removed, not cleared or disposed.
        Session.Remove("evalselectedusers" + skts);
    }
}
