/*
 * Builds the work-handling page, which shows either one work item (query key assign) or one
 * process or archive (keys proc or archive). Page_Load checks the login and picks the UI type. It
 * then consumes a one-shot session token and loads either wkItem or procItem. Exactly one of these
 * is set, and later code picks the source with `wkItem == null ? procItem : wkItem`. InitBaseInfos
 * then fills the header controls, and InitTabs builds the tab strip HTML plus a startup script
 * that maps tab ids to frame URLs. InitTabs must run before the simplified-UI redirect check,
 * because that check reads hasJustOneOldForm, which only InitTabs sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Utility;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common.Controls;
using norviNia.Web.Common;

using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.Enums;

public partial class CurWork_main : BasePageV3
{
    protected HtmlForm form1;


    #region 继承性变量

    protected string pageTitle = "工作处理";
    /// <summary>
    /// Id of the tab the startup script opens first. InitTabs may replace it with a tab id chosen
    /// from the per-UI default-tab setting in appSettings.
    /// </summary>
    protected string defaulttab = "attach";

    /// <summary>
    /// Stays empty unless the page has content the user can edit (notice text or editable forms).
    /// When set, it is escaped for use inside a double-quoted JavaScript string.
    /// </summary>
    protected string closeconfirmmsg = "";
    protected string proctreedisplay = "none";
    /// <summary>
    /// Switched to "block" only in InitBaseInfos, for a draft work item opened from the work list
    /// whose process and activity are both running.
    /// </summary>
    protected string wkimpEditDisplay = "none";
    /// <summary>
    /// Importance tooltip text built in InitBaseInfos for the read-only header; it stays empty for
    /// importance 0 unless the subject is shown as a modify link.
    /// </summary>
    protected string wkimpTitle = "";

    /// <summary>
    /// Shared configuration singleton; it supplies the command timeout, the initiator and monitor
    /// modify switches, and the public department catalog OID.
    /// </summary>
    protected norviNia.Web.Common.SysBizInfo.SysBizString cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;

    #endregion


    #region 私有变量

    /// <summary>
    /// Business-layer helpers used to load work items, processes, forms, form definitions and
    /// action names; each request gets its own instances.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    private AsstBll asbll = new AsstBll();
    private CurWorkBll wkbll = new CurWorkBll();
    /// <summary>
    /// Created in Page_Load right after the UI type is known. initeval, InitTabs and
    /// getPerformersInfo all use it, so none of them may run before that point.
    /// </summary>
    private DatabaseHelper _dbHelper;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion


    #region 引申属性

    /// <summary>
    /// Kept in ViewState so that a grant made on the first GET survives postbacks; with no entry it
    /// reads as false. Only the agent check in Page_Load sets it to true.
    /// </summary>
    private bool agentworking
    {
        get
        {
            if (this.ViewState["agentworking"] == null)
            {
                return false;
            }

            return (bool)this.ViewState["agentworking"];
        }
        set
        {
            this.ViewState["agentworking"] = value;
        }
    }

    #endregion

    #region 类变量

    /// <summary>
    /// Decided from the query string: assign gives WorkItem, and proc or archive gives ProcItem.
    /// Unknown stops the page with an error.
    /// </summary>
    protected WkUIType uitype = WkUIType.Unknown;
    /// <summary>
    /// Lower-cased, trimmed value of the source query key. It selects titles, editability, which
    /// forms are loaded and which tabs appear; an absent key becomes "".
    /// </summary>
    protected string uisource = "";

    /// <summary>
    /// Filled only for processes with no business definition (BizOID &lt;= 0). A value above 0
    /// marks the free process as a notice, which changes the flow name, the catalog rules and the
    /// tabs.
    /// </summary>
    private long noticeOID = 0L;
    protected long bizOID = 0L;
    protected long bizDefOID = 0L;
    protected string actionpageurl = "actions.aspx";
    /// <summary>
    /// Set to 1 when the activity is a countersign activity and the item has other performers.
    /// </summary>
    protected int multiPerformers = 0;
    /// <summary>
    /// Label for the time of the next step. InitBaseInfos replaces it with the action name plus
    /// "时间：" once the item has moved on to next performers.
    /// </summary>
    protected string toPerformersLabelText = "接收时间：";
    protected int isDraft = 0;
    /// <summary>
    /// Flag 0/1 taken from the OpinionNullable setting (default false).
    /// </summary>
    protected int opinionNullable = 0;
    protected int isProcDelayed = 0;
    protected int isActDelayed = 0;
    protected string utilfrmurl = "about:blank";
    protected string tabsHtml = "";
    /// <summary>
    /// Value posted back in the form field someMayChanged; "" when absent.
    /// </summary>
    protected string someMayChanged = "";
    /// <summary>
    /// Comma list of old-form OIDs the user may still edit. At the end of InitTabs the assignment
    /// OID is put in front, e.g. assign 42 with editable forms 7 and 9 gives "42,7,9".
    /// </summary>
    protected string endeditoldformoidargs = "";
    /// <summary>
    /// Key used in the one-shot session token: the assignment OID for work items, otherwise the
    /// archive OID when it is positive, otherwise the process OID.
    /// </summary>
    protected long sskeyoid = 0L;

    #endregion

    #region 类属性

    //工作项OID
    protected long assignOID = 0L;
    //业务OID
    protected long procOID = 0L;
    protected long archiveOID = 0L;

    /// <summary>
    /// Set only on the WorkItem path; procItem stays null there. On the ProcItem path the reverse
    /// holds.
    /// </summary>
    protected WorkItem wkItem = null;
    protected norviNia.Core.Meta.Objects.Process procItem = null;

    protected string urlQuery = "";
    /// <summary>
    /// Numeric importance copied from the work item or process; InitBaseInfos uses it as the
    /// importance dropdown index and the CSS importance level.
    /// </summary>
    protected int nwkimp = 0;
    /// <summary>
    /// Evaluation flags filled by initeval (0/1 each): needEval if any source activity has
    /// evaluation rules, forceEval if any of them requires evaluation, hasEvaledAllForced if every
    /// required evaluation is already recorded.
    /// </summary>
    protected int needEval = 0;
    protected int forceEval = 0;
    protected int hasEvaledAllForced = 0;
    /// <summary>
    /// Set to 1 when a non-blank u query value is present; isLoginFromExtLinks additionally
    /// requires that the session came from an external link login.
    /// </summary>
    protected int hasuikey = 0;
    protected int isLoginFromExtLinks = 0;
    protected int haseditxforms = 0;
    protected int haseditoldforms = 0;
    /// <summary>
    /// Integers read from the oldformautosavemodeS / oldformautosavemodeB settings, defaulting to
    /// 0.
    /// </summary>
    protected int oldformautosavemodeS = 0;
    protected int oldformautosavemodeB = 0;


    #endregion

    #region 页面事件

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expires immediately and is marked no-cache, so the browser always fetches fresh state
        // for a work item that may change between visits.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        #region 检查登帐，分析ui的类型以及业务OID等
        // A user OID of 0 or less means no one is logged in, and nothing else is processed.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Appending "" turns a missing key (null) into "", so Trim and ToLower are safe.
        uisource = (Request.QueryString["source"] + "");
        uisource = uisource.Trim().ToLower();
        urlQuery = Request.Url.Query;
        // The query is reused verbatim in actions.aspx, attches.aspx, wktrace.aspx and smain.aspx
        // URLs. Double quotes become %22 so they cannot end a double-quoted string once these URLs
        // are placed in the page.
        this.urlQuery = urlQuery.Trim().TrimStart('?').Trim().Replace("\"", "%22");

        if (Request.QueryString["assign"] != null)
        {
            uitype = WkUIType.WorkItem;
        }

        // Checked after assign, so a query carrying both assign and proc (or archive) is treated
        // as a process view.
        if (Request.QueryString["proc"] != null
            || Request.QueryString["archive"] != null)
        {
            uitype = WkUIType.ProcItem;
        }

        if (uitype == WkUIType.Unknown)
        {
            NewAssistant.ClearResponseAndShowError(Response);
            return;
        }

        someMayChanged = Request.Form["someMayChanged"] + "";
        #endregion 检查登帐，分析ui的类型以及业务OID等

        _dbHelper = new DatabaseHelper(cfg.DBCommandTimeout);

        // TryParse leaves 0 for missing or non-numeric values, and the checks below treat 0 as
        // "not given".
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["archive"], out archiveOID);

        if (uitype == WkUIType.WorkItem)
        {
            sskeyoid = assignOID;
        }
        else
        {
            // Example: archive=5&proc=3 gives sskeyoid 5; proc=3 alone gives 3.
            if (archiveOID > 0)
            {
                sskeyoid = archiveOID;
            }
            else
            {
                sskeyoid = procOID;
            }
        }

        #region 反复刷新攻击
        // The key combines "regRequest", sskeyoid and the raw source value, e.g.
        // regRequest42wkitem. The entry must already be in Session when the page is requested;
        // outside ECOS a missing entry ends the page with "Timeout.".
        string apgregeq = string.Format("regRequest{0}{1}", sskeyoid, Request.QueryString["source"]);
        if (!NewAssistant.isInECOS && Session[apgregeq] == null)
        {
            BaseHelper.WebClearResponseAndShowError("Timeout.");
            return;
        }

        // Removed on every pass, so a reload of the same URL fails the check above unless
        // something puts the key back, as the simplified-UI redirect below does.
        Session.Remove(apgregeq);
        #endregion


        if (NewAssistant.ParseConfigBoolean("OpinionNullable", false))
        {
            opinionNullable = 1;
        }

        oldformautosavemodeS = NewAssistant.ParseConfigInt32("oldformautosavemodeS", 0);
        oldformautosavemodeB = NewAssistant.ParseConfigInt32("oldformautosavemodeB", 0);

        #region 工作项界面
        if (uitype == WkUIType.WorkItem)
        {
            // A present but non-numeric or zero assign value ends up here.
            if (assignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response);
                return;
            }

            #region 获取工作项信息
            wkItem = hdbll.GetWorkItem(assignOID, true, true, true);
            if (wkItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, this.hdbll.Error);
                return;
            }

            // A deleted assignment, activity or process all make the item unusable, whichever
            // level was deleted.
            if (wkItem.State == AssignmentState.AssignmentDeleted
                || wkItem.ActState == ActivityState.ActivityDeleted
                || wkItem.ProcState == ProcessState.ProcessDeleted)
            {
                NewAssistant.ClearResponseAndShowError(Response, "该工作项已不存在。");
                return;
            }

            // Only the work-list source requires the current user to be the performer. Other
            // sources (playback, trace) may view someone else's item without this check.
            if (uisource == "wkitem" && wkItem.PerformerOID != NewAssistant.CurrentUserOID)
            {
                // Per-assignment session key. It is removed on every refusal below, so a denied
                // agent attempt leaves no entry behind.
                string apgregeqA = string.Format("wkitemagentuser{0}", assignOID);
                // An agent grant is only evaluated on the first GET with _agt=1, and only if the
                // performer matches the OID returned by getWorkItemUserOID. On postbacks the grant
                // comes from ViewState instead.
                if (!this.IsPostBack
                    && Request.QueryString["_agt"] == "1"
                    && wkItem.PerformerOID == NewAssistant.getWorkItemUserOID(assignOID)
                    )
                {
                    #region 代理处理
                    // The root-level agent right grants access without further checks. The
                    // department right requires the performer's post department to be the same as,
                    // or below, the current user's level-2 department.
                    if (NewAssistant.IsCurrentUserHasRight("根机构工作代理权"))
                    {
                        this.agentworking = true;
                    }
                    else if (NewAssistant.IsCurrentUserHasRight("部门工作代理权"))
                    {
                        try
                        {
                            long userdeptoid = PublicAssistant.GetDeptPostUserInfo(0L, wkItem.PerformerPostOID, false).postDeptOID;
                            if (PublicAssistant.IsSameOrChildDeptOfAnother(userdeptoid, NewAssistant.CurrentUserDeptOIDL2))
                            {
                                this.agentworking = true;
                            }
                            else
                            {
                                Session.Remove(apgregeqA);
                                BaseHelper.WebClearResponseAndShowError("您只有权限代处理自己所在部门的工作项。");
                                return;
                            }
                        }
                        catch (ThreadAbortException)
                        {
                        }
                        catch (Exception ex1)
                        {
                            Session.Remove(apgregeqA);
                            BaseHelper.WebClearResponseAndShowError("agent error:" + ex1.Message);
                            return;
                        }
                    }
                    else
                    {
                        Session.Remove(apgregeqA);
                        BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                        return;
                    }
                    #endregion
                }

                // Reached without a grant when the user is not the performer: a postback with no
                // earlier grant in ViewState, a missing _agt flag, or a refused check.
                if (!this.agentworking)
                {
                    Session.Remove(apgregeqA);
                    NewAssistant.ClearResponseAndShowError(Response, "非法访问。");
                    return;
                }
            }

            // On the work-item path the process OID comes from the item, not from the query
            // string.
            this.procOID = wkItem.ProcessOID;

            // Title priority: a draft item is titled as a draft even when opened by an agent,
            // agent handling comes next, then normal handling. Any other source gets the playback
            // title.
            if (uisource == "wkitem")
            {
                if (wkItem.State == AssignmentState.WorkItemCreated)
                {
                    this.pageTitle = string.Format("拟办【{0}】", wkItem.Subject);
                }
                else if (this.agentworking)
                {
                    this.pageTitle = string.Format("工作代办【{0}】", wkItem.Subject);
                }
                else
                {
                    this.pageTitle = string.Format("工作办理【{0}】", wkItem.Subject);
                }
            }
            else
            {
                this.pageTitle = string.Format("工作项回放【{0}】", wkItem.Subject);
            }



            this.txtSubject.Text = wkItem.Subject;
            this.lnkModInfos.Text = wkItem.Subject;

            if (wkItem.ActivityType == ActivityType.Count_Sign
                && wkItem.OtherPerformers.Count > 0)
                this.multiPerformers = 1;

            // WorkItemCreated is the draft state; the same state check unlocks the editable header
            // in InitBaseInfos.
            if (wkItem.State == AssignmentState.WorkItemCreated)
                this.isDraft = 1;

            nwkimp = (int)wkItem.Importance;


            // initeval runs queries, so its failures are shown as an evaluation-initialisation
            // error instead of an unhandled page exception.
            try
            {
                initeval();
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, "评分初始化出错：" + ex.Message);
                return;
            }
            #endregion
        }
        #endregion

        #region 业务界面
        else
        {
            // Archives are looked up by OID among rows that are not deleted. A null scalar means
            // there is no such archive, and the archive's process OID replaces any proc value from
            // the query.
            if (archiveOID > 0)
            {
                try
                {
                    object tmpArchProcOID = this._dbHelper.ExecuteScalar(string.Format("select t.processoid from frm_archives t where t.oid = {0} and t.isdeleted = 0", archiveOID));
                    if (tmpArchProcOID == null)
                    {
                        NewAssistant.ClearResponseAndShowError(Response, "档案不存在。");
                        return;
                    }

                    procOID = Convert.ToInt64(tmpArchProcOID);
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "无法获取档案信息：" + ex.Message);
                    return;
                }
            }

            // Reached when neither proc nor a resolvable archive gave a positive OID.
            if (procOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response);
                return;
            }

            procItem = hdbll.getproc(procOID);
            if (procItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, this.hdbll.Error);
                return;
            }

            if (procItem.State == ProcessState.ProcessDeleted)
            {
                NewAssistant.ClearResponseAndShowError(Response, "该业务已不存在。");
                return;
            }

            // The title wording depends only on whether an archive OID was given.
            if (archiveOID > 0)
            {
                this.pageTitle = string.Format("档案详情【{0}】", procItem.Subject);
            }
            else
            {
                this.pageTitle = string.Format("业务详情【{0}】", procItem.Subject);
            }

            this.txtSubject.Text = procItem.Subject;
            this.lnkModInfos.Text = procItem.Subject;
            nwkimp = (int)procItem.Importance;
        }
        #endregion

        string errmsg;

        #region 基础界面
        try
        {
            // A non-null return would be shown as the error text; errors inside it are raised as
            // exceptions and handled below.
            errmsg = InitBaseInfos();
            if (errmsg != null)
            {
                NewAssistant.ClearResponseAndShowError(Response, errmsg);
                return;
            }
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, "基础信息初始化出错：" + ex.Message);
            return;
        }


        #region 基础界面tab
        try
        {
            // Must run before the redirect block, because it decides hasJustOneOldForm from the
            // forms it loads.
            tabsHtml = InitTabs();
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, "TAB初始化出错：" + ex.Message);
            return;
        }
        #endregion
        #endregion

        #region 决定是否直接跳转到简约界面
        // Redirects only on the first GET when notsui is 0 or absent. It also needs a defined flow
        // (BizOID > 0), UseSimplifiedUI set, and exactly one old form with no newer forms. The
        // token removed above is stored again before forwarding the same query string to
        // smain.aspx.
        if (!this.IsPostBack)
        {
            int notsuitmp;
            int.TryParse(Request.QueryString["notsui"], out notsuitmp);

            if (notsuitmp == 0)
            {
                long bizoidwork = wkItem != null ? wkItem.BizOID : procItem.BizOID;
                if (bizoidwork > 0)
                {
                    bool UseSimplifiedUI = wkItem != null ? wkItem.UseSimplifiedUI : procItem.UseSimplifiedUI;
                    if (UseSimplifiedUI == true && hasJustOneOldForm)
                    {
                        this.Session[apgregeq] = DateTime.Now;
                        Response.Redirect(string.Format("smain.aspx?{0}", urlQuery));
                        return;
                    }
                }
            }
        }
        #endregion 决定是否直接跳转到简约界面

        // Only < and > are encoded, so a subject containing markup cannot inject tags into the
        // page title. This comes after the redirect, which does not use the title.
        this.pageTitle = this.pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");

        // Built after the title step so it carries the cleaned query string; the u value may be
        // appended below.
        actionpageurl = string.Format("actions.aspx?{0}", urlQuery);

        #region 如果外部链接可访问
        // When the page is reached through an external link login, the helper frame is pointed at
        // extrefreh.aspx and the u key is forwarded to the actions page.
        string uikeytmp = (Request.QueryString["u"] + "");
        if (uikeytmp.Trim() != "")
        {
            hasuikey = 1;

            //若是通过外部链接访问而来
            if (NewAssistant.IsLoginFromExtLinks)
            {
                isLoginFromExtLinks = 1;

                this.utilfrmurl = "extrefreh.aspx";
                actionpageurl += string.Format("&u={0}", uikeytmp);
            }
        }
        #endregion
    }

    /// <summary>
    /// Sets the three evaluation flags for a ready work item on the work list. It looks at how the
    /// previous performers finished and which of their activities have evaluation rules. It does
    /// nothing, leaving all flags 0, for other sources, for free processes (BizDefOID &lt;= 0), or
    /// when the process, activity or item is not in its running or ready state.
    /// </summary>
    private void initeval()
    {
        if (uisource != "wkitem") return;
        if (wkItem == null) return;
        if (wkItem.BizDefOID <= 0 ||
            wkItem.ProcState != ProcessState.ProcessRunning
            || wkItem.ActState != ActivityState.ActivityRunning || wkItem.State != AssignmentState.WorkItemReady) return;

        //缓存一下每个源环节是否需要评分，已判断是否所有需要评分的都评了
        Dictionary<string, int> evalMap = new Dictionary<string, int>(); //仅用于缓存之前其他疏忽查过的哪些环节配置了评分
        Dictionary<string, int> forceEvalMap = new Dictionary<string, int>(); //仅用于缓存之前其他疏忽查过的哪些环节配置了强制评分
        // Counts, per source activity ID, the previous performers whose activity has rules and
        // forced evaluation. These counts are later compared with the evaluations already
        // recorded.
        Dictionary<string, int> evalActivityMap = new Dictionary<string, int>();

        needEval = 0;
        // If any previous performer did not end with WorkItemFinished (for example a rejection),
        // evaluation is switched off entirely. needEval goes to 0 and the forced map is cleared,
        // so forceEval also ends up 0.
        foreach (Performer fpfm in wkItem.FromPerformers)
        {
            if (fpfm.Action != AssignmentState.WorkItemFinished)
            {
                this.needEval = 0;
                evalActivityMap.Clear();
                break;
            }

            //查看这个环节是否配置了评分
            string actid = fpfm.ActivityID;
            int evalCount = 0;
            // The maps cache one query result per activity ID, so several performers from the same
            // activity cost one lookup each for rules and for the force setting.
            if (evalMap.ContainsKey(actid))
            {
                evalCount = evalMap[actid];
            }
            else
            {
                // Counts the evaluation rules defined for this activity in the process definition.
                // Quotes are doubled because the ID is placed inside a quoted SQL literal.
                evalCount = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format("select count(*) from eng_activitydefevalrules where bizdefoid = {0} and activityid = '{1}'"
                    , wkItem.BizDefOID, (fpfm.ActivityID + "").Replace("'", "''"))));
                evalMap[actid] = evalCount;
            }

            int forceEvalCount = 0;
            if (forceEvalMap.ContainsKey(actid))
            {
                forceEvalCount = forceEvalMap[actid];
            }
            else
            {
                // The force setting is only queried when rules exist; an activity without rules is
                // stored as 0 and never counts as forced.
                if (evalCount > 0)
                {
                    forceEvalCount = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format(
                       "select forceeval from eng_activitydefinition where bizdefoid = {0} and activityid = '{1}'"
                       , wkItem.BizDefOID, (fpfm.ActivityID + "").Replace("'", "''"))));
                }
                else
                {
                    forceEvalCount = 0;
                }
                forceEvalMap[actid] = forceEvalCount;
            }

            // Example: two finished performers from activity A, which has rules and forceeval 1,
            // leave needEval = 1 and evalActivityMap[A] = 2.
            if (evalCount > 0)
            {
                this.needEval = 1;
                if (forceEvalCount != 0)
                {
                    if (evalActivityMap.ContainsKey(actid))
                    {
                        evalActivityMap[actid] = evalActivityMap[actid] + 1;
                    }
                    else
                    {
                        evalActivityMap[actid] = 1;
                    }
                }
            }
        }

        // forceEval depends only on whether any forced activity was counted. hasEvaledAllForced
        // starts at 1 and drops to 0 on the first shortfall.
        this.forceEval = evalActivityMap.Count > 0 ? 1 : 0;
        hasEvaledAllForced = 0;
        if (evalActivityMap.Count > 0)
        {
            hasEvaledAllForced = 1;

            foreach (string actid in evalActivityMap.Keys)
            {
                // Counts the distinct assignments from that activity that this assignment has
                // already scored. With evalActivityMap[A] = 2 and one scored, the count 1 < 2 sets
                // hasEvaledAllForced to 0.
                string tmpsqlAEval = string.Format("select count(distinct assignoid) from eng_assignevaldetails where scorerassignoid = {0} and bizdefoid = {1} and activityid = '{2}'"
                , wkItem.AssignOID, wkItem.BizDefOID, (actid + "").Replace("'", "''"));

                if (Convert.ToInt32(_dbHelper.ExecuteScalar(tmpsqlAEval)) < evalActivityMap[actid])
                {
                    hasEvaledAllForced = 0;
                    break;
                }
            }
        }
    }



    /// <summary>
    /// Fills the header area from whichever of wkItem and procItem is set. It covers the subject,
    /// archive and department catalogs, the importance level, the flow name, the initiator and
    /// start time, and for work items the deadline, delay reason, opinion and neighbouring
    /// performers. It first resets every optional control to hidden, then enables the ones the
    /// current state allows.
    /// </summary>
    private string InitBaseInfos()
    {
        // The notice lookup only applies to free processes; for defined flows noticeOID stays 0.
        if ((wkItem == null ? procItem.BizOID : wkItem.BizOID) <= 0)
        {
            this.noticeOID = NewAssistant.GetNoticeOID(wkItem == null ? procItem.Oid : wkItem.ProcessOID);
        }
        this.bizOID = wkItem == null ? procItem.BizOID : wkItem.BizOID;
        this.bizDefOID = wkItem == null ? procItem.BizDefOID : wkItem.BizDefOID;

        this.lnkProcTree.Visible = false;

        #region 工作起始依据与分类

        #region 工作起始依据
        // Defaults for the editable case; the read-only branch below turns them back off.
        this.txtSubject.Visible = true;
        this.txtSubject.Attributes["onkeydown"] = "return disableEnterKey()";

        this.txtSubject.ReadOnly = false;
        this.txtSubject.CssClass = "inputbox";
        this.lnkModInfos.Visible = false;

        this.ddlArchiveCatalog.Visible = false;
        this.lbArchiveCatalog.Visible = false;

        this.ddlDeptBizCatalog.Visible = false;
        this.lbDeptBizCatalog.Visible = false;

        this.lbImpLevel.Visible = false;
        this.lbImpLevelL.Visible = false;
        this.ddlImpLevel.Visible = false;
        this.lbImpLevelR.Visible = false;

        string impLevel = wkItem == null ? procItem.ImpLevel : wkItem.ImpLevel;

        //只有在工作项为拟办状态时，允许修改分类和工作紧急程度
        if (uitype == WkUIType.WorkItem && uisource == "wkitem"
            && wkItem.ProcState == ProcessState.ProcessRunning
            && wkItem.ActState == ActivityState.ActivityRunning
            && wkItem.State == AssignmentState.WorkItemCreated
            )
        {
            wkimpEditDisplay = "block";
            // The numeric importance is used directly as the dropdown index, so the list items
            // must stay in the same order as the importance values.
            this.ddlWorkImportance.SelectedIndex = (int)wkItem.Importance;

            this.ddlArchiveCatalog.Visible = true;

            // Defined flows keep their department catalog fixed, so only its label is shown. Free
            // processes may choose one unless a default catalog exists and the matching setting
            // forbids changes.
            if (wkItem.BizOID > 0)
            {
                this.lbDeptBizCatalog.Visible = true;

                if (impLevel != null)
                {
                    this.lbImpLevel.Visible = true;
                }

            }
            else
            {
                if (noticeOID > 0)
                {
                    // Index 2 of DefaultDeptCatOIDs is checked for notices and index 1 for other
                    // free processes. The Changeable settings default to true, so with no setting
                    // the dropdown is shown.
                    if (NewAssistant.DefaultDeptCatOIDs[2] > 0 && !NewAssistant.ParseConfigBoolean("noticeDeptCatChangeable", true))
                    {
                        this.lbDeptBizCatalog.Visible = true;
                    }
                    else
                    {
                        this.ddlDeptBizCatalog.Visible = true;
                    }
                }
                else
                {
                    if (NewAssistant.DefaultDeptCatOIDs[1] > 0 && !NewAssistant.ParseConfigBoolean("freeDeptCatChangeable", true))
                    {
                        this.lbDeptBizCatalog.Visible = true;
                    }
                    else
                    {
                        this.ddlDeptBizCatalog.Visible = true;
                    }
                }


                // The extra importance-level dropdown is offered only for free processes;
                // InitBaseInfos hides it again below when no levels are configured.
                this.lbImpLevelL.Visible = true;
                this.ddlImpLevel.Visible = true;
                this.lbImpLevelR.Visible = true;

            }
        }
        else
        {
            // In this branch useReadOnlySubject decides whether the subject becomes the
            // lnkModInfos link. That happens for the initiator on the work list or work search, or
            // for a monitor-type source, when the process is running or suspended and the matching
            // cfg switch is on.
            this.txtSubject.ReadOnly = true;

            bool useReadOnlySubject = false;
            if (wkItem != null
                && (wkItem.ProcState == ProcessState.ProcessRunning || wkItem.ProcState == ProcessState.ProcessSuspended)
                && wkItem.InitiatorOID == NewAssistant.CurrentUserOID
                && uisource == "wkitem"
                && cfg.AllowInitiatorModifyWkImp
                )
            {
                useReadOnlySubject = true;
            }
            else if (procItem != null
                && (procItem.State == ProcessState.ProcessRunning || procItem.State == ProcessState.ProcessSuspended)
                && procItem.InitiatorOID == NewAssistant.CurrentUserOID
                && uisource == "wksearch"
                && cfg.AllowInitiatorModifyWkImp
                )
            {
                useReadOnlySubject = true;
            }
            else if (procItem != null
                && (procItem.State == ProcessState.ProcessRunning || procItem.State == ProcessState.ProcessSuspended)
                && (uisource == "biztree" || uisource == "qksearch" || uisource == "flowwk" || uisource == "wkmonitor")
                && cfg.AllowMonitorModifyWkImp
                )
            {
                useReadOnlySubject = true;
            }

            // Importance 1 and 2 always get a tooltip. Importance 0 gets one only when the modify
            // link is shown. Example: importance 1 with the link gives "工作紧急程度：紧急" followed by a
            // new line and the click hint.
            short wkimp = (short)this.nwkimp;
            this.ddlWorkImportance.SelectedIndex = wkimp;
            this.ddlWorkImportance.Enabled = false;


            if (wkimp == 0)
            {
                if (useReadOnlySubject)
                {
                    wkimpTitle = "工作紧急程度：一般";
                }
            }

            if (wkimp == 1)
            {
                wkimpTitle = "工作紧急程度：紧急";
            }
            else if (wkimp == 2)
            {
                wkimpTitle = "工作紧急程度：非常紧急";
            }

            if (useReadOnlySubject)
            {
                wkimpTitle += "\r\n(点击链接修改)";
            }

            if (useReadOnlySubject)
            {
                this.lnkModInfos.Visible = true;
                this.txtSubject.Visible = false;

                // Styles the link by importance and points it at the client function onmodinfos
                // with the process OID.
                NewAssistant.setClassNameByImportance(this.lnkModInfos, wkimp, true, false, "");

                lnkModInfos.NavigateUrl = string.Format("javascript:onmodinfos({0})",
                    wkItem == null ? procItem.Oid : wkItem.ProcessOID);
            }
            else
            {
                this.lnkModInfos.Visible = false;
                this.txtSubject.Visible = true;

                NewAssistant.setClassNameByImportance(this.txtSubject, wkimp, false, false, "inputboxnobd");
            }

            this.lbArchiveCatalog.Visible = true;

            this.lbDeptBizCatalog.Visible = true;

            if (impLevel != null)
            {
                this.lbImpLevel.Visible = true;
            }
        }

        // Each catalog is either bound as a dropdown or written as a path label, following the
        // visibility decided above. Binding reads wkItem, and the dropdowns are only made visible
        // on the draft path, where wkItem is set.
        if (this.ddlArchiveCatalog.Visible)
        {
            this.BindArchiveCatalog();
        }
        if (this.lbArchiveCatalog.Visible)
        {
            this.lbArchiveCatalog.Text = PublicAssistant.GetDeptPath(wkItem == null ? procItem.ArchivesCatalogOID : wkItem.ArchivesCatalogOID, false);
        }

        if (this.ddlDeptBizCatalog.Visible)
        {
            this.BindDeptBizCatalog();
        }
        if (this.lbDeptBizCatalog.Visible)
        {
            this.lbDeptBizCatalog.Text = PublicAssistant.GetDeptBizCatalogPath(wkItem == null ? procItem.DeptCatalogOID : wkItem.DeptCatalogOID);
        }

        // With no configured levels the whole dropdown group is hidden. Otherwise the list starts
        // with an empty-valued "(未设置)" entry, which stays selected unless the stored level matches
        // an item value exactly.
        if (this.ddlImpLevel.Visible)
        {
            List<string> implvls = PublicAssistant.GetImpLevels();
            if (implvls.Count == 0)
            {
                this.lbImpLevelL.Visible = false;
                this.ddlImpLevel.Visible = false;
                this.lbImpLevelR.Visible = false;
            }
            else
            {
                // The label prefix text comes from the impLevelText appSetting, used both here and
                // in the read-only label below.
                this.lbImpLevelL.Text = string.Format("({0}：", System.Configuration.ConfigurationManager.AppSettings["impLevelText"]);

                this.ddlImpLevel.Items.Clear();
                this.ddlImpLevel.Items.Add(new ListItem("(未设置)", ""));
                foreach (string tmpimplvl in implvls)
                {
                    this.ddlImpLevel.Items.Add(tmpimplvl);
                }

                this.ddlImpLevel.SelectedIndex = 0;
                if (impLevel != null)
                {
                    ListItem tmpli = this.ddlImpLevel.Items.FindByValue(impLevel);
                    if (tmpli != null)
                    {
                        this.ddlImpLevel.SelectedIndex = this.ddlImpLevel.Items.IndexOf(tmpli);
                    }
                }
            }
        }

        if (this.lbImpLevel.Visible)
        {
            this.lbImpLevel.Text = string.Format("({0}：{1})",
                System.Configuration.ConfigurationManager.AppSettings["impLevelText"], impLevel);
        }

        #endregion 工作起始依据

        #region 当前工作流程
        // Defined flows show the name from the business definition (element 0 of the returned
        // array). Free processes show either the notice or the free-flow wording.
        if ((wkItem == null ? procItem.BizOID : wkItem.BizOID) > 0)
        {
            string[] flowNameVersion = NewAssistant.GetBizDefNameVersion(wkItem == null ? procItem.BizDefOID : wkItem.BizDefOID, 0);

            this.lbFlowName.Text = flowNameVersion[0];
        }
        else
        {
            if (this.noticeOID > 0)
            {
                this.lbFlowName.Text = "通知公告";
            }
            else
            {
                this.lbFlowName.Text = "自由流程";
            }

            this.lbFlowName.ToolTip = "";
        }
        #endregion 当前工作流程

        #region 流程启动人及时间
        var initInfoUser = PublicAssistant.GetDeptPostUserInfo((wkItem == null ? procItem.InitiatorOID : wkItem.InitiatorOID), (wkItem == null ? procItem.InitiatorPostOID : wkItem.InitiatorPostOID), false);
        lbStartUser.Text = string.Format("{0}\\{1}({2})", initInfoUser.postDeptPath, initInfoUser.userName, initInfoUser.postName);

        lbStartTime.Text = ((wkItem == null ? procItem.StartTime : wkItem.ProcessStartTime)).ToString("yyyy-MM-dd HH:mm:ss");
        #endregion 流程启动人及时间
        #endregion 工作起始依据与分类

        #region 工作历史信息
        if (uitype == WkUIType.WorkItem)
        {
            #region 工作期限与延迟原因
            // Only defined flows get a clickable activity link. The activity OID is passed to
            // wkcomm_viewactinfo inside a nested JS string, so its quotes are escaped as \\'.
            if (wkItem.BizOID > 0)
            {
                this.lnkActName.Text = NewAssistant.ReplaceForInnerText(wkItem.ActivityName);
                lnkActName.ToolTip = "点击查看环节说明";
                lnkActName.CssClass = "link_nor";
                lnkActName.NavigateUrl = "javascript:";
                lnkActName.Attributes["onclick"] = string.Format("onlnkclick('wkcomm_viewactinfo(\\'{0}\\')')",
                    wkItem.ActivityOID);
            }
            else
            {
                this.lnkActName.Text = wkItem.ActivityName;
                lnkActName.ToolTip = "";
                lnkActName.CssClass = "nolink";
                lnkActName.Attributes["onclick"] = "return false";
            }

            // DateTime.MinValue marks an activity with no deadline.
            if (wkItem.ActivityLimitDate == DateTime.MinValue)
            {
                this.lnkActLimitDate.Text = "不限";
            }
            else
            {
                this.lnkActLimitDate.Text = wkItem.ActivityLimitDate.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (wkItem.IsDelayed(wkItem.ProcState))
            {
                this.isActDelayed = 1;
                this.lnkActLimitDate.CssClass = "nolink_red";
            }
            else
            {
                this.lnkActLimitDate.CssClass = "nolink_nor";
            }

            // Delay-reason rules: it is editable only on the work list while running and in draft
            // or ready state. An empty reason is hidden when read-only and shows an input prompt
            // when editable. A stored reason is cut to 30 by CutStringByByteLen with "..." added.
            // hdHasDelayReason tells the client whether a reason exists.
            this.lnkDelayReason.Visible = false;
            this.hdHasDelayReason.Value = "0";
            if (wkItem.IsDelayed(wkItem.ProcState))
            {
                string delayreasonstr = (wkItem.DelayReason) + "";
                delayreasonstr = delayreasonstr.Trim();
                bool joDelayReasonReadonly = true;
                if (uisource == "wkitem"
                    && wkItem.ProcState == ProcessState.ProcessRunning
                    && wkItem.ActState == ActivityState.ActivityRunning
                    && (wkItem.State == AssignmentState.WorkItemCreated || wkItem.State == AssignmentState.WorkItemReady)
                )
                {
                    joDelayReasonReadonly = false;
                }

                if (delayreasonstr == "")
                {
                    this.hdHasDelayReason.Value = "0";
                    if (joDelayReasonReadonly)
                    {
                        this.lnkDelayReason.Visible = false;
                    }
                    else
                    {
                        this.lnkDelayReason.Visible = true;
                        this.lnkDelayReason.Text = NewAssistant.ReplaceForInnerText("<点击输入延迟原因>");
                        this.lnkDelayReason.ToolTip = "";
                        this.lnkDelayReason.CssClass = "link_nor";
                        this.lnkDelayReason.NavigateUrl = "javascript:";
                        this.lnkDelayReason.Attributes["onclick"] = "onlnkclick('showdelayreason(1)')";
                    }
                }
                else
                {
                    this.hdHasDelayReason.Value = "1";
                    this.lnkDelayReason.Visible = true;
                    this.lnkDelayReason.Text = "延迟原因：" + NewAssistant.ReplaceForInnerText(BaseHelper.CutStringByByteLen(delayreasonstr, 30, 0, "..."));
                    this.lnkDelayReason.CssClass = "link_nor";
                    this.lnkDelayReason.NavigateUrl = "javascript:";

                    if (joDelayReasonReadonly)
                    {
                        this.lnkDelayReason.ToolTip = "点击查看延迟原因";
                        this.lnkDelayReason.Attributes["onclick"] = "onlnkclick('showdelayreason(0)')";
                    }
                    else
                    {
                        this.lnkDelayReason.ToolTip = "点击修改延迟原因";
                        this.lnkDelayReason.Attributes["onclick"] = "onlnkclick('showdelayreason(1)')";
                    }
                }
            }
            #endregion 工作期限与延迟原因

            #region 前序环节的处理人信息以及上一环节的到达时间
            // Items without previous performers leave the from-performer link and enter time
            // untouched.
            if (wkItem.FromPerformers.Count > 0)
            {
                string usersTxt;
                string usersTip;
                this.getPerformersInfo(this.wkItem.FromPerformers, true, out usersTxt, out usersTip);
                this.lnkFromPerformers.Attributes["onclick"] = "viewFromPerformers()";
                this.lnkFromPerformers.Text = usersTxt;
                this.lnkFromPerformers.CssClass = "link_nor";
                this.hdFromPerformers.Value = usersTip;
                this.lbEnterTime.Text = this.wkItem.EnterTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            #endregion 前序环节的处理人信息以及上一环节的到达时间

            #region 工作项当前处理人及经办时间
            this.lbPerformer.CssClass = "wktdContentSpan";
            var infoUser = PublicAssistant.GetDeptPostUserInfo(this.wkItem.PerformerOID, this.wkItem.PerformerPostOID, false);
            this.lbPerformer.Text = string.Format("{0}\\{1}({2})", infoUser.postDeptPath, infoUser.userName, infoUser.postName);
            // A consigner OID above 0 means the performer acts on another user's behalf. The label
            // gets a separate CSS class and a tooltip naming the consigner.
            if (wkItem.ConsignerOID > 0)
            {
                this.lbPerformer.CssClass = "wktdContentSpanwt";
                infoUser = PublicAssistant.GetDeptPostUserInfo(this.wkItem.ConsignerOID, this.wkItem.ConsignerPostOID, false);
                this.lbPerformer.ToolTip = string.Format("受【{0}\\{1}({2})】的委托"
                    , infoUser.postDeptPath, infoUser.userName, infoUser.postName);
            }
            // Reset to an inert link; the block below makes it clickable when there is an opinion
            // or when the opinion may still be entered.
            this.lnkPerformerOpinion.Text = "　";
            lnkPerformerOpinion.ToolTip = "";
            lnkPerformerOpinion.CssClass = "";
            this.lnkPerformerOpinion.NavigateUrl = "javascript:";
            this.lnkPerformerOpinion.Attributes["onclick"] = "return false";


            {


                string performerOpinionstr = (wkItem.Opinion) + "";
                performerOpinionstr = performerOpinionstr.Trim();
                bool joOpinionReadonly = true;
                // The opinion uses the same editability rule as the delay reason. A stored opinion
                // is cut to 60 by CutStringByByteLen and always opens showopinion(); only the
                // tooltip differs between view and edit.
                if (uisource == "wkitem" && wkItem.ProcState == ProcessState.ProcessRunning
                 && wkItem.ActState == ActivityState.ActivityRunning && (wkItem.State == AssignmentState.WorkItemCreated ||
                 wkItem.State == AssignmentState.WorkItemReady))
                {
                    joOpinionReadonly = false;
                }


                if (performerOpinionstr == "")
                {
                    this.hdHasOpinion.Value = "0";
                    if (joOpinionReadonly)
                    {
                        this.lnkPerformerOpinion.Text = "　";
                        lnkPerformerOpinion.CssClass = "nolink";
                    }
                    else
                    {
                        this.lnkPerformerOpinion.Text = NewAssistant.ReplaceForInnerText("<点击输入处理意见>");
                        this.lnkPerformerOpinion.CssClass = "link_nor";
                        this.lnkPerformerOpinion.NavigateUrl = "javascript:";
                        this.lnkPerformerOpinion.Attributes["onclick"] = "onlnkclick('showopinion()')";
                    }
                }
                else
                {
                    this.hdHasOpinion.Value = "1";
                    this.lnkPerformerOpinion.Text = NewAssistant.ReplaceForInnerText(BaseHelper.CutStringByByteLen(performerOpinionstr, 60, 0, "..."));
                    this.lnkPerformerOpinion.CssClass = "link_nor";
                    this.lnkPerformerOpinion.NavigateUrl = "javascript:";
                    this.lnkPerformerOpinion.Attributes["onclick"] = "onlnkclick('showopinion()')";

                    if (joOpinionReadonly)
                    {
                        this.lnkPerformerOpinion.ToolTip = "点击查看处理意见";
                    }
                    else
                    {
                        this.lnkPerformerOpinion.ToolTip = "点击修改处理意见";
                    }
                }
            }
            #endregion 工作项当前处理人及经办时间

            #region 下一环节工作处理人及到达时间
            // Next performers are only shown once the item has left the working states (finished,
            // committed or uncommitted transactions, complex, or process finished or restarted).
            // The label becomes the action name for that state plus "时间：".
            if (wkItem.ToPerformers.Count > 0
                && (wkItem.State == AssignmentState.WorkItemFinished
                || wkItem.State == AssignmentState.TransactionCommitted
                || wkItem.State == AssignmentState.TransactionUnCommited
                || wkItem.State == AssignmentState.TransactionComplex
                || wkItem.State == AssignmentState.ProcessFinished
                || wkItem.State == AssignmentState.ProcessRestartFinished
                )
                )
            {
                string usersTxt;
                string usersTip;
                this.getPerformersInfo(this.wkItem.ToPerformers, false, out usersTxt, out usersTip);

                this.lnkToPerformers.Attributes["onclick"] = "viewToPerformers()";
                this.lnkToPerformers.Text = usersTxt;
                this.lnkToPerformers.CssClass = "link_nor";
                this.hdToPerformers.Value = usersTip;
                this.toPerformersLabelText = string.Format("{0}时间：", this.wkbll.getAssignActionName1(this.wkItem.State));
                this.lbLeaveTime.Text = this.wkItem.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            #endregion 下一环节工作处理人及到达时间
        }
        else
        {
            // For process views only a finished process shows who ended it and when.
            if (procItem.State == ProcessState.ProcessFinished)
            {
                var endInfoUser = PublicAssistant.GetDeptPostUserInfo(procItem.EnderOID, procItem.EnderPostOID, false);
                this.lbEndUser.Text = string.Format("{0}\\{1}({2})", endInfoUser.postDeptPath, endInfoUser.userName, endInfoUser.postName);

                this.lbEndTime.Text = procItem.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        #endregion 工作历史信息

        return null;
    }

    /// <summary>
    /// Maximum number of names listed in the short performer text; longer lists end with a total
    /// count.
    /// </summary>
    private int _maxusers = 5;
    /// <summary>
    /// Builds the short link text and the tooltip text for a list of performers. One connection is
    /// opened, and its single command object is reused for every user and post lookup; it is closed
    /// in finally. Several performers give comma-joined names plus one tooltip line each. A single
    /// performer gets the full "department\name(post)" form in both outputs. An empty list returns
    /// "" for both.
    /// </summary>
    private void getPerformersInfo(PerformerList pfList, bool isFromUsers, out string usersTxt, out string usersTip)
    {
        usersTxt = "";
        usersTip = "";
        if (pfList.Count == 0) return;
        DbConnection conn = null;

        try
        {
            conn = this._dbHelper.CreateConnection();
            conn.Open();

            DbCommand cmdTmp = conn.CreateCommand();


            if (pfList.Count > 1)
                for (int i = 0; i < pfList.Count; i++)
                {
                    Performer pfmTmp = pfList[i];

                    string pfusername = PublicAssistant.GetUserNames(cmdTmp, pfmTmp.UserOID)[0];
                    // If no post info is found, the post OID string is used for both the post name
                    // and the department path.
                    string pfpostname = pfmTmp.PostOID.ToString();
                    string pfposttip = pfmTmp.PostOID.ToString();
                    string[] pfpostinfos = PublicAssistant.GetPostNameAndDeptPath(cmdTmp, pfmTmp.PostOID, false);
                    if (pfpostinfos != null)
                    {
                        pfpostname = pfpostinfos[0];
                        pfposttip = pfpostinfos[1];
                    }

                    string wtfrom = null;
                    if (pfmTmp.ConsignerOID > 0)
                    {
                        wtfrom = PublicAssistant.GetUserNames(cmdTmp, pfmTmp.ConsignerOID)[0];
                    }

                    string fpfmoption;
                    // For committed or uncommitted transactions the reject reason is shown instead
                    // of the opinion.
                    if (pfmTmp.Action == AssignmentState.TransactionCommitted || pfmTmp.Action == AssignmentState.TransactionUnCommited)
                    {
                        fpfmoption = pfmTmp.RejectReason;
                    }
                    else
                    {
                        fpfmoption = pfmTmp.Opinion;
                    }

                    // Example with 7 performers: the first 5 names are joined, and the text later
                    // gets "…等共7位" appended, while the tooltip still lists all 7.
                    if (i < this._maxusers)
                    {
                        if (usersTxt == "")
                        {
                            usersTxt = pfusername;
                        }
                        else
                        {
                            usersTxt += "," + pfusername;
                        }
                    }

                    // Names shorter than 3 characters are padded with one ideographic space, so
                    // tooltip lines line up better.
                    var fromtotip = string.Format("{0}【{1}：{2}】", pfusername.Length < 3 ? "\u3000" + pfusername : pfusername, pfposttip, pfpostname);
                    if (!string.IsNullOrEmpty(wtfrom))
                    {
                        fromtotip += string.Format("(受{0}的委托)", wtfrom);

                    }
                    // Only previous performers (isFromUsers) get the action name and their opinion
                    // or reject reason on the following line.
                    if (isFromUsers)
                    {
                        fromtotip += string.Format("【{0}】\r\n{1}"
                        , this.wkbll.getAssignActionName1(pfmTmp.Action)
                        , fpfmoption);
                    }
                    if (usersTip == "")
                    {
                        usersTip = fromtotip;
                    }
                    else
                    {
                        usersTip += "\r\n" + fromtotip;
                    }
                }
            else
            {
                Performer pfmTmp = pfList[0];
                string pfusername = PublicAssistant.GetUserNames(cmdTmp, pfmTmp.UserOID)[0];
                string pfpostname = pfmTmp.PostOID.ToString();
                string pfposttip = pfmTmp.PostOID.ToString();
                string[] pfpostinfos = PublicAssistant.GetPostNameAndDeptPath(cmdTmp, pfmTmp.PostOID, false);
                if (pfpostinfos != null)
                {
                    pfpostname = pfpostinfos[0];
                    pfposttip = pfpostinfos[1];
                }

                string wtfrom = null;
                if (pfmTmp.ConsignerOID > 0)
                {
                    wtfrom = PublicAssistant.GetUserNames(cmdTmp, pfmTmp.ConsignerOID)[0];
                }

                string fpfmoption;
                if (pfmTmp.Action == AssignmentState.TransactionCommitted || pfmTmp.Action == AssignmentState.TransactionUnCommited)
                {
                    fpfmoption = pfmTmp.RejectReason;
                }
                else
                {
                    fpfmoption = pfmTmp.Opinion;
                }

                usersTxt = string.Format("{0}\\{1}({2})", pfposttip, pfusername, pfpostname);
                if (!string.IsNullOrEmpty(wtfrom))
                {
                    usersTxt += string.Format("(受{0}的委托)", wtfrom);

                }

                if (isFromUsers)
                {
                    usersTxt += string.Format("【{0}】", this.wkbll.getAssignActionName1(pfmTmp.Action));
                }

                usersTip = string.Format("{0}【{1}：{2}】", pfusername.Length < 3 ? "\u3000" + pfusername : pfusername, pfposttip, pfpostname);
                if (!string.IsNullOrEmpty(wtfrom))
                {
                    usersTip += string.Format("(受{0}的委托)", wtfrom);

                }

                if (isFromUsers)
                {
                    usersTip += string.Format("【{0}】\r\n{1}", this.wkbll.getAssignActionName1(pfmTmp.Action), fpfmoption);
                }
            }

            if (pfList.Count > this._maxusers)
            {
                usersTxt += string.Format("…等共{0}位", pfList.Count);
            }
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // On a lookup failure the error is shown; the out values keep whatever was built
            // before the failure.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
        finally
        {
            if (conn != null && conn.State == ConnectionState.Open)
                conn.Close();
        }
    }

    /// <summary>
    /// Fills ddlArchiveCatalog from the department tree of the performer's post, turning each row
    /// into an item through createArchiveCatalogItem. Any failure, including an empty tree, leaves
    /// a single item with the error text and value -1.
    /// </summary>
    private void BindArchiveCatalog()
    {
        try
        {
            DataSet deptTreeData = PublicAssistant.GetDeptTreeDataByPostOID(wkItem.PerformerPostOID, 2, false, false, true, false);
            if (deptTreeData == null || deptTreeData.Tables[0].Rows.Count == 0)
            {
                throw new Exception("找不到当前处理人岗位所属机构信息");
            }
            BaseHelper.WebBindTreeInDropDownListRecursive(
                this.ddlArchiveCatalog,
                deptTreeData.Tables[0],
                null, null, null, "parentoid", null, false, "oid", (short)111,
                new BaseHelper.CreateItemForTreeDropDownListDelegate(this.createArchiveCatalogItem));
        }
        catch (Exception ex)
        {
            this.ddlArchiveCatalog.Items.Clear();
            ListItem tmpli = new ListItem();

            tmpli.Text = ex.Message;
            tmpli.Value = "-1";

            this.ddlArchiveCatalog.Items.Add(tmpli);
        }
    }

    /// <summary>
    /// Items for group rows get "(工作组)" appended. The row matching the item's stored archive
    /// catalog is selected, and any earlier selection is cleared first, because a DropDownList
    /// throws when rendered with more than one selected item.
    /// </summary>
    private ListItem createArchiveCatalogItem(DataRowView drv)
    {
        ListItem tmpli = new ListItem();
        tmpli.Text = drv["shortname"].ToString();
        if (drv["isgroup"].ToString() != "0")
        {
            tmpli.Text += "(工作组)";
        }

        tmpli.Value = drv["oid"].ToString();

        if (this.wkItem.ArchivesCatalogOID == Convert.ToInt64(drv["oid"]))
        {
            if (this.ddlArchiveCatalog.SelectedItem != null)
            {
                this.ddlArchiveCatalog.SelectedItem.Selected = false;
            }

            tmpli.Selected = true;
        }

        return tmpli;
    }

    /// <summary>
    /// Binds the department business catalog tree from the root department and preselects the work
    /// item's stored catalog. Failures become a single error item with value -1. It is only called
    /// on the draft path, where wkItem is set.
    /// </summary>
    private void BindDeptBizCatalog()
    {
        try
        {
            DataSet bizCatTreeData = PublicAssistant.GetDeptBizCatalogTreeDataByDeptOID(PublicAssistant.RootDeptOID, false);
            if (bizCatTreeData == null || bizCatTreeData.Tables[0].Rows.Count == 0)
            {
                throw new Exception("找不到业务分类信息");
            }

            //remove the public catalog from the option list
            if (noticeOID > 0 && cfg.PublicDeptCatalogOID > 0)
            {
                // For notices the configured public catalog row is removed from the choices; only
                // the first matching row is removed.
                DataRow[] drs = bizCatTreeData.Tables[0].Select(string.Format("oid = {0}", cfg.PublicDeptCatalogOID));
                if (drs.Length > 0)
                    bizCatTreeData.Tables[0].Rows.Remove(drs[0]);
            }

            BaseHelper.WebBindTreeInDropDownListRecursive(
                this.ddlDeptBizCatalog,
                bizCatTreeData.Tables[0],
                null, null, null, "parentoid", null, false,
                "name", "oid", this.wkItem.DeptCatalogOID.ToString(),
                (short)111);
        }
        catch (Exception ex)
        {
            this.ddlDeptBizCatalog.Items.Clear();
            ListItem tmpli = new ListItem();

            tmpli.Text = ex.Message;
            tmpli.Value = "-1";

            this.ddlDeptBizCatalog.Items.Add(tmpli);
        }
    }


    #region 各种界面TAB

    /// <summary>
    /// Set only by InitTabs, when there are no newer forms and exactly one old form; Page_Load
    /// reads it for the simplified-UI redirect.
    /// </summary>
    private bool hasJustOneOldForm = false;

    /// <summary>
    /// Placeholders: {0} tab id used in the element ids and ontabclick, {1} visible tab text, {2}
    /// title attribute (tooltip).
    /// </summary>
    private string tabfmt = "<td id=\"tabtdl_{0}\" class=\"tab25left\"></td><td id=\"tabtdc_{0}\" title=\"{2}\" class=\"tab25center\"><a id=\"tablnk_{0}\" href=\"javascript:\"><span id=\"tabspan_{0}\" class=\"tabspan\" onclick=\"ontabclick('{0}')\">{1}</span></a></td><td id=\"tabtdr_{0}\" class=\"tab25right\"></td>";
    /// <summary>
    /// Each tab adds one taburls entry; the URL is escaped for a double-quoted JS string by the
    /// caller.
    /// </summary>
    private string jsfmt = "taburls[\"{0}\"]=\"{1}\";";

    /// <summary>
    /// Builds the tab strip HTML and the taburls script. The order is: attachments (script entry
    /// only, no HTML cell here), trace history, then either the notice content or the flow diagram,
    /// then newer forms and old forms. tablen sums the estimated tab widths, and form tooltips are
    /// shortened until the strip fits the screen. htmlOnloadMethods maps default-tab keys to the id
    /// of the first tab of each kind.
    /// </summary>
    private string InitTabs()
    {
        string html = "";
        string js = "";
        string id = "";
        string name = "";
        string title = "";
        string url = "";

        int tablen = 0;

        id = "attach";
        url = string.Format("attches.aspx?{0}", this.urlQuery);
        js += string.Format(this.jsfmt, id, url.Replace("\"", "\\\""));
        // The attachment tab's width is a fixed 68 instead of a value from gettablen.
        tablen += 68;

        id = "trace";
        name = "流转历史";
        title = "流转历史";
        url = string.Format("wktrace.aspx?{0}", this.urlQuery);
        // Work items pass their assignment OID as hlassign to the trace page.
        if (uitype == WkUIType.WorkItem)
        {
            url += "&hlassign=" + this.assignOID;
        }
        this.appendtabs(id, name, title, url, ref html, ref js);
        tablen += this.gettablen(name);

        bool neededitxfs = false;
        string deftabcfgkey = "";
        Dictionary<string, string> htmlOnloadMethods = new Dictionary<string, string>();
        htmlOnloadMethods.Add("attach", "attach");
        htmlOnloadMethods.Add("trace", "trace");

        if ((wkItem == null ? procItem.BizOID : wkItem.BizOID) <= 0)
        {
            // Free processes and defined flows, and work items and processes, each read their own
            // default-tab setting.
            deftabcfgkey = uitype == WkUIType.WorkItem ? "workIUDefTabAssignFree" : "workIUDefTabProcFree";

            #region 通知公告内容
            if (this.noticeOID > 0)
            {
                id = "freewkcnt";
                name = "通知公告内容";
                title = "通知公告内容";
                if (!htmlOnloadMethods.ContainsKey("freewkcnt"))
                {
                    htmlOnloadMethods.Add("freewkcnt", id);
                }

                // Notice text is saveable only by the initiator, on the work list, while
                // everything is running and the item is in draft or ready state.
                int cansave = 0;
                if (uisource == "wkitem"
                    && wkItem.ProcState == ProcessState.ProcessRunning
                    && wkItem.ActState == ActivityState.ActivityRunning
                    && (wkItem.State == AssignmentState.WorkItemCreated || wkItem.State == AssignmentState.WorkItemReady)
                    && wkItem.InitiatorOID == NewAssistant.CurrentUserOID
                )
                {
                    cansave = 1;
                }

                url = string.Format("freewkcnt.aspx?assign={0}&proc={1}&source={2}&cansave={3}",
                    this.assignOID, this.procOID, HttpUtility.UrlEncode(uisource), cansave);
                this.appendtabs(id, name, title, url, ref html, ref js);
                tablen += this.gettablen(name);

                if (cansave == 1 && wkItem != null)
                {
                    // The \\r\\n in the C# literal leaves a backslash-escape in the text, which
                    // the JavaScript string turns into a line break.
                    closeconfirmmsg = string.Format("您正在处理工作项【{0}】。\\r\\n点击“确定”按钮将关闭本页，请确保已经保存了对通知公告内容所做的修改。", wkItem.Subject);
                    closeconfirmmsg = closeconfirmmsg.Replace("\"", "\\\"");
                }
            }
            #endregion
        }
        else
        {
            deftabcfgkey = uitype == WkUIType.WorkItem ? "workIUDefTabAssign" : "workIUDefTabProc";

            #region "业务数据与表单信息"

            // The flow diagram tab is skipped when the item is opened from a trace entry.
            if (uisource != "traceitem")
            {
                id = "flowimg";
                title = "流程图示";
                name = "流程图示";
                if (!htmlOnloadMethods.ContainsKey("flowimg"))
                {
                    htmlOnloadMethods.Add("flowimg", id);
                }

                url = string.Format("../flow/flowimg.aspx?proc={0}", uitype == WkUIType.WorkItem ? this.wkItem.ProcessOID : this.procItem.Oid);

                this.appendtabs(id, name, title, url, ref html, ref js);
                tablen += this.gettablen(name);
            }
            #endregion

            #region 几种不同的流转表单

            List<XFormItem> xfList = new List<XFormItem>();
            WorkFormList oldFormList = new WorkFormList();

            if (uitype == WkUIType.WorkItem)
            {
                // Work items load the newer forms defined on their activity and the old forms tied
                // to their assignment, unless the activity is already committed.
                if (uisource == "wkitem" || uisource == "traceitem")
                {
                    if (this.wkItem != null
                        && wkItem.ActState != ActivityState.ActivityCommitted
                    )
                    {
                        #region 查找环节上可用的商业表单的定义
                        xfList = this.asbll.GetActivityXFormItems(wkItem.BizDefOID, wkItem.ActivityID);
                        #endregion

                        #region 查找该工作项相关的表单
                        oldFormList = this.hdbll.GetWorkForms(this.assignOID, true, false);

                        // A null list is logged and replaced by an empty one, so the tab build
                        // goes on without old forms.
                        if (oldFormList == null)
                        {
                            PublicAssistant.NewException(NewAssistant.CurrentUserOID, BaseHelper.GetClientIPInHttpRequest(Request), Page.Request.RawUrl, null, "加载环节旧版表单失败：" + this.hdbll.Error);
                            oldFormList = new WorkFormList();
                        }

                        if (oldFormList.Count > 0)
                        {
                            // HDFORMOIDS holds a comma list of form definition OIDs for this
                            // activity; old forms with those definitions are left out of the tabs.
                            string getfidssql = string.Format(@"
                        select e.HDFORMOIDS 
                        from ENG_ASSIGNMENT a 
                        inner join ENG_ACTIVITY b on a.ACTIVITYOID=b.oid
                        inner join ENG_PROCESS c on b.PROCESSOID=c.oid
                        inner join ENG_BUSINESSDEFINITION d on c.DEFINITIONOID=d.oid
                        inner join ENG_ACTIVITYDEFINITION e on d.oid=e.BIZDEFOID and b.ACTIVITYID=e.ACTIVITYID
                        where a.oid={0}
                        ", assignOID);


                            string finfos = this._dbHelper.ExecuteScalarString(getfidssql);
                            if (finfos == null) finfos = "";

                            if (finfos != "")
                            {
                                // Example: "12,x,15" parses x to 0, which is skipped, and collects
                                // every form whose FormDefOID is 12 or 15. Removal happens in a
                                // second loop, because changing oldFormList while a foreach runs
                                // over it would throw.
                                string[] finfoarr = finfos.Split(',');
                                List<WorkForm> sublist = new List<WorkForm>();
                                foreach (string finfo in finfoarr)
                                {
                                    long finfoOid;
                                    long.TryParse(finfo, out finfoOid);
                                    if (finfoOid > 0)
                                    {
                                        foreach (WorkForm tmpWF in oldFormList)
                                        {
                                            if (tmpWF.FormDefOID == finfoOid)
                                                sublist.Add(tmpWF);
                                        }
                                    }
                                }

                                foreach (WorkForm tmpWF in sublist)
                                {
                                    oldFormList.Remove(tmpWF);
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            else if (uitype == WkUIType.ProcItem)
            {
                // Process views load forms only for running, suspended, finished or restarted
                // processes. Newer forms need a monitor, archive or flow source, or work search by
                // the initiator. Old forms are also loaded for consign and for any work search
                // user.
                if (this.procItem != null
                    && (procItem.State == ProcessState.ProcessRunning || procItem.State == ProcessState.ProcessSuspended
                    || procItem.State == ProcessState.ProcessFinished || procItem.State == ProcessState.ProcessRestartFinished)
                )
                {
                    #region 查找该流程项相关的表单
                    if (
                            (uisource == "biztree" || uisource == "qksearch" || uisource == "flowwk")
                            || (uisource == "wksearch" && this.procItem.InitiatorOID == NewAssistant.CurrentUserOID)
                            || (uisource == "wkmonitor" || uisource == "archive")
                        )
                    {
                        xfList = this.asbll.GetBizXFormItems(procItem.BizDefOID);
                    }
                    if (uisource == "biztree" || uisource == "qksearch" || uisource == "wksearch"
                            || uisource == "wkmonitor" || uisource == "archive" || uisource == "consign"
                            || uisource == "flowwk"
                        )
                    {
                        oldFormList = this.hdbll.GetProcWorkForms(procItem.Oid, false);

                        if (oldFormList == null)
                        {
                            PublicAssistant.NewException(NewAssistant.CurrentUserOID, BaseHelper.GetClientIPInHttpRequest(Request), Page.Request.RawUrl, null, "加载流程旧版表单失败：" + this.hdbll.Error);
                            oldFormList = new WorkFormList();
                        }
                    }
                    #endregion
                }
            }

            // Shortening loop. The first pass stores full titles under keys "0", "1"… for newer
            // forms and "<assign or proc OID>_<index>" for old forms; the lookups below must use
            // the same keys. Each later pass cuts 5 characters from titles longer than 5 (after
            // trailing dots are removed) and adds "...". It stops once the total fits or after 101
            // passes.
            if (xfList.Count > 0
                || oldFormList.Count > 0)
            {
                Dictionary<string, string> tabtitles = new Dictionary<string, string>();
                List<string> tabids = new List<string>();

                // Screen width less 20 pixels; the total is compared against this after each pass.
                int windowWidth = NewAssistant.ClientScreenWidth - 20;// 20 is just for padding/margin of divTabs
                int totallen = int.MaxValue;

                int cut = 0;
                while (totallen > windowWidth)
                {
                    totallen = tablen;


                    if (tabtitles.Count == 0)
                    {
                        for (int i = 0; i < xfList.Count; i++)
                        {
                            XFormItem tmpXform = xfList[i];
                            tabtitles[i.ToString()] = tmpXform.XFormName;
                            tabids.Add(i.ToString());

                            totallen += this.gettablen(tmpXform.XFormName);
                        }

                        for (int i = 0; i < oldFormList.Count; i++)
                        {
                            WorkForm tmpWform = (WorkForm)oldFormList[i];
                            string tmpwk;

                            if (uitype == WkUIType.WorkItem)
                            {
                                tmpwk = string.Format("{0}_{1}", this.wkItem.AssignOID, i);
                            }
                            else
                            {
                                tmpwk = string.Format("{0}_{1}", this.procItem.Oid, i);
                            }

                            tabtitles[tmpwk] = tmpWform.Title;
                            tabids.Add(tmpwk);

                            totallen += this.gettablen(tmpWform.Title);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < tabids.Count; i++)
                        {
                            // Example: "ABCDEFGHIJ" becomes "ABCDE..."; on the next pass it trims
                            // to "ABCDE", which is not longer than 5, so it stays "ABCDE..." from
                            // then on.
                            string tmps = tabtitles[tabids[i]].TrimEnd('.');

                            if (tmps.Length > 5)
                            {
                                tmps = tmps.Substring(0, tmps.Length - 5);
                                tabtitles[tabids[i]] = tmps + "...";
                            }

                            totallen += this.gettablen(tabtitles[tabids[i]]);
                        }
                    }

                    cut++;
                    if (cut > 100)//proximate trying recursive up to 100 times
                        break;

                }

                if (xfList.Count > 0)
                {
                    for (int i = 0; i < xfList.Count; i++)
                    {
                        XFormItem xFormItem = xfList[i];
                        id = "xform" + xFormItem.XFormOID;
                        // Only the title attribute gets the shortened text; the visible tab text
                        // keeps the full form name.
                        title = tabtitles[i.ToString()];
                        name = string.Format("表单【{0}】", xFormItem.XFormName);
                        if (!htmlOnloadMethods.ContainsKey("xform"))
                        {
                            htmlOnloadMethods.Add("xform", id);
                        }

                        #region default args
                        string args;
                        if (uitype == WkUIType.WorkItem)
                        {
                            args = string.Format("assign={0}&xform={1}&source={2}", this.wkItem.AssignOID, xFormItem.XFormOID, HttpUtility.UrlEncode(uisource));
                        }
                        else
                        {
                            args = string.Format("proc={0}&xform={1}&source={2}", this.procItem.Oid, xFormItem.XFormOID, HttpUtility.UrlEncode(uisource));
                        }
                        #endregion

                        // A custom page wins, under ../customer/ with the default args appended.
                        // Otherwise a form bound to a business table opens xbiztb.aspx, and the
                        // rest open xform.aspx.
                        if (xFormItem.CustomPage.Trim().Length > 0)
                        {
                            url = string.Format("../customer/{0}", appendurl(xFormItem.CustomPage.Trim().TrimStart('/'), args));
                        }
                        else if (xFormItem.XBizTBName.Trim().Length > 0)
                        {
                            url = string.Format("../xforms/xbiztb.aspx?{0}", args);
                        }
                        else
                        {
                            url = string.Format("../xforms/xform.aspx?{0}", args);
                        }

                        this.appendtabs(id, name, title, url, ref html, ref js);

                        // A newer form counts as editable only on a live draft or ready work item,
                        // for XFormType 0, when it allows any of add, edit or delete.
                        if (this.uitype == WkUIType.WorkItem
                            && uisource == "wkitem"
                            && this.wkItem != null
                            && this.wkItem.ProcState == ProcessState.ProcessRunning
                            && this.wkItem.ActState == ActivityState.ActivityRunning
                            && (this.wkItem.State == AssignmentState.WorkItemCreated || this.wkItem.State == AssignmentState.WorkItemReady)
                            )
                        {
                            if (xFormItem.XFormType == 0)
                            {
                                if (xFormItem.CanAdd || xFormItem.CanEdit || xFormItem.CanDelete)
                                {
                                    neededitxfs = true;
                                    this.haseditxforms = 1;
                                }
                            }
                        }
                    }
                }

                #region 老版表单
                if (oldFormList.Count > 0)
                {
                    //试创建目录
                    try
                    {
                        // The flag is computed once per session, from whether dbgfm.txt exists
                        // under files\configs two levels above the application root. Errors while
                        // checking are ignored.
                        if (this.Session["dbgflag_fm"] == null)
                        {
                            string dbgfmpath = string.Format("{0}\\..\\..\\files\\configs\\dbgfm.txt", Request.PhysicalApplicationPath.TrimEnd('\\'));
                            if (File.Exists(dbgfmpath))
                            {
                                this.Session["dbgflag_fm"] = 1;
                            }
                            else
                            {
                                this.Session["dbgflag_fm"] = 0;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // With the flag on, the debug directory is created if needed; a failure
                    // switches the flag off for the session and logs the exception.
                    if (this.Session["dbgflag_fm"].ToString() == "1")
                    {
                        try
                        {
                            if (!Directory.Exists(NewAssistant.DbgDir))
                            {
                                Directory.CreateDirectory(NewAssistant.DbgDir);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Session["dbgflag_fm"] = 0;
                            PublicAssistant.NewException(new Exception("无法创建dbg目录。", ex));
                        }
                    }


                    if (uitype == WkUIType.WorkItem)
                    {
                        // Old forms can only be saved on a live draft or ready work item from the
                        // work list. Each form is also saveable only if it is not ContentReadOnly.
                        int canormoveto = 0;
                        if (uisource == "wkitem"
                            && wkItem.ProcState == ProcessState.ProcessRunning
                            && wkItem.ActState == ActivityState.ActivityRunning
                            && (wkItem.State == AssignmentState.WorkItemCreated || wkItem.State == AssignmentState.WorkItemReady)
                        )
                            canormoveto = 1;

                        string printargs = "";
                        // With formprtflag on, work-list and trace views pass the print flags to
                        // every old form.
                        if (NewAssistant.ParseConfigBoolean("formprtflag", false))
                        {
                            if (uisource == "wkitem" || uisource == "traceitem")
                                printargs = "&canprint=1&prtflag=1";
                        }

                        bool needall = false;
                        for (int i = 0; i < oldFormList.Count; i++)
                        {

                            WorkForm theWf = oldFormList[i];
                            id = "oldform" + theWf.OID;
                            title = tabtitles[wkItem.AssignOID + "_" + i];
                            name = string.Format("表单【{0}】", theWf.Title);
                            if (!htmlOnloadMethods.ContainsKey("form"))
                            {
                                htmlOnloadMethods.Add("form", id);
                            }

                            string url2 = string.Format(
                               "oldform.aspx?assign={0}&form={1}&title={2}&source={3}&cansave={4}{5}",
                               wkItem.AssignOID, theWf.OID, theWf.Title, HttpUtility.UrlEncode(uisource), (canormoveto != 1 || theWf.ContentReadOnly) ? 0 : 1, printargs);
                            this.appendtabs(id, name, title, url2, ref html, ref js);

                            // needall becomes true as soon as one old form is saveable. Only then
                            // do the close confirmation and haseditoldforms apply.
                            if (!needall && canormoveto == 1 && !theWf.ContentReadOnly)
                                needall = true;

                            if (canormoveto == 1 && !theWf.ContentReadOnly)
                            {
                                if (this.endeditoldformoidargs == "")
                                {
                                    this.endeditoldformoidargs = theWf.OID.ToString();
                                }
                                else
                                {
                                    this.endeditoldformoidargs += "," + theWf.OID.ToString();
                                }
                            }
                        }

                        if (canormoveto == 1)
                        {
                            if (needall)
                            {
                                neededitxfs = true;
                                this.haseditoldforms = 1;
                            }
                        }
                    }
                    else
                    {
                        // Finished processes always allow printing; otherwise printing depends on
                        // formprtflag, which also adds prtflag.
                        string printargs = "";
                        if (this.procItem.State == ProcessState.ProcessFinished)
                            printargs = "&canprint=1";
                        else if (NewAssistant.ParseConfigBoolean("formprtflag", false))
                            printargs = "&canprint=1&prtflag=1";

                        for (int i = 0; i < oldFormList.Count; i++)
                        {
                            WorkForm theWf = oldFormList[i];
                            // Process-view old-form tab ids use the process OID and index, unlike
                            // work items, which use the form OID.
                            id = string.Format("oldform{0}_{1}", this.procItem.Oid, i);
                            title = tabtitles[procItem.Oid + "_" + i];
                            name = string.Format("表单【{0}】", theWf.Title);
                            if (!htmlOnloadMethods.ContainsKey("form"))
                            {
                                htmlOnloadMethods.Add("form", id);
                            }

                            string url2 = string.Format(
                                "oldform.aspx?proc={0}&title={1}&source={2}&archive={3}{4}",
                                procItem.Oid, theWf.Title, HttpUtility.UrlEncode(uisource), archiveOID, printargs);
                            this.appendtabs(id, name, title, url2, ref html, ref js);
                        }


                    }
                }
                #endregion

            }

            if (xfList.Count == 0 && oldFormList.Count == 1)
            {
                this.hasJustOneOldForm = true;
            }

            #endregion
        }

        // The notice message, if already set, takes priority over the generic form message.
        if (neededitxfs && wkItem != null && closeconfirmmsg == "")
        {
            closeconfirmmsg = string.Format("您正在处理工作项【{0}】。\\r\\n点击“确定”按钮将关闭本页，请确保已经保存了对各表单所做的修改。", wkItem.Subject);
            closeconfirmmsg = closeconfirmmsg.Replace("\"", "\\\"");
        }

        if (this.endeditoldformoidargs != "" && this.assignOID > 0)
        {
            this.endeditoldformoidargs = this.assignOID.ToString() + "," + this.endeditoldformoidargs;
        }

        #region 默认tab
        // The setting is a comma list of tab kinds. The first kind that has a tab wins and yields
        // that kind's first tab id. Example: "form,xform" with old forms present gives
        // "oldform<OID>".
        if (deftabcfgkey != "")
        {
            string deftabs = System.Configuration.ConfigurationManager.AppSettings[deftabcfgkey] + "";
            if (deftabs != "")
            {
                List<string> deftablist = new List<string>(deftabs.Split(','));
                foreach (string deftab in deftablist)
                {
                    if (deftab.Trim() != "" && htmlOnloadMethods.ContainsKey(deftab.Trim()))
                    {
                        defaulttab = htmlOnloadMethods[deftab.Trim()];
                        break;
                    }
                }
            }
        }

        // defaulttab starts as "attach" and only takes non-empty map values, so the delayed
        // loaddefaulttab call is always added.
        if (defaulttab != "")
        {
            js += "window.setTimeout(loaddefaulttab, 100);";
        }
        #endregion

        // The taburls script is wrapped by NewAssistant.JSFormatString and registered once under a
        // fixed key.
        ClientScript.RegisterStartupScript(base.GetType(), "jsInitTabs_KmksiI", string.Format(NewAssistant.JSFormatString, js));
        return html;
    }

    #region appendtabs, gettablen
    /// <summary>
    /// The visible name is escaped for &lt; and &gt;, the title for double quotes, and the URL for
    /// a double-quoted JS string.
    /// </summary>
    private void appendtabs(string id, string name, string title, string url, ref string html, ref string js)
    {
        html += string.Format(this.tabfmt, id, name.Replace("<", "&lt;").Replace(">", "&gt;"), title.Replace("\"", "&quot;"));
        js += string.Format(this.jsfmt, id, url.Replace("\"", "\\\""));
    }

    /// <summary>
    /// Width estimate from the byte count in the system default encoding. Worked examples: "abc"
    /// has 3 bytes, ceiling(1.5) = 2, giving 40 + 0 × 14 = 40; "abcdef" has 6 bytes, giving 40 + 1
    /// × 14 = 54.
    /// </summary>
    private int gettablen(string name)
    {
        return 40
            + (Convert.ToInt32(Math.Ceiling(System.Text.Encoding.Default.GetByteCount(name) / 2F)) - 2) * 14;
    }
    #endregion

    /// <summary>
    /// Adds args with &amp; when the URL already has a query, otherwise with ?. Example:
    /// "a.aspx?x=1" gives "a.aspx?x=1&amp;proc=3…".
    /// </summary>
    private string appendurl(string url, string args)
    {
        if (url.IndexOf("?") >= 0)
        {
            return url + "&" + args;
        }
        else
        {
            return url + "?" + args;
        }
    }
    #endregion

    #endregion

}
