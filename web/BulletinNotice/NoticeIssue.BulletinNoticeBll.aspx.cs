/*
 * Handles events on the notice issue page. The department and recipient list boxes are rebuilt
 * from comma-separated selections held in hidden fields, which client-side dialogs fill. Other
 * handlers remove a selected department or recipient, and show or hide the issuing controls
 * according to the mobile checkbox. For recipients, a removal also updates the hidden field, so a
 * later rebuild does not bring the removed name back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.Web.Common.SysBizInfo;
using System.Collections.Generic;
using norviNia.Web.Business.BulletinNotice;
using norviNia.Web.DataEntity.BulletinNotice;
using norviNia.Web.DataEntity.Attachment;
using norviNia.Web.Business.Attachment;
using Newtonsoft.Json;
using norviNia.Core.Utility;
using norviNia.Web.DataEntity;

public partial class BulletinNotice_NoticeIssue : BasePage
{
    #region 变量

    string sendPeopleNames = "";
    string userKeys = "";//要提交保存的编号
    string deptKeys = "";//要保存的部门编号
    string[] NewArr;//替换“、”
    string[] tempArr;//临时存存储文本

    List<DataTable> tables;
    List<GroupObj> resultSender;

    bool isMobileNotice = false;

    #endregion
    BulletinNoticeBll Not = new BulletinNoticeBll();
    BulletinNoticeAttBll bnBll = new BulletinNoticeAttBll();

    /// <summary>
    /// 根据复选框状态显示或隐藏发布控件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void CheckSendMobile_AutoChange(object sender,EventArgs e)
    {
        // Every control listed below takes the same visibility as the checkbox.
        bool boolIsshow = CheckSendMobile.Checked;
        LabTitle.Visible = boolIsshow;
        TxtContent.Visible = boolIsshow;
        LinkBtn_SelectDep.Visible = boolIsshow;
        ListB_Dep.Visible = boolIsshow;
        ChkSendChildDep.Visible = boolIsshow;
        Btn_CancleDep.Visible = boolIsshow;
        LinkBtn_SelectUser.Visible = boolIsshow;
        ListB_User.Visible = boolIsshow;
        Btn_Cancle.Visible = boolIsshow;
        Btn_Submit.Visible = boolIsshow;
        btnIssuce.Visible = boolIsshow;

    }

    /// <summary>
    /// 部门点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LinkBtn_SelectConsignUser_Click(object sender, EventArgs e)
    {
        // Each comma-separated piece becomes one list item; for example "A,B" gives the two items
        // A and B.
        string str = hidSelcetText.Value;
        // Clearing first means a repeated click replaces the list instead of adding duplicates.
        ListB_Dep.Items.Clear();
        LinkBtn_SelectDep.OnClientClick = "javascript:OpenDepModelDialogs();";
        // The child-department option is reset whenever the department selection changes.
        ChkSendChildDep.Checked = false;
        if (str != "")
        {
            string[] str1;
            str1 = str.Split(',');
            for (int i = 0; i < str1.Length; i++)
            {
                ListB_Dep.Items.Add(str1[i]);
            }
        }
    }
    /// <summary>
    /// 人员点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void LinkBtn_SelectUser_Click(object sender, EventArgs e)
    {
        // Follows the same split-and-rebuild steps as the department handler, using the user
        // hidden field.
        string str = hidSelcetUser.Value;
        ListB_User.Items.Clear();
        LinkBtn_SelectUser.OnClientClick = "javascript:OpenUserModelDialogs();";
        if (str != "")
        {
            string[] str1;
            str1 = str.Split(',');
            for (int i = 0; i < str1.Length; i++)
            {
                ListB_User.Items.Add(str1[i]);
            }
        }
    }
    protected void Btn_CancleDep_Click(object sender, EventArgs e)
    {
        ListB_Dep.Items.Remove(ListB_Dep.SelectedItem);//可以实现除去选中的项目
        // Removing a department also clears the child-department option.
        ChkSendChildDep.Checked = false;
    }
    /// <summary>
    /// 删除选中的接收人员
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Btn_Cancle_Click(object sender, EventArgs e)
    {
        // Nothing happens when no recipient is selected.
        if (ListB_User.SelectedItem == null)
        {
            return;
        }
        // The selected name is dropped from the hidden comma list; for example "A,B,C" with B
        // selected becomes "A,C". List.Remove drops only the first match.
        string x = hidSelcetUser.Value;
        List<string> y = new List<string>();
        y = x.Split(',').ToList<string>();

        if (y.Contains(ListB_User.SelectedItem.Text))
        {
            y.Remove(ListB_User.SelectedItem.Text);
            x = string.Join(",", y.ToArray());
        }
        hidSelcetUser.Value = x;
        ListB_User.Items.Remove(ListB_User.SelectedItem);//可以实现除去选中的项目
    }
}
