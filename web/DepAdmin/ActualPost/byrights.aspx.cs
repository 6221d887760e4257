/*
 * Lets an admin pick one right and then grant or revoke it, one post at a time, for the posts in a
 * department subtree. Page_Load reads the department OID and name from the query string. On the
 * first load it fills the right dropdown through BindRights. Choosing a right runs BindGridData,
 * which lists either the posts that hold that right or the posts that lack it. Row commands insert
 * or delete con_postright rows, write an operation log and rebind the grid. Every handler reads
 * the dropdown selection again through CurrentRightOID, CurrentRightName and IsHaving, so that
 * selection is the state shared across postbacks.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using System.Data;
using norviNia.Core.Database;
using norviNia.Utility;
using System.Data.SqlClient;

/// <summary>
/// Every request re-reads deptOID and deptName, and the grid is rebuilt from the database on each
/// bind.
/// </summary>
public class DepAdmin_ActualPost_byrights : BasePage, System.Web.SessionState.IRequiresSessionState
{
    // 指定权限，全量维护岗位
    // 依据的是：岗位是否拥有该权限

    private DatabaseHelper _dbHelper = new DatabaseHelper();

    #region 页面控件

    protected System.Web.UI.WebControls.Button btnReturn;
    protected System.Web.UI.WebControls.DropDownList ddlRights;
    protected System.Web.UI.WebControls.Button btnAction;
    protected System.Web.UI.WebControls.GridView CtrlGrid;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion

    #region 页面重绘属性

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get { return (global::ASP.global_asax)Context.ApplicationInstance; }
    }

    #endregion

    #region 页面公用属性

    /// <summary>
    /// Index 0 is the "- 请选择 -" placeholder, so it yields 0; any other option's value is the
    /// right's OID, set from the OID column in BindRights.
    /// </summary>
    protected long CurrentRightOID
    {
        get
        {
            if (ddlRights.SelectedIndex <= 0)
                return 0;
            return long.Parse(ddlRights.SelectedValue);
        }
    }

    /// <summary>
    /// Takes the text between the first 【 and the last 】, so "拥有【审批权】的岗位" yields "审批权".
    /// </summary>
    protected string CurrentRightName
    {
        get
        {
            if (ddlRights.SelectedIndex <= 0)
                return "";
            string nameWithType = ddlRights.SelectedItem.Text;
            return nameWithType.Substring(nameWithType.IndexOf("【") + 1, nameWithType.LastIndexOf("】") - nameWithType.IndexOf("【") - 1);
        }
    }

    /// <summary>
    /// Returns -1 when nothing is selected, 1 when the option text begins with 拥有 (set when
    /// DEFTOPOST is 0), and 0 otherwise. The grid query and the row buttons both branch on it.
    /// </summary>
    protected int IsHaving
    {
        get
        {
            if (ddlRights.SelectedIndex <= 0)
                return -1;
            
            if (ddlRights.SelectedItem.Text.StartsWith("拥有"))
                return 1;
            else
                return 0;
        }
    }

    #endregion

    #region 页面变量

    /// <summary>
    /// long.TryParse leaves this at 0 when the "dept" parameter is missing or not numeric.
    /// </summary>
    protected long deptOID = 0;
    protected string deptName = "";
    protected string dsHtmlString;

    #endregion

    /// <summary>
    /// 页面加载时做些操作。
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        btnAction.Visible = false;

        // 页面参数

        long.TryParse(Request.QueryString["dept"], out deptOID);
        // Appending "" turns a missing "name" parameter into an empty string instead of null.
        deptName = Request.QueryString["name"] + "";

        // BindRights adds items without clearing the list, so calling it on a postback would
        // duplicate the options.
        if (!Page.IsPostBack)
        {
            BindRights();
        }
    }

    private void BindRights()
    {
        try
        {
            // 所有权限内容列表

            string strSql;
            // The corporate admin post sees rights whose type starts with 1 or 2. Other admins see
            // types starting with 2, plus types exactly 11 and 12.
            if (NewAssistant.CurrentAdminPostOID == ConstData.GetCorpAdminOid())
            {
                strSql = "select * from con_right where righttype like '2%' or righttype like '1%' order by orderid";
            }
            else
            {
                strSql = "select * from con_right where righttype like '2%' or righttype ='11' or righttype ='12' order by orderid";
            }
            DataSet ds = _dbHelper.ExecuteDataSet(strSql);

            //　检查哪些权限配置过，则给出选项「拥有该权限的岗位」
            //　否则给出「没有该权限的岗位」

            ddlRights.Items.Add(new ListItem("- 请选择 -", "0"));
            // Each right gets 权 appended if its name lacks it, so NAME "审批" with DEFTOPOST 0
            // becomes the option "拥有【审批权】的岗位".
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ListItem item = new ListItem();

                string strName = row["NAME"].ToString().Trim();
                if (!strName.EndsWith("权"))
                {
                    strName += "权";
                }

                // int.Parse throws on a null or non-numeric DEFTOPOST; the catch below then
                // replaces the page with the error message.
                if (int.Parse(row["DEFTOPOST"].ToString()) == 0)
                {
                    item.Text = string.Format("拥有【{0}】的岗位", strName);
                }
                else
                {
                    item.Text = string.Format("没有【{0}】的岗位", strName);
                }

                item.Value = row["OID"].ToString();
                ddlRights.Items.Add(item);
            }
            ddlRights.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    private void BindGridData()
    {
        try
        {
            // 列出所有公司／深层部门的岗位列表，确定授权量

            string strDepts = "";
            // SQL Server and PostgreSQL get the subtree from a table function called with deptOID,
            // 2 and 0. Other databases build it with a CONNECT BY hierarchical query that yields
            // the same four columns.
            if (_dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.SqlServer || _dbHelper.DatabaseType == norviNia.Core.Database.norviNiaDatabaseType.PostgreSQL)
            {
                strDepts = string.Format(
@"select oid, level, oidpath, namepath from dbo.PKG_CON_COMMON_msfunGetDeptTree2({0}, 2, 0)", 
                    deptOID);
            }
            else if (deptOID == 5000)
            {
                // 公司级别，无限级
                strDepts = @"select oid, level, sys_connect_by_path(oid, '\') as oidpath , sys_connect_by_path(shortname, '\') as namepath
from eng_department start with parentoid is null connect by prior oid = parentoid and isdeleted = 0";
            }
            else
            {
                // Roots the tree at deptOID with backslash-separated OID and name paths. The
                // isdeleted condition in CONNECT BY stops descent into deleted departments, so
                // their whole subtrees are left out.
                strDepts = string.Format(
@"select oid, level, sys_connect_by_path(oid, '\') as oidpath , sys_connect_by_path(shortname, '\') as namepath
from eng_department start with oid = {0} connect by prior oid = parentoid and isdeleted = 0",
                    deptOID);
            }
            // The department query is embedded as derived table b, so only posts whose department
            // lies in the tree are listed.
            string strPostsToGrant = "";
            // In 拥有 mode the inner join to con_postright keeps only posts that already hold the
            // right. Deleted posts and posts with underlyingpostoid 10100 are excluded in both
            // branches.
            if (IsHaving == 1)
            {
                //取消授与
                strPostsToGrant = string.Format(
@"select distinct a.oid as postoid, a.name as postname, a.departmentoid as postdeptoid, b.oidpath as deptoidpath, b.namepath as deptnamepath
from eng_actualpost a 
    inner join ({0}) b 
    on a.departmentoid = b.oid 
    inner join con_postright c on a.oid = c.postoid and c.rightoid = {1} 
where a.isdeleted = 0 
and a.underlyingpostoid <> 10100 
order by deptoidpath",
                    strDepts, CurrentRightOID);
            }
            else
            {
                // Otherwise, the left join plus "c.postoid is null" keeps only posts without a row
                // for this right.
                strPostsToGrant = string.Format(
@"select distinct a.oid as postoid, a.name as postname, a.departmentoid as postdeptoid, b.oidpath as deptoidpath, b.namepath as deptnamepath
from eng_actualpost a 
    inner join ({0}) b 
    on a.departmentoid = b.oid 
    left join con_postright c on a.oid = c.postoid and c.rightoid = {1} 
where a.isdeleted = 0 
and a.underlyingpostoid <> 10100 
and c.postoid is null 
order by deptoidpath",
                    strDepts, CurrentRightOID);
            }
            // Ordering by deptoidpath keeps each department's posts together, following tree
            // order.
            DataSet ds = _dbHelper.ExecuteDataSet(strPostsToGrant);

            // Binding the DefaultView lets the pager branch in CtrlGrid_RowDataBound count rows as
            // a DataView.
            CtrlGrid.DataSource = ds.Tables[0].DefaultView;
            CtrlGrid.DataBind();
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    protected void ddlRights_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlRights.SelectedIndex <= 0)
        {
            // Returning to the placeholder empties the grid rather than querying with right OID 0.
            CtrlGrid.DataSource = null;
            CtrlGrid.DataBind();
            return;
        }

        // Resetting to page 0 keeps a stale page index from pointing past the end of a shorter
        // result set.
        CtrlGrid.PageIndex = 0;
        BindGridData();
    }

    protected void btnAction_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The command argument is "postOID,postName", built in CtrlGrid_RowDataBound. AddRight inserts
    /// a con_postright row with the current admin post as creator, RemoveRight deletes it, and each
    /// writes an operation log.
    /// </summary>
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            string[] args;
            long postOID;
            string postName;

            if (e.CommandName == "AddRight")
            {
                args = e.CommandArgument.ToString().Split(',');
                postOID = long.Parse(args[0]);
                postName = args[1];

                _dbHelper.ExecuteNonQuery(string.Format(
    @"insert into con_postright(rightoid, postoid, createpostoid) 
values({0}, {1}, {2})",
                    CurrentRightOID, postOID, NewAssistant.CurrentAdminPostOID));

                // Logs the module, the table, the action, a key condition and a readable
                // description naming the post and the right.
                WriteOperateLog("岗位管理", "CON_POSTRIGHT", "授权",
                    "postOid=" + postOID + " and rightOid=" + CurrentRightOID,
                    "给 " + postName + " 授 " + CurrentRightName);
            }
            else if (e.CommandName == "RemoveRight")
            {
                args = e.CommandArgument.ToString().Split(',');
                postOID = long.Parse(args[0]);
                postName = args[1];

                _dbHelper.ExecuteNonQuery(string.Format(
    @"delete from con_postright where rightoid = {0} and postoid = {1}",
                    CurrentRightOID, postOID));

                WriteOperateLog("岗位管理", "CON_POSTRIGHT", "取消授权",
                    "postOid=" + postOID + " and rightOid=" + CurrentRightOID,
                    postName + " 取消 " + CurrentRightName);
            }
        }
        catch (Exception ex)
        {
            Alert(ex.Message);
        }
        // The grid is rebound even after a failure. After a success the affected post drops out,
        // because it no longer matches the current 拥有/没有 filter.
        BindGridData();
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Set the new index before rebinding, because the data is queried again on every bind.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGridData();
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // In the pager row, total records come from whichever source type is bound. Page 0 of 3
        // with 45 rows shows "1/3 页 共 45 条记录", inserted at the front of the pager's inner
        // controls.
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            //算出全部的记录
            int rowCount = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                rowCount = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                rowCount = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                rowCount = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            //添加显示符合记录数，当前定位页面等。
            Label totalpagenumber = new Label();
            totalpagenumber.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, rowCount);
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, totalpagenumber);
            }
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;

            Label lbDept = (Label)e.Row.FindControl("lbDept");
            // The name path begins with a backslash, so "\A\B" is trimmed to "A\B" for display and
            // for the confirm prompt.
            string deptPath = drv["deptnamepath"].ToString().Trim().TrimStart('\\').TrimEnd('\\');
            lbDept.Text = HttpUtility.HtmlEncode(deptPath);

            Label lbUsers = (Label)e.Row.FindControl("lbUsers");//名称
            string sub, tip;
            // sub is the shortened user list to display; tip is the full comma-joined list.
            getpostuser(long.Parse(drv["postoid"].ToString()), out sub, out tip);
            lbUsers.Text = HttpUtility.HtmlEncode(sub);//绑定第4列数据
            // The full list goes into the tooltip of the second-to-last cell, but only when the
            // post has users.
            if (tip.Length > 0)//绑定第4列标题
                e.Row.Cells[e.Row.Cells.Count - 2].ToolTip = tip;

            LinkButton lnkbtnAdd = (LinkButton)e.Row.FindControl("lnkbtnAdd");
            LinkButton lnkbtnRemove = (LinkButton)e.Row.FindControl("lnkbtnRemove");
            // Only the link that fits the current mode is shown. Its client confirm function
            // receives the JavaScript-encoded department path and post name, and a false return
            // cancels the postback.
            if (IsHaving == 1)
            {
                lnkbtnAdd.Visible = false;
                lnkbtnRemove.Visible = true;

                lnkbtnRemove.CommandArgument = string.Format("{0},{1}", drv["postoid"], drv["postname"]);
                lnkbtnRemove.OnClientClick = string.Format("return cfmremoveone('{0}', '{1}');", HttpUtility.JavaScriptStringEncode(deptPath), HttpUtility.JavaScriptStringEncode(drv["postname"].ToString()));
            }
            else
            {
                lnkbtnAdd.Visible = true;
                lnkbtnRemove.Visible = false;

                lnkbtnAdd.CommandArgument = string.Format("{0},{1}", drv["postoid"], drv["postname"]);
                lnkbtnAdd.OnClientClick = string.Format("return cfmaddone('{0}', '{1}');", HttpUtility.JavaScriptStringEncode(deptPath), HttpUtility.JavaScriptStringEncode(drv["postname"].ToString()));
            }
        }
        // The shared base handler runs after the page-specific work, for every row type.
        GridView_RowDataBound(sender, e);
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Sends the user back to main.aspx with the same department OID and name this page
        // received.
        Response.Redirect(string.Format("main.aspx?OID={0}&shortName={1}", deptOID, deptName));
    }


    /// <summary>
    /// Returns "(尚无)" and an empty tip when the post has no users. If anything throws, sub becomes
    /// "[异常]" and tip carries the exception message.
    /// </summary>
    private void getpostuser(long postOID2, out string sub, out string tip)
        {
            try
            {
                sub = "(尚无)";
                tip = "";

                UserpostBll postuserBll = new UserpostBll();

                DataSet ds = postuserBll.GetPostUserByPostOid(postOID2);
                // Each user's namecn is followed by a comma, then the trailing comma is trimmed,
                // so two users give "甲,乙".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        tip += dr["namecn"].ToString() + ",";
                    }
                    tip = tip.TrimEnd(',');
                }

                // The display text is cut to a byte length that depends on client screen width,
                // with "…" as the marker: 90 bytes at 1400 or more, 76 at 1280 or more, otherwise
                // 56.
                if (tip.Length > 0)//不等小于控件宽度1.25倍  
                {
                    int byteLength;
                    if (NewAssistant.ClientScreenWidth >= 1400) {
                        byteLength = 90;
                    }else if (NewAssistant.ClientScreenWidth >= 1280){
                        byteLength = 76;
                    }else{
                        byteLength = 56;
                    }
                    sub = BaseHelper.GetSubStringByByteLen(tip, 0, byteLength, "…");
                }
            }
            catch (Exception ex)
            {
                sub = "[异常]";
                tip = ex.Message;
            }
        }
}
