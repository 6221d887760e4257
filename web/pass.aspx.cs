/*
 * Changes a user's password from a modal dialog. The confirm click loads the user named by userOid
 * and requires the MD5 hash of the old password to equal the stored PWD. It rejects a new password
 * equal to the lowercased session user id. It then requires VerifyPassWord to return an empty
 * string before saving the new MD5 hash through ModifyPWD. On success it closes the parent's modal
 * window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;
using norviNia.EConsole.Common;

public partial class pass : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #region Method
    protected void btnConfirm_Click(object sender, EventArgs e)
    {
        string strUserOid = GetParaValue("userOid");
        if (strUserOid != "")
        {
            DataTable userInfo = UserBll.GetUserInfoByOid(Convert.ToInt64(strUserOid));
            if (userInfo != null && userInfo.Rows.Count > 0)
            {
                if (userInfo.Rows[0]["PWD"].ToString() != Utility.EncryptPassword(txtPrePwd.Text.ToString(), "MD5"))
                {
                    ShowMessageBox("错误：" + hr + "原始密码错误!" + hr);
                    return;
                }
                else//密码正确
                {
                    // Only the user id is lowercased, so a new password that differs from it only
                    // in letter case passes this check.
                    if (txtRePwd.Text == Session["UserId"].ToString().ToLower())
                    {
                        ShowMessageBox("错误：" + hr + "密码不能和用户名相同！" + hr);
                        return;
                    }
                    if (UserBll.VerifyPassWord(txtRePwd.Text.ToString()) == "")
                    {
                        string md5pwd;

                        md5pwd = Utility.EncryptPassword(txtRePwd.Text.ToString(), "MD5");
                        // ModifyPWD returning -1 counts as failure; any other value counts as
                        // success.
                        if (UserBll.ModifyPWD(Convert.ToInt64(strUserOid), md5pwd) != -1)
                        {
                            ShowMessageBox(hr + "密码修改成功" + hr);
                            RegisterClientScript("parent.CloseModalWin();");
                            return;
                        }
                        else
                        {
                            Alert("密码不符合规则");
                        }
                    }

                }
            }
        }

    }
    private string hr = "\n————————————————————————\n";
    #endregion
}
