/*
 * Serves short asynchronous text requests from the web UI, chosen by a "cmd" value, and answers
 * with plain text that starts with "1" on success or "0" and a message on failure. Page_Load first
 * ends any "editing" form states named in the query string. It then answers four query-string
 * commands directly and returns at once. Every other command needs a logged-in user and runs
 * through a switch, after Page_Load creates the database helper and, for POST requests, parses the
 * form into formValues. The multi-select user commands share a session list stored under a prefix
 * plus "seluserposts": initusermultisel creates it, and the add, remove and clear commands change
 * it only if it already exists.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Threading;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using System.Reflection;

/*
 * 用于一些耗时的页面操作的异步调用页面，如设置授权等。
 */
public class asyncutl_utl : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    /// <summary>
    /// Created only on the switch path in Page_Load, so the four early commands never touch it;
    /// every exec_ method that queries the database depends on it being set first.
    /// </summary>
    private DatabaseHelper _dbHelper;

    /// <summary>
    /// Starts empty so GET requests see no keys; for POST requests Page_Load replaces it with the
    /// parsed request body, and the exec_ methods read their parameters from it.
    /// </summary>
    private Dictionary<string, string> formValues = new Dictionary<string, string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiry and no-cache together keep browsers and proxies from reusing an earlier answer,
        // since the same URL is polled repeatedly for changing counts and states.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Appending "" turns a missing parameter (null) into an empty string, so Trim and the
        // comparisons below cannot throw; the same idiom is used for every query-string and form
        // read in this page.
        string cmd = Request.QueryString["cmd"] + "";
        cmd = cmd.Trim();

        // Handled before any command is chosen, so any request can carry "endeditfms"; only
        // "fmendedit" stops here, and every other command continues as usual.
        string sendEditedForms = Request.QueryString["endeditfms"] + "";
        if (sendEditedForms != "")
        {
            //尝试取消“正在编辑”的表单状态
            NewAssistant.tryEndEditForms(sendEditedForms);

            //单纯取消“正在编辑”的表单状态，无其他操作
            if (cmd == "fmendedit")
            {
                try
                {
                    // Errors while writing this reply are ignored because the edit states have
                    // already been ended and nothing else remains to do.
                    NewAssistant.SetResponseText(Response, "1");
                }
                catch { }
                return;
            }
        }


        // Needs no login check: it only removes one session entry and replies "1", or "0" plus the
        // exception message.
        if (cmd == "rmvext")
        {
            try
            {
                this.Session.Remove("LoginFromExtLinks");
                NewAssistant.SetResponseText(Response, "1");
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                NewAssistant.SetResponseText(Response, "0" + ex.Message);
            }
            return;
        }

        //返回指定表的分类路径
        else if (cmd == "misgettbcatpath")
        {
            try
            {
                // The table list is read from the session; if it is absent the caller is treated
                // as not logged in.
                if (this.Session["misCanViewTables"] == null)
                {
                    NewAssistant.SetResponseText(Response, "0(请登录)");
                    return;
                }

                string tb = Request.QueryString["tb"] + "";
                // Upper-casing makes the lookup case-insensitive on the request side, because
                // tbName is compared with exact string equality; for example " orders " becomes
                // "ORDERS".
                tb = tb.Trim().ToUpper();
                if (tb == "")
                {
                    NewAssistant.SetResponseText(Response, "0(表未知)");
                    return;
                }

                // The first entry whose table name matches wins, and its category path follows the
                // "1" directly, with no separator.
                foreach (misCanViewTableInfo vinfo in (List<misCanViewTableInfo>)this.Session["misCanViewTables"])
                {
                    if (vinfo.tbName == tb)
                    {
                        NewAssistant.SetResponseText(Response, "1" + vinfo.catNamePath);
                        return;
                    }
                }
                NewAssistant.SetResponseText(Response, "0(未找到)");
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                NewAssistant.SetResponseText(Response, "0" + ex.Message);
            }
            return;
        }


        //执行令牌待办任务，或发送自由消息
        else if (cmd == "exectask")
        {
            // Only POST is accepted; any other method gets the generic error page and no task
            // runs.
            if (Request.HttpMethod.ToUpper() != "POST")
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }

            try
            {
                long task = 0;
                // TryParse leaves 0 (or DateTime.MinValue for the time) when a value is missing or
                // malformed, so the check below rejects every unparsable input with one message.
                long.TryParse(Request.Form["task"], out task);

                DateTime tm = DateTime.MinValue;
                DateTime.TryParse(Request.Form["time"], out tm);

                long uid = 0;
                long.TryParse(Request.Form["user"], out uid);

                long pid = 0;
                long.TryParse(Request.Form["post"], out pid);

                string usernameAndPost = Request.Form["username"] + "";
                string postname = Request.Form["userpostname"] + "";
                bool sms = Request.Form["sms"] == "1";
                bool test = Request.Form["test"] == "1";
                bool notSubmit = Request.Form["notsubmit"] == "1";
                // All four values must be present and positive; a valid time alone is not enough.
                if (task <= 0 || tm == DateTime.MinValue || uid <= 0 || pid <= 0)
                {
                    NewAssistant.SetResponseText(Response, "0参数错误。");
                    return;
                }

                long ntaskid = 0;
                // execTask returns an empty string on success and fills ntaskid through the ref
                // argument in both outcomes.
                string result = new norviNia.Web.Business.CurWork.HandlerBll().execTask(task, tm, uid, pid, usernameAndPost, postname, sms, test, notSubmit, ref ntaskid);

                // This command uses "_" separators, unlike the others: id 42 gives "1_42" on
                // success, or "0_42_" followed by the returned message on failure.
                if (String.IsNullOrEmpty(result))
                    NewAssistant.SetResponseText(Response, "1_" + ntaskid.ToString());
                else
                    NewAssistant.SetResponseText(Response, "0_" + ntaskid.ToString() + "_" + result);
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                NewAssistant.SetResponseText(Response, "0" + ex.Message);
            }
            return;
        }

        //返回流程处理程序列表
        else if (cmd == "wfhandlers")
        {
            if (Request.HttpMethod.ToUpper() != "POST")
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }

            try
            {
                // Only the top level of the site's bin folder is searched, for assemblies whose
                // names match the pattern.
                DirectoryInfo dir = new DirectoryInfo(NewAssistant.WebRootPhysicalPath + "\\bin");
                FileInfo[] files = dir.GetFiles("norviNia.Customer.*.dll", SearchOption.TopDirectoryOnly);

                string typeNames = "";
                string tmp1 = null;
                foreach (FileInfo file in files)
                {
                    tmp1 = "";
                    // LoadFrom loads each matching assembly into the running application so its
                    // types can be inspected.
                    Assembly ass = Assembly.LoadFrom(file.FullName);
                    foreach (Type cls in ass.GetTypes())
                    {
                        // The interface is looked up by full name with ignoreCase true; the
                        // interface type itself is skipped, and only types visible outside their
                        // assembly are listed.
                        if (cls.GetInterface("norviNia.Core.Meta.Handlers.IFlowHandler", true) != null && cls.FullName.ToLower() != "norviNia.Core.Meta.Handlers.IFlowHandler".ToLower() && cls.IsVisible == true)
                        {
                            // The first type found in a file is written as "bin\File.dll:Type",
                            // and later types in the same file are appended with "*". Replacing
                            // "+" turns nested-type names such as "A+B" into "A.B".
                            if (tmp1 == "")
                                tmp1 = string.Format("bin\\{0}:{1}", file.Name, cls.FullName.Replace("+", "."));
                            else
                                tmp1 += string.Format("*{0}", cls.FullName.Replace("+", "."));
                        }
                    }

                    // Files with no matching type add nothing. Groups are joined with "|", so two
                    // types in A.dll and one in B.dll give "bin\A.dll:X.T1*X.T2|bin\B.dll:Y.T3".
                    if (tmp1 != "")
                    {
                        if (typeNames == "")
                            typeNames = tmp1;
                        else
                            typeNames += string.Format("|{0}", tmp1);
                    }
                }

                NewAssistant.SetResponseText(Response, "1" + typeNames);
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                NewAssistant.SetResponseText(Response, "0" + ex.Message);
            }
            return;

        }



        try
        {
            // The command timeout comes from system configuration, and every query run by the
            // exec_ methods below goes through this helper.
            _dbHelper = new DatabaseHelper(norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DBCommandTimeout);

            if (Request.HttpMethod.ToUpper() == "POST")
            {
                // The body is decoded as UTF-8. A "cmd" field in the body overrides the
                // query-string value, so POST commands can be sent either way.
                formValues = NewAssistant.GetFormValuesInHttpRequest(Request, Encoding.UTF8);
                if (formValues.ContainsKey("cmd"))
                {
                    cmd = formValues["cmd"] + "";
                    cmd = cmd.Trim();
                }
            }

            // Stays empty when no user is logged in, when cmd is blank or when cmd matches no
            // case, so those requests get an empty reply and no "0" message.
            string text2sendToClient = "";

            // CurrentUserOID greater than zero is the login check for every command in the switch.
            if (NewAssistant.CurrentUserOID > 0 && cmd.Length > 0)
            {
                switch (cmd)
                {
                    //返回当前用户处理中的流程计数
                    case "gethmproccnt":
                        text2sendToClient = exec_gethmproccnt();
                        break;

                    //判断一个机构是不是另一个机构的子机构
                    case "checksubdept":
                        text2sendToClient = exec_checksubdept();
                        break;

                    //生成多选用户字符串的用户、岗位及机构列表，选中列表中的第一个用户岗位的科室
                    case "initusermultisel":
                        text2sendToClient = exec_initusermultisel();
                        break;

                    //向另一个多选用户列表中添加用户
                    case "addusermultisel":
                        text2sendToClient = exec_addusermultisel();
                        break;

                    //从另一个多选用户列表中移除用户
                    case "removeusermultisel":
                        text2sendToClient = exec_removeusermultisel();
                        break;

                    //清空另一个多选用户列表
                    case "clearusermultisel":
                        text2sendToClient = exec_clearusermultisel();
                        break;

                    //显示多位岗位用户数量
                    case "translatepostusers":
                        text2sendToClient = exec_translatepostusers();
                        break;

                    //清除以指定前缀开头的会话变量
                    case "clearsessions":
                        text2sendToClient = exec_clearsessions();
                        break;

                    //保存业务数据统计所钻取的数据条件（custbizdata/datalst.aspx?sk= 读取）
                    case "setlstft":
                        text2sendToClient = exec_setlstft();
                        break;

                    //清除指定文本中的所有会话变量
                    case "rmvss":
                        text2sendToClient = exec_rmvss();
                        break;

                    //读取下拉框的选项数组文本，以便自定义界面JS运行
                    case "getformddloptionsarr":
                        text2sendToClient = exec_getformddloptionsarr();
                        break;
                }
            }

            // The single write point for the switch path; each exec_ method builds its own "1"/"0"
            // prefix, except exec_translatepostusers, which returns bare text.
            NewAssistant.SetResponseText(Response, text2sendToClient);
        }
        catch (ThreadAbortException) { }
        catch { }
    }


    #region 执行自定义任务

    //返回当前用户处理中的流程计数
    private string exec_gethmproccnt()
    {
        // Stays empty when the user can manage neither department, which leads to the "not
        // authorised" reply at the end.
        string retstr = "";
        try
        {
            long rm_poid = 0;
            long delay_poid = 0;

            // The OID of the first department found under the root business-search right becomes
            // the scope of the open-process count; without one, that count is skipped.
            norviNia.Web.DataEntity.DeptData root = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构业务检索权");
            if (root != null)
            {
                rm_poid = root.OID;
            }

            // The delayed-items count is computed only when the EnableDelayStatistic setting is
            // true, which defaults to false, and only when a department with the delay-statistics
            // right is found.
            if (NewAssistant.ParseConfigBoolean("EnableDelayStatistic", false))
            {
                root = NewAssistant.GetFirstDeptThatCurrentUserCanManage(null, "根机构延时统计权");
                if (root != null)
                {
                    delay_poid = root.OID;
                }
            }

            norviNia.Web.Business.CurWork.HandlerBll handlerBll = new norviNia.Web.Business.CurWork.HandlerBll();
            norviNia.Web.Business.CurWork.AsstBll ab = new norviNia.Web.Business.CurWork.AsstBll();


            string rmr = "";
            string dyr = "";

            if (rm_poid > 0)
            {
                // The configured text is a format string whose {0} receives the count; the raw
                // count is appended after "$" so the client can read it without parsing the text.
                rmr = System.Configuration.ConfigurationManager.AppSettings["HomeFmtRootProcs2"] + "";
                long ccr = handlerBll.getprocCount(-1, 0, null, new ProcessState[] { ProcessState.NotCompleted }, DateTime.MinValue, DateTime.MinValue, 0, rm_poid, null, null, null, false, null);
                try
                {
                    // A malformed format string, such as one with unbalanced braces, makes
                    // string.Format throw; the count is still sent after a fixed error label. For
                    // example, "Open: {0}" with 7 gives "Open: 7$7".
                    rmr = string.Format(rmr, ccr) + "$" + ccr;
                }
                catch
                {
                    rmr = "[格式错误]$" + ccr;
                }
            }

            if (delay_poid > 0)
            {
                dyr = System.Configuration.ConfigurationManager.AppSettings["HomeFmtDelayStatistic2"] + "";
                int itemCount = 0;
                string ncmd = "";
                // A null query means no delayed-item query applies; itemCount then stays 0 but the
                // text is still formatted.
                string sql = ab.ConstructDelayedItemsSqlString(delay_poid, 0, -1, DateTime.MinValue, DateTime.MinValue, -1, -1, null, null, ref ncmd);
                if (sql != null)
                {
                    try
                    {
                        // The built query is wrapped as a subquery to count its rows; any failure
                        // there leaves the count at 0 instead of failing the whole reply.
                        itemCount = int.Parse(_dbHelper.ExecuteScalar(string.Format("select count(*) from ({0}) t", sql)).ToString());
                    }
                    catch { }
                }

                try
                {
                    dyr = string.Format(dyr, itemCount) + "$" + itemCount;
                }
                catch
                {
                    dyr = "[格式错误]$" + itemCount;
                }
            }

            // A part that was not computed becomes "NA$0", so the reply always has four
            // "$"-separated fields: with delay counting off and 7 open processes it is "1Open:
            // 7$7$NA$0".
            if (rm_poid > 0 || delay_poid > 0)
            {
                if (rmr == "")
                    rmr = "NA$0";
                if (dyr == "")
                    dyr = "NA$0";
                retstr = rmr + "$" + dyr;
            }

            if (retstr == "")
            {
                retstr = "0未授权访问。";
            }
            else
            {
                retstr = "1" + retstr;
            }
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }
        return retstr;
    }

    //判断一个机构是不是另一个机构的子机构
    private string exec_checksubdept()
    {
        string retstr = "";

        try
        {
            long rm_poid = 0;
            // Reads from the query string, not formValues, so this command works with GET
            // requests.
            long.TryParse(Request.QueryString["poid"], out rm_poid);

            long subdept_oid = 0;
            long.TryParse(Request.QueryString["suboid"], out subdept_oid);

            bool notsamehigher = false;
            notsamehigher = Request.QueryString["nopoid"] == "1";

            // Any missing or non-positive OID gives "0". Equal OIDs give "1" unless nopoid=1 asks
            // that a department not count as its own subdepartment.
            if (rm_poid <= 0 || subdept_oid <= 0)
            {
                retstr = "0";
            }
            else if (rm_poid == subdept_oid)
            {
                retstr = notsamehigher ? "0" : "1";
            }
            else if (rm_poid == 5000)
            {
                retstr = "1";
            }
            else if (PublicAssistant.IsSameOrChildDeptOfAnother(subdept_oid, rm_poid))
            {
                retstr = "1";
            }
            else
            {
                retstr = "0";
            }
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    //生成多选用户字符串的用户、岗位及机构列表，选中列表中的第一个用户岗位的科室
    private string exec_initusermultisel()
    {
        string retstr = "";
        try
        {
            string skpre = "";
            string allselstr = "";
            if (formValues.ContainsKey("_sk"))
            {
                // The "_sk" prefix keeps separate selection lists apart within one session; a
                // missing prefix becomes "" and still works as a key.
                skpre = formValues["_sk"];
            }
            skpre = skpre.Trim();

            if (formValues.ContainsKey("selusers"))
            {
                allselstr = formValues["selusers"];
            }

            // Names and departments are filled in unless "setprop" is sent with a value other than
            // "1"; when the field is absent, they are filled in.
            List<selectedUserPost> supList = initusermultisel(skpre, allselstr, !formValues.ContainsKey("setprop") || formValues["setprop"] == "1");

            long firstdeptoid = 0;
            // The reply names the department of the first selected post so the client can open
            // that department, and falls back to the current user's department when the list is
            // empty; for example, an empty selection gives "1" plus the user's department OID.
            if (supList.Count > 0)
                firstdeptoid = supList[0].postDeptOID;
            else
                firstdeptoid = NewAssistant.CurrentUserDeptOID;

            retstr = "1" + firstdeptoid.ToString();
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    /// <summary>
    /// Parses the selection string into a list, stores it in the session under the prefix and, when
    /// setprop is true, fills in each entry's missing user name, post name, post department and
    /// department path with database lookups.
    /// </summary>
    private List<selectedUserPost> initusermultisel(string skpre, string allselstr, bool setprop)
    {
        List<selectedUserPost> supList = selectedUserPost.createListBySelString(allselstr);
        // The list goes into the session before its properties are filled, and the same list
        // object is then filled in place.
        Session[skpre + "seluserposts"] = supList;
        if (supList.Count == 0 || setprop == false)
            return supList;

        // These dictionaries cache lookups for one call, so an OID repeated in the list is queried
        // only once.
        Dictionary<long, string> username_dict = new Dictionary<long, string>();
        Dictionary<long, string> postname_dict = new Dictionary<long, string>();
        Dictionary<long, long> postdeptoid_dict = new Dictionary<long, long>();
        Dictionary<long, string> deptnamepath_dict = new Dictionary<long, string>();
        foreach (selectedUserPost sup in supList)
        {
            // Only entries with a positive OID and an empty name are looked up. A missing or empty
            // name falls back to the OID as text, so the client always has something to show.
            if (sup.userOID > 0 && sup.userName == "")
            {
                if (!username_dict.ContainsKey(sup.userOID))
                {
                    string uname = "";
                    object o = _dbHelper.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", sup.userOID));
                    if (o != null)
                        uname = o.ToString();
                    if (uname == "")
                        uname = sup.userOID.ToString();
                    username_dict[sup.userOID] = uname;
                }

                sup.userName = username_dict[sup.userOID];
            }

            if (sup.postOID > 0 && sup.postName == "")
            {
                if (!postname_dict.ContainsKey(sup.postOID))
                {
                    string pname = "";
                    object o = _dbHelper.ExecuteScalar(string.Format("select name from eng_actualpost where oid = {0}", sup.postOID));
                    if (o != null)
                        pname = o.ToString();
                    if (pname == "")
                        pname = sup.postOID.ToString();
                    postname_dict[sup.postOID] = pname;
                }

                sup.postName = postname_dict[sup.postOID];
            }

            // Looking up a new post department clears the department path first, so the next step
            // recomputes it for that department rather than keeping a stale path. A post with no
            // row gets department 0, and the path step is then skipped.
            if (sup.postOID > 0 && sup.postDeptOID <= 0)
            {
                sup.postDeptNamePath = "";
                if (!postdeptoid_dict.ContainsKey(sup.postOID))
                {
                    object o = _dbHelper.ExecuteScalar(string.Format("select departmentoid from eng_actualpost where oid = {0}", sup.postOID));
                    if (o == null)
                        postdeptoid_dict[sup.postOID] = 0;
                    else
                        postdeptoid_dict[sup.postOID] = Convert.ToInt64(o.ToString());
                }

                sup.postDeptOID = postdeptoid_dict[sup.postOID];
            }

            if (sup.postDeptOID > 0 && sup.postDeptNamePath == "")
            {
                if (!deptnamepath_dict.ContainsKey(sup.postDeptOID))
                {
                    // An empty path from GetDeptPath falls back to the department OID as text, as
                    // with the names above.
                    string dname = PublicAssistant.GetDeptPath(sup.postDeptOID, false);
                    if (dname == "")
                        dname = sup.postDeptOID.ToString();

                    deptnamepath_dict[sup.postDeptOID] = dname;
                }

                sup.postDeptNamePath = deptnamepath_dict[sup.postDeptOID];
            }
        }

        return supList;
    }

    //向另一个多选用户列表中添加用户
    private string exec_addusermultisel()
    {
        string retstr = "";
        try
        {
            string skpre = "";
            string allselstr = "";
            if (formValues.ContainsKey("_sk"))
            {
                skpre = formValues["_sk"];
            }
            skpre = skpre.Trim();

            if (formValues.ContainsKey("selusers"))
            {
                allselstr = formValues["selusers"];
            }

            // Works only on a list already created by initusermultisel for this prefix; with no
            // list or an empty selection string, nothing changes and the reply is still "1".
            if (allselstr != "" && Session[skpre + "seluserposts"] != null && Session[skpre + "seluserposts"] is List<selectedUserPost>)
            {
                List<selectedUserPost> supList = (List<selectedUserPost>)Session[skpre + "seluserposts"];
                selectedUserPost.add(supList, allselstr);
            }

            retstr = "1";
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    //从另一个多选用户列表中移除用户
    private string exec_removeusermultisel()
    {
        string retstr = "";
        try
        {
            string skpre = "";
            string allselstr = "";
            if (formValues.ContainsKey("_sk"))
            {
                skpre = formValues["_sk"];
            }
            skpre = skpre.Trim();

            if (formValues.ContainsKey("selusers"))
            {
                allselstr = formValues["selusers"];
            }

            long firstdeptoid = 0;
            if (allselstr != "" && Session[skpre + "seluserposts"] != null && Session[skpre + "seluserposts"] is List<selectedUserPost>)
            {
                List<selectedUserPost> supList = (List<selectedUserPost>)Session[skpre + "seluserposts"];

                // The selection string describes a single entry, and only its user and post OIDs
                // are used to find what to remove.
                selectedUserPost sup = new selectedUserPost(allselstr);

                selectedUserPost rsup = selectedUserPost.remove(supList, sup.userOID, sup.postOID);

                // The reply gives the removed entry's department, or 0 when nothing was removed,
                // so a miss returns "10".
                if (rsup != null)
                    firstdeptoid = rsup.postDeptOID;
            }

            retstr = "1" + firstdeptoid.ToString();
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    //清空另一个多选用户列表
    private string exec_clearusermultisel()
    {
        string retstr = "";
        try
        {
            // Unlike add and remove, this reads "_sk" from the query string, not from the form.
            string skpre = Request.QueryString["_sk"] + "";
            skpre = skpre.Trim();

            // The list is emptied in place, so the session key stays and later add commands still
            // find it.
            if (Session[skpre + "seluserposts"] != null && Session[skpre + "seluserposts"] is List<selectedUserPost>)
            {
                ((List<selectedUserPost>)Session[skpre + "seluserposts"]).Clear();
            }
            retstr = "1";
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    //清除以指定前缀开头的会话变量
    private string exec_clearsessions()
    {
        string retstr = "";
        try
        {
            string skpre = Request.QueryString["_sk"] + "";
            skpre = skpre.Trim();

            // An empty prefix is skipped because every key starts with "", which would clear the
            // whole session.
            if (skpre != "")
            {
                // Matching names are collected first and removed afterwards, because removing
                // session keys while enumerating Session.Keys would invalidate the enumeration.
                List<string> rmnames = new List<string>();
                foreach (string sname in Session.Keys)
                {
                    if (sname.StartsWith(skpre))
                    {
                        rmnames.Add(sname);
                    }
                }

                foreach (string sname in rmnames)
                {
                    Session.Remove(sname);
                }
            }
            retstr = "1";
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    //保存业务数据统计所钻取的数据条件：表名 __tb、时段 __stm、__etm 与分组字段的取值（"a.字段" = 值）
    private string exec_setlstft()
    {
        // Has no try block, so a missing "sk" field throws and the exception reaches Page_Load's
        // catch-all, which sends an empty reply.
        string sk = formValues["sk"];
        // "cmd" and "sk" are removed so that only the filter fields remain in the dictionary
        // stored for the list page to read.
        formValues.Remove("cmd");
        formValues.Remove("sk");
        Session["custbizdatalstft" + sk] = formValues;
        return "1";
    }

    //清除指定文本中的所有会话变量
    private string exec_rmvss()
    {
        string retstr = "";
        try
        {
            // "sk" holds exact session names separated by ";", unlike clearsessions, which matches
            // a prefix; for example "a;;b" removes "a" and "b" and skips the empty piece.
            string skpre = Request.QueryString["sk"] + "";
            skpre = skpre.Trim();

            if (skpre != "")
            {
                string[] sessnames = skpre.Split(new char[] { ';' });
                foreach (string sname in sessnames)
                {
                    if (sname == "")
                        continue;

                    Session.Remove(sname);
                }
            }

            retstr = "1";
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }

    //无动作
    private string exec_na()
    {
        string retstr = "";
        try
        {
            retstr = "1";
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            retstr = "0" + ex.Message;
        }

        return retstr;
    }



    //翻译多位选用户姓名
    private string exec_translatepostusers()
    {
        // A tick-based key gives each call its own temporary session slot, so this lookup cannot
        // touch a list the user is editing.
        string ssk = "trans" + DateTime.Now.Ticks.ToString();
        string text2sendToClient = "";

        try
        {
            string allselstr = "";
            if (formValues.ContainsKey("selusers"))
            {
                allselstr = formValues["selusers"];
            }

            string sp = "";
            if (formValues.ContainsKey("sp"))
            {
                sp = formValues["sp"];
            }

            // The separator defaults to a newline when "sp" is absent or empty; it separates both
            // the header from the names and the names from one another.
            if (String.IsNullOrEmpty(sp))
            {
                sp = Environment.NewLine;
            }

            // Reuses the multi-select builder with properties filled in, only to obtain display
            // names.
            List<selectedUserPost> supList = initusermultisel(ssk, allselstr, true);

            string txt = selectedUserPost.getListUITexts(supList, sp);

            // The reply has no "1"/"0" prefix: three entries give "(共3位)" followed by the
            // separator and the names, and an error gives the bare exception message.
            text2sendToClient = string.Format("(共{0}位){1}{2}", supList.Count, sp, txt);
        }
        catch (ThreadAbortException) { }
        catch (Exception ex)
        {
            text2sendToClient = ex.Message;
        }
        finally
        {
            // The finally block removes the temporary list whether or not the lookup succeeded.
            Session.Remove(ssk + "seluserposts");
        }

        return text2sendToClient;
    }

    //读取下拉框的选项数组文本，以便自定义界面JS运行
    private string exec_getformddloptionsarr()
    {
        // Builds JavaScript source for an array of option strings; success returns "1new
        // Array(...);", so an empty result is "1new Array();".
        string retstr = "";

        try
        {
            string tmstr = "";
            if (formValues.ContainsKey("reftb"))
            {
                tmstr = formValues["reftb"];
            }
            tmstr = tmstr.Trim().ToUpper();

            string refcol = "";
            if (formValues.ContainsKey("refcol"))
            {
                refcol = formValues["refcol"];
            }
            refcol = refcol.Trim();

            if (tmstr == "" || refcol == "")
            {
                return "0缺少参数。";
            }

            // hasroot tells a missing "root" apart from an empty one: an empty root asks for
            // top-level items, while a missing root puts no condition on the parent.
            string rootvalue = null;
            bool hasroot = false;
            if (formValues.ContainsKey("root"))
            {
                hasroot = true;
                rootvalue = formValues["root"];
            }
            rootvalue = rootvalue + "";
            // Quotes are stripped from the root value because it is placed inside quoted SQL
            // literals and quoted array items.
            rootvalue = rootvalue.Replace("\"", "").Replace("'", "");

            bool istreecombo = false;
            if (formValues.ContainsKey("tree"))
            {
                istreecombo = formValues["tree"] == "1";
            }

            string ft = "";
            if (formValues.ContainsKey("ft"))
            {
                ft = formValues["ft"] + "";
            }

            DataSet ds = null;
            string returnstr = "";
            List<string> txts = new List<string>();
            string sql = "";
            string pardeptoid = "";

            // Dictionary items are listed by dictionary name (refcol); in tree mode the whole
            // subtree under the root is read, level by level.
            if (tmstr == "CON_DICITEMS")
            {
                if (hasroot && istreecombo)
                {
                    // Oracle uses CONNECT BY, while other databases use a recursive CTE; both
                    // start at the root's children, or at parentless items when the root is empty,
                    // and both compare names case-insensitively.
                    if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
                    {
                        sql = string.Format(
@"select level, dicitem, pdicitem, orderid 
  from (select dicitem, pdicitem, orderid 
          from CON_DICITEMS where lower(dicname) = '{0}') 
  connect by prior lower(dicitem) = lower(pdicitem) start with {1} 
  order by level, pdicitem nulls first, orderid, dicitem", refcol.ToLower().Replace("'", "''"), rootvalue == "" ? "pdicitem is null" : string.Format("lower(pdicitem) = '{0}'", rootvalue.ToLower()));

                    }
                    else
                    {
                        sql = string.Format(
@"WITH datatree(level, dicitem, pdicitem, orderid) as ( 
  select 1, dicitem, pdicitem, orderid 
    from CON_DICITEMS where lower(dicname)='{0}' and {1}
  union all 
  select a.level + 1, b.dicitem, b.pdicitem, b.orderid 
    from datatree a, CON_DICITEMS b 
      where lower(b.dicname) = '{0}' and lower(a.dicitem) = lower(b.pdicitem) 
) select * 
   from datatree order by level, pdicitem, orderid, dicitem", refcol.ToLower().Replace("'", "''"), rootvalue == "" ? "pdicitem is null" : string.Format("lower(pdicitem) = '{0}'", rootvalue.ToLower()));
                    }

                    ds = _dbHelper.ExecuteDataSet(sql);
                    DropDownList ddl = new DropDownList();
                    // The dropdown is used only to get the tree's display order and indented
                    // texts; each item is emitted as 'text=value'.
                    NewAssistant.BindTreeInDropDownListRecursive(ddl, ds.Tables[0], null, "pdicitem", rootvalue == "" ? null : rootvalue, true, "dicitem", "dicitem", null, false);

                    foreach (ListItem li in ddl.Items)
                    {
                        // Quotes are removed, backslashes doubled and "=" encoded as "%3D", so
                        // each item fits inside a single-quoted JavaScript string and the first
                        // "=" still splits text from value.
                        string txt = li.Text.Replace("\"", "").Replace("'", "").Replace("\\", "\\\\").Replace("=", "%3D");
                        string val = li.Value.Replace("\"", "").Replace("'", "").Replace("\\", "\\\\").Replace("=", "%3D");
                        // Duplicates are dropped by upper-cased value, so values differing only in
                        // case appear once; the txts list is shared with the final loop.
                        if (val != "" && !txts.Contains(val.ToUpper()))
                        {
                            if (returnstr == "")
                            {
                                returnstr = "'" + string.Format("{0}={1}", txt, val) + "'";
                            }
                            else
                            {
                                returnstr = returnstr + "," + "'" + string.Format("{0}={1}", txt, val) + "'";
                            }
                            txts.Add(val.ToUpper());
                        }
                    }
                    // ds is cleared because the items are already in returnstr, so the shared row
                    // loop below is skipped.
                    ds = null;
                }
                else
                {
                    sql = string.Format("select dicitem from con_dicitems where lower(dicname) = '{0}'", refcol.ToLower().Replace("'", "''"));

                    if (hasroot)
                    {
                        if (rootvalue == "")
                            sql += " and pdicitem is null";
                        else
                            sql += string.Format(" and lower(pdicitem) = '{0}'", rootvalue.ToLower());
                    }

                    sql += " order by orderid, dicitem";
                    ds = _dbHelper.ExecuteDataSet(sql);
                }
            }
            else if (tmstr == "SYSTEM")
            {
                DataSet treeds = null;
                long rtid = 0;

                // The root may be a department OID or a department name path; a non-numeric value
                // is looked up by namepath in the department tree read from 5000.
                if (rootvalue != "")
                {
                    long.TryParse(rootvalue, out rtid);
                    if (rtid <= 0)
                    {
                        treeds = PublicAssistant.GetDeptTreeData(5000, 2, false, true, false, true);
                        DataRow[] rows = treeds.Tables[0].Select(string.Format("namepath='{0}'", rootvalue));
                        if (rows.Length > 0)
                        {
                            rtid = long.Parse(rows[0]["oid"].ToString());
                        }
                    }
                }

                // Without a usable root, 5000 is used as the starting department.
                if (rtid <= 0)
                    rtid = 5000;

                if (refcol.ToUpper() == "USERNAME")
                {
                    // A flat name list is returned for a second-level menu with a root, or for the
                    // top of the user tree; otherwise department users come from GetDeptUsers.
                    if ((hasroot && !istreecombo) || (istreecombo && rtid == 5000))
                    {
                        //二级菜单或用户树的顶级节点（机构和用户）
                        if (istreecombo && rtid == 5000)
                        {
                            sql = "select distinct name from eng_user where oid <> 10000 and delflag = 0 order by name";
                        }
                        else
                        {
                            sql = string.Format("select distinct name from eng_user where departmentoid = {0} and oid <> 10000 and delflag = 0 order by name", rtid);
                        }
                        ds = _dbHelper.ExecuteDataSet(sql);
                    }
                    else
                    {
                        ds = PublicAssistant.GetDeptUsers(rtid, rootvalue == "" ? true : istreecombo, false, false, false);
                        // Setting pardeptoid makes the final loop read the "username" column by
                        // name instead of the first column.
                        pardeptoid = "username";
                    }
                }
                else if (refcol == "DEPTNAME" || refcol == "DEPTPATH")
                {
                    // Without tree mode, a root gives the short names of its direct, non-deleted
                    // child departments.
                    if (hasroot && !istreecombo)
                    {
                        sql = string.Format("select distinct shortname from eng_department where parentoid = {0} and isdeleted = 0 order by shortname", rtid);
                        ds = _dbHelper.ExecuteDataSet(sql);
                    }
                    else
                    {
                        // The tree already read for the namepath lookup is reused when it has the
                        // same 5000 root, which saves a second read.
                        if (rtid == 5000 && treeds != null)
                        {
                            ds = treeds;
                        }
                        else
                        {
                            ds = PublicAssistant.GetDeptTreeData(rtid, 2, false, true, false, true);
                        }
                        DropDownList ddl = new DropDownList();
                        NewAssistant.BindTreeInDropDownListRecursive(ddl, ds.Tables[0], null, "parentoid", rtid == 5000 ? null : rtid.ToString(), false, "shortname", "oid", null, false);
                        // For a root other than 5000, the root department itself is inserted as
                        // the top item so it can be chosen too.
                        if (rtid != 5000)
                        {
                            DataRow[] rrows = ds.Tables[0].Select(string.Format("oid={0}", rtid));
                            if (rrows.Length > 0)
                            {
                                NewAssistant.InsertTopItemInTreeDropDownList(ddl, rrows[0]["shortname"].ToString(), rrows[0]["oid"].ToString(), false);
                            }
                        }

                        foreach (ListItem li in ddl.Items)
                        {
                            long li_val = long.Parse(li.Value);
                            string txt = li.Text.Replace("\"", "").Replace("'", "").Replace("\\", "\\\\").Replace("=", "%3D");
                            string val = "";
                            // The dropdown value is an OID, but the emitted value is the
                            // department's name path, looked up by that OID in the same tree data.
                            DataRow[] lirows = ds.Tables[0].Select(string.Format("oid={0}", li_val));
                            if (lirows.Length > 0)
                            {
                                val = lirows[0]["namepath"].ToString().Replace("\"", "").Replace("'", "").Replace("\\", "\\\\").Replace("=", "%3D");
                            }

                            if (val != "" && !txts.Contains(val.ToUpper()))
                            {
                                if (returnstr == "")
                                {
                                    returnstr = "'" + string.Format("{0}={1}", txt, val) + "'";
                                }
                                else
                                {
                                    returnstr = returnstr + "," + "'" + string.Format("{0}={1}", txt, val) + "'";
                                }
                                txts.Add(val.ToUpper());
                            }
                        }
                        ds = null;
                    }
                }
            }
            else
            {
                // 只读业务数据表或数据管理表里设置过的字段（即字段数据源可选的），不读其它表
                if (!Regex.IsMatch(refcol, @"^[\w\.\$#]+$") || !Regex.IsMatch(tmstr, @"^[\w\.\$#]+$")
                    || _dbHelper.ExecuteDataTable("select tablename from eng_bizcolumn where upper(tablename) = @p0 and upper(columnname) = @p1 union select tablename from eng_xbiztablecolumn where upper(tablename) = @p0 and upper(columnname) = @p1 union select tablename from mis_tbcol where upper(tablename) = @p0 and upper(columnname) = @p1", tmstr, refcol.ToUpper()).Rows.Count == 0)
                {
                    return "0参数错误。";
                }

                sql = string.Format("select distinct {0} from {1}", refcol, tmstr);
                // An optional filter expression is turned into a WHERE condition; if parsing
                // fails, the query runs without a filter.
                if (ft.Trim() != "")
                {
                    try
                    {
                        string condition = new norviNia.Web.Common.ADClass2().parseRefFilters(ft, tmstr, null);
                        if (condition != "")
                        {
                            sql += string.Format(" where {0}", condition);
                        }
                    }
                    catch { }
                }
                sql += string.Format(" order by {0}", refcol);
                ds = _dbHelper.ExecuteDataSet(sql);
            }
            if (ds != null)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    object ovalv = null;
                    if (pardeptoid == "")
                        ovalv = row[0];
                    else
                        ovalv = row[pardeptoid];

                    string valv = ovalv.ToString().Replace("\"", "").Replace("'", "").Replace("\\", "\\\\").Trim();
                    // Date values are written as "yyyy-MM-dd HH:mm:ss", and a value at exactly
                    // midnight keeps only its first 10 characters, the date part.
                    if (ovalv != null && ovalv != DBNull.Value && ovalv is DateTime)
                    {
                        valv = ((DateTime)ovalv).ToString("yyyy-MM-dd HH:mm:ss");
                        if (valv.EndsWith(" 00:00:00"))
                            valv = valv.Substring(0, 10);
                    }

                    // Empty values are skipped and duplicates are dropped case-insensitively, so
                    // the first spelling read is the one that is kept.
                    if (valv != "" && !txts.Contains(valv.ToUpper()))
                    {
                        if (returnstr == "")
                        {
                            returnstr = "'" + valv + "'";
                        }
                        else
                        {
                            returnstr = returnstr + "," + "'" + valv + "'";
                        }
                        txts.Add(valv.ToUpper());
                    }
                }
            }

            retstr = string.Format("1new Array({0});", returnstr);
        }
        catch (ThreadAbortException) { }
        catch (Exception e)
        {
            retstr = "0" + e.Message;
        }

        return retstr;
    }

    #endregion
}
