/*
 * Runs the management console login. On first load it prefills the user name from the query string
 * or a saved cookie, then sets focus and hints. On the login click it checks whether logins are
 * allowed, turns a typed personal name into a login ID, checks the password and writes a login
 * record. A successful login is admitted only for the system administrator account or for a user
 * holding the department administrator post; either case fills the session with role, user and
 * department values, sets a forms authentication cookie named by the role letter, and writes
 * script that opens the matching index page in a new window. Page_Load clears the session on every
 * request, so the click handler, which runs after it, starts from an empty session. Two embedded
 * text resources are read once into static fields behind locks and shared by all requests.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Utility;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.Core;
using norviNia.Core.Database;
using System.Text;

public class MNGLogin : BasePage
{
    private string userPwd;
    /// <summary>
    /// Holds "mod" after a successful login whose password equals the login ID; otherwise it stays
    /// null, which concatenates as an empty action value in the index page URL.
    /// </summary>
    private string action;
    /// <summary>
    /// URLs of three images embedded in the business assembly, resolved on every request, postbacks
    /// included, for the markup to use.
    /// </summary>
    protected string imghb;
    protected string imghf;
    protected string imghj;
    protected System.Web.UI.WebControls.TextBox txtUserName;
    protected System.Web.UI.WebControls.TextBox txtPwd;
    protected System.Web.UI.WebControls.Button btnLogin;
    protected System.Web.UI.WebControls.Label lbError;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Text of an embedded resource, loaded on first use and cached in a static field for all
    /// requests; any read failure caches an empty string, so the load is not retried.
    /// </summary>
    protected string LogCRArea
    {
        get
        {
            // Checking before and again inside the lock lets cached reads skip locking while
            // ensuring only one thread loads the resource.
            if (_logcrarea == null)
            {
                lock (_syncobj)
                {
                    if (_logcrarea == null)
                    {
                        try
                        {
                            // A missing resource yields a null stream, the reader constructor then
                            // throws, and the catch stores an empty string.
                            System.IO.Stream stm = typeof(BizBll).Assembly.GetManifestResourceStream("norviNia.EConsole.Business.norviNia.logdr.dat");
                            System.IO.StreamReader sr = new System.IO.StreamReader(stm, System.Text.Encoding.Default);
                            _logcrarea = sr.ReadToEnd();
                            sr.Close();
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
    /// <summary>
    /// Builds a format string from an embedded template: the template's {0} is written back as {0}
    /// so it survives, while {1} becomes the URL of an embedded image. For example, a template
    /// a{0}b{1} becomes a{0}b followed by the image URL, and Page_Load later fills {0} with the
    /// site root URL.
    /// </summary>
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
                            string t = "";
                            // The template must be a valid format string; any malformed brace
                            // makes string.Format throw, and the catch then caches an empty
                            // string.
                            System.IO.Stream stm = typeof(BizBll).Assembly.GetManifestResourceStream("norviNia.EConsole.Business.norviNia.logrd.dat");
                            System.IO.StreamReader sr = new System.IO.StreamReader(stm, System.Text.Encoding.Default);
                            string rdStr1 = sr.ReadToEnd();
                            sr.Close();
                            // An empty template skips formatting and caches an empty string.
                            if (rdStr1 != "")
                            {
                                // The image URL comes from the first page that reads this property
                                // and is then reused by every later request through the static
                                // cache.
                                string tURL = this.Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.logrd.gif");
                                t = string.Format(rdStr1, "{0}", tURL);
                            }
                            _logrdareafmt = t;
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
    protected string LogRDArea = "";
    /// <summary>
    /// Hint text used by the markup; Page_Load replaces it with wording that also accepts the
    /// user's personal name when name login is allowed.
    /// </summary>
    protected string idtip = "请输入登录ID。";



    protected void Page_Load(object sender, EventArgs e)
    {
        imghb = Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.hb.jpg");
        imghf = Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.hf.jpg");
        imghj = Page.ClientScript.GetWebResourceUrl(typeof(BizBll), "norviNia.EConsole.Business.norviNia.hj.jpg");
        if (Utility.ParseNorviNiaWebCfgBool("AllowLoginWithCNName", true))
        {
            idtip = "请输入登录ID或用户姓名。";
        }
        // Clearing the session here, before the click handler runs on a postback, drops any
        // previous user's values, so a new login starts empty and a failed login leaves nothing
        // behind.
        Session.Clear();
        if (!IsPostBack)
        {
            try
            {
                // The eu parameter carries the name as a hex string of bytes decoded with the
                // default encoding; a missing parameter formats to an empty string. A malformed
                // value throws, and the empty catch then skips the u fallback below, leaving the
                // box as it was.
                string username = string.Format ("{0}", Request.QueryString["eu"]);
                username = username.Trim();
                if (username != "")
                {
                    string sss = Encoding.Default.GetString(norviNia.Utility.BaseHelper.HexStringToByte(username));
                    // Single quotes, double quotes and semicolons are stripped from the prefilled
                    // name.
                    txtUserName.Text = sss.Replace("'", "").Replace("\"", "").Replace(";", "");
                }
                // The plain u parameter is used only when eu is absent or yields nothing after
                // stripping.
                if (txtUserName.Text == "")
                {
                    username = string.Format("{0}", Request.QueryString["u"]);
                    username = username.Trim();
                    txtUserName.Text = username.Replace("'", "").Replace("\"", "").Replace(";", "");
                }
            }
            catch
            {
            }

            // Falls back to the name saved by an earlier successful login in the _eco_c_conu
            // cookie, URL-decoded as the click handler writes it.
            if (txtUserName.Text == "")
            {
                HttpCookie hck = Request.Cookies["_eco_c_conu"];
                if (hck != null && hck.Value != null && hck.Value.Trim() != "")
                {
                    txtUserName.Text = Server.UrlDecode(hck.Value.Trim());
                }
            }
            // Focuses the password box when a name is already filled in, else the name box.
            tryfocus(((txtUserName.Text == "")? txtUserName.ClientID:txtPwd.ClientID));

            if (Utility.ParseNorviNiaWebCfgBool("AllowLoginWithCNName", true))
            {
                txtUserName.ToolTip = "请输入您的登录ID或姓名";
            }
            else
            {
                txtUserName.ToolTip = "请输入您的登录ID";
                txtUserName.Style["ime-mode"] = "disabled";
                // More bytes than characters in the default encoding means at least one multi-byte
                // character, which is taken as a personal name rather than an ID; with name login
                // disabled, the user is warned before submitting.
                if (txtUserName.Text != "" && txtUserName.Text.Length < Encoding.Default.GetByteCount(txtUserName.Text))
                {
                    lbError.Text = "注意：管理员禁止了使用姓名登录，请改用登录ID。";
                }
            }
        }
        // Runs on every request; any format error is ignored and LogRDArea stays empty.
        try
        {
            LogRDArea = string.Format(LogRDAreaFMT, norviNia.EConsole.Common.Utility.ECOWebRootFullUrl);
        }
        catch
        {
        }
    }
    /// <summary>
    /// Handles the login attempt; Page_Load has already cleared the session, so every session value
    /// below is written fresh.
    /// </summary>
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string ipaddress = GetAddressForClient();
        string serverip = GetIPForServer();
        try
        {
            // A login block, or a database failure during this check, ends the attempt before any
            // login record is written.
            if (!NewAssistant.canLoginNow(ipaddress, serverip))
            {
                lbError.Text = "目前系统处于限制登录状态。";
                NewAssistant.Alert(this, "目前系统处于限制登录状态。");
                return;
            }
        }
        catch (Exception ex)
        {
            PublicAssistant.NewException(ex);
            lbError.Text = "数据库访问异常，请联系管理员检查后台数据库连接。";
            return;
        }

        // Screen size posted in hidden form fields; TryParse leaves 0 for a missing or non-numeric
        // value.
        int cscw = 0;
        int.TryParse(Request.Form["ClientScreenWidth"], out cscw);
        this.Session["ClientScreenWidth"] = cscw;
        int csch = 0;
        int.TryParse(Request.Form["ClientScreenHeight"], out csch);
        this.Session["ClientScreenHeight"] = csch;
        try
        {
            // The name is lowercased and trimmed in the box itself, so the cookie later stores
            // this normalized form.
            txtUserName.Text = txtUserName.Text.ToLower().Trim();
            // The limit counts bytes in the default encoding, not characters. Under a double-byte
            // code page, 10 Chinese characters take 20 bytes and pass, while 11 take 22 and are
            // rejected.
            if (Encoding.Default.GetByteCount(txtUserName.Text) > 20)
            {
                if (norviNia.EConsole.Common.Utility.ParseNorviNiaWebCfgBool("AllowLoginWithCNName", true))
                {
                    lbError.Text = "输入的登录ID或用户姓名过长。";
                }
                else
                {
                    lbError.Text = "输入的登录ID过长。";
                }
                return;
            }
            string strerror;

            string userid = txtUserName.Text;

            // A multi-byte name is looked up as a personal name among users not marked deleted,
            // compared in lower case. More than one match is refused as ambiguous, exactly one
            // replaces userid with that user's ID, and no match keeps the typed text as the ID.
            // Database errors are swallowed and also leave the text unchanged.
            if (userid != "" && userid.Length < Encoding.Default.GetByteCount(userid) &&
                norviNia.EConsole.Common.Utility.ParseNorviNiaWebCfgBool("AllowLoginWithCNName", true)
                )
            {
                try
                {
                    DatabaseHelper dh = new DatabaseHelper();
                    int cn = Convert.ToInt32((dh.ExecuteScalar(String.Format("select count(*) from eng_user t where lower(t.name) = '{0}' and t.delflag = 0",
                        userid.Replace("'", "").Replace("\"", "").Replace(";", ""))).ToString()));
                    if (cn > 1)
                    {
                        lbError.Text = "系统中有与该姓名重名的用户，请使用用户登录ID登录。";
                        return;
                    }
                    else if (cn == 1)
                    {
                        object t = dh.ExecuteScalar(String.Format("select t.id from eng_user t where lower(t.name) = '{0}' and t.delflag = 0",
                        userid.Replace("'", "").Replace("\"", "").Replace(";", "")));
                        if (t != null && t.ToString().Trim() != "")
                        {
                            // The found ID is trimmed and lowercased to match the form used for
                            // typed IDs.
                            userid = t.ToString().Trim().ToLower();
                        }
                    }
                }
                catch
                {
                }
            }
            string userpwd = txtPwd.Text;
            bool _isReplace = true;
            // The login record is filled before the password check, so each outcome branch only
            // sets success and reason before saving it.
            UserData item = new UserData();
            UserBll itembll = new UserBll();
            LoginfoData itemlog = new LoginfoData();
            LoginfoBll itemlogbll = new LoginfoBll();

            itemlog.Logintime = DateTime.Now;
            itemlog.Userid = userid;
            itemlog.Loginlocation = "控制台";
            itemlog.Ip = ipaddress;
            itemlog.Usertag = "";
            itemlog.Serverip = serverip;
            try
            {
                itemlog.MemoInfo = BaseHelper.GetClientInfoInHttpRequest(Request).OSAndBrowser;
            }
            catch
            {
            }

            // Script sent when the new window could not open: a synchronous GET to
            // Common/blocked.aspx with an empty blk value, with any error ignored.
            string javascriptremoteblock = @"var xmlHttp = null; try { if (window.XMLHttpRequest) { xmlHttp = new XMLHttpRequest(); } else if (window.ActiveXObject) { xmlHttp = new ActiveXObject('MSXML2.XMLHTTP.3.0'); } if (xmlHttp != null) { xmlHttp.open('GET', './Common/blocked.aspx?blk=', false); xmlHttp.send(); } } catch (e) { }";
            // Returns an empty string on success and the message to show otherwise.
            strerror = itembll.Login(userid, userpwd, _isReplace);
            if (strerror != "")
            {
                lbError.Text = strerror;
                itemlog.Success = "失败";
                itemlog.Reson = string.Format("{0}", strerror);
                itemlogbll.Add(itemlog);
                tryfocus(txtPwd.ClientID);
            }
            else
            {
                // The password is compared with the lowercased, possibly resolved ID; a match
                // marks the session for a password change by adding action=mod to the index page
                // URL.
                if (txtPwd.Text == userid)
                {
                    action = "mod";
                    SetViewState("action", action);
                }
                // If no user is found for the ID, none of the branches below runs, so no login
                // record is saved and no message is shown.
                item = itembll.GetByLoginID(userid);

                if (item != null)
                {
                    // Only the account whose Oid equals the system administrator Oid gets role S.
                    if (item.Oid == ConstBll.GetSysAdminOid())
                    {
                        itemlog.Success = "成功";
                        // Stores the value returned by saving the success record under
                        // LoginLogOid.
                        Session["LoginLogOid"] = itemlogbll.Add(itemlog);

                        // The authentication cookie name is the role letter, not the user, and the
                        // cookie is not persistent.
                        FormsAuthentication.SetAuthCookie("S", false);
                        Session["Role"] = "S";
                        Session["UserOid"] = item.Oid;
                        Session["UserNameCn"] = item.Name;
                        // The system administrator gets the department root as PostDep, and no
                        // PostOid is set in this branch.
                        Session["PostDep"] = norviNia.EConsole.Entity.ConstData.GetDepRoot().ToString();
                        Session["UserId"] = item.Id;
                        norviNia.Core.PublicAssistant.asDeptPostUserInfo asinfo = PublicAssistant.GetDeptPostUserInfo(item.Oid, 0, false);
                        Session["UserDeptOID"] = asinfo.userDeptOID;
                        Session["UserDeptPathName"] = asinfo.userDeptPath;
                        Session["UserDeptOIDL2"] = NewAssistant.getL2DeptOID(asinfo.userDeptOID);
                        Session["UserDeptNameL2"] = NewAssistant.getL2DeptName(asinfo.userDeptOID);
                        // Opens the console in a new window. When it opens, it is maximized and
                        // the login window closes itself, clearing opener and replacing itself
                        // with a blank page first. When the browser blocks it, the block is
                        // reported to the server and the user is told to check popup settings.
                        string strJs = "Main = window.open('SysAdmin/index.aspx?action=" + action + "','','toolbar=no,menubar=no,titlebar=yes,directories=no,resizable=yes,status=no,fullscreen=no,top=0;left=0,width=900,height=700');";
                        Response.Write("<script type=\"text/javascript\">");
                        Response.Write(strJs);
                        Response.Write("if (Main) { ");
                                Response.Write("try { ");
                                Response.Write("Main.moveTo(0,0);");
                                Response.Write("Main.resizeTo(screen.availWidth,screen.availHeight);");
                                Response.Write(" } catch (e) { } ");
                                Response.Write("window.opener=null;");
                                Response.Write("window.open('about:blank','_top');");
                                Response.Write("window.top.close();");
                        Response.Write("} ");
                        Response.Write("else ");
                        Response.Write("{ ");
                        Response.Write(javascriptremoteblock);
                                Response.Write("alert('您的浏览器可能阻止了本站点的弹出窗口，请检查弹出窗口设置。'); ");
                        Response.Write("} ");
                        Response.Write("</script>");
                        try
                        {
                            
                                // Remembers the typed name for 24 months. UrlEncode writes spaces
                                // as +, which are changed to %20, and Page_Load's UrlDecode
                                // restores either form. Cookie errors are ignored so they never
                                // undo the login.
                                HttpCookie hck = Request.Cookies["_eco_c_conu"];
                                if (hck == null)
                                {
                                    hck = new HttpCookie("_eco_c_conu");
                                }
                                hck.Expires = System.DateTime.Now.AddMonths(24);
                                hck.Value = Server.UrlEncode(txtUserName.Text).Replace("+", "%20");
                                Response.Cookies.Add(hck);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        UserpostBll upbll = new UserpostBll();
                        // Users other than the system administrator are admitted only through a
                        // post whose underlying post is the department administrator post.
                        DataSet upds = upbll.GetPostByuserOId(item.Oid);

                        if (upds != null && upds.Tables[0].Rows.Count > 0)
                        {

                            DataView dv = new DataView();
                            dv.Table = upds.Tables[0];
                            // When several posts match, the first row of the filtered view
                            // supplies PostOid and PostDep.
                            dv.RowFilter = "UNDERLYINGPOSTOid =" + ConstData.GetDepAdminUnderlyingpostOid();

                            if (dv.Count > 0)
                            {
                                itemlog.Success = "成功";
                                Session["LoginLogOid"] = itemlogbll.Add(itemlog);

                                FormsAuthentication.SetAuthCookie("D", false);
                                Session["Role"] = "D";
                                Session["UserOid"] = item.Oid;
                                Session["UserNameCn"] = item.Name;
                                Session["PostOid"] = dv[0]["postOid"].ToString();
                                Session["PostDep"] = dv[0]["DepartmentOid"].ToString();
                                Session["UserId"] = item.Id;
                                norviNia.Core.PublicAssistant.asDeptPostUserInfo asinfo = PublicAssistant.GetDeptPostUserInfo(item.Oid, 0, false);
                                Session["UserDeptOID"] = asinfo.userDeptOID;
                                Session["UserDeptPathName"] = asinfo.userDeptPath;
                                Session["UserDeptOIDL2"] = NewAssistant.getL2DeptOID(asinfo.userDeptOID);
                                Session["UserDeptNameL2"] = NewAssistant.getL2DeptName(asinfo.userDeptOID);
                                // Same window script as the system administrator branch, but for
                                // the DepAdmin index page and with a non-resizable window.
                                string strJs = "Main = window.open('DepAdmin/index.aspx?action=" + action + "','','toolbar=no,menubar=no,titlebar=yes,directories=no,resizable=no,status=no,fullscreen=no,top=0;left=0,width=900,height=700');";
                                Response.Write("<script type=\"text/javascript\">");
                                Response.Write(strJs);
                                Response.Write("if (Main) { ");

                                        Response.Write("try { ");
                                        Response.Write("Main.moveTo(0,0);");
                                        Response.Write("Main.resizeTo(screen.availWidth,screen.availHeight);");
                                        Response.Write(" } catch (e) { } ");
                                        Response.Write("window.opener=null;");
                                        Response.Write("window.open('about:blank','_top');");
                                        Response.Write("window.top.close();");
                                Response.Write("} ");
                                Response.Write("else ");
                                Response.Write("{ ");
                                Response.Write(javascriptremoteblock);
                                        Response.Write("alert('您的浏览器可能阻止了本站点的弹出窗口，请检查弹出窗口设置。'); ");
                                Response.Write("} ");
                                Response.Write("</script>");
                                try
                                {
                                    HttpCookie hck = Request.Cookies["_eco_c_conu"];
                                    if (hck == null)
                                    {
                                        hck = new HttpCookie("_eco_c_conu");
                                    }
                                    hck.Expires = System.DateTime.Now.AddMonths(24);
                                    hck.Value = Server.UrlEncode(txtUserName.Text).Replace("+", "%20");
                                    Response.Cookies.Add(hck);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Both refusal branches, posts present but none matching and no
                                // posts at all, save the same failure reason and show the same
                                // message.
                                itemlog.Success = "失败";
                                itemlog.Reson = string.Format("{0}", "非管理员不能进入控制台");
                                itemlogbll.Add(itemlog);
                                lbError.Text = "非管理员不能进入控制台";
                                tryfocus(txtUserName.ClientID);
                            }
                        }
                        else
                        {
                            itemlog.Success = "失败";
                            itemlog.Reson = string.Format("{0}", "非管理员不能进入控制台");
                            itemlogbll.Add(itemlog);
                            lbError.Text = "非管理员不能进入控制台";
                            tryfocus(txtUserName.ClientID);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any other exception is shown to the user as its message.
            lbError.Text = ex.Message;
        }
    }
    /// <summary>
    /// Registers a startup script that focuses and selects the element with the given client ID.
    /// The fixed type and key mean only the first call in a request takes effect, since a repeat
    /// registration under them is ignored.
    /// </summary>
    private void tryfocus(string id)
    {
        try
        {
            ClientScript.RegisterStartupScript(GetType(), "_focustxtjs_QWQWE", String.Format(NewAssistant.JSFormatStringWithinTryCatch, 
                string.Format("document.all.{0}.focus();document.all.{0}.select();", id)));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Static locks and caches shared by every request in the application; null means not yet
    /// loaded, while an empty string records a failed or empty load.
    /// </summary>
    private static object _syncobj = new object();
    private static string _logcrarea = null;
    private static object _syncobj2 = new object();
    private static string _logrdareafmt = null;
}
