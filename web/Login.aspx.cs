/*
 * Drives the login page: Page_Load prepares the sign-in mode (ordinary or tourist) and handles
 * single sign-on redirects, and btnLogin_Click looks up the entered account through ecCrmService,
 * runs a chain of account checks, authorizes the user per company through RPAuth and
 * AuthorityUtil, fills the session and writes a logon record. Page_Load runs before the click
 * handler on each postback, so the per-request fields it sets (hfdauthname, hfdtouristauth) are
 * what the handler reads. hfdloginresult tracks the outcome: "0" on failure, "1" once every step
 * has passed, and empty while authorization is undecided. The two private helpers insert the
 * prepared logon row inside a caller-owned transaction.
 */
using System;
using System.Data;
using System.Net.Security;
using System.Net.Sockets;
using System.Web.Security;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using ECCentral.BizEntity;
using ECCentral.Service;

using norviNia.Core.EntLib;
using norviNia.Core.Utils;
using norviNia.Core;
using norviNia.Web.Common.Resources;

/// <summary>
///extended class for dispaly of log on page 
/// </summary>
public partial class ECOWebLogin : System.Web.UI.Page
{
    #region Private member variable
    /// <summary>
    /// Gates appending cims.GetCrookValueStr() to the post-login message; starts false.
    /// </summary>
    bool bshowcrook = false;
    /// <summary>
    /// Holds the custom value set in Page_Load that both tourist checks read.
    /// </summary>
    ClassInfo3Util cims = new ClassInfo3Util();

    Global globalAsax = new Global();
    string img = "";
    string idtip = "";
    /// <summary>
    /// Name of the configured login management method, taken from WebRSDesc.descst; btnLogin_Click
    /// compares it with two fixed values to decide which login type code the account must carry.
    /// </summary>
    string hfdauthname = "";
    /// <summary>
    /// Becomes 1 only when Page_Load offers the tourist radio button.
    /// </summary>
    string hfdtouristauth = "0";
    string hfdloginresult = "";

    public string imghb = "";
    public string imghf = "";
    public string imghj = "";
    public string LogCRArea = "";
    /// <summary>
    /// Markup for the two radio buttons; stays empty unless both tourist checks pass.
    /// </summary>
    public string LogRDArea = "";
    #endregion

    #region Page method processing
    /// <summary>
    /// Page_Load is the method to load the page when it was requested
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
            base.Title = NewAssistant.websn;
    
          // The new instance is replaced by the lookup result at once; descst also labels the
          // second radio button.
          WebRSDesc wrsd = new WebRSDesc();
          wrsd = DataComponent.GetLogManageMethodInList(false);
          hfdauthname = wrsd.descst;
          idtip = "账号";
          // The custom value is set before the two CountVerifyResult calls, which test tourist
          // auth against 0 and then 1 and count as passed when SCCode is YY.
          cims.SetCustomValue("DALService.LogTouristAuth", "1");
          hfdtouristauth = "0";
          btnLogin.Text = "登录";
          // Passing both checks offers a choice with tourist preselected; passing only the first
          // turns the button into a tourist-only login without setting hfdtouristauth.
          if (cims.CountVerifyResult("DALService.LogTouristAuth","0").SCCode == "YY")
          {
            if (cims.CountVerifyResult("DALService.LogTouristAuth", "1").SCCode == "YY")
            {
              hfdtouristauth = "1";
              LogRDArea = "<input name=\"RadioOption\" type=\"radio\" value=\"TouristAuthOption\" checked=\"checked\" onclick=\"LogTypeOnclick()\" id=\"TouristAuthOption\" />访客登录<br />\n";
              LogRDArea += "<input name=\"RadioOption\" type=\"radio\" value=\"LogManageMethodOption\" onclick=\"LogTypeOnclick()\" id=\"LogManageMethodOption\" />" + wrsd.descst + "登录";
            }
            else
            {
              btnLogin.Text = "访客登录";
            }
          }
          //SSO认证部分
          string bsso = ConfigData.GetValue("SSOIDOption");

