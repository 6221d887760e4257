/*
 * Shared static helpers for the web pages of a workflow application, kept in one partial class.
 * Most members read a per-user value from the ASP.NET session, a setting from appSettings, or rows
 * through the one shared DatabaseHelper. Several cache their first result, either in a static
 * field behind double-checked locking or in a session key. Others fill Web Forms controls
 * (time-limit boxes, pager buttons, date drop-downs, notification check boxes) or build HTML
 * fragments, SQL text and file paths, and many swallow exceptions and return an empty or default
 * value. Most session-backed members read HttpContext.Current.Session without a null check, so
 * they need a live request with a session.
 */
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Archives;
using norviNia.Web.Business;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.EAPI;
using System.Reflection;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using norviNia.Core.Database;
using norviNia.EProcess.Common;

// 该文件用于存放所有模块的共用函数，为了降低开发的复杂度

/*
注意：
1、使用各种字符处理函数的时候要留意其错误处理方式，各函数之间的做法不同，
   有的时候是捕获异常，有的时候是返回空或NULL，应该养成习惯始终记得判空。

*/

// 全局实用类
/// <summary>
/// NewAssistant 的摘要说明
/// </summary>
public partial class NewAssistant
{
    /// <summary>
    /// Used for the SQL this class builds itself. The command timeout is read once, when the type
    /// initializes, so later changes to that setting do not reach this helper.
    /// </summary>
    private static DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);

    //检查是否注册，由asynCall异步调用负责注册客户端登记的任务
    public static string formSchemaJSStart = "<script type=text/javascript>/*_norvinia form schema js start_*/";
    /// <summary>
    /// Together with formSchemaJSStart this opens and closes one script element. Each string also
    /// carries a marker comment that is written into the output.
    /// </summary>
    public static string formSchemaJSEnd = "/*_norvinia form schema js end_*/</script>";
    /// <summary>
    /// Checks and consumes a one-shot flag. The session key is "regRequest" followed by sk, and it
    /// is removed whether or not it was present, so a second call with the same sk returns false
    /// until something sets the key again. With no HTTP context or no session it returns false and
    /// touches nothing.
    /// </summary>
    public static bool isRequestRegistered(string sk)
    {
        if (HttpContext.Current == null || HttpContext.Current.Session == null)
        {
            return false;
        }

        // For example, sk "42" reads and removes Session["regRequest42"].
        string senname = String.Format("regRequest{0}", sk);

        bool retv = (HttpContext.Current.Session[senname] != null);

        HttpContext.Current.Session.Remove(senname);
        return retv;
    }

    // 根据机构路径取得机构 OID 的快捷函数（本登陆用户可管理的机构取其中之一）
    // 机构路径 --> 例如 文秘(部) ,注意各级用户都可以通过 ##文秘(部) 形式取得自己根机构的数据
    public static long getDeptOIDByDeptPath(string deptPath)
    {
        // 取得机构树
        DataSet ds = PublicAssistant.GetDeptTreeData(
                PublicAssistant.RootDeptOID,
                2,
                false,
                true,
                false,
                true);

        // 根据部门的名字路径取得机构oid
        DataRow[] dr = ds.Tables[0].Select("namepath='" + deptPath + "'");
        // Select filters the department tree table on its namepath column, with deptPath placed
        // inside a string literal. When several rows match, the first row's oid is used. No match
        // returns 0, so callers must treat 0 as not found.
        if (dr.Length > 0)
        {
            return long.Parse(dr[0]["oid"].ToString());
        }
        return 0;
    }

    /// <summary>
    /// 检查当前客户端此时是否可以登录（系统参数中可以指定独占登录的主机）
    /// </summary>
    /// <param name="clientIP">客户端地址</param>
    /// <param name="serverIP">服务器地址</param>
    /// <returns>可以登录返回真</returns>
    public static bool canLoginNow(string clientIP, string serverIP)
    {
        // Reads the exclusivehost parameter from con_params, matching the parameter name
        // regardless of case. A missing row gives null, and null or a blank value lets any client
        // log in.
        object exclusiveHost = _dbHelper.ExecuteScalar("select t.pval from con_params t where lower(t.pname) = 'exclusivehost'");
        if (exclusiveHost == null || exclusiveHost.ToString().Trim() == "")
        {
            return true;
        }

        // A value that BaseHelper.IsValidIp accepts pins login to that one client address. Only an
        // exact string match with clientIP passes, and loopback gets no special treatment in this
        // branch.
        if (BaseHelper.IsValidIp(exclusiveHost.ToString().Trim()))
        {
            return clientIP == exclusiveHost.ToString().Trim();
        }

        if (clientIP == "127.0.0.1")
        {
            return true;
        }

        return clientIP == serverIP;
    }

    /// <summary>
    /// 生成机构选择菜单的html源代码
    /// </summary>
    /// <param name="deptOIDs">机构编号列表</param>
    /// <param name="idpre">菜单标识</param>
    /// <param name="zIndex">菜单层次</param>
    /// <param name="mitxtFormat">菜单项文本格式</param>
    /// <returns>菜单html</returns>
    public static string createDeptJSMenu(long[] deptOIDs, string idpre, int zIndex, string mitxtFormat)
    {
        // Opens one hidden container whose id is msrmenu_ followed by idpre, with zIndex in the
        // inline style. Its click and mouse handlers call the script functions clickMenu and
        // switchMenu by name.
        string html = string.Format("<div id=\"msrmenu_{0}\" class=\"menuBody\" onclick=\"clickMenu('msrmenu_{0}', 'onmiclicked')\" onmouseover=\"switchMenu()\" onmouseout=\"switchMenu()\" style=\"width: 120px; display: none; z-index: {1};\">", idpre, zIndex);
        // Emits one item per array entry, in array order. A null array makes the foreach throw.
        foreach (long deptOID in deptOIDs)
        {
            string itemText = "";
            // Any failure while resolving the path or applying the format is swallowed. If only
            // the format step throws, itemText keeps the unformatted path.
            try
            {
                itemText = PublicAssistant.GetDeptPath(deptOID, false);
                if (!string.IsNullOrEmpty(mitxtFormat))
                {
                    // The path is passed as {0}. For example, "[{0}]" with path "Office" gives
                    // "[Office]", and a format without {0} drops the path.
                    itemText = string.Format(mitxtFormat, itemText);
                }
            }
            catch
            {
            }

            // Empty text, from an empty path or a failed lookup, falls back to the numeric OID so
            // the item is not blank.
            if (itemText == "")
            {
                itemText = deptOID.ToString();
            }

            // Item ids follow mi_<idpre>_<deptOID>; for example, idpre "x" and OID 12 give
            // mi_x_12.
            html += string.Format("<div id=\"mi_{0}_{1}\" class=\"menuItem\" onselectstart=\"return false;\">{2}</div>", idpre, deptOID, itemText);
        }
        html += "</div>";
        return html;
    }

    /// <summary>
    /// Returns the trimmed name column of the eng_user row for userOID. No row or a query error
    /// gives an empty string, and a DBNull name also gives an empty string because DBNull.ToString
    /// is empty.
    /// </summary>
    public static string GetUserCnName(long userOID)
    {
        try
        {
            object retv = NewAssistant.ExecuteScalar(string.Format("select name from eng_user where oid = {0}", userOID));
            if (retv != null)
            {
                return retv.ToString().Trim();
            }
        }
        catch
        {
        }

        return "";
    }


    #region 添加的帮助方发

    /// <summary>
    /// Lock object for the lazy load of _publicDeptCatalogText.
    /// </summary>
    private static readonly object _publicDeptCatalogTextSync = new object();
    /// <summary>
    /// 在web.config文件中写入 PublicDeptCatalogText 项的目的是为了减少一次数据库访问
    /// 如果web.config中没有此项，访问数据库中的eng_deptbusinesscatalog拿到公共机构的名称
    /// </summary>
    private static string _publicDeptCatalogText = null;
    /// <summary>
    /// 公共机构分类名称
    /// </summary>
    public static string PublicDeptCatalogText
    {
        // The name is resolved once per application domain, from appSettings first and then from
        // the catalog table. The result, including an error text, stays in the static field. The
        // OID check below runs on every call, before the cache is consulted.
        get
        {
            // With no public catalog configured (OID zero or below) an empty string is returned
            // and the cache is not touched, so the field can stay null.
            if (SysBizString.Instance.PublicDeptCatalogOID <= 0)
            {
                return "";
            }

            //1、内存没有
            if (_publicDeptCatalogText == null)
            {
                // Double-checked locking: the inner null test stops a thread that waited on the
                // lock from repeating a load that another thread has just finished.
                lock (_publicDeptCatalogTextSync)
                {
                    if (_publicDeptCatalogText == null)
                    {
                        // A non-empty appSettings value is used as is and skips the database
                        // query.
                        _publicDeptCatalogText = System.Configuration.ConfigurationManager.AppSettings["PublicDeptCatalogText"];
                        if (String.IsNullOrEmpty(_publicDeptCatalogText))
                        {
                            try
                            {
                                // When no row comes back, obj is null and the field keeps what
                                // appSettings gave. A null field (key absent) is retried on the
                                // next call, while an empty-string value from appSettings is
                                // cached and returned as "".
                                object obj = _dbHelper.ExecuteScalar(String.Format("select name from eng_deptbusinesscatalog where oid = {0}", SysBizString.Instance.PublicDeptCatalogOID));
                                if (null != obj)
                                {
                                    _publicDeptCatalogText = obj.ToString().Trim();
                                }
                            }
                            catch
                            {
                                // A query failure caches a fixed error text in place of the name.
                                // Later calls return that text until the application domain
                                // restarts.
                                _publicDeptCatalogText = "取CatalogText异常！";
                            }
                        }
                    }//2、内存中确认无值	                    
                }
            } //1、内存无值
            return _publicDeptCatalogText;
        } //PublicDeptCatalogText
    }

    /// <summary>
    /// The lock is static, so it serializes the first fill across all sessions, not per session.
    /// </summary>
    private static readonly object _publicFileRootTextSync = new object();
    private static string _publicFileRootText = null;
    /// <summary>
    /// Returns the public file root name, cached per session under the key PublicFileRootText.
    /// Outside an HTTP request it returns a fixed default text and runs no query.
    /// </summary>
    public static string PublicFileRootText
    {
        get
        {
            if (HttpContext.Current != null)
            {
                //取 Session 相关变量，主要从这里

                //1、Session中没有
                if (HttpContext.Current.Session["PublicFileRootText"] == null)
                {
                    lock (_publicFileRootTextSync)
                    {
                        //2、Session中确认无值
                        if (HttpContext.Current.Session["PublicFileRootText"] == null)
                        {
                            string str = "";
                            try
                            {
                                // Reads the name of the FRM_PUBLICFILECAT row whose parentoid is
                                // null. Errors are swallowed, so a failed query behaves like an
                                // empty result and ends in the default text.
                                str = _dbHelper.ExecuteScalarString("select name from FRM_PUBLICFILECAT where parentoid is null");
                            }
                            catch
                            {
                            }

                            // A null, empty or blank name is replaced by the same fixed text the
                            // no-request branch returns, so the cached session value is not blank.
                            if (str == null || str.Trim() == "")
                            {
                                str = "知识共享";
                            }

                            HttpContext.Current.Session["PublicFileRootText"] = str;  //新流程不限制长度

                        } //2
                    }
                } // 1

                return (String)HttpContext.Current.Session["PublicFileRootText"];
            } //不是控制台模式	
            //控制台模式
            else
            {
                return "知识共享";
            }
        }//get publicFileRootText
    }//publicFileRootText

    private static readonly object _publicFileRootOIDSync = new object();
    /// <summary>
    /// -1 marks "not yet loaded". A non-negative result is cached for the application domain, while
    /// a negative result leaves the marker in place and the query runs again on the next call.
    /// </summary>
    private static long _publicFileRootOID = -1;
    /// <summary>
    /// 公共文件柜机的 OID
    /// </summary>
    /// 取公共文夹机构OID的思路：数据库中调出知识共享目录中的parentoid为空的那条记录的OID
    public static long PublicFileRootOID
    {
        get
        {
            if (_publicFileRootOID < 0)
            {
                lock (_publicFileRootOIDSync)
                {
                    if (_publicFileRootOID < 0)
                    {
                        try
                        {
                            // Reads the oid of the FRM_PUBLICFILECAT row whose parentoid is null.
                            _publicFileRootOID = _dbHelper.ExecuteScalarInt64("select oid from FRM_PUBLICFILECAT where parentoid is null");
                        }
                        catch
                        {
                            // The original exception is dropped, and callers get a plain Exception
                            // with a fixed message. The field stays -1, so the next call tries
                            // again.
                            throw new Exception("无法获取知识共享根目录。");
                        }
                    }
                }
            }
            return _publicFileRootOID;
        }
    }

    /// <summary>
    /// 公共机构，当其中没有信息的时候是否显示
    /// </summary>
    public static bool DoNotShowPublicCatOnMainPageWhenNoItems
    {
        get
        {
            //如果公共机构分类不存在，不存在也不出错

            if (SysBizString.Instance.PublicDeptCatalogOID <= 0)
            {
                // Without a configured public catalog this returns true, and the
                // DoNotShowPublicCatOnMainPageWhenNoItems setting is not read.
                return true;
            }

            // Defaults to true when BaseHelper finds no usable value for the key.
            return ParseConfigBoolean("DoNotShowPublicCatOnMainPageWhenNoItems", true);
        }
    }

    //在线客户端超时
    public static int OnlineUserTimerInterval
    {
        // Reads GetOnlineUserTimer in seconds and returns milliseconds. A missing or non-numeric
        // value, or one below 20 or above 300, falls back to 50 seconds. For example, "120" gives
        // 120000 and "10" gives 50000.
        get
        {
            int val;

            if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["GetOnlineUserTimer"], out val) ||
              val < 20 || val > 300)
            {
                val = 50;
            }

            return val * 1000;
        }
    }


    private static readonly object _defaultDeptCatOIDsSync = new object();
    /// <summary>
    /// Holds three OIDs parsed from the DefaultDeptCatOIDs setting. Slots that are not filled stay
    /// 0.
    /// </summary>
    private static long[] _defaultDeptCatOIDs = null;
    public static long[] DefaultDeptCatOIDs
    {
        get
        {
            if (_defaultDeptCatOIDs == null)
            {
                lock (_defaultDeptCatOIDsSync)
                {
                    if (_defaultDeptCatOIDs == null)
                    {
                        // The array has a fixed length of three. Extra semicolon-separated entries
                        // are ignored and missing ones stay 0, so a missing or blank setting gives
                        // three zeros.
                        _defaultDeptCatOIDs = new long[3];
                        string str = System.Configuration.ConfigurationManager.AppSettings["DefaultDeptCatOIDs"];
                        if (str != null && str.Trim() != "")
                        {
                            // For example, "12;x;34;56" gives {12, 0, 34}: "x" fails to parse and
                            // the fourth entry is cut off by the length check.
                            string[] oidTexts = str.Split(';');
                            for (int n = 0; n < oidTexts.Length; n++)
                            {
                                if (n >= _defaultDeptCatOIDs.Length)
                                {
                                    break;
                                }

                                if (!long.TryParse(oidTexts[n], out _defaultDeptCatOIDs[n]))
                                {
                                    _defaultDeptCatOIDs[n] = 0;
                                }
                            }//for
                        }//str!=null
                    } //
                } //lock
            }//


            // Every caller receives the same array instance, so a write into it changes the cached
            // values for all callers.
            return _defaultDeptCatOIDs;
        } //get
    }//defltCol

    #endregion

    #region 提示消息处理

    /// <summary>
    /// 取将用于javascript代码中into alert()的，准备好字符串转义的消息文本
    /// </summary>
    public static string GetJsAlertMsgString(string msg, bool noCarriageReturn)
    {
        // Thin wrapper; the escaping is done by BaseHelper.WebGetJsAlertMsgString.
        return BaseHelper.WebGetJsAlertMsgString(msg, noCarriageReturn);
    }

    /// <summary>
    /// 取将用于<A href='javascript:alert('...');'></A>中的，准备好字符串转义的消息文本
    /// </summary>
    public static string GetJsAlertMsgStringForHref(string msg, bool noCarriageReturn,
        bool isAlertMsgQuotedBySingle)
    {
        return BaseHelper.WebGetJsAlertMsgStringForHref(msg, noCarriageReturn,
          isAlertMsgQuotedBySingle);
    }

    /// <summary>
    /// 将字符串编码为html标签中title属性合法的值
    /// </summary>
    public static string GetHtmlTitleAttrValString(string title, bool noCarriageReturn)
    {
        if (string.IsNullOrEmpty(title))
            return "";

        // Steps run in order: tabs become four spaces, then line breaks are handled, then double
        // quotes become &quot;. Double quotes are the only character escaped.
        string val = title.Replace("\t", "    ");

        if (noCarriageReturn)
        {
            // \r\n is replaced before the lone \n and \r, so a Windows line break becomes one
            // space, not two. For example, "a\r\nb" gives "a b".
            val = val.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
        }
        else
        {
            // With line breaks kept, \r\n becomes the carriage-return and line-feed character
            // references, while a lone \n or \r becomes only &#13;.
            val = val.Replace("\r\n", "&#13;&#10;").Replace("\n", "&#13;").Replace("\r", "&#13;");
        }

        val = val.Replace("\"", "&quot;");

        return val;
    }

    #endregion


    #region Session Log

    /// <summary>
    /// Read from appSettings on every access; defaults to false.
    /// </summary>
    public static bool EnableLogSessions
    {
        get
        {
            return ParseConfigBoolean("LogSessions", false);
        }
    }

    //进出session的时候调用的处理
    public static void DealSession(System.Web.SessionState.HttpSessionState session, int isending, int sitenum)
    {
        // When session logging is enabled, this writes one con_sessions row per call. Every
        // failure, from a missing request to a database error, is swallowed, so session start and
        // end handling carries on.
        try
        {
            if (session == null)
            {
                return;
            }

            if (!EnableLogSessions)
            {
                return;
            }

            //从当前请求获取 url 和 userHost，获取不到的时候，用 null 代替

            string url = "null";
            string userHost = "null";
            // url and userHost hold ready-made SQL literals: quoted text, or the bare word null
            // when there is no request. The format strings insert them unquoted.
            if (null != HttpContext.Current && null != HttpContext.Current.Request)
            {
                // Single quotes become %27 so that a quote in the URL does not close the SQL
                // literal. For example, /a?b='c' is stored as /a?b=%27c%27.
                url = "'" + HttpContext.Current.Request.RawUrl.Replace("'", "%27") + "'";
                userHost = "'" + String.Format("{0}|{1}|{2}", BaseHelper.GetClientIPInHttpRequest(HttpContext.Current.Request), HttpContext.Current.Request.HttpMethod, HttpContext.Current.Request.UserAgent).Replace("'", "%27") + "'";
            }

            string sql = null;

            // The SQL Server insert leaves out the id column. Every other database type takes id
            // from seq_con_exception.nextval.
            switch (_dbHelper.DatabaseType)
            {
                case norviNiaDatabaseType.SqlServer:
                    sql = "insert into con_sessions (isending, sessionid, sessioncount, sessiontimeout, isnewsession, sitenum, url, userhost)" +
                          "values ({0}, '{1}', {2}, {3}, '{4}', {5}, {6}, {7})";
                    // SessionID and IsNewSession are quoted; the bool formats as True or False.
                    // The counts, timeout and sitenum go in unquoted.
                    sql = string.Format(sql, isending, session.SessionID, session.Count, session.Timeout,
                                         session.IsNewSession, sitenum, url, userHost);
                    break;
                default:
                    sql = "insert into con_sessions (id, isending, sessionid, sessioncount, sessiontimeout, isnewsession, sitenum, url, userhost)" +
                          "values (seq_con_exception.nextval, {0}, '{1}', {2}, {3}, '{4}', {5}, {6}, {7})";
                    sql = string.Format(sql, isending, session.SessionID, session.Count, session.Timeout,
                                         session.IsNewSession, sitenum, url, userHost);
                    break;
            }

            _dbHelper.ExecuteNonQuery(sql);
        }
        catch
        {
        }
    }
    #endregion //◆


    /// <summary>
    /// 该函数返回业务分类表，类似 PublicAssistant.GetDeptTreeData(5000);
    /// </summary>
    /// <returns>包含业务分类的表</returns>
    public static DataTable GetBizClassTable()
    {
        // Both branches read the business catalog tree of department 5000. On Oracle a connect-by
        // walk starts from the rows with no parent, and its rows come out in traversal order.
        // Otherwise a table-valued function supplies the tree ordered by oidpath.
        string sql;
        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            sql = "select * from eng_deptbusinesscatalog where departmentoid = 5000 " +
                  "connect by prior oid = parentoid start with parentoid is null";
        }
        else
        {
            sql = "select * from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptOID(5000) order by oidpath";
        }
        // Only the first table of the returned DataSet is used.
        DataTable bizClassTable = _dbHelper.ExecuteDataSet(sql).Tables[0];
        return bizClassTable;
    }

    /// <summary>
    /// 获取机构类型节点信息
    /// </summary>
    /// <param name="withPublicDeptCatalog">公共机构分类是否要默认加入</param>
    /// <returns>机构类型分类数据表</returns>
    public static DataTable GetDeptCatalogTable(bool withPublicDeptCatalog)
    {
        string sql;
        // The full tree is returned when the caller asks for the public catalog or when none is
        // configured (OID zero or below). Otherwise the public catalog and its whole subtree are
        // left out.
        if (withPublicDeptCatalog || SysBizString.Instance.PublicDeptCatalogOID <= 0)
        {
            if (_dbHelper.DatabaseType != norviNiaDatabaseType.Oracle)
            {
                sql = "select * from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptOID(5000) order by orderid";
            }
            else
            {
                // sys_connect_by_path builds oidpath from the ancestor OIDs separated by
                // backslashes; for example, node 12 under 7 under 1 gives \1\7\12.
                sql = "select t.*, sys_connect_by_path(t.oid, '\\') as oidpath from eng_deptbusinesscatalog t " +
                          "connect by prior oid = parentoid start with parentoid is null and departmentoid = 5000 order by orderid";
            }
        }
        else
        {
            if (_dbHelper.DatabaseType != norviNiaDatabaseType.Oracle)
            {
                // The left join keeps department-5000 catalog rows whose oid is absent from the
                // subtree rooted at the public catalog OID. In this branch oidpath is only the
                // row's own oid as text, not a full path.
                sql = String.Format("select t1.* from " +
                              "(select *, cast(oid as varchar(20)) as oidpath from eng_deptbusinesscatalog where departmentoid = 5000) t1 " +
                              "left join (select oid from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptBizCatOID({0})) t2 " +
                              "on t1.oid = t2.oid where t2.oid is null order by t1.orderid ", SysBizString.Instance.PublicDeptCatalogOID);
            }
            else
            {
                // Oracle form of the same anti-join; connect by walks the subtree that starts at
                // the public catalog OID.
                sql = String.Format("select t1.* from " +
                              "(select t.*, to_char(t.oid) as oidpath from eng_deptbusinesscatalog t where departmentoid = 5000) t1 " +
                              "left join (select oid from eng_deptbusinesscatalog connect by prior oid = parentoid start with oid = {0}) t2 " +
                              "on t1.oid = t2.oid where t2.oid is null order by t1.orderid ", SysBizString.Instance.PublicDeptCatalogOID);
            }
        }
        DataTable deptCatalogTable = _dbHelper.ExecuteDataSet(sql).Tables[0];

        return deptCatalogTable;
    }

    #region 下载文件
    /// <summary>
    /// 取活动流程附件路径
    /// </summary>
    /// <param name="procOID">业务编号</param>
    /// <param name="name">附件标题+扩展名</param>
    /// <param name="path">输出：路径</param>
    /// <param name="attachType">输出：AttachType</param>
    /// <returns>null 或 错误信息串</returns>
    public static string GetProcessAttachInfo(long procOID, string name, bool inArchiveFolder,
                                              ref string path, ref AttachType attachType)
    {
        // HandlerBll signals failure with a null list and puts the message in Error, which becomes
        // this method's return value.
        HandlerBll iwf = new HandlerBll();
        norviNia.Core.Meta.Objects.AttachedFileList aflst = iwf.Getprcattaches(procOID);
        if (aflst == null)
        {
            return iwf.Error;
        }

        foreach (norviNia.Core.Meta.Objects.AttachedFile af in aflst)
        {
            // Matching ignores case on title plus FileExt, concatenated directly. For example,
            // title "Plan" with FileExt ".TXT" matches name "plan.txt". The first match wins.
            if (af.Title.ToLower() + af.FileExt.ToLower() == name.ToLower())
            {
                // inArchiveFolder picks the archive folder, which is keyed by the process end
                // time. Otherwise the live process folder is used, keyed by the process start
                // time.
                if (inArchiveFolder)
                {
                    path = PublicAssistant.GetArchiveAttachFilePath(SysBizString.Instance.FSConfigFilePath, procOID, af.ProcessEndTime);
                }
                else
                {
                    path = PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, procOID, af.ProcessStartTime);
                }
                // The requested name is appended with a backslash, in the casing the caller
                // passed, not the stored casing.
                path = path + "\\" + name;
                attachType = AttachTypes.Instance[af.FileExt];
                return null;
            }
        }

        // When the name is not found a message is returned, and path and attachType keep the
        // values the caller passed in.
        return string.Format("该业务中找不到附件【{0}】。", name);
    }

    /// <summary>
    /// 取活动附件路径
    /// </summary>
    /// <param name="attachFileOID">活动附件编号</param>
    /// <param name="name">输出：附件 标题+扩展名</param>
    /// <param name="path">输出：路径</param>
    /// <param name="attachType">输出：AttachType</param>
    /// <returns>null 或 错误信息串</returns>
    public static string GetActivityAttachInfo(long attachFileOID, ref string name,
                                               ref string path, ref AttachType attachType)
    {
        HandlerBll iwf = new HandlerBll();
        // Same contract as GetProcessAttachInfo: null means the ref outputs were set, and a string
        // is HandlerBll's error message.
        AttachedFile af = iwf.GetActAttachedFile(attachFileOID);
        if (af == null)
        {
            return iwf.Error;
        }

        name = af.Title + af.FileExt;
        // The full path, file name included, comes from GetActivityAttachFilePathName, which
        // chooses between the process folder and the activity folder.
        path = GetActivityAttachFilePathName(af);
        attachType = AttachTypes.Instance[af.FileExt];
        return null;
    }

    /// <summary>
    /// 取归档附件路径
    /// </summary>
    /// <param name="arcFileOID">归档附件编号</param>
    /// <param name="name">输出：附件 标题+扩展名</param>
    /// <param name="path">输出：路径</param>
    /// <param name="attachType">输出：AttachType</param>
    /// <returns>null 或 错误信息串</returns>
    public static string GetArchiveAttachInfo(long arcFileOID, ref string name,
                                               ref string path, ref AttachType attachType)
    {
        ArchivesBll ab = new ArchivesBll();
        // Only the first row is read: archivestime chooses the dated archive folder and processoid
        // names the process within it.
        DataTable arcFileTable = ab.GetArcAttachContent(arcFileOID);

        if (arcFileTable != null && arcFileTable.Rows.Count > 0)
        {
            // Direct cast, so archivestime must be a non-null DateTime; otherwise the cast throws.
            DateTime dt = (DateTime)arcFileTable.Rows[0]["archivestime"];
            name = arcFileTable.Rows[0]["title"].ToString() + arcFileTable.Rows[0]["attachext"].ToString();
            path = PublicAssistant.GetArchiveAttachFilePath(SysBizString.Instance.FSConfigFilePath, Convert.ToInt64(arcFileTable.Rows[0]["processoid"]), dt);
            path = path + "\\" + name;
            attachType = AttachTypes.Instance[arcFileTable.Rows[0]["attachext"].ToString()];
            return null;
        }
        // A null table is treated like an empty one; the message includes the requested OID.
        return string.Format("在归档资料中未找到编号为【{0}】的附件。", arcFileOID);
    }

    /// <summary>
    /// 取活动附件路径
    /// </summary>
    /// <param name="attachFile">附件定义</param>
    /// <returns>活动附件路径</returns>
    public static string GetActivityAttachFilePathName(AttachedFile attachFile)
    {
        string path;
        // A file passes this test when its process ended normally or was abandoned, the file still
        // exists in the process and it was never modified. Such a file resolves to the shared
        // process folder. Any other file resolves through GetActivityAttachFilePath, which also
        // receives the activity OID.
        if ((attachFile.ProcState == ProcessState.正常结束 || attachFile.ProcState == ProcessState.Abandoned) && attachFile.ExistsInProc && attachFile.NeverModified)
        {
            path = PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, attachFile.ProcessOID, attachFile.ProcessStartTime);
        }
        else
        {
            path = PublicAssistant.GetActivityAttachFilePath(SysBizString.Instance.FSConfigFilePath, attachFile.ProcessOID, attachFile.ActivityOID, attachFile.ProcessStartTime);
        }
        // The file name is title plus extension, appended after a backslash.
        return path + "\\" + attachFile.Title + attachFile.FileExt;
    }

    /// <summary>
    /// 取业务附件路径
    /// </summary>
    /// <param name="procOID">业务编号</param>
    /// <param name="procStartTime">开始时间</param>
    /// <param name="name">名称</param>
    /// <returns>路径</returns>
    public static string GetProcessAttachFilePathName(long procOID, DateTime procStartTime, string name)
    {
        // Same process-folder rule that GetProcessAttachInfo uses for live files; name is appended
        // as given.
        string path = PublicAssistant.GetProcessAttachFilePath(SysBizString.Instance.FSConfigFilePath, procOID, procStartTime);
        path = path + "\\" + name;
        return path;
    }

    /// <summary>
    /// 取归档附件路径
    /// </summary>
    /// <param name="procOID">业务编号</param>
    /// <param name="archiveTime">开始时间</param>
    /// <param name="name">名称</param>
    /// <returns>路径</returns>
    public static string GetArchiveAttachFilePathName(long procOID, DateTime archiveTime, string name)
    {
        // Archive counterpart: the folder depends on archiveTime rather than a start time.
        string path = PublicAssistant.GetArchiveAttachFilePath(SysBizString.Instance.FSConfigFilePath, procOID, archiveTime);
        path = path + "\\" + name;
        return path;
    }

    /// <summary>
    /// 指示某个路径的 文件/文件夹 是否可以通过 /下载.aspx 下载
    /// </summary>
    public static bool IsDownloadablePath(string path)
    {
        // Any exception, from a malformed path to an unreadable or incomplete file-system config,
        // ends in false.
        try
        {
            // FileInfo resolves segments such as .. into FullName, so the prefix tests below
            // compare the resolved location. Both sides are lower-cased, so the match ignores
            // case. Each fixed folder prefix ends with the directory separator, so only paths
            // inside that folder match.
            FileInfo fi = new FileInfo(path);
            string fullName = fi.FullName.ToLower();

            //download 文件夹下的始终可以
            if (fullName.StartsWith(SysBizString.Instance.WebRootPhysicalPath.ToLower() + Path.DirectorySeparatorChar + "download" + Path.DirectorySeparatorChar))
            {
                return true;
            }

            //通知公告附件文件夹始终可以
            if (fullName.StartsWith(NoticeAttachRootFolder.ToLower() + Path.DirectorySeparatorChar))
            {
                return true;
            }

            //公共文件柜文件夹始终可以
            if (fullName.StartsWith(PubFileRootFolder.ToLower() + Path.DirectorySeparatorChar))
            {
                return true;
            }

            // The file-system config is an XML file loaded into a DataSet. Its AttachLocation and
            // ArchiveLocation tables list folders in a Path column. If a table is missing, the
            // indexer returns null and the loop throws, which the catch turns into false.
            DataSet fsConfigDataSet = new DataSet();
            fsConfigDataSet.ReadXml(SysBizString.Instance.FSConfigFilePath);
            foreach (DataRow fsconfigRow in fsConfigDataSet.Tables["AttachLocation"].Rows)
            {
                // Each location is normalized by FSLocationFullPath before the prefix test.
                if (fullName.StartsWith(FSLocationFullPath(fsconfigRow["Path"].ToString()).ToLower()))
                {
                    return true;
                }
            }
            foreach (DataRow drArchiveLocation in fsConfigDataSet.Tables["ArchiveLocation"].Rows)
            {
                if (fullName.StartsWith(FSLocationFullPath(drArchiveLocation["Path"].ToString()).ToLower()))
                {
                    return true;
                }
            }
        }
        catch
        {
        }

        return false;
    }

    // A location of the file-system config as a full path: a relative one is taken from the config file's folder.
    private static string FSLocationFullPath(string path)
    {
        path = path.Trim();
        // Backslashes become forward slashes only for the rooted test. A relative entry is joined
        // to the config file's folder; for example, config D:\app\fs.xml with entry files\att
        // gives D:\app\files\att.
        if (!Path.IsPathRooted(path.Replace('\\', '/')))
        {
            path = Path.GetDirectoryName(Path.GetFullPath(SysBizString.Instance.FSConfigFilePath)) + "\\" + path;
        }
        // DirectoryInfo normalizes the joined path, resolving .. segments, before it is used in
        // the prefix test.
        return new DirectoryInfo(path).FullName;
    }

    #endregion

    #region 取应用主配置项的值

    /// <summary>
    /// These three parsers wrap BaseHelper and pass defVal through as the fallback.
    /// </summary>
    public static bool ParseConfigBoolean(string name, bool defVal)
    {
        return BaseHelper.ParseConfigValueBoolean(name, defVal);
    }
    public static int ParseConfigInt32(string name, int defVal)
    {
        return BaseHelper.ParseConfigValueInt32(name, defVal);
    }
    public static long ParseConfigInt64(string name, long defVal)
    {
        return BaseHelper.ParseConfigValueInt64(name, defVal);
    }
    #endregion //◆

    /// <summary>
    /// 备份文件
    /// </summary>
    /// <param name="fullName">文件全名</param>
    /// <returns>备份文件名</returns>
    public static string BackupFile(string fullName)
    {
        // Copies an existing file to a time-stamped sibling and returns the copy's full name. Null
        // comes back when the file does not exist or any step throws.
        try
        {
            FileInfo fi = new FileInfo(fullName);
            if (!fi.Exists)
            {
                return null;
            }

            string noext = BaseHelper.TrimEnd1(fi.FullName, fi.Extension);
            // The stamp is the local time as fourteen digits, year first down to seconds on a
            // 24-hour clock, with dashes, spaces and colons removed.
            string strDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", "");
            noext = noext + strDateTime;

            int i = 1;

            // Collision suffixes pile up because noext keeps each previous suffix: after
            // b<stamp>.txt the next tries are b<stamp>_1.txt, then b<stamp>_1_2.txt.
            while (File.Exists(noext + fi.Extension))
            {
                noext = noext + "_" + i.ToString();
                i++;
            }
            noext = noext + fi.Extension;

            fi.CopyTo(noext, true);

            return noext;
        }
        catch
        {
        }

        return null;
    }
    
    #region 办理时限处理
    /// <summary>
    /// 在表单中根据时限设置相关信息初始化表单中设置的时限日期
    /// </summary>
    public static void initLimitDateUI(ActivityInstruction ai, ref TextBox txtLimitDate, ref TextBox txtLimitHour, ref Label lbLimitHour,
      ref TextBox txtLimitMinute, ref Label lbLimitMinute)
    {
        // Fills the date, hour and minute boxes from the activity's stored limit or its configured
        // time limit, and may lock them. Precision "D" hides hour and minute, "H" hides only
        // minute, and any other value leaves all fields visible.
        SysBizString sbs = SysBizString.Instance;
        switch (sbs.TimeLimitPrecision)
        {
            case "D": //按天
                txtLimitHour.Visible = false;
                lbLimitHour.Visible = false;
                txtLimitMinute.Visible = false;
                lbLimitMinute.Visible = false;
                break;
            case "H": //按小时
                txtLimitMinute.Visible = false;
                lbLimitMinute.Visible = false;
                break;

            //无时限
            default:
                break;
        }

        // Starts from the limit date already stored on the instruction; DateTime.MinValue means
        // none.
        DateTime dtLimitDate = ai.LimitDate;
        //如果活动上有时限设置
        if (ai.ActTimeLimitSetting.HasTimeLimit)
        {
            try
            {
                PublicAssistant.asWorkTimeSettings workTimeSettings = PublicAssistant.getWorkTimeSettings();
                DateTime now = DateTime.Now;
                DateTime lmtDate;
                // An absolute limit adds a duration in seconds to now, optionally skipping
                // non-working days and hours according to the work-time settings. The other type
                // asks the setting for a date relative to now, then moves it to the first working
                // day only when working days count.
                if (TimeLimitType.InAbsolute == ai.ActTimeLimitSetting.tmLimitType)
                {
                    lmtDate = PublicAssistant.GetDateTimeAfterDuration(
                        now,
                        ai.ActTimeLimitSetting.tmLengthTotalSeconds,
                        ai.ActTimeLimitSetting.considerWorkDaySettings,
                        ai.ActTimeLimitSetting.considerWorkTimeSettings,
                        workTimeSettings);
                }
                else
                {
                    lmtDate = ai.ActTimeLimitSetting.GetLimitDateTime(now);
                    if (ai.ActTimeLimitSetting.considerWorkDaySettings)
                    {
                        lmtDate = PublicAssistant.GetFirstWorkDate(lmtDate);
                    }
                }
                //lmtDate
                if (dtLimitDate == DateTime.MinValue || dtLimitDate < lmtDate)
                {
                    // The later of the stored date and the computed date wins. For example, stored
                    // 10:00 and computed 15:00 on the same day give 15:00, while an unset stored
                    // date takes the computed one.
                    dtLimitDate = lmtDate;
                }
            }
            catch (Exception e)
            {
                // Any failure computing the limit clears the date, so the default time is shown;
                // the exception is logged through PublicAssistant.NewException.
                dtLimitDate = DateTime.MinValue;

                PublicAssistant.NewException(e);
            }
        }

        //如果所谓的时限已经到了，取消它们
        if (dtLimitDate != DateTime.MinValue && dtLimitDate < DateTime.Now)
        {
           // A limit already in the past is dropped, whether it was stored or computed, and the
           // default time is offered instead.
           dtLimitDate = DateTime.MinValue;
        }

        if (dtLimitDate != DateTime.MinValue)
        {
            // Date as yyyy-MM-dd, hour and minute as two digits each; for example, 9:05 fills "09"
            // and "05".
            txtLimitDate.Text = dtLimitDate.ToString("yyyy-MM-dd");
            txtLimitHour.Text = dtLimitDate.Hour.ToString().PadLeft(2, '0');
            txtLimitMinute.Text = dtLimitDate.Minute.ToString().PadLeft(2, '0');
        }
        else
        {
            //初始化默认时间
            initTimeLimitDefaultTime(ref txtLimitHour, ref txtLimitMinute);
        }


        // BizTimeLimitReadOnlyMode decides locking: 0 follows the activity's readOnlyAtRunTime
        // flag, 1 locks every time, and 2 locks only when the activity has a time limit. Any other
        // value leaves the fields editable.
        bool lockTimeLimitUI = false;
        switch (sbs.BizTimeLimitReadOnlyMode)
        {
            case 0: //按环节配置
                lockTimeLimitUI = ai.ActTimeLimitSetting.readOnlyAtRunTime;
                break;

            case 1: //始终打开
                lockTimeLimitUI = true;
                break;

            case 2: //仅在环节上配置了时限的情况下打开
                lockTimeLimitUI = ai.ActTimeLimitSetting.HasTimeLimit;
                break;
        }

        if (lockTimeLimitUI)
        {
            txtLimitDate.Enabled = false;
            txtLimitHour.Enabled = false;
            lbLimitHour.Enabled = false;
            txtLimitMinute.Enabled = false;
            lbLimitMinute.Enabled = false;
        }

    }

    /// <summary>
    /// 根据传入的限时日期初始化表单控件
    /// </summary>
    public static void initLimitDateUI2(DateTime lmtDT, ref TextBox txtLimitDate, ref TextBox txtLimitHour, ref Label lbLimitHour,
      ref TextBox txtLimitMinute, ref Label lbLimitMinute)
    {
        // MinValue clears all three boxes, then applies the configured default hour and minute, so
        // the date box stays empty.
        if (lmtDT == DateTime.MinValue)
        {
            txtLimitDate.Text = "";
            txtLimitHour.Text = "";
            txtLimitMinute.Text = "";
            initTimeLimitDefaultTime(ref txtLimitHour, ref txtLimitMinute);
        }
        else
        {
            txtLimitDate.Text = lmtDT.ToString("yyyy-MM-dd");
            txtLimitHour.Text = lmtDT.Hour.ToString().PadLeft(2, '0');
            txtLimitMinute.Text = lmtDT.Minute.ToString().PadLeft(2, '0');
        }

        SysBizString sbs = SysBizString.Instance;
        // Same precision rule as initLimitDateUI, but this variant does not lock the controls.
        switch (sbs.TimeLimitPrecision)
        {
            case "D": //按天
                txtLimitHour.Visible = false;
                lbLimitHour.Visible = false;
                txtLimitMinute.Visible = false;
                lbLimitMinute.Visible = false;
                break;
            case "H": //按小时
                txtLimitMinute.Visible = false;
                lbLimitMinute.Visible = false;
                break;

            //无时限
            default:
                break;
        }
    }
    /// <summary>
    /// 初始化时限默认时间，时间界面控件
    /// </summary>
    public static void initTimeLimitDefaultTime(ref TextBox txtLimitHour, ref TextBox txtLimitMinute)
    {
        // Appending "" turns a missing TimeLimitDefaultTime setting into an empty string, so Split
        // does not receive null.
        string defaultTime = ConfigurationManager.AppSettings["TimeLimitDefaultTime"] + "";
        string[] defaultTimeA = defaultTime.Split(new char[] { ':' });

        // Only a value with exactly one colon is used: "17:30" fills 17 and 30, while "17" or
        // "17:30:00" leave the boxes unchanged. A part that fails to parse becomes 0, so "x:30"
        // fills 00 and 30. An hour above 23 or a minute above 59 leaves the boxes unchanged.
        if (defaultTimeA.Length == 2)
        {
            int defaultHour, defaultMinute;
            int.TryParse(defaultTimeA[0], out defaultHour);
            int.TryParse(defaultTimeA[1], out defaultMinute);

            //检查小时和分钟是否合法
            if (defaultHour >= 0 && defaultHour <= 23 &&
                defaultMinute >= 0 && defaultMinute <= 59)
            {
                txtLimitHour.Text = defaultHour.ToString().PadLeft(2, '0');
                txtLimitMinute.Text = defaultMinute.ToString().PadLeft(2, '0');
            }
        }
    }

    /// <summary>
    /// 从表单中取当前为时限日期设置的值
    /// </summary>
    /// <param name="txtLimitDate">时限日期框</param>
    /// <param name="txtLimitHour">时限小时框</param>
    /// <param name="txtLimitMinute">时限分钟框</param>
    /// <returns>基于表单输入得到的可用日期，用户没有选择则返回MinValue</returns>
    public static DateTime GetLimitDateFromUI(ref TextBox txtLimitDate, ref TextBox txtLimitHour, ref TextBox txtLimitMinute)
    {
        SysBizString sbs = SysBizString.Instance;

        // Empty text and two fixed placeholder texts mean no limit and return MinValue.
        if (txtLimitDate.Text.Trim() == "" ||
          txtLimitDate.Text.Trim() == "<不限>" ||
          txtLimitDate.Text.Trim() == "<已在流程设计时指定>")
        {
            return DateTime.MinValue;
        }

        try
        {
            string hourval = txtLimitHour.Text;
            if (hourval.Trim() == "")
            {
                hourval = "23"; //如果用户未选择，采用时间区间上限
            }

            string minuteVal = txtLimitMinute.Text;
            if (minuteVal.Trim() == "")
            {
                minuteVal = "59"; //如果用户未选择，采用时间区间上限
            }

            // Seconds are fixed at 59, so a limit covers the whole chosen minute. For example,
            // hour 17 and minute 30 give 17:30:59 on the entered day, and blank hour and minute
            // give 23:59:59. DateTime.Parse uses the current culture, and any failure returns
            // MinValue.
            DateTime dt = DateTime.Parse(string.Format("{0} {1}:{2}:59", txtLimitDate.Text, hourval, minuteVal));
            // Runs only after a successful parse. It pads the boxes to two digits ("9" becomes
            // "09") and writes in the 23 or 59 defaults, so the boxes show the values that were
            // used.
            txtLimitHour.Text = hourval.ToString().PadLeft(2, '0');
            txtLimitMinute.Text = minuteVal.ToString().PadLeft(2, '0');
            return dt;
        }
        catch
        {
        }

        return DateTime.MinValue;
    }

    #endregion


    public static void ClearResponseAndShowError(HttpResponse response, string err)
    {
        try
        {
            // Headers and content are cleared before writing, so only the error span is sent. err
            // is encoded by ReplaceForInnerText and wrapped in the 11pt red span format; a null
            // err sends an empty body.
            response.ClearHeaders();
            response.ClearContent();
            response.Clear();

            if (err != null)
            {
                response.Write(string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(err)));
            }
            // Response.End stops page processing; any other exception raised in this block is
            // swallowed.
            response.End();
        }
        catch
        {
        }
    }

    public static void ClearResponseAndShowMsg(HttpResponse response, string txt)
    {
        // Same flow as ClearResponseAndShowError, with the 10pt informational span.
        try
        {
            response.ClearHeaders();
            response.ClearContent();
            response.Clear();

            if (txt != null)
            {
                response.Write(string.Format(NewAssistant.HtmlFmtInfoSpan10pt, NewAssistant.ReplaceForInnerText(txt)));
            }
            response.End();
        }
        catch
        {
        }
    }

    public static void SetResponseText(HttpResponse response, string txt)
    {
        BaseHelper.WebSetResponseText(txt);
    }

    public static string ReplaceForInnerText(string str)
    {
        return BaseHelper.WebReplaceForInnerText(str);
    }

    #region 邮件地址相关

    /// <summary>
    /// 指示某个新的手机号码是否已经被其他用户使用
    /// </summary>
    /// <param name="userOID">当前更改密码的用户，为0表示为新用户设置手机号码</param>
    /// <param name="mobile">新手机号码</param>
    /// <returns>已被使用返回真</returns>
    public static bool IsMobilePhoneExists(long userOID, string mobile)
    {
        try
        {
            // A null or empty mobile is reported as not in use.
            if (String.IsNullOrEmpty(mobile))
            {
                return false;
            }

            // The number is trimmed and single quotes are doubled for the SQL literal. The given
            // user is excluded by oid, so keeping one's own number is not a conflict, and rows
            // with delflag other than 0 are ignored. userOID 0 compares against all live users.
            string sql = String.Format("select mobile from eng_user where mobile = '{0}' and oid <> {1} and delflag = 0",
              mobile.Trim().Replace("'", "''"), userOID);
            object val = _dbHelper.ExecuteScalar(sql);
            // Any non-null, non-DBNull first column means another live user has the number.
            return (null == val || val == DBNull.Value ? false : true);
        }
        catch
        {
        }

        // A database error is reported as not in use.
        return false;
    }

    /// <summary>
    /// 检查某个新的手机号码是否已经重复，重复的话返回一条提示消息
    /// </summary>
    /// <param name="userOID">当前更改密码的用户，为0表示为新用户设置手机号码</param>
    /// <param name="mobile">新手机号码</param>
    /// <returns>恒设置成功返回NULL，若重复则返回一条提示消息</returns>
    public static string CheckMobilePhone(long userOID, string mobile)
    {
        try
        {
            if (string.IsNullOrEmpty(mobile))
            {
                return null;
            }

            // Same filter as IsMobilePhoneExists, but every conflicting user's name is returned,
            // ordered by name.
            string sql = String.Format("select name from eng_user where mobile = '{0}' and oid <> {1} and delflag = 0 " +
                                       "order by name",
              mobile.Trim().Replace("'", "''"), userOID);
            DataTable dt = _dbHelper.ExecuteDataSet(sql).Tables[0];

            if (dt.Rows.Count == 0)
            {
                return null;
            }

            string users = "";
            // At most ten names are listed, joined by the Chinese enumeration comma. Beyond ten
            // the total is appended; for example, 13 holders list ten names and then the count 13.
            for (int n = 0; n < 10; n++)
            {
                if (n >= dt.Rows.Count) break;

                if (users == "")
                {
                    users = dt.Rows[n]["name"].ToString();
                }
                else
                {
                    users = users + "、" + dt.Rows[n]["name"].ToString();
                }
            }
            if (dt.Rows.Count > 10)
            {
                users = users + string.Format("…(共{0}位)", dt.Rows.Count);
            }

            // The message shows mobile exactly as passed in, untrimmed.
            return string.Format("该号码({0})已被用户 {1} 使用。\r\n若确认可以重复，请联系管理员修改系统相关设置。", mobile, users);
        }
        catch (Exception e)
        {
            // Database errors also come back as a message, so a non-null result does not by itself
            // mean a duplicate.
            return string.Format("检查手机号码是否重复时出现数据库错误：\r\n{0}", e.Message);
        }
    }

    /// <summary>
    /// 检查某个新邮箱地址是否已经重复，重复的话返回一条提示消息
    /// </summary>
    /// <param name="userOID">当前更改密码的用户，为0表示为新用户设置邮箱地址</param>
    /// <param name="email">新邮箱地址</param>
    /// <returns>未重复返回NULL，若重复则返回一条提示消息</returns>
    public static string CheckEMailAddress(long userOID, string email)
    {
        try
        {
            if (string.IsNullOrEmpty(email))
            {
                return null;
            }

            // Both sides are lower-cased, so the comparison ignores case. Unlike the mobile check,
            // the address is not trimmed.
            string sql = String.Format("select name from eng_user where lower(email) = '{0}' and oid <> {1} and delflag = 0 " +
                                       "order by name",
              email.ToLower().Replace("'", "''"), userOID);
            DataTable dt = _dbHelper.ExecuteDataSet(sql).Tables[0];

            if (dt.Rows.Count == 0)
            {
                return null;
            }

            string users = "";
            // Same ten-name cap and count suffix as CheckMobilePhone.
            for (int n = 0; n < 10; n++)
            {
                if (n >= dt.Rows.Count) break;

                if (users == "")
                {
                    users = dt.Rows[n]["name"].ToString();
                }
                else
                {
                    users = users + "、" + dt.Rows[n]["name"].ToString();
                }
            }
            if (dt.Rows.Count > 10)
            {
                users = users + string.Format("…(共{0}位)", dt.Rows.Count);
            }

            return string.Format("该电子邮件地址({0})已被用户 {1} 使用。\r\n若确认可以重复，请联系管理员修改系统相关设置。", email, users);
        }
        catch (Exception e)
        {
            return string.Format("检查电子邮件地址是否重复时出现数据库错误：\r\n{0}", e.Message);
        }
    }
    #endregion

    public static object ExecuteScalar(string sql)
    {
        // Runs the SQL text as given on the shared helper.
        return _dbHelper.ExecuteScalar(sql);
    }

    #region 脚本中的字符串替换和页面交互（注意 addslashes() 的实现不是唯一的，一个应用系统要定义统一的方法）

    //处理输出页面中的js弹出窗口的消息文本，核心思路是处理单引号和回车
    public static string ReplaceQueryValues(string str)
    {
        return BaseHelper.WebReplaceQueryValues(str);
    }

    public static string DecodeStringEncodedByJS(string str)
    {
        return BaseHelper.WebDecodeStringEncodedByJS(str);
    }

    //替换一段文字里的单引号
    public static string ReplaceQuotsForHrefText(string str)
    {
        return BaseHelper.WebReplaceQuotsForHrefText(str);
    }

    public static string CheckSendSMSInStr(string str, ref bool sendSMS)
    {
        // Parses a flag-prefixed string. After trimming, a leading 1 sets sendSMS true and a
        // leading 0 sets it false, and the rest is returned trimmed; for example, " 1 abc" gives
        // "abc" with sendSMS true. Null, fewer than two characters after trimming, or any other
        // first character return "" and leave sendSMS unchanged.
        if (str == null || str.Trim().Length < 2)
        {
            return "";
        }
        else
        {
            str = str.Trim();
        }

        if (str.StartsWith("0") || str.StartsWith("1"))
        {
            sendSMS = str.StartsWith("1");
            return str.Substring(1).Trim();
        }
        return "";
    }

    public static string CheckLimitTimeResetModeInStr(string str, ref int limitTimeResetMode)
    {
        // The first character is parsed as a digit into limitTimeResetMode, and the trimmed rest
        // is returned; for example, "2 note" gives mode 2 and "note". A non-digit first character
        // sets the mode to 0, because TryParse writes 0 on failure. A one-character input returns
        // "", and null or blank input leaves the mode unchanged.
        if (str == null || str.Trim() == "")
        {
            return "";
        }
        else
        {
            str = str.Trim();
        }

        Int32.TryParse(str.Substring(0, 1), out limitTimeResetMode);

        if (str.Length == 1)
        {
            return "";
        }
        return str.Substring(1).Trim();
    }

    #endregion // ◆

    public static void CloseWindow(Page page, string msg, string retVal)
    {
        BaseHelper.WebCloseWindow(msg, retVal, false);
    }

    public static void CloseWindow(Page page, string msg, string retVal, bool topWin)
    {
        BaseHelper.WebCloseWindow(msg, retVal, topWin);
    }



    /// <summary>
    /// 显示一个脚本弹出窗口
    /// </summary>
    /// <param name="page">当前page对象</param>
    /// <param name="msg">要显示的消息文本</param>
    public static void Alert(Page page, string msg)
    {
        BaseHelper.WebAlert(msg);
    }

    /// <summary>
    /// 显示一个脚本弹出窗口
    /// </summary>
    /// <param name="page">当前page对象</param>
    /// <param name="msg">要显示的消息文本</param>
    public static void Alert(Page page, string msg, string jsKey)
    {
        BaseHelper.WebAlert(msg);
    }

    #region 流程工作统计报表相关

    public static string GetTimeDescString(string type, DateTime start, DateTime end)
    {
        // Null or empty type gives ""; type is matched without regard to case, and an unknown type
        // also gives "".
        if (string.IsNullOrEmpty(type))
            return "";

        string str = "";
        switch (type.ToLower())
        {
            // bymonth and byyear use only start; for example, year Y and month 3 give Y年3月.
            case "bymonth":
                str = string.Format("{0}年{1}月", start.Year, start.Month);
                break;
            case "byyear":
                str = string.Format("{0}年", start.Year);
                break;
            case "custom":
                // For custom, MinValue at either end means that end is open. Both ends set give a
                // from-to range, only end gives "before", only start gives "after", and neither
                // gives "".
                if (start == DateTime.MinValue && end == DateTime.MinValue)
                    str = "";
                else if (start != DateTime.MinValue && end != DateTime.MinValue)
                    str = string.Format("{0}年{1}月{2}日至{3}年{4}月{5}日", start.Year, start.Month, start.Day, end.Year, end.Month, end.Day);
                else if (start == DateTime.MinValue)
                    str = string.Format("{0}年{1}月{2}日之前", end.Year, end.Month, end.Day);
                else if (end == DateTime.MinValue)
                    str = string.Format("{0}年{1}月{2}日之后", start.Year, start.Month, start.Day);
                break;
            default:
                break;
        }
        return str;
    }
    #endregion // ◆

    /// <summary>
    /// 刷新数据列表翻页条上的按钮
    /// </summary>
    /// <param name="recCount">总记录数</param>
    /// <param name="pageNumber">当前页码</param>
    /// <param name="pageCount">总页数</param>
    /// <param name="lbTip">第A/B页/共C页，D条(仅参数D和pageCount>0时有效)</param>
    /// <param name="txtGoto">“跳转”栏</param>
    /// <param name="btnFirst">按钮 首页</param>
    /// <param name="btnPrevious">按钮 上一页</param>
    /// <param name="btnNext">按钮 下一页</param>
    /// <param name="btnLast">按钮 尾页</param>
    /// <param name="btnGoto">按钮 跳转</param>
    public static void RefreshPageButtons(int recCount, int pageNumber, int pageCount,
      Label lbTip, TextBox txtGoto,
      WebControl btnFirst, WebControl btnPrevious, WebControl btnNext, WebControl btnLast, WebControl btnGoto)
    {
        //总记录数
        if (lbTip != null)
        {
            // Zero or negative recCount shows zero pages and zero records, whatever pageNumber and
            // pageCount hold.
            if (recCount <= 0)
            {
                lbTip.Text = "第 0 页/共 0 页 0条记录";
            }
            else
            {
                lbTip.Text = string.Format("第 {0} 页/共 {1} 页 {2}条记录", pageNumber, pageCount, recCount);
            }
        }

        //数据记录都必须存在
        if (txtGoto != null)
        {
            // Goto works only when there are records and more than one page.
            txtGoto.Enabled = recCount > 0 && pageCount > 1;
        }
        if (btnGoto != null)
        {
            // An ImageButton also swaps between an active and a disabled picture; other
            // WebControls only change Enabled.
            if (recCount > 0 && pageCount > 1)
            {
                btnGoto.Enabled = true;
                if (btnGoto is ImageButton)
                {
                    (btnGoto as ImageButton).ImageUrl = "~/Images/pager/submit.gif";
                }
            }
            else
            {
                btnGoto.Enabled = false;
                if (btnGoto is ImageButton)
                {
                    (btnGoto as ImageButton).ImageUrl = "~/Images/pager/Enable.gif";
                }
            }
        }

        //首页按钮 上次按钮
        if (btnFirst != null)
        {
            // First and previous share one rule: records exist and the current page is past page
            // 1.
            if (recCount > 0 && pageNumber > 1)
            {
                btnFirst.Enabled = true;
                if (btnFirst is ImageButton)
                {
                    (btnFirst as ImageButton).ImageUrl = "~/Images/pager/frist.gif";
                }
            }
            else
            {
                btnFirst.Enabled = false;
                if (btnFirst is ImageButton)
                {
                    (btnFirst as ImageButton).ImageUrl = "~/Images/pager/Enablefrist.gif";
                }
            }
        }
        if (btnPrevious != null)
        {
            if (recCount > 0 && pageNumber > 1)
            {
                btnPrevious.Enabled = true;
                if (btnPrevious is ImageButton)
                {
                    (btnPrevious as ImageButton).ImageUrl = "~/Images/pager/pageup.gif";
                }
            }
            else
            {
                btnPrevious.Enabled = false;
                if (btnPrevious is ImageButton)
                {
                    (btnPrevious as ImageButton).ImageUrl = "~/Images/pager/Enablepageup.gif";
                }
            }
        }

        //尾页按钮 下次按钮
        if (btnNext != null)
        {
            // Next and last need records and a current page below pageCount. For example, page 3
            // of 3 disables both while first and previous stay enabled.
            if (recCount > 0 && pageNumber < pageCount)
            {
                btnNext.Enabled = true;
                if (btnNext is ImageButton)
                {
                    (btnNext as ImageButton).ImageUrl = "~/Images/pager/pagedown.gif";
                }
            }
            else
            {
                btnNext.Enabled = false;
                if (btnNext is ImageButton)
                {
                    (btnNext as ImageButton).ImageUrl = "~/Images/pager/Enablepagedown.gif";
                }
            }
        }

        if (btnLast != null)
        {
            if (recCount > 0 && pageNumber < pageCount)
            {
                btnLast.Enabled = true;
                if (btnLast is ImageButton)
                {
                    (btnLast as ImageButton).ImageUrl = "~/Images/pager/end.gif";
                }
            }
            else
            {
                btnLast.Enabled = false;
                if (btnLast is ImageButton)
                {
                    (btnLast as ImageButton).ImageUrl = "~/Images/pager/Enableend.gif";
                }
            }
        }
    }

    /// <summary>
    /// 获取attach或bar虚拟标签的html源代码
    /// </summary>
    public static string GetAttachLabelHtml(string cssClass, string img, string txt)
    {
        // txt is encoded through ReplaceForInnerText; cssClass and img go unchanged into the class
        // attribute and the background url().
        return String.Format("<span class=\"{0}\" style=\"background-image: url({1});\">{2}</span>",
          cssClass, img, ReplaceForInnerText(txt));
    }

    //取岗位OID
    // 说明：警告！这是工作委托的实现依赖该方法，把该属性改成虚方法后内核代码修改比较现在更加困难，大家开发的时候注意不要改动该方法的实现。
    //
    // 修改记录：更改结果为非string类型，以便调用方更明确处理。
    // 函数：GetPostUserFromOneUserPost
    // 参数：postOID	岗位OID
    //       noneLocked	是否不取锁定的（得先过滤该岗位，免得取出多人岗位）
    // 返回：object
    //       类型为int时，值：0 表示未找到、大于1 表示找到的人数
    //       类型为Dictionary<string,string>时，该岗位对应1个人，其值以名/值对的方式顺序存放：
    //           deptOID,postOID,userOID,deptName,postName,userName
    //       类型为string时，表示出错了，值为异常消息文本
    public static object GetPostUserFromOneUserPost(long postOID, bool noneLocked)
    {
        // The finally block closes the reader and connection on every exit, including the early
        // count return and the exception path.
        DbConnection dbconn = null;
        DbDataReader reader = null;

        try
        {
            // Both queries share one connection and command: a count first, then the detail query
            // only when exactly one live user, unlocked if noneLocked is set, holds the post.
            dbconn = _dbHelper.CreateConnection();
            dbconn.Open();

            //查找 postOID 对应几个用户，如果不是1个则返回这个数
            DbCommand dbcomm = dbconn.CreateCommand();
            // The same filter as the detail query below is reused so both queries agree.
            dbcomm.CommandText = string.Format(
              "select count(*) from eng_actualpost a, eng_userpost b, eng_user c where a.oid = b.postoid and b.useroid = c.oid and " +
                      "      a.oid = {0} and c.delflag = 0 {1}",
                    postOID, noneLocked ? "and c.islocked = 0" : "");
            // A count of 0 or above 1 is returned as a boxed int, so callers must test the runtime
            // type of the result: int, Dictionary or string.
            int cnt = int.Parse(dbcomm.ExecuteScalar().ToString());
            if (cnt == 0 || cnt > 1)
            {
                return cnt;
            }

            //只有1个用户,把关键数据弄出来供调用方选择在这种情况下用
            dbcomm.CommandText = string.Format(
              "select a.departmentoid as deptoid, a.name as postname, c.oid as useroid, c.name as username from " +
                    "eng_actualpost a, eng_userpost b, eng_user c where a.oid = b.postoid and b.useroid = c.oid and " +
                      "      a.oid = {0} and c.delflag = 0 {1} order by c.orderid, c.oid",
                    postOID, noneLocked ? "and c.islocked = 0" : "");

            long deptOID = 0;
            string postName = "";
            long userOID = 0;
            string userName = "";

            // Only the first row is read; the order by orderid, oid fixes which row that is.
            reader = dbcomm.ExecuteReader();
            if (reader.Read())
            {
                deptOID = long.Parse(reader["deptoid"].ToString());
                postName = reader["postname"].ToString();
                userOID = long.Parse(reader["useroid"].ToString());
                userName = reader["username"].ToString();
            }
            // The reader is closed before dbcomm, on the same connection, is passed to
            // GetDeptPath.
            reader.Close();
            // If no row came back between the two queries, or either ID is 0, this returns 0 like
            // the not-found case.
            if (deptOID == 0 || userOID == 0)
            {
                return 0;
            }
            string deptName = PublicAssistant.GetDeptPath(dbcomm, deptOID, false);

            // Six string entries are returned, with the OIDs stored as text.
            Dictionary<string, string> lstRetVal = new Dictionary<string, string>();
            lstRetVal["deptOID"] = deptOID.ToString();
            lstRetVal["postOID"] = postOID.ToString();
            lstRetVal["userOID"] = userOID.ToString();
            lstRetVal["deptName"] = deptName;
            lstRetVal["postName"] = postName;
            lstRetVal["userName"] = userName;
            return lstRetVal;
        }
        catch (Exception e)
        {
            // Any exception returns its message as a string, the third result type.
            return e.Message;
        }
        finally
        {
            if (reader != null && !reader.IsClosed)
            {
                reader.Close();

            }

            if (dbconn != null && dbconn.State == System.Data.ConnectionState.Open)
            {
                dbconn.Close();
            }
        }
    }

    public static bool IsCurrentUserHasRight(string rightName)
    {
        // Caches each right per session as 1 or 0 under "Right" followed by the right name; for
        // example, right "X" is stored under RightX. A right granted or revoked later is not seen
        // until that key is cleared or the session ends.
        if (HttpContext.Current.Session["Right" + rightName] == null)
        {
            int rightFlag = 0;
            try
            {
                if (PublicAssistant.IsUserHasRight(CurrentUserOID, rightName)) rightFlag = 1;
            }
            catch
            {
                //这个地方有时候操作数据库失败，当前做当没有权处理
            }

            // A failed lookup stores 0 too, so the denial holds for the rest of the session.
            HttpContext.Current.Session["Right" + rightName] = rightFlag;
        }

        return HttpContext.Current.Session["Right" + rightName].ToString() == "1";
    }

    /// <summary>
    /// 得到选中的复选框值列表(分号';'分隔,注意如果分号';'会出错)
    /// </summary>
    public static string GetListControlValString(ListControl ctrl, bool checkSelected)
    {
        return BaseHelper.WebGetListControlValsStrCommaSeparated(ctrl, checkSelected);
    }

    public static string GetListControlValString(List<ListItem> items, bool checkSelected)
    {
        return BaseHelper.WebGetListControlValsStrCommaSeparated(items, checkSelected);
    }

    #region 文件操作 方法

    public static void DownloadFile(HttpResponse response, string fileName, string responseFileName)
    {
        FileStream sourceStrm = null;
        try
        {
            // The buffer size and the two header and content encoding switches are read from
            // appSettings on each call. ThreadAbortException, which ending the response raises,
            // gets its own empty handler, so the general handler does not see it.
            BaseHelper.WriteFileToHttpResponseForDownload(response, fileName, responseFileName, NewAssistant.BufferSizeForWriteFile, false, NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception exp)
        {
            throw exp;
        }
        finally
        {
            if (sourceStrm != null)
                sourceStrm.Close();
        }
    }

    public static void DownloadBuffer(HttpResponse response, byte[] data, string responseFileName)
    {
        MemoryStream memoryStrm = null;
        try
        {
            // Buffer counterpart of DownloadFile, sized by BufferSizeForWriteBuffer.
            BaseHelper.WriteBufferToHttpResponseForDownload(response, data, responseFileName, NewAssistant.BufferSizeForWriteBuffer, false, NewAssistant.ParseConfigBoolean("GBHeaderForDownload", true), NewAssistant.ParseConfigBoolean("GBContentForDownload", false));
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception exp)
        {
            throw exp;
        }
        finally
        {
            if (memoryStrm != null)
                memoryStrm.Close();
        }
    }


    /// <summary>
    /// 根据WEB设置决定甘特图使用的图片格式
    /// </summary>
    public static ImageFormat GetGanttImageFormat()
    {

        // Matching ignores case. jpg and jpeg give JPEG, bmp gives BMP, and gif, a missing setting
        // or any other value give GIF.
        string val = ConfigurationManager.AppSettings["GanttImageFileExt"] + "";
        switch (val.ToLower())
        {
            case "jpg":
            case "jpeg":
                return ImageFormat.Jpeg;
            case "gif":
                return ImageFormat.Gif;
            case "bmp":
                return ImageFormat.Bmp;
            default:
                return ImageFormat.Gif;
        }
    }

    /// <summary>
    /// 返回的数据格式为指定格式的图片数据
    /// </summary>
    /// <param name="txt">要绘制的文本</param>
    /// <param name="fontColor">字符颜色</param>
    /// <param name="fontSizeInPoint">字体大小</param>
    /// <param name="imageFormat">图片格式</param>
    /// <returns>图片数据</returns>
    public static byte[] DrawTxtInImage(string txt, System.Drawing.Color fontColor, float fontSizeInPoint, ImageFormat imageFormat)
    {
        return BaseHelper.DrawTextIntoImageBuffer(txt, fontColor, null, fontSizeInPoint, imageFormat);
    }
    #endregion

    #region 用于将票据的URL放在Query中

    /// <summary>
    /// 将URL编码后作为Query的一部分启动一个页面
    /// </summary>
    public static string EncodeURLInQueryString(string url)
    {
        return BaseHelper.WebEncodeURLForQueryString(url);
    }
    #endregion //◆

    #region 异步调用

    /// <summary>
    /// 刷新相应Session中的标记
    /// </summary>
    /// <param name="key">session中的键</param>
    /// <param name="cfgkey">刷新间隔(秒)的配置项名称</param>
    /// <param name="flag">输出：当前标记计数</param>
    public static void TryRefreshAnsycCallFlag(string key, string cfgkey, ref int flag)
    {
        // flag is reset first, so any failure below leaves it at 0.
        flag = 0;
        try
        {
            DateTime now = DateTime.Now;

            // With no stored value, the time starts at now and the count at 0. With a positive
            // interval the first call therefore stores and returns 0.
            DateTime sesDT = now;
            int sesF = 0;
            string sesVal;
            string[] sesValA;

            // The session value has the form "yyyy-MM-dd HH:mm:ss|count" and is parsed back into
            // the last refresh time and the counter.
            if (HttpContext.Current.Session[key] != null)
            {
                //取ses时间
                sesVal = HttpContext.Current.Session[key].ToString();
                sesValA = sesVal.Split(new char[] { '|' });
                sesDT = DateTime.Parse(sesValA[0]);
                sesF = int.Parse(sesValA[1]);
            }

            // A null cfgkey, a missing setting or a non-positive interval makes the counter
            // advance on every call.
            int interval = 0;
            if (cfgkey != null)
            {
                interval = ParseConfigInt32(cfgkey, 0);
            }

            // The counter grows by one and the time resets only when more than interval seconds
            // have passed since the stored time. With interval 60 and stored 12:00:00, a call at
            // 12:00:45 keeps the count and a call at 12:01:01 adds one.
            if (interval <= 0 || Convert.ToInt32((now - sesDT).TotalSeconds) > interval)
            {
                sesDT = now;
                sesF++;
            }

            //设置ses内容
            HttpContext.Current.Session[key] = string.Format("{0}|{1}", sesDT.ToString("yyyy-MM-dd HH:mm:ss"), sesF);

            flag = sesF;
        }
        catch
        {
        }
    }

    #endregion

    #region 修改正文
    /// <summary>
    /// 尝试启动修改工作，并向客户端提供相应客户端信息
    /// </summary>
    public static string TryStartEditWork(long assignOID, long userOID, bool seteditflag)
    {
        return TryStartEditWork(new norviNia.Web.Business.CurWork.HandlerBll(), assignOID, userOID, seteditflag);
    }

    /// <summary>
    /// 尝试启动修改工作，并向客户端提供相应客户端信息
    /// </summary>
    public static string TryStartEditWork(norviNia.Web.Business.CurWork.HandlerBll hdbll, long assignOID, long userOID, bool seteditflag)
    {
        // A negative result is a failure whose text is in hdbll.Error. Any other value is the user
        // the edit is attributed to.
        long useroid = hdbll.TryStartEditWork(assignOID);
        if (useroid < 0)
        {
            return hdbll.Error;
        }
        // When that user is the caller the result is null (success); seteditflag also marks the
        // work item as editing in this session.
        if (useroid == userOID)
        {
            if (seteditflag)
            {
                SetWorkItemEditing(assignOID, true);
            }
        }
        else
        {
            string str = null;
            try
            {
                // The message puts ndp[1] before ndp[0]. A failed lookup or a null result falls
                // back to a fixed unknown-user message.
                string[] ndp = PublicAssistant.GetUserNameAndDeptPath(useroid, false);
                if (ndp != null)
                {
                    str = string.Format("该工作此时被【{0}】的【{1}】锁定，请稍后重试。", ndp[1], ndp[0]);
                }
            }
            catch
            {
            }

            if (str == null)
            {
                str = "该工作此时被【未知用户】锁定，请稍后重试。";
            }

            return str;
        }

        return null;
    }

    /// <summary>
    /// 尝试结束修改工作，并向客户端提供相应客户端信息
    /// </summary>
    public static string TryEndEditWork(norviNia.Web.Business.CurWork.HandlerBll hdbll, long assignOID)
    {
        // These overloads default cleareditflag to true and alwaysClearState to false.
        return TryEndEditWork(hdbll, assignOID, true, false);
    }

    /// <summary>
    /// 尝试结束修改工作，并向客户端提供相应客户端信息
    /// </summary>
    public static string TryEndEditWork(norviNia.Web.Business.CurWork.HandlerBll hdbll, long assignOID, bool cleareditflag)
    {
        return TryEndEditWork(hdbll, assignOID, cleareditflag, false);
    }

    /// <summary>
    /// 尝试结束修改工作，并向客户端提供相应客户端信息
    /// </summary>
    public static string TryEndEditWork(long assignOID, bool cleareditflag, bool alwaysClearState)
    {
        return TryEndEditWork(new norviNia.Web.Business.CurWork.HandlerBll(), assignOID, cleareditflag, alwaysClearState);
    }

    /// <summary>
    /// 尝试结束修改工作，并向客户端提供相应客户端信息
    /// </summary>
    public static string TryEndEditWork(norviNia.Web.Business.CurWork.HandlerBll hdbll, long assignOID, bool cleareditflag, bool alwaysClearState)
    {
        // On success the session editing flag is cleared when cleareditflag is set. On failure it
        // is cleared only when both flags are set, and the HandlerBll error text is returned.
        if (hdbll.EndEditWork(assignOID))
        {
            if (cleareditflag)
            {
                SetWorkItemEditing(assignOID, false);
            }
            return null;
        }
        else
        {
            if (cleareditflag)
            {
                if (alwaysClearState)
                {
                    SetWorkItemEditing(assignOID, false);
                }
            }

            return hdbll.Error;
        }
    }

    /// <summary>
    /// 指示当前工作项是否在FORM中开启编辑
    /// </summary>
    /// <returns>是否开启编辑</returns>
    public static bool IsWorkItemInEditing(long assignOID)
    {
        try
        {
            // Uses the same key as SetWorkItemEditing, WKEditing_ followed by assignOID. Only the
            // stored string "1" counts, and a missing session lands in the catch and gives false.
            string key = "WKEditing_" + assignOID.ToString();
            if (HttpContext.Current.Session[key] != null &&
              HttpContext.Current.Session[key].ToString() == "1")
            {
                return true;
            }
        }
        catch
        {
        }

        return false;
    }

    /// <summary>
    /// 设置工作项编辑状态，主要用于更改表单、更改正文、项目结论等场合
    /// </summary>
    public static void SetWorkItemEditing(long assignOID, bool editing)
    {
        try
        {
            string key = "WKEditing_" + assignOID.ToString();
            // Clearing removes the key instead of storing another value. Errors such as a missing
            // session are ignored.
            if (editing)
            {
                HttpContext.Current.Session[key] = "1";
            }
            else
            {
                HttpContext.Current.Session.Remove(key);
            }
        }
        catch
        {
        }
    }

    #endregion


    /// <summary>
    /// 取通讯录 User 记录中与上下线状态画面显示有关的字段值
    /// </summary>
    /// <param name="userOID">用户编号</param>
    /// <returns>表行DataRow，其中包含字段OFFJOBOID,OLOID,ISINECOS，读取出错就返回null。</returns>
    public static DataRow GetUserOLInfoDataRow(long userOID)
    {
        try
        {
            // The left join keeps the user row when no con_onlineuser row exists, with oloid and
            // isinecos null. Several online rows give several rows, and the first is returned.
            DataSet ds = _dbHelper.ExecuteDataSet(string.Format(
              "select t1.offjoboid, t2.oid as oloid, t2.incustombrowser as isinecos " +
              "from eng_user t1 left join con_onlineuser t2 on t1.oid = t2.useroid where t1.oid = {0}", userOID));
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0];
            }
        }
        catch
        {
        }

        // No user row or a query error returns null.
        return null;
    }

    /// <summary>
    /// 取带有登录状态的用户名称显示获取类名的属性，定义在通讯录(选人对话框)，手写留言本
    /// </summary>
    public static string GetUserNameElementAttrForSelection(DataRow row, bool dbqt)
    {
        if (row == null)
        {
            return "";
        }

        long offjobOID, ocuserOID;
        // DBNull values fail TryParse and become 0. Only the text "1" counts as true for ISINECOS.
        long.TryParse(row["OFFJOBOID"].ToString(), out offjobOID);
        long.TryParse(row["OLOID"].ToString(), out ocuserOID);
        bool isInECOS = row["ISINECOS"].ToString() == "1";

        return GetUserNameElementAttrForSelection(offjobOID, ocuserOID, isInECOS, dbqt);
    }

    /// <summary>
    /// 取带有登录状态的用户名称显示获取类名的属性，定义在通讯录(选人对话框)，手写留言本
    /// </summary>
    public static string GetUserNameElementAttrForSelection(long offjoboid, long oloid, bool inecos, bool dbqt)
    {
        string className = "";
        string title = "";

        // oloid above 0 marks an online user. An online user who is also off the job gets one of
        // two off-job classes, chosen by inecos, plus the off-job title. An offline user gets a
        // class and title only when off the job.
        if (oloid > 0)
        {
            if (offjoboid > 0)
            {
                title = "该用户已离岗";
                if (inecos)
                {
                    className = "usernameoffjobecos";
                }
                else
                {
                    className = "usernameoffjobol";
                }
            }
            else if (inecos)
            {
                className = "usernameinecos";
            }
            else
            {
                className = "usernameonline";
            }
        }
        else if (offjoboid > 0)
        {
            title = "该用户已离岗";
            className = "usernameoffjob";
        }

        // dbqt picks double or single quotes around attribute values. For example, an online user
        // with inecos false and dbqt true gets class="usernameonline", with a space on each side.
        string bqt = dbqt ? "\"" : "'";
        string attrsHmtl = "";
        if (className.Length > 0)
        {
            attrsHmtl += string.Format(" class={0}{1}{0} ", bqt, className);
        }
        if (title.Length > 0)
        {
            attrsHmtl += string.Format(" title={0}{1}{0} ", bqt, title);
        }

        // An offline, on-the-job user gets no attributes, so the result is "".
        if (string.IsNullOrEmpty(attrsHmtl))
        {
            return "";
        }
        
        return attrsHmtl;
    }

    /// <summary>
    /// 取带有登录状态的用户名称显示样式指定到 Label 控件
    /// </summary>
    public static void SetUserNameLabelAttrForSelection(ref Label label, long offjoboid, long oloid, bool inecos)
    {
        // Same class and title choice as GetUserNameElementAttrForSelection, applied to the label.
        // When nothing applies, the label's existing CssClass and ToolTip are left as they were.
        string className = "";
        string title = "";

        if (oloid > 0)
        {
            if (offjoboid > 0)
            {
                title = "该用户已离岗";
                if (inecos)
                {
                    className = "usernameoffjobecos";
                }
                else
                {
                    className = "usernameoffjobol";
                }
            }
            else if (inecos)
            {
                className = "usernameinecos";
            }
            else
            {
                className = "usernameonline";
            }
        }
        else if (offjoboid > 0)
        {
            title = "该用户已离岗";
            className = "usernameoffjob";
        }

        if (className.Length > 0)
        {
            label.CssClass = className;
        }
        if (title.Length > 0)
        {
            label.ToolTip = title;
        }
    }

    public static DataView GetPostUsersDataViewByOffJobStateAndPriority(DataTable dt, long postOID, bool doNotCheckOffJob, bool firstOnJobUserOnly)
    {
        if (dt == null)
        {
            return null;
        }

        if (dt.Rows.Count == 0)
        {
            // An empty table returns its DefaultView without any filter or sort applied here.
            return dt.DefaultView;
        }

        // A new DataView is used, so the table's DefaultView filter and sort are left unchanged.
        DataView dv = new DataView();
        dv.Table = dt;
        dv.RowFilter = string.Format("postoid = {0}", postOID);
        dv.Sort = "userpriority, oid";

        // 如果不区分离岗情况，除了有优先级以外没有按在岗排序
        if (doNotCheckOffJob || dv.Count == 0 || Convert.ToInt32(dv[0]["assignfirstuser"]) == 0)
        {
            // The on-job logic is skipped when doNotCheckOffJob is set, when the post has no rows,
            // or when the first row's assignfirstuser is 0.
            return dv;
        }

        // 分岗情况实现的方案是把第一个有优先级，且为在岗的用户提到第一，离岗的去了，如果查询只得到离岗的则保留离岗的，
        // 
        // 该方案满足几个客户需求，先找到在岗的，找到就不要离岗的，只找到离岗而没有找到在岗的就都显示，离岗站在第一位，
        // 这样保持排序的一致性
        //
        dv.RowFilter = string.Format("postoid = {0} and useroffjoboid = 0", postOID);
        // useroffjoboid 0 marks an on-job user. If the post has none, firstOnJobUserOnly returns
        // the empty view; otherwise the filter goes back to all of the post's users, off-job ones
        // included.
        if (dv.Count == 0)
        {
            if (firstOnJobUserOnly)
            {
                return dv;
            }
            else // 没有找到，则显示全部
            {
                dv.RowFilter = string.Format("postoid = {0}", postOID);
                return dv;
            }
        }

        if (firstOnJobUserOnly)
        {
            // The view is narrowed to the single top on-job user, picked by the priority sort.
            // Without firstOnJobUserOnly only on-job users remain, still in priority order.
            long userOID = Convert.ToInt64(dv[0]["oid"]);
            dv.RowFilter = string.Format("postoid = {0} and oid = {1}", postOID, userOID);
        }

        return dv;
    }

    #region 2007.08.09 重写 方法从 CActProc.cs 中移植过来
    /// <summary>
    /// 根据业务编号获取对应的通知编号
    /// </summary>
    /// <param name="procOID">业务编号</param>
    /// <returns>通知编号，没有找到就返回0</returns>
    public static long GetNoticeOID(long procOID)
    {
        // Takes the oid of the first frm_elecnotice row for the process; no row gives 0.
        object val = _dbHelper.ExecuteScalar(string.Format(
            "select oid from frm_elecnotice where processoid = {0}", procOID));
        if (val == null)
        {
            return 0;
        }

        return Convert.ToInt64(val.ToString());
    }

    public static string[] GetBizDefNameVersion(long bizDefOID, int cutNameByteLen)
    {
        // Both names default to a fixed text when the definition row is missing; otherwise both
        // use the form 【name】v<version>.
        string shortName = "固定流程";
        string fullName = "固定流程";
        DataSet ds = _dbHelper.ExecuteDataSet(string.Format(
           "select t.name, t.version from eng_businessdefinition t where t.oid = {0}", bizDefOID));

        if (ds.Tables[0].Rows.Count > 0)
        {
            string name = ds.Tables[0].Rows[0][0].ToString();
            string version = ds.Tables[0].Rows[0][1].ToString();
            // cutNameByteLen above 0 shortens only the short name, by byte length, through
            // BaseHelper.GetSubStringByByteLen, passing an ellipsis as the last argument. 0 or
            // less keeps the full name in both. The array holds the short name first, then the
            // full name.
            shortName = string.Format("【{0}】v{1}", cutNameByteLen > 0 ? BaseHelper.GetSubStringByByteLen(name, 0, cutNameByteLen, "…") : name, version);
            fullName = string.Format("【{0}】v{1}", name, version);
        }

        return new string[] { shortName, fullName };
    }

    #endregion


    #region ASWPX3.0迁移时改写函数
    /// <summary>
    /// 获取httprequest中的form表单参数.
    /// 使用该方法的时候需要关闭浏览器抛出错误选项
    /// </summary>
    /// <param name="request">httprequest请求对象</param>
    /// <param name="contentEncoding">编码类型</param>
    /// <returns>返回form表单中name和value的对应集合</returns>
    public static Dictionary<string, string> GetFormValuesInHttpRequest(HttpRequest request, System.Text.Encoding contentEncoding)
    {
        return BaseHelper.WebGetFormValuesInHttpRequest(contentEncoding);
    }
    #endregion

    #region 首页和“待办事项”相关方法

    /// <summary>
    /// 取根机构中最高级别岗位上的用户编号，放在 Session，选人对话框和手写留言本要用
    /// </summary>
    public static void SetTopMostUserOIDs()
    {
        try
        {
            // Selects live users who hold a non-deleted post in department 5000 whose underlying
            // post is not deleted, has levelno above 10 and equals the largest levelno in
            // eng_underlyingpost. Rows come out in user orderid order.
            string sql = "select distinct t4.oid, t4.orderid " +
                         "from eng_actualpost t1 inner join eng_underlyingpost t2 " +
                         "on t1.underlyingpostoid = t2.oid and " +
                            "t2.isdeleted = 0 and t2.levelno > 10 inner join eng_userpost t3 " +
                         "on t1.oid = t3.postoid inner join eng_user t4 on t3.useroid = t4.oid and t4.delflag = 0 " +
                         "where t1.departmentoid = 5000 and t1.isdeleted = 0 " +
                            "and t2.levelno = (select max(levelno) from eng_underlyingpost) " +
                         "order by t4.orderid";

            DataSet ds = _dbHelper.ExecuteDataSet(sql);

            List<long> lstTopMostUserOIDs = new List<long>();
            // Contains keeps only the first occurrence of each OID, preserving the SQL order.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                long userOID = Convert.ToInt64(row["oid"]);
                if (!lstTopMostUserOIDs.Contains(userOID))
                {
                    lstTopMostUserOIDs.Add(userOID);
                }
            }

            // Stored as List<long>, the type TopMostUserOIDs casts back to. On any error the
            // session key keeps its previous value.
            HttpContext.Current.Session["TopMostUserOIDs"] = lstTopMostUserOIDs;
        }
        catch
        {
        }
    }

    #endregion

    #region 2007.08.31
    //取当前用户可以管理的机构树顶部节点数据
    public static DeptData GetFirstDeptThatCurrentUserCanManage(string rightName, string rootRightName)
    {
        // A user in TopMostUserOIDs gets a root node built here, with no rights query; its short
        // name comes from the eng_department row with oid 5000.
        if (TopMostUserOIDs.Contains(CurrentUserOID))
        {
            DeptData dd = new DeptData();
            dd.OID = PublicAssistant.RootDeptOID;
            dd.parentOID = 0;
            dd.shortName = _dbHelper.ExecuteScalar("select shortname from eng_department where oid = 5000").ToString();
            dd.levelNO = 1;
            dd.isGroup = false;
            dd.isDeleted = false;
            dd.orderID = 0;
            dd.pathName = dd.shortName;

            return dd;
        }

        // Otherwise the first entry of the sorted list of managed departments, or null when the
        // user manages none.
        List<DeptData> lst = GetDeptsThatCurrentUserCanManage(rightName, rootRightName);
        if (lst.Count > 0)
        {
            return lst[0];
        }

        return null;
    }

    public static List<DeptData> GetDeptsThatCurrentUserCanManage(string rightName, string rootRightName)
    {
        // Cached per session under MNGDepts followed by both right names; for example, rights "A"
        // and "B" use key MNGDeptsAB. The cached list is not rebuilt when rights change during the
        // session.
        string sesnm = string.Format("MNGDepts{0}{1}", rightName, rootRightName);
        try
        {

            if (HttpContext.Current.Session[sesnm] == null)
            {
                List<DeptData> l = new List<DeptData>();

                System.Data.DataTable dt = PublicAssistant.GetRootDeptsThatUserHasRight(CurrentUserOID, rightName, rootRightName);

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataView dv = dt.DefaultView;
                    // Deleted departments are dropped, and the rest are sorted by isgroup,
                    // levelno, orderid and oid, so rows with isgroup 0 and lower levelno come
                    // first.
                    dv.RowFilter = "isdeleted = 0";
                    dv.Sort = "isgroup, levelno, orderid, oid";

                    foreach (DataRowView drv in dv)
                    {
                        DeptData d = new DeptData();
                        d.OID = long.Parse(drv["oid"].ToString());
                        d.parentOID = 0;
                        // A DBNull parentoid stays 0, and a DBNull orderid leaves orderID
                        // unassigned.
                        if (drv["parentoid"] != System.DBNull.Value)
                        {
                            d.parentOID = long.Parse(drv["parentoid"].ToString());
                        }
                        d.shortName = drv["shortname"].ToString();
                        d.levelNO = int.Parse(drv["levelno"].ToString());
                        d.isGroup = (int.Parse(drv["isgroup"].ToString()) != 0);
                        d.isDeleted = (int.Parse(drv["isdeleted"].ToString()) != 0);
                        if (drv["orderid"] != System.DBNull.Value)
                        {
                            d.orderID = int.Parse(drv["orderid"].ToString());
                        }
                        d.pathName = drv["deptpath"].ToString();

                        l.Add(d);
                    }
                }

                HttpContext.Current.Session[sesnm] = l;
            }
        }
        catch
        {
            // Any failure caches an empty list, so the user sees no manageable departments for the
            // rest of the session.
            HttpContext.Current.Session[sesnm] = new List<DeptData>();
        }
        return (List<DeptData>)HttpContext.Current.Session[sesnm];
    }
    #endregion

    /// <summary>
    /// 取从前台输入的工作重要性枚举，-1 表示"不限"，非负的直接转换
    /// </summary>
    /// <param name="ddl">下拉菜单控件</param>
    /// <returns>如果是"不限"则返回 null，否则返回枚举</returns>
    public static WorkImportance? GetWorkImportanceInDDL(DropDownList ddl)
    {
        // SelectedValue must parse as an integer. A negative value means no filter and gives null;
        // any other value is cast to WorkImportance as is.
        int v = int.Parse(ddl.SelectedValue);
        if (v < 0)
        {
            return null;
        }
        return (WorkImportance)v;
    }

    /// <summary>
    /// 取从前台输入的工作重要性，如果是"不限"则返回 null，否则返回输入值
    /// </summary>
    /// <param name="ddl">下拉菜单控件</param>
    /// <returns>如果是"不限"则返回 null，否则返回输入值</returns>
    public static object GetWorkImportanceForCommValInDDL(DropDownList ddl)
    {
        int v = int.Parse(ddl.SelectedValue);

        if (v < 0)
        {
            return null;
        }

        return v;
    }

    /// <summary>
    /// 取从前台输入的工作重要性，如果是"不限"则返回 -1，否则返回输入值
    /// </summary>
    /// <param name="ddl">下拉菜单控件</param>
    /// <returns>如果是"不限"则返回 -1，否则返回输入值</returns>
    public static int GetWorkImportanceIntInDDL(DropDownList ddl)
    {
        // Every negative selection becomes -1; for example, -5 gives -1.
        int v = int.Parse(ddl.SelectedValue);

        if (v < 0)
        {
            return -1;
        }

        return v;
    }

    /// <summary>
    /// 取重要性等级类名
    /// </summary>
    /// <param name="importance">传入工作重要性</param>
    /// <param name="isLink">传入指明链接样式还文字样式</param>
    /// <param name="delayed">是否红色重要性级别</param>
    /// <returns>重要性等级类名</returns>
    public static string getClassNameByImportance(int importance, bool isLink, bool delayed)
    {
        // The class is wkimp, or wkimp_L for a link, followed by the level, with an r suffix when
        // delayed; for example, importance 2, a link and delayed give wkimp_L2r.
        if (isLink)
        {
            if (delayed)
            {
                return string.Format("wkimp_L{0}r", importance);
            }
            else
            {
                return string.Format("wkimp_L{0}", importance);
            }
        }
        else
        {
            if (delayed)
            {
                return string.Format("wkimp{0}r", importance);
            }
            else
            {
                return string.Format("wkimp{0}", importance);
            }
        }
    }

    /// <summary>
    /// 取重要性等级 class 自定义属性
    /// </summary>
    /// <param name="importance">传入工作重要性</param>
    /// <param name="isLink">传入指明链接样式还文字样式</param>
    /// <param name="delayed">是否红色重要性级别</param>
    /// <param name="defclass">默认类名</param>
    /// <returns>重要性等级类名</returns>
    public static string getClassAttrByImportance(int importance, bool isLink, bool delayed, string defclass)
    {
        // Importance 0 or below uses defclass. A null defclass gives no attribute, and a non-blank
        // one is trimmed into the class attribute. A blank defclass falls through to the
        // importance class, for example wkimp0. Importance above 0 ignores defclass.
        if (importance <= 0 && defclass == null)
        {
            return "";
        }

        if (importance <= 0 && defclass.Trim() != "")
        {
            return string.Format("class=\"{0}\"", defclass.Trim());
        }

        return string.Format("class=\"{0}\"", getClassNameByImportance(importance, isLink, delayed));
    }

    /// <summary>
    /// 设置重要性等级类名
    /// </summary>
    /// <param name="ctrl">控件</param>
    /// <param name="importance">传入工作重要性</param>
    /// <param name="isLink">传入指明链接样式还文字样式</param>
    /// <param name="delayed">是否红色重要性级别</param>
    /// <param name="defclass">默认类名</param>
    public static void setClassNameByImportance(WebControl ctrl, int importance, bool isLink, bool delayed, string defclass)
    {
        // Same decision as getClassAttrByImportance, applied to ctrl.CssClass; the null-defclass
        // case keeps the control's current class.
        if (importance <= 0 && defclass == null)
        {
            return;
        }

        if (importance <= 0 && defclass.Trim() != "")
        {
            ctrl.CssClass = defclass.Trim();
            return;
        }

        ctrl.CssClass = getClassNameByImportance(importance, isLink, delayed);
    }

    public static string getSubStrAfterLast(string s, string search)
    {
        return BaseHelper.GetSubStringAfterLastOf(s, search);
    }

    #region 流程工作统计表相关

    /// <summary>
    /// 取评分的总分
    /// </summary>
    /// <returns>总分</returns>
    public static int GetEvalTotalScore()
    {
        string sql = null;
        // Both database types call a stored function, with Oracle using the select-from-dual form.
        // Convert.ToInt32 turns a null object into 0.
        if (_dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            sql = "select pkg_biz_common.fungetevaltotalscore from dual";
        }
        else
        {
            sql = "select dbo.PKG_BIZ_COMMON_funGetEvalTotalScore()";
        }

        return Convert.ToInt32(_dbHelper.ExecuteScalar(sql));
    }

    /// <summary>
    /// 格式化评分
    /// </summary>
    /// <param name="totalScore">数据库提供的总得分,暂认为只有 1、10、20 三种情况,需要扩充时请改为单一返回数据的函数绑定到控件中显示和保存</param>
    /// <param name="score">评分</param>
    /// <returns>格式化后的评分</returns>
    public static string FormatEvalScore(int totalScore, float score)
    {
        // The number of decimals follows the total: 1 gives two decimals, 10 gives one, and any
        // other total gives none. For example, score 7.26 shows as 7.26, 7.3 and 7 respectively.
        if (totalScore == 1)
        {
            return score.ToString("f2");
        }
        if (totalScore == 10)
        {
            return score.ToString("f1");
        }

        //默认整数，主要用于２０分情况
        return score.ToString("f0");
    }

    #endregion //◆

    #region 将字节数组转换成字符串
    public static string ByteToHexString(byte[] buf)
    {
        return BaseHelper.ByteToHexString(buf);
    }
    #endregion

    /// <summary>
    /// 将十六进制字符串 转 字节数组 （每两个字符转一个）
    /// </summary>
    public static byte[] HexStringToByte(string hexString)
    {
        return BaseHelper.HexStringToByte(hexString);
    }

    #region 移到eOS.api.js模块的函数
    /// <summary>
    /// 页面参数如果是 0,oid1,oid2,oid3 的方式，则尝试结束相应编辑表单状态
    /// </summary>
    /// <param name="pageArgs">页面参数</param>
    public static void tryEndEditForms(string pageArgs)
    {
        // Appending "" turns null into an empty string before Trim.
        pageArgs += "";
        string pArgs = pageArgs.Trim();

        // Needs at least two comma-separated entries, all parsing to positive numbers; otherwise
        // nothing is called. For example, "5,7,9" calls tryEndEditForm(5, user, 7) and then (5,
        // user, 9), while "5,x,9" returns before any call.
        string[] pArgA = pArgs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (pArgA.Length < 2)
        {
            return;
        }
        List<long> formOIDs = new List<long>();
        foreach (string pArg in pArgA)
        {
            long pArgT;
            long.TryParse(pArg, out pArgT);
            if (pArgT <= 0)
            {
                return;
            }
            else
            {
                formOIDs.Add(pArgT);
            }
        }

        HandlerBll hdbll = new HandlerBll();
        for (int n = 1; n < formOIDs.Count; n++)
        {
            hdbll.tryEndEditForm(formOIDs[0], CurrentUserOID, formOIDs[n]);
        }
    }
    #endregion

    #region 控制台页面

    /// <summary>
    /// 是否允许当前登陆用户删除业务
    /// </summary>
    /// <returns>如果允许删除业务返回真，否则返回假</returns>
    public static bool IsCurrentUserCanDeleteProcess
    {
        get
        {
            return IsCurrentUserHasRight("删除业务权");
        }
    }

    /// <summary>
    /// 是否允许当前登陆用户修改办理时限
    /// </summary>
    /// <returns>如果允许修改办理时限则返回真,否则返回假</returns>
    public static bool IsCurrentUserCanModifyLimitDate
    {
        get
        {
            return IsCurrentUserHasRight("办理时限修改权");
        }
    }

    /// <summary>
    /// 是否允许从机构根结点进入"工作节点流转情况监控"
    /// </summary>
    /// <returns>如果允许进入则返回真，否则返回假</returns>
    public static bool IsCurrentUserCanJKRoot
    {
        get
        {
            // Top-most users skip the session right check for this root-level view; the same
            // pattern repeats in the root-level properties below.
            if (TopMostUserOIDs.Contains(CurrentUserOID))
            {
                return true;
            }

            return IsCurrentUserHasRight("根机构流转监控权");
        }
    }

    /// <summary>
    /// 是否允许从机构根结点进入"工作时间统计"
    /// </summary>
    /// <returns>如果允许进入则返回真，否则返回假</returns>
    public static bool IsCurrentUserCanTJRoot
    {
        get
        {
            if (TopMostUserOIDs.Contains(CurrentUserOID))
            {
                return true;
            }

            return IsCurrentUserHasRight("根机构工作统计权");
        }
    }

    /// <summary>
    /// 是否允许当前登录用户查看高级检索
    /// </summary>
    /// <returns>如果显示则返回真，否则返回假</returns>
    static bool IsCurrentUserCanYWJS
    {
        get
        {
            return IsCurrentUserHasRight("业务检索权(无明细)");
        }
    }

    /// <summary>
    /// 是否允许当前登录用户从机构根结点查看高级检索
    /// </summary>
    /// <returns>如果显示则返回真，否则返回假</returns>
    public static bool IsCurrentUserCanYWJSRoot
    {
        get
        {
            if (TopMostUserOIDs.Contains(CurrentUserOID))
            {
                return true;
            }
            return IsCurrentUserHasRight("根机构业务检索权");
        }
    }

    /// <summary>
    /// 是否允许当前登录用户查看延时统计
    /// </summary>
    /// <returns>如果显示则返回真，否则返回假</returns>
    static bool IsCurrentUserCanYSTJ
    {
        get
        {
            return IsCurrentUserHasRight("延时统计权(无明细)");
        }
    }

    /// <summary>
    /// 是否允许当前登录用户从机构根结点查看延时统计
    /// </summary>
    /// <returns>如果显示则返回真，否则返回假</returns>
    public static bool IsCurrentUserCanYSTJRoot
    {
        get
        {
            if (TopMostUserOIDs.Contains(CurrentUserOID))
            {
                return true;
            }
            return IsCurrentUserHasRight("根机构延时统计权");
        }
    }

    /// <summary>
    /// 是否允许当前登录用户从机构根结点查看退回次数统计
    /// </summary>
    /// <returns>如果显示则返回真，否则返回假</returns>
    public static bool IsCurrentUserCanTHTJRoot
    {
        get
        {
            if (TopMostUserOIDs.Contains(CurrentUserOID))
            {
                return true;
            }

            return IsCurrentUserHasRight("根机构退回次数统计权");
        }
    }

    #endregion

    /// <summary>
    /// 当前允许的最大请求长度(KB)
    /// </summary>
    public static int CurrentMaxRequestLengthInKB
    {
        get
        {
            return BaseHelper.WebCurrentMaxRequestLengthInKB;
        }
    }

    /// <summary>
    /// 指定以MB为单位的字符串展示
    /// </summary>
    public static string CurrentMaxRequestLengthStringInMB
    {
        get
        {
            // Multiplies by 1024 so the formatter gets bytes; for example, 4096 KB becomes
            // 4194304.
            return BaseHelper.FormatFileSizeInMB(CurrentMaxRequestLengthInKB * 1024);
        }
    }

    //定义的通用的Html格式化字符串
    public static string HtmlFmtInfoSpan
    {
        get
        {
            // Composite format strings with {0} for the content. The content is inserted as is,
            // which is why ClearResponseAndShowError encodes it first.
            return @"<span style=""font-size: 11pt;"">{0}</span>";
        }
    }
    public static string HtmlFmtErrorSpan
    {
        get
        {
            return @"<span style=""font-size: 11pt; color: Red"">{0}</span>";
        }
    }

    public static string HtmlFmtInfoSpan9pt
    {
        get
        {
            return @"<span style=""font-size: 9pt;"">{0}</span>";
        }
    }
    public static string HtmlFmtErrorSpan9pt
    {
        get
        {
            return @"<span style=""font-size: 9pt; color: Red"">{0}</span>";
        }
    }

    public static string HtmlFmtInfoSpan10pt
    {
        get
        {
            return @"<span style=""font-size: 10pt;"">{0}</span>";
        }
    }
    public static string HtmlFmtErrorSpan10pt
    {
        get
        {
            return @"<span style=""font-size: 10pt; color: Red"">{0}</span>";
        }
    }

    public static string JSFormatString
    {
        get
        {
            return "<script type=\"text/javascript\">{0}</script>";
        }
    }
    public static string JSFormatStringWithinTryCatch
    {
        get
        {
            // Doubled braces are format escapes, so after string.Format the content ends up inside
            // try{ ... }catch(e){}.
            return "<script type=\"text/javascript\">try{{ {0} }}catch(e){{}}</script>";
        }
    }

    //首页跳转设置的cookie
    public static string FirstPageCookieName
    {
        get
        {
            // The name includes the current user OID, so each user in a browser has a separate
            // cookie; with no session user the name ends in 0.
            return string.Format("_eco_c_h24_{0}", CurrentUserOID);
        }
    }

    public static string CurrentUserID
    {
        get
        {
            // Trimmed and lower-cased; a missing or blank session value gives "".
            if (HttpContext.Current.Session["UserId"] != null &&
                HttpContext.Current.Session["UserId"].ToString().Trim() != "")
            {
                return HttpContext.Current.Session["UserId"].ToString().Trim().ToLower();
            }

            return "";
        }
    }

    public static long CurrentUserOID
    {
        get
        {
            // A missing session value or unparsable text gives 0.
            if (HttpContext.Current.Session["UserOid"] == null)
            {
                return 0;
            }

            long userOID;
            long.TryParse(HttpContext.Current.Session["UserOid"].ToString(), out userOID);

            return userOID;
        }
    }

    public static string CurrentUserCNName
    {
        get
        {
            if (HttpContext.Current.Session["UserCNName"] == null)
            {
                return "";
            }

            return HttpContext.Current.Session["UserCNName"].ToString();
        }
    }

    public static long CurrentUserDeptOID
    {
        get
        {
            if (HttpContext.Current.Session["Userdepartmentoid"] == null)
            {
                return 0; //这个值可能大于0或为0
            }

            long deptOID;
            long.TryParse(HttpContext.Current.Session["Userdepartmentoid"].ToString(), out deptOID);

            return deptOID;
        }
    }

    public static string CurrentUserDeptPathName
    {
        get
        {
            if (HttpContext.Current.Session["userDeptPathName"] == null)
            {
                return ""; //这个值可能有内容或空
            }

            return HttpContext.Current.Session["userDeptPathName"].ToString();
        }
    }

    public static string CurrentUserDeptName
    {
        get
        {
            // Trailing backslashes are dropped first, then the part after the last backslash is
            // taken by BaseHelper.GetSubStringAfterLastOf.
            return getSubStrAfterLast(CurrentUserDeptPathName.TrimEnd(new char[] { '\\' }), "\\");
        }
    }

    //公司总经理编号组
    public static List<long> TopMostUserOIDs
    {
        get
        {
            // When SetTopMostUserOIDs has not filled the session, a new empty list comes back.
            // Otherwise the cached list itself is returned, so changes a caller makes to it
            // persist in the session.
            if (HttpContext.Current.Session["TopMostUserOIDs"] == null)
            {
                return new List<long>();
            }

            return (List<long>)HttpContext.Current.Session["TopMostUserOIDs"];
        }
    }

    public static long CurrentUserTopManagerPostInRootDept
    {
        get
        {
            if (HttpContext.Current.Session["CurrentUserTopManagerPostInRootDept"] == null)
            {
                // Looked up once per session and cached, 0 included, so a failed or empty lookup
                // is not retried.
                long deptManagerPostOID = 0; //没有查到权限

                //没有缓存则查表
                try
                {
                    deptManagerPostOID = PublicAssistant.GetUserTopManagerPostInRootDept(CurrentUserOID);
                }
                catch
                {
                }

                HttpContext.Current.Session["CurrentUserTopManagerPostInRootDept"] = deptManagerPostOID;
            }

            // Any other writer of this key must store a long, or the unboxing cast throws.
            return (long)HttpContext.Current.Session["CurrentUserTopManagerPostInRootDept"];
        }
    }

    //外部链接授权登录标记
    public static bool IsLoginFromExtLinks
    {
        get
        {
            if (HttpContext.Current.Session["LoginFromExtLinks"] == null)
            {
                return false;
            }

            return HttpContext.Current.Session["LoginFromExtLinks"].ToString() == "1";
        }
    }

    // 监控视角用户编号，默认和当前用户一样
    public static long RefUserOIDForMonitor
    {
        get
        {
            if (HttpContext.Current.Session["RefUserOIDForMonitor"] == null)
            {
                return CurrentUserOID; //默认就是当前用户
            }

            // The stored session value must be a boxed long, because the unboxing cast fails for
            // an int or a string.
            return (long)HttpContext.Current.Session["RefUserOIDForMonitor"];
        }
    }


    // 客户端监视器宽度
    public static int ClientScreenWidth
    {
        get
        {
            // A missing or non-numeric session value gives 0; ClientScreenHeight follows the same
            // rule.
            if (HttpContext.Current.Session["ClientScreenWidth"] == null)
            {
                return 0;
            }

            int w;
            int.TryParse(HttpContext.Current.Session["ClientScreenWidth"].ToString(), out w);
            return w;
        }
    }

    // 客户端监视器高度
    public static int ClientScreenHeight
    {
        get
        {
            if (HttpContext.Current.Session["ClientScreenHeight"] == null)
            {
                return 0;
            }

            int h;
            int.TryParse(HttpContext.Current.Session["ClientScreenHeight"].ToString(), out h);
            return h;
        }
    }


    public static int BufferSizeForWriteFile
    {
        get
        {


            // Configured in KB with default 10 and a floor of 1, returned in bytes. For example, 0
            // or -3 gives 1024 and 64 gives 65536.
            int BufferSizeForWriteFile = ParseConfigInt32("BufferSizeInKBForWriteFile", 10);

            if (BufferSizeForWriteFile < 1)
            {
                BufferSizeForWriteFile = 1;
            }

            return BufferSizeForWriteFile * 1024;
        }
    }

    public static int BufferSizeForWriteBuffer
    {
        get
        {
            // Same rule as BufferSizeForWriteFile, with its own setting.
            int BufferSizeForWriteBuffer = ParseConfigInt32("BufferSizeInKBForWriteBuffer", 10);

            if (BufferSizeForWriteBuffer < 1)
            {
                BufferSizeForWriteBuffer = 1;
            }

            return BufferSizeForWriteBuffer * 1024;
        }
    }

    public static int nEnableAllCovering
    {
        get
        {
            // 0/1 integer form of a boolean setting, like the n_ properties below.
            return ParseConfigBoolean("EnableAllCovering", false) ? 1 : 0;
        }
    }


    /// <summary>
    /// 是否使用新式菜单系统
    /// </summary>
    public static bool newui
    {
        get
        {

            return ParseConfigBoolean("newui", true);

        }
    }

    /// <summary>
    /// 是否使用新式菜单系统
    /// </summary>
    public static int n_newui
    {
        get
        {
            return newui ? 1 : 0;
        }
    }

    /// <summary>
    /// 是否直接打开附件
    /// </summary>
    public static bool viewAttachInDialog
    {
        get
        {
            return ParseConfigBoolean("viewAttachInDialog", true);
        }
    }

    /// <summary>
    /// 是否直接打开附件
    /// </summary>
    public static int n_viewAttachInDialog
    {
        get
        {
            return viewAttachInDialog ? 1 : 0;
        }
    }

    /// <summary>
    /// 结果传阅单中“工作详情页面是否以弹出框形式打开,显示附件”
    /// </summary>
    public static bool viewWorkUIAttachInDialog
    {
        get
        {
            // True only when viewWorkInDialog and viewAttachInDialog are both true, and each
            // defaults to true.
            if (!viewWorkInDialog)
            {
                return false;
            }

            return viewAttachInDialog;
        }
    }

    /// <summary>
    /// 结果传阅单中“工作详情页面是否以弹出框形式打开,显示附件”
    /// </summary>
    public static int n_viewWorkUIAttachInDialog
    {
        get
        {
            return viewWorkUIAttachInDialog ? 1 : 0;
        }
    }

    /// <summary>
    /// 是否直接打开工作详情
    /// </summary>
    public static bool viewWorkInDialog
    {
        get
        {
            return ParseConfigBoolean("viewWorkInDialog", true);
        }
    }

    /// <summary>
    /// 是否直接打开工作详情
    /// </summary>
    public static int n_viewWorkInDialog
    {
        get
        {
            return viewWorkInDialog ? 1 : 0;
        }
    }


    /// <summary>
    /// 尝试判断是否是通过ECOS的DTC即自定义浏览器访问该页面
    /// </summary>
    public static bool isInECOS
    {
        get
        {
            // Only the session string "1" under Incustombrowse counts as true.
            if (HttpContext.Current.Session["Incustombrowse"] != null &&
              HttpContext.Current.Session["Incustombrowse"].ToString() == "1")
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 尝试判断是否是通过ECOS的DTC即自定义浏览器访问该页面
    /// </summary>
    public static int n_isInECOS
    {
        get
        {
            return isInECOS ? 1 : 0;
        }
    }


    /// <summary>
    /// 提供调试信息输出
    /// </summary>
    public static bool debugui
    {
        get
        {
            return ParseConfigBoolean("debugui", false);
        }
    }

    /// <summary>
    /// 提供调试信息输出
    /// </summary>
    public static int n_debugui
    {
        get
        {
            return debugui ? 1 : 0;
        }
    }



    /// <summary>
    /// 否决按钮名称
    /// </summary>
    public static string procresult0
    {
        get
        {
            // A missing or blank setting falls back to a fixed label; otherwise the trimmed
            // setting is used. procresult1 follows the same rule.
            string val = ConfigurationManager.AppSettings["procresult0"] + "";
            val = val.Trim();
            return val == "" ? "不通过" : val;
        }
    }

    /// <summary>
    /// 同意按钮名称
    /// </summary>
    public static string procresult1
    {
        get
        {
            string val = ConfigurationManager.AppSettings["procresult1"] + "";
            val = val.Trim();
            return val == "" ? "通过" : val;
        }
    }


    /// <summary>
    /// 数据库记录中记录的最大标识
    /// </summary>
    public static long lastOldOID
    {
        get
        {
            long lastOID = ParseConfigInt64("lastOldOID", 0);

            // A negative configured value is returned as 0; lastOldOIDForOldJSForm does the same.
            if (lastOID >= 0)
            {
                return lastOID;
            }

            return 0;
        }
    }
    public static long lastOldOIDForOldJSForm
    {
        get
        {
            long lastOID = ParseConfigInt64("lastOldOIDForOldJSForm", 0);

            if (lastOID >= 0)
            {
                return lastOID;
            }

            return 0;
        }
    }

    /// <summary>
    /// 当前WEB服务器名称，是个域名或UNC名或IP地址
    /// </summary>
    public static string WebServerAddress
    {
        get
        {
            return BaseHelper.WebServerAddress;
        }
    }

    /// <summary>
    /// 应用虚拟Aspx发布地址
    /// </summary>
    public static string WebRootVirtualPath
    {
        get
        {
            return BaseHelper.WebRootVirtualPath;
        }
    }

    /// <summary>
    /// 应用主目录的完全URL地址
    /// </summary>
    public static string WebRootFullUrl
    {
        get
        {
            return BaseHelper.WebRootFullUrl;
        }
    }

    /// <summary>
    /// 应用服务器的CONTEXT FOLDER的根(URL级)
    /// </summary>
    public static string WebSiteRootFullUrl
    {
        get
        {
            return BaseHelper.WebSiteRootFullUrl;
        }
    }

    /// <summary>
    /// 应用主目录的完全路径
    /// </summary>
    public static string WebRootPhysicalPath
    {
        get
        {
            return BaseHelper.WebRootPhysicalPath;
        }
    }


    /// <summary>
    /// 流程管理附件系统根目录的完全URL地址
    /// </summary>
    public static string ecoFSRootFullUrl
    {
        get
        {
            // Outside a request the URL is "".
            if (HttpContext.Current == null || HttpContext.Current.Request == null)
            {
                return "";
            }

            // The root name is read once per session from the system configuration and cached with
            // surrounding slashes and spaces removed; for example, " /files/ " gives <site
            // root>/files. A failed read caches "", giving a URL that ends in a slash.
            if (HttpContext.Current.Session["ECOWeb.FSRootName"] == null)
            {
                string str = "";
                try
                {
                    Configuration config = SysBizString.Instance.ECOSConfiguration;

                    str = SysBizString.Instance.GetConfigVal(config, "ECOWeb.FSRootName");

                    str = str + "";
                    str = str.Trim().TrimStart(new char[] { '/' }).TrimEnd(new char[] { '/' }).Trim();
                }
                catch
                {
                }
                HttpContext.Current.Session["ECOWeb.FSRootName"] = str;//缓存
            }

            return string.Format("{0}/{1}", WebSiteRootFullUrl, HttpContext.Current.Session["ECOWeb.FSRootName"]);
        }
    }


    /// <summary>
    /// 最大选人数（0 表示不限）
    /// </summary>
    public static long xbizDataMaxSelUserCount
    {
        get
        {
            long cnt = ParseConfigInt64("xbizDataMaxSelUserCount", 0);

            // A negative configured value is treated as 0.
            if (cnt >= 0)
            {
                return cnt;
            }

            return 0;
        }
    }

    /// <summary>
    /// 最大页面尺寸（0 表示不限）
    /// </summary>
    public static int xbizDataMaxPageSize
    {
        get
        {
            // Default 100 when unset; a negative value becomes 0.
            int cnt = ParseConfigInt32("xbizDataMaxPageSize", 100);

            if (cnt >= 0)
            {
                return cnt;
            }

            return 0;
        }
    }

    /// <summary>
    /// 源字段中会引发功能异常的内置字段必须删除，数据管理中这些字段不允许在界面上被定义或修改
    /// </summary>
    public static List<string> xbizDataBuildInCols
    {
        get
        {
            List<string> cols = new List<string>();
            // Parsed again on every access. Entries are comma-separated, trimmed, upper-cased and
            // de-duplicated, with blanks skipped; for example, "id, Id ,name,," gives ID and NAME.
            string val = ConfigurationManager.AppSettings["xbizDataBuildInCols"] + "";
            val = val.Trim();
            if (val == "")
            {
                return cols;
            }

            string[] cs = val.Split(new char[] { ',' });
            foreach (string c in cs)
            {
                if (c.Trim() != "" && !cols.Contains(c.Trim().ToUpper()))
                {
                    cols.Add(c.Trim().ToUpper());
                }
            }

            return cols;
        }
    }


    /// <summary>
    /// 如果属性名称和该配置项匹配，该属性不出现在查询界面上
    /// </summary>
    public static List<string> xbizDataQueryableBuildInCols
    {
        get
        {
            List<string> cols = new List<string>();
            // Same parsing as xbizDataBuildInCols.
            string val = ConfigurationManager.AppSettings["xbizDataQueryableBuildInCols"] + "";
            val = val.Trim();
            if (val == "")
            {
                return cols;
            }

            string[] cs = val.Split(new char[] { ',' });
            foreach (string c in cs)
            {
                if (c.Trim() != "" && !cols.Contains(c.Trim().ToUpper()))
                {
                    cols.Add(c.Trim().ToUpper());
                }
            }

            return cols;
        }
    }

    public static List<string> xbizDataQueryableBuildInColNames
    {
        get
        {
            List<string> cols = new List<string>();
            // Same parsing as xbizDataBuildInCols.
            string val = ConfigurationManager.AppSettings["xbizDataQueryableBuildInColNames"] + "";
            val = val.Trim();
            if (val == "")
            {
                return cols;
            }

            string[] cs = val.Split(new char[] { ',' });
            foreach (string c in cs)
            {
                if (c.Trim() != "" && !cols.Contains(c.Trim().ToUpper()))
                {
                    cols.Add(c.Trim().ToUpper());
                }
            }

            return cols;
        }
    }

    /// <summary>
    /// 最大导出行数(0 表示不限)
    /// </summary>
    public static int maxExportRows
    {
        get
        {
            int cnt = ParseConfigInt32("maxExportRows", 0);

            if (cnt >= 0)
            {
                return cnt;
            }

            return 0;
        }
    }

    /// <summary>
    /// 在数据管理模块中不使用的机构类型分类
    /// </summary>
    public static List<long> ExcludeDeptCatOIDs
    {
        get
        {
            List<long> exclCats = new List<long>();
            string val = ConfigurationManager.AppSettings["ExcludeDeptCatOIDs"] + "";
            val = val.Trim();
            if (val == "")
            {
                return exclCats;
            }

            // Semicolon-separated. Entries that fail to parse, are 0 or below, or repeat are
            // dropped; for example, "3;x;-1;3;8" gives 3 and 8.
            string[] cs = val.Split(new char[] { ';' });
            long c;
            foreach (string d in cs)
            {
                if (long.TryParse(d, out c) && c > 0 && !exclCats.Contains(c))
                {
                    exclCats.Add(c);
                }
            }

            return exclCats;
        }
    }


    /// <summary>
    /// 任务附件根目录
    /// </summary>
    public static string TaskAttachRootFolder
    {
        get
        {
            if (HttpContext.Current == null || HttpContext.Current.Request == null)
            {
                return "";
            }

            // Files\Tasks two levels above the application's physical path, with the .. segments
            // left unresolved in the string; outside a request the result is "".
            return HttpContext.Current.Request.PhysicalApplicationPath.TrimEnd(new char[] { '\\' }) + @"\..\..\Files\Tasks";
        }
    }


    /// <summary>
    /// 通知附件根目录
    /// </summary>
    public static string NoticeAttachRootFolder
    {
        get
        {
            string val = "";
            val = ConfigurationManager.AppSettings["noticeattachroot"] + "";
            // A configured noticeattachroot loses trailing backslashes. Without one, the folder
            // defaults to Files\Notice two levels above the application path.
            val = val.Trim().TrimEnd(new char[] { '\\' }).Trim();
            if (val == "" && HttpContext.Current != null && HttpContext.Current.Request != null)
            {
                val = HttpContext.Current.Request.PhysicalApplicationPath.TrimEnd(new char[] { '\\' }) + @"\..\..\Files\Notice";
            }

            try
            {
                // DirectoryInfo resolves .. segments and makes relative paths absolute, so
                // IsDownloadablePath compares against a full folder. If it throws, for example on
                // an empty value outside a request, the unresolved string is returned.
                DirectoryInfo di = new DirectoryInfo(val);
                val = di.FullName.TrimEnd(new char[] { '\\' });
            }
            catch
            {
            }

            return val;
        }
    }



    /// <summary>
    /// 公共文件柜附件根目录
    /// </summary>
    public static string PubFileRootFolder
    {
        get
        {
            string val = "";
            val = ConfigurationManager.AppSettings["pubfileroot"] + "";
            // Same resolution as NoticeAttachRootFolder, with the setting pubfileroot and the
            // default Files\PubFile.
            val = val.Trim().TrimEnd(new char[] { '\\' }).Trim();
            if (val == "" && HttpContext.Current != null && HttpContext.Current.Request != null)
            {
                val = HttpContext.Current.Request.PhysicalApplicationPath.TrimEnd(new char[] { '\\' }) + @"\..\..\Files\PubFile";
            }

            try
            {
                DirectoryInfo di = new DirectoryInfo(val);
                val = di.FullName.TrimEnd(new char[] { '\\' });
            }
            catch
            {
            }

            return val;
        }
    }


    /// <summary>
    /// 指示统计类报表查询中使用的图表是否需要动画效果
    /// </summary>
    public static bool fcfEnableAnimation
    {
        get
        {

            return ParseConfigBoolean("fcfEnableAnimation", false);

        }
    }

    /// <summary>
    /// 指示统计类报表查询中使用的图表是否需要动画效果
    /// </summary>
    public static int n_fcfEnableAnimation
    {
        get
        {
            return fcfEnableAnimation ? 1 : 0;
        }
    }

    /// <summary>
    /// 当前用户所属二级机构的OID
    /// </summary>
    public static long CurrentUserDeptOIDL2
    {
        get
        {
            if (HttpContext.Current.Session["UserDeptOIDL2"] == null)
            {
                return 0; //这个值可能大于0或为0
            }

            long deptOID;
            long.TryParse(HttpContext.Current.Session["UserDeptOIDL2"].ToString(), out deptOID);

            return deptOID;
        }
    }

    /// <summary>
    /// 当前用户所属二级机构的名称
    /// </summary>
    public static string CurrentUserDeptNameL2
    {
        get
        {
            if (HttpContext.Current.Session["UserDeptNameL2"] == null)
            {
                return ""; //这个值可能有内容或空
            }

            return HttpContext.Current.Session["UserDeptNameL2"].ToString();
        }
    }

    /// <summary>
    /// 获得机构的2层机构OID，如果是根机构则直接返回
    /// </summary>
    /// <param name="deptOID">机构OID</param>
    /// <returns>顶部机构OID</returns>
    public static long getL2DeptOID(long deptOID)
    {
        // The root department maps to itself. Otherwise the first element returned by
        // GetTopDeptOIDByDeptOID2 is converted to long.
        if (deptOID == PublicAssistant.RootDeptOID)
            return PublicAssistant.RootDeptOID;
        object[] o = PublicAssistant.GetTopDeptOIDByDeptOID2(deptOID);
        return Convert.ToInt64(o[0]);
    }

    /// <summary>
    /// 获得机构的2层机构名称，如果机构本身是2层则直接返回这个机构的名称
    /// </summary>
    /// <param name="deptOID">机构OID</param>
    /// <returns>顶部机构名称</returns>
    public static string getL2DeptName(long deptOID)
    {
        // Uses the second element of the same lookup; unlike getL2DeptOID, the root department is
        // not special-cased here.
        object[] o = PublicAssistant.GetTopDeptOIDByDeptOID2(deptOID);
        return o[1].ToString();
    }

    /// <summary>
    /// 生成脚本确认当前窗口必须在对话框中显示，否则退出
    /// </summary>
    /// <param name="page">当前Page对象</param>
    public static void regjsMustInDlg(Page page)
    {
        BaseHelper.WebRegJSMustInDialog();
    }

    /// <summary>
    /// 生成脚本确认当前窗口必须在框架页中显示，否则退出
    /// </summary>
    /// <param name="page">当前Page对象</param>
    public static void regjsMustInFrm(Page page)
    {
        BaseHelper.WebRegJSMustInFrame();
    }

    /// <summary>
    /// 生成脚本确认当前窗口必须在对话框或框架页中显示，否则退出
    /// </summary>
    /// <param name="page">当前Page对象</param>
    public static void regjsMustInDlgOrFrm(Page page)
    {
        BaseHelper.WebRegJSMustInDialogOrFrame();
    }

    /// <summary>
    /// 设置日期输入框只能通过双击选择日期，不能直接输入
    /// </summary>
    /// <param name="txtBox">日期输入框</param>
    public static void regDateTimeTextBoxNoInput(TextBox txtBox)
    {
        // The keydown handler lets Enter (13) and Tab (9) through and returns false for every
        // other key. It shows the alert only when the box is enabled and not read-only.
        txtBox.Attributes["onkeydown"] = "if(event.keyCode==13||event.keyCode==9){return true;}if((!event.srcElement.disabled)&&(!event.srcElement.readOnly)){alert('请双击本输入框来选择日期。');}return false;";
        // blur and double-click call the page functions dtjs_CheckDate and ShowDateControl by
        // name.
        txtBox.Attributes["onblur"] = "dtjs_CheckDate()";
        txtBox.Attributes["ondblclick"] = "ShowDateControl(this)";
        txtBox.ToolTip = "双击选择日期";
    }

    public static string connAndFilter(string ft1, string ft2)
    {
        return BaseHelper.ConnectAndFilters(ft1, ft2);
    }

    public static string connOrFilter(string ft1, string ft2)
    {
        return BaseHelper.ConnectOrFilters(ft1, ft2);
    }

    /// <summary>
    /// 取数据管理中表的结构信息，合并 MIS_TBCOL 中的定义和数据库中的实际结构
    /// </summary>
    /// <param name="tbName">表名</param>
    /// <returns>结构信息表，表名为空时返回 null</returns>
    public static DataTable getMisFormattedSchemaTable(string tbName)
    {
        // Appending "" turns null into an empty string, so a null or blank name returns null.
        tbName += "";
        tbName = tbName.Trim().ToUpper();
        if (tbName == "")
        {
            return null;
        }

        // MIS_TBCOL supplies the dictionary definition in orderid order. The table name is
        // compared upper-cased, with quotes doubled.
        string sql = string.Format("select * from MIS_TBCOL where upper(tablename) = '{0}' order by orderid", tbName.Replace("'", "''"));
        DataTable schemaTable = _dbHelper.ExecuteDataTable(sql);
        // Adds the columns that copySchemaColumnInfo fills from the live schema, plus isbuidin (1
        // when listed in xbizDataBuildInCols) and isindic (1 when the column came from MIS_TBCOL).
        schemaTable.Columns.Add("ColumnOrdinal", typeof(int));
        schemaTable.Columns.Add("ColumnSize", typeof(int));
        schemaTable.Columns.Add("IsKey", typeof(bool));
        schemaTable.Columns.Add("AllowDBNull", typeof(bool));
        schemaTable.Columns.Add("PresumedECODataType", typeof(norviNiaDataType));
        schemaTable.Columns.Add("ECODataType", typeof(norviNiaDataType));
        schemaTable.Columns.Add("IsLong", typeof(bool));
        schemaTable.Columns.Add("NumericPrecision", typeof(int));
        schemaTable.Columns.Add("NumericScale", typeof(int));
        schemaTable.Columns.Add("DataType", typeof(string));
        schemaTable.Columns.Add("DataTypeName", typeof(string));
        schemaTable.Columns.Add("isbuidin", typeof(int));
        schemaTable.Columns.Add("isindic", typeof(int));

        // Read once into a local, because the property parses appSettings again on every access.
        List<string> buildInCols = xbizDataBuildInCols;
        foreach (DataRow row in schemaTable.Rows)
        {
            string colName = row["columnname"].ToString().ToUpper();
            row["tablename"] = row["tablename"].ToString().ToUpper();
            row["columnname"] = colName;
            // AllowDBNull starts true and is overwritten from the live schema when the column is
            // matched below.
            row["AllowDBNull"] = true;
            row["isbuidin"] = buildInCols.Contains(colName) ? 1 : 0;
            row["isindic"] = 1;
        }

        //数据库中的实际结构
        DataTable dbSchemaTable = _dbHelper.GetSchemaTableWithECODataType(tbName, true);
        foreach (DataRow dbRow in dbSchemaTable.Rows)
        {
            string colName = dbRow["ColumnName"].ToString().ToUpper();
            // A live column already defined in MIS_TBCOL gets its database attributes copied into
            // that dictionary row.
            DataRow[] rows = schemaTable.Select(string.Format("columnname = '{0}'", colName));
            if (rows.Length > 0)
            {
                copySchemaColumnInfo(dbRow, rows[0]);
                continue;
            }

            // A column that is not in the dictionary and has no PresumedECODataType is skipped.
            if (dbRow["PresumedECODataType"] == DBNull.Value)
            {
                continue;
            }

            //字典中没有定义的字段
            DataRow newRow = schemaTable.NewRow();
            // New rows get defaults: display name equal to the column name, textbox type 1, not a
            // key column, not hidden, and orderid one past the current row count, so with 5 rows
            // the new one gets 6.
            newRow["tablename"] = tbName;
            newRow["columnname"] = colName;
            newRow["cnname"] = colName;
            newRow["TEXTBOXTYPE"] = 1;
            newRow["ISKEYCOL"] = 0;
            newRow["hidecol"] = 0;
            newRow["orderid"] = schemaTable.Rows.Count + 1;
            copySchemaColumnInfo(dbRow, newRow);
            newRow["isbuidin"] = buildInCols.Contains(colName) ? 1 : 0;
            newRow["isindic"] = 0;
            schemaTable.Rows.Add(newRow);
        }

        //删除数据库中已不存在的字段
        List<DataRow> removedRows = new List<DataRow>();
        // Dictionary rows whose column no longer exists in the database are collected first and
        // removed after the loop, because removing from Rows while enumerating it throws.
        foreach (DataRow row in schemaTable.Rows)
        {
            if (dbSchemaTable.Select(string.Format("columnname = '{0}'", row["columnname"])).Length == 0)
            {
                removedRows.Add(row);
            }
        }
        foreach (DataRow row in removedRows)
        {
            schemaTable.Rows.Remove(row);
        }

        return schemaTable;
    }

    private static void copySchemaColumnInfo(DataRow dbRow, DataRow row)
    {
        row["ColumnOrdinal"] = Convert.ToInt32(dbRow["ColumnOrdinal"]);
        row["ColumnSize"] = dbRow["ColumnSize"];
        // IsKey and IsLong are compared as lower-cased text against "true", so DBNull becomes
        // false.
        row["IsKey"] = dbRow["IsKey"].ToString().ToLower() == "true";
        row["AllowDBNull"] = dbRow["AllowDBNull"];
        row["PresumedECODataType"] = dbRow["PresumedECODataType"];
        row["ECODataType"] = dbRow["ECODataType"];
        // Precision and scale are copied only for numeric columns, and only when they are not
        // DBNull.
        if ((norviNiaDataType)dbRow["PresumedECODataType"] == norviNiaDataType.Numeric)
        {
            if (dbRow["NumericPrecision"] != DBNull.Value)
            {
                row["NumericPrecision"] = Convert.ToInt32(dbRow["NumericPrecision"]);
            }
            if (dbRow["NumericScale"] != DBNull.Value)
            {
                row["NumericScale"] = Convert.ToInt32(dbRow["NumericScale"]);
            }
        }
        row["IsLong"] = dbRow["IsLong"].ToString().ToLower() == "true";
        row["DataType"] = dbRow["DataType"];
        row["DataTypeName"] = dbRow["DataTypeName"];
    }

    public static void tryFocusControl(Page page, string id, bool sel)
    {
        BaseHelper.WebTryFocusControl(id, sel);
    }

    /// <summary>
    /// 临时文件目录
    /// </summary>
    public static string TmpDir
    {
        get
        {
            // Relative to the web root, with .. segments left in the string.
            return string.Format("{0}\\..\\..\\files\\tmp", WebRootPhysicalPath);
        }
    }

    /// <summary>
    /// 最大导入行数(0 表示不限)
    /// </summary>
    public static int maxImportRows
    {
        get
        {
            int cnt = ParseConfigInt32("maxImportRows", 0);

            if (cnt >= 0)
            {
                return cnt;
            }

            return 0;
        }
    }

    /// <summary>
    /// 绑定小时下拉菜单
    /// </summary>
    public static void bindDateTimeHH(DropDownList ddl, int selVal)
    {
        ddl.Items.Clear();
        for (int n = 0; n < 24; n++)
        {
            // Items 00 to 23, so the index equals the hour; an out-of-range selVal selects 00.
            ddl.Items.Add(n.ToString().PadLeft(2, '0'));
        }
        ddl.SelectedIndex = selVal >= 0 && selVal <= 23 ? selVal : 0;
    }

    /// <summary>
    /// 绑定分钟或秒下拉菜单
    /// </summary>
    public static void bindDateTimeMMorSS(DropDownList ddl, int selVal)
    {
        ddl.Items.Clear();
        for (int n = 0; n < 60; n++)
        {
            // Items 00 to 59, so the index equals the value; an out-of-range selVal selects 00.
            ddl.Items.Add(n.ToString().PadLeft(2, '0'));
        }
        ddl.SelectedIndex = selVal >= 0 && selVal <= 59 ? selVal : 0;
    }

    /// <summary>
    /// 从最早的业务开始时间所在年份起绑定年份下拉菜单
    /// </summary>
    public static void bindDateTimeYearByMinProcTime(DropDownList ddl, bool addBlank)
    {
        // Starts at the year of the earliest start time among processes whose state is not 20, or
        // at the current year when the query returns no value.
        DateTime? minStartTime = _dbHelper.ExecuteScalar<DateTime?>("select min(starttime) from eng_process where state <> 20");
        bindDateTimeYear(ddl, minStartTime.HasValue ? minStartTime.Value.Year : DateTime.Now.Year, addBlank);
    }

    /// <summary>
    /// 绑定年份下拉菜单，从指定年份到今年
    /// </summary>
    public static void bindDateTimeYear(DropDownList ddl, int start, bool addBlank)
    {
        ddl.Items.Clear();
        if (addBlank)
        {
            ddl.Items.Add("");
        }

        // The start year is raised to 1900 if lower. Index 0 is selected, which is the blank item
        // when addBlank is set and otherwise the first year.
        if (start < 1900)
        {
            start = 1900;
        }

        for (int year = start; year <= DateTime.Now.Year; year++)
        {
            ddl.Items.Add(year.ToString());
        }
        ddl.SelectedIndex = 0;
    }

    /// <summary>
    /// 绑定月份下拉菜单
    /// </summary>
    public static void bindDateTimeMon(DropDownList ddl, bool addBlank)
    {
        ddl.Items.Clear();
        if (addBlank)
        {
            ddl.Items.Add("");
        }

        // Months 01 to 12, used as both text and value.
        for (int n = 1; n <= 12; n++)
        {
            ddl.Items.Add(n.ToString().PadLeft(2, '0'));
        }
        ddl.SelectedIndex = 0;
    }

    /// <summary>
    /// 从最早的业务开始时间所在年份起绑定中文年份下拉菜单
    /// </summary>
    public static void bindDateTimeYearCHSByMinProcTime(DropDownList ddl, bool addBlank)
    {
        DateTime? minStartTime = _dbHelper.ExecuteScalar<DateTime?>("select min(starttime) from eng_process where state <> 20");
        bindDateTimeYearCHS(ddl, minStartTime.HasValue ? minStartTime.Value.Year : DateTime.Now.Year, addBlank);
    }

    /// <summary>
    /// 绑定中文年份下拉菜单，从指定年份到今年
    /// </summary>
    public static void bindDateTimeYearCHS(DropDownList ddl, int start, bool addBlank)
    {
        ddl.Items.Clear();
        if (addBlank)
        {
            ddl.Items.Add("");
        }

        if (start < 1900)
        {
            start = 1900;
        }

        for (int year = start; year <= DateTime.Now.Year; year++)
        {
            // The text carries the 年 suffix while the value stays the bare year number.
            ddl.Items.Add(new ListItem(year.ToString() + "年", year.ToString()));
        }
        ddl.SelectedIndex = 0;
    }

    /// <summary>
    /// 绑定中文月份下拉菜单
    /// </summary>
    public static void bindDateTimeMonCHS(DropDownList ddl, bool addBlank)
    {
        ddl.Items.Clear();
        if (addBlank)
        {
            ddl.Items.Add("");
        }

        string[] monthNames = new string[] { "一月", "二月", "三月", "四月", "五月", "六月", "七月", "八月", "九月", "十月", "十一月", "十二月" };
        for (int n = 0; n < monthNames.Length; n++)
        {
            // Texts are month names and values are two-digit numbers 01 to 12, the same strings
            // bindDateTimeMon uses as its item texts.
            ddl.Items.Add(new ListItem(monthNames[n], (n + 1).ToString().PadLeft(2, '0')));
        }
        ddl.SelectedIndex = 0;
    }

    public static string misModuleName
    {
        get
        {
            return "数据管理";
        }
    }

    /// <summary>
    /// 调试文件目录
    /// </summary>
    public static string DbgDir
    {
        get
        {
            return string.Format("{0}\\..\\..\\files\\dbg", WebRootPhysicalPath);
        }
    }

    /// <summary>
    /// 当前用户的临时文件目录
    /// </summary>
    public static string CurrentUserTmpFilePath
    {
        get
        {
            // A per-user folder named by CurrentUserOID, so with no session user it is the folder
            // named 0.
            return string.Format("{0}\\..\\..\\files\\ecofs\\tmp\\{1}", WebRootPhysicalPath, CurrentUserOID);
        }
    }

    /// <summary>
    /// 当前用户的临时文件目录的URL地址
    /// </summary>
    public static string CurrentUserECOFSUrl
    {
        get
        {
            // URL counterpart of CurrentUserTmpFilePath under ecoFSRootFullUrl. Outside a request
            // the root is "", so the URL starts with /tmp.
            return string.Format("{0}/tmp/{1}", ecoFSRootFullUrl, CurrentUserOID);
        }
    }

    /// <summary>
    /// 取办理工作项的用户编号，Session 中没有代理用户时就是当前用户
    /// </summary>
    public static long getWorkItemUserOID(long assignOID)
    {
        // A session value under wkitemagentuser followed by assignOID overrides the current user.
        // An unparsable value gives 0.
        string key = string.Format("wkitemagentuser{0}", assignOID);
        if (HttpContext.Current.Session[key] == null)
        {
            return CurrentUserOID;
        }

        long userOID;
        long.TryParse(HttpContext.Current.Session[key].ToString(), out userOID);
        return userOID;
    }

    /// <summary>
    /// 根据系统和环节设置初始化短信、邮件通知复选框的状态
    /// </summary>
    /// <param name="chkSMS">短信复选框</param>
    /// <param name="chkEmail">邮件复选框</param>
    /// <param name="assignOID">活动执行单编号</param>
    public static void initSMSAndEmailCheckBoxState(CheckBox chkSMS, CheckBox chkEmail)
    {
        // Overload without an assignment, so no activity-level send mode applies.
        initSMSAndEmailCheckBoxState(chkSMS, chkEmail, 0);
    }

    public static void initSMSAndEmailCheckBoxState(CheckBox chkSMS, CheckBox chkEmail, long assignOID)
    {
        // With both boxes null there is nothing to do.
        if (chkSMS == null && chkEmail == null)
        {
            return;
        }

        try
        {
            if (chkSMS != null)
            {
                chkSMS.Checked = false;
            }

            bool smsEnabled = false;
            if (HttpContext.Current != null)
            {
                // The Application value SMSState must exist; a missing value throws here, and the
                // catch then disables both boxes.
                smsEnabled = HttpContext.Current.Application["SMSState"].ToString() == "1";
            }
            if (chkSMS != null)
            {
                chkSMS.Enabled = smsEnabled;
            }

            if (chkEmail != null)
            {
                chkEmail.Checked = false;
                chkEmail.Enabled = true;
            }

            //环节上的发送设置：1 始终发送，2 始终不发送
            if (assignOID > 0)
            {
                // Joins the assignment through activity, process and business definition to the
                // activity definition, to read SENDSMSMODE and SENDEMAILMODE.
                string sql = string.Format(
                    "select e.SENDSMSMODE, e.SENDEMAILMODE " +
                    "from ENG_ASSIGNMENT a " +
                    "inner join ENG_ACTIVITY b on a.ACTIVITYOID=b.oid " +
                    "inner join ENG_PROCESS c on b.PROCESSOID=c.oid " +
                    "inner join ENG_BUSINESSDEFINITION d on c.DEFINITIONOID=d.oid " +
                    "inner join ENG_ACTIVITYDEFINITION e on d.oid=e.BIZDEFOID and b.ACTIVITYID=e.ACTIVITYID " +
                    "where a.oid={0}", assignOID);
                DataRow row = _dbHelper.ExecuteDataRow(sql);
                if (row != null)
                {
                    // The SMS mode is applied only while SMS is enabled system-wide. Mode 1 or 2
                    // also disables the box, which makes the default-state step below skip it.
                    if (chkSMS != null && chkSMS.Enabled && row["SENDSMSMODE"] != DBNull.Value)
                    {
                        applySendModeToCheckBox(chkSMS, Convert.ToInt32(row["SENDSMSMODE"]));
                    }
                    if (chkEmail != null && row["SENDEMAILMODE"] != DBNull.Value)
                    {
                        applySendModeToCheckBox(chkEmail, Convert.ToInt32(row["SENDEMAILMODE"]));
                    }
                }
            }

            // Boxes still enabled get their checked state from appSettings, both defaulting to
            // true; locked boxes keep the value their mode set.
            if (chkSMS != null && chkSMS.Enabled)
            {
                chkSMS.Checked = ParseConfigBoolean("defstatesmscheckbox", true);
            }
            if (chkEmail != null && chkEmail.Enabled)
            {
                chkEmail.Checked = ParseConfigBoolean("defstateemailcheckbox", true);
            }
        }
        catch (Exception e)
        {
            // Any failure leaves both boxes unchecked and disabled and logs the full exception
            // text.
            if (chkSMS != null)
            {
                chkSMS.Checked = false;
                chkSMS.Enabled = false;
            }
            if (chkEmail != null)
            {
                chkEmail.Checked = false;
                chkEmail.Enabled = false;
            }
            PublicAssistant.NewException("setSMSEmailCheckBoxState", e.ToString());
        }
    }

    private static void applySendModeToCheckBox(CheckBox chk, int sendMode)
    {
        // Mode 1 forces checked and mode 2 forces unchecked, and both lock the box; other values
        // change nothing.
        if (sendMode == 1)
        {
            chk.Checked = true;
            chk.Enabled = false;
        }
        else if (sendMode == 2)
        {
            chk.Checked = false;
            chk.Enabled = false;
        }
    }

    /// <summary>
    /// Lock object and cache for websn; a null cache means not yet loaded.
    /// </summary>
    public static object _websnobj = new object();
    public static string _websn = null;

    /// <summary>
    /// 系统名称，取自业务程序集中的嵌入资源，没有则用默认名称
    /// </summary>
    public static string websn
    {
        get
        {
            if (_websn == null)
            {
                lock (_websnobj)
                {
                    if (_websn == null)
                    {
                        try
                        {
                            // Reads the embedded resource from the assembly that defines
                            // LoginInfoBll, Base64-decodes it, and turns the bytes into text with
                            // the system default encoding.
                            Stream stream = typeof(LoginInfoBll).Assembly.GetManifestResourceStream("norviNia.Web.Business.norviNia.websn.txt");
                            StreamReader reader = new StreamReader(stream, Encoding.Default);
                            string str = reader.ReadToEnd();
                            reader.Close();
                            if (str == null || str.Trim() == "")
                            {
                                // A blank resource caches "", as does any error, including a
                                // missing resource whose null stream makes the StreamReader
                                // constructor throw.
                                _websn = "";
                            }
                            else
                            {
                                _websn = Encoding.Default.GetString(Convert.FromBase64String(str));
                            }
                        }
                        catch
                        {
                            _websn = "";
                        }
                    }
                }
            }

            // An empty cached name falls back to a fixed default text on every call.
            if (_websn.Trim() != "")
            {
                return _websn;
            }
            return "易协流程管理系统";
        }
    }

    /// <summary>
    /// 取通知公告附件的路径，并检查当前用户的访问权限
    /// </summary>
    /// <param name="attachOID">附件编号</param>
    /// <param name="fileName">输出：附件 标题+扩展名</param>
    /// <param name="forReading">是否以阅读者身份访问</param>
    /// <returns>附件路径</returns>
    public static string getNoticeAttachPath(long attachOID, ref string fileName, bool forReading)
    {
        // A missing attachment row throws with a generic message instead of returning.
        DataRow row = _dbHelper.ExecuteDataRow(string.Format("select * from FRM_NOTICEATTACH where oid={0}", attachOID));
        if (row == null)
        {
            throw new Exception("无效请求。");
        }

        fileName = string.Format("{0}{1}", row["FILETITLE"], row["FILEEXT"]);

        // Readers need a FRM_NOTICEUSER row that links them to a notice with a release time. Other
        // access needs either of two rights, checked through the session-cached
        // IsCurrentUserHasRight.
        if (forReading)
        {
            string sql = string.Format(
                "select count(*) " +
                "from FRM_NOTICEUSER a " +
                "inner join FRM_NOTICE b on a.NOTICEOID=b.OID and b.RELEASETIME is not null " +
                "where a.USEROID={0} and a.NOTICEOID={1}", CurrentUserOID, row["NOTICEOID"]);
            if (_dbHelper.ExecuteScalarInt32(sql) == 0)
            {
                throw new Exception("拒绝访问。");
            }
        }
        else if (!IsCurrentUserHasRight("通知公告检索权") && !IsCurrentUserHasRight("通知公告发布权"))
        {
            throw new Exception("拒绝访问。");
        }

        // Files are stored as <root>\<notice oid>\<attachment oid><ext>, for example
        // root\12\345.pdf; fileName carries the display name instead.
        return string.Format("{0}\\{1}\\{2}{3}", NoticeAttachRootFolder, row["NOTICEOID"], row["OID"], row["FILEEXT"]);
    }

    /// <summary>
    /// 取公共文件柜文件的路径
    /// </summary>
    /// <param name="fileOID">文件编号</param>
    /// <param name="fileName">输出：文件 标题+扩展名</param>
    /// <returns>文件路径</returns>
    public static string getPubFilePath(long fileOID, ref string fileName)
    {
        string fileTime = "";
        string fileKeyWords = "";
        int vwtimes = 0;
        int dltimes = 0;
        // Runs the full overload and discards its extra outputs.
        return getPubFilePath(fileOID, ref fileName, ref fileTime, ref fileKeyWords, ref vwtimes, ref dltimes);
    }

    /// <summary>
    /// 取公共文件柜文件的路径和相关信息
    /// </summary>
    /// <param name="fileOID">文件编号</param>
    /// <param name="fileName">输出：文件 标题+扩展名</param>
    /// <param name="fileTime">输出：上传时间</param>
    /// <param name="fileKeyWords">输出：关键字</param>
    /// <param name="vwtimes">输出：浏览次数</param>
    /// <param name="dltimes">输出：下载次数</param>
    /// <returns>文件路径</returns>
    public static string getPubFilePath(long fileOID, ref string fileName, ref string fileTime, ref string fileKeyWords, ref int vwtimes, ref int dltimes)
    {
        DataRow row = _dbHelper.ExecuteDataRow(string.Format("select * from FRM_PUBLICFILE where oid={0}", fileOID));
        if (row == null)
        {
            throw new Exception("无效请求。");
        }

        fileName = string.Format("{0}{1}", row["FILETITLE"], row["FILEEXT"]);
        // UPLOADTIME is cast directly and formatted as yyyy-MM-dd HH:mm:ss; VWTIMES and DLTIMES
        // are converted to int.
        fileTime = ((DateTime)row["UPLOADTIME"]).ToString("yyyy-MM-dd HH:mm:ss");
        fileKeyWords = row["KEYWORDS"].ToString();
        vwtimes = Convert.ToInt32(row["VWTIMES"]);
        dltimes = Convert.ToInt32(row["DLTIMES"]);

        return string.Format("{0}\\{1}\\{2}{3}", PubFileRootFolder, row["CATOID"], row["OID"], row["FILEEXT"]);
    }
}
