/*
 * Lets an administrator edit one post's administrators and rights. On every request it reads the
 * post oid, the acting post oid and the post name from request parameters, and loads the post's
 * current rights into postRightDs. On first load it binds a DataList of rights whose RightType
 * starts with 2, ticking those already granted, and a grid of the users assigned to the post. Each
 * checkbox toggle grants or revokes one right at once. Adding a user from hidUserOid or deleting a
 * grid row changes the post's users and rebinds the grid, and successful changes are written to
 * the operation log.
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

public partial class DepAdmin_SubAdmin_Edit : BasePage
{
    /// <summary>
    /// Oid of the post being edited, parsed from OID on every request, so a missing or non-numeric
    /// value throws in Page_Load.
    /// </summary>
    protected long oid = 0;
    /// <summary>
    /// Stored as Createpostoid on each right granted from this page.
    /// </summary>
    protected long userPostOid = 0;
    protected string postName;
    /// <summary>
    /// The post's current rights, which IsHaveRight filters to tick the checkboxes.
    /// </summary>
    protected DataSet postRightDs;

    PostRightBll postRightBll = new PostRightBll();
    protected void Page_Load(object sender, EventArgs e)
    {
        oid = long.Parse(GetParaValue("OID"));
        userPostOid = long.Parse(GetParaValue("PostOid"));
        postName = GetParaValue("ActualPostName");
        // Loaded before the IsPostBack check, so the data is ready when BindDl raises
        // ItemDataBound.
        postRightDs = postRightBll.GetpostRight(oid);
        if (!IsPostBack)
        {
            lblPostName.Text = HttpUtility.HtmlEncode(postName);
            hidDepRoot.Value = GetParaValue("DepOid");
            BindDl();
            BindGrid();          
        }
    }

    /// <summary>
    /// Assigns the user in hidUserOid to this post with both priorities zero, and does nothing when
    /// the field is empty. A user for whom ExistsUser returns true is refused, and a -1 from Add is
    /// reported as a duplicate.
    /// </summary>
    protected void lkupdate_Click(object sender, EventArgs e)
    {
        if (hidUserOid.Value != "")
        {
            UserpostBll userpostbll = new UserpostBll();
            UserpostData userpostdata = new UserpostData();
            userpostdata.Postoid = oid;
            userpostdata.Useroid = long.Parse(hidUserOid.Value);
            userpostdata.Priority = 0;
            userpostdata.UserPriority = 0;
            if (userpostbll.ExistsUser(userpostdata.Useroid))
            {
                Alert("您选择的用户已经为其他部门管理员");
            }
            else
            {
                long result = userpostbll.Add(userpostdata);
                if (result != -1)
                {
                    Alert("添加成功");
                    this.WriteOperateLog("部门管理员设置", "ENG_USERPOST", "岗位加用户", string.Format("POSTOID={0},USEROID={1},", userpostdata.Postoid, userpostdata.Useroid) , string.Format("岗位{0}添加用户{1}", (new ActualpostBll()).GetModel(userpostdata.Postoid).Name,lblUserName.Text));
                }
                else
                {
                    Alert("添加失败！不能重复添加");
                }
            }
            // Cleared so that a later postback does not submit the same user again.
            hidUserOid.Value = "";
            BindGrid();
        }
    }

    private void BindDl()
    {
        RightBll rightBll = new RightBll();
        DataSet ds = rightBll.GetList("RightType Like'2%'");
        dlRight.DataSource = ds;
        dlRight.DataBind();
    }

    /// <summary>
    /// Header and footer items have ItemIndex -1 and no data key, so only data rows are checked.
    /// </summary>
    protected void dlRight_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        if (e.Item.ItemIndex != -1)
        {
            long rightOid = Convert.ToInt64(dlRight.DataKeys[e.Item.ItemIndex]);
            CheckBox chkSetRight = (CheckBox)e.Item.FindControl("chkSetRight");
            chkSetRight.Checked = IsHaveRight(rightOid);
        }
    }

    /// <summary>
    /// Sets RowFilter on the shared DefaultView, replacing any earlier filter, and reports whether
    /// any row matches; for rightOid 5 the filter is "rightOid = 5".
    /// </summary>
    private bool IsHaveRight(long rightOid)
    {
        DataView dv = postRightDs.Tables[0].DefaultView;
        dv.RowFilter = "rightOid = " + rightOid;
        if (dv.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finds the item whose checkbox raised the event by comparing references across all items,
    /// then adds or deletes only that item's right.
    /// </summary>
    protected void chkSetRight_CheckedChanged(object sender, EventArgs e)
    {
        foreach (DataListItem item in dlRight.Items)
        {
            CheckBox chkSetRight = (CheckBox)item.FindControl("chkSetRight");            
            if ((CheckBox)sender == chkSetRight)
            {
                if (chkSetRight.Checked)
                {
                    PostRightData postRightItem = new PostRightData();
                    postRightItem.Createpostoid = userPostOid;
                    postRightItem.Postoid = oid;
                    postRightItem.Rightoid = Convert.ToInt64(dlRight.DataKeys[item.ItemIndex]);
                    int result = postRightBll.Add(postRightItem);
                    if (result != -1)
                    {
                        ShowMessageBox("授权成功!");
                        this.WriteOperateLog("部门管理员设置","CON_POSTRIGHT","授权","postOid="+oid+" and rightOid="+ postRightItem.Rightoid,"给 "+(new ActualpostBll()).GetModel(oid).Name+" 授 "+(new RightBll()).GetModel(postRightItem.Rightoid).Name);
                       
                    }
                    else
                    {
                        ShowMessageBox("授权失败");
                        // Unticks the box so it shows that the grant did not happen.
                        chkSetRight.Checked = false;
                    }
                }
                else
                {
                    int result = postRightBll.Delete(Convert.ToInt64(dlRight.DataKeys[item.ItemIndex]), oid);
                    if (result != -1)
                    {
                        ShowMessageBox("取消授权成功!"); 
                        this.WriteOperateLog("部门管理员设置", "CON_POSTRIGHT","取消授权","postOid=" + oid + " and rightOid="+Convert.ToInt64(dlRight.DataKeys[item.ItemIndex]),(new ActualpostBll()).GetModel(oid).Name + " 取消 " + (new RightBll()).GetModel(Convert.ToInt64(dlRight.DataKeys[item.ItemIndex])).Name);
                        
                    }
                    else
                    {
                        ShowMessageBox("取消授权失败");
                        // Reticks the box because the right is still granted.
                        chkSetRight.Checked = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the link between the row's user, taken from the first DataKey, and this post,
    /// passing the current user's oid. The result of Delete is not checked, so the log entry is
    /// written after every attempt.
    /// </summary>
    protected void CtrlGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        UserpostBll userpostbll = new UserpostBll();


        int index = e.RowIndex;
        long uservalue = long.Parse(CtrlGrid.DataKeys[index][0].ToString());
        long postoid = oid;
        userpostbll.Delete(uservalue, postoid, NewAssistant.CurrentUserOID);

        BindGrid();
        this.WriteOperateLog("部门管理员设置", "ENG_USERPOST", "删除岗位下用户", "Oid=" + postoid + "UserOId=" + uservalue, "删除岗位" + postName + "下用户" + (new UserBll()).GetModel(uservalue).Name);
    }

    /// <summary>
    /// Shows the users linked to this post, taken from the first table of the result.
    /// </summary>
    private void BindGrid()
    {
        UserpostBll userpostbll = new UserpostBll();
        DataSet ds = userpostbll.GetPostUserByPostOid(oid);
        CtrlGrid.DataSource = ds.Tables[0].DefaultView;
        CtrlGrid.DataBind();
    }

    protected void btReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect("Main.aspx");
    }
}
