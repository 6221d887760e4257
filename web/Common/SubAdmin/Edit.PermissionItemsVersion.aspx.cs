/*
 * Lets an administrator set which sub-administrator permission items a department admin post holds
 * and reassign the post's user. Page_Load reads OID, DepOid and ActualPostName from the query
 * string (Main.aspx builds these links) and finds the post from the user and department. On first
 * load it binds the level-2 permission items and the post name, and caches the post oid in
 * ViewState for postbacks. lkupdate_Click deletes and re-adds permissions for checked rows,
 * updates the post's user, transfers rights for matching rows, then writes an operation log with
 * one auth-log row per permission of the post.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using System.Collections.Generic;

public partial class DepAdmin_SubAdmin_Edit : BasePage
{
    #region 参数定义部分
    /// <summary>
    /// User oid from the "OID" query value; stays 0 when the key is absent.
    /// </summary>
    protected long CtrlOid = 0;
    protected long CtrlDepoid = 0;
    protected int CtrlType = 0;
    protected string CtrlPostname = "";
    
    /// <summary>
    /// 当前管理员OID
    /// </summary>
    protected long curUserOid = 0;
    /// <summary>
    /// 权限所属人OID
    /// </summary>
    protected long paraUserOid = 0;
    /// <summary>
    /// 权限所属人姓名
    /// </summary>
    protected string paraUserName = "";
    /// <summary>
    /// 权限所属岗OID
    /// </summary>
    protected long paraPostOid = 0;
    #endregion
    #region Load方法
    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToInt64 throws if the parameter is not numeric, so the page fails before
        // anything is bound.
        curUserOid = (Convert.ToInt64(GetParaValue("UserOid")));
        if (Request.QueryString["OID"] != null)
        {
            CtrlOid = Convert.ToInt64(Request.QueryString["OID"]);
        }
        if (Request.QueryString["DepOid"] != null)
        {
            CtrlDepoid = Convert.ToInt64(Request.QueryString["DepOid"]);
        }
        if (Request.QueryString["ActualPostName"] != null)
        {
            CtrlPostname = Request.QueryString["ActualPostName"];
        }

        // The edited user is the query OID, and the post is looked up from that user within the
        // requested department.
        paraUserOid = CtrlOid;
        paraPostOid = GetPostOidByUserOid(CtrlOid, CtrlDepoid);

        if (!IsPostBack)
        {
            BindRight();
            DataBind();

            ActualpostBll apBll = new ActualpostBll();
            List<ActualpostData> apDataList;
            // The filter is built from two numeric values; if no post matches, lblPostName keeps
            // its markup text.
            apDataList = apBll.GetModelList("Oid=" + paraPostOid + " and Departmentoid=" + CtrlDepoid);
            if (apDataList.Count > 0)
            {
                lblPostName.Text = apDataList[0].Name;
            }
            // Cached so postbacks use the post oid found on first render rather than the value
            // recomputed on this request.
            ViewState["paraPostOid"] = paraPostOid;
        }
        else
        {
            // The cast throws if the first-load entry is missing from ViewState.
            paraPostOid = (long)ViewState["paraPostOid"];
        }
    }
   
    #endregion

    #region 绑定权限列表

    /// <summary>
    /// 绑定权限列表
    /// </summary>
    protected void BindRight()
    {
        DataSet ds;
        PermissionitemBll pBll = new PermissionitemBll();
        //permission_level = 2表示子管理员，1表示顶级管理员，0是全部
        ds = pBll.GetPermissionItemList(2);

        // The DataList binds to the first table of the DataSet.
        dlRight.DataSource = ds;
        dlRight.DataBind();
    }
    #endregion

    #region 事件绑定
    #region 返回按钮
    protected void btReturn_Click(object sender, EventArgs e)
    {

        Response.Redirect("Main.aspx");
    }
    #endregion

    #region 选择后事件
    /// <summary>
    /// Keeps only the latest change as "index|state", e.g. "3|True"; each change overwrites the
    /// previous one.
    /// </summary>
    protected void chkSetRight_CheckedChanged(object sender, EventArgs e)
    {
        CheckBox chk = (CheckBox)sender;
        // Assumes the checkbox sits directly inside the DataListItem.
        DataListItem item = (DataListItem)chk.Parent;
        ViewState["chkFlags"] = item.ItemIndex + "|" + chk.Checked.ToString();
    }
    #endregion
    #region 更换管理员
    protected void lkupdate_Click(object sender, EventArgs e)
    {

        PermissionitemBll pBll = new PermissionitemBll();
        DataSet ds;
        //permission_level = 2表示子管理员，1表示顶级管理员，0是全部
        ds = pBll.GetPermissionItemList(2);
        PermissionData pData;
        PermissionBll pmBll = new PermissionBll();
        UserBll uBll = new UserBll();
        LogBll lBll = new LogBll();

        string sOld;
        int i;

        //删除原来的属性
        for (i = 0; i < dlRight.Items.Count; i++)
        {
            // Only checked rows are touched; unchecked rows keep whatever permission records they
            // already have.
            if (((CheckBox)dlRight.Items[i].FindControl("chkSetRight")).Checked)
            {
                sOld = ConstData.AuthFlagName.CanEdit;
                pData = new PermissionData();
                pData.Actualpostoid = paraPostOid;
                pData.Controloid = Convert.ToInt64(dlRight.DataKeys[i]);
                pData.Controltype = ConstData.GetControlType(ConstData.CtrlTypeEnum.ShenBao);
                pData.Picked = ConstData.AuthFlagName.CannotEdit;
                pData.Permittoread = ConstData.AuthFlag.CannotEdit;
                pData.Permittoupdate = ConstData.AuthFlag.CannotEdit;
                pData.Permittodelete = ConstData.AuthFlag.CannotEdit;
                pData.Controllevel = 2;

                // Removes the post's existing record for this control before the add loop below
                // writes a fresh one.
                pmBll.DeleteBypostandControl(pData);

            }
        }

        // One instance is reused for every add; after the loop it still holds the last checked
        // row's values, and UpdatePostControl below reuses it.
        pData = new PermissionData();
        //增加属性
        for (i = 0; i < dlRight.Items.Count; i++)
        {
            if (((CheckBox)dlRight.Items[i].FindControl("chkSetRight")).Checked)
            {
                pData.Actualpostoid = paraPostOid;
                pData.Controloid = Convert.ToInt64(dlRight.DataKeys[i]);
                pData.Controltype = ConstData.GetControlType(ConstData.CtrlTypeEnum.ShenBao);
                pData.Picked = ConstData.AuthFlagName.CanEdit;
                pData.Permittoread = ConstData.AuthFlag.CanEdit;
                pData.Permittoupdate = ConstData.AuthFlag.CanEdit;
                pData.Permittodelete = ConstData.AuthFlag.CanEdit;
                pData.Controllevel = 2;
                // Adds a record with read, update and delete all set to CanEdit for this post and
                // control.
                pmBll.Add(pData);

            }
        }

        try
        {
            //操作日志数据
            sOld = uBll.GetDepOidByUserOid(paraUserOid);
            // Stops only when no department is found for the user and no new user was picked; the
            // permission changes above have already been written.
            if (sOld == null && string.IsNullOrEmpty(hidUserOid.Value))
            {
                Alert("请选择管理员");
                return;
            }
            pData.Actualpostoid = paraPostOid;
            // The hidden field, when filled, names the new user; otherwise the current user is
            // kept.
            long lNewUserOid = string.IsNullOrEmpty(hidUserOid.Value) ? paraUserOid : long.Parse(hidUserOid.Value);
            pData.Useroid = lNewUserOid;
            long lOut;
            pmBll.UpdatePostControl(out lOut, pData);

            UserModel u = null;
            foreach (DataListItem d in dlRight.Items)
            {
                long userOID = 0;
                // Unlike lNewUserOid, this takes paraUserOid whenever sOld is non-null, even if a
                // new user was picked.
                if (sOld != null)
                {
               
                    userOID = paraUserOid;
                }
                else
                {
                    userOID = long.Parse(hidUserOid.Value);
                }
                // Reloaded for every row; the last one loaded stays in u for the lock check
                // further down.
                u = uBll.GetUserModel(userOID);
                // Transfers rights only for rows whose checkbox text contains the localized
                // "GiveAuthQx" string.
                if (((CheckBox)d.FindControl("chkSetRight")).Text.Contains(GetStr("GiveAuthQx")))
                {
                    pmBll.TransferUserRight(paraPostOid, pmBll.GetPowerOidByUseroid(userOID, (long)dlRight.DataKeys[d.ItemIndex]), userOID, u.Locked, u.LokedLessLogin);
                }
            }

            //操作日志
            LogData lData = new LogData();

            lData.Operation = ConstData.OperationType.Modify;
            lData.Type = ConstData.GetLogType(ConstData.LogTypeEnum.ManagersSetting);
            lData.Userid = LoginOID;
            lData.Usercn = LoginName;
            lData.Recordoid = CtrlDepoid;
            // The display name is looked up only for a positive user oid.
            if (paraUserOid > 0)
            {
                UserBll uu = new UserBll();
                lData.Recordcn = uu.GetModel(paraUserOid).Namecn.ToString();
            }
            lData.Before = sOld;
            lData.After = pData.Useroid.ToString();
            lData.Logindate = DateTime.Now;
            // Records the hidden field's raw oid as the new value, not a user name.
            lData.Description = "【" + LoginName + "】将【" + CtrlPostname + "】关联的用户由【" + lblUserName.Text + "】修改为【" + hidUserOid.Value + "】";
            long logOid = lBll.Add(lData);
            // Auth detail rows are written only when the log insert returned a positive oid.
            if (logOid > 0)
            {
                // Lists every permission now stored for the post, whether or not its row was
                // checked.
                DataSet ds1 = pmBll.GetList(" controloid,powerName,picked", "actualpost_oid = " + paraPostOid);
                foreach (DataRow dr in ds1.Tables[0].Rows)
                {
                    string isHaveLastUser = "正常";
                    // A user locked with "Y" and LokedLessLogin set marks each row CannotEdit; any
                    // other user gets "正常".
                    if (u.Locked == "Y" && u.LokedLessLogin)
                    {
                        isHaveLastUser = norviNia.EConsole.Entity.ConstData.AuthFlagName.CannotEdit;
                    }
                    LogauthBll lAuthBll = new LogauthBll();
                    LogauthData authData = new LogauthData();

                    authData.Logoid = logOid;
                    authData.ActualpostOid = paraPostOid;
                    authData.IselectName = dr["powerName"].ToString();
                    authData.SelectOid = Convert.ToInt64(dr["controloid"]);
                    authData.UserOid = lNewUserOid;
                    authData.Controltype = norviNia.EConsole.Entity.ConstData.ConstCtrlType.ctrlPostOid;
                    authData.IsHaveLastUserFlag = isHaveLastUser;
                    authData.Picked = dr["picked"].ToString();

                    lAuthBll.Add(authData);
                }
            }
        }
        catch
        {
            // Any exception inside the try ends here; calls already made in this handler are not
            // reversed.
            Alert("设置失败");
            return;
        }
        Alert("设置成功");

    }
    #endregion


    #endregion

    #region Item事件
    #region RowDataBound
    /// <summary>
    /// Hides the plCheckRight panel of the first data row only; header, footer and separator items
    /// are skipped.
    /// </summary>
    protected static void dlRight_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView dv = (DataRowView)e.Item.DataItem;

            Panel pl = (Panel)e.Item.FindControl("plCheckRight");

            if (e.Item.ItemIndex == 0 && pl != null)
            {
                pl.Visible = false;
            }
        }
    }
    #endregion
    #region CommandArgs
    /// <summary>
    /// Needs a user in the hidden field, then creates a post named after the department's short
    /// name and assigns that user to it.
    /// </summary>
    protected void RoleGrid_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "AddDepAdmin")
        {
            if (string.IsNullOrEmpty(hidUserOid.Value))
            {
                Alert("请选择管理员");
                return;
            }
            long lDepOID = long.Parse(e.CommandArgument.ToString());
            ActualpostBll apBll = new ActualpostBll();
            ActualpostData apData = new ActualpostData();
            apData.Name = new DepartmentBll().GetModel(lDepOID).Shortname + "管理员岗";
            apData.Underlyingpostoid = ConstData.GetDepAdminUnderlyingpostOid();
            apData.Departmentoid = lDepOID;
            apData.Creatoroid = long.Parse(GetParaValue("userOid"));
            long lReturn = apBll.Add(apData);
            if (lReturn > 0)
            {
                long lUserOid = Convert.ToInt64(hidUserOid.Value);
                // Runs only when the add returned a positive oid; the hidden field is cleared
                // before rebinding.
                UpdatePermition(lUserOid, lReturn);
                hidUserOid.Value = "";
                BindGrid();
                // Links the chosen user to the new post.
                new UserpostBll().Add(new UserpostData(lUserOid, lReturn));
                Alert("操作成功");
            }
        }
    }
    #endregion
    #endregion
}