           //处理手机端调用请求
          string mobileflag = Request.QueryString["MF"];
          // MF=1 stops here, so such requests never reach the SSO redirection below.
          if (mobileflag != null)
          {
            if (mobileflag == "1")
              return;
          }
          string sys_forceg = Request.QueryString["SYS_FORCEG"];
          if (sys_forceg != null)
          {
            // SYS_FORCEG=0 with SSOIDOption 2 redirects with SYS_FLAG=0, with 1 redirects without
            // it; any other option value just ends Page_Load.
            if (sys_forceg == "0")
            {
              if (bsso == "2")
              {
                Response.Redirect(globalAsax.apppath+"SSOLogin.aspx?SYS_FLAG=0");
              }
              else if (bsso == "1")
              {
                Response.Redirect(globalAsax.apppath+"SSOLogin.aspx");
              }
              // Response.Redirect(string) ends the response by default, so this return matters
              // only when no redirect was issued.
              return;
            }
          }

    }
    #endregion

    #region Control event processing
    /// <summary>
    /// The login button click event handler to the method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        RPAuth rpau = new RPAuth();
        AuthorityUtil authoritys = new AuthorityUtil();
        ClassInfoUtil cis = new ClassInfoUtil();
        HttpUtil http1 = new HttpUtil();
        ///设置参数
        WebAddtionInfo wbinfo = new WebAddtionInfo();

        // The typed password is encoded before being sent; the tourist branch replaces it with the
        // encoded tourist password, so both paths carry the same encoding.
        txtPwd.Text = norviNia.Core.Utils.EncodeMgr.enBaseString(txtPwd.Text);
        wbinfo.HttpContext = HttpContext.Current ;
        // The tourist path needs both Page_Load having enabled it and the posted radio choice
        // TouristAuthOption; the same test recurs below.
        if ((hfdtouristauth == "1") && (Request.Form["RadioOption"] == "TouristAuthOption"))
        {
          txtUserName.Text = RPAuth.TOURIST_USER_NAME;
          txtPwd.Text = norviNia.Core.Utils.EncodeMgr.enBaseString(RPAuth.TOURIST_USER_PASS);
        }
        string forceeip = HttpUtil.GetClientIP();
        // The trimmed name and encoded password travel with the client IP, user agent and first
        // browser language inside wbinfo to the service.
        WebClientInfo webinfo = new WebClientInfo(txtUserName.Text.Trim(), txtPwd.Text.Trim(), forceeip, base.Request.UserAgent, base.Request.UserLanguages[0], "");
        wbinfo.WebClientInfo = webinfo;
        ecCrmService service = new ecCrmService(wbinfo);
        string sessionid = service.m_dataproxy.AddtionInfo.WebSessionID;
        EmpLogQueryRequest emlgqrtmp = new EmpLogQueryRequest();
        EmpLogInfo emlgiu = new EmpLogInfo();
        emlgiu.LoginID = txtUserName.Text.Trim();
        emlgqrtmp.EmpLog.Add(emlgiu);
        emlgqrtmp.QueryOption = new EmpLogQueryOption();
        emlgqrtmp.QueryOption.LoadAllOption = LoadAllOption.LoadAll;
        emlgqrtmp.QueryOption.IsLoadLog = IsLoadLog.Load;
        // First lookup by login ID alone; LoadAll with logs loaded returns the account info that
        // every later check reads.
        EmpLogQueryResponse emlgrt = service.GetEmpLogInfo(emlgqrtmp);
        if (emlgrt.EmpLog != null)
        {
          if (emlgrt.EmpLog.Count > 0)
          {
            // Only the first account of the first returned entry is examined.
            LogAccountInfo logacct = emlgrt.EmpLog[0].LogAccountInfo[0];
            // Under this method name the account's LoginTypeCode must contain E, except on the
            // tourist path; under the next one it must contain S; any other name skips the check.
            // The code is also stored on emlgiu, which the second query reuses.
            if (hfdauthname == "工号验证类型")
            {
              if ((hfdtouristauth == "1") && (Request.Form["RadioOption"] == "TouristAuthOption"))
              {
              }
              else
              {
                emlgiu.LoginTypeCode = "E";
                if (!emlgrt.EmpLog[0].LoginTypeCode.Contains("E"))
                {
                  lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160009");
                  hfdloginresult = "0";
                  return;
                }
              }
            }
            else if (hfdauthname == "账号验证类型")
            {
              emlgiu.LoginTypeCode = "S";
              if (!emlgrt.EmpLog[0].LoginTypeCode.Contains("S"))
              {
                lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160009");
                hfdloginresult = "0";
                return;
              }
            }
            // Inactive accounts fall to SVR160008 in the matching else.
            if (logacct.IsActive == "Y")
            {
              emlgiu.LoginID = txtUserName.Text.Trim();
              WebRSDesc wrsd = new WebRSDesc();
              // Fills the session from the account and returns wrsd, whose rsdlist[0] later
              // decides whether ChkLoginLogAcnt step 1 runs.
              rpau.MstrDirectSetSession(ref logacct, ref wrsd);

              ///change default password
              if (logacct.DefaultPassword == "Y")
              {
                // These password checks run after the session was filled above, so each stop here
                // leaves that session data in place.
                lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160010");
                hfdloginresult = "0";
                return;
              }
              ///forced to change the password
              if ((logacct.FirstLoginMustChangePwd == "Y") && (logacct.PasswordLastDate == null))
              {
                // A forced change applies only while PasswordLastDate is still null.
                lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160011");
                hfdloginresult = "0";
                return;
              }
              if (logacct.IsPasswordExpired == "Y")
              {
                lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160012");
                hfdloginresult = "0";
                return;
              }

              ///设置登录相关状态独立信息
              HttpContext.Current.Session["com.norviNia.cover.globalvar.RTTag"] = "";
              ///设置认证接口类型集合
              RPAuthtype rpat = new RPAuthtype();
              RPAPF rpapf = new RPAPF();
              // The account supplies the external interface type and password; Forced identity is
              // used in the per-company loop, while the local branch switches to Normal.
              rpat.AssemblyTypeName = logacct.OutInterFaceValue;
              rpat.UserClientData = logacct.Password;
              rpat.IdentityType = IdentityType.Forced;
              // RequestType 0 picks the employee auth name; any other value picks the other one.
              if (logacct.RequestType == "0")
              {
                rpat.AuthName = "ALLRtEmployeeAuth";
              }
              else
              {
                rpat.AuthName = "ALLCOUAuth";
              }

              // With company entries in CAAU each company is tried in turn as CompanyCode/LoginID:
              // the first that authorizes and passes BegainSet clears hfdloginresult and ends the
              // loop, while each failure sets the message and 0 and moves on, so if none succeed
              // the last company's error remains. Example: companies A and B, A failing and B
              // passing, end with the result cleared and the symbol B/login.
              if (logacct.CAAU.Count > 0)
                foreach (CompanyAccountAuthUtil caau1 in logacct.CAAU)
                {
                  Version version = new Version("0.0.0.0");
                  // Tiers are cleared before each attempt so PerformRPAuthorize fills fresh
                  // results; only the first tier's centers are checked.
                  rpapf.RPAuthTiers.Clear();
                  rpat.UserSymbol = caau1.CompanyCode + "/" + logacct.LoginID;
                  rpau.PerformRPAuthorize(rpapf, rpat);
                  if (rpapf.RPAuthTiers[0].RPAuthCenters.Count > 0)
                  {
                    if (!authoritys.BegainSet(logacct.CAAU, rpat.UserSymbol, "VerbosePermissionMode", version, HttpContext.Current))
                    {
                      // Error mapping: SYS.AUTH.00000 gives ATE110003 prefixed with the user
                      // symbol, PRJ.SAC.00003 or SYS.AUTH.00002 give ATE110002, and any other code
                      // is looked up as a language resource by its own value.
                      if (authoritys.GetLastErrorCode() == "SYS.AUTH.00000")
                        lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110003");
                      else
                      if ((authoritys.GetLastErrorCode() == "PRJ.SAC.00003") || (authoritys.GetLastErrorCode() == "SYS.AUTH.00002"))
                        lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110002");
                      else
                        lbError.Text = GlobalResManager.GetLanguageRes(authoritys.GetLastErrorCode());

                      hfdloginresult = "0";
                    }
                    else
                    {
                      hfdloginresult = "";
                      break;
                    }
                  }
                  else
                  {
                    // With no center returned, the first entry in RPAS.ErrorList picks the message
                    // by the same mapping; an empty list leaves the label unchanged but the result
                    // is still 0.
                    if (RPAS.ErrorList.Count > 0)
                    {
                      if ((RPAS.ErrorList[0].ErrorCode == "SYS.AUTH.00002") || (RPAS.ErrorList[0].ErrorCode == "PRJ.SAC.00003"))
                        lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110002");
                      else if (RPAS.ErrorList[0].ErrorCode == "SYS.AUTH.00000")
                        lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110003");
                      else
                        lbError.Text = GlobalResManager.GetLanguageRes(RPAS.ErrorList[0].ErrorCode);
                    }
                    hfdloginresult = "0";
                  }
                }
              else
              {
                // Without company entries the account authorizes on its own: remote info loads the
                // tiers, the account's CompanyCode forms the symbol, and CompanyFlag is marked
                // [local] so the second account record can carry it forward.
                Version version = new Version("0.0.0.0");
                rpapf.RPAuthTiers.Clear();
                rpau.MstrGetRemoteInfo(ref rpapf);
                rpat.UserSymbol = logacct.CompanyCode + "/" + logacct.LoginID;
                rpat.IdentityType = IdentityType.Normal;
                logacct.CompanyFlag = "[local]";
                rpau.PerformRPAuthorize(rpapf, rpat);
                if (rpapf.RPAuthTiers[0].RPAuthCenters.Count > 0)
                {
                  // Success here leaves hfdloginresult at its initial empty value.
                  if (!authoritys.BegainSet(logacct.CAAU, rpat.UserSymbol, "VerbosePermissionMode", version, HttpContext.Current))
                  {
                    if (authoritys.GetLastErrorCode() == "SYS.AUTH.00000")
                      lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110003");
                    else
                    if ((authoritys.GetLastErrorCode() == "PRJ.SAC.00003") || (authoritys.GetLastErrorCode() == "SYS.AUTH.00002"))
                      lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110002");
                    else
                      lbError.Text = GlobalResManager.GetLanguageRes(authoritys.GetLastErrorCode());
                    hfdloginresult = "0";
                  }
                }
                else
                {
                  if (RPAS.ErrorList.Count > 0)
                  {
                    if ((RPAS.ErrorList[0].ErrorCode == "SYS.AUTH.00002") || (RPAS.ErrorList[0].ErrorCode == "PRJ.SAC.00003"))
                      lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110002");
                    else if (RPAS.ErrorList[0].ErrorCode == "SYS.AUTH.00000")
                      lbError.Text = rpat.UserSymbol + GlobalResManager.GetGlobalAuthString("ATE110003");
                    else
                      lbError.Text = GlobalResManager.GetLanguageRes(RPAS.ErrorList[0].ErrorCode);

                  }
                  hfdloginresult = "0";
                }

              }
              // Second lookup reuses emlgiu, now holding login ID, type code, company code and
              // employee ID; its first account refreshes the session through
              // MstrDirectSetSession2, and an empty answer skips that step without error.
              EmpLogQueryRequest emlgqrtmp2 = new EmpLogQueryRequest();
              emlgiu.CompanyCode = logacct.CompanyCode ; 
              emlgiu.EmployeeId = logacct.EmployeeId ;
              emlgqrtmp2.EmpLog.Add(emlgiu);
              emlgqrtmp2.QueryOption = new EmpLogQueryOption();
              emlgqrtmp2.QueryOption.LoadAllOption = LoadAllOption.LoadAll;
              emlgqrtmp2.QueryOption.IsLoadLog = IsLoadLog.Load;
              EmpLogQueryResponse emlgrt2 = service.GetEmpLogInfo(emlgqrtmp2);
              if (emlgrt2.EmpLog != null)
              {
                if (emlgrt2.EmpLog.Count > 0)
                {
                  LogAccountInfo logacct2 = emlgrt2.EmpLog[0].LogAccountInfo[0];
                  if (logacct.CompanyFlag == "[local]")
                  {
                    logacct2.CompanyFlag = "[local]";
                  }
                  rpau.MstrDirectSetSession2(ref logacct2);
                }
              }
              // This session value and the step 1 check run even when authorization failed; the
              // hfdloginresult test below is what stops the remaining work.
              HttpContext.Current.Session["user.login.module"] = "ECP";
              ChkLoginLogAcnt chklgan = new ChkLoginLogAcnt();
              if (wrsd.rsdlist[0] == "1")
                chklgan.ExecCheckInfStep1(logacct);
              if (hfdloginresult == "0")
                return;
              rpau.ExecCheckLog("3");
              rpau.ExecCheckLog("7");
              string weblog = HttpContext.Current.Request.LogonUserIdentity.Name + "(Login at " + HttpContext.Current.Request.UserHostAddress + ") on " + System.DateTime.Now.ToString() + " is Ok.";
              Helper.LogWriteLine("loginprocess", weblog);
              norviNia.Core.Utils.HttpUtil http = new norviNia.Core.Utils.HttpUtil(globalAsax.apppath);
              // Encoded identity name, written into the companycode column of the logon row below.
              string unm = norviNia.Core.Utils.EncodeMgr.enString(base.Session["user.login.identityname"].ToString());
              //设置开启时标列表
              BeginReckonUtil beginReckonUtil = new BeginReckonUtil();
              // The label now carries the begin-reckon list, replacing any message left by earlier
              // authorization attempts.
              lbError.Text = beginReckonUtil.GetBeginReckonValueStr();
              if (bshowcrook)
                lbError.Text += cims.GetCrookValueStr();
              // Set before the logon record is written, so a failure while writing it does not
              // change the result.
              hfdloginresult = "1";
              if ((hfdtouristauth == "1") && (Request.Form["RadioOption"] == "TouristAuthOption"))
              {
                //write TouristLogon to workflowlog
                WebRSDesc wrsd2 = DataComponent.GetWriteWorkFlowLogForTouristLogonInList(false);
                // Written only when the configured flag's first entry is 1; one new row is built
                // from the schema the attribute class returns and inserted through the helper
                // inside a transaction, and an exception rolls back without being rethrown, so the
                // login still counts as done.
                if (wrsd2.rsdlist[0] == "1")
                {
                  BaseDAO  ecDAO = new BaseDAO(base.Session["user.login.dbInstance"].ToString());
                  TouristLogAttr tla = new TouristLogAttr();
                  DataSet dts2 = tla.GetNewTouristLog();
                  DataRow dr = dts2.Tables[0].NewRow();
                  dr["companycode"] = unm;
                  dr["employeeid"] = base.Session["user.login.employeeid"].ToString();
                  dr["ipaddress"] = HttpUtil.GetIPAddress(globalAsax.apppath);
                  dts2.Tables[0].Rows.Add(dr);
                  ecDAO.BeginTransaction();
                  try
                  {
                    this.AddUpdateTouristLogonData(dts2, ecDAO);
                    ecDAO.CommitTransaction();
                  }
                  catch (Exception e2)
                  {
                    ecDAO.RollbackTransaction();
                  }
                }
              }
              else
              {
                //write Logon to workflowlog
                WebRSDesc wrsd2 = DataComponent.GetWriteWorkFlowLogForLogonInList(false);
                // Same sequence as the tourist branch, using the logon log schema and
                // AddUpdateLogonData.
                if (wrsd2.rsdlist[0] == "1")
                {
                  BaseDAO ecDAO = new BaseDAO(base.Session["user.login.dbInstance"].ToString());
                  LogonLogAttr lla = new LogonLogAttr();
                  DataSet dts2 = lla.GetNewLogonLog();
                  DataRow dr = dts2.Tables[0].NewRow();
                  dr["companycode"] = unm;
                  dr["employeeid"] = base.Session["user.login.employeeid"].ToString();
                  dr["ipaddress"] = HttpUtil.GetIPAddress(globalAsax.apppath);
                  dts2.Tables[0].Rows.Add(dr);
                  ecDAO.BeginTransaction();
                  try
                  {
                    this.AddUpdateLogonData(dts2, ecDAO);
                    ecDAO.CommitTransaction();
                  }
                  catch (Exception e2)
                  {
                    ecDAO.RollbackTransaction();
                  }
                }
              }
            }
            else
            {
              lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160008");
              hfdloginresult = "0";
            }
          }
          else
          {
            // A null list and an empty list both report SVR160007.
            lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160007");
            hfdloginresult = "0";
          }
        }
        else
        {
          lbError.Text = GlobalResManager.GetGlobalFuncString("SVR160007");
          hfdloginresult = "0";
        }
    }
    #region local func
    /// <summary>
    /// 添加或更新访客登入流水
    /// </summary>
    /// <param name="dssrc">源数据集</param>
    /// <param name="ecDAO">传入数据库操作</param>
    private void AddUpdateTouristLogonData(DataSet dssrc, BaseDAO ecDAO)
    {
      TouristLogAttr tla = new TouristLogAttr();
      // GetChanges(Added) returns null when no row is in the Added state, hence the null and count
      // checks before the insert, which joins whatever transaction the caller began.
      DataSet dsup = dssrc.GetChanges(DataRowState.Added);
      if (dsup != null)
        if (dsup.Tables[0].Rows.Count > 0)
          ecDAO.ExecuteGeneralStructNQ(tla.GetInsertCmdSQL(), dsup);
    }
    /// <summary>
    /// 添加或更新用户登入流水
    /// </summary>
    /// <param name="dssrc">源数据集</param>
    /// <param name="ecDAO">传入数据库操作</param>
    private void AddUpdateLogonData(DataSet dssrc, BaseDAO ecDAO)
    {
      // Same as AddUpdateTouristLogonData but with the logon log insert command.
      LogonLogAttr lla = new LogonLogAttr();
      DataSet dsup = dssrc.GetChanges(DataRowState.Added);
      if (dsup != null)
        if (dsup.Tables[0].Rows.Count > 0)
          ecDAO.ExecuteGeneralStructNQ(lla.GetInsertCmdSQL(), dsup);
    }
    #endregion
    #endregion
}
