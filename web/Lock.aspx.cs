/*
 * Locks the UI for the session and unlocks it on a correct password. The first load sets the
 * UILocked session flag. The OK click hashes the entered password with MD5 and compares it with
 * the stored PWD of the user named by userOid. On a match it removes the flag and asks the parent
 * window to close the modal.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;
using norviNia.EConsole.Common;

public partial class Lock : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The flag is set only on first load, so the unlock postback does not set it again.
        if (!this.IsPostBack)
        {
            Session["UILocked"] = 1;
        }

    }

    #region Method
    protected void btOk_Click(object sender, EventArgs e)
    {
        string strUserOid = GetParaValue("userOid");
        // An empty userOid parameter makes the click do nothing.
        if (strUserOid != "")
        {
            DataTable userInfo = UserBll.GetUserInfoByOid(Convert.ToInt64(strUserOid));
            if (userInfo != null && userInfo.Rows.Count > 0)
            {
                if (userInfo.Rows[0]["PWD"].ToString() != Utility.EncryptPassword(PWD.Text.ToString(), "MD5"))
                {
                    ShowMessageBox("错误：" + hr + "密码错误!" + hr);
                    return;
                }
                else//密码正确
                {
                    Session.Remove("UILocked");
                    ShowMessageBox(hr + "成功解锁" + hr);
                    RegisterClientScript("parent.CloseModalWin();");
                }
            }
        }
    }
    private string hr = "\n————————————————————————\n";
    #endregion
}
