/*
 * Changes the password of the user whose oid comes from the userOid parameter when the confirm
 * button is clicked. The entered old password is MD5-hashed through the shared helper and compared
 * with the stored PWD. The new password must differ from the lower-cased session user id and pass
 * the rule check, which must return an empty string. Its hash is then stored and the parent
 * window's modal is closed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
///修改密码页
/// </summary>
public partial class pass : BasePage
{
    /// <summary>
    /// Separator line placed before and after each message box text.
    /// </summary>
    private string hr = "\n————————————————————————\n";
    /// <summary>
    /// 程序初始化
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
        {
        }
    /// <summary>
    /// 服务端编写“确定”按钮，用于修改密码页的密码修改
    /// 注意：一旦创建密码，原来的密码就不再有效。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnConfirm_Click(object sender, EventArgs e)
    {
        string userOid = GetParaValue("userOid");
        if (userOid != "")
        {
            // Convert.ToInt64 throws on a non-numeric userOid; if no user row is found, nothing is
            // shown.
            DataTable dtModifyPWDLot = norviNia.Web.Business.Console.UserBll.GetUserInfoByOid(Convert.ToInt64(userOid));
            if (dtModifyPWDLot != null && dtModifyPWDLot.Rows.Count > 0)
            {
                if (dtModifyPWDLot.Rows[0]["PWD"].ToString() != norviNia.Web.Common.Utility.EncryptPassword(txtPrePwd.Text.ToString(), "MD5"))
                {
                    ShowMessageBox("错误：" + hr + "原始密码错误!" + hr);
                    return;
                }
                // Only the user id is lower-cased, so for user Admin the password admin is
                // rejected but Admin is not.
                if (txtRePwd.Text == Session["UserId"].ToString().ToLower())
                {
                    ShowMessageBox("错误：" + hr + "密码不能和用户名相同！" + hr);
                    return;
                }
                if (norviNia.Web.Business.Console.UserBll.VerifyPassWord(txtRePwd.Text.ToString()) == "")
                {
                    string encryPassword = norviNia.Web.Common.Utility.EncryptPassword(txtRePwd.Text.ToString(), "MD5");
                    // A result of -1 from ModifyPWD counts as failure and is reported through
                    // Alert; a non-empty result from the rule check shows nothing.
                    if (norviNia.Web.Business.Console.UserBll.ModifyPWD(Convert.ToInt64(userOid), encryPassword) != -1)
                    {
                        ShowMessageBox(hr + "密码修改成功" + hr);
                        RegisterClientScript("parent.CloseModalWin();");
                    }
                    else
                        Alert("密码不符合规则");
                }
            }
        }
    }
}
