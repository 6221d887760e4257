/*
 * Exposes SOAP web methods that start a business process, upload an attachment, submit work and
 * read a process, each returning a JSON string. Each method first calls authCheck, which decodes
 * the ID and Code from the SOAP header and looks them up in a credentials table the constructor
 * loads from wsauths.xml. A non-null result from authCheck is returned as the error; otherwise
 * arguments are validated, the work goes to HandlerBll, and the call is written to the operation
 * log. Failures go through onEx, which logs them and turns them into a coded error result.
 * authCheck also sets the caller info and matched row that later logging reads.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Web.DataEntity;
using norviNia.Web.Common.WS;
using norviNia.Web.Common;
using norviNia.Core.Database;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

/// <summary>
/// eFlow WebService class.
/// </summary>
[WebService(
    Namespace = "http://www.norvinia.example/ws/bpm/",
    Description = "易协流程管理系统 Web 服务。")]
[WebServiceBinding(
    ConformsTo = WsiProfiles.BasicProfile1_1)]
public class ECOBPMService : System.Web.Services.WebService
{
    /// <summary>
    /// Rows of the wsauth table from the config file; this stays null when the file is absent or
    /// unreadable, and authCheck then rejects every call with code 1.
    /// </summary>
    private DataTable _dtWSAuth = null;
    /// <summary>
    /// Credential row matched by the current call's authCheck; authID reads its id column and
    /// returns an empty string while it is null.
    /// </summary>
    private DataRow _rowWSAuth = null;

    private string serverIP;
    private BaseHelper.ClientInfo callerInfo = null;
    private string callerAgent = null;

    /// <summary>
    /// Filled from the incoming SOAP header through the SoapHeader attribute on each web method.
    /// </summary>
    public ecoSoapHeader ecoHeader = new ecoSoapHeader();

    private DatabaseHelper _dbHelper = new DatabaseHelper();
    private HandlerBll hdbll = new HandlerBll();

    /// <summary>
    /// Captured when the instance is created; authCheck rejects the call with code 10 when it is
    /// null.
    /// </summary>
    HttpContext curContext = HttpContext.Current;

    ADClass2 adclass2 = new ADClass2();

    public ECOBPMService()
    {
        serverIP = BaseHelper.GetFirstIP(false);

        if (curContext != null)
        {
            try
            {
                string p = curContext.Request.PhysicalApplicationPath;
                // The file is looked up under files\configs, two folders above the application's
                // physical path.
                string xmlf = p.TrimEnd('\\') + "\\..\\..\\files\\configs\\wsauths.xml";
                if (File.Exists(xmlf))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(xmlf);

                    if (ds.Tables.Contains("wsauth"))
                    {
                        _dtWSAuth = ds.Tables["wsauth"];
                    }
                }
            }
            catch (Exception ex)
            {
                PublicAssistant.NewException(new Exception("ECOBPMService config error.", ex));
            }
        }
    }

    #region web method

    /// <summary>
    /// 发起业务流程。
    /// </summary>
    /// <param name="bizOID">指定的 BIZ OID。</param>
    /// <param name="subject">实例对象的主题。</param>
    /// <param name="importance">实例对象的重要度。</param>
    /// <param name="draftUserOID">指定的发起者用户 OID。</param>
    /// <param name="formDatas">业务单据数据集，可为空。</param>
    /// <returns>工作项。</returns>
    [SoapHeader("ecoHeader")]
    [WebMethod(EnableSession = true, Description = "发起业务流程。")]
    public string NewBizProcess(long bizOID, string subject, int importance, long draftUserOID, long draftUserPostOID, string formDatas)
    {
        string err = authCheck();
        if (err != null) { return err; }

        // Code 20 marks an invalid argument; both OIDs must be positive.
        if (bizOID <= 0) return genErrorReturnString(20, string.Format("参数错误({0})。", "bizOID"));
        if (draftUserOID <= 0) return genErrorReturnString(20, string.Format("参数错误({0})。", "draftUserOID"));

        string ifstrs = "`!^'\"<>?";

        // Appending an empty string turns null into "" before Replace runs. Line breaks and tabs
        // are then removed, and a subject containing any character of ifstrs is rejected; an empty
        // subject is allowed.
        subject += "";
        subject = subject.Replace("\r", "").Replace("\n", "").Replace("\t", "").Trim();
        if (subject != "" && subject.IndexOfAny(ifstrs.ToCharArray()) >= 0)
            return genErrorReturnString(20, string.Format("参数错误({0})(含有无效字符)。", "subject"));

        try
        {
            DataSet wsfdsRead = null;

            // Form data is optional; when present it is parsed by getInputDataSet, which fails
            // with code 21.
            if (!string.IsNullOrEmpty(formDatas))
            {
                wsfdsRead = getInputDataSet(formDatas, "formDatas");
            }

            // After HandlerBll creates the process, the call is logged with the business OID and
            // the new process OID.
            WSWorkItem wwiRet = hdbll.WSNewBizProcess(bizOID, subject, importance,
                draftUserOID, draftUserPostOID, wsfdsRead);

            // 接口操作日志
            adclass2.wsNewOPLog(authID, callerInfo == null || callerInfo.ip == null || callerInfo.ip.Trim() == ""
                ? "127.0.0.0" : callerInfo.ip, "NewBizProcess", bizOID.ToString(), wwiRet.ProcOID + "");

            // The new work item is returned under the key WorkItem instead of resultobj.
            return genSuccessReturnString(wwiRet, "WorkItem");
        }
        catch (Exception ex)
        {
            return onEx(ex, "NewBizProcess");
        }
    }

    /// <summary>
    /// 上传附件。
    /// </summary>
    /// <param name="assignOID">所属的工作项OID。</param>
    /// <param name="fileName">附件文件名，文件全名，带扩展名。</param>
    /// <param name="readOnly">是否只读附件。当该附件被标识为只读后将无法修改、删除。</param>
    /// <param name="base64FileBuffer">附件文件内容。</param>
    /// <returns></returns>
    [SoapHeader("ecoHeader")]
    [WebMethod(EnableSession = true, Description = "上传附件。")]
    public string UploadAttachFile(long assignOID, string fileName, bool readOnly, string base64FileBuffer)
    {
        string err = authCheck();
        if (err != null) { return err; }

        if (assignOID <= 0) return genErrorReturnString(20, string.Format("参数错误({0})。", "assignOID"));

        fileName += "";
        // Trailing dots are trimmed, then the name is split at its last dot: "report.v2.pdf" gives
        // the name "report.v2" and the extension "pdf", later ".pdf". A name with no dot, or whose
        // only dot is first as in ".pdf", leaves the extension empty and is rejected.
        fileName = fileName.Trim().TrimEnd('.');
        string fileEX = "";
        if (fileName != "")
        {
            // Any of these characters, including space and both slashes, rejects the name.
            string ifstrs = "~`!#$%^&*+={}\\|:;\"'<>,?/ ";
            if (fileName.IndexOfAny(ifstrs.ToCharArray()) >= 0)
                return genErrorReturnString(20, string.Format("参数错误({0})(文件名称不能包含除过【{1}】以外的其它字符)。", "fileName", "@[]()-_."));

            int pos = fileName.LastIndexOf(".");
            if (pos > 0)
            {
                fileEX = fileName.Substring(pos + 1).Trim();
                fileName = fileName.Substring(0, pos).Trim();
            }
        }
        if (fileName == "" || fileEX == "") return genErrorReturnString(20, string.Format("参数错误({0})。", "fileName"));
        fileEX = "." + fileEX;

        base64FileBuffer += "";
        base64FileBuffer = base64FileBuffer.Trim();
        if (base64FileBuffer == "") return genErrorReturnString(20, string.Format("参数错误({0})。", "base64FileBuffer"));

        try
        {
            byte[] inFileBuffer;
            try
            {
                // Content that is not valid Base64 becomes a WSException with code 21, which onEx
                // returns to the caller.
                inFileBuffer = Convert.FromBase64String(base64FileBuffer);
            }
            catch (Exception ex)
            {
                throw new WSException(21, string.Format("参数({0})无法解析。", "base64FileBuffer"), ex);
            }

            hdbll.WSUploadAttachFile(assignOID, fileName, fileEX, readOnly, inFileBuffer);

            // 接口操作日志
            adclass2.wsNewOPLog(authID, callerInfo == null || callerInfo.ip == null || callerInfo.ip.Trim() == ""
                ? "127.0.0.0" : callerInfo.ip, "UploadAttachFile", assignOID.ToString(), fileName + fileEX);

            return genSuccessReturnString();
        }
        catch (Exception ex)
        {
            return onEx(ex, "UploadAttachFile");
        }
    }

    /// <summary>
    /// 提交工作。
    /// </summary>
    /// <param name="assignOID">要提交的工作OID。</param>
    /// <param name="opinion">提交意见。</param>
    /// <param name="toUserOID">所指派的用户OID。</param>
    /// <param name="toUserPostOID">所指派的用户岗位OID。</param>
    /// <param name="sendSMS">是否同时发送短信。</param>
    /// <param name="sendEmail">是否同时发送邮件。</param>
    /// <returns></returns>
    [SoapHeader("ecoHeader")]
    [WebMethod(EnableSession = true, Description = "提交工作。")]
    public string SubmitWork(long assignOID, string opinion,
        long toUserOID, long toUserPostOID, bool sendSMS, bool sendEmail)
    {
        string err = authCheck();
        if (err != null) { return err; }

        if (assignOID <= 0) return genErrorReturnString(20, string.Format("参数错误({0})。", "assignOID"));
        if (toUserOID <= 0) return genErrorReturnString(20, string.Format("参数错误({0})。", "toUserOID"));

        // 禁止非工作本人进行工作提交操作（当工作处于编辑状态也配禁止提交）。
        bool editStarted = false;
        try
        {
            // The current performer of the work item is read first; no row means code 1100.
            long? currentPerformerOID = _dbHelper.ExecuteScalar<long?>("select PERFORMEROID from ENG_ASSIGNMENT where oid = " + assignOID);
            if (!currentPerformerOID.HasValue)
            {
                throw new WSException(1100, "指定的工作项未找到。");
            }

            // TryStartEditWork returns the OID of the user who now holds the edit lock, or a
            // negative value on failure, with the reason in hdbll.Error reported as code 1001.
            long editUserOID = hdbll.TryStartEditWork(assignOID);
            if (editUserOID < 0)
            {
                throw new WSException(1001, hdbll.Error);
            }

            // When someone other than the performer holds the lock, the call fails with code 1050,
            // naming that user and department when they can be looked up and an unknown user
            // otherwise.
            if (editUserOID != currentPerformerOID.Value)
            {
                err = null;
                try
                {
                    string[] userNameAndDeptPath = PublicAssistant.GetUserNameAndDeptPath(editUserOID, false);
                    if (userNameAndDeptPath != null)
                    {
                        err = string.Format("该工作此时被【{0}】的【{1}】锁定，请稍后重试。", userNameAndDeptPath[1], userNameAndDeptPath[0]);
                    }
                }
                catch
                {
                }
                if (err == null)
                {
                    err = "该工作此时被【未知用户】锁定，请稍后重试。";
                }
                throw new WSException(1050, string.Format("提交失败：{0}", err));
            }

            // Set only once the performer holds the lock, so the finally block ends the edit only
            // in that case, on success or failure, and leaves a lock held by another user in
            // place.
            editStarted = true;

            hdbll.WSSubmitWork(assignOID, opinion, toUserOID, toUserPostOID, sendSMS, sendEmail);

            // 接口操作日志
            adclass2.wsNewOPLog(authID, callerInfo == null || callerInfo.ip == null || callerInfo.ip.Trim() == ""
                ? "127.0.0.0" : callerInfo.ip, "SubmitWork", assignOID.ToString(), toUserOID.ToString());

            return genSuccessReturnString();
        }
        catch (Exception ex)
        {
            return onEx(ex, "SubmitWork");
        }
        finally
        {
            if (editStarted)
            {
                hdbll.EndEditWork(assignOID);
            }
        }
    }

    /// <summary>
    /// 获取 Process 业务实例对象。
    /// </summary>
    /// <param name="procOID">Process 业务实例对象 OID。</param>
    /// <returns></returns>
    [SoapHeader("ecoHeader")]
    [WebMethod(EnableSession = true, Description = "获取 Process 业务实例对象。")]
    public string GetProcess(long procOID)
    {
        string err = authCheck();
        if (err != null) { return err; }

        if (procOID <= 0) return genErrorReturnString(20, string.Format("参数错误({0})。", "procOID"));

        try
        {
            // The process is returned under the key Process.
            WSProcess oret = hdbll.WSGetProcess(procOID);
            return genSuccessReturnString(oret, "Process");
        }
        catch (Exception ex)
        {
            return onEx(ex, "GetProcess");
        }
    }

    #endregion


    #region private functions

    /// <summary>
    /// Returns null when the caller is authorized, otherwise a JSON error string. The checks run in
    /// order: request context (10), credentials table (1), header ID and Code present (11), then a
    /// match in the table (12); the last two failures are also written to the login log.
    /// </summary>
    private string authCheck()
    {
        callerInfo = null;
        callerAgent = null;

        if (curContext == null || curContext.Request == null)
        {
            return genErrorReturnString(10, "未知的调用方。");
        }

        // 获取调用方地址及 User Agent。
        try
        {
            // Errors while reading the client address or user agent are ignored, and logging then
            // uses its fallbacks.
            callerInfo = BaseHelper.GetClientInfoInHttpRequest(curContext.Request);
            callerAgent = curContext.Request.UserAgent;
        }
        catch
        { }

        if (_dtWSAuth == null)
        {
            return genErrorReturnString(1, "Web服务配置异常。");
        }

        if (ecoHeader == null || string.IsNullOrEmpty(ecoHeader.ID) || string.IsNullOrEmpty(ecoHeader.Code))
        {
            addLoginLog(null, false, "无效的调用方");
            return genErrorReturnString(11, "无效的调用方。");
        }

        _rowWSAuth = null;
        string id = null;
        try
        {
            // ID and Code are Base64 text decoded with the system default encoding. The id is
            // lower-cased, and single quotes are doubled in both before they go into the
            // DataTable.Select filter. A decode or filter error is logged and leaves no match,
            // which yields code 12.
            id = System.Text.Encoding.Default.GetString(Convert.FromBase64String(ecoHeader.ID));
            string code = System.Text.Encoding.Default.GetString(Convert.FromBase64String(ecoHeader.Code));

            DataRow[] rows = _dtWSAuth.Select(string.Format("id='{0}' and code='{1}'",
                id.ToLower().Replace("'", "''"), code.Replace("'", "''")));
            if (rows.Length > 0) _rowWSAuth = rows[0];
        }
        catch (Exception ex)
        {
            PublicAssistant.NewException(new Exception(string.Format("ECOBPMService decode auth error(id={0}).",
                ecoHeader.ID), ex));
        }

        if (_rowWSAuth == null)
        {
            addLoginLog(id, false, "未授权的调用方");
            return genErrorReturnString(12, "未授权的调用方。");
        }

        return null;
    }

    private string genErrorReturnString(int code, string info)
    {
        results results1 = new results(code, info);
        return genReturnString(results1);
    }

    private string genSuccessReturnString()
    {
        return genSuccessReturnString(null, null);
    }

    /// <summary>
    /// The results object is serialized, and every occurrence of the text ,"resultobj": is renamed
    /// to objName by plain text replacement; with a null or empty objName the key is kept.
    /// </summary>
    private string genSuccessReturnString(object obj, string objName)
    {
        results results1 = new results(obj);
        string s = genReturnString(results1);

        if (!string.IsNullOrEmpty(objName))
        {
            s = s.Replace(",\"resultobj\":", string.Format(",\"{0}\":", objName));
        }

        return s;
    }

    private string genReturnString(object obj)
    {
        // Dates are written as yyyy-MM-dd HH:mm:ss instead of the Json.NET default format.
        IsoDateTimeConverter dc = new IsoDateTimeConverter();
        dc.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        string s = JsonConvert.SerializeObject(obj, dc);
        return s;
    }

    private DataSet getInputDataSet(string s, string argName)
    {
        DataSet ds;
        try
        {
            // dataFormat is always "json", so input is deserialized as a Json.NET DataSet; any
            // parse error becomes a WSException with code 21 naming the argument.
            if (dataFormat == "xml")
            {
                StringReader rd = null;
                try
                {
                    rd = new StringReader(s);
                    ds = new DataSet();
                    ds.ReadXml(rd);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (rd != null) rd.Close();
                }
            }
            else
            {
                ds = JsonConvert.DeserializeObject<DataSet>(s);
            }
        }
        catch (Exception ex)
        {
            throw new WSException(21, string.Format("参数({0})无法解析。", argName), ex);
        }

        return ds;
    }


    /// <summary>
    /// 记录 Exception 内容。
    /// </summary>
    /// <param name="ex">Exception。</param>
    private void logEx(Exception ex, string source)
    {
        // The log message carries the caller's authID, the method name and, for a WSException, its
        // code.
        if (ex is WSException)
        {
            WSException wsex = (WSException)ex;
            PublicAssistant.NewException(new Exception(string.Format("ECOBPMService(id={0}) error(code={1}) in {2}().",
                authID, wsex.Code, source), ex));
        }
        else
        {
            PublicAssistant.NewException(new Exception(string.Format("ECOBPMService(id={0}) internal error in {1}().",
                authID, source), ex));
        }
    }


    /// <summary>
    /// 处理内部 Exception。
    /// </summary>
    /// <param name="ex">Exception。</param>
    /// <returns></returns>
    private string onEx(Exception ex, string source)
    {
        logEx(ex, source);

        // A WSException passes its code and message to the caller; any other exception is reported
        // only as code 2 with a generic message, with its detail going to the log.
        if (ex is WSException)
        {
            return genErrorReturnString(((WSException)ex).Code, ex.Message);
        }
        return genErrorReturnString(2, "内部错误。");
    }

    /// <summary>
    /// Login entries use the id prefixed with _ws_, falling back to authID; the memo is the raw
    /// header ID plus the user agent, cut to 500 bytes.
    /// </summary>
    private void addLoginLog(string id, bool success, string reason)
    {
        if (string.IsNullOrEmpty(id))
        {
            id = authID;
        }
        if (!string.IsNullOrEmpty(id))
        {
            id = string.Format("_ws_{0}", id);
        }

        string memo = "";
        if (ecoHeader != null)
        {
            memo = string.Format("{0} ", ecoHeader.ID);
        }
        if (!string.IsNullOrEmpty(callerAgent))
        {
            memo += callerAgent;
        }

        memo = BaseHelper.GetSubStringByByteLen(memo, 0, 500);

        LoginInfoData loginInfo = new LoginInfoData();
        LoginInfoBll loginInfoBll = new LoginInfoBll();

        loginInfo.Logintime = DateTime.Now;
        loginInfo.Userid = id;
        loginInfo.Loginlocation = "易协Web服务";
        loginInfo.Ip = callerInfo == null || callerInfo.ip == null || callerInfo.ip.Trim() == "" ? "127.0.0.0" : callerInfo.ip;
        loginInfo.Usertag = null;
        loginInfo.Serverip = serverIP;
        loginInfo.Success = success ? "成功" : "失败";
        loginInfo.Reson = reason;
        loginInfo.MemoInfo = memo;

        loginInfoBll.AddLoginLog(loginInfo);
    }

    /// <summary>
    /// Fixed at "json", which selects the JSON branches in getInputDataSet and
    /// genDataSetReturnString.
    /// </summary>
    private string dataFormat
    {
        get { return "json"; }
    }

    private string authID
    {
        get
        {
            if (_rowWSAuth == null)
            {
                return "";
            }
            return _rowWSAuth["id"].ToString().Trim();
        }
    }

    #endregion


    #region old functions

    /// <summary>
    /// Builds a one-row table named result that holds code and info as strings; a null info becomes
    /// empty.
    /// </summary>
    private DataTable genResultTable(int code, string info)
    {
        DataTable dt = new DataTable("result");
        dt.Columns.Add("code", typeof(string));
        dt.Columns.Add("info", typeof(string));

        DataRow row = dt.NewRow();
        row["code"] = code.ToString();
        row["info"] = info == null ? "" : info;

        dt.Rows.Add(row);

        return dt;
    }

    /// <summary>
    /// Moves the existing tables behind a new success result table so that it comes first; the
    /// given DataSet is changed in place.
    /// </summary>
    private string genDataSetReturnData(DataSet ds)
    {
        // 移动返回数据集到第一位。
        List<DataTable> temp = new List<DataTable>();
        foreach (DataTable dt in ds.Tables)
        {
            temp.Add(dt);
        }
        ds.Tables.Clear();
        ds.Tables.Add(this.genResultTable(0, ""));
        foreach (DataTable dt in temp)
        {
            ds.Tables.Add(dt);
        }

        return genDataSetReturnString(ds);
    }

    private string genDataSetReturnString(DataSet ds)
    {
        if (dataFormat == "xml")
        {
            // Each row becomes an element named after its table, or TableN when the table is
            // unnamed, with one child per column; values have &, < and > escaped, and dates use
            // yyyy-MM-dd HH:mm:ss.
            string s = "<results>";
            for (int j = 0; j < ds.Tables.Count; j++)
            {
                DataTable dt = ds.Tables[j];
                string tn = string.IsNullOrEmpty(dt.TableName) ? string.Format("Table{0}", j) : dt.TableName;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    s += "<" + tn + ">";

                    foreach (DataColumn dc in dt.Columns)
                    {
                        string v = dt.Rows[i][dc.ColumnName].ToString();
                        if (dc.DataType == typeof(DateTime) && v != "")
                        {
                            v = ((DateTime)dt.Rows[i][dc.ColumnName]).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        s += string.Format("<{0}>{1}</{0}>", dc.ColumnName, v.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
                    }

                    s += string.Format("</{0}>", tn);
                }
            }
            s += "</results>";

            return s;
        }

        // json

        IsoDateTimeConverter idc = new IsoDateTimeConverter();
        idc.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        string s1 = JsonConvert.SerializeObject(ds, idc);
        return s1;
    }

    #endregion
}
