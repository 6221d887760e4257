/*
 * Shows the users assigned to one post, ordered by their priority, and lets an operator delete
 * assignments, reorder users and return to a caller page. The post OID and name come from request
 * parameters on every load, but the grid is bound from the data layer only on the first request,
 * and again after each change. Delete first checks for running business, delegations and task use,
 * and removes the assignment only when all three checks pass. Reordering writes the userpriority
 * column directly with SQL, and sort-all renumbers the rows from 10 upward, which the move buttons
 * require.
 */
#region Imports

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;

#endregion


public partial class ActualPost_ShowUser : BasePage
{
    /// <summary>
    /// Post OID read from the OID parameter on every request; all grid data is loaded for this
    /// post.
    /// </summary>
    protected long oid;
    protected string postName;
    protected long PostOID = -1;
    /// <summary>
    /// Row count of the last bind; it is only set inside BindGrid, so it is zero on postbacks that
    /// do not rebind.
    /// </summary>
    protected int userCount;
    protected string retUrl;

    protected void Page_Load(object sender, EventArgs e)
    {
        oid = Convert.ToInt64(GetParaValue("OID"));
        PostOID = oid;
        postName = GetParaValue("ActualPostName");
        retUrl = GetParaValue("retUrl");
        // On postbacks the grid keeps its rows from view state, so it is bound here only on the
        // first request, and only when a post name was passed.
        if (!IsPostBack)
        {
            if (postName != "")
            {
                BindGrid();
            }
        }
    }

