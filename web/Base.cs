  /*
   * Base page class for the web UI. OnLoad turns away force-quit, logged-out or locked sessions
   * before the page's own Load handlers run, then registers a shared script file and turns off
   * caching. Derived pages use its helpers to emit JavaScript in one of two ways: through
   * ClientScript registrations, keyed so each key is emitted once per request, or by writing
   * straight into the response. Other helpers fill and read list controls from comma-separated
   * "text:value" strings, pair text boxes with hidden value fields, read parameters from session
   * before request, and map file extensions to numeric codes. Unhandled page errors are logged
   * through WriteExceptionLogInfo and then shown HTML-encoded.
   */
  using System;
  using System.Text;
  using System.Data;
  using System.Configuration;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Web.UI.HtmlControls;
  using norviNia.Utility;
  using norviNia.Core;
  using norviNia.Core.Database;
  using norviNia.EConsole.Entity;
  using norviNia.EConsole.Business;
  using norviNia.EConsole.Common;


  public class Base : System.Web.UI.Page
  {
      protected string m_strError = "";


      public Base()
      {
      }

      private void SetPageNoCache()
      {
          // An absolute expiry in the past, a zero relative expiry and a no-cache header together
          // keep browsers and proxies from reusing the page, so Back or a refresh asks the server
          // again.
          Response.Buffer = true;
          Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
          Response.Expires = 0;
          Response.CacheControl = "no-cache";
      }

      public void Alert(string str_Message)					//用系统的alert()来显示提示内容
      {
          // The key is fixed, and ClientScript ignores a second registration with the same type
          // and key, so only the first Alert in a request reaches the browser.
          Page.ClientScript.RegisterStartupScript(typeof(Page), "jsalert_aserv46J532k", "<script>alert(\"" + NewAssistant.GetJsAlertMsgString(str_Message, false) + "\");</script>");
      }

      public void ShowMessageBox(string msg)
      {
          // A null message emits nothing. An empty string still produces an empty alert.
          if (msg == null)
          {
              return;
          }

          StringBuilder str = new StringBuilder("<script Language=\"Javascript\">");
          str.Append("alert(\"");
          str.Append(NewAssistant.GetJsAlertMsgString(msg, false)).Append("\");");
          str.Append("<").Append("/").Append("script>");
          // The explicit check keeps the first message of the request; later calls are dropped
          // rather than replacing it.
          if (!Page.ClientScript.IsStartupScriptRegistered("msgscript"))
          {
              Page.ClientScript.RegisterStartupScript(typeof(Page), "msgscript", str.ToString());
          }
      }
      /// <summary>
      /// Startup scripts are rendered at the end of the form, after its controls exist, and script
      /// blocks near its start. scriptid deduplicates within each kind separately.
      /// </summary>
      protected void RegisterClientScript(string scriptstr, string scriptid, bool isStartup)
      {
          StringBuilder scriptScr = new StringBuilder("<script Language=\"Javascript\">");
          scriptScr.Append(scriptstr);
          scriptScr.Append("<").Append("/").Append("script>");
          if (isStartup)
          {
              if (!Page.ClientScript.IsStartupScriptRegistered(scriptid))
              {
                  Page.ClientScript.RegisterStartupScript(typeof(Page), scriptid, scriptScr.ToString());
              }
          }
          else if (!Page.ClientScript.IsClientScriptBlockRegistered(scriptid))
          {
              Page.ClientScript.RegisterClientScriptBlock(typeof(Page), scriptid, scriptScr.ToString());
          }
      }

      /// <summary>
      /// Writes the script at the current point of the output instead of registering it. With
      /// endResponse true, Response.End stops the request, so no page code after the call runs.
      /// </summary>
      protected void WriteScript(string scriptStr, bool endResponse)
      {
          StringBuilder scriptScr = new StringBuilder("<script Language=\"Javascript\">");
          scriptScr.Append(scriptStr);
          scriptScr.Append("</script>");
          Response.Write(scriptScr.ToString());
          if (endResponse)
          {
              Response.End();
          }
      }
      /// <summary>
      /// Every call shares the key "mystartupscript", so only the first script registered this way
      /// in a request is kept. A ";" is appended so the caller may omit it.
      /// </summary>
      protected void RegisterClientScript(string scriptstr)
      {
          StringBuilder scriptScr = new StringBuilder("<script Language=\"Javascript\">");
          scriptScr.Append(scriptstr).Append(";");
          scriptScr.Append("<").Append("/").Append("script>");
          if (!Page.ClientScript.IsStartupScriptRegistered("mystartupscript"))
          {
              Page.ClientScript.RegisterStartupScript(typeof(Page), "mystartupscript", scriptScr.ToString());
          }
      }

      protected void RegisterPageClientScript()
      {
          bool isOpenContext = ConfigurationManager.AppSettings["OpenContextMenu"].ToString().ToLower() == "true";
          isOpenContext = false;
          StringBuilder scriptScr = new StringBuilder();
          if (isOpenContext)
          {
              scriptScr = new StringBuilder("<script Language=\"Javascript\" src=\"" + Request.ApplicationPath.TrimEnd('/') + "/Js/Common/Include_Script.js\">");
          }
          else
          {
              scriptScr = new StringBuilder("<script Language=\"Javascript\" src=\"" + Request.ApplicationPath.TrimEnd('/') + "/Js/Common/Include_Script0.js\">");
          }
          scriptScr.Append("<").Append("/").Append("script>");
          // This uses the client-script-block registry, which is separate from the startup
          // registry used under the same key, so it does not block RegisterClientScript(string).
          if (!Page.ClientScript.IsClientScriptBlockRegistered("mystartupscript"))
          {
              Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "mystartupscript", scriptScr.ToString());
          }
      }
      protected void SetDropSelByValue(DropDownList adrpList, string aValue)
      {
          // FindByValue returns null for an unknown value, IndexOf then gives -1, and
          // SelectedIndex -1 clears the selection instead of keeping the old one.
          adrpList.SelectedIndex = adrpList.Items.IndexOf(adrpList.Items.FindByValue(aValue));
      }

      protected void SetRadioListByValue(RadioButtonList aradList, string aValue)
      {
          aradList.SelectedIndex = aradList.Items.IndexOf(aradList.Items.FindByValue(aValue));
      }


      protected void BindDropDownList(DropDownList adrpList, string aWebConfigKey)
      {
          string vals = "";
          try
          {
              // The setting is a comma-separated list whose entries are either "text:value" or a
              // single word used as both text and value, e.g. "Yes:1,No:0" gives items Yes/1 and
              // No/0. Text after a second colon is dropped.
              vals = ConfigurationManager.AppSettings[aWebConfigKey];
          }
          catch { }
          string[] strs = vals.Split(',');
          adrpList.Items.Clear();
          for (int i = 0; i < strs.Length; i++)
          {
              if (strs[i].IndexOf(':') != -1)
              {
                  adrpList.Items.Add(new ListItem(strs[i].Split(':')[0], strs[i].Split(':')[1]));
              }
              else
              {
                  adrpList.Items.Add(new ListItem(strs[i], strs[i]));
              }
          }
      }

      protected void BindDropDownListByDictionary(DropDownList adrpList, string aTableName, string aField)
      {
          string vals = "";
          try
          {
              TablesBll tb = new TablesBll();
              // Same format as BindDropDownList, but read from the dictionary via TablesBll. If
              // that call throws, vals stays "", and the list ends up holding one item with empty
              // text and value.
              vals = tb.GetFKeyValues(aTableName, aField);
          }
          catch { }
          string[] strs = vals.Split(',');
          adrpList.Items.Clear();
          for (int i = 0; i < strs.Length; i++)
          {
              if (strs[i].IndexOf(':') != -1)
              {
                  adrpList.Items.Add(new ListItem(strs[i].Split(':')[0], strs[i].Split(':')[1]));
              }
              else
              {
                  adrpList.Items.Add(new ListItem(strs[i], strs[i]));
              }
          }
      }

      protected void SetSelTextCtrlTextValue(TextBox SelTextCtrl, string aText, string aValue)
      {
          SelTextCtrl.Text = aText;
          // The paired hidden field must have the text box's ID plus "Value" and be reachable
          // through the page's FindControl. If there is none, only the visible text is set.
          string tmpHideId = SelTextCtrl.ID + "Value";
          HiddenField tmpHidden = this.FindControl(tmpHideId) as HiddenField;
          if (tmpHidden != null)
          {
              tmpHidden.Value = aValue;
          }
      }

      protected string GetSelTextCtrl(TextBox SelTextCtrl)
      {
          string tmpHideId = SelTextCtrl.ID + "Value";
          // The hidden value takes priority whenever the field exists, even if it is empty. The
          // text box is used only when there is no such field.
          HiddenField tmpHidden = this.FindControl(tmpHideId) as HiddenField;
          if (tmpHidden != null)
          {
              return tmpHidden.Value.Trim();
          }

          return SelTextCtrl.Text.Trim();
      }

      /// <summary>
      /// 根据文件扩展名返回由系统定义的文件类型代码
      /// </summary>
      protected int GetFileTypeCode(string aFileExtensionName)
      {
          int Result = 0;
          // Case is ignored and leading or trailing dots are stripped, so ".JPG" and "jpg" both
          // give 32. Unlisted extensions give 0.
          switch (aFileExtensionName.ToLower().Trim(new char[] { '.' }))
          {
              case "xls":
                  Result = 4;
                  break;
              case "htm":
                  Result = 24;
                  break;
              case "html":
                  Result = 24;
                  break;
              case "bmp":
                  Result = 32;
                  break;
              case "jpg":
                  Result = 32;
                  break;
              case "jpeg":
                  Result = 32;
                  break;
              case "gif":
                  Result = 32;
                  break;
              case "pdf":
                  Result = 42;
                  break;
              case "txt":
                  Result = 22;
                  break;
              case "vsd":
                  Result = 6;
                  break;
              case "doc":
                  Result = 2;
                  break;
              case "ppt":
                  Result = 8;
                  break;
              case "mpp":
                  Result = 10;
                  break;
              default:
                  Result = 0;
                  break;
          }

          return Result;

      }

      /// <summary>
      /// 按文件类型代码返回扩展名
      /// </summary>
      protected string GetFileExtensionName(int aFileTypeCode)
      {
          string Result = "";
          // Several extensions share one code, so the reverse mapping returns one of them: 32
          // always gives "bmp" and 24 gives "htm". Unknown codes give "未知".
          switch (aFileTypeCode)
          {
              case 4:
                  Result = "xls";
                  break;
              case 24:
                  Result = "htm";
                  break;
              case 32:
                  Result = "bmp";
                  break;
              case 42:
                  Result = "pdf";
                  break;
              case 22:
                  Result = "txt";
                  break;
              case 6:
                  Result = "vsd";
                  break;
              case 2:
                  Result = "doc";
                  break;
              case 8:
                  Result = "ppt";
                  break;
              case 10:
                  Result = "mpp";
                  break;
              default:
                  Result = "未知";
                  break;
          }
          return Result;
      }

      protected string GetCheckListBoxSelValues(CheckBoxList aCheckBoxList)
      {
          string tResult = "";
          for (int i = 0; i < aCheckBoxList.Items.Count; i++)
          {
              if (aCheckBoxList.Items[i].Selected)
              {
                  tResult = tResult + aCheckBoxList.Items[i].Value + ",";
              }
          }
          // For example, selected values 2 and 5 give "2,5"; with nothing selected the result is
          // "".
          return tResult.TrimEnd(new char[] { ',' });
      }


      protected void SetCheckListBoxSelByValues(CheckBoxList aCheckBoxList, string aValues)
      {
          // Only selects; items already selected and not listed stay selected. Values with no
          // matching item are ignored.
          string[] tRes = aValues.Split(new char[] { ',' });
          ListItem tListItem;

          for (int i = 0; i < tRes.Length; i++)
          {
              tListItem = aCheckBoxList.Items.FindByValue(tRes[i]);
              if (tListItem != null)
              {
                  tListItem.Selected = true;
              }
          }
      }

      #region "页面状态"
      public string GetViewState(string PropertyName)
      {
          try
          {
              // A missing entry reads as "", so callers cannot tell it apart from a stored empty
              // string.
              if (ViewState[PropertyName] == null)
              {
                  return "";
              }
              else
              {
                  return ViewState[PropertyName].ToString();
              }
          }
          catch (NullReferenceException)
          {
              return "";
          }

      }

      public void SetViewState(string PropertyName, string PropertyValue)
      {
          ViewState[PropertyName] = PropertyValue;
      }
      #endregion

      #region "参数获取"
      /// <summary>
      /// 获取页面参数
      /// </summary>
      /// <param name="paraName">参数名称</param>
      /// <returns></returns>
      public string GetParaValue(System.Web.SessionState.HttpSessionState oSession, System.Web.HttpRequest oRequest, string paraName)
      {
          string strParaValue = "";
          try
          {
              // The session is checked first. The request is consulted only when the session value
              // is missing or whitespace, so a session entry hides a query or form value with the
              // same name.
              if (oSession[paraName] == null)
              {
                  strParaValue = "";
              }
              else
              {
                  strParaValue = oSession[paraName].ToString();

              }
          }
          catch (NullReferenceException)
          {
              strParaValue = "";
          }

          if (strParaValue == null || strParaValue.Trim() == "")
          {
              try
              {
                  if (oRequest[paraName] == null)
                  {
                      strParaValue = "";
                  }
                  else
                  {
                      // HttpRequest's indexer searches the query string, form, cookies and server
                      // variables in that order.
                      strParaValue = oRequest[paraName].ToString();

                  }
              }
              catch (NullReferenceException)
              {
                  strParaValue = "";
              }
              if (strParaValue == null || strParaValue.Trim() == "")
              {
                  strParaValue = "";
              }
          }

          // Never null; a value made of only whitespace from the request comes back as "".
          return strParaValue;
      }

      /// <summary>
      /// 获取页面参数
      /// </summary>
      public string GetParaValue(string paraName)
      {
          return (GetParaValue(Session, Request, paraName));
      }
      #endregion

      /// <summary>
      /// The message and URL are encoded as JavaScript string content before going inside
      /// single-quoted JavaScript. The script is written inline, and the response keeps running.
      /// </summary>
      public void AlertAndRedirect(string message, string toURL)
      {
          const string ALERTSTR = "<script language=javascript>alert('{0}');window.location.replace('{1}')</script>";
          Response.Write(String.Format(ALERTSTR, HttpUtility.JavaScriptStringEncode(message), HttpUtility.JavaScriptStringEncode(toURL)));
      }
      public void GoHistory(int value)
      {
          StringBuilder str = new StringBuilder("<script Language=\"Javascript\">");
          // value is passed straight to history.go, e.g. -1 returns to the previous page. The "go"
          // key lets only the first call per request take effect.
          str.Append("history.go(" + value + ")");
          str.Append(";<").Append("/").Append("script>");
          if (!Page.ClientScript.IsStartupScriptRegistered("go"))
          {
              Page.ClientScript.RegisterStartupScript(typeof(Page), "go", str.ToString());
          }
      }
      /// <summary>
      /// Unlike GoHistory, this writes directly and ends the response, so code after the call does
      /// not run. The message is encoded as JavaScript string content.
      /// </summary>
      public void AlertAndGoHistory(string message, int value)
      {
          StringBuilder str = new StringBuilder("<script Language=\"Javascript\">");
          str.Append("alert('" + HttpUtility.JavaScriptStringEncode(message) + "');");
          str.Append("history.go(" + value + ")");
          str.Append(";<").Append("/").Append("script>");
          Response.Write(str.ToString());
          Response.End();
      }


      protected string GetAddressForClient()
      {
          try
          {
              // Any failure while reading the client address yields "" rather than an exception.
              return BaseHelper.GetClientIPInHttpRequest(Request);
          }
          catch
          { }

          return "";
      }

      protected string GetMacForClient(string aIP)
      {
          return Utility.GetMacForClient(aIP);
      }

      protected string GetIPForServer()
      {
          try
          {
              return BaseHelper.GetFirstIP(false);
          }
          catch { }

          return "";
      }

      public string CutString(string inputString, int len)
      {
          // ASCIIEncoding turns every non-ASCII character into '?' (63), so such characters count
          // as 2 toward len. Example: "ab中文" with len 3 counts a=1, b=2, 中=4 and stops at "ab中".
          ASCIIEncoding ascii = new ASCIIEncoding();
          int tempLen = 0;
          string tempString = "";
          byte[] s = ascii.GetBytes(inputString);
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

              if (tempLen >= len)
              {
                  break;
              }
          }
          //果字符串中含有汉字 则汉字按照2个字符计算长度
          byte[] mybyte = System.Text.Encoding.Default.GetBytes(inputString);
          // The ellipsis is added when the byte count under the system default encoding exceeds
          // len, which may differ from the count used above.
          if (mybyte.Length > len)
          {
              tempString += "…";
          }

          return tempString;
      }

      public void WriteExceptionLogInfo(string exType, string message)
      {
          try
          {
              // Records the current user, client address and URL with the error. Any failure while
              // logging is swallowed so that error handling cannot throw again.
              ExceptionData ex = new ExceptionData();
              ex.Useroid = UserOIdInBase;
              ex.Userip = GetAddressForClient();
              ex.Pageurl = Request.Url.ToString();
              ex.Extype = exType;
              ex.Message = message;
              ExceptionBll exbll = new ExceptionBll();
              exbll.Add(ex);
          }
          catch
          {
          }

      }

      protected override void OnLoad(EventArgs e)
      {
          // The three checks run in this order, and each one returns before base.OnLoad, so a
          // rejected request never fires the page's Load event and gets no script or no-cache
          // headers.
          if (Session["HasForceQuit"] != null && Session["HasForceQuit"].ToString() == "1")
          {
              NewAssistant.ClearResponseAndShowError(Response, "您已被强制退出系统(若要重新登录，需要关闭浏览器后再试)。");
              return;
          }

          // Login pages are exempt so a user can sign in. The match is a substring test on the
          // lowercased app-relative path, so any path containing "/login.aspx" passes.
          if (NewAssistant.CurrentUserOID <= 0
              && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/login.aspx") < 0
              && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/browserlogin.aspx") < 0
              )
          {
              NewAssistant.ClearResponseAndShowError(Response, "请登录。");
              return;
          }

          // A locked UI still allows the lock page, where it can be unlocked, and the login pages.
          if (Session["UILocked"] != null
              && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/lock.aspx") < 0
              && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/login.aspx") < 0
              && Request.AppRelativeCurrentExecutionFilePath.ToLower().IndexOf("/browserlogin.aspx") < 0
              )
          {
              NewAssistant.ClearResponseAndShowError(Response, "操作已被锁定。");
              return;
          }

          // The page's Load handlers run first, then the shared script is registered and caching
          // is disabled.
          base.OnLoad(e);
          RegisterPageClientScript();
          SetPageNoCache();
      }

      protected override void OnError(EventArgs e)
      {
          Page_Error(this, e);
      }

      protected void Page_Error(object sender, EventArgs e)
      {
          Exception exc = Server.GetLastError();
          if (exc != null)
          {
              WriteExceptionLogInfo(exc.GetType().ToString(), exc.ToString());
              // Only the message is shown, HTML-encoded; the full exception text goes to the log.
              Response.Write(HttpUtility.HtmlEncode(exc.Message));
          }
          // Clear the error from the server
          Server.ClearError();
      }
      public long UserOIdInBase
      {
          get
          {
              long tuseroid;
              // Returns -1 both when no user is in session and when the stored value is not a
              // number.
              if (Session["UserOid"] != null)
              {
                  try
                  {
                      tuseroid = long.Parse(Session["UserOid"].ToString());
                  }
                  catch
                  {
                      tuseroid = -1;
                  }
              }
              else
              {
                  return -1;
              }

              return tuseroid;
          }
      }
      public long PostDep
      {
          // The parameter must parse as a long; when it is absent GetParaValue returns "", and
          // long.Parse throws.
          get { return long.Parse(GetParaValue("PostDep")); }
      }
      public int InCustomBrowse//是否是在自定义查询中使用(0,不在|1,在)
      {
          get
          {
              // Only the exact string "1" counts; any other value, including absence, gives 0.
              if (GetParaValue("Incustombrowse") != "1")
              {
                  return 0;
              }
              return 1;
          }
      }

      public string JSFormatString
      {
          // A String.Format pattern whose {0} receives the script body.
          get { return "<script type=\"text/javascript\">{0}</script>"; }
      }
  }
