/*
 * Locks the UI by setting a session flag and unlocks it only when the user re-enters a password
 * matching the stored hash. It then removes the flag and closes the parent window's modal through
 * client script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.EConsole.Entity;
public class Lock : BasePage
{
    protected TextBox PWD;
    protected Button btOk;
    protected HtmlForm @lock;

    private string hr = "\n————————————————————————\n";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first, non-postback request sets the flag, so it stays until btOk_Click removes
        // it.
        if (!IsPostBack)
        {
            this.Session["UILocked"] = 1;
        }
            
    }
    protected void btOk_Click(object sender, EventArgs e)
    {
        string oid = GetParaValue("userOid");
        if (PWD.Text.Trim() == "")
        {
            ShowMessageBox("错误：" + hr + "请输入你的用户密码!" + hr);
            return;
        }
        UserData m = new UserData();
        UserBll bll = new UserBll();
        m = bll.GetModel(Convert.ToInt64(oid));
        // Whitespace-only input is rejected above, but the hash is computed from the untrimmed
        // text, so surrounding spaces count.
        if (m.Pwd  != Utility.EncryptPassword(PWD.Text.ToString(), "MD5"))
        {
            ShowMessageBox("错误：" + hr + "密码错误!" + hr);
            return;
        }

        Session.Remove("UILocked");
        RegisterClientScript("parent.CloseModalWin();");
    }
}
