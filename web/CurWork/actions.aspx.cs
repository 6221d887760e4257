/*
 * Drives the action toolbar for one work item or one process instance. On the first request it
 * reads the query string, loads the engine object and decides which action buttons are visible:
 * accept, reject, reassign, back, submit, finish and take back. Later postbacks run the clicked
 * button's handler. Values those handlers need are kept in ViewState-backed properties, because
 * BindEngineObjects runs only when IsPostBack is false and wkItem and procItem stay null on
 * postbacks. Each handler calls HandlerBll (hdbll) and reports the outcome to the hosting window
 * through registerActionJS. A business-flow submit locks the item, pre-fills performers, stores
 * the dialog URL and instructions in Session keyed by assignOID, and then opens a dialog.
 */
using System;
using System.Data;
using Core = norviNia.Core;
using BLL = norviNia.Web.Business;

/// <summary>
/// 操作窗口页面
/// </summary>
public partial class CurWork_actions : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="sender">impled</param>
    /// <param name="e">impled</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiry set to now together with NoCache stops the browser from reusing an earlier
        // toolbar, whose buttons depend on the work item's current state.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        // A non-positive current user OID is treated as not logged in; the error replaces the
        // response and the rest of the page logic is skipped.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(this.Response, "请登录。");
            return;
        }

        //判断页面是否插入渲染
        if (Request.QueryString["insui"] == "1")
        {
            // insui=1 switches the background from the default #f7f7f7 to white; bkcolor is a
            // protected field for use by the markup.
            bkcolor = "#FFFFFF";
        }

        // Appending an empty string turns a missing source parameter into "" so Trim and ToLower
        // never see null. initforAssign acts only when the result is "wkitem", and "archive"
        // suppresses the finished tip.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();

        // Only the presence of these parameters matters here. If both assign and proc are given,
        // proc is tested second and wins. If neither is given, uitype stays Disable and the
        // request ends with an error.
        if (Request.QueryString["assign"] != null)
        {
            uitype = WkUIType.Assign;
        }
        if (Request.QueryString["proc"] != null)
        {
            uitype = WkUIType.Proc;
        }

        if (uitype == WkUIType.Disable)
        {
            NewAssistant.ClearResponseAndShowError(this.Response);
            return;
        }

        // assignOID is a plain field, not kept in ViewState, so it is parsed again on every
        // request, postbacks included. A missing or non-numeric value leaves it 0.
        long.TryParse(Request.QueryString["assign"],out assignOID);


        // Engine objects are loaded and the buttons chosen only on the first request. The handlers
        // that run on postback rely on the ViewState-backed properties filled here.
        if (!IsPostBack)
        {
            long procoid;
            long.TryParse(Request.QueryString["proc"], out procoid);
            // procOID is a ViewState property; for an Assign request BindEngineObjects overwrites
            // it with the work item's process OID.
            procOID = procoid;
            BindEngineObjects();
            //uiInit
            if (uitype == WkUIType.Assign)
            {
                initforAssign();
            }
            else
            {
                initforProc();
            }

            // The process state is read from the work item when there is one, otherwise from the
            // process itself. The tip link calls a top-window script with the process OID taken
            // from the same source.
            if ((wkItem != null && wkItem.ProcState == Core.Meta.ProcessState.Suspended)
                ||
                (procItem != null && procItem.State == Core.Meta.ProcessState.Suspended))
            {
                lnkTips.Visible = true;
                lnkTips.Text = "(此业务已被暂停)";
                lnkTips.NavigateUrl = string.Format("javascript:top.wkcomm_suspendinfo({0})", wkItem != null ? wkItem.ProcessOID : procItem.Oid);
                lnkTips.CssClass = "redlink";
            }

            // The cancelled check mirrors the suspended one, with its own text and script
            // function.
            if ((wkItem != null && wkItem.ProcState == Core.Meta.ProcessState.Cancelled)
                ||
                (procItem != null && procItem.State == Core.Meta.ProcessState.Cancelled))
            {
                lnkTips.Visible = true;
                lnkTips.Text = "(此业务已被中止)";
                lnkTips.NavigateUrl = string.Format("javascript:top.wkcomm_cancelinfo({0})", wkItem != null ? wkItem.ProcessOID : procItem.Oid);
                lnkTips.CssClass = "redlink";
            }

            // Only process views show the ended tip, and not when opened from the archive list;
            // this tip has no link.
            if (uitype == WkUIType.Proc && procItem != null && procItem.State != Core.Meta.ProcessState.Running
                && procItem.State == Core.Meta.ProcessState.Completed && uisource != "archive")
            {
                lnkTips.Visible = true;
                lnkTips.Text = "(此业务已结束)";
            }
        }

        // With a non-empty u parameter, the home button's visibility follows whether the login
        // came from an external link. Without it, the button keeps its markup visibility.
        string u = Request.QueryString["u"] + "";
        if (u.Trim() != "")
        {
            lnkbtnGoHome.Visible = NewAssistant.IsLoginFromExtLinks;
        }

        #region 计算最小宽度
        // The toolbar's minimum width grows with each visible control: 55 for each action button,
        // 85 for home and 115 for the tip. For example, Accept and Reject visible with the tip
        // shown gives 55 + 55 + 115 = 225. This runs on every request, after the visibility
        // decisions above.
        if (lnkbtnAccept.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnReject.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnReAssign.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnBack.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnSubmit.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnFinish.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnTackBack.Visible)
        {
            barminwidth += 55;
        }
        if (lnkbtnGoHome.Visible)
        {
            barminwidth += 85;
        }
        if (lnkTips.Visible)
        {
            barminwidth += 115;
        }
        #endregion
    }

    #region 按钮事件

    /// <summary>
    /// 接受事件
    /// </summary>
    /// <param name="sender">impled</param>
    /// <param name="e">impled</param>
    protected void lnkbtnAccept_Click(object sender, EventArgs e)
    {
        // act returns true on success; on failure hdbll.Error holds the message. Passing null to
        // registerActionJS, with tryuncover true, tells the host window that no action succeeded.
        if (hdbll.act(assignOID))
        {
            registerActionJS("acceptok", true);
            return;
        }
        registerActionJS(null, true);
        NewAssistant.Alert(this, hdbll.Error);
    }

    /// <summary>
    /// 分发事件
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">事件参数</param>
    protected void lnkbtnReAssign_Click(object sender, EventArgs e)
    {
        // Reassignment is refused unless the AllowReassignFree setting is true. This is checked on
        // the server whether or not the button was shown.
        if (!NewAssistant.ParseConfigBoolean("AllowReassignFree", false))
        {
            registerActionJS(null, true);
            NewAssistant.Alert(this, "分发功能已被禁用。");
            return;
        }

        #region 整理要提交的人员
        // formdatas holds groups separated by '|', each written as postOID:userOID. For
        // "101:2002|0:5|abc" only the first group becomes a PerformerInstruction; the others have
        // a zero post or user after TryParse and are dropped. An empty field yields one empty
        // group, which is dropped as well.
        string forms = Request.Form["formdatas"] + "";
        string[] fspgroups = forms.Split('|');
        Core.Meta.EAPI.PerformerInstructionList pis = new norviNia.Core.Meta.EAPI.PerformerInstructionList();
        foreach (string g in fspgroups)
        {
            string[] els = g.Split(':');
            Core.Meta.EAPI.PerformerInstruction pi = new norviNia.Core.Meta.EAPI.PerformerInstruction();
            long tmpl = 0;
            if (els.Length > 0)
            {
                long.TryParse(els[0], out tmpl);
            }
            pi.PerformerPostOID = tmpl;

            tmpl = 0;
            if (els.Length > 1)
            {
                long.TryParse(els[1], out tmpl);
            }
            pi.PerformerOID = tmpl;

            if (pi.PerformerOID > 0 && pi.PerformerPostOID > 0)
            {
                pis.Add(pi);
            }
        }
        // With no valid group left, the handler stops before calling the engine.
        if (pis.Count == 0)
        {
            registerActionJS(null, true);
            NewAssistant.Alert(this, "没有选取用户。");
            return;
        }
        #endregion

        // SMS is requested only when the application-wide SMSState is "1" and SendSMSWhenReAssign
        // (default true) holds. fw.CopyFiles is handed over as the file copy callback.
        if (hdbll.Reassign(assignOID, pis, Application["SMSState"].ToString() == "1" && NewAssistant.ParseConfigBoolean("SendSMSWhenReAssign", true),
            new norviNia.Core.Engine.EAPI.CopyFilesDelegate(fw.CopyFiles)))
        {

            // The e-mail registration follows SendSMSWhenReAssign alone, regardless of SMSState.
            if (NewAssistant.ParseConfigBoolean("SendSMSWhenReAssign", true))
            {
                hdbll.RegEmail(assignOID, 0, Core.MessageSourceType.WorkReassign);
            }
            registerActionJS("reassignok", true);
            return;
        }
        registerActionJS(null, true);
        NewAssistant.Alert(this, hdbll.Error);
    }

    /// <summary>
    /// 提交办理按钮点击事件
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">事件参数</param>
    protected void lnkbtnSubmit_Click(object sender, EventArgs e)
    {
        // Here formdatas carries the edited process header as comma-separated fields. It is
        // optional: when it is empty, the process info is left unchanged and the handler goes
        // straight to the submit step.
        string forms = Request.Form["formdatas"] + "";
        forms = forms.Trim();
        if (forms != "")
        {
            try
            {
                string[] newformdata = forms.Split(',');
                string topic = null;
                long newkind = 0, newprocidx = 0;
                string procid = null;
                bool ok = false;
                #region 调用过程基础数据
                Core.Meta.WorkImportance? newimp = null;
                if (BizDefOID > 0)
                {
                    // The business-flow layout is index,importance,topic. The topic is cut with
                    // Substring instead of being taken from the split, so it may itself contain
                    // commas. Example: "12,3,Budget, Q2" gives index 12, importance 3 and offset
                    // 2+1+2 = 5, so the topic is "Budget, Q2". An empty importance field leaves
                    // newimp null.
                    newprocidx = long.Parse(newformdata[0]);
                    if (newformdata[1] != "")
                    {
                        newimp = (Core.Meta.WorkImportance)int.Parse(newformdata[1]);
                    }
                    topic = forms.Substring(newprocidx.ToString().Length + newformdata[1].Length + 2);
                    ok = hdbll.UpdateProcInfo(procOID, topic, null, newprocidx, newimp, null, null);
                }
                else
                {
                    #region  自由流程
                    // The free-flow layout is kind,index,importance,procid,topic. Example:
                    // "5,12,,P01,Trip" gives kind 5, index 12, no importance and procid "P01". The
                    // offset is 1+2+0+3+4 = 10, so the topic is "Trip".
                    newkind = long.Parse(newformdata[0]);
                    newprocidx = long.Parse(newformdata[1]);
                    if (newformdata[2] != "")
                    {
                        newimp = (Core.Meta.WorkImportance)int.Parse(newformdata[2]);
                    }
                    procid = newformdata[3];
                    topic = forms.Substring(newkind.ToString().Length + newprocidx.ToString().Length + newformdata[2].Length + procid.Length + 4);
                    ok = hdbll.UpdateProcInfo(procOID, topic, newkind, newprocidx, newimp, null, procid);
                    #endregion
                }
                #endregion
                // A false result stops the submit and shows hdbll.Error.
                if (!ok)
                {
                    registerActionJS(null, true);
                    NewAssistant.Alert(this, "保存工作主题等失败：" + "\r\n" + hdbll.Error);
                    return;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // A ThreadAbortException is handled by the empty catch above rather than reported
                // here. Any other exception ends the submit with its message, including a
                // FormatException or IndexOutOfRangeException from a malformed field.
                registerActionJS(null, true);
                NewAssistant.Alert(this, "保存工作主题等失败：" + "\r\n" + ex.Message);
                return;
            }
        }

        #region ***************自由流程提交************************
        //提交给下一级
        if (BizDefOID <= 0)
        {
            // Free flow (BizDefOID not positive) skips locking and submit instructions. It opens
            // submitbkfrm.aspx in a 500×380 dialog with cnturl=_freesubmit and passes 0 as the
            // activity count.
            this.ClientScript.RegisterStartupScript(this.GetType(), "submitfreeJS_ksad2131KIJH3_",
             string.Format(NewAssistant.JSFormatString,
                     string.Format("showDialog('{0}', {1}, {2}, 'submitok', {3});",
                         string.Format("submitbkfrm.aspx?AssignOID={0}&cnturl=_freesubmit&sborbk=1", assignOID), 500, 380, 0))); //多人办理暂时不支持逐个选择
            return;
        }
        #endregion

        #region ***************业务流程提交************************
        //锁定业务对象
        string errmsg = NewAssistant.TryStartEditWork(hdbll,assignOID, NewAssistant.getWorkItemUserOID(assignOID),true);
        // Business flow first locks the work item for the user returned by getWorkItemUserOID; a
        // non-null message means the lock failed. Every later failure path calls TryEndEditWork to
        // release that lock before reporting.
        if (errmsg != null)
        {
            registerActionJS(null, true);
            NewAssistant.Alert(this, errmsg);
            return;
        }

        //注册新操作脚本
        Core.Meta.EAPI.ActionInstruction zie = hdbll.GetSubmitInstruction(assignOID);
        // GetSubmitInstruction returns the engine's submit plan, or null with hdbll.Error set.
        if (zie == null)
        {
            NewAssistant.TryEndEditWork(assignOID, true, true);
            registerActionJS(null, true);
            NewAssistant.Alert(this, hdbll.Error);
            return;
        }
        // trySetSubmitWindowUrl sets _submitWindowUrl and the dialog size. It may also add
        // performers to zie.ActivityInstructions in place.
        errmsg = trySetSubmitWindowUrl(zie);
        if (errmsg != null)
        {
            NewAssistant.TryEndEditWork(assignOID, true, true);
            registerActionJS(null, true);
            NewAssistant.Alert(this, errmsg);
            return;
        }

        //避免no cache的js方法无法回调当前页面的问题
        jsfrmUrl = _submitWindowUrl.Replace("\"", "").Replace("'", "").Replace("\\", "");
        
        // jsfrmUrl, set just above, is the same URL with double quotes, single quotes and
        // backslashes removed, so it cannot close or escape a quoted string it is written into.
        // The Session copy gets insbfrm=1 appended, with ? or & depending on whether a query
        // string is already present.
        string swurl = _submitWindowUrl;
        if (swurl.IndexOf("?") >= 0)
        {
            swurl += "&insbfrm=1";
        }
        else
        {
            swurl += "?insbfrm=1";
        }

        // Both Session entries are keyed by assignOID, so different work items in one session use
        // separate keys. The stored instruction list is the one trySetSubmitWindowUrl filled in,
        // so pre-chosen performers travel with it. The dialog URL names these keys through
        // cnturl=_session_submit_winurl_{0} and removekeys.
        Session[string.Format("submit_winurl_{0}", assignOID)] = swurl;
        Session[string.Format("submit_AIList_{0}", this.assignOID)] = zie.ActivityInstructions;

        string backurl = "submitbkfrm.aspx?assignOID={0}&cnturl=_session_submit_winurl_{0}&sborbk=1&removekeys=submit_AIList_{0}";
        // hdfrm=1 is added only when BindEngineObjects found a multi-performer activity with other
        // performers; that flag is kept in ViewState.
        if (this.HaveMultiPerformers)
        {
            backurl += "&hdfrm=1";
        }
        // Every {0} in backurl is replaced by assignOID. The dialog size comes from
        // trySetSubmitWindowUrl, and the last argument is the number of activity instructions.
        string code = string.Format(backurl, assignOID);
        this.ClientScript.RegisterStartupScript(this.GetType(), "submitJS_ksad2131KIJH3_",
             string.Format(NewAssistant.JSFormatString,
                     string.Format("showDialog('{0}', {1}, {2}, 'submitok', {3});", code, _submitWindowWidth, _submitWindowHeight, zie.ActivityInstructions.Count)));
        #endregion
    }

    /// <summary>
    /// 收回事件
    /// </summary>
    /// <param name="sender">Object</param>
    /// <param name="e">事件参数</param>
    protected void lnkbtnTackBack_Click(object sender, EventArgs e)
    {
        bool ok = false;
        // IsReAssignedWorkItem comes from ViewState and was set on the first load when the
        // assignment was Reassigned. A posted formdatas of "1" becomes the boolean flag for either
        // call.
        if (IsReAssignedWorkItem)
        {
            ok = hdbll.TakeBackReassign(assignOID, Request.Form["formdatas"] == "1");
        }
        else
        {
            ok = hdbll.TakeBack(assignOID, Request.Form["formdatas"] == "1");
        }
        if (ok)
        {
            registerActionJS("tackbackok", true);
            return;
        }
        registerActionJS(null, true);
        NewAssistant.Alert(this, hdbll.Error);
    }
    #endregion

    #region 初始化函数
    /// <summary>
    /// 根据当前查看类型（待办，工作项）等初始化引擎相关对象
    /// </summary>
    private void BindEngineObjects()
    {
        // Loads either the work item or the process and copies the values that postbacks need into
        // ViewState properties. A non-positive id or a failed lookup writes an error response and
        // returns without setting anything.
        if (uitype == WkUIType.Assign)
        {
            if (assignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(this.Response);
                return;
            }
            wkItem = hdbll.GetWorkItem(assignOID, true, true, true);
            if (wkItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }
            // HaveMultiPerformers needs both a multi-performer activity and at least one other
            // performer; the submit handler later uses it to add hdfrm=1.
            this.IsReAssignedWorkItem = wkItem.State == Core.Meta.AssignmentState.Reassigned;
            this.HaveMultiPerformers = wkItem.ActivityType == Core.Meta.ActivityType.MultiPerformer && wkItem.OtherPerformers.Count > 0;
            // These three post OIDs are the reference points for resolving relative participants
            // in trySetSubmitWindowUrl and trySetAIPerformers.
            this.PerformerPostOID = wkItem.PerformerPostOID;
            this.ConsignerPostOID = wkItem.ConsignerPostOID;
            this.InitiatorPostOID = wkItem.InitiatorPostOID;

            // A positive BizDefOID marks a business flow; the submit handler treats zero or less
            // as free flow.
            BizDefOID = wkItem.BizDefOID;
            procOID = wkItem.ProcessOID;
        }
        else
        {
            if (procOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(this.Response);
                return;
            }
            procItem = hdbll.getproc(procOID);
            if (procItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }

            BizDefOID = procItem.BizDefOID;
        }
    }
    /// <summary>
    /// 待办工作执行ui初始化
    /// </summary>
    private void initforAssign()
    {
        // Buttons are switched on only for source=wkitem with both the process and the activity
        // running; the assignment state then picks the set. Each state branch returns after
        // setting its buttons. Suspended, cancelled and completed processes turn no button on.
        if (uisource == "wkitem")
        {
            if (wkItem.ProcState == Core.Meta.ProcessState.Running)
            {

                #region 工作项在运行中
                if (wkItem.ActState == Core.Meta.ActivityState.Running)
                {
                    if (wkItem.State == Core.Meta.AssignmentState.Ready)
                    {
                        lnkbtnSubmit.Visible = true;
                        return;
                    }
                    // In the Assigned state, accept is always offered. With a positive BizOID,
                    // reject follows the CanNotReject flag. Otherwise reject is always shown and
                    // reassign depends on AllowReassignFree.
                    if (wkItem.State == Core.Meta.AssignmentState.Assigned)
                    {
                        lnkbtnAccept.Visible = true;
                        if (wkItem.BizOID > 0)
                        {
                            lnkbtnReject.Visible = !wkItem.CanNotReject;
                        }
                        else
                        {
                            lnkbtnReject.Visible = true;
                            lnkbtnReAssign.Visible = NewAssistant.ParseConfigBoolean("AllowReassignFree", false);
                        }
                        return;
                    }
                    // In progress with a positive BizOID, back is hidden on the activity's first
                    // step or when CanNotBack is set. On the last step finish is shown, and submit
                    // only when a forward activity exists; on other steps only submit is shown.
                    if (wkItem.State == Core.Meta.AssignmentState.InProgress)
                    {
                        if (wkItem.BizOID > 0)
                        {
                            lnkbtnBack.Visible = !wkItem.IsActivityFirst && !wkItem.CanNotBack;
                            if (wkItem.IsActivityLast)
                            {
                                lnkbtnSubmit.Visible = wkItem.HasForwardActivity;
                                lnkbtnFinish.Visible = true;
                            }
                            else
                            {
                                lnkbtnSubmit.Visible = true;
                            }
                        }
                        else
                        {
                            // Without a positive BizOID: back unless on the first step, and submit
                            // always. Finish is shown always, or, when FreeFinishByInitiatorOnly
                            // is true, only to the process initiator.
                            lnkbtnBack.Visible = !wkItem.IsActivityFirst;
                            lnkbtnSubmit.Visible = true;
                            if (NewAssistant.ParseConfigBoolean("FreeFinishByInitiatorOnly", false))
                            {
                                lnkbtnFinish.Visible = wkItem.InitiatorOID == NewAssistant.CurrentUserOID;
                            }
                            else
                            {
                                lnkbtnFinish.Visible = true;
                            }
                        }
                        return;
                    }
                    // Submited and Reassigned both offer only take back; the handler then chooses
                    // TakeBackReassign or TakeBack from IsReAssignedWorkItem.
                    if (wkItem.State == Core.Meta.AssignmentState.Submited)
                    {
                        lnkbtnTackBack.Visible = true;
                        return;
                    }
                    if (wkItem.State == Core.Meta.AssignmentState.Reassigned)
                    {
                        lnkbtnTackBack.Visible = true;
                        return;
                    }
                }
                #endregion

            }
            else if (wkItem.ProcState == Core.Meta.ProcessState.Suspended)
            {
                #region 业务已被暂停
                if (wkItem.ActState == Core.Meta.ActivityState.Running)
                {
                    return;
                }
                #endregion
            }
            else if (wkItem.ProcState == Core.Meta.ProcessState.Cancelled)
            {
                #region 业务已被中止
                if (wkItem.ActState == Core.Meta.ActivityState.Running)
                {
                    return;
                }
                #endregion
            }
            else if (wkItem.ProcState == Core.Meta.ProcessState.Completed)
            {
                #region 业务已完成
                if (wkItem.ActState == Core.Meta.ActivityState.Running)
                {
                }
                #endregion
            }
        }
    }
    /// <summary>
    /// 已办工作执行ui初始化
    /// </summary>
    private void initforProc()
    {
    }
    #endregion

    #region 自定义方法

    /// <summary>
    /// 设置提交办理窗口的路径，如果返回null则URL设置成功，否则是错误提示
    /// </summary>
    /// <param name="actionInfo">关联的执行对象</param>
    /// <returns>如果返回null则URL设置成功，否则是错误提示</returns>
    private string trySetSubmitWindowUrl(Core.Meta.EAPI.ActionInstruction actionInfo)
    {
        // Returns null after setting _submitWindowUrl, _submitWindowWidth and _submitWindowHeight,
        // or returns an error message. There are three cases: the engine asks for an activity
        // choice; exactly one activity follows; or any other count, zero included, which goes to
        // the parallel page.
        _submitWindowUrl = "";

        // When an activity choice is needed, SelectActivity opens at 580×390 after performers have
        // been pre-filled where possible.
        if (actionInfo.NeedSelectActivity)
        {
            _submitWindowWidth = 580;
            _submitWindowHeight = 390;
            _submitWindowUrl = "SelectHandler/SelectActivity.aspx?assignOID=" + assignOID + "&bizdef=" + BizDefOID;

            trySetAIPerformers(actionInfo.ActivityInstructions);

            return null;
        }

        Core.Meta.EAPI.ActivityInstructionList zss = actionInfo.ActivityInstructions;
        if (zss.Count == 1)
        {
            // A single activity whose performers the engine already set goes straight to
            // BizWorkSubmit3 at 500×320.
            if (zss[0].PerformerInstructions.Count > 0)
            {
                _submitWindowWidth = 500;
                _submitWindowHeight = 320;
                _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&bizdef={1}", assignOID, BizDefOID);
            }
            else
            {
                _submitWindowWidth = 600;
                _submitWindowHeight = 380;

                #region 单个活动的情况
                // Otherwise the participant type decides. Where exactly one post and exactly one
                // user in it are found, their oid and postoid go into the BizWorkSubmit3 URL.
                // Where zero or several remain, the SpecifiedPostSelectSingle page opens.
                DataTable zpostst = new DataTable();
                DataView zusers = null;
                switch (zss[0].ActivityParticipantSettings.ParticipantType)
                {
                    case Core.Meta.ParticipantType.SupPost:
                        // SupPost takes the first entry of AdditionalData as the post whose users
                        // are listed.
                        zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(zss[0].ActivityParticipantSettings.AdditionalData[0], zss[0].ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                        if (zusers.Count == 1)
                        {
                            _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}", assignOID, zusers[0]["oid"],
                                zusers[0]["postoid"], BizDefOID);
                        }
                        else
                        {
                            _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                        }
                        break;
                    case Core.Meta.ParticipantType.UpPostParent:
                        // UpPostParent looks up the superior post of the initiator's post, and
                        // UpPostCurrent below does the same from the current performer's post.
                        // Only a single superior post leads on to the user lookup.
                        zpostst = BLL.Console.PostBll.GetSupPost(InitiatorPostOID);
                        if (zpostst.Rows.Count == 1)
                        {
                            zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(zpostst.Rows[0]["oid"]), zss[0].ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                            if (zusers.Count == 1)
                            {
                                _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}", assignOID, zusers[0]["oid"],
                                    zusers[0]["postoid"], BizDefOID);
                            }
                            else
                            {
                                _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                            }
                        }
                        else
                        {
                            _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                        }
                        break;
                    case Core.Meta.ParticipantType.UpPostCurrent:
                        zpostst = BLL.Console.PostBll.GetSupPost(PerformerPostOID);
                        if (zpostst.Rows.Count == 1)
                        {
                            zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(zpostst.Rows[0]["oid"]), zss[0].ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                            if (zusers.Count == 1)
                            {
                                _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}", assignOID, zusers[0]["oid"],
                                    zusers[0]["postoid"], BizDefOID);
                            }
                            else
                            {
                                _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                            }
                        }
                        else
                        {
                            _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                        }
                        break;
                    case Core.Meta.ParticipantType.KeyWordString:
                        // cukey picks a reference post: the initiator's post for ProcStarter; for
                        // WorkOwner, the consigner post, or the performer post when the consigner
                        // is 0. Any other bound leaves 0, and AdditionalData is then used directly
                        // as the post list. Otherwise GetDealPostList resolves AdditionalData
                        // against cukey.
                        long cukey = 0;
                        switch (zss[0].ActivityParticipantSettings.ParticipantBound)
                        {
                            case Core.Meta.ParticipantBound.ProcStarter:
                                cukey = InitiatorPostOID;
                                break;
                            case Core.Meta.ParticipantBound.WorkOwner:
                                if (ConsignerPostOID == 0)
                                {
                                    cukey = PerformerPostOID;
                                }
                                else
                                {
                                    cukey = ConsignerPostOID;
                                }
                                break;
                        }
                        long[] postoids;
                        if (cukey != 0)
                        {
                            postoids = BLL.Console.PostBll.GetDealPostList(zss[0].ActivityParticipantSettings.AdditionalData, cukey);
                        }
                        else
                        {
                            postoids = zss[0].ActivityParticipantSettings.AdditionalData;
                        }
                        // A null list and an empty list both end the submit with an error. One
                        // post leads to a user lookup; several posts go to the selection page.
                        if (postoids != null)
                        {
                            if (postoids.Length == 1)
                            {
                                zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(postoids[0], zss[0].ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                                if (zusers.Count == 1)
                                {
                                    _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}", assignOID, zusers[0]["oid"],
                                        zusers[0]["postoid"], BizDefOID);
                                }
                                else
                                {
                                    _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                                }
                            }
                            else if (postoids.Length == 0)
                            {
                                return "无法确定执行岗位。";
                            }
                            else
                            {
                                _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                            }
                        }
                        else
                        {
                            return "获取执行岗位失败。";
                        }
                        break;
                    // Performers and AllPerformers go to BizWorkSubmit3 without a preset user; any
                    // other type falls back to the selection page.
                    case Core.Meta.ParticipantType.Performers:
                        _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&bizdef={1}", assignOID, BizDefOID);
                        break;
                    case Core.Meta.ParticipantType.AllPerformers:
                        _submitWindowUrl = string.Format("BizWorkSubmit3.aspx?assignOID={0}&bizdef={1}", assignOID, BizDefOID);
                        break;
                    default:
                        _submitWindowUrl = "SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&assignOID=" + assignOID + "&bizdef=" + BizDefOID;
                        break;
                }
                #endregion
            }
        }
        else//多个同时进行的活动
        {
            // For any other number of activities, performers are pre-filled first, and a
            // configuration error is returned before the URL is set. ParallelActs3 receives only
            // assignOID.
            string InnerORGResult = trySetAIPerformers(zss);
            if (InnerORGResult != null)
            {
                return InnerORGResult;
            }
            _submitWindowWidth = 650;
            _submitWindowHeight = 360;

            _submitWindowUrl = "SelectHandler/ParallelActs3.aspx?assignOID=" + this.assignOID;

        }
        // An empty URL here means no branch set one.
        if (_submitWindowUrl == "")
        {
            return "未知的提交模式。";
        }
        return null;
    }

    /// <summary>
    /// 程序自动选定用户
    /// </summary>
    /// <param name="activities">提交办理模式选择结果</param>
    /// <returns>如果返回null则成功找到结果，否则返回错误信息</returns>
    private string trySetAIPerformers(Core.Meta.EAPI.ActivityInstructionList activities)
    {
        // Walks each activity and, when its participant setting resolves to exactly one user, adds
        // that user and post to the activity's own PerformerInstructions. The list is changed in
        // place, so the caller's ActionInstruction sees the additions. Activities that already
        // hold performers are skipped.
        DataTable zpostst = null;
        DataView zusers = null;

        foreach (Core.Meta.EAPI.ActivityInstruction za in activities)
        {
            if (za.PerformerInstructions.Count > 0)
            {
                continue;
            }
            switch (za.ActivityParticipantSettings.ParticipantType)
            {
                case Core.Meta.ParticipantType.Custom:
                    break;
                case Core.Meta.ParticipantType.SupPost:
                    // A missing or empty AdditionalData is a configuration error; it returns at
                    // once, and later activities are not processed.
                    if (za.ActivityParticipantSettings.AdditionalData!=null && za.ActivityParticipantSettings.AdditionalData.Length > 0)
                    {
                        zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(za.ActivityParticipantSettings.AdditionalData[0], za.ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                        if (zusers.Count == 1)
                        {
                            Core.Meta.EAPI.PerformerInstruction zpf = new Core.Meta.EAPI.PerformerInstruction();
                            zpf.PerformerOID = Convert.ToInt64(zusers[0]["oid"]);
                            zpf.PerformerPostOID = Convert.ToInt64(zusers[0]["postoid"]);
                            za.PerformerInstructions.Add(zpf);
                        }
                    }
                    else
                    {
                        return string.Format("找不到岗位设置，请检查环节【{0}】({1}))的参与者设置。",
                            za.ActivityName, za.ActivityID);
                    }
                    break;
                case Core.Meta.ParticipantType.UpPostParent:
                    // Several superior posts, or several users in the post, leave the activity
                    // without a performer, and no error is returned.
                    zpostst = BLL.Console.PostBll.GetSupPost(InitiatorPostOID);
                    if (zpostst.Rows.Count == 1)
                    {
                        zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(zpostst.Rows[0]["oid"]), za.ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                        if (zusers.Count == 1)
                        {
                            Core.Meta.EAPI.PerformerInstruction zpf = new Core.Meta.EAPI.PerformerInstruction();
                            zpf.PerformerOID = Convert.ToInt64(zusers[0]["oid"]);
                            zpf.PerformerPostOID = Convert.ToInt64(zusers[0]["postoid"]);
                            za.PerformerInstructions.Add(zpf);
                        }
                    }
                    break;
                case Core.Meta.ParticipantType.UpPostCurrent:
                    zpostst = BLL.Console.PostBll.GetSupPost(PerformerPostOID);
                    if (zpostst.Rows.Count == 1)
                    {
                        zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(zpostst.Rows[0]["oid"]), za.ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                        if (zusers.Count == 1)
                        {
                            Core.Meta.EAPI.PerformerInstruction zpf = new Core.Meta.EAPI.PerformerInstruction();
                            zpf.PerformerOID = Convert.ToInt64(zusers[0]["oid"]);
                            zpf.PerformerPostOID = Convert.ToInt64(zusers[0]["postoid"]);
                            za.PerformerInstructions.Add(zpf);
                        }
                    }
                    break;
                case Core.Meta.ParticipantType.KeyWordString:
                    // Post resolution works as in the single-activity KeyWordString case of
                    // trySetSubmitWindowUrl. Here, however, more than one post is not an error and
                    // adds nothing.
                    if (za.ActivityParticipantSettings.AdditionalData != null && za.ActivityParticipantSettings.AdditionalData.Length > 0)
                    {
                        long cukey = 0;
                        switch (za.ActivityParticipantSettings.ParticipantBound)
                        {
                            case Core.Meta.ParticipantBound.ProcStarter:
                                cukey = InitiatorPostOID;
                                break;
                            case Core.Meta.ParticipantBound.WorkOwner:
                                if (ConsignerPostOID == 0)
                                {
                                    cukey = PerformerPostOID;
                                }
                                else
                                {
                                    cukey = ConsignerPostOID;
                                }
                                break;
                        }
                        long[] postoids;
                        if (cukey != 0)
                        {
                            postoids = BLL.Console.PostBll.GetDealPostList(za.ActivityParticipantSettings.AdditionalData, cukey);
                        }
                        else
                        {
                            postoids = za.ActivityParticipantSettings.AdditionalData;
                        }
                        if (postoids != null)
                        {
                            if (postoids.Length == 1)
                            {
                                zusers = BLL.Console.PostBll.GetPostUsersByOffJobStateAndPriority(postoids[0], za.ActivityType == Core.Meta.ActivityType.MultiPerformer, true);
                                if (zusers.Count == 1)
                                {
                                    Core.Meta.EAPI.PerformerInstruction zpf = new Core.Meta.EAPI.PerformerInstruction();
                                    zpf.PerformerOID = Convert.ToInt64(zusers[0]["oid"]);
                                    zpf.PerformerPostOID = Convert.ToInt64(zusers[0]["postoid"]);
                                    za.PerformerInstructions.Add(zpf);
                                }
                            }
                            else if (postoids.Length == 0)
                            {
                                return string.Format("无法确定执行岗位，请检查环节【{0}】({1}))的参与者设置。",
                                                za.ActivityName, za.ActivityID);
                            }
                        }
                        else
                        {
                            return string.Format("获取执行岗位失败，请检查环节【{0}】({1}))的参与者设置。",
                                    za.ActivityName, za.ActivityID);
                        }
                    }
                    else
                    {
                        return string.Format("找不到岗位设置，请检查环节【{0}】({1}))的参与者设置。",
                            za.ActivityName, za.ActivityID);
                    }
                    break;
                // Custom, Performers, AllPerformers and any other type add nothing here.
                case Core.Meta.ParticipantType.Performers:
                    break;
                case Core.Meta.ParticipantType.AllPerformers:
                    break;
                default:
                    break;
            }
        }

        return null;
    }

    /// <summary>
    /// 注册本次操作后的脚本动作类型给操作窗口容器类，
    /// </summary>
    /// <param name="actionName">动作名：acceptok，reassignok.submitok,tackbackok,rejectok,backok,finishok</param>
    /// <param name="tryuncover">是否尝试服务端打开被屏蔽层</param>
    private void registerActionJS(string actionName, bool tryuncover)
    {
        // Both branches use the same script key, so if a handler called this twice in one request,
        // only the first registration would be emitted. tryuncover becomes the JavaScript literal
        // true or false, the action name is lower-cased, and a null name is written as JavaScript
        // null.
        if(actionName==null)
        {
            this.ClientScript.RegisterStartupScript(this.GetType(), "registerOKJS_saf_saas3523_",
            string.Format(NewAssistant.JSFormatString, string.Format("top.onaction(null, {0});", 
                tryuncover.ToString().ToLower()))); 
            return;
        }

            this.ClientScript.RegisterStartupScript(this.GetType(), "registerOKJS_saf_saas3523_",
            string.Format(NewAssistant.JSFormatString, string.Format("top.onaction('{0}', {1});", 
                actionName.ToLower(),
                tryuncover.ToString().ToLower()))); 
    }
    #endregion

    #region 属性

    /// <summary>
    /// 获取或设置本次打开时是否是重分配的工作项操作
    /// </summary>
    private bool IsReAssignedWorkItem
    {
        // The ViewState-backed properties each return their default (false or 0) when the key was
        // never set, as happens when the first load ended early. A value that was set survives
        // postbacks.
        get
        {
            if (this.ViewState["IsReAssignedWorkItem"] == null)
            {
                return false;
            }
            return (bool)this.ViewState["IsReAssignedWorkItem"];
        }
        set
        {
            this.ViewState["IsReAssignedWorkItem"] = value;
        }
    }
    /// <summary>
    /// 获取或设置本环节是否有多执行人
    /// </summary>
    private bool HaveMultiPerformers
    {
        get
        {
            if (this.ViewState["HaveMultiPerformers"] == null)
            {
                return false;
            }
            return (bool)this.ViewState["HaveMultiPerformers"];
        }
        set
        {
            this.ViewState["HaveMultiPerformers"] = value;
        }
    }
    /// <summary>
    /// 获取或设置与本次处理有关的流程OID
    /// </summary>
    private long procOID
    {
        // procOID starts from the proc query parameter and, for work items, is replaced by the
        // item's ProcessOID. The submit handler passes it to UpdateProcInfo.
        get
        {
            if (this.ViewState["procOID"] == null)
            {
                return 0;
            }
            return (long)this.ViewState["procOID"];
        }
        set
        {
            this.ViewState["procOID"] = value;
        }
    }
    /// <summary>
    /// 获取或设置业务流程定义类型
    /// </summary>
    private long BizDefOID
    {
        get
        {
            if (this.ViewState["BizDefOID"] == null)
            {
                return 0;
            }
            // The cast relies on the setter, which is the only writer of this key and always
            // stores a long.
            return (long)this.ViewState["BizDefOID"];
        }
        set
        {
            this.ViewState["BizDefOID"] = value;
        }
    }
    /// <summary>
    /// 获取或设置当前活动执行岗位
    /// </summary>
    private long PerformerPostOID
    {
        get
        {
            if (this.ViewState["PerformerPostOID"] == null)
            {
                return 0;
            }
            return (long)this.ViewState["PerformerPostOID"];
        }
        set
        {
            this.ViewState["PerformerPostOID"] = value;
        }
    }
    /// <summary>
    /// 获取或设置本次业务创建者岗位
    /// </summary>
    private long InitiatorPostOID
    {
        get
        {
            if (this.ViewState["InitiatorPostOID"] == null)
            {
                return 0;
            }
            return (long)this.ViewState["InitiatorPostOID"];
        }
        set
        {
            this.ViewState["InitiatorPostOID"] = value;
        }
    }
    /// <summary>
    /// 获取或设置上级所在岗位
    /// </summary>
    private long ConsignerPostOID
    {
        // A value of 0 means no consigner; the WorkOwner rule then falls back to PerformerPostOID.
        get
        {
            if (this.ViewState["ConsignerPostOID"] == null)
            {
                return 0;
            }
            return (long)this.ViewState["ConsignerPostOID"];
        }
        set
        {
            this.ViewState["ConsignerPostOID"] = value;
        }
    }
    #endregion

    #region 页面对象渲染及其他

    #region 字段成员

    /// <summary>
    /// 页面基础变量
    /// </summary>
    private norviNia.Web.Common.SysBizInfo.SysBizString cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
    /// <summary>
    /// 操作对象
    /// </summary>
    private BLL.CurWork.HandlerBll hdbll = new BLL.CurWork.HandlerBll();
    /// <summary>
    /// 相关功能对象
    /// </summary>
    private BLL.CurWork.AsstBll asbll = new  BLL.CurWork.AsstBll();
    /// <summary>
    /// 文件操作对象
    /// </summary>
    private BLL.FileOperation.FileWrite fw = new BLL.FileOperation.FileWrite();

    /// <summary>
    /// 类型：待办或工作项历史
    /// </summary>
    protected WkUIType uitype = WkUIType.Disable;
    /// <summary>
    /// 工作项OID
    /// </summary>
    protected long assignOID;
    private long noticeOID = 0;
    /// <summary>
    /// Set in Page_Load from the source query parameter, trimmed and lower-cased.
    /// </summary>
    protected string uisource = "";
    protected string bkcolor = "#f7f7f7";
    #endregion

    #region 页面对象
    /// <summary>
    /// 工作项引擎对象
    /// </summary>
    protected Core.Meta.Objects.WorkItem wkItem;
    /// <summary>
    /// 业务流程引擎对象
    /// </summary>
    protected Core.Meta.Objects.Process procItem;
    /// <summary>
    /// Reset to empty at the start of each trySetSubmitWindowUrl call; an empty value at its end
    /// becomes the unknown-mode error.
    /// </summary>
    private string _submitWindowUrl = "";
    /// <summary>
    /// Filled only during a business-flow submit; it stays empty otherwise.
    /// </summary>
    protected string jsfrmUrl = "";
    /// <summary>
    /// These 550×350 defaults are replaced on every path where trySetSubmitWindowUrl returns null.
    /// </summary>
    private int _submitWindowWidth = 550;
    private int _submitWindowHeight = 350;
    /// <summary>
    /// Summed at the end of Page_Load from the controls that ended up visible.
    /// </summary>
    protected int barminwidth = 0;
    #endregion

    #endregion
}
