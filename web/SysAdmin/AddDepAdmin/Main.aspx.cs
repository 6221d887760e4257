/*
 * Manages the single root-organization administrator post: it shows which user holds the post,
 * creates a new user and binds them to the post, resets that user's password, and grants or
 * revokes the post's rights through a checkbox list. Page_Load refills postOid and postRightDs on
 * every request, because the click, CheckedChanged and ItemDataBound handlers run after it and
 * read both. Hidden fields carry state between postbacks: hidDepRoot holds the root department and
 * hidUserOid holds the current admin user. Adding a user ends by calling SetCorpAdminPost("add"),
 * which writes the user-post record, logs it and redraws the display.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.Core;

public partial class SysAdmin_AddDepAdmin_Main : BasePage
{
    #region Protected

    protected HiddenField hidDepRoot;
    protected Label lblPostName;
    protected DataList dlRight;
    protected Label lbfkDeptName;
    protected TextBox lblUserName;
    protected LinkButton lkAddUser;
    protected LinkButton lkResetPwd;
    protected HiddenField hidUserOid;
    protected Button lkupdate;
    protected HtmlAnchor link1;
    protected TextBox selTxtParentoid;
    protected HiddenField selTxtParentoidValue;
    protected TextBox txtUserId;
    protected TextBox txtUserName;
    protected Button btnAdd;
    protected Button btnCancel;
    protected HtmlTable tbAddUser;
    protected HtmlForm form1;

    /// <summary>
    /// Request-scoped; holds a value only because Page_Load sets it again on each request.
    /// </summary>
    protected long postOid;
    protected DataSet postRightDs;

    private PostRightBll postRightBll = new PostRightBll();

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, since page fields are not kept between requests and the event
        // handlers need both values.
        postOid = ConstData.GetCorpAdminOid();  	//得到 机构管理员岗位的Oid
        postRightDs = postRightBll.GetpostRight(postOid); //得到根机构管理员分配的权限集合

        if (!IsPostBack)
        {
            // Only on the first request; on postbacks the labels, hidden fields and list items are
            // restored from view state.
            DisplayAdminUser();
            BindDl();
        }
    }

    /// <summary>
    /// 显示根机构管理员用户信息
    /// </summary>
    private void DisplayAdminUser()
    {
        // Stored so that lkAddUser_Click can later look up the root department's short name.
        hidDepRoot.Value = ConstData.GetDepRoot().ToString();

        lblPostName.Text = new ActualpostBll().GetModel(postOid).Name.ToString();

        //根机构管理员用户
        UserpostBll userpostBll = new UserpostBll();
        // Only the first returned row is used, so if several users hold the post the others are
        // not shown.
        DataSet ds = userpostBll.GetList("postOid=" + postOid);
        if (ds.Tables[0].Rows.Count > 0 && ds != null)
        {
            // Shown as Id【Name】; for example, Id "admin" and Name "Root" display as "admin【Root】".
            lblUserName.Text = new UserBll().GetModel(long.Parse(ds.Tables[0].Rows[0]["userOid"].ToString())).Id
                + "【" + new UserBll().GetModel(long.Parse(ds.Tables[0].Rows[0]["userOid"].ToString())).Name + "】";
            // Later read by SetCorpAdminPost and lkResetPwd_Click.
            hidUserOid.Value = ds.Tables[0].Rows[0]["userOid"].ToString();
            lkResetPwd.Visible = true;
            try
            {
                // Element 1 of the returned array is shown as the department path with a trailing
                // backslash; any exception leaves the label unchanged.
                lbfkDeptName.Text = PublicAssistant.GetUserNameAndDeptPath(Convert.ToInt64(hidUserOid.Value), false)[1] + "\\";
            }
            catch
            {
            }
        }
        else
        {
            // Only the label changes when no user holds the post.
            lblUserName.Text = "尚未分配用户";
        }
    }
    #endregion

    #region 设置机构管理员
    protected void lkupdate_Click(object sender, EventArgs e)
    {
        SetCorpAdminPost("update");
    }
    /// <summary>
    /// 设置机构管理员
    /// </summary>
    private void SetCorpAdminPost(string aOpType)
    {
        // An empty value means no user was chosen, and the method returns without any message.
        if (hidUserOid.Value != "")
        {
            UserpostBll userpostBll = new UserpostBll();
            UserpostData userpostdata = new UserpostData();
            userpostdata.Useroid = long.Parse(hidUserOid.Value);
            userpostdata.Postoid = ConstData.GetCorpAdminOid();  //得到 机构管理员岗位的Oid
            userpostdata.Priority = 0;
            userpostdata.UserPriority = 0;

            // A user who already has a user-post record is refused; the page is redrawn and the
            // update is skipped.
            if (userpostBll.ExistsUser(userpostdata.Useroid))
            {
                //如果用户已经存在
                DisplayAdminUser();
                BindDl();
                Alert("您选择的用户已经是其它部门的管理员");
                return;
            }
            // A result of -1 counts as failure; no message is shown then, but the display is still
            // refreshed.
            long lar = userpostBll.Update(userpostdata);
            if (lar != -1)
            {
                // "add" selects the 添加 wording and any other value selects 设置; lkupdate_Click
                // passes "update".
                Alert((aOpType == "add" ? "添加" : "设置") + "根机构管理员成功");
                WriteOperateLog("根机构管理员管理", "ENG_USERPOST", "设置根机构管理员", "userOid=" + userpostdata.Useroid + " and PostOid=" + userpostdata.Postoid, "设置根机构管理员");
            }
            DisplayAdminUser();
        }
    }
    #endregion

    #region 绑定右边操作药操作的权限权限
    /// <summary>
    /// 绑定右边操作药操作的权限权限
    /// </summary>
    private void BindDl()
    {
        RightBll rightBll = new RightBll();
        // Lists only rights whose RightType starts with 2.
        DataSet ds = rightBll.GetList(@"RightType Like'2%'");
        //加载DataList
        dlRight.DataSource = ds;
        dlRight.DataBind();
    }

    /// <summary>
    /// 设置岗位权限
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void chkSetRight_CheckedChanged(object sender, EventArgs e)
    {
        // Every grant made here records post oid 1 as the creating post.
        long createpostoid = 1;
        //取得行对象
        foreach (DataListItem dli in dlRight.Items)
        {
            //找到checkbox
            CheckBox cb = (CheckBox)dli.FindControl("chkSetRight");
            //判断此行中的checkbox是否是被点击的checkbox
            if ((CheckBox)sender == cb)
            {
                // Checked already holds the new state: true means grant, false means revoke.
                if (cb.Checked)
                {
                    #region 添加一条岗位权限记录
                    PostRightData postRightData = new PostRightData();
                    postRightData.Createpostoid = createpostoid;
                    postRightData.Postoid = postOid;
                    postRightData.Rightoid = Convert.ToInt64(dlRight.DataKeys[dli.ItemIndex]);
                    int lnRes = postRightBll.Add(postRightData);
                    if (lnRes != -1)
                    {
                        ShowMessageBox("授权成功!");
                        WriteOperateLog("根机构管理员管理", "CON_POSTRIGHT", "授权", "postOid=" + postOid + " and rightOid=" + postRightData.Rightoid, "给 根机构管理员岗位 授 " + new RightBll().GetModel(postRightData.Rightoid).Name);
                    }
                    else
                    {
                        ShowMessageBox("授权失败");
                        // Reverts the box so that it still matches the stored rights after a
                        // failed grant.
                        cb.Checked = false;
                    }
                    #endregion
                }
                else
                {
                    #region 删除一条岗位权限记录
                    int lnRes = postRightBll.Delete(Convert.ToInt64(dlRight.DataKeys[dli.ItemIndex]), postOid);
                    if (lnRes != -1)
                    {
                        ShowMessageBox("取消授权成功!");
                        WriteOperateLog("根机构管理员管理", "CON_POSTRIGHT", "取消授权", "postOid=" + postOid + " and rightOid=" + Convert.ToInt64(dlRight.DataKeys[dli.ItemIndex]), "根机构管理员岗位 取消 " + new RightBll().GetModel(Convert.ToInt64(dlRight.DataKeys[dli.ItemIndex])).Name);
                    }
                    else
                    {
                        ShowMessageBox("取消授权失败");
                        // Re-checks the box because the right is still stored after a failed
                        // revoke.
                        cb.Checked = true;
                    }
                    #endregion
                }

            }
        }
    }


    /// <summary>
    /// 初始化ckb
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void dlRight_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // Header, footer and separator items have ItemIndex -1 and no data key, so they are
        // skipped.
        if (e.Item.ItemIndex != -1)
        {
            long rightOid = Convert.ToInt64(dlRight.DataKeys[e.Item.ItemIndex]);
            CheckBox cbSetRight = (CheckBox)e.Item.FindControl("chkSetRight");
            // Compares against postRightDs loaded in Page_Load, so each box shows whether the post
            // already has that right.
            cbSetRight.Checked = IsHaveRight(rightOid);

        }
    }
    #endregion


    #region 判断是否选择了此选项
    /// <summary>
    /// 判断是否选择了此选项
    /// </summary>
    /// <param name="rightOid"></param>
    /// <returns></returns>
    private bool IsHaveRight(long rightOid)
    {
        DataView dv = postRightDs.Tables[0].DefaultView;
        // Each call replaces the filter on the shared default view; for example, rightOid 5 gives
        // the filter "rightOid = 5".
        dv.RowFilter = "rightOid = " + rightOid;
        if (dv.Count > 0)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 添加管理员用户
    /// <summary>
    /// 打开编辑预添加页面
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lkAddUser_Click(object sender, EventArgs e)
    {
        tbAddUser.Visible = true;
        // 根机构管理员用户属于根机构
        SetSelTextCtrlTextValue(selTxtParentoid, new DepartmentBll().GetModel(long.Parse(hidDepRoot.Value)).Shortname, hidDepRoot.Value);
        txtUserId.Text = "";
        txtUserName.Text = "";
    }

    /// <summary>
    /// 取消添加管理员用户
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        tbAddUser.Visible = false;
        selTxtParentoid.Text = "";
        selTxtParentoidValue.Value = "";
        txtUserId.Text = "";
        txtUserName.Text = "";
    }

    /// <summary>
    /// 添加管理员用户
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        UserBll userBll = new UserBll();
        UserData model = new UserData();
        model.Id = txtUserId.Text;
        model.Name = txtUserName.Text;
        long deptOid;
        // Stops before any user is created if no department is selected or its value is not a
        // number.
        if (!long.TryParse(selTxtParentoidValue.Value, out deptOid))
        {
            Alert("请选择所属部门");
            return;
        }
        model.Departmentoid = deptOid;
        // Returns the new user's oid, or -1 on failure.
        long lnr = userBll.Add(model);//添加管理员用户
        if (lnr != -1)
        {
            // Must be set before SetCorpAdminPost, which reads the user oid from this field.
            hidUserOid.Value = lnr.ToString();
            lblUserName.Text = model.Id + "【" + model.Name + "】";
            tbAddUser.Visible = false;
            try
            {
                lbfkDeptName.Text = PublicAssistant.GetUserNameAndDeptPath(lnr, false)[1] + "\\";
            }
            catch
            {
            }
            WriteOperateLog("根机构管理员管理", "ENG_USER", "添加管理员用户", "Oid=" + lnr, "添加用户" + model.Name);
            // Binds the new user to the administrator post; that step can still show its own
            // refusal message.
            SetCorpAdminPost("add");
        }
        else
            Alert("添加" + ConstData.RootAdminText + "失败");
    }
    #endregion

    #region 重置密码
    /// <summary>
    /// 重置密码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void lkResetPwd_Click(object sender, EventArgs e)
    {
        UserBll userBll = new UserBll();
        // Only the user oid is passed; the new password is chosen inside SetUserPwd.
        int result = userBll.SetUserPwd(long.Parse(hidUserOid.Value));
        // A result of -1 gives no message and writes no log entry.
        if (result != -1)
        {
            Alert("密码重置成功");
            WriteOperateLog("根机构管理员管理", "ENG_USER", "重置密码", "OID=" + long.Parse(hidUserOid.Value), null);
        }
    }
    #endregion
}
