/*
 * Logs a user in through the shared enter method, called either from the button or from request
 * parameters when Tag is "Logon". On success it sets a cookie and stores culture, time zone, the
 * decrypted administrator setting and client screen size in session state, then redirects to
 * frameholder.aspx. On failure it shows the message returned by Login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;

using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;

using System.Web.UI.HtmlControls;

public partial class MNGLogin : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string tag = GetParaValue("Tag");
        string userid = GetParaValue("UserId");
        string pwd = GetParaValue("pwd");

        // This runs on every load, postback or not, whenever Tag equals "Logon".
        if (tag == "Logon")
            enter(userid, pwd);
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string userid = txtUserName.Text.Trim();
        string password = txtPwd.Text.Trim();
        enter(userid, password);
    }

    protected void enter(string userid, string password)
    {
        string msglb = "";
        UserBll bll = new UserBll();
        string strLD = "";
        string strOid = "";
        string strIpAddr = "";
        // Login returns the failure text through msglb and fills strLD by ref. strLD then keys the
        // cookie and the profile lookups below.
        bool breturn = bll.Login(userid, password, ref strLD, ref strOid, ref strIpAddr, out msglb);

        if (breturn)
        {
            AddCookie(strLD);

            //获取并设置语言和时间区域
            norviNia.EConsole.Business.Session.Code = UserProfileBll.requestCulture(strLD);
            norviNia.EConsole.Business.Session.DiffTimeZone = UserProfileBll.requestUTCTimeZone(strLD);

            string Adminstrateur;
            Adminstrateur = bll.GetLoginProfileString("ApplicationAdministrator", strLD);
            // The stored profile value is encrypted and is decrypted before it goes into the
            // session.
            Adminstrateur = Utility.DecryptPassword(Adminstrateur);
            // The screen size comes from client-filled hidden fields. If either is empty, both are
            // stored as 0. A non-numeric value makes Convert.ToInt32 throw before any redirect.
            if (this.ClientScreenWidth.Value != "" && this.ClientScreenHeight.Value != "")
            {
                Session["Adminstrateur"] = Adminstrateur;
                Session["ClientScreenWidth"] = Convert.ToInt32(this.ClientScreenWidth.Value);
                Session["ClientScreenHeight"] = Convert.ToInt32(this.ClientScreenHeight.Value);
                Response.Redirect("frameholder.aspx");
            }
            else
            {
                Session["Adminstrateur"] = Adminstrateur;
                Session["ClientScreenWidth"] = 0;
                Session["ClientScreenHeight"] = 0;
                Response.Redirect("frameholder.aspx");
            }
        }
        else
        {
            lbError.Text = msglb;
        }


    }
}
