/*
 * Shows the posts held by one user in a paged grid and lets an administrator delete them, change
 * their order or renumber their priorities. The user's id comes from the query string on the first
 * load and is kept in view state, so every postback handler reloads the grid from that id. A
 * deletion first goes through several checks and happens only if none of them fails. Reordering
 * swaps the priority values of two adjacent rows in the database and then rebinds, so the new
 * order comes from the grid's priority sort.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class UserManage_UserPost_Main : BasePage
{


    /// <summary>
    /// 当前被操作的用户
    /// </summary>
    protected long USEROID = -1;

    /// <summary>
    /// USEROID is parsed again on every request that carries it, but only the first load stores it
    /// in view state, binds the grid and sets the heading. Postbacks read the id back from view
    /// state instead. A value that is not a number makes long.Parse throw.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request["USEROID"] != null)
        {
            USEROID = long.Parse(Request["USEROID"].ToString());
        }

        if (!IsPostBack)
        {
            if (Request["USEROID"] != null)
            {
                long aOid = long.Parse(Request["USEROID"].ToString());
                USEROID = aOid;
                SetViewState("USEROID", aOid.ToString());
                BindGrid(aOid);
                SetNavigateInfo(aOid);
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // The user id is read from view state, not from the query string, so the add page gets the
        // same user this page was first opened for.
        Server.Transfer(string.Format("Add.aspx?USEROID={0}", GetViewState("USEROID")));
    }


    protected void btnDelete_Click(object sender, EventArgs e)
    {
        UserpostBll localUserpostBll = new UserpostBll();

        string cannotDeleteMessage = "";

        // Each checked row is handled on its own. Failures are added to one message and shown
        // together after the loop, and rows that pass the checks are deleted even when other rows
        // fail.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox CheckBox_Sel = (CheckBox)CtrlGrid.Rows[i].FindControl("CheckBox_Sel");
            if (CheckBox_Sel.Checked)
            {
                    long assigneduserpostoid = 0;
                    long assignedtaskoid = 0;
                    // The first data key of a row is the user id and the second is the post id.
                    // All delete, move and renumber handlers rely on this order.
                    long UserOid = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
                    long PostOid = long.Parse(CtrlGrid.DataKeys[i][1].ToString());
                    int value = localUserpostBll.ContainsWorkUserPost(UserOid, PostOid, ref assigneduserpostoid, ref assignedtaskoid);
                    // When ContainsWorkUserPost returns -1, the row is neither deleted nor
                    // reported, so it stays selected in the grid with no message.
                    if (value != -1)
                    {
                        string strUserName = new UserBll().GetModel(UserOid).Name;
                        string strPostName = new ActualpostBll().GetModel(PostOid).Name;

                        // The checks run in a fixed order: running business count, then
                        // delegation, then task usage. Only the first check that fails is reported
                        // for a row.
                        if (assigneduserpostoid > 0)
                        {
                            cannotDeleteMessage += string.Format("用户【{0}】【{1}】岗位删除失败，目前有{2}份正在运行中的业务\r\n", strUserName, strPostName, assigneduserpostoid.ToString());
                        }
                        else if (NewAssistant.ContainsWeiTuo(UserOid, PostOid))
                        {
                            cannotDeleteMessage += string.Format("用户【{0}】【{1}】岗位删除失败，该用户有委托关系存在\r\n", strUserName, strPostName);
                        }
                        else
                        {
                            string strTaskInfo = NewAssistant.IsUserPostUsedInTasks(UserOid, PostOid);
                            if (strTaskInfo != null)
                            {
                                cannotDeleteMessage += string.Format("用户【{0}】【{1}】岗位删除失败，{2}\r\n", strUserName, strPostName, strTaskInfo);

                            }
                            else
                            {
                                // The log is written only after Delete returns. It looks up the
                                // user and post names again, so both records must still exist at
                                // that point.
                                localUserpostBll.Delete(long.Parse(CtrlGrid.DataKeys[i][0].ToString()), long.Parse(CtrlGrid.DataKeys[i][1].ToString()), CurrentUserOID);
                                WriteUserPostOpLog("删除用户岗位", long.Parse(CtrlGrid.DataKeys[i][0].ToString()), long.Parse(CtrlGrid.DataKeys[i][1].ToString()));
                            }
                        }
                    }
            }
        }

        if (cannotDeleteMessage != "")
        {
            ShowMessageBox(cannotDeleteMessage);
        }

        // The grid is rebound after the loop so deleted rows disappear and the failed rows stay.
        BindGrid(long.Parse(GetViewState("USEROID")));
    }
    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // 返回主界面
        UserData userdata = new UserBll().GetModel(long.Parse(GetViewState("USEROID")));
        // The department id is used only as the fallback target when no retUrl was passed.
        long aOid = userdata.Departmentoid;
        RefreshMain(aOid);
    }

    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        UserpostBll localUserpostBll = new UserpostBll();
        // RowIndex is counted within the current page, and so are DataKeys, so the index fits
        // directly.
        int index = e.RowIndex;

        // 开始删除

        long assigneduserpostoid = 0;
        long assignedtaskoid = 0;
        long UserOid = long.Parse(CtrlGrid.DataKeys[index][0].ToString());
        long PostOid = long.Parse(CtrlGrid.DataKeys[index][1].ToString());
        int value = localUserpostBll.ContainsWorkUserPost(UserOid, PostOid, ref assigneduserpostoid, ref assignedtaskoid);
        // This follows the same checks as the bulk delete, but each failure is shown right away as
        // its own message box.
        if (value != -1)
        {
            string strUserName = new UserBll().GetModel(UserOid).Name;
            string strPostName = new ActualpostBll().GetModel(PostOid).Name;

            if (assigneduserpostoid > 0)
            {
                ShowMessageBox(string.Format("用户【{0}】【{1}】岗位删除失败，目前有{2}份正在运行中的业务\r\n",strUserName,strPostName,assigneduserpostoid.ToString()));
            }
            else if (NewAssistant.ContainsWeiTuo(UserOid, PostOid))
            {
                ShowMessageBox(string.Format("用户【{0}】【{1}】岗位删除失败，该用户有委托关系存在\r\n", strUserName, strPostName));
            }
            else
            {
                string strTaskInfo = NewAssistant.IsUserPostUsedInTasks(UserOid, PostOid);
                if (strTaskInfo != null)
                {
                    ShowMessageBox( string.Format("用户【{0}】【{1}】岗位删除失败，{2}\r\n", strUserName, strPostName, strTaskInfo));

                }
                else
                {
                    localUserpostBll.Delete(UserOid, PostOid, CurrentUserOID);
                    WriteUserPostOpLog("删除用户岗位", UserOid, PostOid);
                }
            }
        }

        BindGrid(long.Parse(GetViewState("USEROID")));
    }

    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The grid keeps no data between requests, so it must be bound again after the page index
        // changes.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid(long.Parse(GetViewState("USEROID")));
    }

    private void BindGrid(long aUserOid)
    {
        UserpostBll localUserpostBll = new UserpostBll();
        // The grid is bound to the DataTable, which a GridView lists through its DefaultView. The
        // sort and filter set on dv below therefore control the rows shown.
        DataSet localDataSet = localUserpostBll.GetPostByuserOId(aUserOid);

        DataView dv = localDataSet.Tables[0].DefaultView;
        // The rows are shown in ascending priority. The up and down handlers depend on this, since
        // they treat neighbouring grid rows as neighbouring priorities.
        dv.Sort = "priority";
        // Rows whose underlyingpostoid is 10100 are hidden from the list.
        dv.RowFilter = "underlyingpostoid <> 10100";

        CtrlGrid.DataSource = localDataSet.Tables[0];
        CtrlGrid.DataBind();
    }

    /// <summary>
    /// 设置页面上方的提示文字
    /// </summary>
    /// <param name="aOid"></param>
    private void SetNavigateInfo(long aOid)
    {
        UserBll userbll = new UserBll();
        UserData userdata = userbll.GetModel(aOid);
        // When the user is not found, the heading label keeps whatever text the markup gives it.
        if (userdata != null)
        {
            lblNavigate.Text = "用户：" + userdata.Name + " 所拥有的办公岗位";
        }
    }
    /// <summary>
    /// 刷新主界面
    /// </summary>
    /// <param name="strKeyValue"></param>
    private void RefreshMain(long strKeyValue)
    {
        string s = @"<script Language=""Javascript""> ";

        // A non-empty retUrl takes precedence. It is JavaScript-string encoded before it goes into
        // the quoted literal, and it is resolved one folder up, like the department fallback.
        if (Request["retUrl"] != null && Request["retUrl"].ToString() != "")
        {
            s += string.Format("parent.location.href='../{0}';", HttpUtility.JavaScriptStringEncode(Request["retUrl"].ToString()));
        }
        else
        {
            s += string.Format("parent.location.href='../Main.aspx?DEPOID={0}';", strKeyValue.ToString());
        }
        s += @"</script>";

        // The startup script replaces the parent window's location, so the whole frameset
        // navigates rather than this page.
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshMain", s);
    }


    private void WriteUserPostOpLog(string OpType,long aUserOid,long aPostOid)
    {
        // The description logs the user's Id field and the post's Name. The description always
        // says deletion, whatever OpType is passed in.
        WriteOperateLog("用户管理", "ENG_USERPOST", OpType, string.Format("USEROID={0},POSTOID={1}", aUserOid, aPostOid), string.Format("删除用户{0}岗位{1}",new UserBll().GetModel(aUserOid).Id,new ActualpostBll().GetModel(aPostOid).Name));
    }


    //修改处1：增加记录数量
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only the pager row gets the record count label. The base handler below runs for every
        // row type.
        if (e.Row.RowType == DataControlRowType.Pager)
        {
            #region 设置分页行信息

            // The count depends on the type of the bound source. BindGrid passes a DataTable, so
            // the count comes from Rows.Count.
            int countTotal = 0;
            if (CtrlGrid.DataSource is DataView)
            {
                countTotal = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                countTotal = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                countTotal = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }
            Label lbl = new Label();

            lbl.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ", CtrlGrid.PageIndex + 1, CtrlGrid.PageCount, countTotal);

            // The label goes in front of the pager's inner content, nested three levels inside the
            // first cell. The checks skip insertion when the pager has no controls.
            if (e.Row.Cells[0].Controls.Count > 0)
                if (e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
                    e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, lbl);
            #endregion 结束 设置分页行信息
        }
        GridView_RowDataBound(sender, e);
    }

    protected string GetPostRights(long postOID2)
    {
        string retStr = "";
        // Any exception is swallowed. The caller then gets whatever was joined before the failure,
        // which is an empty string if the query itself fails.
        try
        {
            norviNia.Core.Database.DatabaseHelper dbhelper = new norviNia.Core.Database.DatabaseHelper();
            string sql = string.Format("select name from con_postright a, con_right b where a.rightoid = b.oid and a.postoid = {0} order by b.orderid", postOID2);
            DataSet ds = dbhelper.ExecuteDataSet(sql);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string v = dr[0].ToString();
                // A trailing 权 is removed from each right name longer than one character, and the
                // names are joined with "/". For example, 审批权 and 查看 become 审批/查看.
                if (v.EndsWith("权") && v.Length > 1)
                    v = v.Substring(0, v.Length - 1);
                if (retStr == "")
                    retStr = v;
                else
                    retStr = retStr + "/" + v;
            }
        }
        catch 
        {
        }
        return retStr;

    }
    protected void CtrlGrid_RowCreated(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            ImageButton btnUp = (ImageButton)e.Row.FindControl("btnUp");
            // The row index is stored as the command argument so RowCommand can find the row's
            // data keys. The index is relative to the current page.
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
            // Index 0 is the top row of the page and cannot move up. The row above it on the
            // previous page is never swapped.
            if (index > 0)
            {
                long userOid = long.Parse(CtrlGrid.DataKeys[index][0].ToString());      // 岗位所属用户的OID
                long postOid = long.Parse(CtrlGrid.DataKeys[index][1].ToString());      // 所选的岗位的OID

                long userOid2 = long.Parse(CtrlGrid.DataKeys[index - 1][0].ToString()); // 上一个岗位所属用户的OID
                long postOid2 = long.Parse(CtrlGrid.DataKeys[index - 1][1].ToString()); // 上一个岗位的OID

                object priorityObj = norviNia.EConsole.Common.DataBaseHelper.ExecScalar(string.Format("select priority from eng_userpost where useroid = {0} and postoid = {1}", userOid, postOid));

                if (priorityObj == null)
                {
                    Alert("记录已找不到。");
                }
                else
                {
                    int priority = int.Parse(priorityObj.ToString());

                    // The guard checks the selected row's own priority. Values of 10 or below are
                    // taken as not yet renumbered, since lowering them would go under the 10-based
                    // numbering from btnSortAll_Click.
                    if (priority <= 10)
                    {
                        Alert("请先初始化用户优先级。");
                    }
                    else
                    {
                        // The two rows swap places. For example, if the selected row has 12 and
                        // the row above has 11, the selected row becomes 11 and the upper row
                        // becomes 12. This assumes the upper row's priority is exactly one less.
                        string sqlText = string.Format("update eng_userpost set priority = {2} where useroid = {0} and postoid = {1};", userOid, postOid, priority - 1);   //当前岗位的优先级降低
                        sqlText = sqlText + string.Format(";update eng_userpost set priority = {2} where useroid = {0} and postoid = {1};", userOid2, postOid2, priority);   //上级岗位的优先级升高


                        // Both updates are sent as one batch. A non-null return is error text and
                        // is shown to the user.
                        string result = norviNia.EConsole.Common.DataBaseHelper.ExecNonQueries(sqlText);

                        if (result != null)
                        {
                            Alert(result);
                        }
                    }

                }

                BindGrid(long.Parse(GetViewState("USEROID")));
            }
        }
        else if (e.CommandName == "DOWN")
        {
            int index = Convert.ToInt32(e.CommandArgument);
            // The last row on the page has no next row on the page, so it cannot move down.
            if (index >= 0 && index < CtrlGrid.Rows.Count - 1)
            {

                long userOid = long.Parse(CtrlGrid.DataKeys[index][0].ToString());          // 岗位所属用户的OID
                long postOid = long.Parse(CtrlGrid.DataKeys[index][1].ToString());          // 所选的岗位的OID

                long userOid2 = long.Parse(CtrlGrid.DataKeys[index + 1][0].ToString());     // 下一个岗位所属用户的OID
                long postOid2 = long.Parse(CtrlGrid.DataKeys[index + 1][1].ToString());     // 下一个岗位的OID

                object priorityObj = norviNia.EConsole.Common.DataBaseHelper.ExecScalar(string.Format("select priority from eng_userpost where useroid = {0} and postoid = {1}", userOid, postOid));
                object priorityObj2 = norviNia.EConsole.Common.DataBaseHelper.ExecScalar(string.Format("select priority from eng_userpost where useroid = {0} and postoid = {1}", userOid2, postOid2));

                if (priorityObj == null || priorityObj2 == null)
                {
                    Alert("记录已找不到。");
                }
                else if (int.Parse(priorityObj2.ToString()) <= 10)
                {
                    Alert("请先初始化用户优先级。");
                }
                else
                {
                    int priority = int.Parse(priorityObj.ToString());

                    // For example, if the selected row has 12 and the next row has 13, the
                    // selected row becomes 13 and the next row becomes 12. The next row always
                    // receives the selected row's old value.
                    string sqlText = string.Format("update eng_userpost set priority = {2} where useroid = {0} and postoid = {1};", userOid, postOid, priority + 1);       //当前岗位的优先级降低
                    sqlText = sqlText + string.Format(";update eng_userpost set priority = {2} where useroid = {0} and postoid = {1};", userOid2, postOid2, priority);       //下级岗位的优先级升高


                    string result = norviNia.EConsole.Common.DataBaseHelper.ExecNonQueries(sqlText);

                    if (result != null)
                    {
                        Alert(result);
                    }


                }

                BindGrid(long.Parse(GetViewState("USEROID")));
            }
        }

    }




    /// <summary>
    /// 将优先级恢复为默认值
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSortAll_Click(object sender, EventArgs e)
    {
        // Renumbers the rows in their shown order as 10, 11, 12 and so on, counting across pages.
        // This is the baseline the up and down guards expect. Only rows on the current grid page
        // are renumbered.
        int priority = 10 + CtrlGrid.PageIndex * CtrlGrid.PageSize;

        string sqlText = "";

        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            long userOid = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
            long postOid = long.Parse(CtrlGrid.DataKeys[i][1].ToString());

            sqlText = sqlText + string.Format("update eng_userpost set priority = {2} where useroid = {0} and postoid = {1};",
                userOid, postOid, priority);

            priority++;
        }

        // Removing the trailing semicolon keeps the batch from ending in an empty statement. When
        // the page has no rows, the text stays empty and nothing is executed.
        sqlText = sqlText.TrimEnd(';');

        if (sqlText.Length > 0)
        {
            string result = norviNia.EConsole.Common.DataBaseHelper.ExecNonQueries(sqlText);

            if (result != null)
            {
                Alert(result);
            }
        }

        // Rebinding sorts by the new values. Rows on other pages keep their old priorities, which
        // can overlap with the renumbered ones.
        BindGrid(long.Parse(GetViewState("USEROID")));

    }





}
