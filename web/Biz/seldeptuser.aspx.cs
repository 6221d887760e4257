/*
 * An ASP.NET page that lets a logged-in user pick one user from a department tree and send the
 * choice back to client script. Page_Load reads query-string options into fields on every request
 * and resolves the root department. On the first request it builds the tree, selects the
 * department of the preselected user (or else the root), and fills the radio list with that
 * department's users. Selecting a tree node or toggling the show-all box rebinds the list on
 * postback. The OK and select-me buttons emit a script block that calls selandclose with a
 * JS-escaped value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Core.Database;

using System.Threading;

public class Biz_seldeptuser : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Working copy of the department rows; BindChildNodes deletes each row as it attaches it, so
    /// after binding only rows that never reached the tree remain.
    /// </summary>
    private DataTable _deptTable;
    private long _rootDeptOID;
    private long _selUserOID;
    /// <summary>
    /// Taken from the preselected user's departmentoid and only set on the first request, so it
    /// stays 0 on postbacks.
    /// </summary>
    private long _selDeptOID;
    /// <summary>
    /// When set by noroot=1, users directly under the root are excluded and the root node text is
    /// grayed.
    /// </summary>
    private bool _noRootDeptUsers;
    private bool _noclearButton;
    private bool _withDels;
    private bool _showSelMe;
    private bool _showOnlineTip;
    string _rootDeptName = "";

    /// <summary>
    /// Rendered by the markup; holds either the "no users" info span or an error span.
    /// </summary>
    protected string tipHtml = "";
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Online-user rows, loaded at most once per request and only when ol=1.
    /// </summary>
    private DataSet _dsOL;

    protected TreeView theTree;
    protected Label lbDeptName;
    protected RadioButtonList rdlistUsers;
    protected CheckBox chkShowAll;
    protected Button btnSelMe;
    protected Button btnSelNone;
    protected Button btnOK;
    protected Button btnCancel;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Anonymous requests get an error page and nothing else runs.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // TryParse leaves 0 when rootoid is missing or not a number, which sends control into the
        // fallback below.
        long.TryParse(Request.QueryString["rootoid"], out _rootDeptOID);
        _rootDeptName = Request.QueryString["root"] + "";
        // Resolution order is rootoid, then the root department path, then the default root. The
        // default is used only when the root parameter is present at all.
        if (_rootDeptOID <= 0)
        {
            if (_rootDeptName != "")
            {
                try
                {
                    _rootDeptOID = NewAssistant.getDeptOIDByDeptPath(_rootDeptName);
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, ex.Message);
                    return;
                }
            }
            if (_rootDeptOID <= 0)
            {
                // For example "?root=" gives an empty name, so the path lookup is skipped and
                // PublicAssistant.RootDeptOID is used; with no root parameter the page shows an
                // error and stops.
                if ( Request.QueryString["root"] != null)
                {_rootDeptOID = PublicAssistant.RootDeptOID;}
                else
                {
                    NewAssistant.ClearResponseAndShowError(Response, null);
                    return;
                }
            }
        }

        long.TryParse(Request.QueryString["seloid"], out _selUserOID);
        // Each flag is true only for the exact value "1"; any other value or a missing parameter
        // means false.
        _noRootDeptUsers = Request.QueryString["noroot"] == "1";
        _noclearButton = Request.QueryString["noclear"] == "1";
        _withDels = Request.QueryString["withdels"] == "1";
        _showSelMe = Request.QueryString["selme"] == "1";
        _showOnlineTip = Request.QueryString["ol"] == "1";  //show 'online' status?

        if (!IsPostBack)
        {
            try
            {
                if (_selUserOID > 0)
                {
                    // Returns null when no user has that oid, which leaves _selDeptOID at 0 so no
                    // node is preselected by department.
                    object deptOid = _dbHelper.ExecuteScalar(string.Format("select departmentoid from eng_user where oid = {0}", _selUserOID));
                    if (deptOid != null)
                    { _selDeptOID = Convert.ToInt64(deptOid.ToString()); }
                }

                BindDeptTree();
                
                // No node matched _selDeptOID, so the root node is selected instead.
                if (theTree.SelectedNode == null && theTree.Nodes.Count > 0)
                { theTree.Nodes[0].Select(); }

                if (theTree.SelectedNode != null)
                {
                    // Expands every ancestor so the selected node is visible when the page
                    // renders.
                    for (TreeNode tn = theTree.SelectedNode.Parent; tn != null; tn = tn.Parent)
                    { tn.Expand(); }
                    BindUsers(Convert.ToInt64(theTree.SelectedNode.Value));
                }

                setlbtext();
            }
            catch (ThreadAbortException)
            { }
            catch (Exception ex)
            { NewAssistant.ClearResponseAndShowError(Response, ex.Message); }
            // Button visibility is only set during the first request.
            if (_noclearButton)
            { btnSelNone.Visible = false; }
            if (!_showSelMe)
            { btnSelMe.Visible = false; }
        }
    }

    string _rootDeptPath = "";

    private void BindDeptTree()
    {
        // The full path of the root, not its short name, becomes the root node's text.
        _rootDeptPath = PublicAssistant.GetDeptPath(_rootDeptOID, false);

        int maxShowDepth = 0;

        DataSet ds = PublicAssistant.GetDeptTreeData(_rootDeptOID, maxShowDepth, _withDels, false, false, true);
        
        _deptTable = ds.Tables[0];
        DataView dv = _deptTable.DefaultView;
        // The root row must be in the returned data. If dv is empty, dv[0] throws, and Page_Load
        // shows that exception as an error.
        dv.RowFilter = string.Format("oid = {0}", _rootDeptOID);
        TreeNode node = new TreeNode();
        node.Value = dv[0]["oid"].ToString();
        string rootDeptText = HttpUtility.HtmlEncode(_rootDeptPath);
        node.Text = rootDeptText;
        node.ToolTip = dv[0]["shortname"].ToString();
        node.SelectAction = TreeNodeSelectAction.SelectExpand;
        // A deleted root gets the deleted-style span, and is also grayed when its direct users are
        // excluded.
        if (dv[0]["isdeleted"].ToString() == "1")
        {
            node.ToolTip += "(该机构已被删除)";
 
            if (_noRootDeptUsers)
            { node.Text = "<span class=\"deledcursorspan\" style=\"color: gray;\">" + rootDeptText + "</span>"; }
            else
            { node.Text = "<span class=\"deledcursorspan\">" + rootDeptText + "</span>"; }
        }
        else if (_noRootDeptUsers)
        { node.Text = "<span style=\"color: gray;\">" + rootDeptText + "</span>"; }

        // Any isgroup value other than "0" gets the group icon.
        if (dv[0]["isgroup"].ToString() != "0")
        {
            node.ImageUrl = "../Images/seltree/group.gif";
        }
        else
        {
            node.ImageUrl = "../Images/seltree/dept.gif";
        }

        // Node values and the oid are compared as strings.
        if (node.Value == _selDeptOID.ToString())
        { node.Selected = true; }

        theTree.Nodes.Add(node);
        BindChildNodes(node);
    }

    private void BindChildNodes(TreeNode node)
    {
        // A fresh view per call is needed because recursion runs nested filters at the same time.
        DataView dv = new DataView();
        dv.Table = _deptTable;
        dv.RowFilter = string.Format("parentoid = {0}", node.Value);
        
        // The loop takes dv[0] each time because removing the row below shrinks this filtered
        // view. The loop ends when no children are left, and no department can be attached twice.
        while (dv.Count>0)
        {
            DataRowView dr = dv[0];
            TreeNode childNode = new TreeNode();
            childNode.Value = dr["oid"].ToString();
            childNode.Text = HttpUtility.HtmlEncode(dr["shortname"].ToString());
            childNode.ToolTip = dr["shortname"].ToString();
            childNode.SelectAction = TreeNodeSelectAction.SelectExpand;
     
            if (dr["isdeleted"].ToString() == "1")
            {
                childNode.ToolTip += "(该机构已被删除)";
                childNode.Text = string.Format("<span class=\"deledcursorspan\">{0}</span>", HttpUtility.HtmlEncode(dr["shortname"].ToString()));
            }
            if (dr["isgroup"].ToString() != "0")
            {
                childNode.ImageUrl = "../Images/seltree/group.gif";
            }
            else
            {
                childNode.ImageUrl = "../Images/seltree/dept.gif";
            }
            if (childNode.Value == _selDeptOID.ToString())
            { childNode.Selected = true; }

            node.ChildNodes.Add(childNode);

            // Removed before recursing, so the child's own call never sees it again.
            _deptTable.Rows.Remove(dr.Row);
            BindChildNodes(childNode);
        }
    }

    protected void theTree_SelectedNodeChanged(object sender, EventArgs e)
    {
        // Clearing the list and relabeling first means a failing bind still leaves an empty list
        // and a current label.
        rdlistUsers.Items.Clear();
        setlbtext();
        if (theTree.SelectedNode == null)
        { return; }
        try
        {
            BindUsers(Convert.ToInt64(theTree.SelectedNode.Value));
        }
        catch (ThreadAbortException)
        { }
        catch (Exception ex)
        {
            rdlistUsers.Items.Clear();
            tipHtml = string.Format(NewAssistant.HtmlFmtErrorSpan9pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    private void BindUsers(long deptOID)
    {
        // The exclude-direct-users argument is true only when the root node itself is selected and
        // noroot=1.
        DataSet ds = PublicAssistant.GetDeptUsers(deptOID, chkShowAll.Checked, _withDels, _noRootDeptUsers && deptOID == _rootDeptOID, true);
        if (ds == null || ds.Tables[0].Rows.Count == 0)
        {
            tipHtml = string.Format(NewAssistant.HtmlFmtInfoSpan9pt, "无用户可选");
            return;
        }

        if (_showOnlineTip && _dsOL == null)
        { _dsOL = _dbHelper.ExecuteDataSet("select oid, useroid, incustombrowser, isreadingmsg, fromwan from con_onlineuser"); }

        DataView dv = ds.Tables[0].DefaultView;
        // The loop below pairs dv[i] with Items[i], which relies on DataBind creating items in
        // this sorted order.
        dv.Sort = "userid";
        rdlistUsers.DataSource = dv;
        rdlistUsers.DataTextField = "_ctrltxt";
        rdlistUsers.DataValueField = "_ctrlval";
        rdlistUsers.DataBind();
        for (int i = 0; i < rdlistUsers.Items.Count; i++)
        {
            DataRowView drv = dv[i];
            ListItem li = rdlistUsers.Items[i];
            li.Selected = false;
            // A userdelflag of "0" marks an active user; any other value uses the deleted style
            // and tooltip.
            if (drv["userdelflag"].ToString() == "0")
            {
                DataRow drU = null;
                DataRow[] drs;
                if (_dsOL != null && _dsOL.Tables[0].Rows.Count > 0)
                {
                    // Only the first online row for the user is used. If it is missing, or ol is
                    // off, the name keeps the plain cursorspan class.
                    drs = _dsOL.Tables[0].Select(string.Format("useroid = {0}", drv["useroid"]));
                    if (drs.Length > 0)
                    { drU = drs[0]; }
                }

                string clazz = "cursorspan";
                if (drU != null)
                {
                    // An incustombrowser value of 1 picks usernameinecos; any other online row
                    // picks usernameonline.
                    var isine = Convert.ToInt32(drU["incustombrowser"]) == 1;
                    if (isine) // in eCos
                    { clazz = "usernameinecos"; }
                    else
                    { clazz = "usernameonline"; }
                }
                li.Text = string.Format("<span class=\"{0}\" style=\"cursor: hand;\">{1}</span>", clazz, li.Text);
            }
            else
            {
                li.Text = string.Format("<span class=\"deledcursorspan\">{0}</span>", li.Text);
                li.Attributes["title"] = "(该用户已被删除)";
            }
            // Marks the user passed as seloid, if present in this department.
            if (_selUserOID > 0 && Convert.ToInt64(drv["useroid"]) == _selUserOID)
            { li.Selected = true; }
        }
    }
    protected void chkShowAll_CheckedChanged(object sender, EventArgs e)
    {
        if (theTree.SelectedNode == null)
        { return; }
        // Rebinds with the new show-all setting, clearing first so an exception leaves no stale
        // items.
        rdlistUsers.Items.Clear();
        try
        {
            BindUsers(Convert.ToInt64(theTree.SelectedNode.Value));
        }
        catch (ThreadAbortException)
        { }
        catch (Exception ex)
        {
            rdlistUsers.Items.Clear();
            tipHtml = string.Format(NewAssistant.HtmlFmtErrorSpan9pt, NewAssistant.ReplaceForInnerText(ex.Message));
        }
    }

    private void setlbtext()
    {
        lbDeptName.Text = "(请选择机构)";
        if (theTree.SelectedNode == null)
        { return; }
        string deptname = theTree.SelectedNode.Text;
        // Strips a wrapper added by the binders, for example `<span class="x">A\B</span>`.
        // Substring(5) drops "<span", the text up to the first ">" is discarded, and "A\B" is
        // kept.
        if (deptname.ToLower().StartsWith("<span "))
        {
            deptname = deptname.Substring(5).Trim();
            int iendzero = deptname.IndexOf(">");
            int iend = deptname.ToLower().IndexOf("</span>");
            if (iendzero >= 0 && iend > 0 && iend > iendzero + 1)
            { deptname = deptname.Substring(iendzero + 1, iend - iendzero - 1); }
        }
        // Keeps the last path segment, for example "Co\Sales" becomes "Sales". A backslash at
        // position 0 is left alone.
        if (deptname.LastIndexOf("\\") > 0 && deptname.Length > deptname.LastIndexOf("\\"))
        { deptname = deptname.Substring(deptname.LastIndexOf("\\") + 1); }
        lbDeptName.Text = string.Format("【{0}】用户" , deptname);
        // Signals that the root's list omits its direct users.
        if (_noRootDeptUsers && _rootDeptOID == Convert.ToInt64(theTree.SelectedNode.Value))
        { lbDeptName.Text += "(不含直属用户)"; }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Each check shows an alert and emits no selection script.
        if (rdlistUsers.Items.Count == 0)
        {
            NewAssistant.Alert(this, "无用户可选。");
            return;
        }
        if (rdlistUsers.SelectedItem == null)
        {
            NewAssistant.Alert(this, "请选择用户。");
            return;
        }
        // Sends the selected item's _ctrlval to the client-side selandclose function.
        ClientScript.RegisterClientScriptBlock(GetType(), "selandclose_btnOK_ClickJS", string.Format(NewAssistant.JSFormatString, string.Format("selandclose(\"{0}\");", JsStringEncode(rdlistUsers.SelectedItem.Value))));
    }
    protected void btnSelMe_Click(object sender, EventArgs e)
    {
        // Passes the current user as four comma-joined fields: oid, Chinese name, department oid
        // and department path name.
        ClientScript.RegisterClientScriptBlock(GetType(), "selandclose_btnSelMe_ClickJS", string.Format(NewAssistant.JSFormatString, string.Format("selandclose(\"{0}\");"
            , JsStringEncode(string.Format("{0},{1},{2},{3}", NewAssistant.CurrentUserOID, NewAssistant.CurrentUserCNName, NewAssistant.CurrentUserDeptOID, NewAssistant.CurrentUserDeptPathName)))));
    }

    /// <summary>
    /// Escapes a value for a double-quoted JS literal inside a script block; null becomes "".
    /// Backslash is escaped first so later escapes are not doubled, for example a"b becomes a\"b.
    /// U+2028/U+2029 are escaped because JavaScript treats them as line terminators, and &lt; and
    /// &gt; become \x3c/\x3e so the text cannot close the script tag.
    /// </summary>
    private static string JsStringEncode(string s)
    {
        if (s == null)
        { return ""; }
        return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'")
            .Replace("\r", "\\r").Replace("\n", "\\n")
            .Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029")
            .Replace("<", "\\x3c").Replace(">", "\\x3e");
    }
}
