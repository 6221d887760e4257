/*
 * Handles a scripted login posted by a client that sends an ECOSBrowser header. Page_Load screens
 * the request; if it passes, Page_Load stores the screen size and calls Login. Login checks the
 * credentials, logs the attempt, fills the session and transfers to index.aspx. A request that
 * fails the screening, or any exception other than a thread abort, ends with an emptied response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using norviNia.Web.Business;
using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Web.Common;
using norviNia.EConsole.Common;
using norviNia.Web.Business.Console;
using norviNia.Web.DataEntity;


public class BrowserLogin : BasePage
{
    protected System.Web.UI.WebControls.Label lblTipInfo;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    private string action;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The session is cleared only on the first load, not on postbacks.
        if (!IsPostBack)
        {
            Session.Clear();
        }
        action = GetViewState("action");
        // Rejected unless the request is a POST with no Referer, a non-empty ECOSBrowser header,
        // and non-empty userid and pass values.
        if (Request.HttpMethod.ToUpper() != "POST" || Request.UrlReferrer != null
            || Request.Headers["ECOSBrowser"] == null || Request.Headers["ECOSBrowser"].ToString() == ""
            || Request["userid"] == null || Request["userid"] == "" || Request["pass"] == null || Request["pass"] == "")
        {
            try
            {
                Response.Clear();
                Response.End();
            }
            catch { }
        }
        else
        {
            try
            {
                int scrwid;
                // Screen size comes from the sw/sh request values. Missing or bad values are
                // stored as 0.
                int.TryParse(Request["sw"], out scrwid);
                Session["ClientScreenWidth"] = scrwid;

                int scrhei;
                int.TryParse(Request["sh"], out scrhei);
                Session["ClientScreenHeight"] = scrhei;

                Login(Request["userid"].ToString(), Request["pass"]);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception)
            {
                try
                {
                    Response.Clear();
                    Response.End();
                }
                catch { }
            }
        }
    }

    protected void Login(string aUserId, string apwd)
    {
        string clientAddress = GetAddressForClient();
        string serverAddress = GetIPForServer();
        try
        {
            if (!NewAssistant.canLoginNow(clientAddress, serverAddress))
            {
                lblTipInfo.Text = "目前系统处于限制登录状态。";
                return;
            }
        }
        catch (Exception ex)
        {
            norviNia.Core.PublicAssistant.NewException(ex);
            lblTipInfo.Text = "数据库访问异常，请联系管理员检查后台数据库连接。";
            return;
        }
        // Marks both the session and a cookie as coming from this login path.
        Session["Incustombrowse"] = "1";
        Response.Cookies["Incustombrowser"].Value = "1";
        aUserId = aUserId.ToLower();
        LoginInfoData logData = new LoginInfoData();
        LoginInfoBll logbll = new LoginInfoBll();
        logData.Logintime = DateTime.Now;
        logData.Userid = aUserId;
        logData.Loginlocation = "协作门户(ECOS)";
        logData.Ip = clientAddress;
        logData.Usertag = "";
        logData.Serverip = serverAddress;

        // The posted pass goes to CheckUserLogin unchanged, with false as the third argument. The
        // "mod" test below compares it with the hashed user ID, so it is expected in the same
        // hashed form.
        string msg = UserBll.CheckUserLogin(aUserId, apwd, false);
        if (msg == "")
        {
            DataTable dtUser = UserBll.GetUserInfo(aUserId);
            // A missing user is logged, and a short message replaces the whole response.
            if (dtUser == null || dtUser.Rows.Count == 0)
            {
                logData.Success = "失败";
                logData.Reson = "用户不存在";
                logbll.AddLoginLog(logData);
                Response.Clear();
                Response.Write("<p>似乎没有找到用户信息</p>");
                Response.End();
                return;
            }

            //是否有业务岗
            if (!UserBll.IsHaveBusinessPost(aUserId))
            {
                lblTipInfo.Text = "还没有办理业务的岗位";
                logData.Success = "失败";
                logData.Reson = "还没有办理业务的岗位";
                logbll.AddLoginLog(logData);
                return;
            }

            if (Utility.EncryptPassword(aUserId.ToLower(), "MD5") == apwd)
            {
                action = "mod";
            }

            // The user is looked up a second time, and Rows[0] is read without a row check.
            DataTable dt = UserBll.GetUserInfo(aUserId);
            Session["UserId"] = aUserId;
            Session["UserOid"] = dt.Rows[0]["userOid"].ToString();
            Session["UserCNName"] = dt.Rows[0]["userName"].ToString();
            Session["Usershortname"] = dt.Rows[0]["shortname"].ToString();
            Session["Userlongname"] = dt.Rows[0]["longname"].ToString();
            Session["Userdepartmentoid"] = dt.Rows[0]["departmentoid"].ToString();
            string lpDeptPathStr = "";
            try
            {
                lpDeptPathStr = PublicAssistant.GetDeptPath(Convert.ToInt64(dt.Rows[0]["departmentoid"]), false);
            }
            catch { }
            if (string.IsNullOrEmpty(lpDeptPathStr))
            {
                lpDeptPathStr = dt.Rows[0]["shortname"].ToString(); // 失败则用单位的简称
            }
            Session["userDeptPathName"] = lpDeptPathStr;

            NewAssistant.SetTopMostUserOIDs();

            logData.Success = "成功";
            logData.Userid = aUserId;
            // Unlike the form login, -1 only skips storing LoginLogOid; the login still proceeds.
            Int64 logValue = logbll.AddLoginLog(logData);
            if (logValue != -1)
            {
                Session["LoginLogOid"] = logValue.ToString();
            }
            // Carries the action value into index.aspx, so "mod" marks a password equal to the
            // user ID.
            Server.Transfer(NewAssistant.WebRootVirtualPath + "/index.aspx?action=" + action);

        }
        else
        {
            lblTipInfo.Text = msg;
            // As in the form login, the database-connection-error message is not logged.
            if (msg != "_数据库连接错误！_")
            {
                logData.Success = "失败";
                logData.Reson = msg;
                logbll.AddLoginLog(logData);
            }
        }
    }

}
