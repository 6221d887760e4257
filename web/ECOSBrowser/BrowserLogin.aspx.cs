/*
 * Runs a headless login for requests that come from a custom browser client rather than from a
 * typed-in form. Page_Load checks the POST shape, stores the client screen size in session and
 * passes the credentials to Login. Login checks that login is open now, verifies the password,
 * writes a login record and fills session state. It then redirects the system admin or a
 * department admin whose post matches the requested one, and records a failure for anyone else.
 */
using System;
using System.Data;


using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.Core;

public class ECOSBrowser_BrowserLogin : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.Label lbltip;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    string userPwd;
    /// <summary>
    /// Kept in ViewState so a value set during one request survives postbacks; Login appends it to
    /// the redirect query string.
    /// </summary>
    string action;
    protected void Page_Load(object sender, EventArgs e)
    {
        action = GetViewState("action");
        // Only a POST with no referrer, a non-empty ECOSBrowser header and non-empty userid, pass
        // and post fields is handled; every other request gets an empty, ended response.
        if(Request.HttpMethod.ToUpper()=="POST" 
            &&Request.UrlReferrer==null
            && Request.Headers["ECOSBrowser"] != null 
            && Request.Headers["ECOSBrowser"].ToString()!= ""
            && Request["userid"]!=null
            && Request["userid"] != ""
            && Request["pass"] != null
            && Request["pass"] != ""
            && Request["post"] != null
            && Request["post"] != ""
            )
        {
            long postOid = 0;
            // A post value that is not a valid long, such as "abc", ends the response empty
            // without trying to log in.
            if (long.TryParse(Request["post"], out postOid))
            {
                try
                {
                    int sw = 0, sh=0;
                    // TryParse leaves 0 in sw or sh when the field is missing or not a number, so
                    // the session always gets an int.
                    Int32.TryParse(Request["sw"], out sw);
                    Session["ClientScreenWidth"] = sw;
                    Int32.TryParse(Request["sh"], out sh);
                    Session["ClientScreenHeight"] = sh;
                    Login(Request["userid"], Request["pass"], postOid);
                }
                catch (System.Threading.ThreadAbortException T) { }
                catch (Exception Ce)
                {
                    Response.Clear();
                    Response.End();
                }
            }
            else
            {
                Response.Clear();
                Response.End();
            }
        }
        else{
            Response.Clear();
            Response.End();
        }
    }

    protected void Login(string aUserId, string apwd,long aPostOid)
    {
        
        string ip = GetAddressForClient();
        string serverip = GetIPForServer();
        try
        {
            // Runs before any credential check, so while login is restricted no login record is
            // written and only the label text is set.
            if (!NewAssistant.canLoginNow(ip,  serverip))
            {
                lbltip.Text = "目前系统处于限制登录状态。";
                return;
            }
        }
        catch (Exception ex)
        {
            PublicAssistant.NewException(ex);
            lbltip.Text = "数据库访问异常，请联系管理员检查后台数据库连接。";
            return;
        }

        string message;
        UserData user = new UserData();
        UserBll manager = new UserBll();
        // The id is lowercased before the password check and the lookup, so ids match regardless
        // of case.
        aUserId = aUserId.ToLower();
        

        // One log entry is built up front and saved exactly once on each later path, with Success
        // and Reson set to match the outcome.
        LoginfoData entity = new LoginfoData();
        LoginfoBll bll = new LoginfoBll();
        entity.Logintime = DateTime.Now;
        entity.Userid = aUserId;
        entity.Loginlocation = "控制台(ECOS)";
        entity.Ip = ip;
        entity.Usertag = "";
        entity.Serverip = serverip;
        
        Session["Incustombrowse"] = "1";

        // An empty string means the password was accepted; any other text is the failure reason,
        // shown in the label and stored in the log.
        message = manager.LoginWithEncryptPassword(aUserId, apwd,false);
        
        if (message != "")
        {
            lbltip.Text = message;
            entity.Success = "失败";
            entity.Reson = string.Format("{0}",message);
            bll.Add(entity);
            return;
        }
        Response.Cookies["Incustombrowser"].Value = "1";
        user = manager.GetByLoginID(aUserId);
        if (user == null)
        {
            entity.Success = "失败";
            entity.Reson = "用户不存在";
            bll.Add(entity);
            Response.Clear();
            Response.Write("<p>??</p>");
            Response.End();
            return;
        }
        Session["UserOid"] = user.Oid;
        Session["UserNameCn"] = user.Name;
        Session["UserID"] = user.Id;
        Session["PWD"] = user.Pwd;

        // When the supplied value equals the encrypted form of the user id, action becomes "mod"
        // and travels to the admin index page in the redirect query string.
        if (apwd == Utility.EncryptPassword(aUserId.ToLower(), "MD5"))
        {
            action = "mod";
            SetViewState("action", action);
        }

        if (user != null)
        {
            // The system admin is identified only by Oid and needs no post, so the requested post
            // value is ignored on this path.
            if (user.Oid == ConstBll.GetSysAdminOid())
            {
                entity.Success = "成功";
                // Add returns the new log row's key, which is kept in session.
                Session["LoginLogOid"] = bll.Add(entity);
                System.Web.Security.FormsAuthentication.SetAuthCookie("S", false);
                Session["Role"] = "S";
                Session["UserOid"] = user.Oid;
                Session["UserNameCn"] = user.Name;
                Session["PostDep"] = ConstData.GetDepRoot().ToString();
                Session["UserId"] = user.Id;

                PublicAssistant.asDeptPostUserInfo deptPostUserInfo = PublicAssistant.GetDeptPostUserInfo(user.Oid, 0, false);
                Session["UserDeptOID"] = deptPostUserInfo.userDeptOID;
                Session["UserDeptPathName"] = deptPostUserInfo.userDeptPath;
                Session["UserDeptOIDL2"] = NewAssistant.getL2DeptOID(deptPostUserInfo.userDeptOID);
                Session["UserDeptNameL2"] = NewAssistant.getL2DeptName(deptPostUserInfo.userDeptOID);
                Response.Redirect(Request.ApplicationPath.TrimEnd('/') + "/SysAdmin/index.aspx?action=" + action);
                return;
            }

            UserpostBll userpostManager = new UserpostBll();
            DataSet dsPost = userpostManager.GetPostByuserOId(user.Oid);
            if (dsPost != null && dsPost.Tables[0].Rows.Count > 0)
            {
                DataView dvPost = new DataView();
                dvPost.Table = dsPost.Tables[0];
                // With a department admin underlying post Oid of 5 and a requested post of 42, the
                // filter is "UNDERLYINGPOSTOid =5 AND postOid = 42". The user must hold that exact
                // post, and it must be a department admin post.
                dvPost.RowFilter = "UNDERLYINGPOSTOid =" + ConstData.GetDepAdminUnderlyingpostOid() + " AND postOid = " + aPostOid;
                if (dvPost.Count > 0)
                {
                    entity.Success = "成功";
                    Session["LoginLogOid"] = bll.Add(entity);

                    System.Web.Security.FormsAuthentication.SetAuthCookie("D", false);
                    Session["Role"] = "D";
                    Session["UserOid"] = user.Oid;
                    Session["UserNameCn"] = user.Name;
                    // The first matching row supplies the post and its department for the session.
                    Session["PostOid"] = dvPost[0]["postOid"].ToString();
                    Session["PostDep"] = dvPost[0]["DepartmentOid"].ToString();
                    Session["UserId"] = user.Id;
                    PublicAssistant.asDeptPostUserInfo deptPostUserInfo = PublicAssistant.GetDeptPostUserInfo(user.Oid, 0, false);
                    Session["UserDeptOID"] = deptPostUserInfo.userDeptOID;
                    Session["UserDeptPathName"] = deptPostUserInfo.userDeptPath;
                    Session["UserDeptOIDL2"] = NewAssistant.getL2DeptOID(deptPostUserInfo.userDeptOID);
                    Session["UserDeptNameL2"] = NewAssistant.getL2DeptName(deptPostUserInfo.userDeptOID);
                    Response.Redirect(Request.ApplicationPath.TrimEnd('/') + "/DepAdmin/index.aspx?action=" + action);
                    return;

                }
                else
                {
                    entity.Success = "失败";
                    entity.Reson = string.Format("{0}", "非管理员不能进入控制台");
                    bll.Add(entity);
                    lbltip.Text = "非管理员不能进入控制台";
                    return;
                }
            }
            else
            {
                entity.Success = "失败";
                entity.Reson = string.Format("{0}", "非管理员不能进入控制台");
                bll.Add(entity);
                lbltip.Text = "非管理员不能进入控制台";
                return;
            }
        }
      
    }

}