    /// <summary>
    /// Loads the assignments for oid and sorts the view ascending by userpriority, so the grid's
    /// row order is the priority order that the move and sort-all handlers rely on.
    /// </summary>
    private void BindGrid()
    {
        UserpostBll ub = new UserpostBll();
        DataSet ds = ub.GetPostUserByPostOid(oid);

        DataView dv = ds.Tables[0].DefaultView;
        dv.Sort = "userpriority";

        userCount = dv.Count;
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Redirects only when the return URL passes IsLocalUrl; otherwise the button does nothing.
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        foreach (char c in url)
        {
            if (char.IsControl(c) || char.IsWhiteSpace(c))
            {
                return false;
            }
        }
        // A leading "//", "/\" or "\" is rejected here because such a path would send the browser
        // to another host.
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
        {
            return false;
        }
        Uri uri;
        return Uri.TryCreate(url, UriKind.Relative, out uri);
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        UserpostBll ub = new UserpostBll();
        string sMsg = "";
        // Every checked row is handled on its own, and failure messages are collected into sMsg so
        // that they appear in one message box after the loop.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox cb = (CheckBox)CtrlGrid.Rows[i].FindControl("CheckBox_Sel");
            if (cb.Checked)
            {
                long tc = 0, td = 0;
                long userOID = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
                long ctrlOID = long.Parse(CtrlGrid.DataKeys[i][1].ToString());
                int ret = ub.ContainsWorkUserPost(userOID, ctrlOID, ref tc, ref td);
                // When ContainsWorkUserPost returns -1 the row is skipped with no message.
                if (ret != -1)
                {
                    string userName = new UserBll().GetModel(userOID).Name;
                    string postName = new ActualpostBll().GetModel(ctrlOID).Name;
                    // The checks run in order: running business count, then delegation, then task
                    // use, and the first one that matches gives the reason. The log entry is
                    // written before the delete, and only when all three checks pass.
                    if (tc > 0)
                    {
                        sMsg += string.Format("岗位【{0}】下用户【{1}】删除失败，目前有{2}份正在运行中的业务\r\n", postName, userName, tc.ToString());
                    }
                    else if (NewAssistant.ContainsWeiTuo(userOID, ctrlOID))
                    {
                        //有委托关系存在，提示不能删除
                        sMsg += string.Format("岗位【{0}】下用户【{1}】删除失败，该用户有委托关系存在\r\n", postName, userName);
                    }
                    else
                    {
                        string inUseMsg = NewAssistant.IsUserPostUsedInTasks(userOID, ctrlOID);
                        if (inUseMsg != null)
                        {
                            sMsg += string.Format("岗位【{0}】下用户【{1}】删除失败，{2}\r\n", postName, userName, inUseMsg);
                        }
                        else
                        {
                            WriteOperateLog("岗位管理", "ENG_USEROST", "删除岗位下用户", "Oid=" + ctrlOID + "UserOId=" + userOID + "", "删除岗位" + this.postName + "下用户" + userName + "");
                            ub.Delete(userOID, ctrlOID, NewAssistant.CurrentUserOID);
                        }
                    }
                }
            }
        }
        if (sMsg != "")
        {
            ShowMessageBox(sMsg);
        }
        // Rebinds so that deleted rows disappear and the grid keeps its priority order.
        BindGrid();
    }
    /// <summary>
    /// Single-row delete: it runs the same three checks as btnDelete_Click, but shows each failure
    /// at once instead of collecting messages.
    /// </summary>
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        UserpostBll ub = new UserpostBll();
        int index = e.RowIndex;
        long userOID = long.Parse(CtrlGrid.DataKeys[index][0].ToString());
        long ctrlOID = long.Parse(CtrlGrid.DataKeys[index][1].ToString());
        long tc = 0, td = 0;
        int ret = ub.ContainsWorkUserPost(userOID, ctrlOID, ref tc, ref td);
        if (ret != -1)
        {
            string userName = new UserBll().GetModel(userOID).Name;
            string postName = new ActualpostBll().GetModel(ctrlOID).Name;
            if (tc > 0)
            {
                ShowMessageBox(string.Format("岗位【{0}】下用户【{1}】删除失败，目前有{2}份正在运行中的业务\r\n", postName, userName, tc.ToString()));
            }
            else if (NewAssistant.ContainsWeiTuo(userOID, ctrlOID))
            {
                //有委托关系存在，提示不能删除
                ShowMessageBox(string.Format("岗位【{0}】下用户【{1}】删除失败，该用户有委托关系存在\r\n", postName, userName));
            }
            else
            {
                string inUseMsg = NewAssistant.IsUserPostUsedInTasks(userOID, ctrlOID);
                if (inUseMsg != null)
                {
                    ShowMessageBox(string.Format("岗位【{0}】下用户【{1}】删除失败，{2}\r\n", postName, userName, inUseMsg));
                }
                else
                {
                    WriteOperateLog("岗位管理", "ENG_USERPOST", "删除岗位下用户", "Oid=" + ctrlOID + "UserOId=" + userOID + "", "删除岗位" + this.postName + "下用户" + userName + "");
                    ub.Delete(userOID, ctrlOID, NewAssistant.CurrentUserOID);
                }
            }
        }
        BindGrid();
    }
    /// <summary>
    /// For the pager row it counts the records from whichever DataSource type is bound. On
    /// postbacks without a rebind the DataSource is not one of these types, so the count stays 0.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // 在分页模块最左边显示记录总数
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            int rcrdCnt = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                rcrdCnt = (CtrlGrid.DataSource as DataView).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                rcrdCnt = (CtrlGrid.DataSource as DataTable).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                rcrdCnt = (CtrlGrid.DataSource as DataSet).Tables[0].Rows.Count;
            }
            Label lbl = new Label();
            // With PageIndex 0 and 3 pages, the label reads 1/3 and then the record count.
            lbl.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, rcrdCnt);

            // The label is inserted as the first child of the pager's nested table, and only when
            // that nesting exists.
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
            {
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lbl);
            }
        }
        // The base grid handling runs for every row type after the pager label has been added.
        base.GridView_RowDataBound(sender, e);
    }
    /// <summary>
    /// RowCreated also runs when rows are rebuilt from view state, so the buttons always carry
    /// their row index for RowCommand to look up in DataKeys.
    /// </summary>
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            btnUp.CommandArgument = e.Row.RowIndex.ToString();
            ImageButton btnDown = (ImageButton)e.Row.FindControl("btnDown");
            btnDown.CommandArgument = e.Row.RowIndex.ToString();
        }
    }
    protected void CtrlGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "UP")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            // The first row cannot move up.
            if (index > 0)
            {
                long userOIDA = long.Parse(CtrlGrid.DataKeys[index][0].ToString());
                long ctrlOIDA = long.Parse(CtrlGrid.DataKeys[index][1].ToString());
                long userOIDB = long.Parse(CtrlGrid.DataKeys[index - 1][0].ToString());
                long ctrlOIDB = long.Parse(CtrlGrid.DataKeys[index - 1][1].ToString());
                // Only row A's priority is read; the swap assumes that the row above holds
                // priorityA - 1, as sort-all leaves it.
                object objA = DataBaseHelper.ExecScalar(string.Format("select userpriority from eng_userpost where useroid = {0} and postoid = {1}", userOIDA, ctrlOIDA));
                if (objA == null)
                {
                    Alert("记录已找不到。");
                }
                else
                {
                    int priorityA = int.Parse(objA.ToString());
                    // Sort-all starts numbering at 10, so a row that is not first holds at least
                    // 11; a value of 10 or less means the list was never renumbered.
                    if (priorityA <= 10)
                    {
                        Alert("请先初始化用户优先级。");
                    }
                    else
                    {
                        // Swap example: A holds 15, so A becomes 14 and the row above becomes 15.
                        // Both updates go to the database in one ExecNonQueries call, and a
                        // non-null result is shown as the error.
                        string sql = string.Format("update eng_userpost set userpriority = {2} where useroid = {0} and postoid = {1};", userOIDA, ctrlOIDA, priorityA - 1);
                        sql += string.Format(";update eng_userpost set userpriority = {2} where useroid = {0} and postoid = {1};", userOIDB, ctrlOIDB, priorityA);
                        string sErr = DataBaseHelper.ExecNonQueries(sql);
                        if (sErr != null)
                        {
                            Alert(sErr);
                        }
                    }
                }
                BindGrid();
            }
        }
        else if (e.CommandName == "DOWN")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            // The last shown row cannot move down.
            if (index >= 0 && index < CtrlGrid.Rows.Count - 1)
            {
                long userOIDA = long.Parse(CtrlGrid.DataKeys[index][0].ToString());
                long ctrlOIDA = long.Parse(CtrlGrid.DataKeys[index][1].ToString());
                long userOIDB = long.Parse(CtrlGrid.DataKeys[index + 1][0].ToString());
                long ctrlOIDB = long.Parse(CtrlGrid.DataKeys[index + 1][1].ToString());
                object objA = DataBaseHelper.ExecScalar(string.Format("select userpriority from eng_userpost where useroid = {0} and postoid = {1}", userOIDA, ctrlOIDA));
                object objB = DataBaseHelper.ExecScalar(string.Format("select userpriority from eng_userpost where useroid = {0} and postoid = {1}", userOIDB, ctrlOIDB));
                if (objA == null || objB == null)
                {
                    Alert("记录已找不到。");
                }
                else if (int.Parse(objB.ToString()) <= 10)
                {
                    Alert("请先初始化用户优先级。");
                }
                else
                {
                    int priorityA = int.Parse(objA.ToString());
                    // Example: A holds 12, so A becomes 13 and the row below becomes 12, which
                    // again assumes B held priorityA + 1.
                    string sql = string.Format("update eng_userpost set userpriority = {2} where useroid = {0} and postoid = {1};", userOIDA, ctrlOIDA, priorityA + 1);
                    sql += string.Format(";update eng_userpost set userpriority = {2} where useroid = {0} and postoid = {1};", userOIDB, ctrlOIDB, priorityA);
                    string sErr = DataBaseHelper.ExecNonQueries(sql);
                    if (sErr != null)
                    {
                        Alert(sErr);
                    }
                }
                BindGrid();
            }
        }
    }
    /// <summary>
    /// Renumbers the rows in their current grid order with consecutive priorities 10, 11, 12 and so
    /// on; this is the numbering that the move buttons check for.
    /// </summary>
    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        int priorityStep = 10;
        string sql = "";
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            long userOID = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
            long ctrlOID = long.Parse(CtrlGrid.DataKeys[i][1].ToString());
            sql += string.Format("update eng_userpost set userpriority = {2} where useroid = {0} and postoid = {1};", userOID, ctrlOID, priorityStep);
            priorityStep++;
        }
        // The trailing separator is removed, and when the grid has no rows no SQL runs.
        sql = sql.TrimEnd(';');
        if (sql.Length > 0)
        {
            string sErr = DataBaseHelper.ExecNonQueries(sql);
            if (sErr != null)
            {
                Alert(sErr);
            }
        }
        BindGrid();
    }
}
