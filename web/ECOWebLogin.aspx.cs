/*
 * Serves the interactive login form. Page_Load clears the session, prefills the user name from the
 * query string or a cookie, and builds the login-area markup from two embedded text resources
 * cached in static fields. On a postback, btnLogin_Click checks that login is allowed now and may
 * turn a personal name into a user ID through the eng_user table. It then checks the hashed
 * password, writes a login-log row, fills the session and emits script that opens index.aspx in a
 * new window. The Session.Clear in Page_Load runs before the click handler, so the handler fills
 * an empty session.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using norviNia.Core.Database;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.DataEntity;
using norviNia.Core;
using norviNia.Web.Common;
using norviNia.EConsole.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;
public class ECOWebLogin : BasePage
{
    protected System.Web.UI.WebControls.TextBox txtUserName;
    protected System.Web.UI.WebControls.TextBox txtPwd;
    protected System.Web.UI.WebControls.Button btnLogin;
    protected System.Web.UI.WebControls.Label lbError;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Set to "mod" only when the typed password equals the resolved user ID. Otherwise it stays
    /// null, and the index.aspx URL carries an empty action value.
    /// </summary>
    private string action;

    //登录首页界面图片引用路径
    protected string imghb;
    protected string imghf;
    protected string imghj;
    /// <summary>
    /// Lock and cache for the header markup, which is read once per application domain. Null means
    /// not loaded yet; "" after a failed read means the read is not tried again.
    /// </summary>
    private static object _syncobj = new object();
    private static string _logcrarea = null;
    /// <summary>
    /// Default tip text. Page_Load replaces it when the configuration allows logging in with a
    /// personal name.
    /// </summary>
    protected String idtip = "请输入登录ID。";
    /// <summary>
    /// The cached format string filled with the console root URL. It stays "" if that formatting
    /// throws.
    /// </summary>
    protected String LogRDArea = "";
    /// <summary>
    /// Lock and cache for the second login-area format string. They follow the same null/"" rules
    /// as _syncobj and _logcrarea.
    /// </summary>
    private static object _syncobj2 = new object();
    private static string _logrdareafmt = null;

    #region 登录区公司报头文件及码

    protected string LogCRArea
    {
        get
        {
            if (_logcrarea == null)
            {
                // Double-checked locking: the inner null test stops a second thread that waited on
                // the lock from reading the resource again.
                lock (_syncobj)
                {
                    if (_logcrarea == null)
                    {
                        try
                        {
                            Stream sm = typeof(LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.logdr.dat");
                            StreamReader reader = new StreamReader(sm, Encoding.Default);
                            _logcrarea = reader.ReadToEnd();
                            reader.Close();
                        }
                        catch
                        {
                            _logcrarea = "";
                        }
                    }
                }
            }
            return _logcrarea;
        }
    }

    private string LogRDAreaFMT
    {
        get
        {
            if (_logrdareafmt == null)
            {
                lock (_syncobj2)
                {
                    if (_logrdareafmt == null)
                    {
                        try
                        {
                            String rdareaFMT = "";
                            Stream sm = typeof(LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.logrd.dat");
                            StreamReader reader = new StreamReader(sm, Encoding.Default);
                            String rdarea = reader.ReadToEnd();
                            reader.Close();
                            // The resource text is itself a format string. Passing "{0}" as
                            // argument 0 puts that placeholder back for Page_Load to fill later,
                            // while {1} gets the image URL now. Example: text "a{0}b{1}" with URL
                            // "/r.axd?d=x" becomes "a{0}b/r.axd?d=x". The URL comes from whichever
                            // page first loads the cache.
                            if (rdarea != "")
                            {
                                String ajxurl = Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.logrd.gif");
                                rdareaFMT = String.Format(rdarea, "{0}", ajxurl);
                            }

                            // An empty resource leaves the cached format as "". Formatting ""
                            // later still yields "".
                            _logrdareafmt = rdareaFMT;
                        }
                        catch
                        {
                            _logrdareafmt = "";
                        }
                    }
                }
            }
            return _logrdareafmt;
        }
    }


    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Returns before Session.Clear, so an external-link login in progress keeps its session.
        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, "外部链接登录中，请先处理外部链接所导航的页面。");
            return;
        }

        if (NewAssistant.ParseConfigBoolean("AllowLoginWithCNName", true))
        {
            idtip = "请输入登录ID或用户姓名。";
        }

        // Runs on postbacks as well, ahead of btnLogin_Click. A login attempt always starts from
        // an empty session unless the external-link branch returned first.
        Session.Clear();

        imghb = Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.hb.jpg");
        imghf = Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.hf.jpg");
        imghj = Page.ClientScript.GetWebResourceUrl(typeof(LoginInfoBll), "norviNia.Web.Business.norviNia.hj.jpg");

        if (!IsPostBack)
        {
            try
            {
                // Prefill order is the hex-encoded "eu" value, then the plain "u" value, then the
                // cookie. If hex decoding throws, the shared catch also skips "u", but the cookie
                // is still tried.
                string jm = Request.QueryString["eu"] + "";
                jm = jm.Trim();
                if (jm != "")
                {
                    // The hex text is turned into bytes and decoded with the default code page.
                    // Quotes and semicolons are then stripped.
                    string mx = System.Text.Encoding.Default.GetString(BaseHelper.HexStringToByte(jm));

                    txtUserName.Text = mx.Replace("'", "").Replace("\"", "").Replace(";", string.Empty);
                }
                if (txtUserName.Text == "")
                {
                    jm = Request.QueryString["u"] + "";
                    jm = jm.Trim();

                    txtUserName.Text = jm.Replace("'", "").Replace("\"", "").Replace(";", string.Empty);
                }
            }
            catch { }

            if (txtUserName.Text == "")
            {
                // This cookie is written by btnLogin_Click with the name URL-encoded, so it is
                // decoded here. No quote stripping is applied to it.
                HttpCookie cdc = Request.Cookies["_eco_c_webu"];
                if (cdc != null && cdc.Value != null && cdc.Value.Trim() != "")
                {
                    txtUserName.Text = Server.UrlDecode(cdc.Value.Trim());
                }
            }
            // Puts the cursor in the password box when a name was prefilled, otherwise in the name
            // box.
            tryfocus(txtUserName.Text == "" ? txtUserName.ClientID : txtPwd.ClientID);

            if (NewAssistant.ParseConfigBoolean("AllowLoginWithCNName", true))
            {
                txtUserName.ToolTip = "请输入您的登录ID或姓名";
            }
            else
            {
                txtUserName.ToolTip = "请输入您的登录ID";
                txtUserName.Style["ime-mode"] = "disabled";
                // More bytes than characters means the text has multi-byte characters. For
                // example, "张三" is 2 characters and 4 bytes under a double-byte code page, which
                // triggers the warning that only IDs are accepted.
                if (txtUserName.Text != "" && txtUserName.Text.Length < Encoding.Default.GetByteCount(txtUserName.Text))
                {
                    lbError.Text = "注意：管理员禁止了使用姓名登录，请改用登录ID。";
                }
            }
        }

        try
        {
            // Fills the {0} slot that LogRDAreaFMT left open. The catch covers malformed format
            // text.
            LogRDArea = String.Format(
               LogRDAreaFMT, SysBizString.Instance.ECOConsoleRootFullUrl);
        }
        catch { }
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string clientAddress = GetAddressForClient();
        string serverAddress = GetIPForServer();
        try
        {
            // An exception from this check is reported as a database access failure, and login
            // stops.
            if (!NewAssistant.canLoginNow(clientAddress, serverAddress))
            {
                lbError.Text = "目前系统处于限制登录状态。";
                NewAssistant.Alert(this, "目前系统处于限制登录状态。");
                return;
            }
        }
        catch (Exception ex)
        {
            norviNia.Core.PublicAssistant.NewException(ex);
            lbError.Text = "数据库访问异常，请联系管理员检查后台数据库连接。";
            return;
        }
        int scrwid;
        // A missing or non-numeric field leaves 0, and 0 is what the session stores.
        int.TryParse(Request.Form["ClientScreenWidth"], out scrwid);
        Session["ClientScreenWidth"] = scrwid;

        int scrhei;
        int.TryParse(Request.Form["ClientScreenHeight"], out scrhei);
        Session["ClientScreenHeight"] = scrhei;

        // Lowercased and trimmed here. The cookie written on success stores this value, not the
        // resolved ID.
        txtUserName.Text = txtUserName.Text.ToLower().Trim();

        //根据GB2312编码中英文分别计数，中文占两个字节
        if (System.Text.Encoding.Default.GetByteCount(txtUserName.Text) > 20)
        {
            if (NewAssistant.ParseConfigBoolean("AllowLoginWithCNName", true))
            {
                lbError.Text = "输入的登录ID或用户姓名过长。";
            }
            else
            {
                lbError.Text = "输入的登录ID过长。";
            }
            return;
        }

        //让一个看起来像是CN姓名的，可以找到名字对应的用户名。
        string userIdOrCN = txtUserName.Text.Trim();
        // Only input containing multi-byte characters is looked up as a personal name, and only
        // when the configuration allows name logins.
        if (userIdOrCN != "" && userIdOrCN.Length < Encoding.Default.GetByteCount(userIdOrCN)
            && NewAssistant.ParseConfigBoolean("AllowLoginWithCNName", true)
        )
        {
            try
            {
                DatabaseHelper dbh = new DatabaseHelper();
                Int32 keys = Convert.ToInt32(dbh.ExecuteScalar(
                    string.Format("select count(*) from eng_user t where lower(t.name) = '{0}' and t.delflag = 0", userIdOrCN.Replace("'", "").Replace("\"", "").Replace(";", string.Empty))).ToString());
                // More than one match rejects the login. Zero matches leaves the input unchanged,
                // so it is then checked as an ID. Lookup exceptions are swallowed with the same
                // effect.
                if (keys > 1)
                {
                    lbError.Text = "系统中有与该姓名重名的用户，请使用用户登录ID登录。";
                    return;
                }
                else if (keys == 1)
                {
                    object findID = dbh.ExecuteScalar(
                        string.Format("select t.id from eng_user t where lower(t.name) = '{0}' and t.delflag = 0", userIdOrCN.Replace("'", "").Replace("\"", "").Replace(";", string.Empty)));
                    if (findID != null && findID.ToString().Trim() != "")
                    {
                        userIdOrCN = findID.ToString().Trim().ToLower();
                    }
                }
            }
            catch
            {
                //先使用用户ID登录吧，或者被提醒连接数据库
            }
        }

        // Compares the plain password with the lowercased resolved ID before any hashing.
        if (txtPwd.Text == userIdOrCN.ToLower())
        {
            action = "mod";
        }

        LoginInfoData logData = new LoginInfoData();
        LoginInfoBll logbll = new LoginInfoBll();

        logData.Logintime = DateTime.Now;
        // Set before the password check, so failed attempts are logged under the resolved ID.
        logData.Userid = userIdOrCN;
        logData.Loginlocation = "协作门户";
        logData.Ip = clientAddress;
        logData.Usertag = "";
        logData.Serverip = serverAddress;
        try
        {
            logData.MemoInfo = BaseHelper.GetClientInfoInHttpRequest(Request).OSAndBrowser;
        }
        catch { }
        // The password is hashed here, and CheckUserLogin receives the hash with true as the third
        // argument. An empty result means success; any other text is the message to show.
        string pwdEncrypt = Utility.EncryptPassword(txtPwd.Text, "MD5");
        string msg = UserBll.CheckUserLogin(userIdOrCN, pwdEncrypt, true);
        if (msg == "")
        {
            //是否有业务岗

            if (!UserBll.IsHaveBusinessPost(userIdOrCN))
            {
                lbError.Text = "还没有办理业务的岗位";
                logData.Success = "失败";
                logData.Reson = "还没有办理业务的岗位";
                logbll.AddLoginLog(logData);

                return;
            }
            // A missing user row is logged as a failure, but no text is shown in lbError.
            DataTable dtUser = UserBll.GetUserInfo(userIdOrCN);
            if (dtUser == null || dtUser.Rows.Count == 0)
            {
                logData.Success = "失败";
                logData.Reson = "用户不存在";
                logbll.AddLoginLog(logData);
                return;
            }
            logData.Success = "成功";
            logData.Userid = userIdOrCN;


            // A return of -1 aborts before any session key is set, so the user is not logged in.
            // Otherwise the value is kept as LoginLogOid.
            Int64 logValue = logbll.AddLoginLog(logData);
            if (logValue == -1)
            {
                lbError.Text = String.Format("日志异常：{0}", logbll.ErrMsg);
                return;
            }

            Session["UserId"] = userIdOrCN;
            Session["UserOid"] = dtUser.Rows[0]["userOid"].ToString();
            Session["UserCNName"] = dtUser.Rows[0]["userName"].ToString();
            Session["Usershortname"] = dtUser.Rows[0]["shortname"].ToString();
            Session["Userlongname"] = dtUser.Rows[0]["longname"].ToString();
            Session["Userdepartmentoid"] = dtUser.Rows[0]["departmentoid"].ToString();
            Session["LoginLogOid"] = logValue.ToString();

            string lpDeptPathStr = "";
            try
            {
                lpDeptPathStr = PublicAssistant.GetDeptPath(Convert.ToInt64(dtUser.Rows[0]["departmentoid"]), false);
            }
            catch { }
            // An empty or failed department path falls back to the unit short name.
            if (string.IsNullOrEmpty(lpDeptPathStr))
            {
                lpDeptPathStr = dtUser.Rows[0]["shortname"].ToString(); // 失败则用单位的简称
            }
            Session["userDeptPathName"] = lpDeptPathStr;
            PublicAssistant.asDeptPostUserInfo asinfo = PublicAssistant.GetDeptPostUserInfo(Convert.ToInt64(dtUser.Rows[0]["userOid"]), 0, false);
            Session["UserDeptOIDL2"] = NewAssistant.getL2DeptOID(asinfo.userDeptOID);
            Session["UserDeptNameL2"] = NewAssistant.getL2DeptName(asinfo.userDeptOID);

            NewAssistant.SetTopMostUserOIDs();

            // The action value ends up in the index.aspx query string, so "mod" reaches the main
            // page.
            string scriptText = "Main = window.open('" + NewAssistant.WebRootVirtualPath + "/index.aspx?action=" + action
                + "','','toolbar=no,menubar=no,titlebar=no,scrollbars=yes,directories=no,resizable=yes,status=yes,fullscreen=no,top=0;left=0,width=900,height=700');";

            Response.Write("<script type=\"text/javascript\">");
            Response.Write(scriptText);

            Response.Write("if (Main) { ");
            Response.Write("try { ");
            Response.Write("Main.moveTo(0,0);");
            Response.Write("Main.resizeTo(screen.availWidth,screen.availHeight);");
            Response.Write(" } catch (e) { } ");
            // Clearing opener and reopening the current window as _top lets the script close the
            // login window once the main window has opened.
            Response.Write("window.opener=null;");
            Response.Write("window.open('about:blank','_top');");
            Response.Write("window.top.close();");
            Response.Write("} ");
            Response.Write("else ");
            Response.Write("{ ");
            // A null window means the popup was blocked. A synchronous GET to blocked.aspx is
            // sent, with all errors ignored, before the alert.
            Response.Write("var xmlHttp = null; try { if (window.XMLHttpRequest) { xmlHttp = new XMLHttpRequest(); } else if (window.ActiveXObject) { xmlHttp = new ActiveXObject('MSXML2.XMLHTTP.3.0'); } if (xmlHttp != null) { xmlHttp.open('GET', './docxs/blocked.aspx?blk=', false); xmlHttp.send(); } } catch (e) { } ");
            Response.Write("alert('您的浏览器可能阻止了本站点的弹出窗口，请检查弹出窗口设置。'); ");
            Response.Write("} ");
            Response.Write("</script>");

            try
            {
                HttpCookie cookie = Request.Cookies["_eco_c_webu"];
                if (cookie == null)
                {
                    cookie = new HttpCookie("_eco_c_webu");
                }
                // Kept for 24 months. UrlEncode turns spaces into "+", which is rewritten as "%20"
                // so that Page_Load's UrlDecode restores them.
                cookie.Expires = DateTime.Now.AddMonths(24);
                cookie.Value = Server.UrlEncode(txtUserName.Text).Replace("+", "%20");
                Response.Cookies.Add(cookie);
            }
            catch { }
        }
        else
        {
            lbError.Text = msg;
            // The database-connection-error message is shown but not written to the login log.
            if (msg != "_数据库连接错误！_")
            {
                logData.Success = "失败";
                logData.Reson = msg;
                logbll.AddLoginLog(logData);
            }
            tryfocus(txtPwd.ClientID);
        }
    }

    //激活用户控件
    private void tryfocus(string id)
    {
        try
        {
            // Registered under a fixed key, so only the first call in a request takes effect. The
            // id is inserted into both document.all lookups, and the script is wrapped in the
            // shared try/catch format.
            this.ClientScript.RegisterStartupScript(GetType(), "_focustxtjs_QWQWE", String.Format(NewAssistant.JSFormatStringWithinTryCatch,
                String.Format("document.all.{0}.focus();document.all.{0}.select();", id)));
        }
        catch { }
    }
}
