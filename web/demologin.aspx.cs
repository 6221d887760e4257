using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using norviNia.Core.Database;
using norviNia.Core;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;
using norviNia.EConsole.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;
using norviNia.Utility;
using System.Data.Common;
using System.IO;

public partial class demologin : BasePage
{
    private DatabaseHelper _dbHelper = new DatabaseHelper();

    protected string errMsg;

    private long _rootDeptOID = PublicAssistant.RootDeptOID;

    private DataTable _deptTable;
    private DataTable _userTable;
    private int _groupFlag;

    private string _clientIP;   

    /// <summary>
    /// 下载最新版本的eCOS客户端程序
    /// </summary>    
    protected string ecosver = "";
    /// <summary>
    /// ，要保留原协作流程的“外部链接”直接登录的功能, 改成登录成功后直接跳转其它页面
    /// </summary>
    protected string consoleUrl;
    protected string urlQuery = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.IsLoginFromExtLinks)
        {
            NewAssistant.ClearResponseAndShowError(Response, "外部链接登录中，请先处理外部链接所导航的页面。");
            return;
        }

        Configuration config = SysBizString.Instance.norviNiaServicesConfiguration;
        if (config != null)
        {
            if (config.AppSettings.Settings["ECOSDownloadVersion"] != null)
            {
                ecosver = config.AppSettings.Settings["ECOSDownloadVersion"].Value.Trim();
            }
        }

        #region 为了保留原协作流程的“外部链接”直接登录的功能, 改成登录成功后直接跳转其它页面
        string urlSrcEU = string.Concat(Request.QueryString["eu"], "");
        urlSrcEU = urlSrcEU.Trim();
        string urlSrcU = string.Concat(Request.QueryString["u"], "");
        urlSrcU = urlSrcU.Trim();
        if (urlSrcEU != "")
        {
            urlQuery = "?eu=" + urlSrcEU;
        }
        if (urlSrcU != "")
        {
            urlQuery = "?u=" + urlSrcU;
        }
        if (!this.IsPostBack)
        {
            try
            {
                string dir = SysBizString.Instance.WebRootPhysicalPath;
                string cssFile = dir + "\\demologin.css";
                if (File.Exists(cssFile))
                {
                    string css = File.ReadAllText(cssFile).Trim().ToUpper();
                    if (css.StartsWith("/*T*/"))
                    {
                        Response.Redirect("Login.aspx", true);
                        return;
                    }
                }
            }
            catch { }
        }

        #endregion

        // 禁用ViewState，防止点击树节点时，树的节点和等级全部消失
        this.EnableViewState = false;
        theTree.EnableViewState = false;
        _clientIP = BaseHelper.GetClientIPInHttpRequest(Request);

        consoleUrl = SysBizString.Instance.ECOConsoleRootFullUrl;
        if (urlQuery != "")
        {
            consoleUrl = consoleUrl + "/" + urlQuery;
        }

        string logWProvLogin = string.Format("{0}|{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), _clientIP);

        if (this.AllDepts == null)
        {
            logWProvLogin += "|打开页面，但 AllDepts == null！";
        }
        else
        {
            if (!IsPostBack)
            {
                Session.Clear();

                BindDepts();

                logWProvLogin += "|打开页面";
            }
            else
            {
                int w;
                int.TryParse(Request.Form["ClientScreenWidth"], out  w);
                Session["ClientScreenWidth"] = w;
                int h;
                int.TryParse(Request.Form["ClientScreenHeight"], out h);
                Session["ClientScreenHeight"] = h;
                
                #region 用户名和登录名为空表示刷新机构人员树

                if (Request.Form["userID"] == "" && Request.Form["userName"] == "refreshusers")
                {
                    errMsg = null;

                    DataTable tb = GetAllDepts();
                    if (tb == null)
                    {
                        Application["demologin_AllDepts"] = errMsg;
                    }
                    else
                    {
                        Application["demologin_AllDepts"] = tb;
                    }

                    theTree.Nodes.Clear();
                    if (AllDepts != null)
                    {
                        BindDepts();
                    }
                }
                else
                {
                    errMsg = TryLogin(Request.Form["userID"]);
                    if (errMsg != null)
                    {
                        errMsg = string.Format("用户 {0} 登录失败：{1}", HttpUtility.HtmlEncode(Request.Form["userName"]), errMsg);
                        theTree.Nodes.Clear();
                        BindDepts();

                        logWProvLogin += string.Format("|登录失败|{0}|{1}{2}", Request.Form["userID"], Request.Form["userName"], errMsg);
                    }
                    else
                    {
                        logWProvLogin += string.Format("|登录成功|{0}|{1}", Request.Form["userID"], Request.Form["userName"]);
                    }
                }
                #endregion
            }
        }

        if (!string.IsNullOrEmpty(errMsg))
        {
            errMsg = string.Format("<div style=\"width: 100%; background-color: #ADD8E6; font-size: 11pt; padding: 5px; line-height: 20px; text-align: center;\">" +
                                   "<span style=\"color: #990000; font-weight: bold;\">{0}</span></div>", errMsg);
        }
    }

    private void BindDepts()
    {
        try
        {
            string sql = "select t1.*, t2.oid as loginoid from (select c.id as userid, " +
                         "c.oid as useroid, c.name as username, a.name as postname, d.levelno as postlevel, a.departmentoid as deptoid " +
                         "from  eng_actualpost a, eng_userpost b, eng_user c, eng_underlyingpost d, eng_department e " +
                         "where a.oid = b.postoid and b.useroid = c.oid and a.underlyingpostoid = d.oid and a.departmentoid = e.oid " +
                         "and  a.isdeleted = 0 and c.delflag = 0 and c.islocked = 0 and d.isdeleted = 0 and d.oid <> 10100 and e.isdeleted = 0 ) t1 " +
                         "left join con_onlineuser t2 on t1.useroid = t2.useroid ";

            _userTable = _dbHelper.ExecuteDataSet(sql).Tables[0];
            _deptTable = AllDepts.Copy();

            DataView dv = _deptTable.DefaultView;
            dv.RowFilter = string.Format("oid = {0}", _rootDeptOID);
            if (dv.Count == 0)
            {
                errMsg = "没有用户数据。";
                return;
            }

            TreeNode tnDept = new TreeNode();
            tnDept.Value = dv[0]["oid"].ToString();
            tnDept.Text = dv[0]["shortname"].ToString();
            tnDept.SelectAction = TreeNodeSelectAction.Expand;
            
            if (dv[0]["isgroup"].ToString() != "0")
            {
                tnDept.ImageUrl = "Images/seltree/group.gif";
            }
            else
            {
                tnDept.ImageUrl = "Images/seltree/dept.gif";
            }
            theTree.Nodes.Add(tnDept);

            BindUsers(tnDept);
            BindChildDepts(tnDept);

            theTree.ExpandAll();
        }
        catch (System.Threading.ThreadAbortException) { }
        catch (System.Exception ex)
        {
            errMsg = ex.Message;
        }
    }

    private void BindChildDepts(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = _deptTable;
		dv.RowFilter = string.Format("parentoid = {0}", node.Value);
		while (dv.Count > 0)
		{
			DataRowView drv = dv[0];
			TreeNode tnDept = new TreeNode();
			tnDept.Value = drv["oid"].ToString();
			tnDept.Text = drv["shortname"].ToString();
			tnDept.SelectAction = TreeNodeSelectAction.Expand;

			if (drv["isgroup"].ToString() != "0")
			{
				tnDept.ImageUrl = "Images/seltree/group.gif";
			}
			else
			{
				tnDept.ImageUrl = "Images/seltree/dept.gif";
			}
			node.ChildNodes.Add(tnDept);

			BindUsers(tnDept);
			_deptTable.Rows.Remove(drv.Row);
			BindChildDepts(tnDept);
		}
    }

    private void BindUsers(TreeNode node)
    {
        DataView dv = new DataView();
        dv.Table = _userTable;
        dv.RowFilter = string.Format("deptoid = {0}", node.Value);
        dv.Sort = "postlevel desc";

        int max = 10;
        for (int i = 0, m = dv.Count; (i < m) && (i < max); i++)
        {
            DataRowView drv = dv[i];
            TreeNode tnUser = new TreeNode();
            tnUser.Value = drv["userid"].ToString();
            string userText = string.Format("{0}【{1}】", drv["username"], drv["postname"]);
            if (drv["loginoid"].ToString() == "")
            {
                tnUser.Text = string.Format("<span class=\"nonLoginUserText\">{0}</span>", userText);
                tnUser.SelectAction = TreeNodeSelectAction.Select;
                tnUser.NavigateUrl = string.Format("javascript:seluser('{0}', '{1}');", drv["userid"], drv["username"]);
            }
            else
            {
                tnUser.SelectAction = TreeNodeSelectAction.None;
                tnUser.Text = string.Format("<span class=\"loginUserText\">{0}</span>", userText);
            }
            tnUser.ImageUrl = "Images/seltree/user.gif";
            node.ChildNodes.Add(tnUser);
        }
    }

    private string TryLogin(string userID)
    {
        #region 检查ip和账户是否允许登陆
        string clientIP = this._clientIP;
        string serverIP = base.GetIPForServer();
        try
        {
            if (!NewAssistant.canLoginNow(clientIP, serverIP))
            {
                return "目前系统处于限制登录状态。";
            }
        }
        catch (Exception ex)
        {
            PublicAssistant.NewException(ex);
            return "数据库访问异常，请联系管理员检查后台数据库连接。";
        }
        #endregion
        #region 登陆
        try
        {
            string userid = userID;

            LoginInfoData loginInfoData = new LoginInfoData();
            LoginInfoBll logBll = new LoginInfoBll();
            loginInfoData.Logintime = DateTime.Now;
            loginInfoData.Userid = userid;
            loginInfoData.Loginlocation = "协作门户";
            loginInfoData.Ip = clientIP;
            loginInfoData.Usertag = null;
            loginInfoData.Serverip = serverIP;

            try
            {
                loginInfoData.MemoInfo = BaseHelper.GetClientInfoInHttpRequest(Request).OSAndBrowser;
            }
            catch { }

            string userpwd = Utility.EncryptPassword("123456", "MD5");

            string error = UserBll.CheckUserLogin(userid, userpwd, true);
            if (string.Empty == error)
            {
                //检查用户是否有有效的业务岗位
                if (!UserBll.IsHaveBusinessPost(userid))
                {
                    loginInfoData.Success = "失败";
                    loginInfoData.Reson = "还没有办理业务的岗位";
                    logBll.AddLoginLog(loginInfoData);
                    return "还没有办理业务的岗位";
                }

                DataTable dt = UserBll.GetUserInfo(userid);
                if (null == dt || 0 == dt.Rows.Count)
                {
                    loginInfoData.Success = "失败";
                    loginInfoData.Reson = "用户不存在";
                    logBll.AddLoginLog(loginInfoData);
                    return "用户不存在?";
                }
                loginInfoData.Success = "成功";
                loginInfoData.Userid = userid;
                //记录日志，并得到LoginLogID
                long lId = logBll.AddLoginLog(loginInfoData);
                if (-1 == lId)
                {
                    return "日志异常：" + logBll.ErrMsg;
                }

                #region "使用 Session 对象）保存当前用户的信息"
                Session["UserId"] = userid;
                Session["UserOid"] = dt.Rows[0]["userOid"].ToString();
                Session["UserCNName"] = dt.Rows[0]["userName"].ToString();
                Session["Usershortname"] = dt.Rows[0]["shortname"].ToString();
                Session["Userlongname"] = dt.Rows[0]["longname"].ToString();
                Session["Userdepartmentoid"] = dt.Rows[0]["departmentoid"].ToString();
                Session["LoginLogOid"] = lId.ToString();
                string userDeptPathName = "";
                try
                {
                    userDeptPathName = PublicAssistant.GetDeptPath(Convert.ToInt64(dt.Rows[0]["departmentoid"]), false);
                }
                catch
                {

                }
                if (string.IsNullOrEmpty(userDeptPathName))
                {
                    userDeptPathName = dt.Rows[0]["shortname"].ToString();
                }
                Session["userDeptPathName"] = userDeptPathName;

                NewAssistant.SetTopMostUserOIDs();

                #endregion

                // 直接打开工作桌面
                String fileUrlEx = "Main = window.open('" + NewAssistant.WebRootVirtualPath + "/index.aspx?action=" + "','','toolbar=no,menubar=no,titlebar=no,scrollbars=yes,directories=no,resizable=yes,status=yes,fullscreen=no,top=0;left=0,width=900,height=700');";

                Response.Write("<script type=\"text/javascript\">");
                Response.Write(fileUrlEx);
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
                // 检查弹出窗口是否被拦截
                Response.Write("var xmlHttp = null; try { if (window.XMLHttpRequest) { xmlHttp = new XMLHttpRequest(); } else if (window.ActiveXObject) { xmlHttp = new ActiveXObject('MSXML2.XMLHTTP.3.0'); } if (xmlHttp != null) { xmlHttp.open('GET', './docxs/blocked.aspx?blk=', false); xmlHttp.send(); } } catch (e) { } ");
                Response.Write("alert('您的浏览器可能阻止了本站点的弹出窗口，请检查弹出窗口设置。'); ");
                Response.Write("} ");
                Response.Write("</script>");
            }
            else
            {
                loginInfoData.Success = "失败";
                loginInfoData.Reson = error;
                logBll.AddLoginLog(loginInfoData);
                return error;
            }
        }
        catch (System.Exception ex)
        {
            return ex.Message;
        }
        #endregion

        return null;
    }



    #region 属性
    private DataTable GetAllDepts()
    {
        try
        {
            string sql;
            if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
            {
                sql = "select oid, parentoid, shortname, isgroup from eng_department where isdeleted = 0 ";
                if (_groupFlag == 0)
                {
                    sql += string.Format("and (oid = {0} or isgroup = 0) ", _rootDeptOID);
                }
                else if (_groupFlag == 1)
                {
                    sql += string.Format("and (oid = {0} or isgroup <> 0) ", _rootDeptOID);
                }
                sql += string.Format("connect by prior oid = parentoid start with oid = {0}", _rootDeptOID);
            }
            else
            {
                sql = string.Format("select oid, parentoid, shortname, isgroup from dbo.PKG_CON_COMMON_msfunGetDeptTree({0}, {1}, 0) order by oidpath", _rootDeptOID, _groupFlag);
            }
            DataSet ds = _dbHelper.ExecuteDataSet(sql);
            return ds.Tables[0];
        }
        catch (System.Exception ex)
        {
            errMsg = ex.Message;
        }
        return null;
    }

    private DataTable AllDepts
    {
        get
        {
            if (Application["demologin_AllDepts"] == null)
            {
                Application.Lock();
                DataTable tb = GetAllDepts();
                if (tb == null)
                {
                    Application["demologin_AllDepts"] = errMsg;
                }
                else
                {
                    Application["demologin_AllDepts"] = tb;
                }
                Application.UnLock();
            }
            if (Application["demologin_AllDepts"] is DataTable)
            {
                return (DataTable)Application["demologin_AllDepts"];
            }
            return null;
        }
    }
    #endregion
}
