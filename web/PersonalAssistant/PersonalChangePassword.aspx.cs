/*
 * On confirm, loads the user named by the userOid parameter, checks the encrypted old password
 * against the stored PWD column, saves the encrypted new one, then shows the outcome in a message
 * box and logs it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;
using norviNia.Web.Common;
using norviNia.EConsole.Common;
using norviNia.Web.Business.Console;

public partial class PersonalAssistant_PersonalChangePassword : BasePage
{
    /// <summary>
    /// A line of dashes put before and after each message box text to set it apart.
    /// </summary>
    private string hr = "\n————————————————————————\n";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.GetParaValueAndJudge("userOid") != "" && this.GetParaValueAndJudge("userOid") == null)
        {

        }
    }
    protected void btnConfirm_Click(object sender, EventArgs e)
    {
        // An empty userOid does nothing, and a non-numeric one makes Convert.ToInt64 throw.
        string oid = this.GetParaValue("userOid");
        if (oid != "")
        {
            DataTable dt = UserBll.GetUserInfoByOid(Convert.ToInt64(oid));
            if (dt != null && dt.Rows.Count > 0)
            {
                string sAction = string.Empty;
                // Both sides go through the same encryption, because only the encrypted form is
                // stored.
                if (dt.Rows[0]["PWD"].ToString() != Utility.EncryptPassword(txtPrePwd.Text.ToString(), "MD5"))
                {
                    this.ShowMessageBox("错误：" + this.hr + "原始密码错误!" + this.hr);
                    sAction = "更改密码，原始密码错误。";
                }
                else
                {
                    string password = Utility.EncryptPassword(txtRePwd.Text.ToString(), "MD5");
                    // A return of -1 from ModifyPWD means failure; any other value counts as
                    // success.
                    if (UserBll.ModifyPWD(Convert.ToInt64(oid), password) != -1)
                    {
                        this.ShowMessageBox(this.hr + "密码修改成功" + this.hr);
                        sAction = "更改密码，密码修改成功。";
                    }
                    else
                    {
                        this.ShowMessageBox("错误：" + this.hr + "修改密码错误!" + this.hr);
                        sAction = "更改密码，修改密码错误。";
                    }
                }
                // One log entry is written per attempt on a found user, and sAction records which
                // outcome happened.
                WriteOperationLog("个人辅助，更改密码", "ENG_USER", "修改", "OID=" + oid, sAction, oid, "操作日志");
            }

        }
    }
}
