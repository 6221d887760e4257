/*
 * Builds a department picker tree under a root department and lets the user pick a node, which
 * calls the client function setSelDept. Page_Load resolves the root from rootoid or from a root
 * path in the query string and reads display flags. It then renders the root node from the root's
 * row in _deptTable. BindChildNodes adds the descendants recursively, or only the first level when
 * level2=1, consuming rows of _deptTable as it goes. The ancestors of any preselected node are
 * expanded afterwards.
 */
#region

using System;
using System.Data;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Model;
using norviNia.Core.Utility;

#endregion

/// <summary>
/// 部门选择
/// </summary>
public class Biz_seldept : BasePage, IRequiresSessionState
{
    private const long BaseInternalOrgOID = 5000L;

    protected TreeView theTree;
    protected HtmlForm form1;

    private DataTable _deptTable;

    private string _rootDeptPath = "";
    private string _rootDeptName = "";
    private long _rootDeptOID;
    private long _selDeptOID;
    private int _groupFlag;
    private bool _rootNotSelectable;
    private bool _noclearButton;
    private bool _withDels;
    private bool _showSelMe;
    protected string clearButtonDisplay = "inline";
    protected string selmeButtonDisplay = "inline";

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }
        // The root is resolved in a fixed order. A positive rootoid wins; otherwise a non-empty
        // root path is looked up. If that still gives no positive oid, a present root falls back
        // to BaseInternalOrgOID, while an absent one ends with an error. For example, "?root="
        // gives an empty name, the lookup is skipped, and the root becomes BaseInternalOrgOID.
        Int64.TryParse(Request.QueryString["rootoid"], out _rootDeptOID);
        // Appending "" turns a missing parameter into an empty string.
        _rootDeptName = Request.QueryString["root"] + "";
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
                if (Request.QueryString["root"] == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, null);
                    return;
                }
                _rootDeptOID = BaseInternalOrgOID;
            }
        }
        Int64.TryParse(Request.QueryString["seloid"], out _selDeptOID);
        // The group value is only passed on to GetDeptTreeData.
        int.TryParse(Request.QueryString["group"], out _groupFlag);
        // Each flag is true only for the exact value "1".
        _rootNotSelectable = Request.QueryString["noroot"] == "1";
        _noclearButton = Request.QueryString["noclear"] == "1";
        _withDels = Request.QueryString["withdels"] == "1";
        _showSelMe = Request.QueryString["selme"] == "1";
        if (_noclearButton)
        {
            clearButtonDisplay = "none";
        }
        if (!_showSelMe)
        {
            selmeButtonDisplay = "none";
        }

        try
        {
            // _rootDeptPath is the root's full path; it is used as the root's text and as the
            // prefix for child paths below a non-default root.
            _rootDeptPath = PublicAssistant.GetDeptPath(_rootDeptOID, false);
            DataSet dataset = PublicAssistant.GetDeptTreeData(_rootDeptOID, _groupFlag, _withDels, true, false, true);
            _deptTable = dataset.Tables[0];
            DataView view = _deptTable.DefaultView;
            // If the root's row is missing from the loaded data, view[0] throws, and the catch
            // below shows the message.
            view.RowFilter = string.Format("oid = {0}", _rootDeptOID);

            // The root's text is encoded once and reused in every span wrapper below. Gray marks a
            // root that can't be picked, and the deledcursorspan class marks a deleted one.
            string rootDeptPathHtml = HttpUtility.HtmlEncode(_rootDeptPath);
            TreeNode rootNode = new TreeNode();
            rootNode.Value = view[0]["oid"].ToString();
            rootNode.Text = rootDeptPathHtml;
            rootNode.ToolTip = view[0]["shortname"].ToString();
            if (_rootNotSelectable)
            {
                rootNode.ToolTip += "(该机构不可选)";
            }

            //设置已被删除的部门的显示格式
            if (view[0]["isdeleted"].ToString() == "1")
            {
                rootNode.ToolTip += "(该机构已被删除)";
                if (_rootNotSelectable)
                {
                    rootNode.Text = "<span class=\"deledcursorspan\" style=\"color: gray;\">" + rootDeptPathHtml +
                                    "</span>";
                }
                else
                {
                    rootNode.Text = "<span class=\"deledcursorspan\">" + rootDeptPathHtml + "</span>";
                }
            }
            else if (_rootNotSelectable)
            {
                rootNode.Text = "<span style=\"color: gray;\">" + rootDeptPathHtml + "</span>";
            }
            // A root that can't be picked gets no NavigateUrl, so clicking it only expands it.
            if (_rootNotSelectable)
            {
                rootNode.SelectAction = TreeNodeSelectAction.Expand;
            }
            else
            {
                rootNode.SelectAction = TreeNodeSelectAction.SelectExpand;
                // The third argument is computed from the path after any trailing backslash is
                // trimmed.
                rootNode.NavigateUrl = string.Format("javascript:setSelDept({0}, '{1}', '{2}');", rootNode.Value,
                                                     ScriptString(_rootDeptPath),
                                                     ScriptString(NewAssistant.getSubStrAfterLast(_rootDeptPath.TrimEnd('\\'), "\\")));
            }
            // Any isgroup text other than "0", including an empty value, gives the group icon.
            if (view[0]["isgroup"].ToString() != "0")
            {
                rootNode.ImageUrl = "../Images/seltree/group.gif";
            }
            else
            {
                rootNode.ImageUrl = "../Images/seltree/dept.gif";
            }
            // The root is preselected only when it can be picked.
            if (rootNode.Value == _selDeptOID.ToString() && !_rootNotSelectable)
            {
                rootNode.Selected = true;
            }

            theTree.Nodes.Add(rootNode);
            // With level2=1 only the root's direct children are added.
            BindChildNodes(rootNode, Request.QueryString["level2"] == "1");
            if (theTree.SelectedNode != null)
            {
                for (TreeNode node = theTree.SelectedNode.Parent; node != null; node = node.Parent)
                {
                    node.Expand();
                }
            }
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Works like a consuming queue: the first row of the live child view is turned into a node,
    /// then removed from _deptTable, which shrinks the view until the loop ends. No Sort is set, so
    /// children keep the order of their rows in the table.
    /// </summary>
    private void BindChildNodes(TreeNode node, bool level2)
    {
        DataView clonedTableView = new DataView();
        clonedTableView.Table = _deptTable;
        clonedTableView.RowFilter = string.Format("parentoid = {0}", node.Value.ToString());
        while (clonedTableView.Count > 0)
        {
            DataRowView drv = clonedTableView[0];
            TreeNode childNode = new TreeNode();
            childNode.Value = drv["oid"].ToString();
            childNode.Text = HttpUtility.HtmlEncode(drv["shortname"].ToString());
            childNode.ToolTip = drv["shortname"].ToString();
            childNode.SelectAction = TreeNodeSelectAction.SelectExpand;

            //设置已被删除的部门的显示格式
            if (drv["isdeleted"].ToString() == "1")
            {
                childNode.ToolTip += "(该机构已被删除)";
                childNode.Text = "<span class=\"deledcursorspan\">" + childNode.Text + "</span>";
            }

            if (drv["isgroup"].ToString() != "0")
            {
                childNode.ImageUrl = "../Images/seltree/group.gif";
            }
            else
            {
                childNode.ImageUrl = "../Images/seltree/dept.gif";
            }

            // Below a root other than BaseInternalOrgOID, the part of namepath up to the first
            // backslash is replaced by the root's path. For example, "Top\Div\Team" with root path
            // "R\Div" becomes "R\Div\Div\Team". A namepath with no backslash is kept whole and
            // just prefixed.
            string namePath = drv["namepath"].ToString();
            int idx;
            if (_rootDeptOID != BaseInternalOrgOID)
            {
                idx = namePath.IndexOf("\\");
                if (idx > 0 && namePath.Length > idx)
                {
                    namePath = namePath.Substring(idx + 1);
                }
                namePath = _rootDeptPath + "\\" + namePath;
            }
            childNode.NavigateUrl = string.Format("javascript:setSelDept({0}, '{1}', '{2}');", childNode.Value,
                                                  ScriptString(namePath),
                                                  ScriptString(NewAssistant.getSubStrAfterLast(namePath.TrimEnd('\\'), "\\")));
            if (childNode.Value == _selDeptOID.ToString())
            {
                childNode.Selected = true;
            }
            node.ChildNodes.Add(childNode);
            // The row is removed even when level2 stops the recursion, so the loop still ends.
            _deptTable.Rows.Remove(drv.Row);
            if (!level2)
            {
                BindChildNodes(childNode, false);
            }
        }
    }

    /// <summary>
    /// Escapes for a single-quoted script literal, and escapes % because the javascript: URL is
    /// percent-decoded before it runs.
    /// </summary>
    private static string ScriptString(object value)
    {
        return HttpUtility.JavaScriptStringEncode(Convert.ToString(value)).Replace("%", "\\u0025");
    }
}
