/*
 * Lists the users of one department in a paged grid, with filtering, export, and deletion of one
 * user or of all checked users. The department comes from the DEPOID query value or, failing that,
 * from the PostDep session value. BindGrid reloads that department's users on every call and
 * applies the filter saved in view state under GridFilter. It also rebuilds retUrl so that row
 * links can come back to the same page and filter. Both delete paths run the same chain of checks,
 * and they delete and log a user only after all of those checks pass.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.Core.Database;

public partial class UserManage_Main : BasePage
{
    /// <summary>
    /// Starts as the bare page name. BindGrid overwrites it with the URL-encoded return address, so
    /// it reflects the current page and filter only after BindGrid has run in this request.
    /// </summary>
    protected string retUrl = "Main.aspx";
    /// <summary>
    /// Shared helper that runs the raw count queries for the online check and for
    /// scheduledmsgCount.
    /// </summary>
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // DEPOID in the query string takes precedence over the session's PostDep. A
            // non-numeric value makes long.Parse throw.
            if (Request["DEPOID"] != null && Request["DEPOID"].ToString() != "")
            {
                string cDepOid = Request["DEPOID"] == null ? "" : Request["DEPOID"].ToString();
                // Kept in view state so that btnAdd_Click can still read the department on a
                // postback.
                SetViewState("DEPOID", cDepOid);
                SetNavigateInfo(long.Parse(GetViewState("DEPOID")),"下的用户(?)");
                BindGrid();
            }
            else if (Session["PostDep"] != null && Session["PostDep"].ToString() != "")
            {
                // In the session-driven view there is no DEPOID to add to or reorder, so these
                // buttons are hidden.
                btnAdd.Visible = false;
                btnModifyOrder.Visible = false;
                SetNavigateInfo(long.Parse(Session["PostDep"].ToString()), "下的所有用户(?)");
                BindGrid();
            }
        }
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect(string.Format("UserInfo/Add.aspx?DEPOID={0}", GetViewState("DEPOID")));
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        UserBll bll = new UserBll();
        string msg = "";

        // Walks only the rows currently bound to the grid. A user that fails a check adds one line
        // to msg and is skipped with continue, so the other checked users are still processed.
        for (int i = 0; i < CtrlGrid.Rows.Count; i++)
        {
            CheckBox _CheckBox_Sel = (CheckBox)CtrlGrid.Rows[i].FindControl("CheckBox_Sel");
            if (_CheckBox_Sel.Checked)
            {
                long useroid2 = 0,count2 = 0;
                // Cell 3 holds the displayed user name, which is used only in messages and in the
                // log entry.
                string username2 = CtrlGrid.Rows[i].Cells[3].Text;
                // The first data key of each row is the user OID that all the checks and Delete
                // use.
                long keyvalue = long.Parse(CtrlGrid.DataKeys[i][0].ToString());
                //判断在线
                int iret;
                try
                {
                    iret = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from con_onlineuser where useroid = {0}",keyvalue)));
                    if (iret > 0)
                    {
                        msg += string.Format("用户【{0}】删除失败：该用户已登录。\r\n",username2);
                        continue;
                    }
                }
                catch (Exception ex1)
                {
                    // A database error replaces any messages collected so far and ends the loop.
                    // Users deleted earlier in the loop stay deleted.
                    msg = "数据库异常：" + ex1.Message;
                    break;
                }

                //判断用户岗位是否在计划中被使用
                string retMsg = NewAssistant.IsUserPostUsedInTasks(keyvalue, 0);
                // A null result means the user's posts are not used in tasks; any string returned
                // is the reason.
                if (retMsg != null)
                {
                    msg += string.Format("用户【{0}】删除失败：{1}\r\n", username2, retMsg);
                    continue;
                }

                //判断用户岗位是否在事件中被使用
                //enterprise/intel/intereventsource/eventtypelist.aspx.cs中可以查看具体判断逻辑
                retMsg = norviNia.EConsole.Common.DataBaseHelper.IsUserUsedInIMSettingsForDel(keyvalue);
                if (!string.IsNullOrEmpty(retMsg))
                {
                    // Long reasons are shortened. For example, a 260-character reason is cut to
                    // its first 150 characters, and the fixed suffix is appended.
                    if (retMsg.Length > 200)
                    {
                        retMsg = retMsg.Substring(0, 150)+"...被设置为业务消息接收者。";
                    }
                    msg += string.Format("用户【{0}】删除失败：{1}\r\n", username2, retMsg);
                    continue;
                }

                //业务用户
                int iRet = bll.ContainsWorkUser(keyvalue, ref useroid2, ref count2);
                // A -1 from ContainsWorkUser skips this user without adding a message. Otherwise
                // count2 holds the number of running business items.
                if (iRet == -1) // 错误
                {
                    continue;
                }
                else if (count2 > 0)
                {
                    msg = msg + string.Format("用户【{0}】删除失败,该用户目前有{1}份正在运行中的业务\r\n", username2, count2.ToString());
                    continue;
                }

                //判断用户是否被业务角色实例化
                retMsg = bll.VerifyUserCanDeleteByUserOID(keyvalue);
                // An empty string means no business-role instance blocks deletion.
                if (retMsg != "")
                {
                    msg = msg + string.Format("用户【{0}】删除失败,{1}\r\n", username2, retMsg);
                    continue;
                }

                int iCount;

                //计划任务
                // 检查该用户的岗位是否作为某计划任务管理岗位，如果是，检查是否存在该计划任务，如果存在禁止删除
                iCount = 0;
                if (iCount > 0)
                {
                    msg = msg + string.Format("用户【{0}】删除失败,因在 {1} 个计划任务设置中被使用\r\n", username2, iCount);
                    continue;
                }

                // scheduledmsgCount returns 0 when its query fails, so a failed query does not
                // block deletion.
                iCount = scheduledmsgCount(keyvalue);
                if (iCount > 0)
                {
                    msg = msg + string.Format("用户【{0}】删除失败,因在 {1} 个定时消息设置中被使用\r\n", username2, iCount);
                    continue;
                }

                //加入日志到isp_operateLog中，便于跟踪
                bll.Delete(keyvalue, NewAssistant.CurrentUserOID);

                // The log entry is written only after Delete returns, using the OID and the
                // displayed name.
                WriteUserOpLog("删除", keyvalue, username2);
            }
        }
        // All the failure messages are shown together in one box. The grid is then rebound so that
        // deleted users disappear.
        if (msg != "")
        {
            ShowMessageBox(msg);
        }
        BindGrid();
    }
    protected void btnModifyOrder_Click(object sender, EventArgs e)
    {
        // Only acts when DEPOID is present; in the session view this button is hidden.
        if (Request["DEPOID"] != null)
        {
            string cDepOid = Request["DEPOID"].ToString();
            // retUrl is encoded so that the reorder page receives it as a single parameter.
            string url = string.Format("ModifyOrder.aspx?DEPOID={0}&retUrl={1}", cDepOid,Server.UrlEncode(retUrl));
            Response.Redirect(url);
        }
    }
    /// <summary>
    /// Single-row delete. It runs the same checks in the same order as btnDelete_Click, but stops
    /// at the first failure and shows it in a message box.
    /// </summary>
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string username2 = CtrlGrid.Rows[e.RowIndex].Cells[3].Text;
        UserBll bll = new UserBll();
        long keyvalue = long.Parse(CtrlGrid.DataKeys[e.RowIndex][0].ToString());

        //判断在线
        int iret;
        try
        {
            iret = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from con_onlineuser where useroid = {0}", keyvalue)));
            if (iret > 0)
            {
                ShowMessageBox(string.Format("用户【{0}】删除失败：该用户已登录。", username2));
                BindGrid();
                return;
            }
        }
        catch (Exception ex1)
        {
            ShowMessageBox("数据库异常：" + ex1.Message);
            BindGrid();
            return;
        }

        //判断用户岗位是否在计划中被使用
        string msg = NewAssistant.IsUserPostUsedInTasks(keyvalue, 0);
        if (msg != null)
        {
            ShowMessageBox(string.Format("用户【{0}】删除失败：{1}", username2, msg));
            BindGrid();
            return;
        }

        //判断用户岗位是否在事件中被使用
        //enterprise/intel/intereventsource/eventtypelist.aspx.cs中可以查看具体判断逻辑
        msg = norviNia.EConsole.Common.DataBaseHelper.IsUserUsedInIMSettingsForDel(keyvalue);
        if (!string.IsNullOrEmpty(msg))
        {
            ShowMessageBox(string.Format("用户【{0}】删除失败：{1}", username2, msg));
            BindGrid();
            return;
        }
        //业务用户
        long useroid2 = 0, count2 = 0;
        int iRet = bll.ContainsWorkUser(keyvalue,ref useroid2,ref count2 );
        // Unlike the other failure paths, these two returns do not call BindGrid.
        if (iRet == -1) // 错误
        {
            return;
        }
        else if (count2 > 0)
        {
            ShowMessageBox(string.Format("用户【{0}】删除失败，该用户目前有{1}份正在运行中的业务", username2, count2.ToString()));
            return;
        }

        //判断用户是否被业务角色实例化
        msg = bll.VerifyUserCanDeleteByUserOID(keyvalue);
        if (msg != "")
        {
            ShowMessageBox(string.Format("用户【{0}】删除失败，{1}", username2, msg));
            BindGrid();
            return;
        }

        int iCount;

        //计划任务
        // 检查该用户的岗位是否作为某计划任务管理岗位，如果是，检查是否存在该计划任务，如果存在禁止删除
        iCount = 0;
        if (iCount > 0)
        {
            ShowMessageBox(string.Format("用户【{0}】删除失败,因在 {1} 个计划任务设置中被使用\r\n", username2, iCount));
            BindGrid();
            return;
        }

        iCount = scheduledmsgCount(keyvalue);
        if (iCount > 0)
        {
            ShowMessageBox(string.Format("用户【{0}】删除失败,因在 {1} 个定时消息设置中被使用\r\n", username2, iCount));
            BindGrid();
            return;
        }

        //加入日志到isp_operateLog中，便于跟踪
        bll.Delete(keyvalue,NewAssistant.CurrentUserOID);

        WriteUserOpLog("删除",keyvalue,username2);
        // Rebinds so that the deleted row leaves the grid.
        BindGrid();
    }
    #region DataGrid
    protected void CtrlGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The new index must be set before BindGrid so that DataBind renders the requested page.
        CtrlGrid.PageIndex = e.NewPageIndex;
        BindGrid();
    }
    /// <summary>
    /// Chooses the department by the same precedence as Page_Load. With neither source present, the
    /// count shows "?" and the grid is left unbound.
    /// </summary>
    private void BindGrid()
    {
        UserBll bll = new UserBll();
        DataSet ds = null;
        if (Request["DEPOID"] != null && Request["DEPOID"].ToString() != "")
        {
            ds = bll.GetAllUsers(long.Parse(Request["DEPOID"]));
        }
        else if (Session["PostDep"] != null && Session["PostDep"].ToString() != "")
        {
            ds = bll.GetAllUsers(long.Parse(Session["PostDep"].ToString()));
        }
        if (ds == null)
        {
            setcounttxt("?");
            return;
        }
        DataView dv = ds.Tables[0].DefaultView;
        // On the first load, a GridFilter value arriving on a return link seeds view state, which
        // restores the filter the user left with.
        if (!IsPostBack && Request["GridFilter"] != null && Request["GridFilter"].ToString() != "")
        {
            SetViewState("GridFilter", Request["GridFilter"].ToString());
        }
        if (GetViewState("GridFilter") != "")
        {
            // The saved string has the "id:value|id:value" form built by btnSearch_Click and is
            // passed to SetFilterCtrlValue.
            SetFilterCtrlValue(GetViewState("GridFilter"));
        }
        if (drpFilterType.SelectedIndex > 0)
        {
            try
            {
                // OffJobs and OnJobs filter on whether offjoboid is set, and they clear the text
                // box. Any other selected value is used as a column name and matched with LIKE.
                if (drpFilterType.SelectedValue == "OffJobs") // 已离职员工
                {
                    txtValue.Text = "";
                    dv.RowFilter = "offjoboid is not null";
                }
                else if (drpFilterType.SelectedValue == "OnJobs") // 在职员工
                {
                    txtValue.Text = "";
                    dv.RowFilter = "offjoboid is null";
                }
                else if (txtValue.Text.Trim() != "")
                {
                    // Single quotes are doubled inside the filter literal. For example, ab'c
                    // becomes LIKE '%ab''c%'.
                    dv.RowFilter = string.Format("{0} LIKE '%{1}%'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));
                }
            }
            catch
            {
                // If building or applying the filter throws, the error is swallowed and the text
                // box is cleared.
                txtValue.Text = "";
            }
        }
        if (!IsPostBack && Request["PageIndex"] != null)
        {
            // Restores the page index from a return link, on the first load only.
            CtrlGrid.PageIndex = int.Parse(Request["PageIndex"].ToString());
        }
        // Rebuilds the return address from DEPOID, the current page and the saved filter. For
        // example, DEPOID 5 on page index 2 with no filter gives Main.aspx?DEPOID=5&PageIndex=2,
        // URL-encoded.
        if (GetViewState("GridFilter") != "")
        {
            if (Request["DEPOID"] != null && Request["DEPOID"].ToString() != "")
            {
                retUrl = Server.UrlEncode(string.Format("Main.aspx?DEPOID={0}&PageIndex={1}&GridFilter={2}", Request["DEPOID"], CtrlGrid.PageIndex, GetViewState("GridFilter")));
            }
            else
            {
                retUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}&GridFilter={1}", CtrlGrid.PageIndex, GetViewState("GridFilter")));
            }
        }
        else
        {
            if (Request["DEPOID"] != null && Request["DEPOID"].ToString() != "")
            {
                retUrl = Server.UrlEncode(string.Format("Main.aspx?DEPOID={0}&PageIndex={1}", Request["DEPOID"], CtrlGrid.PageIndex));
            }
            else
            {
                retUrl = Server.UrlEncode(string.Format("Main.aspx?PageIndex={0}", CtrlGrid.PageIndex));
            }
        }
        // Writes the filtered row count into the navigation label before binding.
        setcounttxt(dv.Count.ToString());
        CtrlGrid.DataSource = dv;
        CtrlGrid.DataBind();
    }
    /// <summary>
    /// Replaces everything from the last "(" onward with the count. For example, "Dept(?)：" with 12
    /// becomes "Dept(12)：". With no "(" the count is appended, and with "(" at position 0 the label
    /// becomes just the count.
    /// </summary>
    private void setcounttxt(string cnt)
    {
        int ix = lblNavigate.Text.LastIndexOf("(");
        if(ix<0){
            lblNavigate.Text += string.Format("({0})：",cnt);
            return;
            }
        else if (ix == 0)
        {
            lblNavigate.Text = string.Format("({0})：", cnt);
            return;
        }
        lblNavigate.Text = lblNavigate.Text.Substring(0,ix) + string.Format("({0})：", cnt);
    }
    /// <summary>
    /// Saves the search to view state and lets BindGrid apply it. The string uses control IDs, for
    /// example "drpFilterType:Name|txtValue:abc". When no filter applies, an empty string is saved,
    /// which clears the previous filter.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        bool hasfilter = false;
        if (drpFilterType.SelectedIndex > 0)
        {
            if (drpFilterType.SelectedValue == "OffJobs") // 已离职员工
            {
                txtValue.Text = "";
                hasfilter = true;
            }
            else if (drpFilterType.SelectedValue == "OnJobs") // 在职员工
            {
                txtValue.Text = "";
                hasfilter = true;
            }
            else if (txtValue.Text.Trim() != "")
            {
                hasfilter = true;
            }
        }
        string filter = "";
        if (hasfilter)
        {
            filter = string.Format("{0}:{1}|{2}:{3}",
                drpFilterType.ID, drpFilterType.SelectedValue, txtValue.ID, txtValue.Text.Trim());
        }
        SetViewState("GridFilter", filter);
        BindGrid();
    }
    #endregion


    /// <summary>
    /// Sets the label to the department short name followed by aMessage. It also stores the short
    /// name for the export file name. The stored name is cleared first, so an unknown department
    /// leaves it null and the label untouched.
    /// </summary>
    private void SetNavigateInfo(long aDepOid,string aMessage)
    {
        this.ViewState["CurDeptShortName"] = null;
        DepartmentData aModel = new DepartmentBll().GetModel(aDepOid);
        if (aModel != null)
        {
            lblNavigate.Text = string.Format("{0}{1}：", aModel.Shortname,aMessage);
            this.ViewState["CurDeptShortName"] = aModel.Shortname;
        }
    }

    /// <summary>
    /// Records a deletion under the user-management module against ENG_USER, with the OID and the
    /// user name.
    /// </summary>
    private void WriteUserOpLog(string OpType, long aUserOid, string aUserName)
    {
        WriteOperateLog("用户管理", "ENG_USER", "删除", string.Format("OID={0}", aUserOid), string.Format("删除用户：{0}", aUserName));
    }

    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // On the pager row, adds a label showing the current page, the page count and the total
        // row count.
        if (e.Row.RowType == DataControlRowType.Pager) // 判断是否是分页行
        {
            int totalcount = 0;
            // BindGrid supplies a DataView; DataTable and DataSet sources are counted as well.
            if (CtrlGrid.DataSource is DataView)
            {
                totalcount = ((DataView)CtrlGrid.DataSource).Count;
            }
            else if (CtrlGrid.DataSource is DataTable)
            {
                totalcount = ((DataTable)CtrlGrid.DataSource).Rows.Count;
            }
            else if (CtrlGrid.DataSource is DataSet)
            {
                totalcount = ((DataSet)CtrlGrid.DataSource).Tables[0].Rows.Count;
            }

            Label pageinfo = new Label();
            pageinfo.Text = string.Format("<font color=red>{0}</font>/<font color=red>{1}</font> 页 共<font color=red> {2} </font>条记录 ",
                   CtrlGrid.PageIndex + 1,
                   CtrlGrid.PageCount,
                   totalcount);
            //在分页行内，只有一个Cell(也就是只有一列)，e.Row.Cells[0].Controls[0].Controls[0]为一个Table控件，在该控件内
            //仅有一行(也就是说只有一行)  e.Row.Cells[0].Controls[0].Controls[0].Controls[0]为GridView的DataRow对象
            //从GridView的DataRow对象内的Controls集合中添加数据
            if (e.Row.Cells[0].Controls.Count > 0 && e.Row.Cells[0].Controls[0].Controls[0].Controls.Count > 0)
                e.Row.Cells[0].Controls[0].Controls[0].Controls[0].Controls.AddAt(0, pageinfo);
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView dr = (DataRowView)e.Row.DataItem;
            HyperLink hlPost = (HyperLink)e.Row.FindControl("hlUserPost");
            string sub = "", tip = "";
            // Runs one post query for each data row to fill the post link.
            getuserpost(long.Parse(dr["OID"].ToString()), ref sub, ref tip);
            hlPost.Text = sub;
            if (tip.Length > 0)
            {
                // Cell 4 gets a tooltip with all post names only when the user holds more than one
                // post.
                e.Row.Cells[4].ToolTip = tip;
            }
            // Links to the post tab of the editor and passes retUrl, so the editor can return to
            // this page and filter.
            hlPost.NavigateUrl = string.Format("Editor.aspx?UserOID={0}&CurTabPage=UserPost/Main.aspx&retUrl={1}", dr["OID"], retUrl);
        }
        // The base handler runs after this one for every row type.
        base.GridView_RowDataBound(sender, e);
    }
    /// <summary>
    /// Rebuilds the filter from the current controls rather than from view state, and passes it to
    /// ExportAllUsers. An empty result shows an alert. The file name is the department short name,
    /// then the date as yyyy-MM-dd, then a fixed suffix.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        UserBll bll = new UserBll();
        DataSet ds = null;
        
        string filter = "";
        if (drpFilterType.SelectedIndex > 0)
        {
            if (drpFilterType.SelectedValue == "OffJobs") // 已离职员工
            {
                filter = "offjoboid is not null";
            }
            else if (drpFilterType.SelectedValue == "OnJobs") // 在职员工
            {
                filter = "offjoboid is null";
            }
            else if (txtValue.Text.Trim() != "")
            {
                // Single quotes are doubled here for the same reason as in BindGrid.
                filter = string.Format("{0} LIKE '%{1}%'", drpFilterType.SelectedValue, txtValue.Text.Trim().Replace("'", "''"));
            }
        }
        
        if (Request["DEPOID"] != null && Request["DEPOID"].ToString() != "")
        {
            ds = bll.ExportAllUsers(long.Parse(Request["DEPOID"]),filter);
        }
        else if (Session["PostDep"] != null && Session["PostDep"].ToString() != "")
        {
            ds = bll.ExportAllUsers(long.Parse(Session["PostDep"].ToString()),filter);
        }
        
        if (ds == null)
        {
            return;
        }
        if (ds.Tables[0].Rows.Count == 0)
        {
            Alert("未找到满足条件的数据。");
            return;
        }
        
        DataView dv = ds.Tables[0].DefaultView;
        GenerateFile(this, dv, (this.ViewState["CurDeptShortName"]==null ? "" : this.ViewState["CurDeptShortName"].ToString()) + string.Format("{0:yyyy-MM-dd}", DateTime.Now) + "用户列表");
    }
    /// <summary>
    /// Defaults to a placeholder with no tooltip. Posts are sorted by Priority ascending, and sub
    /// becomes the first post's name, with an ellipsis when there are more. For example, posts A
    /// with priority 1 and B with priority 2 give sub "A…" and tip "A,B".
    /// </summary>
    private void getuserpost(long uoid2,ref string sub,ref string tip)
    {
        sub = "(尚无)";
        tip = "";
        UserpostBll Userpostb = new UserpostBll();
        DataSet ds3 = Userpostb.GetPostByuserOId(uoid2);
        if (ds3 != null && ds3.Tables[0].Rows.Count > 0)
        {
            DataView defaultView = new DataView(ds3.Tables[0]);
            defaultView.Sort = string.Format("Priority Asc");//1 岗位优先
            sub = defaultView[0]["PostName"].ToString();
            if (ds3.Tables[0].Rows.Count > 1)
            {
                sub += "…";
                foreach (DataRowView drv in defaultView)
                {
                    tip += drv["PostName"].ToString() + ",";
                }
                tip = tip.TrimEnd(',');
            }
        }
    }
    /// <summary>
    /// An empty mobile number wins over any confirm code. Otherwise a non-empty confirm code means
    /// pending, and an empty one means verified.
    /// </summary>
    protected string LoadMobileState(string mobileValue, string confirmCode)
    {
        if (mobileValue == "")
        {
            return "未填写";
        }
        if (confirmCode != "")
        {
            return "待验证";
        }
        return "已验证";
    }
    /// <summary>
    /// Counts scheduled messages with state &gt;= 0 whose comma-separated useroids list contains
    /// the OID. Both the list and the OID are wrapped in commas, so user 12 does not match ",112,".
    /// Oracle uses instr with ||, other databases use charindex with +, and any error yields 0.
    /// </summary>
    private int scheduledmsgCount(long uoid)
    {
        try
        {
            string sql;
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                // oracle
                sql = string.Format("select count(*) from con_scheduledmsg t where t.state >= 0 and t.useroids is not null and instr(',' || t.useroids || ',', ',{0},') > 0", uoid);
            }
            else
            {
                //sql server
                sql = string.Format("select count(*) from con_scheduledmsg t where t.state >= 0 and t.useroids is not null and charindex(',{0},', ',' + t.useroids + ',') > 0", uoid);
            }

            return Convert.ToInt32(_dbHelper.ExecuteScalar(sql));
        }
        catch
        {
        }
        return 0;
    }
}
