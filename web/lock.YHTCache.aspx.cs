/*
 * Unlock page for a locked session. Page_Load finds the user through the userOID cookie in
 * YHTCache and sends the browser to the login page if the cache has no entry. btOk_Click checks
 * the typed password with dbo.isLogin. On success it clears the cached identity's Locked flag,
 * deletes the YHT_Locked cookie and returns script that hides the opener's lock overlay and closes
 * the window. An empty or wrong password shows an alert and reloads lock.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Business.Console;
using norviNia.Web.Common.Cache;

public partial class Lock : System.Web.UI.Page
{
    protected puser Puser;
    long userOID;
    private string userID = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the cookie, userOID and userID keep their defaults and Puser stays null.
        if ((Request.Cookies["userOID"] != null))
        {
            if ((YHTCache.Instance.GetCache(Convert.ToString(Request.Cookies["userOID"].Value)) == null))
            {
                Response.Redirect("../Login/login.aspx");
            }
            else
            {
                YHTIdentity yhtIdentity = (YHTIdentity)YHTCache.Instance.GetCache(Request.Cookies["userOID"].Value);
                userOID = yhtIdentity.UserInfo.UserOID;
                userID = yhtIdentity.UserInfo.UserId;
                Puser = new dbo().GetUserById(userID);
            }
        }
    }
    protected void btOk_Click(object sender, EventArgs e)
    {          
        if ((this.PWD.Text.Trim() != ""))
        {
            
            dbo db = new dbo();
            Boolean islogin = db.isLogin(userID, PWD.Text.Trim());
            
                if ((islogin))
                {                  
                        // Relies on the cache still holding the identity that Page_Load found; the
                        // cast expects a YHTIdentity.
                        YHTIdentity yhtIdentity = (YHTIdentity)YHTCache.Instance.GetCache(userOID.ToString());
                        yhtIdentity.Locked = 0;
                        Cookie cookie = new Cookie();
                        cookie.CookieDelete("YHT_Locked");
                        Response.Clear();
                        Response.Write("<script>");
                        Response.Write("opener.parent.document.all.divUnderLock.style.display='none';");
                        Response.Write("window.close();");
                        Response.Write("</script>");
                        // Ending here sends only the script, not the page markup.
                        Response.End();                   
                }
                else
                {
                    string script;
                    script = "<script language=\'javascript\'>alert(\'原密码输入错误！\'); location.href=\'lock.aspx\'</script>";
                    // Each alert uses its own script key, so the two messages can't be confused on
                    // registration.
                    Page.RegisterClientScriptBlock("NOPASS", script);                
                }
            
        }
        else
        {
            string script;
            script = "<script language=\'javascript\'>alert(\'请输入密码！\'); location.href=\'lock.aspx\'</script>";
            Page.RegisterClientScriptBlock("RESTALERT", script);
        }
    }
}
