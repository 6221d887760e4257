using System;
using System.Data;
using System.Web.UI.WebControls;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.ConsignReg;
using norviNia.Web.Business.IMMessage;

/// <summary>
/// 委托登记：选择委托岗位、受托人与事由提交委托申请；列出自己等待确认和被拒绝的申请，可删除
/// </summary>
public partial class ConsignReg_ConsignRegSign : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string UserOid = GetParaValueAndJudge("UserOid");
            if (UserOid != "")
            {
                SetPageControl(Lab_UserCNName, true, true, Server.HtmlEncode(GetParaValueAndJudge("UserCNName")));
                PageDropDownLisgBind(Dlist_Post, "postname", "postoid", UserBll.GetUserPostByOid(long.Parse(UserOid)));
                DataBindGvRefuse();
            }
        }
    }

    /// <summary>
    /// 绑定自己的委托申请
    /// </summary>
    private void DataBindGvRefuse()
    {
        ConsignRegBll crb = new ConsignRegBll();
        PageGridViewBind(GvRefuse, crb.GetApplyConsign(long.Parse(GetParaValueAndJudge("UserOid"))));
        SetPageControl(Btn_Cancle, true, GvRefuse.Rows.Count > 0, Btn_Cancle.Text);
    }

    /// <summary>
    /// 选人对话框返回“姓名:OID”
    /// </summary>
    protected void LinkBtn_SelectConsignUser_Click(object sender, EventArgs e)
    {
        string[] sel = hidSelcetText.Value.Split('|')[0].Split(':');
        if (sel.Length == 2)
        {
            Txt_ShowUserName.Text = sel[0];
            hidSelectValue.Value = sel[1];
        }
    }

    protected void Btn_Submit_Click(object sender, EventArgs e)
    {
        long userOid = long.Parse(GetParaValueAndJudge("UserOid"));
        long replaceUserOid;
        string msg = "";
        if (Dlist_Post.SelectedItem == null)
        {
            msg = "您没有可委托的岗位！";
        }
        else if (!long.TryParse(hidSelectValue.Value, out replaceUserOid) || replaceUserOid <= 0)
        {
            msg = "请您选择受托人！";
        }
        else if (replaceUserOid == userOid)
        {
            msg = "不能委托给自己！";
        }
        else if (Txt_Reason.Text.Trim() == "")
        {
            msg = "请您填写委托事由！";
        }
        else
        {
            long postOid = long.Parse(Dlist_Post.SelectedValue);
            ConsignRegBll crb = new ConsignRegBll();
            int updateState = 0;
            foreach (ListItem li in CBoxList_Engine.Items)
            {
                if (li.Selected)
                {
                    updateState += int.Parse(li.Value);
                }
            }
            if (crb.GetReplaceUserInfo(userOid, postOid) != null)
            {
                msg = "该岗位已有委托，请先注销原委托！";
            }
            else if (crb.IsMutexPost(postOid, replaceUserOid))
            {
                hidErrorUserOID.Value = replaceUserOid.ToString();
                msg = "受托人所在岗位与委托岗位互斥！";
            }
            else if (crb.InserNewRecord(userOid, postOid, replaceUserOid, Txt_Reason.Text.Trim(), updateState, false))
            {
                SendMesseng.SendConsignWebMsg(userOid, replaceUserOid, "您有新的委托申请，等待您的确认！", false);
                Txt_Reason.Text = "";
                Txt_ShowUserName.Text = "";
                hidSelectValue.Value = "";
                hidSelcetText.Value = "";
                DataBindGvRefuse();
                ShowMessageBox("委托申请已提交，等待受托人确认！");
                return;
            }
            else
            {
                msg = "委托申请提交失败：" + crb.GetLastErr();
            }
        }
        SetPageControl(Lab_ErrMsg, true, true, msg);
        ShowMessageBox(msg);
    }

    protected void GvRefuse_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GvRefuse.PageIndex = e.NewPageIndex;
        DataBindGvRefuse();
    }

    protected void GvRefuse_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        ChangeRowColor(e);
    }

    /// <summary>
    /// 删除选中的委托申请
    /// </summary>
    protected void Btn_Cancle_Click(object sender, EventArgs e)
    {
        long userOid = long.Parse(GetParaValueAndJudge("UserOid"));
        ConsignRegBll crb = new ConsignRegBll();
        int count = 0;
        foreach (GridViewRow row in GvRefuse.Rows)
        {
            if (((CheckBox)row.FindControl("CBox_Select")).Checked && crb.DeleteConsignReg(Convert.ToInt64(GvRefuse.DataKeys[row.RowIndex]["OID"]), userOid))
            {
                count++;
            }
        }
        DataBindGvRefuse();
        ShowMessageBox(count > 0 ? "成功删除 " + count + " 项！" : "请您选择待删除的委托记录！");
    }

    /// <summary>
    /// 委托状态的文字
    /// </summary>
    protected string TurnState(object vState)
    {
        switch (Convert.ToString(vState))
        {
            case "0":
                return "等待确认";
            case "1":
                return "委托中";
            case "2":
                return "已注销";
            case "3":
                return "被拒绝";
            default:
                return "未知";
        }
    }
}
