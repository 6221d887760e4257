/*
 * Base page class that checks each request before the page's own load logic runs, then supplies
 * shared helpers for reading parameters, binding list controls, emitting client script, streaming
 * files and writing error and operation logs. OnLoad is the gate: it rejects requests whose
 * session holds the forced-quit or UI-locked flags, or which have no logged-in user, and only
 * otherwise raises the normal Load event, registers the include script and turns off caching.
 * Parameter helpers look in Session first and fall back to the Request collections, with blank
 * values treated as missing. The error path runs from OnError through Page_Error to
 * WriteExceptionLogInfo. Several script helpers share the ClientScript key "mystartupscript", so
 * only the first startup script registered under it is emitted.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.PersonalAssistant;
using norviNia.Web.Business.BulletinNotice;
using norviNia.Web.Common;
using norviNia.Web.DataEntity;
using norviNia.Web.Business;
using norviNia.Utility;
using norviNia.Web.Business.Console.TotalScheme;


/// <summary>
/// 页面的基类
/// </summary>
public partial class BasePage : System.Web.UI.Page
{
    public BasePage()
    {
    }

    public int InCustomBrowse
    {
        get
        {
            // Reads the value from Session, falling back to the request, through GetParaValue;
            // only the exact string "1" yields 1, while "true", " 1" or a missing value all yield
            // 0.
            int result = GetParaValue("Incustombrowse") == "1" ? 1 : 0;
            return result;
        }
    }

    /// <summary>
    /// 当前登录用户OID
    /// </summary>
    public long EUserOId
    {
        get
        {
            // Returns -1 both when the session has no "UserOid" and when its text cannot be parsed
            // as a long; for example, a stored "abc" gives -1.
            long userOid;
            if (Session["UserOid"] != null)
            {
                try
                {
                    userOid = long.Parse(Session["UserOid"].ToString());
                }
                catch
                {
                    userOid = -1;
                }
            }
            else
            {
                return -1;
            }
            return userOid;
        }
    }

    /// <summary>
    /// 鼠标经过数据行时改变行颜色
    /// </summary>
    /// <param name="Events"></param>
    public void ChangeRowColor(GridViewRowEventArgs Events)
    {
        if (Events.Row.RowType == DataControlRowType.DataRow)
        {
            // Only data rows get hover handlers, so header, footer and pager rows keep their
            // colors. The row's own background is kept in the page-global script variable
            // currentcolor so that onmouseout can restore it.
            Events.Row.Attributes.Add("onmouseover", "currentcolor=this.style.backgroundColor;this.style.backgroundColor='#C6C6C6'");
            Events.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=currentcolor");
        }
    }

    protected override void OnLoad(EventArgs e)
    {
        // The checks run in this order: forced quit, then not logged in, then UI locked. When any
        // of them fails, base.OnLoad is not called, so the page's Load event handlers do not run,
        // and no include script or no-cache headers are added.
        if (Session["HasForceQuit"] != null && Session["HasForceQuit"].ToString() == "1")
        {
            NewAssistant.ClearResponseAndShowError(Response, "您已被强制退出系统(若要重新登录，需要关闭浏览器后再试)。");
        }
        else if (NewAssistant.CurrentUserOID <= 0 && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/demologin.aspx") < 0
          && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/mnglogin.aspx") < 0
          && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/login.aspx") < 0 &&
          Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/browserlogin.aspx") < 0
            )

        //如果没有登录，则返回错误信息
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
        }
        else if (Session["UILocked"] != null && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/lock.aspx") < 0 &&
          Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/demologin.aspx") < 0 &&
          Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/mnglogin.aspx") < 0 &&
          Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/login.aspx") < 0 &&
          Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/browserlogin.aspx") < 0
          )
        {
            NewAssistant.ClearResponseAndShowError(Response, "操作已被锁定。");
        }
        else
        {
            // Raises the normal Load event first, then registers the include script and sets the
            // no-cache headers.
            base.OnLoad(e);
            this.RegisterPageClientScript();
            this.SetPageNoCache();
        }
    }

    protected void RegisterPageClientScript()
    {
        StringBuilder strb = new StringBuilder();

        // The flag selects which include script is emitted: Include_Script.js when it is true and
        // Include_Script0.js when it is false.
        bool blnOpenContextMenu = (System.Configuration.ConfigurationManager.AppSettings["OpenContextMenu"].ToString().ToLower() == "true") ? true : false;
        blnOpenContextMenu = false;//为去掉右键
        if (blnOpenContextMenu == true)
        {
            strb = new StringBuilder("<script Language=\"Javascript\" src=\"" + NewAssistant.WebRootVirtualPath + "/Js/CurWork/Include_Script.js\">");
        }
        else
        {
            strb = new StringBuilder("<script Language=\"Javascript\" src=\"" + NewAssistant.WebRootVirtualPath + "/Js/CurWork/Include_Script0.js\">");
        }
        strb.Append("<").Append("/").Append("script>");

        // Because of the key check, the include is registered only once per page. It uses the
        // client-script-block collection, so the same "mystartupscript" key used in the startup
        // collection by RegisterClientScript(string) does not collide with it.
        if (!ClientScript.IsClientScriptBlockRegistered("mystartupscript"))
        {
            ClientScript.RegisterClientScriptBlock(typeof(Page), "mystartupscript", strb.ToString());
        }
    }


    /// <summary>
    /// 不缓存页面
    /// </summary>
    private void SetPageNoCache()
    {
        // 不在浏览器上缓存这个页面
        Response.Buffer = true;
        // Sets an absolute expiry one second in the past together with a zero relative expiry and
        // a no-cache Cache-Control header, so browsers refetch the page on every visit.
        Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
    }

    //重写错误处理事件
    protected override void OnError(EventArgs e)
    {
        // Routes every unhandled page exception into Page_Error, which logs it and clears it.
        Page_Error(this, e);
    }

    /// <summary>
    /// 取得客户端的IP地址
    /// </summary>
    /// <returns></returns>
    protected string GetAddressForClient()
    {
        // Returns whatever address BaseHelper derives from the current request.
        return BaseHelper.GetClientIPInHttpRequest(Request);
    }

    protected string GetIPForServer()
    {
        string ip = "";
        try
        {
            // Any failure while resolving the server address is swallowed, and the method then
            // returns an empty string.
            ip = BaseHelper.GetFirstIP(false);
        }
        catch { }
        return ip;
    }

    /// <summary>
    /// 错误日志
    /// </summary>
    /// <param name="exType"></param>
    /// <param name="message"></param>
    public void WriteExceptionLogInfo(string exType, string message)
    {
        try
        {
            ExceptionData data = new ExceptionData();
            // Logs -1 as the user when the session holds no parsable "UserOid"; see EUserOId.
            data.Useroid = this.EUserOId;                                                                                   //当前操作人员OID
            data.Userip = this.GetAddressForClient();                                                                        //当前操作人员IP
            data.Pageurl = Request.Url.ToString();
            data.Extype = exType;
            data.Message = message;
            // The surrounding catch discards any logging failure, so an error while logging never
            // reaches the caller.
            ExecuteErrLog.WriteExceptionLogInfo(data);
        }
        catch { }
    }

    /// <summary>
    /// 错误请求..
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Error(object sender, EventArgs e)
    {
        //获取错误信息
        Exception exc = Server.GetLastError();
        // Logs the exception's type name and its full ToString text, which includes the stack
        // trace.
        if (exc != null)
        {
            WriteExceptionLogInfo(exc.GetType().ToString(), exc.ToString());
        }
        // Clearing the error stops it from going on to application-level error handling and the
        // ASP.NET error page.
        Server.ClearError(); //清除该这错误请求
    }


    /// <summary>
    /// 获取viewState值
    /// </summary>
    /// <param name="PropertyName"></param>
    /// <returns></returns>
    public string GetViewState(string PropertyName)
    {
        try
        {
            // Returns an empty string both for a missing key and for a stored null, so callers
            // cannot tell these apart.
            if (this.ViewState[PropertyName] == null)
            {
                return "";
            }
            else
            {
                return this.ViewState[PropertyName].ToString();
            }
        }
        catch (NullReferenceException ex)
        {
            return "";
        }

    }

    /// <summary>
    /// 设置ViewState
    /// </summary>
    /// <param name="PropertyName"></param>
    /// <param name="PropertyValue"></param>
    public void SetViewState(string PropertyName, string PropertyValue)
    {
        // Values are stored as strings and survive postbacks through the page's view state.
        this.ViewState[PropertyName] = PropertyValue;
    }

    #region 与 GridView 相关的页面公用方法
    /// <summary>
    /// GridView 数据绑定
    /// </summary>
    /// <param name="vGridViewID"></param>
    /// <param name="SourcData"></param>
    /// <returns></returns>
    public bool PageGridViewBind(GridView vGridViewID, DataTable SourcData)
    {
        bool isOk = false;
        // With a null table the grid is bound to null, which leaves it with no rows, and the
        // method returns false. A non-null but empty table still returns true.
        if (SourcData != null)
        {
            vGridViewID.DataSource = SourcData;
            vGridViewID.DataBind();
            isOk = true;
        }
        else
        {
            vGridViewID.DataSource = null;
            vGridViewID.DataBind();
            isOk = false;
        }
        return isOk;
    }

    /// <summary>
    ///  RadioButtonList 数据绑定
    /// </summary>
    /// <param name="vGridViewID"></param>
    /// <param name="SourcData"></param>
    /// <returns></returns>
    public bool PageRadioListBind(RadioButtonList ControlID, string TxtField, string ValueField, DataTable SourcData)
    {
        bool isOk = false;
        // On the null path the text and value fields are not set; binding null leaves the list
        // without items and the method returns false.
        if (SourcData != null)
        {
            ControlID.DataSource = SourcData;
            ControlID.DataTextField = TxtField;
            ControlID.DataValueField = ValueField;
            ControlID.DataBind();
            isOk = true;
        }
        else
        {
            ControlID.DataSource = SourcData;
            ControlID.DataBind();
            isOk = false;
        }
        return isOk;
    }

    /// <summary>
    ///  CheckBoxList 数据绑定
    /// </summary>
    /// <param name="vGridViewID"></param>
    /// <param name="SourcData"></param>
    /// <returns></returns>
    public bool PageCheckBoxListBind(CheckBoxList ControlID, string TxtField, string ValueField, DataTable SourcData)
    {
        bool isOk = false;
        // Behaves the same as PageRadioListBind: it sets the fields and binds when a table is
        // given, and on null it binds nothing and returns false.
        if (SourcData != null)
        {
            ControlID.DataSource = SourcData;
            ControlID.DataTextField = TxtField;
            ControlID.DataValueField = ValueField;
            ControlID.DataBind();
            isOk = true;
        }
        else
        {
            ControlID.DataSource = SourcData;
            ControlID.DataBind();
            isOk = false;
        }
        return isOk;
    }


    #endregion

    #region 生成CheckBoxList
    /// <summary>
    /// 获取选中的CheckBoxLIst的值
    /// </summary>
    /// <param name="aCheckBoxList"></param>
    /// <returns></returns>
    protected string GetCheckListBoxSelValues(CheckBoxList aCheckBoxList)
    {
        string vSelectVAlue = "";
        // Collects selected values in item order. For example, items A, B and C with A and C
        // selected build "A,C,", which TrimEnd turns into "A,C"; with nothing selected the result
        // is "".
        for (int i = 0; i < aCheckBoxList.Items.Count; i++)
        {
            if (aCheckBoxList.Items[i].Selected == true)
            {
                vSelectVAlue = vSelectVAlue + aCheckBoxList.Items[i].Value + ",";
            }

        }
        return vSelectVAlue.TrimEnd(',');
    }

    #endregion

    public string GetParaValue(System.Web.SessionState.HttpSessionState oSession, HttpRequest oRequest, string paraName)
    {
        string paraValue = "";
        try
        {
            // The session value takes priority. A non-blank session value is returned untrimmed,
            // and the request is not consulted at all.
            if (oSession[paraName] == null)
            {
                paraValue = "";
            }
            else
            {
                paraValue = oSession[paraName].ToString();
            }
        }
        catch (NullReferenceException ex)
        {
            paraValue = "";
        }

        // A blank or whitespace-only session value falls through to the request, whose indexer
        // searches the query string, form, cookies and server variables in turn.
        if (paraValue == null || paraValue.Trim() == "")
        {
            try
            {
                if (oRequest[paraName] == null)
                {
                    paraValue = "";
                }
                else
                {
                    paraValue = oRequest[paraName].ToString();
                }
            }
            catch (NullReferenceException ex)
            {
                paraValue = "";
            }

            // A request value made only of whitespace is also normalized to "". For example, a
            // session value of "  " and a query value of " " give "".
            if (paraValue == null || paraValue.Trim() == "")
            {
                paraValue = "";
            }
        }
        return paraValue;
    }

    public string GetParaValue(string paraName)
    {
        // Convenience overload that uses the current page's Session and Request.
        return GetParaValue(this.Session, this.Request, paraName);
    }

    private string GetSessionUserOid()
    {
        object value = this.Session["UserOid"];
        // An empty or whitespace-only "UserOid" counts as no logged-in user.
        if (value == null || value.ToString().Trim() == "")
        {
            return "";
        }
        return value.ToString();
    }

    public string GetParaValueAndJudge(string paraName)
    {
        string paraValue = GetParaValue(paraName);
        string userOid = GetSessionUserOid();
        // Either a missing login or a blank parameter triggers the login error. The parameter
        // value is still returned, so callers must not assume the page went on normally.
        if (userOid == "" || paraValue == "")
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return paraValue;
        }
        else
        {
            return paraValue;
        }
    }

    public string GetParaValueAndJudgeOpenWin(string paraName)
    {
        string paraValue = GetParaValue(paraName);
        string userOid = GetSessionUserOid();
        if (userOid == "" || paraValue == "")
        {
            // Registers window.close() under the shared "mystartupscript" key. If another startup
            // script was registered under that key earlier in the request, this one is not
            // emitted.
            RegisterClientScript("window.close()");
            return paraValue;
        }
        else
        {
            return paraValue;
        }
    }

    public void Alert(string str_Message)
    {
        // The fixed key means only the first Alert call in a request is emitted, because later
        // registrations with the same type and key are ignored.
        ClientScript.RegisterStartupScript(typeof(Page), "jsalert_jkk234fk86s", "<script>alert(\"" + NewAssistant.GetJsAlertMsgString(str_Message, false) + "\");</script>");
    }

    public void ShowMessageBox(string msg)
    {
        // A null message emits nothing. An empty message still produces an alert with no text.
        if (msg == null)
        {
            return;
        }
        StringBuilder strb = new StringBuilder("<script Language=\"Javascript\">");
        strb.Append("alert(\"");
        strb.Append(NewAssistant.GetJsAlertMsgString(msg, false)).Append("\");");
        strb.Append("<").Append("/").Append("script>");
        // Guarded by the "msgscript" key, so only the first message per request is shown. This key
        // is separate from the one Alert uses, so both can appear.
        if (!ClientScript.IsStartupScriptRegistered("msgscript"))
        {
            ClientScript.RegisterStartupScript(typeof(Page), "msgscript", strb.ToString());
        }
    }
    public void AlertAndRedirect(string message, string toURL)
    {

        string alertString = "<script language=javascript>alert('{0}');window.location.replace('{1}')</script>";
        // Written straight into the response stream rather than registered with ClientScript, so
        // the script lands wherever output stands at that moment. Both the message and the URL
        // pass through GetJsAlertMsgString before being inserted into the single-quoted literals.
        this.Response.Write(string.Format(alertString, NewAssistant.GetJsAlertMsgString(message, false), NewAssistant.GetJsAlertMsgString(toURL, false)));
    }

    public void WriteFile(string filePath, string mimeType)
    {
        FileStream fs = null;
        try
        {
            // Writes the file straight to the response through BaseHelper, using the configured
            // buffer size.
            BaseHelper.WriteFileToHttpResponse(this.Response, filePath, mimeType, NewAssistant.BufferSizeForWriteFile, true);
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            try
            {
                ExceptionData data = new ExceptionData();
                // The user id comes from GetParaValueAndJudgeOpenWin, which may also register a
                // window-close script when no user is logged in.
                data.Useroid = System.Convert.ToInt64(this.GetParaValueAndJudgeOpenWin("UserOid"));                                  //当前操作人员OID
                data.Userip = this.GetAddressForClient();                                              //当前操作人员IP
                data.Pageurl = this.Request.Path.ToString();
                data.Extype = ex.GetType().FullName;
                data.Message = ex.Message;
                ExecuteErrLog.WriteExceptionLogInfo(data);
                this.Response.Clear();
                // After logging, any partial output is discarded and the client receives a 404
                // status. The inner catch swallows failures during logging or while ending the
                // response.
                this.Response.StatusCode = 404;
                this.Response.End();
            }
            catch { }
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
            }
        }
    }

    public void WriteBuffer(byte[] data, string mimeType)
    {
        MemoryStream ms = null;
        try
        {
            // Same flow as WriteFile, but the bytes come from memory and use the buffer-write size
            // setting.
            BaseHelper.WriteBufferToHttpResponse(this.Response, data, mimeType, NewAssistant.BufferSizeForWriteBuffer, true);
        }
        catch (System.Threading.ThreadAbortException ex1)
        {
        }
        catch (Exception ex)
        {
            try
            {
                ExceptionData data1 = new ExceptionData();
                data1.Useroid = System.Convert.ToInt64(this.GetParaValueAndJudgeOpenWin("UserOid"));                                  //当前操作人员OID
                data1.Userip = this.GetAddressForClient();                                              //当前操作人员IP
                data1.Pageurl = this.Request.Path.ToString();
                data1.Extype = ex.GetType().FullName;
                data1.Message = ex.Message;
                ExecuteErrLog.WriteExceptionLogInfo(data1);
                this.Response.Clear();
                this.Response.StatusCode = 404;
                this.Response.End();
            }
            catch { }
        }
        finally
        {
            if (ms != null)
            {
                ms.Close();
            }
        }
    }


    public string GetWorkState(int StatecCode)
    {
        // Maps numeric work-state codes to display text. Codes 3 to 5 are the delayed states, and
        // any code not listed returns "".
        switch (StatecCode)
        {
            case 0:
                return "待签收及在办";
            case 1:
                return "待签收";
            case 2:
                return "在办";
            case 3:
                return "延迟";
            case 4:
                return "已延迟的待签收";
            case 5:
                return "已延迟的在办";
            default:
                return "";
        }
    }

    public string GetBizCharacter(int CharacterCode)
    {
        if (CharacterCode == 0)
            return "已办理";
        if (CharacterCode == 50)
            return "已延迟办理";
        // Delayed variants are the base code plus 50: leader-assigned 1 becomes 51, report 7
        // becomes 57, collaboration 11 becomes 61 and self-service 21 becomes 71. Unknown codes
        // return "".
        switch (CharacterCode)
        {
            case 00:
                return "全部";
            case 01:
                return "领导交办";
            case 07:
                return "上报";
            case 11:
                return "协作";
            case 21:
                return "自助";
            case 50:
                return "全部延迟";
            case 51:
                return "领导交办延迟";
            case 57:
                return "上报延迟";
            case 61:
                return "协作延迟";
            case 71:
                return "自助延迟";
            default:
                return "";
        }
    }
    //确定组织内文件是否存在
    public bool IsExitFile(string paraString, out string vProcessOID, out string vProcessDate, out string vFileExt, out string vTitle, out string vFileType)
    {
        vProcessOID = "";
        vProcessDate = "";
        vFileExt = "";
        vTitle = "";
        vFileType = "";
        bool blnIsExit = true;
        // Only a non-empty string split into at least five parts reaches the file check. An empty
        // string, or one with fewer parts, returns true with every output left as "".
        if (paraString != string.Empty)
        {
            // The fields are separated by '￠' in the order process OID, process date, file
            // extension, title and file type. Any parts beyond the fifth are ignored.
            string[] parastring = paraString.Split('￠');
            if (parastring.Length >= 5)
            {
                vProcessOID = parastring[0].ToString();
                vProcessDate = parastring[1].ToString();
                vFileExt = parastring[2].ToString();
                vTitle = parastring[3].ToString();
                vFileType = parastring[4].ToString();
                BulletinNoticeBll aBulletinNoticeBll = new BulletinNoticeBll();
                // The path comes from BulletinNoticeBll using date, OID, title and extension in
                // that order; the method returns false only when no file exists at that path.
                string Srcfile = aBulletinNoticeBll.GetAttachFilePath(vProcessDate, vProcessOID, vTitle, vFileExt);
                if (!System.IO.File.Exists(Srcfile))
                    blnIsExit = false;
            }
        }
        return blnIsExit;
    }
    //自动分页显示的方法
    public string GetPageInfo(string vCurPage, string vPageCount, string vRecordCount)
    {
        string pageString = "";

        // Page "0" means there is nothing to show and yields "". Otherwise, for example ("2", "5",
        // "48"), it yields "第2页 / 共5页 48条记录".
        if (vCurPage == "0")
        {
            return pageString;
        }
        else
        {
            pageString = "第" + vCurPage + "页 / 共" + vPageCount + "页 " + vRecordCount + "条记录";
            return pageString;
        }
    }
    public void SetPageBtn(string vCurPage, string vPageCount, ImageButton vFirstPageBtn, ImageButton vPriorPageBtn, ImageButton vNextPageBtn, ImageButton vLastPageBtn, ImageButton vGotoPageBtn)
    {
        // The comparisons are on strings. With zero or one page, all five buttons are disabled and
        // show the greyed "Enable..." images.
        if (vPageCount == "1" || vPageCount == "0")
        {
            vFirstPageBtn.Enabled = false;
            vPriorPageBtn.Enabled = false;
            vNextPageBtn.Enabled = false;
            vLastPageBtn.Enabled = false;
            vGotoPageBtn.Enabled = false;

            vFirstPageBtn.ImageUrl = "~/Images/pager/Enablefrist.gif";
            vPriorPageBtn.ImageUrl = "~/Images/pager/Enablepageup.gif";
            vNextPageBtn.ImageUrl = "~/Images/pager/Enablepagedown.gif";
            vLastPageBtn.ImageUrl = "~/Images/pager/Enableend.gif";
            vGotoPageBtn.ImageUrl = "~/Images/pager/Enable.gif";
        }
        else
        {
            // On page 1 of several, only first and previous are disabled.
            if (vCurPage == "1")
            {
                vFirstPageBtn.Enabled = false;
                vPriorPageBtn.Enabled = false;
                vNextPageBtn.Enabled = true;
                vLastPageBtn.Enabled = true;
                vGotoPageBtn.Enabled = true;

                vFirstPageBtn.ImageUrl = "~/Images/pager/Enablefrist.gif";
                vPriorPageBtn.ImageUrl = "~/Images/pager/Enablepageup.gif";
                vNextPageBtn.ImageUrl = "~/Images/pager/pagedown.gif";
                vLastPageBtn.ImageUrl = "~/Images/pager/end.gif";
                vGotoPageBtn.ImageUrl = "~/Images/pager/submit.gif";
            }
            else
            {
                // On the last page, for example "5" of "5", next and last are disabled. This is an
                // exact string match, so "05" would not count as the last page.
                if (vCurPage == vPageCount)
                {
                    vFirstPageBtn.Enabled = true;
                    vPriorPageBtn.Enabled = true;
                    vNextPageBtn.Enabled = false;
                    vLastPageBtn.Enabled = false;
                    vGotoPageBtn.Enabled = true;

                    vFirstPageBtn.ImageUrl = "~/Images/pager/frist.gif";
                    vPriorPageBtn.ImageUrl = "~/Images/pager/pageup.gif";
                    vNextPageBtn.ImageUrl = "~/Images/pager/Enablepagedown.gif";
                    vLastPageBtn.ImageUrl = "~/Images/pager/Enableend.gif";
                    vGotoPageBtn.ImageUrl = "~/Images/pager/submit.gif";
                }
                else
                {
                    // Only pages strictly between the first and the last enable every button. A
                    // current page beyond the count, such as "7" of "5", leaves the buttons
                    // unchanged, and non-numeric text throws from int.Parse.
                    if (int.Parse(vCurPage) < int.Parse(vPageCount))
                    {
                        vFirstPageBtn.Enabled = true;
                        vPriorPageBtn.Enabled = true;
                        vNextPageBtn.Enabled = true;
                        vLastPageBtn.Enabled = true;
                        vGotoPageBtn.Enabled = true;

                        vFirstPageBtn.ImageUrl = "~/Images/pager/frist.gif";
                        vPriorPageBtn.ImageUrl = "~/Images/pager/pageup.gif";
                        vNextPageBtn.ImageUrl = "~/Images/pager/pagedown.gif";
                        vLastPageBtn.ImageUrl = "~/Images/pager/end.gif";
                        vGotoPageBtn.ImageUrl = "~/Images/pager/submit.gif";
                    }
                }
            }
        }
    }
    public void SetPageControl(Control vControls, bool isVisable, bool isEnable, string strText)
    {
        // Sets visibility, enabled state and text only for the five control types handled here.
        // Any other control is left unchanged.
        if (vControls is Label)
        {
            ((Label)(vControls)).Enabled = isEnable;
            ((Label)(vControls)).Visible = isVisable;
            ((Label)(vControls)).Text = strText;
        }
        else
        {
            if (vControls is TextBox)
            {
                ((TextBox)(vControls)).Enabled = isEnable;
                ((TextBox)(vControls)).Visible = isVisable;
                ((TextBox)(vControls)).Text = strText;
            }
            else
            {
                if (vControls is Button)
                {
                    ((Button)(vControls)).Enabled = isEnable;
                    ((Button)(vControls)).Visible = isVisable;
                    ((Button)(vControls)).Text = strText;
                }
                else
                {
                    if (vControls is LinkButton)
                    {
                        ((LinkButton)(vControls)).Enabled = isEnable;
                        ((LinkButton)(vControls)).Visible = isVisable;
                        ((LinkButton)(vControls)).Text = strText;
                    }
                    else
                    {
                        // For a DropDownList, the text is read as the index to select, so it must
                        // be a number within the item range or int.Parse or SelectedIndex throws.
                        if (vControls is DropDownList)//文本配置项支持枚举
                        {
                            ((DropDownList)(vControls)).Enabled = isEnable;
                            ((DropDownList)(vControls)).Visible = isVisable;
                            ((DropDownList)(vControls)).SelectedIndex = int.Parse(strText);
                        }
                    }
                }
            }
        }
    }



    #region  生成下拉选择框
    /// <summary>
    /// DropDownList 数据绑定
    /// </summary>
    /// <param name="ControlID"></param>
    /// <param name="SourcData"></param>
    /// <returns></returns>
    public bool PageDropDownLisgBind(DropDownList ControlID, string TxtField, string ValueField, DataTable SourcData)
    {
        bool isOk = false;
        // Same contract as the other list binders: it returns true when a table was bound and
        // false when the list was bound to null.
        if (SourcData != null)
        {
            ControlID.DataSource = SourcData;
            ControlID.DataTextField = TxtField;
            ControlID.DataValueField = ValueField;
            ControlID.DataBind();
            isOk = true;
        }
        else
        {
            ControlID.DataSource = SourcData;
            ControlID.DataBind();
            isOk = false;
        }
        return isOk;
    }

    public void BindDicDrp(DropDownList drp, string tableName, string fieldS, string fieldV)
    {
        //datatable  
        DataTable dt = CommonInfoBll.GetDicBindList(tableName, fieldS, fieldV);

        // Items are appended to whatever the list already holds, with a "请选择" placeholder valued
        // "-1" first.
        drp.Items.Add(new ListItem("请选择", "-1"));
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Each row's "binddata" column holds "text,value". For example, "Dept A,12" adds the
            // text "Dept A" with the value "12". A row without a comma throws an index error.
            string bin = dt.Rows[i]["binddata"].ToString();
            string[] testt = bin.Split(',');
            //必须采用这样的方式绑定数据  
            drp.Items.Add(new ListItem(testt[0], testt[1]));

        }
    }

    #endregion

    #region 绑定树
    /// <summary>
    /// 通过节点数据，取得对应的节点对像实例
    /// </summary>
    /// <param name="Nds"></param>
    /// <param name="aNodeData"></param>
    /// <returns></returns>
    protected TreeNode FromIdToNode(TreeNodeCollection Nds, string aNodeData)
    {
        // Depth-first search in document order for an exact value match. Empty node values never
        // match, so an empty id cannot select a node.
        for (int i = 0; i < Nds.Count; i++)
        {
            if (Nds[i].Value == aNodeData & Nds[i].Value != "")
            {
                return Nds[i];
            }
            TreeNode nd;
            nd = this.FromIdToNode(Nds[i].ChildNodes, aNodeData);
            if (nd != null)
            {
                return nd;
            }
        }
        // If there is no exact match and the id is longer than two characters, a second pass also
        // accepts a node whose value equals the id without its last two characters. For example,
        // "010203" accepts "0102". Each recursion level makes its own fallback pass.
        if (aNodeData.Length > 2)
        {
            for (int i = 0; i < Nds.Count; i++)
            {
                if (Nds[i].Value == aNodeData.Substring(0, aNodeData.Length - 2))
                {
                    return Nds[i];
                }
                TreeNode nd;
                nd = this.FromIdToNode(Nds[i].ChildNodes, aNodeData);
                if (nd != null)
                {
                    return nd;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// 通过节点数据，取得对应的节点对像实例
    /// </summary>
    /// <param name="Nds"></param>
    /// <param name="aNodeData"></param>
    /// <returns></returns>
    protected TreeNode FindNodeLike(string aText, TreeView aTV, bool IsFindNextNode)
    {
        bool HaveFind = false;
        TreeNode nd;
        // When searching for the next match, the current selection becomes the start node and only
        // nodes after it in traversal order qualify. Otherwise the search begins at the top.
        nd = this.FindNodeLike(
            IsFindNextNode && aTV.SelectedNode != null ? aTV.SelectedNode : null,
            aTV.Nodes, aText, ref HaveFind);
        if (nd != null)
        {
            // The match is selected and expanded, and so is each of its ancestors, so the node is
            // visible in the tree.
            nd.Expanded = true;
            nd.Select();
            while (nd.Parent != null && nd.Parent != null)
            {
                nd = nd.Parent;
                nd.Expanded = true;
            }
        }
        return nd;
    }

    protected TreeNode FindNodeLike(TreeNode aStartNode, TreeNodeCollection Nds, string aText, ref bool HaveFind)
    {
        // With no start node, the first node in depth-first order whose text contains aText is
        // returned. The test uses the culture-sensitive, case-sensitive IndexOf.
        if (aStartNode == null)
        {
            for (int i = 0; i < Nds.Count; i++)
            {
                if (Nds[i].Text.IndexOf(aText) != -1)
                {
                    return Nds[i];
                }
                TreeNode nd;
                nd = this.FindNodeLike(aStartNode, Nds[i].ChildNodes, aText, ref HaveFind);
                if (nd != null)
                {
                    return nd;
                }

            }
        }
        else
        {

            for (int i = 0; i < Nds.Count; i++)
            {
                // HaveFind is shared by reference across the recursion. It becomes true once
                // traversal reaches the start node, so later nodes, including the start node's own
                // children, can match, but the start node itself cannot. The search does not wrap
                // around to earlier nodes.
                if (Nds[i] == aStartNode)
                {
                    HaveFind = true;
                }
                if (HaveFind && Nds[i] != aStartNode && Nds[i].Text.IndexOf(aText) != -1)
                {
                    return Nds[i];
                }
                TreeNode nd;
                nd = this.FindNodeLike(aStartNode, Nds[i].ChildNodes, aText, ref HaveFind);
                if (nd != null)
                {
                    return nd;
                }
            }
        }

        return null;
    }

    protected void SetTreestatus(TreeView aCtrTree)
    {
        // Uses the first query-string key, whatever its name, and reads that key's value through
        // the general Request indexer to find the node to select.
        if (Request.QueryString.Count != 0)
        {
            string vKey = Request.QueryString.GetKey(0).ToString();
            TreeNode nd;
            nd = this.FromIdToNode(aCtrTree.Nodes, Request[vKey].ToString());
            if (nd != null)
            {
                nd.Expanded = true;
                nd.Select();
                // Expands the chain of ancestors up to the root so that the selected node is
                // shown.
                while (nd.Parent != null && nd.Parent != null)
                {
                    nd = nd.Parent;
                    nd.Expanded = true;
                }
            }
        }
    }

    /// <summary>
    /// 把控件  onclick="javascript:window.open(strReturn,'','');return false"  放到页面中
    /// </summary>
    /// <param name="scriptstr"></param>
    /// <param name="scriptid"></param>
    /// <param name="isStartup"></param>
    protected void RegisterClientScript(string scriptstr, string scriptid, bool isStartup)
    {
        StringBuilder strb = new StringBuilder("<script Language=\"Javascript\">");
        strb.Append(scriptstr);
        strb.Append("<").Append("/").Append("script>");
        // isStartup picks between the startup collection, emitted near the end of the form, and
        // the script-block collection, emitted near its start. A key already registered in the
        // chosen collection is not added again.
        if (isStartup)
        {
            if (!ClientScript.IsStartupScriptRegistered(scriptid))
            {
                ClientScript.RegisterStartupScript(typeof(Page), scriptid, strb.ToString());
            }
        }
        else
        {
            if (!ClientScript.IsClientScriptBlockRegistered(scriptid))
            {
                ClientScript.RegisterClientScriptBlock(typeof(Page), scriptid, strb.ToString());
            }
        }
    }

    protected void RegisterClientScript(string scriptstr)
    {
        StringBuilder strb = new StringBuilder("<script Language=\"Javascript\">");
        strb.Append(scriptstr);
        // A semicolon is appended after the caller's script. The shared "mystartupscript" key
        // means only the first such script per request is emitted.
        strb.Append(";<").Append("/").Append("script>");
        if (!ClientScript.IsStartupScriptRegistered("mystartupscript"))
        {
            ClientScript.RegisterStartupScript(typeof(Page), "mystartupscript", strb.ToString());
        }

    }
    #endregion


    public string GetDepPath(long useroid)
    {
        // -1, the value EUserOId uses for no user, short-circuits to "" without calling
        // MessageBll.
        if (useroid != -1)
        {
            MessageBll aMessageBll = new MessageBll();
            return aMessageBll.GetFullUserDepNameByOid(useroid);
        }
        else
        {
            return "";
        }
    }

    public string GetUserByPost(long postOid)
    {
        string UserNames = string.Empty;
        DataTable dt = PostBll.GetUserByPost(postOid);
        // Builds a comma-separated list from the "name" column. For example, rows "A" and "B" give
        // "A,B", and a null or empty table gives "".
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                UserNames += dt.Rows[i]["name"].ToString() + ',';
            }
        }
        if (UserNames != string.Empty)
            UserNames = UserNames.TrimEnd(',');
        return UserNames;
    }

    public string GetFullDepName(long Depoid)
    {
        return DepBll.GetFullDepName(Depoid);  
    }


    /// <summary>
    /// 字符串格式化.
    /// </summary>
    /// <param name="inputString"></param>
    /// <returns></returns>
    public string CutStrByContion(object inputString, string vFlag)
    {
        string returnStr = "";
        //第一步:判断长度...
        char flag = char.Parse(vFlag);
        // char.Parse requires vFlag to be exactly one character, or it throws. Splitting always
        // yields at least one part, so the last segment is returned. For example,
        // "Org/Dept/Person" with "/" gives "Person", and text without the separator comes back
        // unchanged.
        if (inputString.ToString().Length > 0)
        {
            string[] personNames = inputString.ToString().Split(flag);
            if (personNames.Length > 0)
            {
                returnStr = personNames[personNames.Length - 1];
            }
            else
            {
                returnStr = inputString.ToString();
            }
        }
        else
        {
            returnStr = inputString.ToString();
        }
        return returnStr;
    }



    #region 结余中截取函数
    /// <summary>
    /// 根据字符个数截取字符串，一个中文算为2个字符
    /// sourse 
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public string CutString(string inputString, int len)
    {
        System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
        int tempLen = 0;
        string tempString = "";
        // ASCIIEncoding turns every non-ASCII character, such as a Chinese character, into byte
        // 63, which is counted here as width 2. Other characters count as 1.
        byte[] s = encoding.GetBytes(inputString);
        for (int i = 0; i < s.Length; i++)
        {
            if ((int)s[i] == 63)
            {
                tempLen += 2;
            }
            else
            {
                tempLen += 1;
            }
            try
            {
                tempString += inputString.Substring(i, 1);
            }
            catch
            {
                break;
            }
            // Characters are added until the running width reaches len. For example, with len 4,
            // "ab中文" takes a (1), b (2) and 中 (4), then stops at "ab中".
            if (tempLen >= len)
            {
                break;
            }
        }

        byte[] mybyte = System.Text.Encoding.Default.GetBytes(inputString);
        // The ellipsis depends on the string's byte length in the system default encoding, which
        // is measured separately from the width counted in the loop.
        if (mybyte.Length > len) tempString += "…";
        return tempString;
    }
    #endregion  ******************************


    #region "下载文件"
    /// <summary>
    /// DownLoadFile2
    /// </summary>
    /// <param name="strFileName"></param>
    public void DownLoadExpFile(string FileName)
    {

        if (File.Exists(FileName))
        {
            FileStream fs = null;
            try
            {
                // Both header options come from configuration, with defaults true and false. The
                // null argument leaves the MIME type to BaseHelper.
                bool IsForceDownload=NewAssistant.ParseConfigBoolean("GBHeaderForDownload",true);
                bool IsChineseFileName = NewAssistant.ParseConfigBoolean("GBContentForDownload", false);
                
                BaseHelper.WriteFileToHttpResponseForDownload(this.Response, FileName,null, NewAssistant.BufferSizeForWriteFile, false, IsForceDownload,IsChineseFileName);
                //因考虑到文件较大，不能采用缓存，所以不用WriteFile。
            }
            catch (System.Threading.ThreadAbortException)
            {
                //注：ThreadAbortException 的问题
                //如果在 try 块中调用 Response.End，将引发 ThreadAbortException 异常
                //防止线程中断异常
            }
            catch (Exception ex)
            {
                try
                {
                    ExceptionData data = new ExceptionData();
                    data.Useroid = System.Convert.ToInt64(this.GetParaValueAndJudgeOpenWin("UserOid"));  //当前操作人员OID
                    data.Userip = this.GetAddressForClient();                                            //当前操作人员IP
                    data.Pageurl = this.Request.Path.ToString();
                    data.Extype = ex.GetType().FullName;
                    data.Message = ex.Message;
                    ExecuteErrLog.WriteExceptionLogInfo(data);
                    this.Response.Clear();
                    this.Response.End();
                }
                catch { }
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        else
        {
            // A missing path does not throw. It shows a "文件不存在" alert through Alert, subject to
            // Alert's one-message-per-request key.
            Alert("文件不存在");
        }
    }
    #endregion


    #region "写操作日志"
    /// <summary>
    /// 写操作日志
    /// </summary>
    /// <param name="aModelName"></param>
    /// <param name="OperateObject"></param>
    /// <param name="OperateType"></param>
    /// <param name="OperateContent"></param>
    /// <param name="OperateDes"></param>
    /// <param name="UserOID"></param>
    /// <param name="LogType"></param>
    public void WriteOperationLog(string aModelName, string OperateObject, string OperateType, string OperateContent, string OperateDes, string UserOID, string LogType)
    {
        // Adds the client IP to the caller's fields before passing them to ExecuteOperationLog.
        string IP = GetAddressForClient();
        ExecuteOperationLog aExecuteOperationLog = new ExecuteOperationLog();
        aExecuteOperationLog.SetOperationLog(aModelName, OperateObject, OperateType, OperateContent, OperateDes, UserOID, IP, LogType);
    }
    #endregion
    /// <summary>
    /// 显示公用方法
    /// </summary>
    /// <param name="title">需要显示的标题</param>
    /// <returns></returns>
    public string AlertRedStart(string title)
    {
        // Wraps every ★ in the title in red font markup. A title without ★ comes back unchanged.
        return title.Replace("★", "<font color=red>★</font>");
    }

    public string GetSecrecylevel(string title)
    {
        // Always prefixes a single red ★, regardless of what the title contains.
        return "<font style='color:red;'>★</font>" + title;
    }

    //截断传进来的参数
    protected string splitCurPerson(string allPerson)
    {
        // With more than one comma-separated entry, only the first is kept and "..." is appended.
        // For example, "A,B,C" gives "A...", and a single entry is returned as it is.
        string[] person = allPerson.Split(',');
        if (person.Length > 1)//当满足这个条件的时候
        {
            return person[0]+"...";
        }
        else
        {
            return allPerson;
        }
    }

    /// <summary>
    /// 脚本格式字符串
    /// </summary>
    public string JSFormatString
    {
        get
        {
            // A format template. Pass it to string.Format with the script body as {0} to get a
            // complete script element.
            return "<script type=\"text/javascript\">{0}</script>";
        }
    }
}
