/*
 * Shows a department's users as selectable entries, one per user and post pair. By default it
 * lists each post in the department with its users under it. After a search it lists matching
 * users of the department and its sub-departments, each with all of their posts. Every entry is a
 * checkbox or radio button whose value packs six colon-separated fields. Which entries are checked
 * comes from a selection list kept in session under a key prefixed by the _sk query value. Query
 * parameters are read on every load; the grid is bound on the first load and by the button
 * handlers.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.EConsole.Business;

public partial class Common_seluser_deptpostusers : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region 成员
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new norviNia.Core.Database.DatabaseHelper();
    /// <summary>
    /// Business objects used for the department post and user queries and for each user's post
    /// list.
    /// </summary>
    DepartmentBll dbll = new DepartmentBll();
    UserBll ubll = new UserBll();
    //是否允许多选
    int multisel = 0;
    //部门OID
    long deptOID = 0;
    // 已经选中的用户
    string selusers;
    //  多选：不能选择本人
    int noself = 0;
    //  是否尝试恢复div滚动位置
    protected int tryrestoredivpos;
    /// <summary>
    /// Per-request cache of department name paths, filled by getDeptNamePath so rows sharing a
    /// department look its path up once.
    /// </summary>
    Dictionary<long, string> _deptNamePaths = new Dictionary<long, string>();
    /// <summary>
    /// Prefix taken from the _sk query value and joined with "seluserposts" to find the selection
    /// list in session, so each selector keeps its own selection.
    /// </summary>
    private string _skpre;
    /// <summary>
    /// Set only by btnSelOnJobUsers_Click just before rebinding; on any other request the field
    /// starts false again.
    /// </summary>
    private bool isSelOnJobUsers = false;
    /// <summary>
    /// Users of every post in the department, loaded in bindUserByDeptPosts before DataBind because
    /// gvCtrl_RowDataBound filters it once per post row.
    /// </summary>
    private DataTable _postsUsersWithOnlineInfo;
    #endregion

    #region 页面级属性

    /// <summary>
    /// Kept in ViewState so the mode survives postbacks: 0 lists posts, 1 lists search results.
    /// Only the search button sets it, and nothing in this class sets it back to 0, so later
    /// rebinds stay in search mode.
    /// </summary>
    protected int isSearchingUsers//跟查询状态有关
    {
        get
        {
            if (ViewState["isSearchingUsers"] == null)
            {
                return 0;
            }
            else
            {
                return (int)ViewState["isSearchingUsers"];
            }
        }
        set
        {
            ViewState["isSearchingUsers"] = value;
        }
    }

    /// <summary>
    /// When the session has no list, a fresh empty list is returned and not stored back; otherwise
    /// the session's own list is returned, so changes made to it persist.
    /// </summary>
    List<selectedUserPost> selectedUserPostList
    {
        get
        {
            if (Session[_skpre + "seluserposts"] == null)
            {
                return new List<selectedUserPost>();
            }
            else
            {
                return (List<selectedUserPost>)Session[_skpre + "seluserposts"];
            }
        }
    }

    
    #endregion

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // 不缓存
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

        // 是否已登录。
        if (NewAssistant.CurrentUserOID <= 0)
        {
            // Without a logged-in user the response is replaced by an error and no parameters are
            // read.
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // session key
        _skpre = Request.QueryString["_sk"] + "";
        // Appending "" turns a missing _sk into an empty string, so Trim never runs on null.
        _skpre = _skpre.Trim();
        // 部门ID参数
        long.TryParse(Request.QueryString["dept"], out deptOID);
        // 未获取需要显示的用户部门
        if (deptOID <= 0)
        {
            // TryParse leaves 0 for a missing or non-numeric dept value, so those cases stop here
            // too.
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }
        // 是否多选
        int.TryParse(Request.QueryString["multi"], out multisel);
        // 已经选中的用户
        selusers = Request.QueryString["selusers"] + "";
        selusers = selusers.Trim();
        // 不能选择自己
        int.TryParse(Request.QueryString["noself"], out noself);

        // 第一次加载
        if (!IsPostBack)
        {
            // 初始化列表
            bindusers();

            // 初始化页面控件
            txtSearchUser.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, '_@')";
            // Swaps the search image on hover.
            imgbtnSearchUser.Attributes["onmouseover"] = "SwitchIMGSrc(this, true)";
            imgbtnSearchUser.Attributes["onmouseout"] = "SwitchIMGSrc(this, false)";

            if(multisel==0)
            {
                // Bulk selection only adds to the list when multisel is 1, so single-select mode
                // hides the button.
                btnSelOnJobUsers.Visible = false;
            }
        }
        else
        {
            // Postbacks do not rebind here; the button handlers rebind, and this only registers
            // the client script.
            tryuncovertop();
        }
        // 查询框
        txtSearchUser.Text = txtSearchUser.Text.Trim();
    }

    /// <summary>
    /// 查找用户或者列出岗位用户
    /// </summary>
    protected void imgbtnSearchUser_Click(object sender, ImageClickEventArgs e)
    {
        // 表明正在进行查询
        isSearchingUsers = 1;

        // 重新绑定控件
        bindusers();
    }

    /// <summary>
    /// The flag is set before bindusers so that, while rows bind, every shown user and post pair is
    /// added to the session selection; top.onbulksel then runs on the client.
    /// </summary>
    protected void btnSelOnJobUsers_Click(object sender, EventArgs e)
    {
        isSelOnJobUsers = true;
        bindusers();
        this.ClientScript.RegisterStartupScript(this.GetType(), "onbulkselJSal834ju",
            string.Format(NewAssistant.JSFormatStringWithinTryCatch, "top.onbulksel();"));
    }

    #region 绑定用户列表

    /// <summary>
    /// 绑定用户列表
    /// </summary>
    void bindusers()
    {
        // Any exception from either binding path replaces the whole response with its message.
        try
        {
            if (isSearchingUsers == 1)
            {
                bindUserByDeptAndSubDeptUsers();
            }
            else
            {
                bindUserByDeptPosts();
            }
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// 绑定当然部门的所有岗位、岗位的用户数据
    /// </summary>
    void bindUserByDeptPosts()
    {
        // 获取绑定数据
        DataTable postListInDept = dbll.GetPostByDepOid(deptOID);
        // The NameHtml column added below still reaches the grid because the table is only read at
        // DataBind at the end.
        gvCtrl.DataSource = postListInDept;
        // The bulk select button is disabled when the department has no posts.
        btnSelOnJobUsers.Enabled = postListInDept.Rows.Count > 0;

        #region 补充用户信息
        postListInDept.Columns.Add("NameHtml", typeof(string));
        foreach (DataRow aTableRow in postListInDept.Rows)
        {
            aTableRow["NameHtml"] = string.Format("岗位名称：【{0}】", HttpUtility.HtmlEncode(aTableRow["NAME"].ToString()));
        }
        #endregion

        // Holds one row per user and post, later filtered by postoid for each grid row.
        _postsUsersWithOnlineInfo = dbll.GetDepPostUsersWithOnlineInfo(deptOID);

        #region 排除自己
        if (_postsUsersWithOnlineInfo != null && _postsUsersWithOnlineInfo.Rows.Count > 0 && noself == 1)
        {
            List<DataRow> rowsSelf = new List<DataRow>();
            foreach (DataRow aRow in _postsUsersWithOnlineInfo.Rows)
            {
                // Matching rows are collected first and removed afterwards, because removing from
                // Rows during the foreach would break the enumeration; IndexOf keeps each row in
                // the list at most once.
                if (Convert.ToInt64(aRow["OID"]) == NewAssistant.CurrentUserOID && rowsSelf.IndexOf(aRow) < 0)
                {
                    rowsSelf.Add(aRow);
                }
            }
            foreach (DataRow selfRow in rowsSelf)
            {
                _postsUsersWithOnlineInfo.Rows.Remove(selfRow);
            }
        }
        #endregion

        gvCtrl.DataBind();
    }

    /// <summary>
    /// 绑定当前部门及其子部门的用户及其岗位数据
    /// </summary>
    void bindUserByDeptAndSubDeptUsers()
    {
        // NULL条件
        string sqlwhere = "";
        // 非NULL条件
        if (txtSearchUser.Text != "")
        {
            // Matches the text anywhere in id or name, with single quotes doubled: o'b becomes
            // o''b.
            sqlwhere = string.Format(" where (id like'%{0}%' or name like '%{0}%') ", txtSearchUser.Text.Trim().Replace("'", "''"));
            // 不能选择自己
            if (noself == 1)
            {
                // The self exclusion is added only together with a search term; an empty search
                // box sends an empty condition.
                sqlwhere += string.Format(" and oid <> {0} ", NewAssistant.CurrentUserOID);
            }
        }
        // 查询的到的用户
        DataTable userlist = dbll.GetDepUsersWithOnlineInfo(deptOID, sqlwhere);
        // As in post mode, bulk selection is possible only when the query returned rows.
        btnSelOnJobUsers.Enabled = userlist.Rows.Count > 0;

        #region 补充用户信息
        userlist.Columns.Add("NameHtml", typeof(string));
        foreach (DataRow aTableRow in userlist.Rows)
        {
            // 附加属性
            string attrstr = NewAssistant.GetUserNameElementAttrForSelection(aTableRow, true);
            // With no extra attributes the name is shown plainly; otherwise it is wrapped in a
            // span carrying them.
            if (string.IsNullOrEmpty(attrstr))
            {
                aTableRow["NameHtml"] = string.Format("用户名称：【{0}】", HttpUtility.HtmlEncode(aTableRow["NAME"].ToString()));
            }
            else
            {
                aTableRow["NameHtml"] = string.Format("用户名称：【<span {0}>{1}</span>】", attrstr, HttpUtility.HtmlEncode(aTableRow["NAME"].ToString()));
            }
        }
        #endregion

        // 绑定数据
        gvCtrl.DataSource = userlist;
        gvCtrl.DataBind();
    }


    /// <summary>
    /// Looks up the cache first, then falls back to the OID text when no path comes back:
    /// department 42 without a path yields "42". The fallback is cached as well.
    /// </summary>
    string getDeptNamePath(long dept_OID)
    {
        if (_deptNamePaths.ContainsKey(dept_OID)) { return _deptNamePaths[dept_OID]; }

        string namePath = norviNia.Core.PublicAssistant.GetDeptPath(dept_OID, false);
        if (string.IsNullOrEmpty(namePath)) { namePath = dept_OID.ToString(); }
        _deptNamePaths[dept_OID] = namePath;
        return namePath;
    }

    /// <summary>
    /// 拼接用户及其岗位内容
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvCtrl_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // 表头行
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // The header text follows the current listing mode.
            if (isSearchingUsers == 1)
            {
                e.Row.Cells[0].Text = "用户岗位列表";
            }
            else
            {
                e.Row.Cells[0].Text = "岗位用户列表";
            }
        }
            // 空数据行
        else if (e.Row.RowType == DataControlRowType.EmptyDataRow)
        {
            if (isSearchingUsers == 1)
            {
                e.Row.Cells[0].Text = "<span disabled>暂无用户</span>";
            }
            else
            {
                e.Row.Cells[0].Text = "<span disabled>暂无岗位</span>";
            }
        }
            // 数据行
        else if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // 数据行的原始数据
            DataRowView drv = (DataRowView)e.Row.DataItem;
            // 要插入到单元格中的控件
            Label wc = new Label();

            // 根据查询结构确认行数据
            if (isSearchingUsers == 1)  //此时，数据表示 _DEPTUSER df:用户（DataRow["oid"].ToString()，DataRow["name"] ）
            {
                // oid
                long useroid = long.Parse(drv["oid"].ToString());
                // 姓名
                String username = drv["name"].ToString();
                // 用户的全部职位
                DataTable postoflist = ubll.GetUserPostByOid(useroid);

                // 用户包含有职位
                if (postoflist != null && postoflist.Rows.Count > 0)
                {
                    // 用来组合成checkbox或者radio按钮
                    string labels = "";
                    // One input is built for each post the user holds, so a user with three posts
                    // gets three entries.
                    for (int i = 0; i < postoflist.Rows.Count; i++)
                    {
                        DataRow postrow = postoflist.Rows[i];
                        // postoflist[j] = {postoid + postname + depoid }
                        long postoid = long.Parse(postrow["postoid"].ToString());
                        long depoid = long.Parse(postrow["depoid"].ToString());
                        string postname = postrow["postname"].ToString();
                        string deptnamepath = getDeptNamePath(depoid);
                        // The id joins user and post, e.g. selctrl7_12, so one user's several
                        // posts get distinct ids that their labels point to.
                        string cbxId = string.Format("selctrl{0}_{1}", useroid, postoid); // 避免客户端显示错误
                        string cbxText = string.Format("{0}：{1}", deptnamepath, postname); //对于相同岗位名称的给出
                        // The value joins user OID, user name, post OID, post name, department OID
                        // and department path with colons, e.g. 7:name:12:post:3:path.
                        string _item = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", useroid, username, postoid, postname, depoid, deptnamepath); //array(人员id，姓名，岗位id，岗位名称，所属部门id，所属部门路径）
                        #region 选中的节点
                        string ischecked = "";

                        // In bulk selection a non-null result from addByUser marks the entry
                        // checked directly; a null result falls back to checking the session list.
                        if (multisel == 1 && isSelOnJobUsers)
                        {
                            selectedUserPost newAddedPost = selectedUserPost.addByUser(selectedUserPostList, useroid, username, postoid, postname, depoid, deptnamepath);
                            if (newAddedPost == null)
                            {
                                ischecked = getcheckedattr(useroid, postoid);
                            }
                            else
                            {
                                ischecked = "checked";
                            }
                        }
                        else
                        {
                            ischecked = getcheckedattr(useroid, postoid);
                        }
                        #endregion
                        // Checkboxes allow several entries; the radios share the name usersrdlist,
                        // so only one can be chosen across the whole grid.
                        if (multisel == 1)
                        {
                            labels = labels + string.Format("<input id='{0}' type='checkbox' onclick='onseluser()' value='{1}' style='cursor: hand;' {3}/><label for='{0}' style='cursor: hand;'>{2}</label><br>"
                                , cbxId, HttpUtility.HtmlAttributeEncode(_item)
                                , HttpUtility.HtmlEncode(cbxText)
                                , ischecked);
                        }
                        else
                        {
                            labels = labels + string.Format("<input id='{0}' name='usersrdlist' type='radio' onclick='onseluser()' value='{1}' style='cursor: hand;' {3}/><label for='{0}' style='cursor: hand;'>{2}</label><br>"
                                , cbxId, HttpUtility.HtmlAttributeEncode(_item)
                                , HttpUtility.HtmlEncode(cbxText)
                                , ischecked);
                        }
                    }
                    // The label holds raw HTML, so the inputs render as markup.
                    wc.Text = labels;
                }
                else//空岗位用户
                {
                    // A user without posts gets disabled text instead of inputs.
                    wc.Text = "暂无岗位";
                    wc.Enabled = false;
                }
            }
            else//激活列表
            {
                // 岗位ID
                long postOID = long.Parse(drv["oid"].ToString());
                // 岗位名称
                string postName = drv["name"].ToString();
                DataView dataView = _postsUsersWithOnlineInfo.DefaultView;
                // The filter and sort are reset on the shared DefaultView for every post row;
                // users come ordered by userpriority, then oid.
                dataView.RowFilter = "postoid = " + postOID; // 通过岗位id查询岗位用户记录
                dataView.Sort = "userpriority, oid asc"; // 排序
                if (dataView.Count > 0)
                {
                    //用户设置
                    string labels = "";
                    // 用户字段
                    foreach (DataRowView aUserRow in dataView)
                    {
                        // 用户OID
                        long useroid = long.Parse(aUserRow["oid"].ToString());
                        // 用户姓名
                        string username = aUserRow["name"].ToString();
                        // Rows here come from the page's own department, so its path is used for
                        // every user.
                        string deptnamepath = getDeptNamePath(deptOID);
                        string cbxId = string.Format("selctrl{0}_{1}", useroid, postOID); // 避免客户端显示错误
                        string cbxText = username;
                        string _item = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", useroid, username, postOID, postName, deptOID, deptnamepath); //array(人员id，姓名，岗位id，岗位名称，所属部门id，所属部门路径）
                        // These attributes go on the label, unlike search mode where they wrap the
                        // name in a span.
                        string cbxAttr = NewAssistant.GetUserNameElementAttrForSelection(aUserRow.Row, false);
                        
                        #region 选中的节点
                        string ischecked = "";

                        if (multisel == 1 && isSelOnJobUsers)
                        {
                            selectedUserPost addedPost = selectedUserPost.addByUser(selectedUserPostList, useroid, username, postOID, postName, deptOID, deptnamepath);
                            if (addedPost == null)
                            {
                                ischecked = getcheckedattr(useroid, postOID);
                            }
                            else
                            {
                                ischecked = "checked";
                            }
                        }
                        else
                        {
                            ischecked = getcheckedattr(useroid, postOID);
                        }
                        #endregion
                        if (multisel == 1)
                        {
                            // No <br> is added, so a post's users appear inline, while search mode
                            // puts each post on its own line.
                            labels = labels + string.Format("<input id ='{0}' type='checkbox' onclick='onseluser()' value='{1}' style='cursor: hand;' {4}/><label for='{0}' {2} style='cursor: hand;'>{3}</label>"
                                , cbxId, HttpUtility.HtmlAttributeEncode(_item), cbxAttr, HttpUtility.HtmlEncode(cbxText), ischecked);
                        }
                        else
                        {
                            labels = labels + string.Format("<input id ='{0}' name='usersrdlist' type='radio' onclick='onseluser()' value='{1}' style='cursor: hand;' {4}/><label for='{0}' {2} style='cursor: hand;'>{3}</label>"
                                , cbxId, HttpUtility.HtmlAttributeEncode(_item), cbxAttr, HttpUtility.HtmlEncode(cbxText), ischecked);
                        }
                    }
                    wc.Text = labels;
                }
                else//空岗位
                {
                    // A post without users shows disabled text.
                    wc.Text = "暂无用户";
                    wc.Enabled = false;
                }
            }
            // The label is placed in the row's first cell.
            e.Row.Cells[0].Controls.Add(wc);
        }
    }

    /// <summary>
    /// 判断该用户的某职位是否被选中
    /// </summary>
    /// <param name="userOID"></param>
    /// <param name="postOID"></param>
    /// <returns></returns>
    private string getcheckedattr(long userOID, long postOID)
    {
        // A linear scan; an entry counts as selected only when both user and post match.
        foreach (selectedUserPost aUserPost in selectedUserPostList)
        {
            if (aUserPost.userOID == userOID && aUserPost.postOID == postOID)
            {
                return "checked";
            }
        }
        return "";
    }
    #endregion

    /// <summary>
    /// 脚本：防止自身覆盖遮盖层
    /// </summary>
    private void tryuncovertop()
    {
        // The fixed script key means the call is registered once per response.
        this.ClientScript.RegisterStartupScript(this.GetType(), "tryuncovertopJSasf123Jsa",
            string.Format(NewAssistant.JSFormatStringWithinTryCatch, "tryuncovertop();"));
    }
}
