/*
 * Builds a tree of business-data catalogs and the business objects the signed-in user may query,
 * and exposes an Ajax call that drops session entries by key prefix. Page_Load turns away
 * anonymous users, fills hour and minute dropdowns for a start and end time, then calls
 * BindCatalogTree. BindCatalogTree loads the catalog table and the user's object list, then takes
 * each root catalog. For every catalog node, AddBizTableNodes appends the object leaves first, and
 * then BindChildNodes recurses into the subcatalogs, using up rows of the shared catalog table as
 * it goes. Each leaf's text is an HTML span whose onclick calls a client-side function with
 * arguments taken from the object's row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;

using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Core.Database;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

using Ajax;

public partial class Biz_xbizdataindex : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Database access for the user-object query, with a command timeout read from the system
    /// settings.
    /// </summary>
    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizInfo.SysBizString.Instance.DBCommandTimeout);
    /// <summary>
    /// Catalog rows (oid, parentoid, name, namepath). BindChildNodes removes rows from this table
    /// while it builds the tree.
    /// </summary>
    DataTable _catalogTable;
    /// <summary>
    /// A view over the objects the user may query. Every AddBizTableNodes call replaces its
    /// RowFilter, so only one catalog's rows show through it at a time.
    /// </summary>
    DataView _userXBizObjectsTableView;
    /// <summary>
    /// Counter that makes each leaf span id unique within one request: xbizobj_node_0,
    /// xbizobj_node_1, and so on. It goes up even for rows that are later skipped.
    /// </summary>
    int idindex;

    /// <summary>
    /// Per-request cache of department paths, so each department OID is looked up with GetDeptPath
    /// at most once, however many objects name it.
    /// </summary>
    Dictionary<long, string> dicDeptNames = new Dictionary<long, string>();

    /// <summary>
    /// Placeholders: {0} span id, {1} department OID list, {2} department names, {3} object type,
    /// {4} object name, {5} full catalog path plus display name, {6} custom page argument, {7}
    /// ispublic, {8} the flag the department branch fills from enablerowfilter, {9} display text.
    /// </summary>
    string fmt =
        @"<span id=""{0}"" onclick=""onnodeclk({1}, {2}, {3}, '{4}', '{5}', {6}, {7}, {8})"">{9}</span>";
    /// <summary>
    /// Used instead of fmt when an object has a custom page and is fully customized. It passes only
    /// the page, with single quotes turned into %27.
    /// </summary>
    string fmt_fullycustomized =
        @"<span id=""{0}"" onclick=""openfullycustomized('{1}')"">{2}</span>";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires now and no-cache, so the tree is built fresh for each user on each request and
        // never served from a cache.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Registers this class's AjaxMethod members, such as RemoveBizDataSessions, for
        // client-side calls.
        Ajax.Utility.RegisterTypeForAjax(typeof(Biz_xbizdataindex));

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Each item shows a zero-padded label with an unpadded value, for example text "07" and
        // value "7".
        for (int i = 0; i < 24; i++)
        {
            ddlStartTimeHH.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
        }
        for (int i = 0; i < 60; i++)
        {
            ddlStartTimeMM.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
        }
        for (int i = 0; i < 24; i++)
        {
            ddlEndTimeHH.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
        }
        for (int i = 0; i < 60; i++)
        {
            ddlEndTimeMM.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
        }

        // The default range runs from 00:00 to 23:59. The start minute list is left at its first
        // item, 00.
        ddlStartTimeHH.SelectedIndex = 0;
        ddlEndTimeHH.SelectedIndex = 23;
        ddlEndTimeMM.SelectedIndex = 59;

        // Runs after the login check, because the user-object query needs CurrentUserOID.
        BindCatalogTree();

        lnkDicItems.Visible = NewAssistant.IsCurrentUserHasRight("业务数据相关设置权");
    }

    private void BindCatalogTree()
    {
        try
        {
            DataSet ds = PublicAssistant.GetBizCatalogTreeData(0, true);
            _catalogTable = ds.Tables[0];

            TreeNode node;
            // With no catalogs, a single unselectable placeholder node goes in and the tree is
            // disabled, so no later step runs on an empty table.
            if (_catalogTable.Rows.Count == 0)
            {
                node = new TreeNode();
                node.Value = "";
                node.Text = "(尚无业务数据分类)";
                node.SelectAction = TreeNodeSelectAction.None;
                theTree.Nodes.Add(node);

                theTree.Enabled = false;
                return;
            }

            string proc;
            // Oracle reaches the procedure through a package with a dotted name. Other databases
            // use an underscored name for the same call.
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                proc = "PKG_CON_COMMON.GetUserXBizObjects";
            }
            else
            {
                proc = "PKG_CON_COMMON_GetUserXBizObjects";
            }

            DbParameter inParameter = _dbHelper.CreateParameter("v_userOID", norviNiaDataType.BigInt, NewAssistant.CurrentUserOID);
            // The procedure returns its rows through an output cursor parameter, and
            // ExecuteSPDataSet reads them into the DataSet.
            DbParameter outParameter = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);
            ds = _dbHelper.ExecuteSPDataSet(proc, new DbParameter[] { inParameter, outParameter }, true);
            _userXBizObjectsTableView = ds.Tables[0].DefaultView;

            // The catalogs exist but the user can see no objects, so the tree is again replaced by
            // a disabled placeholder.
            if (_userXBizObjectsTableView.Count == 0)
            {
                node = new TreeNode();
                node.Value = "";
                node.Text = "(没有您能查询的业务数据)";
                node.SelectAction = TreeNodeSelectAction.None;
                theTree.Nodes.Add(node);

                theTree.Enabled = false;
                return;
            }

            DataView view = new DataView();
            view.Table = _catalogTable;
            // Root catalogs are the rows with no parent. Their nodes only expand on click and do
            // not select.
            view.RowFilter = "parentoid is null";
            foreach (DataRowView rowView in view)
            {
                TreeNode rootNode = new TreeNode();
                rootNode.Value = rowView["oid"].ToString();
                rootNode.Text = rowView["name"].ToString();
                rootNode.ToolTip = rowView["namepath"].ToString();
                rootNode.SelectAction = TreeNodeSelectAction.Expand;
                rootNode.ImageUrl = "../Images/seltree/folder16.gif";
                theTree.Nodes.Add(rootNode);

                // Object leaves are added before the subcatalogs, so within each catalog the
                // objects come before the child folders.
                AddBizTableNodes(rootNode);
                BindChildNodes(rootNode);
            }
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private void BindChildNodes(TreeNode node)
    {
        DataView view = new DataView();
        view.Table = _catalogTable;
        // node.Value is a catalog oid, so the filter compares numbers, for example "parentoid =
        // 12".
        view.RowFilter = string.Format("parentoid = {0}", node.Value);

        // Each pass takes view[0] and then removes that row from _catalogTable, and the view
        // shrinks with it. Without the removal this loop would never end.
        while (view.Count > 0)
        {
            DataRowView rowView = view[0];

            TreeNode childNode = new TreeNode();
            childNode.Value = rowView["oid"].ToString();
            childNode.Text = rowView["name"].ToString();
            childNode.ToolTip = rowView["namepath"].ToString();
            childNode.SelectAction = TreeNodeSelectAction.Expand;
            childNode.ImageUrl = "../Images/seltree/folder16.gif";
            node.ChildNodes.Add(childNode);

            // The object leaves are added before recursing, which keeps the order the same as for
            // root nodes.
            AddBizTableNodes(childNode);

            _catalogTable.Rows.Remove(rowView.Row);

            BindChildNodes(childNode);
        }
    }

    private void AddBizTableNodes(TreeNode node)
    {
        // This replaces the filter on the shared view. The foreach below finishes before any other
        // call changes it, because nothing inside the loop calls back into tree building.
        _userXBizObjectsTableView.RowFilter = string.Format("catalogoid = {0}", node.Value);
        foreach (DataRowView rowView in _userXBizObjectsTableView)
        {
            int xbizType = Convert.ToInt32(rowView["xbiztype"]);
            string xbizname = rowView["xbizname"].ToString().Trim();
            string xbizCnname = rowView["xbizcnname"].ToString().Trim();
            string custompage = rowView["custompage"].ToString().Trim();
            string deptoids = rowView["deptoids"].ToString().Trim();
            bool fullycustomized = Convert.ToInt32(rowView["fullycustomized"]) == 1;
            int ispublic = Convert.ToInt32(rowView["ispublic"]);
            // A null enablerowfilter counts as 1.
            int enablerowfilter = 1;
            if (rowView["enablerowfilter"] != System.DBNull.Value)
                enablerowfilter = Convert.ToInt32(rowView["enablerowfilter"]);
            int defaultvisible = Convert.ToInt32(rowView["defaultvisible"]);
            string newxbizcnname = NewAssistant.ReplaceForInnerText(xbizCnname);
            // The full path passed to the client is the catalog's namepath, a backslash, then the
            // name. For example "A\B" and "Orders" give "A\B\Orders".
            xbizCnname = node.ToolTip + "\\" + xbizCnname;
            string deptnames = "";
            string deptoidlist = "";
            string custompageascallarg;
            // With no custom page, the JavaScript literal null is passed. Otherwise the page goes
            // inside single quotes: backslashes are doubled, " becomes %22 and ' becomes %27, so
            // a'b becomes 'a%27b'.
            if (custompage == "")
                custompageascallarg = "null";
            else
                custompageascallarg = "'" + custompage.Replace(@"\", @"\\").Replace("\"", "%22").Replace("'", "%27") + "'";
            string nodeText = "";
            string nodeId = string.Format("xbizobj_node_{0}", idindex++);

            // Public objects, and every object for users in TopMostUserOIDs, get the root
            // department path and the literal department argument '5000+'. Slot {8} is 0 for
            // top-most users and 1 for everyone else.
            if (ispublic == 1 || NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID))
            {
                if (custompage != "" && fullycustomized != false)
                    nodeText = string.Format(fmt_fullycustomized, nodeId, custompage.Replace("'", "%27"), newxbizcnname);
                else
                {
                    if (!dicDeptNames.ContainsKey(PublicAssistant.RootDeptOID))
                        dicDeptNames[PublicAssistant.RootDeptOID] = PublicAssistant.GetDeptPath(PublicAssistant.RootDeptOID, false);
                    string deptname = dicDeptNames[PublicAssistant.RootDeptOID];
                    deptnames = "'" + deptname.Replace(@"\", @"\\") + "'";

                    nodeText = string.Format(fmt, nodeId, "'5000+'",
                        deptnames, xbizType, xbizname.Replace(@"\", @"\\"), xbizCnname.Replace(@"\", @"\\"), custompageascallarg,
                        ispublic, NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID) ? 0 : 1, newxbizcnname);
                }
            }
            else if (deptoids == "")
            {
                // An object with no department list is shown only when defaultvisible is not 0.
                // Both department arguments are null and slot {8} is always 1.
                if (defaultvisible == 0)
                    continue;
                if (custompage != "" && fullycustomized != false)
                    nodeText = string.Format(fmt_fullycustomized, nodeId, custompage.Replace("'", "%27"), newxbizcnname);
                else
                    nodeText = string.Format(fmt, nodeId, "null",
                        "null", xbizType, xbizname.Replace(@"\", @"\\"), xbizCnname.Replace(@"\", @"\\"), custompageascallarg,
                        ispublic, 1, newxbizcnname);
            }
            else
            {
                if (custompage != "" && fullycustomized != false)
                    nodeText = string.Format(fmt_fullycustomized, nodeId, custompage.Replace("'", "%27"), newxbizcnname);
                else
                {
                    // The raw OID list goes to the client in quotes, while the names are resolved
                    // one by one below.
                    deptoidlist = "'" + deptoids + "'";

                    string[] deptoidArr = deptoids.Split(',');
                    bool exception = false;
                    deptnames = "";
                    foreach (string deptoid in deptoidArr)
                    {
                        // Each trimmed entry must be at least two characters long, and a trailing
                        // + or - is removed before parsing. For example, "12+, 34" gives OIDs 12
                        // and 34, while "5" stops the loop as an error.
                        if (deptoid.Trim().Length < 2)
                        {
                            exception = true;
                            break;
                        }

                        long oid;
                        if (deptoid.Trim().EndsWith("+") || deptoid.Trim().EndsWith("-"))
                            long.TryParse(deptoid.Trim().Substring(0, deptoid.Trim().Length - 1), out oid);
                        else
                            long.TryParse(deptoid.Trim(), out oid);
                        // If parsing fails, oid stays 0, so a non-numeric entry is caught here
                        // along with zero and negative values.
                        if (oid <= 0)
                        {
                            exception = true;
                            break;
                        }

                        if (!dicDeptNames.ContainsKey(oid))
                            dicDeptNames[oid] = PublicAssistant.GetDeptPath(oid, false);
                        if (deptnames == "")
                            deptnames = dicDeptNames[oid];
                        else
                            deptnames = deptnames + "," + dicDeptNames[oid];
                    }

                    if (exception)
                    {
                        // A list with a bad entry produces plain text with no clickable span, so
                        // the object shows up but cannot be opened.
                        nodeText = "(授权设置错误)" + rowView["xbizcnname"].ToString();
                    }
                    else
                    {
                        deptnames = "'" + deptnames.Replace(@"\", @"\\") + "'";

                        nodeText = string.Format(fmt, nodeId, deptoidlist,
                        deptnames, xbizType, xbizname.Replace(@"\", @"\\"), xbizCnname.Replace(@"\", @"\\"), custompageascallarg,
                        ispublic, enablerowfilter, newxbizcnname);
                    }
                }
            }

            TreeNode childNode = new TreeNode();
            childNode.Value = rowView["xbizname"].ToString();
            childNode.Text = nodeText;
            childNode.ToolTip = rowView["xbizcnname"].ToString();
            childNode.SelectAction = TreeNodeSelectAction.Select;
            // Type 0 and type 1 get their own icons, and type 1 uses a separate icon when it has a
            // custom page. Any other type gets a generic icon.
            if (xbizType == 0)
                childNode.ImageUrl = "../Images/works/xbiztb.gif";
            else if (xbizType == 1)
                childNode.ImageUrl = string.IsNullOrWhiteSpace(custompage) ? "../Images/works/xrpt.gif" : "../Images/works/xcustomrpt.gif";
            else
                childNode.ImageUrl = "../Images/works/biztb.gif";
            // The empty javascript: link keeps a click on the node from going anywhere. The span's
            // onclick does the work.
            childNode.NavigateUrl = "javascript:";
            node.ChildNodes.Add(childNode);
        }
    }

    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public void RemoveBizDataSessions(string keypre)
    {
        // The empty-prefix guard matters because every key starts with "", so without it all
        // session entries would be removed.
        if (keypre == null || keypre == "")
            return;
        // Matching keys are collected first and removed afterwards, because removing from Session
        // while enumerating its Keys would break the enumeration.
        List<string> lst = new List<string>();
        foreach (string key in Session.Keys)
        {
            if (key.StartsWith(keypre))
            {
                lst.Add(key);
            }
        }
        foreach (string key in lst)
        {
            Session.Remove(key);
        }
    }
}
