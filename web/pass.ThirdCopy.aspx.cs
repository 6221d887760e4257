/*
 * Changes the password of the user named by the userOid parameter. The old password must hash to
 * the stored value, and the new one, read from txtRePwd, must differ from the lowercased user id
 * and pass VerifyPassWord. Then SetUserPwd saves it, and on success a message is shown and the
 * parent modal closes.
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

public class pass : BasePage
{
    protected TextBox txtPrePwd;
    protected TextBox txtPwd;
    protected TextBox txtRePwd;
    protected Button btnConfirm;
    protected HtmlForm form1;

    private string hr = "\n————————————————————————\n";

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnConfirm_Click(object sender, EventArgs e)
    {
        string oid = GetParaValue("userOid");
        // An empty userOid does nothing and shows no message.
        if (oid != "")
        {
            UserData m = new UserData();
            UserBll bll = new UserBll();
            m = bll.GetModel(Convert.ToInt64(oid));
            if (m.Pwd != Utility.EncryptPassword(txtPrePwd.Text.ToString(), "MD5"))
            {
                ShowMessageBox("错误：" + hr + "原始密码错误!" + hr);
                return;
            }

            // The comparison is case-sensitive against the lowercased Id. With Id "Admin", "admin"
            // is rejected but "Admin" passes.
            if (txtRePwd.Text == m.Id.ToLower())
            {
                ShowMessageBox("错误：" + hr + "密码不能和用户名相同！" + hr);
                return;
            }
            string strPwd = txtRePwd.Text.ToString();

            string errorMsg = bll.VerifyPassWord(strPwd);

            if (errorMsg != "")
            {
                ShowMessageBox("错误：" + hr + errorMsg + hr);
                return;
            }


            // A return of -1 counts as failure and shows nothing; any other value counts as
            // success.
            if ((bll.SetUserPwd(Convert.ToInt64(oid),strPwd) != -1))
            {
                ShowMessageBox(hr + "密码修改成功" + hr);
                RegisterClientScript("parent.CloseModalWin();");
            }

        }
    }
}
