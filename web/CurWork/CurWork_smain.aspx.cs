/*
 * Renders the detail page for one work item (assignment), or for one process reached directly or
 * through an archive record. Page_Load checks the login and a one-time session registration key.
 * It then picks the Assign or Proc view from the query string, loads the WorkItem or Process, and
 * calls initeval (Assign view only), InitBaseInfos and InitTabs in that order. InitBaseInfos fills
 * the header controls and may bind the catalog drop-downs. InitTabs builds the tab strip HTML and
 * the client script that maps each tab id to its URL. The protected fields carry flags (0/1 ints),
 * display styles and URLs that the .aspx markup reads after Page_Load.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using System.Data.Common;
using norviNia.Web.Common.MetaData;
using norviNia.Web.Common.CachedObject;

/// <summary>
/// Implements IRequiresSessionState so Session is writable. Page_Load consumes a registration key
/// from it, and InitTabs caches a debug flag in it.
/// </summary>
public class CurWork_smain : BasePageV3, System.Web.SessionState.IRequiresSessionState
{ 
    /// <summary>
    /// Holds the concatenated tab cell markup returned by InitTabs. It stays null when Page_Load
    /// exits early with an error.
    /// </summary>
    protected string tabsHtml;
    //当环节、流程处理操作可能改变了处理意见、办理表单等信息意见时，设为1
    protected string someMayChanged;

    /// <summary>
    /// Looked up only when the item has no business OID (a free flow). A positive value marks the
    /// item as a notice, which changes the flow name label, the catalog rules and the content tab.
    /// </summary>
    private long noticeOID;
    protected long bizOID;
    protected long bizDefOID;
    /// <summary>
    /// Set to 1 only when the work item is a Visa activity and has other performers.
    /// </summary>
    protected int multiPerformers;
    protected int isDraft;
    protected int opinionNullable;
    protected int isProcDelayed;
    /// <summary>
    /// Set to 1 in InitBaseInfos when wkItem.IsDelayed reports the activity as overdue for the
    /// current process state.
    /// </summary>
    protected int isActDelayed;
    protected long assignOID;
    protected long procOID;
    protected long archiveOID;
    /// <summary>
    /// Loaded only in the Assign view; in the Proc view it stays null. Most header expressions pick
    /// between it and procItem with "wkItem != null ? ... : procItem...".
    /// </summary>
    protected WorkItem wkItem;
    /// <summary>
    /// Loaded only in the Proc view (proc or archive parameter); in the Assign view it stays null.
    /// </summary>
    protected Process procItem;
    /// <summary>
    /// The raw query string without its leading '?' and with double quotes percent-encoded, so it
    /// can be embedded in quoted script and attribute strings. It is reused for the action page URL
    /// and the attach and trace tab URLs.
    /// </summary>
    protected string urlQuery;
    /// <summary>
    /// Integer value of WorkImportance. It is also used directly as the SelectedIndex of
    /// ddlWorkImportance, so the enum values must line up with that list's item order.
    /// </summary>
    protected int nwkimp;
    /// <summary>
    /// needEval, forceEval and hasEvaledAllForced are 0/1 flags computed by initeval. They keep
    /// their default 0 in the Proc view and whenever initeval returns early.
    /// </summary>
    protected int needEval;
    protected int forceEval;
    protected int hasEvaledAllForced;
    /// <summary>
    /// 1 when the query has a non-blank "u" parameter.
    /// </summary>
    protected int hasuikey;
    protected int isLoginFromExtLinks;
    /// <summary>
    /// haseditxforms and haseditoldforms are set by InitTabs when at least one online xform, or one
    /// non-read-only old form, can be edited in this draft.
    /// </summary>
    protected int haseditxforms;
    protected int haseditoldforms;
    /// <summary>
    /// Both read from configuration with a default of 0 when the setting is absent.
    /// </summary>
    protected int oldformautosavemodeS;
    protected int oldformautosavemodeB;
    private DatabaseHelper _dbHelper;
    /// <summary>
    /// The OID that goes into the session registration key: the assign OID in the Assign view,
    /// otherwise the archive OID when positive, otherwise the proc OID.
    /// </summary>
    protected long sskeyoid;

    /// <summary>
    /// Shared settings instance. It supplies the DB timeout, the importance-modification switches
    /// and the public catalog OID.
    /// </summary>
    protected SysBizString cfg = SysBizString.Instance;
    private HandlerBll hdbll = new HandlerBll();
    private AsstBll asbll = new AsstBll();
    private CurWorkBll wkbll = new CurWorkBll();

    /// <summary>
    /// Stays Undefined unless the query carries assign, proc or archive; Page_Load rejects
    /// Undefined.
    /// </summary>
    protected WkUIType uitype = WkUIType.Undefined;
    protected string uisource = "";
    /// <summary>
    /// Placeholder only; Page_Load always replaces it with actions.aspx plus the current query and
    /// insui=1 once the page gets that far.
    /// </summary>
    protected string actionpageurl = "actions.aspx";
    protected string toPerformersLabelText = "接收时间：";
    protected string pageTitle = "工作处理";
    protected string defaulttab = "attach";
    protected string closeconfirmmsg = "";
    /// <summary>
    /// Switched to extrefreh.aspx only for sessions that logged in from external links and carry a
    /// "u" parameter.
    /// </summary>
    protected string utilfrmurl = "about:blank";
    /// <summary>
    /// Comma list of the editable old-form OIDs. InitTabs prefixes it with the assign OID when one
    /// exists, for example "42,7,9".
    /// </summary>
    protected string endeditoldformoidargs = "";

    /// <summary>
    /// Row display styles, either "none" or "block". Page_Load switches the proc, action and
    /// assignment rows on according to which object was loaded and the source.
    /// </summary>
    protected string proctreedisplay = "none";
    protected string sui_proctrdisplay = "none";
    protected string sui_actiontrdisplay = "none";
    protected string sui_assigntrdisplay = "none";

    protected string sui_traceurl = "";
    /// <summary>
    /// Decided in InitBaseInfos (read-only branch only) and read at the end of Page_Load to choose
    /// the importance link style and target.
    /// </summary>
    private bool sui_canmodwkimp;

    protected string wkimpEditDisplay = "none";
    protected string wkimpTitle = "";
    protected string lnkTipsBKColorCss = "";

    /// <summary>
    /// Performers past this count are left out of the short link text but still appear in the
    /// tooltip. With 7 performers, the text lists 5 names and then "…等共7位".
    /// </summary>
    private int _maxusers = 5;

    /// <summary>
    /// Three table cells per tab. {0} is the tab id used in the cell ids and the ontabclick call,
    /// {1} is the HTML-escaped name, and {2} is the title attribute, which appendtabs has already
    /// quote-escaped.
    /// </summary>
    private string tabfmt = "<td id=\"tabtdl_{0}\" class=\"tab25left\"></td>"
        + "<td id=\"tabtdc_{0}\" title=\"{2}\" class=\"tab25center\"><a id=\"tablnk_{0}\" href=\"javascript:\"><span id=\"tabspan_{0}\" class=\"tabspan\" onclick=\"ontabclick('{0}')\">{1}</span></a></td>"
        + "<td id=\"tabtdr_{0}\" class=\"tab25right\"></td>";
    /// <summary>
    /// One client statement per tab, storing the tab URL in the taburls map under the tab id. The
    /// URL must already have its double quotes backslash-escaped.
    /// </summary>
    private string jsfmt = "taburls[\"{0}\"]=\"{1}\";";

    protected HyperLink sui_lnkWorkImportance;
    protected HyperLink lnkTips;
    protected DropDownList ddlWorkImportance;
    protected HyperLink sui_lnkWorkImportance2;
    protected HyperLink lnkActName;
    protected HyperLink lnkActLimitDate;
    protected HyperLink lnkDelayReason;
    protected HiddenField hdHasDelayReason;
    protected HyperLink lnkPerformerOpinion;
    protected HiddenField hdHasOpinion;
    protected TextBox txtSubject;
    protected HyperLink lnkModInfos;
    protected HyperLink lnkProcTree;
    protected Label lbFlowName;
    protected Label lbImpLevelL;
    protected Label lbImpLevel;
    protected DropDownList ddlImpLevel;
    protected Label lbImpLevelR;
    protected DropDownList ddlArchiveCatalog;
    protected Label lbArchiveCatalog;
    protected DropDownList ddlDeptBizCatalog;
    protected Label lbDeptBizCatalog;
    protected Label lbStartUser;
    protected Label lbStartTime;
    protected HyperLink lnkFromPerformers;
    protected HiddenField hdFromPerformers;
    protected Label lbEnterTime;
    protected Label lbPerformer;
    protected HyperLink lnkToPerformers;
    protected HiddenField hdToPerformers;
    protected Label lbLeaveTime;
    protected Label lbEndUser;
    protected Label lbEndTime;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response at once and disabling caching makes the browser request the page
        // again each time, so states and opinions are never shown stale.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Anonymous requests are rejected before any query parameter is read.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // Appending "" turns a missing parameter into an empty string, so the later comparisons
        // never see null. Lower-casing makes them case-insensitive.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();
        urlQuery = Request.Url.Query;
        // For example, "?assign=5&source=wkitem" becomes "assign=5&source=wkitem".
        urlQuery = urlQuery.Trim().TrimStart('?').Trim().Replace("\"", "%22");

        // Only presence is tested here. An empty "assign=" still selects the Assign view and is
        // rejected further down when it parses to 0.
        if (Request.QueryString["assign"] != null)
        {
            uitype = WkUIType.Assign;
        }

        // Tested after assign, so when both assign and proc (or archive) are present, the Proc
        // view wins.
        if (Request.QueryString["proc"] != null
            || Request.QueryString["archive"] != null)
        {
            uitype = WkUIType.Proc;
        }

        if (uitype == WkUIType.Undefined)
        {
            NewAssistant.ClearResponseAndShowError(Response, null);
            return;
        }

        //主要为确认在高级查找里面【修改文号】功能，需要手动刷新当前流程信息页面的标识
        someMayChanged = Request.Form["someMayChanged"] + "";

        _dbHelper = new DatabaseHelper(cfg.DBCommandTimeout); 
        // TryParse leaves 0 for a missing or non-numeric value, and every later check treats a
        // value of 0 or less as absent.
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["archive"], out archiveOID);

        if (uitype == WkUIType.Assign)
            sskeyoid = assignOID;
        else if (archiveOID > 0)
            sskeyoid = archiveOID;
        else
            sskeyoid = procOID;

        // Uses the raw source parameter, not the lower-cased copy. For assign 42 and source
        // "wkitem" the key is "regRequest42wkitem", and it must match the key stored in the
        // session before this request.
        string regkeystr = string.Format("regRequest{0}{1}", sskeyoid, Request.QueryString["source"]);
        if (Session[regkeystr] == null)
        {
            BaseHelper.WebClearResponseAndShowError("Timeout.");
            return;
        }
        // Removing the key makes each registration one-shot: reloading the same URL without
        // registering again gets "Timeout.".
        Session.Remove(regkeystr);

        if (NewAssistant.ParseConfigBoolean("OpinionNullable", false))
            opinionNullable = 1;
        oldformautosavemodeS = NewAssistant.ParseConfigInt32("oldformautosavemodeS", 0);
        oldformautosavemodeB = NewAssistant.ParseConfigInt32("oldformautosavemodeB", 0);

        string err;
        if (uitype == WkUIType.Assign)
        {
            // In the Assign view a non-positive assign OID falls back to the default error page.
            if (assignOID <= 0)
            {
                //没有传assign参数
                NewAssistant.ClearResponseAndShowError(Response, null);//跳转到首页
                return;
            }
            // A null result means loading failed, and hdbll.Error carries the reason shown to the
            // user.
            wkItem = hdbll.GetWorkItem(assignOID, true, true, true);
            if (wkItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }
            // A deleted assignment, activity or process all count as gone.
            if (wkItem.State == AssignmentState.Deleted
                || wkItem.ActState == ActivityState.Deleted
                || wkItem.ProcState == ProcessState.Deleted)
            {
                NewAssistant.ClearResponseAndShowError(Response, "该工作项已不存在。");
                return;
            }
            //检查是否以代办身份访问
            if (uisource == "wkitem" && wkItem.PerformerOID != NewAssistant.CurrentUserOID)
            {
                string agentsesskey = string.Format("wkitemagentuser{0}", assignOID);
                // Agent mode can be granted only on the first GET with _agt=1, and only when the
                // item's performer matches getWorkItemUserOID for this assignment. On postbacks,
                // agentworking comes back from ViewState, so the grant lasts for the life of the
                // page.
                if (!IsPostBack && Request.QueryString["_agt"] == "1"
                    && wkItem.PerformerOID == NewAssistant.getWorkItemUserOID(assignOID)
                    )
                {
                    // The root-level right allows acting for anyone. The department right is
                    // checked below against the performer's post department.
                    if (NewAssistant.IsCurrentUserHasRight("根机构工作代理权"))
                    {
                        //根机构工作代理权
                        agentworking = true;
                    }
                    else if (NewAssistant.IsCurrentUserHasRight("部门工作代理权"))
                    {
                        //部门工作代理权
                        try
                        {
                            long wkDeptOID = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(0, wkItem.PerformerPostOID, false).postDeptOID;
                            // Accepted when the performer's post department is the current user's
                            // level-2 department or a child of it.
                            if (norviNia.Core.PublicAssistant.IsSameOrChildDeptOfAnother(wkDeptOID, NewAssistant.CurrentUserDeptOIDL2))
                            {
                                agentworking = true;
                            }
                            else
                            {
                                Session.Remove(agentsesskey);
                                BaseHelper.WebClearResponseAndShowError("您只有权限代处理自己所在部门的工作项。");
                                return;
                            }
                        }
                        catch (ThreadAbortException)
                        {
                            //不吃
                        }
                        catch (Exception exx)
                        {
                            Session.Remove(agentsesskey);
                            BaseHelper.WebClearResponseAndShowError("agent error:" + exx.Message);
                            return;
                        }
                    }
                    else
                    {
                        Session.Remove(agentsesskey);
                        BaseHelper.WebClearResponseAndShowError("拒绝访问。");
                        return;
                    }
                }
                // Reached both when no agent grant applied and when the ViewState flag is false on
                // a postback; every rejection path also drops the agent session key.
                if (!agentworking)
                {
                    Session.Remove(agentsesskey);
                    NewAssistant.ClearResponseAndShowError(Response, "非法访问。");
                    return;
                }
            }
            // Taken from the work item so the Assign view has the process OID even when the query
            // carried none.
            procOID = wkItem.ProcessOID;
            //0为拟办页面uisource="wkitem"
            if (uisource == "wkitem")
            {
                // Draft (not begun) items get the drafting title, agent sessions the agent title,
                // and everything else the processing title. Non-"wkitem" sources are treated as
                // replay.
                if (wkItem.State == AssignmentState.NotBeginInDraft)
                    pageTitle = string.Format("拟办【{0}】", wkItem.Subject);
                else if (agentworking)
                    pageTitle = string.Format("工作代办【{0}】", wkItem.Subject);
                else
                    pageTitle = string.Format("工作办理【{0}】", wkItem.Subject);
            }
            else
            {
                pageTitle = string.Format("工作项回放【{0}】", wkItem.Subject);
            }
            txtSubject.Text = wkItem.Subject;
            lnkModInfos.Text = wkItem.Subject;
            // Marks a countersign (Visa) item that has other performers besides the current one.
            if (wkItem.ActivityType == ActivityType.Visa && wkItem.OtherPerformers.Count > 0)
            {
                multiPerformers = 1;
            }
            if (wkItem.State == AssignmentState.NotBeginInDraft)
                isDraft = 1;

            nwkimp = (int)wkItem.Importance;

            // initeval is wrapped separately so its database errors show a scoring-specific
            // message.
            try
            {
                initeval();
            }
            catch (ThreadAbortException)
            {
                //不吃
            }
            catch (Exception ex)
            {
                NewAssistant.ClearResponseAndShowError(Response, "评分初始化出错：" + ex.Message);
                return;
            }
        }
        else
        {
            //2为归档文件UIPROC
            if (archiveOID > 0)
            {
                //归档文件
                try
                {
                    // Deleted archives (isdeleted <> 0) are treated as missing. ExecuteScalar
                    // yields null when no row matches, which is reported as a missing archive.
                    object o = _dbHelper.ExecuteScalar(string.Format("select t.processoid from frm_archives t where t.oid = {0} and t.isdeleted = 0", archiveOID));
                    if (o == null)
                    {
                        NewAssistant.ClearResponseAndShowError(Response, "档案不存在。");
                        return;
                    }
                    procOID = Convert.ToInt64(o);
                }
                catch (ThreadAbortException)
                {
                    //不吃
                }
                catch (Exception ex)
                {
                    NewAssistant.ClearResponseAndShowError(Response, "无法获取档案信息：" + ex.Message);
                    return;
                }
            }
            // Reached with the proc parameter or with the archive's process OID. A value of 0 or
            // less means neither resolved to a process.
            if (procOID <= 0)
            {
                //没有传assign或proc参数
                NewAssistant.ClearResponseAndShowError(Response, null);//跳转到首页
                return;
            }
            // A null result means loading failed, and hdbll.Error carries the reason.
            procItem = hdbll.getproc(procOID);
            if (procItem == null)
            {
                NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                return;
            }
            if (procItem.State == ProcessState.Deleted)
            {
                NewAssistant.ClearResponseAndShowError(Response, "该业务已不存在。");
                return;
            }
            if (archiveOID > 0)
            {
                pageTitle = string.Format("档案详情【{0}】", procItem.Subject);
            }
            else
            {
                pageTitle = string.Format("业务详情【{0}】", procItem.Subject);
            }
            
            txtSubject.Text = procItem.Subject;
            lnkModInfos.Text = procItem.Subject;
            // In the Proc view the importance comes from the process itself.
            nwkimp = (int)procItem.Importance;
        }

        try
        {
            // InitBaseInfos returns an error string or null. It must run before InitTabs because
            // it sets noticeOID, which InitTabs reads.
            err = InitBaseInfos();
            if (err != null)
            {
                NewAssistant.ClearResponseAndShowError(Response, err);
                return;
            }
        }
        catch (ThreadAbortException)
        {
            //不吃
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, "基础信息初始化出错：" + ex.Message);
            return;
        }

        try
        {
            // Builds the tab cells and registers the tab startup script; it reads urlQuery,
            // noticeOID and the loaded item.
            tabsHtml = InitTabs();
        }
        catch (ThreadAbortException)
        {
            //不吃
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, "TAB初始化出错：" + ex.Message);
            return;
        }

        // The title is rendered into the page, so angle brackets from the subject are
        // HTML-escaped.
        pageTitle = pageTitle.Replace("<", "&lt;").Replace(">", "&gt;");

        // The action page gets the same query as this page plus insui=1.
        actionpageurl = string.Format("actions.aspx?{0}&insui=1", urlQuery);

        string U = Request.QueryString["u"] + "";
        if (U.Trim() != "")
        {
            hasuikey = 1;
            // The "u" value is passed on to the action page only when the session logged in from
            // external links.
            if (NewAssistant.IsLoginFromExtLinks)
            {
                isLoginFromExtLinks = 1;
                utilfrmurl = "extrefreh.aspx";
                actionpageurl += string.Format("&u={0}", U);
            }
        }

        // The action row shows only in the processing view; the assignment row shows for any
        // loaded work item.
        if (wkItem != null)
        {
            if (uisource == "wkitem")
                sui_actiontrdisplay = "block";
            sui_assigntrdisplay = "block";
        }
        if (procItem != null)
        {
            sui_proctrdisplay = "block";
            // Suspended and cancelled processes show a red tip link that opens the matching info
            // dialog for this process OID.
            if (procItem.State == ProcessState.Suspended)
            {
                lnkTips.Visible = true;
                lnkTips.Text = "(此业务已被暂停)";
                lnkTips.NavigateUrl = string.Format("javascript:top.wkcomm_suspendinfo({0})", procItem.Oid);
                lnkTips.CssClass = "redlink";
                lnkTipsBKColorCss = "background-color: #f7f7f7";
            }
            if (procItem.State == ProcessState.Cancelled)
            {
                lnkTips.Visible = true;
                lnkTips.Text = "(此业务已被中止)";
                lnkTips.NavigateUrl = string.Format("javascript:top.wkcomm_cancelinfo({0})", procItem.Oid);
                lnkTips.CssClass = "redlink";
                lnkTipsBKColorCss = "background-color: #f7f7f7";
            }
            // Reduces to State == Completed. The "ended" tip is suppressed when viewing from the
            // archive source, and it has no link target.
            if (procItem.State != ProcessState.Active
                && procItem.State == ProcessState.Completed
                && uisource != "archive")
            {
                lnkTips.Visible = true;
                lnkTips.Text = "(此业务已结束)";
            }
        }

        // Takes the text of whichever item InitBaseInfos selected from nwkimp.
        sui_lnkWorkImportance.Text = ddlWorkImportance.SelectedItem.Text;

        if (sui_canmodwkimp)
        {
            NewAssistant.setClassNameByImportance(sui_lnkWorkImportance, nwkimp, true, false, "");
            // Uses the process OID from whichever object was loaded; the client function also
            // receives the id of the link to refresh.
            sui_lnkWorkImportance.NavigateUrl = string.Format("javascript:sui_onmodwkimp({0}, 'sui_lnkWorkImportance')", (wkItem != null ? wkItem.ProcessOID : procItem.Oid));
        }
        else
        {
            NewAssistant.setClassNameByImportance(sui_lnkWorkImportance, nwkimp, false, false, "nolink_nor");
        }

    }

    private void initeval()
    {
        // Evaluation flags apply only to the processing view of a work item.
        if (uisource != "wkitem" || wkItem == null)
            return;

        // Only business items (positive BizDefOID) whose process and activity are active and whose
        // assignment is in ReceivedDraft are evaluated. Every other case leaves all three flags at
        // 0.
        if (wkItem.BizDefOID <= 0
            || wkItem.ProcState != ProcessState.Active
            || wkItem.ActState != ActivityState.Active
            || wkItem.State != AssignmentState.ReceivedDraft
            )
            return;

        // Per-activity caches, so each predecessor activity ID is queried once even when several
        // predecessors share it.
        Dictionary<string, int> hasactevals = new Dictionary<string, int>();
        Dictionary<string, int> actforceevals = new Dictionary<string, int>();
        Dictionary<string, int> evaledactforceevalsums = new Dictionary<string, int>();

        needEval = 0;

        foreach (Performer frompf in wkItem.FromPerformers)
        {
            // The loop stops at the first unfinished performer in list order and discards the
            // forced counts, so forceEval and hasEvaledAllForced also end as 0.
            if (frompf.Action != AssignmentState.Finished)
            {
                //[NO_102]只与第一个前序环节比较，如果第一个前序环节不是已完成，则该环节不需评分
                needEval = 0;
                evaledactforceevalsums.Clear();
                break;
            }

            string actid = frompf.ActivityID;
            int cnt = 0;
            if (hasactevals.ContainsKey(actid))
            {
                cnt = hasactevals[actid];
            }
            else
            {
                // Counts the evaluation rules defined for the predecessor's activity in this
                // business definition. Single quotes are doubled because the ID goes into the SQL
                // literal.
                cnt = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format(
                    "select count(*) from eng_activitydefevalrules where bizdefoid = {0} and activityid = '{1}'",
                    wkItem.BizDefOID, (frompf.ActivityID + "").Replace("'", "''"))));
                hasactevals[actid] = cnt;
            }

            int forceeval = 0;
            if (actforceevals.ContainsKey(actid))
            {
                forceeval = actforceevals[actid];
            }
            else
            {
                // forceevl is read from the activity definition only when that activity has rules;
                // otherwise it is cached as 0.
                if (cnt > 0)
                {
                    forceeval = Convert.ToInt32(_dbHelper.ExecuteScalar(string.Format(
                        "select forceeval from eng_activitydefinition where bizdefoid = {0} and activityid = '{1}'",
                        wkItem.BizDefOID, (frompf.ActivityID + "").Replace("'", "''"))));
                }
                else
                {
                    forceeval = 0;
                }
                actforceevals[actid] = forceeval;
            }

            // Any finished predecessor whose activity has rules is enough to require evaluation.
            if (cnt > 0)
            {
                needEval = 1;

                // Counts predecessors per forced activity. Two finished predecessors from activity
                // "A", when A has forced evaluation, give A → 2.
                if (forceeval != 0)
                {
                    if (evaledactforceevalsums.ContainsKey(actid))
                    {
                        evaledactforceevalsums[actid] = evaledactforceevalsums[actid] + 1;
                    }
                    else
                    {
                        evaledactforceevalsums[actid] = 1;
                    }
                }
            }
        }

        forceEval = evaledactforceevalsums.Count > 0 ? 1 : 0;

        // Starts as 1 when any activity is forced and drops to 0 at the first activity whose
        // scored count is short.
        hasEvaledAllForced = 0;
        if (evaledactforceevalsums.Count > 0)
        {
            hasEvaledAllForced = 1;
            foreach (string actid in evaledactforceevalsums.Keys)
            {
                // Counts the distinct assignments this work item has already scored for that
                // activity. With A → 2 and one scored assignment, existEvalCount is 1 and
                // hasEvaledAllForced becomes 0.
                string sql = string.Format("select count(distinct assignoid) from eng_assignevaldetails where scorerassignoid = {0} and bizdefoid = {1} and activityid = '{2}'"
                                            , wkItem.AssignOID, wkItem.BizDefOID, actid.Replace("'", "''"));
                int existEvalCount = Convert.ToInt32(_dbHelper.ExecuteScalar(sql));
                if (existEvalCount < evaledactforceevalsums[actid])
                {
                    hasEvaledAllForced = 0;
                    break;
                }
            }
        }
    }

    private string InitBaseInfos()
    {
        // The notice lookup is done only for free items, which have no business OID. Business
        // items keep noticeOID at 0.
        if ((wkItem != null ? wkItem.BizOID : procItem.BizOID) <= 0)
        {
            noticeOID = NewAssistant.GetNoticeOID(wkItem != null ? wkItem.ProcessOID : procItem.Oid);
        }

        bizOID = wkItem != null ? wkItem.BizOID : procItem.BizOID;
        bizDefOID = wkItem != null ? wkItem.BizDefOID : procItem.BizDefOID;

        // The process tree link is always hidden on this page.
        lnkProcTree.Visible = false;

        #region 主题/重要性/归档分类
        //主题输入框、主题链接
        txtSubject.Visible = true;
        // Blocks the Enter key in the subject box so it does not submit the form.
        txtSubject.Attributes["onkeydown"] = "return disableEnterKey()";
        txtSubject.ReadOnly = false;
        txtSubject.CssClass = "inputbox";
        lnkModInfos.Visible = false;

        //更改档案分类、档案分类
        ddlArchiveCatalog.Visible = false;
        lbArchiveCatalog.Visible = false;
        //更改部门业务分类、部门业务分类
        ddlDeptBizCatalog.Visible = false;
        lbDeptBizCatalog.Visible = false;
        //重要级
        lbImpLevel.Visible = false;
        lbImpLevelL.Visible = false;
        ddlImpLevel.Visible = false;
        lbImpLevelR.Visible = false;

        // Null means no importance level is stored. In that case the read-only label stays hidden
        // and the drop-down keeps "(未设置)".
        string impLevelValue = (wkItem != null ? wkItem.ImpLevel : procItem.ImpLevel);
        // The editable branch applies only to a not-yet-begun draft viewed for processing with the
        // process and activity both active. All other cases use the read-only branch below.
        if (uitype == WkUIType.Assign && uisource == "wkitem" && wkItem.ProcState == ProcessState.Active && wkItem.ActState == ActivityState.Active && wkItem.State == AssignmentState.NotBeginInDraft)
        {
            wkimpEditDisplay = "block";
            // Relies on WorkImportance values matching the drop-down item order.
            ddlWorkImportance.SelectedIndex = (int)(wkItem.Importance);
            sui_lnkWorkImportance2.Visible = false;
            ddlArchiveCatalog.Visible = true;
            // Business items show the department catalog as fixed text and keep the importance
            // level read-only.
            if (wkItem.BizOID > 0)
            {
                lbDeptBizCatalog.Visible = true;
                if (impLevelValue != null)
                    lbImpLevel.Visible = true;
            }
            else
            {
                // For free items the catalog is fixed only when a default catalog of the matching
                // type (notice or free) is configured and the config switch forbids changing it.
                // Both switches default to changeable.
                if (noticeOID > 0)
                {
                    if (NewAssistant.DefaultDeptCatOIDs[(int)DeptCatalogType.NoticeCatalog] > 0
                        && !NewAssistant.ParseConfigBoolean("noticeDeptCatChangeable", true))
                    {
                        lbDeptBizCatalog.Visible = true;
                    }
                    else
                    {
                        ddlDeptBizCatalog.Visible = true;
                    }
                }
                else
                {
                    if (NewAssistant.DefaultDeptCatOIDs[(int)DeptCatalogType.FreeCatalog] > 0
                        && !NewAssistant.ParseConfigBoolean("freeDeptCatChangeable", true))
                    {
                        lbDeptBizCatalog.Visible = true;
                    }
                    else
                    {
                        ddlDeptBizCatalog.Visible = true;
                    }
                }
                // Free items in the editable branch get the importance-level drop-down with its
                // surrounding labels.
                lbImpLevelL.Visible = true;
                ddlImpLevel.Visible = true;
                lbImpLevelR.Visible = true;
            }
        }
        else
        {
            txtSubject.ReadOnly = true;

            // Modification is allowed for three cases, each needing an active or suspended
            // process: the initiator in the "wkitem" view, the initiator in the "wksearch" view
            // (both gated by AllowInitiatorModifyWkImp), or a monitoring source (gated by
            // AllowMonitorModifyWkImp).
            bool _sui_canmodwkimp = ((wkItem != null && (wkItem.ProcState == ProcessState.Active || wkItem.ProcState == ProcessState.Suspended)
                    && wkItem.InitiatorOID == NewAssistant.CurrentUserOID && uisource == "wkitem" && cfg.AllowInitiatorModifyWkImp)
                || (procItem != null && (procItem.State == ProcessState.Active || procItem.State == ProcessState.Suspended)
                    && procItem.InitiatorOID == NewAssistant.CurrentUserOID 
                    && uisource == "wksearch" && cfg.AllowInitiatorModifyWkImp)
                ||
                 (
                 procItem != null
                && (procItem.State == ProcessState.Active || procItem.State == ProcessState.Suspended)
                && (uisource == "biztree" || uisource == "qksearch" || uisource == "flowwk" || uisource == "wkmonitor") //大部门信息权,管理全部工作,全部工作
                        && cfg.AllowMonitorModifyWkImp
                 )
                );
            sui_canmodwkimp = _sui_canmodwkimp;

            ddlWorkImportance.SelectedIndex = nwkimp;

            // In the read-only branch the drop-down is only a text source for the importance link
            // and is never shown.
            ddlWorkImportance.Enabled = false;
            ddlWorkImportance.Visible = false;
            sui_lnkWorkImportance2.Visible = true;
            sui_lnkWorkImportance2.Text = ddlWorkImportance.SelectedItem.Text;
            // The "general" tooltip is set only when the importance can be modified. The emergent
            // levels always get their tooltip, and the click hint is appended when modification is
            // allowed.
            if (nwkimp == (int)WorkImportance.General && _sui_canmodwkimp)
                wkimpTitle = "工作紧急程度：一般";
            if (nwkimp == (int)WorkImportance.Emergent)
                wkimpTitle = "工作紧急程度：紧急";
            else if (nwkimp == (int)WorkImportance.VeryEmergent)
                wkimpTitle = "工作紧急程度：非常紧急";
            if (_sui_canmodwkimp)
                wkimpTitle += "\r\n(点击链接修改)";

            // When modification is allowed, the subject is shown as a link that opens the info
            // editor and the importance link opens its editor. Otherwise a borderless text box and
            // a plain label style are used.
            if (_sui_canmodwkimp)
            {
                lnkModInfos.Visible = true;
                txtSubject.Visible = false;
                NewAssistant.setClassNameByImportance(lnkModInfos, nwkimp, true, false, "");
                lnkModInfos.NavigateUrl = string.Format("javascript:onmodinfos({0})", (wkItem != null ? wkItem.ProcessOID : procItem.Oid));
                NewAssistant.setClassNameByImportance(sui_lnkWorkImportance2, nwkimp, true, false, "");
                sui_lnkWorkImportance2.NavigateUrl = string.Format("javascript:sui_onmodwkimp({0}, 'sui_lnkWorkImportance2')", (wkItem != null ? wkItem.ProcessOID : procItem.Oid));
            }
            else
            {
                lnkModInfos.Visible = false;
                txtSubject.Visible = true;
                NewAssistant.setClassNameByImportance(txtSubject, nwkimp, false, false, "inputboxnobd");
                NewAssistant.setClassNameByImportance(sui_lnkWorkImportance2, nwkimp, false, false, "nolink_nor");
            }

            // The read-only view always shows both catalog labels and shows the importance label
            // only when a level is stored.
            lbArchiveCatalog.Visible = true;
            lbDeptBizCatalog.Visible = true;
            if (impLevelValue != null)
                lbImpLevel.Visible = true;
        }

        // Binding happens only after visibility is settled. The archive drop-down is visible only
        // in the editable branch, where wkItem is non-null, which BindArchiveCatalog requires.
        if (ddlArchiveCatalog.Visible)
        {
            BindArchiveCatalog();
        }
        if (lbArchiveCatalog.Visible)
        {
            lbArchiveCatalog.Text = norviNia.Core.PublicAssistant.GetDeptPath(wkItem != null ? wkItem.ArchivesCatalogOID : procItem.ArchivesCatalogOID, false);
        }

        if (ddlDeptBizCatalog.Visible)
        {
            BindDeptBizCatalog();
        }
        if (lbDeptBizCatalog.Visible)
        {
            lbDeptBizCatalog.Text = norviNia.Core.PublicAssistant.GetDeptBizCatalogPath(wkItem != null ? wkItem.DeptCatalogOID : procItem.DeptCatalogOID);
        }
        if (ddlImpLevel.Visible)
        {
            // An empty level list hides the drop-down and its labels altogether.
            List<string> impLevels = norviNia.Core.PublicAssistant.GetImpLevels();
            if (impLevels.Count == 0)
            {
                lbImpLevelL.Visible = false;
                ddlImpLevel.Visible = false;
                lbImpLevelR.Visible = false;
            }
            else
            {
                // The label prefix text comes from the impLevelText app setting.
                lbImpLevelL.Text = string.Format("({0}：", System.Configuration.ConfigurationManager.AppSettings["impLevelText"]);

                ddlImpLevel.Items.Clear();
                // The first entry has an empty value and stays selected unless the stored level
                // matches one of the listed values.
                ddlImpLevel.Items.Add(new ListItem("(未设置)", ""));
                foreach (string impLevel in impLevels)
                {
                    ddlImpLevel.Items.Add(impLevel);
                }
                ddlImpLevel.SelectedIndex = 0;
                if (impLevelValue != null)
                {
                    ListItem li = ddlImpLevel.Items.FindByValue(impLevelValue);
                    if (li != null)
                    {
                        ddlImpLevel.SelectedIndex = ddlImpLevel.Items.IndexOf(li);
                    }
                }
            }
        }
        if (lbImpLevel.Visible)
        {
            lbImpLevel.Text = string.Format("({0}：{1})", System.Configuration.ConfigurationManager.AppSettings["impLevelText"], impLevelValue);
        }
        #endregion

        #region 流程名称、发起人、发起时间、源部门、待办理、到达时间、目的部门、完成时间
        //流程名称
        if ((wkItem != null ? wkItem.BizOID : procItem.BizOID) > 0)
        {
            // The first element of the returned array is used as the flow name.
            string[] _bdInfo = NewAssistant.GetBizDefNameVersion(wkItem != null ? wkItem.BizDefOID : procItem.BizDefOID, 0);
            lbFlowName.Text = _bdInfo[0];
        }
        else
        {
            // Items without a business OID are labelled as a notice or a free flow depending on
            // noticeOID.
            if (noticeOID > 0)
            {
                lbFlowName.Text = "通知公告";
            }
            else
            {
                lbFlowName.Text = "自由流程";
            }
            lbFlowName.ToolTip = "";
        }

        PublicAssistant.asDeptPostUserInfo _uInfo = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(wkItem != null ? wkItem.InitiatorOID : procItem.InitiatorOID, wkItem != null ? wkItem.InitiatorPostOID : procItem.InitiatorPostOID, false);
        lbStartUser.Text = string.Format("{0}\\{1}({2})", _uInfo.postDeptPath, _uInfo.userName, _uInfo.postName);

        lbStartTime.Text = (wkItem != null ? wkItem.ProcessStartTime : procItem.StartTime).ToString("yyyy-MM-dd HH:mm:ss");

        //源部门
        if (uitype == WkUIType.Assign)
        {

            // Business items get a clickable activity name that opens the activity description by
            // activity OID. Free items show plain text and suppress clicks.
            if (wkItem.BizOID > 0)
            {
                lnkActName.Text = NewAssistant.ReplaceForInnerText(wkItem.ActivityName);
                lnkActName.ToolTip = "点击查看环节说明";
                lnkActName.CssClass = "link_nor";
                lnkActName.NavigateUrl = "javascript:";
                // The inner quotes are backslash-escaped because the call is passed as a string to
                // onlnkclick.
                lnkActName.Attributes["onclick"] = string.Format("onlnkclick('wkcomm_viewactinfo(\\'{0}\\')')", wkItem.ActivityOID);
            }
            else
            {
                lnkActName.Text = wkItem.ActivityName;
                lnkActName.ToolTip = "";
                lnkActName.CssClass = "nolink";
                lnkActName.Attributes["onclick"] = "return false";
            }

            // DateTime.MinValue stands for no deadline.
            if (wkItem.ActivityLimitDate == DateTime.MinValue)
            {
                lnkActLimitDate.Text = "不限";
            }
            else
            {
                lnkActLimitDate.Text = wkItem.ActivityLimitDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (wkItem.IsDelayed(wkItem.ProcState))
            {
                isActDelayed = 1;
                lnkActLimitDate.CssClass = "nolink_red";
            }
            else
            {
                lnkActLimitDate.CssClass = "nolink_nor";
            }

            lnkDelayReason.Visible = false;
            hdHasDelayReason.Value = "0";
            // justview stays true unless this is the processing view of an active draft (not begun
            // or received). Only in that case can the delay reason be entered or changed.
            if (wkItem.IsDelayed(wkItem.ProcState))
            {
                string delaycontent = (wkItem.DelayReason + "").Trim();
                bool justview = true;
                if (uisource == "wkitem"
                    && wkItem.ProcState == ProcessState.Active
                    && wkItem.ActState == ActivityState.Active)
                {
                    if (wkItem.State == AssignmentState.NotBeginInDraft
                        || wkItem.State == AssignmentState.ReceivedDraft)
                    {
                        justview = false;
                    }
                }

                // hdHasDelayReason tells the client whether a reason exists. With no reason, a
                // read-only viewer sees nothing, and an editor gets a prompt link that opens the
                // dialog in edit mode (1).
                if (delaycontent == "")
                {
                    hdHasDelayReason.Value = "0";
                    if (justview)
                    {
                        lnkDelayReason.Visible = false;
                    }
                    else
                    {
                        lnkDelayReason.Visible = true;
                        lnkDelayReason.Text = NewAssistant.ReplaceForInnerText("<点击输入延迟原因>");
                        lnkDelayReason.ToolTip = "";
                        lnkDelayReason.CssClass = "link_nor";
                        lnkDelayReason.NavigateUrl = "javascript:";
                        lnkDelayReason.Attributes["onclick"] = "onlnkclick('showdelayreason(1)')";
                    }
                }
                else
                {
                    hdHasDelayReason.Value = "1";
                    lnkDelayReason.Visible = true;
                    // The reason is shortened by CutStringByByteLen with a limit of 30 and a "..."
                    // suffix before display.
                    lnkDelayReason.Text = "延迟原因：" + NewAssistant.ReplaceForInnerText(BaseHelper.CutStringByByteLen(delaycontent, 30, 0, "..."));
                    lnkDelayReason.CssClass = "link_nor";
                    lnkDelayReason.NavigateUrl = "javascript:";
                    if (justview)
                    {
                        lnkDelayReason.ToolTip = "点击查看延迟原因";
                        lnkDelayReason.Attributes["onclick"] = "onlnkclick('showdelayreason(0)')";
                    }
                    else
                    {
                        lnkDelayReason.ToolTip = "点击修改延迟原因";
                        lnkDelayReason.Attributes["onclick"] = "onlnkclick('showdelayreason(1)')";

                    }
                }
            }

            // The sender link and arrival time are filled only when the item has predecessors. The
            // full list goes into the hidden field for the client dialog.
            if (wkItem.FromPerformers.Count > 0)
            {
                string usersTxt;
                string usersTip;
                getPerformersInfo(wkItem.FromPerformers, true, out usersTxt, out usersTip);

                lnkFromPerformers.Attributes["onclick"] = "viewFromPerformers()";
                lnkFromPerformers.Text = usersTxt;
                lnkFromPerformers.CssClass = "link_nor";
                hdFromPerformers.Value = usersTip;

                lbEnterTime.Text = wkItem.EnterTime.ToString("yyyy-MM-dd HH:mm:ss");
            }

            //目的部门
            lbPerformer.CssClass = "wktdContentSpan";

            _uInfo = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(wkItem.PerformerOID, wkItem.PerformerPostOID, false);
            lbPerformer.Text = string.Format("{0}\\{1}({2})", _uInfo.postDeptPath, _uInfo.userName, _uInfo.postName);

            // A consigned item gets a different style and a tooltip naming the consigner.
            if (wkItem.ConsignerOID > 0)
            {
                lbPerformer.CssClass = "wktdContentSpanwt";

                _uInfo = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(wkItem.ConsignerOID, wkItem.ConsignerPostOID, false);
                lbPerformer.ToolTip = string.Format("受【{0}\\{1}({2})】的委托", _uInfo.postDeptPath, _uInfo.userName, _uInfo.postName);
            }

            // An ideographic space (U+3000) keeps the link non-empty while it has no opinion and
            // no click action.
            lnkPerformerOpinion.Text = "\u3000";
            lnkPerformerOpinion.ToolTip = "";
            lnkPerformerOpinion.CssClass = "";
            lnkPerformerOpinion.NavigateUrl = "javascript:";
            lnkPerformerOpinion.Attributes["onclick"] = "return false";

            // The same editability rule as the delay reason decides between viewing and editing
            // the opinion.
            string opcontent = (wkItem.Opinion + "").Trim();
            bool justview2 = true;
            if (uisource == "wkitem"
                && wkItem.ProcState == ProcessState.Active
                && wkItem.ActState == ActivityState.Active)
            {
                if (wkItem.State == AssignmentState.NotBeginInDraft
                    || wkItem.State == AssignmentState.ReceivedDraft)
                {
                    justview2 = false;
                }
            }

            if (opcontent == "")
            {
                hdHasOpinion.Value = "0";
                if (justview2)
                {
                    lnkPerformerOpinion.Text = "\u3000";
                    lnkPerformerOpinion.CssClass = "nolink";
                }
                else
                {
                    lnkPerformerOpinion.Text = NewAssistant.ReplaceForInnerText("<点击输入处理意见>");
                    lnkPerformerOpinion.CssClass = "link_nor";
                    lnkPerformerOpinion.NavigateUrl = "javascript:";
                    lnkPerformerOpinion.Attributes["onclick"] = "onlnkclick('showopinion()')";
                }
            }
            else
            {
                hdHasOpinion.Value = "1";
                // The opinion is shortened by CutStringByByteLen with a limit of 60 and a "..."
                // suffix.
                lnkPerformerOpinion.Text = NewAssistant.ReplaceForInnerText(BaseHelper.CutStringByByteLen(opcontent, 60, 0, "..."));
                lnkPerformerOpinion.CssClass = "link_nor";
                lnkPerformerOpinion.NavigateUrl = "javascript:";
                lnkPerformerOpinion.Attributes["onclick"] = "onlnkclick('showopinion()')";

                if (justview2)
                {
                    lnkPerformerOpinion.ToolTip = "点击查看处理意见";
                }
                else
                {
                    lnkPerformerOpinion.ToolTip = "点击修改处理意见";
                }
            }

            // Receivers are listed only after the item has left the performer (withdrawn,
            // rejected, finished, expired or transferred) and has recipients. The label reads
            // "<action name>时间：".
            if ((wkItem.State == AssignmentState.Withdrawn || wkItem.State == AssignmentState.Rejected
                || wkItem.State == AssignmentState.Finished
                || wkItem.State == AssignmentState.Expired || wkItem.State == AssignmentState.AutoExpired
                || wkItem.State == AssignmentState.TransToBiz)
                && wkItem.ToPerformers.Count > 0)
            {
                string usersTxt;
                string usersTip;
                getPerformersInfo(wkItem.ToPerformers, false, out usersTxt, out usersTip);

                lnkToPerformers.Attributes["onclick"] = "viewToPerformers()";
                lnkToPerformers.Text = usersTxt;
                lnkToPerformers.CssClass = "link_nor";
                hdToPerformers.Value = usersTip;

                toPerformersLabelText = string.Format("{0}时间：", wkbll.getAssignActionName1(wkItem.State));
                lbLeaveTime.Text = wkItem.LeaveTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        else if (uitype == WkUIType.Proc)
        {
            // In the Proc view, the ender and end time are filled only for completed processes.
            if (procItem.State == ProcessState.Completed)
            {
                _uInfo = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(procItem.EnderOID, procItem.EnderPostOID, false);
                lbEndUser.Text = string.Format("{0}\\{1}({2})", _uInfo.postDeptPath, _uInfo.userName, _uInfo.postName);

                lbEndTime.Text = procItem.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        #endregion

        // This is the only return, so success is signalled by null.
        return null;
    }

    /// <summary>
    /// Builds a short link text and a multi-line tooltip for a performer list. One database
    /// connection is opened and reused through a single command for all name lookups.
    /// </summary>
    private void getPerformersInfo(PerformerList pfList, bool isFromUsers, out string usersTxt, out string usersTip)
    {
        usersTxt = "";
        usersTip = "";

        // An empty list returns two empty strings without opening a connection.
        if (pfList.Count == 0)
            return;

        DbConnection conn = null;

        try
        {
            conn = _dbHelper.CreateConnection();
            conn.Open();
            DbCommand cmd = conn.CreateCommand();
            // With several performers, the text is a comma-joined list of the first _maxusers
            // names, and the tip has one line per performer.
            if (pfList.Count > 1)
            {
                for (int i = 0; i < pfList.Count; i++)
                {
                    Performer pf = pfList[i];

                    string userName = norviNia.Core.PublicAssistant.GetUserNames(cmd, pf.UserOID)[0];
                    // If the post lookup returns null, both the post name and the department fall
                    // back to the post OID as text.
                    string postName = pf.PostOID.ToString();
                    string deptName = pf.PostOID.ToString();
                    string[] postNameAndDeptPath = norviNia.Core.PublicAssistant.GetPostNameAndDeptPath(cmd, pf.PostOID, false);
                    if (postNameAndDeptPath != null)
                    {
                        postName = postNameAndDeptPath[0];
                        deptName = postNameAndDeptPath[1];
                    }
                    string consignerUserName = null;
                    if (pf.ConsignerOID > 0)
                    {
                        consignerUserName = norviNia.Core.PublicAssistant.GetUserNames(cmd, pf.ConsignerOID)[0];
                    }
                    string opinion;
                    // Rejected and withdrawn performers show their reject reason instead of their
                    // opinion.
                    if (pf.Action == AssignmentState.Rejected || pf.Action == AssignmentState.Withdrawn)
                    {
                        opinion = pf.RejectReason;
                    }
                    else
                    {
                        opinion = pf.Opinion;
                    }

                    if (i < _maxusers)
                    {
                        if (usersTxt == "")
                        {
                            usersTxt = userName;
                        }
                        else
                        {
                            usersTxt = usersTxt + "," + userName;
                        }
                    }
                    // Names shorter than 3 characters get a leading ideographic space so the
                    // tooltip columns line up. For example, a two-character name gets one U+3000
                    // in front.
                    string t = string.Format("{0}【{1}：{2}】", userName.Length < 3 ? "\u3000" + userName : userName, deptName, postName);
                    if (!string.IsNullOrEmpty(consignerUserName))
                    {
                        t += string.Format("(受{0}的委托)", consignerUserName);
                    }

                    if (isFromUsers)
                    {
                        // For sender lists, each line adds the performer's action name and then
                        // their opinion on the next line.
                        t += string.Format("【{0}】\r\n{1}", wkbll.getAssignActionName1(pf.Action), opinion);
                    }

                    if (usersTip == "")
                    {
                        usersTip = t;
                    }
                    else
                    {
                        usersTip = usersTip + "\r\n" + t;
                    }
                }
            }
            else
            {
                Performer pf = pfList[0];
                string userName = norviNia.Core.PublicAssistant.GetUserNames(cmd, pf.UserOID)[0];
                string postName = pf.PostOID.ToString();
                string deptName = pf.PostOID.ToString();
                string[] postNameAndDeptPath = norviNia.Core.PublicAssistant.GetPostNameAndDeptPath(cmd, pf.PostOID, false);
                if (postNameAndDeptPath != null)
                {
                    postName = postNameAndDeptPath[0];
                    deptName = postNameAndDeptPath[1];
                }
                string consignerUserName = null;
                if (pf.ConsignerOID > 0)
                {
                    consignerUserName = norviNia.Core.PublicAssistant.GetUserNames(cmd, pf.ConsignerOID)[0];
                }
                string opinion;
                if (pf.Action == AssignmentState.Rejected || pf.Action == AssignmentState.Withdrawn)
                {
                    opinion = pf.RejectReason;
                }
                else
                {
                    opinion = pf.Opinion;
                }

                usersTxt = string.Format("{0}\\{1}({2})", deptName, userName, postName);
                if (!string.IsNullOrEmpty(consignerUserName))
                {
                    usersTxt = usersTxt + string.Format("(受{0}的委托)", consignerUserName);
                }
                if (isFromUsers)
                    usersTxt = usersTxt + string.Format("【{0}】", wkbll.getAssignActionName1(pf.Action));

                usersTip = string.Format("{0}【{1}：{2}】", userName.Length < 3 ? "\u3000" + userName : userName, deptName, postName);
                if (!string.IsNullOrEmpty(consignerUserName))
                {
                    usersTip = usersTip + string.Format("(受{0}的委托)", consignerUserName);
                }
                if (isFromUsers)
                    usersTip = usersTip + string.Format("【{0}】\r\n{1}", wkbll.getAssignActionName1(pf.Action), opinion);
            }

            // Only a list longer than _maxusers gets the total-count suffix, which can only happen
            // in the multi-performer branch.
            if (pfList.Count > _maxusers)
            {
                usersTxt = usersTxt + string.Format("…等共{0}位", pfList.Count);
            }

        }
        catch (ThreadAbortException)
        {
            //不吃
        }
        catch (Exception ex)
        {
            // A lookup failure replaces the response with the error message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
        finally
        {
            // The connection is closed here whether the lookups succeeded or failed.
            if (conn != null && conn.State == System.Data.ConnectionState.Open)
            {
                conn.Close();
            }
        }
    }

    private void BindArchiveCatalog()
    {
        try
        {
            // Uses the department tree for the performer's post. No rows raises an exception that
            // the catch turns into a single item.
            DataSet ds = norviNia.Core.PublicAssistant.GetDeptTreeDataByPostOID(wkItem.PerformerPostOID, 2, false, false, true, false);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                throw new Exception("找不到当前处理人岗位所属机构信息");
            }
            // The recursive binder builds one item per row through createArchiveCatalogItem,
            // linking rows by parentoid.
            norviNia.Utility.BaseHelper.WebBindTreeInDropDownListRecursive(ddlArchiveCatalog, ds.Tables[0],
                null, null, null,
                "parentoid", null, false, "oid", (short)111, createArchiveCatalogItem);
        }
        catch (Exception ex)
        {
            // On any failure, the list holds one item whose text is the error message and whose
            // value is -1.
            ddlArchiveCatalog.Items.Clear();
            ListItem li = new ListItem();
            li.Text = ex.Message;
            li.Value = "-1";
            ddlArchiveCatalog.Items.Add(li);
        }
    }
    /// <summary>
    /// Builds one list item per tree row. Group rows (isgroup not "0") get a group suffix. The row
    /// matching the item's archive catalog OID becomes selected.
    /// </summary>
    private ListItem createArchiveCatalogItem(DataRowView drv)
    {
        ListItem li = new ListItem();
        li.Text = drv["shortname"].ToString();
        if (drv["isgroup"].ToString() != "0") li.Text += "(工作组)";
        li.Value = drv["oid"].ToString();
        if (wkItem.ArchivesCatalogOID == Convert.ToInt64(drv["oid"]))
        {
            // The previous selection is cleared first, because a DropDownList must not render with
            // more than one selected item.
            if (ddlArchiveCatalog.SelectedItem != null) ddlArchiveCatalog.SelectedItem.Selected = false;
            li.Selected = true;
        }

        return li;
    }

    private void BindDeptBizCatalog()//根机构信息
    {
        try
        {
            // Loads the business catalog tree from the root department.
            DataSet ds = norviNia.Core.PublicAssistant.GetDeptBizCatalogTreeDataByDeptOID(norviNia.Core.PublicAssistant.RootDeptOID, false);
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                throw new Exception("找不到业务分类信息");
            }
            // For notices, the configured public catalog row is removed from the table before
            // binding.
            if (noticeOID > 0 && cfg.PublicDeptCatalogOID > 0)
            {
                DataRow[] rows = ds.Tables[0].Select(string.Format("oid = {0}", cfg.PublicDeptCatalogOID));
                if (rows.Length > 0)
                {
                    ds.Tables[0].Rows.Remove(rows[0]);
                }
            }
            // Binds names and OIDs and preselects the work item's current department catalog OID.
            norviNia.Utility.BaseHelper.WebBindTreeInDropDownListRecursive(ddlDeptBizCatalog, ds.Tables[0],
                null, null
                , null
                , "parentoid", null, false, "name", "oid", wkItem.DeptCatalogOID.ToString()
                , (short)111);
        }
        catch (Exception ex)
        {
            // On any failure, the list holds one item whose text is the error message and whose
            // value is -1.
            ddlDeptBizCatalog.Items.Clear();
            ListItem li = new ListItem();
            li.Text = ex.Message;
            li.Value = "-1";
            ddlDeptBizCatalog.Items.Add(li);
        }
    }

    #region tab页
    /// <returns>htmltext</returns>
    private string InitTabs()
    {
        // Only old-form tabs set firsttab. It becomes the default tab unless a configured
        // preference matches.
        string firsttab = "";
        string htmltext = "";
        string initscript = "";
        string id = "";
        string name = "";
        string title = "";
        string url = "";

        // A rough pixel width of the fixed tabs. The form tab names are later shortened until the
        // total fits the screen.
        int tabclientwidth = 0;

        // The attachment tab gets only a script URL entry and a fixed width of 68; no cell is
        // generated for it here.
        id = "attach";
        url = string.Format("attches.aspx?{0}", urlQuery);
        initscript += string.Format(jsfmt, id, url.Replace("\"", "\\\""));
        tabclientwidth += 68;

        id = "trace";
        name = "流转历史";
        title = "流转历史";
        url = string.Format("wktrace.aspx?{0}", urlQuery);
        if (uitype == WkUIType.Assign)
        {
            // In the Assign view the trace page also receives the assignment to highlight.
            url += "&hlassign=" + assignOID;
        }
        appendtabs(id, name, title, url, ref htmltext, ref initscript);
        tabclientwidth += gettablen(name);
        // The same trace URL with insui=1 is exposed for the markup.
        sui_traceurl = url + "&insui=1";

        bool hasxformforedit = false;

        string defaulttabint = "";
        // Maps the tab keys used in configuration to the actual tab ids. "xform" and "form" map to
        // the first xform and the first old-form tab added.
        Dictionary<string, string> iddict = new Dictionary<string, string>();
        iddict.Add("attach", "attach");
        iddict.Add("trace", "trace");

        //关联表单
        List<XFormItem> bizxforms = new List<XFormItem>();
        WorkFormList oldforms = new WorkFormList();
        if ((wkItem != null ? wkItem.BizOID : procItem.BizOID) <= 0)
        {
            // Free items read their default-tab preference from a separate setting per view.
            defaulttabint = (uitype == WkUIType.Assign ? "workIUDefTabAssignFree" : "workIUDefTabProcFree");
            if (noticeOID > 0)
            {
                id = "freewkcnt";
                name = "通知公告内容";
                title = "通知公告内容";
                if (!iddict.ContainsKey("freewkcnt")) iddict.Add("freewkcnt", id);

                // Notice content can be saved only by the initiator working on their own active
                // draft in the processing view.
                int cansave = 0;
                if (uisource == "wkitem"
                    && wkItem.ProcState == ProcessState.Active
                    && wkItem.ActState == ActivityState.Active)
                {
                    if (wkItem.State == AssignmentState.NotBeginInDraft
                        || wkItem.State == AssignmentState.ReceivedDraft)
                    {
                        if (wkItem.InitiatorOID == NewAssistant.CurrentUserOID)
                            cansave = 1;
                    }
                }

                url = string.Format("freewkcnt.aspx?assign={0}&proc={1}&source={2}&cansave={3}", assignOID, procOID, HttpUtility.UrlEncode(uisource), cansave);

                appendtabs(id, name, title, url, ref htmltext, ref initscript);
                tabclientwidth += gettablen(name);

                // The close confirmation warns about unsaved notice content. Its quotes are
                // escaped because it is embedded in a script string.
                if (cansave == 1 && wkItem != null)
                {
                    closeconfirmmsg = string.Format("您正在处理工作项【{0}】。\\r\\n点击“确定”按钮将关闭本页，请确保已经保存了对通知公告内容所做的修改。", wkItem.Subject);
                    closeconfirmmsg = closeconfirmmsg.Replace("\"", "\\\"");
                }
            }
        }
        else
        {
            defaulttabint = (uitype == WkUIType.Assign ? "workIUDefTabAssign" : "workIUDefTabProc");
            //流程图
            if (uisource != "traceitem")
            {
                id = "flowimg";//供绩效系统使用
                name = "流程图示";
                title = "流程图示";
                if (!iddict.ContainsKey("flowimg")) iddict.Add("flowimg", id);
                url = string.Format("../flow/flowimg.aspx?proc={0}", uitype == WkUIType.Assign ? wkItem.ProcessOID : procItem.Oid);
                appendtabs(id, name, title, url, ref htmltext, ref initscript);
                tabclientwidth += gettablen(name);
            }

            bizxforms = new List<XFormItem>();
            oldforms = new WorkFormList();
            if (uitype == WkUIType.Assign)
            {
                // Forms are loaded for the processing and trace-item views, and only while the
                // activity is not cancelled.
                if (uisource == "wkitem" || uisource == "traceitem")
                {
                    if (wkItem != null && wkItem.ActState != ActivityState.Cancelled)
                    {
                        bizxforms = asbll.GetActivityXFormItems(wkItem.BizDefOID, wkItem.ActivityID);
                        oldforms = hdbll.GetWorkForms(assignOID, true, false);
                        // A failed load is logged with the user, client IP and URL, and the page
                        // continues with no old forms.
                        if (oldforms == null)
                        {
                            PublicAssistant.NewException(NewAssistant.CurrentUserOID, BaseHelper.GetClientIPInHttpRequest(Request), Page.Request.RawUrl, null, "加载环节旧版表单失败：" + hdbll.Error);
                            oldforms = new WorkFormList();
                        }

                        if (oldforms.Count > 0)
                        {
                            // Reads the comma-separated list of form definition OIDs marked as
                            // hidden on the activity definition for this assignment.
                            string cmdtext_sql = string.Format(@"
                        select e.HDFORMOIDS 
                        from ENG_ASSIGNMENT a 
                        inner join ENG_ACTIVITY b on a.ACTIVITYOID=b.oid
                        inner join ENG_PROCESS c on b.PROCESSOID=c.oid
                        inner join ENG_BUSINESSDEFINITION d on c.DEFINITIONOID=d.oid
                        inner join ENG_ACTIVITYDEFINITION e on d.oid=e.BIZDEFOID and b.ACTIVITYID=e.ACTIVITYID
                        where a.oid={0}
                        ", assignOID);

                            string hdstr = _dbHelper.ExecuteScalarString(cmdtext_sql) ?? "";
                            if (hdstr != "")
                            {
                                // Non-numeric or non-positive entries are skipped. Matches are
                                // collected first and removed in a second pass, so oldforms is not
                                // changed while it is being looped over.
                                string[] hdoidstrs = hdstr.Split(',');
                                List<WorkForm> delform = new List<WorkForm>();
                                foreach (string item in hdoidstrs)
                                {
                                    long hdoid;
                                    long.TryParse(item, out hdoid);
                                    if (hdoid > 0)
                                    {
                                        foreach (WorkForm f in oldforms)
                                        {
                                            if (f.FormDefOID == hdoid)
                                                delform.Add(f);
                                        }
                                    }
                                }
                                foreach (WorkForm f in delform)
                                {
                                    oldforms.Remove(f);
                                }
                            }
                        }
                    }
                }
            }
            else if (uitype == WkUIType.Proc)
            {
                if (procItem != null)
                {
                    // Forms are shown for active, suspended, completed and cancelled processes.
                    if (procItem.State == ProcessState.Active || procItem.State == ProcessState.Suspended
                        || procItem.State == ProcessState.Completed || procItem.State == ProcessState.Cancelled)
                    {
                        // Business xforms are listed for the monitoring and search sources.
                        // "wksearch" counts only when the viewer is the initiator.
                        if (uisource == "biztree" || uisource == "qksearch"
                            || (uisource == "wksearch" && procItem.InitiatorOID == NewAssistant.CurrentUserOID)
                            || uisource == "wkmonitor" || uisource == "archive"
                            || uisource == "flowwk")
                        {
                            bizxforms = asbll.GetBizXFormItems(procItem.BizDefOID);
                        }

                        // Old forms use a wider source list that also includes "consign" and every
                        // "wksearch" viewer.
                        if (uisource == "biztree" || uisource == "qksearch" || uisource == "wksearch"
                            || uisource == "wkmonitor" || uisource == "archive" || uisource == "consign" || uisource == "flowwk")
                        {
                            oldforms = hdbll.GetProcWorkForms(procItem.Oid, false);
                            if (oldforms == null)
                            {
                                PublicAssistant.NewException(NewAssistant.CurrentUserOID, BaseHelper.GetClientIPInHttpRequest(Request), Page.Request.RawUrl, null, "加载流程旧版表单失败：" + hdbll.Error);
                                oldforms = new WorkFormList();
                            }
                        }
                    }
                }
            }

            if (bizxforms.Count > 0 || oldforms.Count > 0)
            {
                //由于tab有最大宽度，所以这里控制tab不会超出最大宽度（否则 FF 中有时被换行）
                Dictionary<string, string> itemstrings = new Dictionary<string, string>();//key：fid; value：width
                List<string> itemfidlist = new List<string>();//存放itemstring的key
                // The tab strip must fit within the client screen width minus 20.
                int MAX_TOTALWIDTH = NewAssistant.ClientScreenWidth - 20;
                // Starting at int.MaxValue forces at least one pass through the loop.
                int totalwidth = int.MaxValue;
                int loopn = 0;
                while (totalwidth > MAX_TOTALWIDTH)
                {
                    totalwidth = tabclientwidth;
                    // The first pass records each name and its width. Xform keys are the list
                    // index ("0", "1", ...); old-form keys are "<assign or proc OID>_<index>", and
                    // the tab loops below must build the same keys.
                    if (itemstrings.Count == 0)
                    {
                        //初次
                        for (int i = 0; i < bizxforms.Count; i++)
                        {
                            XFormItem formitem = bizxforms[i];
                            itemstrings[i.ToString()] = formitem.XFormName;
                            itemfidlist.Add(i.ToString());
                            totalwidth += gettablen(formitem.XFormName);
                        }
                        for (int i = 0; i < oldforms.Count; i++)
                        {
                            WorkForm formitem = oldforms[i];
                            string fid = null;
                            if (uitype == WkUIType.Assign) fid = string.Format("{0}_{1}", wkItem.AssignOID, i);
                            else fid = string.Format("{0}_{1}", procItem.Oid, i);
                            itemstrings[fid] = formitem.Title;
                            itemfidlist.Add(fid);
                            totalwidth += gettablen(formitem.Title);
                        }
                    }
                    else
                    {
                        //再次时

                        for (int i = 0; i < itemfidlist.Count; i++)
                        {
                            // Each later pass strips the trailing dots, cuts 5 characters and
                            // re-adds "...". "ABCDEFGHIJ" becomes "ABCDE..." and then stays that
                            // way, because "ABCDE" is not longer than 5.
                            string s = itemstrings[itemfidlist[i]].TrimEnd('.');
                            if (s.Length > 5)
                            {
                                s = s.Substring(0, s.Length - 5);/* 截 5 字符 */
                                itemstrings[itemfidlist[i]] = s + "...";
                            }
                            totalwidth += gettablen(itemstrings[itemfidlist[i]]);
                        }
                    }

                    loopn++;

                    // Names of 5 characters or fewer never shrink, so this cap of 100 passes ends
                    // the loop when the strip still cannot fit.
                    if (loopn > 100)
                        break;
                }

                if (bizxforms.Count > 0)
                {
                    for (int i = 0; i < bizxforms.Count; i++)
                    {
                        XFormItem formitem = bizxforms[i];

                        // Xform tab ids are "xform" followed by the form OID. The title keeps the
                        // full name while the label uses the shortened one.
                        id = "xform" + formitem.XFormOID;
                        string itemstring = itemstrings[i.ToString()];
                        name = itemstring;
                        title = "表单【" + formitem.XFormName + "】";
                        if (!iddict.ContainsKey("xform")) iddict.Add("xform", id);
                        string urlargs = null;
                        if (uitype == WkUIType.Assign)
                        {
                            urlargs = string.Format("assign={0}&xform={1}&source={2}", wkItem.AssignOID
                                                                                       , formitem.XFormOID
                                                                                       , HttpUtility.UrlEncode(uisource));
                        }
                        else
                        {
                            urlargs = string.Format("proc={0}&xform={1}&source={2}", procItem.Oid
                                                                                       , formitem.XFormOID
                                                                                       , HttpUtility.UrlEncode(uisource));
                        }
                        // A custom page wins and gets the arguments appended through appendurl.
                        // Otherwise a form with a business table name opens xbiztb.aspx, and any
                        // other form opens xform.aspx.
                        if (formitem.CustomPage.Trim().Length > 0)
                        {
                            url = string.Format("../customer/{0}", appendurl(formitem.CustomPage.Trim().TrimStart('/'), urlargs));
                        }
                        else if (formitem.XBizTBName.Trim().Length > 0)
                        {
                            url = string.Format("../xforms/xbiztb.aspx?{0}", urlargs);
                        }
                        else
                        {
                            url = string.Format("../xforms/xform.aspx?{0}", urlargs);
                        }
                        appendtabs(id, name, title, url, ref htmltext, ref initscript);

                        // An online xform with add, edit or delete permission in an active draft
                        // marks the page as having editable forms, which later triggers the close
                        // confirmation.
                        if (uitype == WkUIType.Assign && uisource == "wkitem"
                            && wkItem != null
                            && wkItem.ProcState == ProcessState.Active
                            && wkItem.ActState == ActivityState.Active)
                        {
                            if (wkItem.State == AssignmentState.NotBeginInDraft
                                || wkItem.State == AssignmentState.ReceivedDraft)
                            {
                                if (formitem.XFormType == (int)FormType.OnLine)
                                {
                                    if (formitem.CanAdd || formitem.CanEdit || formitem.CanDelete)
                                    {
                                        hasxformforedit = true;
                                        haseditxforms = 1;
                                    }
                                }
                            }
                        }
                    }
                }

                if (oldforms.Count > 0)
                {
                    try
                    {
                        // The debug flag is computed once per session from whether a dbgfm.txt
                        // file exists two levels above the application path.
                        if (Session["dbgflag_fm"] == null)
                        {
                            string dbgcfgfile = string.Format(@"{0}\..\..\files\configs\dbgfm.txt", Request.PhysicalApplicationPath.TrimEnd('\\'));
                            if (File.Exists(dbgcfgfile))
                                Session["dbgflag_fm"] = 1;
                            else
                                Session["dbgflag_fm"] = 0;
                        }
                    }
                    catch { }
                    // When the flag is on, the debug directory is created if needed. A failure
                    // turns the flag off for the session and is logged.
                    if (Session["dbgflag_fm"].ToString() == "1")
                    {
                        try
                        {
                            if (!Directory.Exists(NewAssistant.DbgDir))
                                Directory.CreateDirectory(NewAssistant.DbgDir);
                        }
                        catch (Exception ex1)
                        {
                            Session["dbgflag_fm"] = 0;
                            PublicAssistant.NewException(new Exception("无法创建dbg目录。", ex1));
                        }
                    }


                    if (uitype == WkUIType.Assign)
                    {
                        // Old forms can be saved only in an active draft viewed for processing.
                        int cansave = 0;
                        if (uisource == "wkitem"
                            && wkItem.ProcState == ProcessState.Active && wkItem.ActState == ActivityState.Active)
                        {
                            if (wkItem.State == AssignmentState.NotBeginInDraft
                                || wkItem.State == AssignmentState.ReceivedDraft)
                            {
                                cansave = 1;
                            }
                        }

                        string prtflagstr = "";
                        // With formprtflag enabled, the processing and trace-item views pass both
                        // print flags.
                        if (NewAssistant.ParseConfigBoolean("formprtflag", false))
                        {
                            if (uisource == "wkitem" || uisource == "traceitem")
                                prtflagstr = "&canprint=1&prtflag=1";
                        }

                        bool hasEditableOldForm = false;
                        for (int i = 0; i < oldforms.Count; i++)
                        {
                            WorkForm formitem = oldforms[i];

                            id = "oldform" + formitem.OID;
                            if (firsttab == "")
                                firsttab = id;
                            // The key must match the one built in the width loop from
                            // wkItem.AssignOID and the same index.
                            string itemstring = itemstrings[string.Format("{0}_{1}", wkItem.AssignOID, i)];
                            name = itemstring;
                            title = "表单【" + formitem.Title + "】";
                            if (!iddict.ContainsKey("form")) iddict.Add("form", id);
                            // Each form gets cansave=1 only when the page can save and that form's
                            // content is not read-only.
                            url = string.Format("oldform.aspx?assign={0}&form={1}&title={2}&source={3}&cansave={4}{5}", wkItem.AssignOID, formitem.OID, formitem.Title, HttpUtility.UrlEncode(uisource), cansave == 1 && !formitem.ContentReadOnly ? 1 : 0, prtflagstr);

                            appendtabs(id, name, title, url, ref htmltext, ref initscript);

                            if (!hasEditableOldForm && cansave == 1 && !formitem.ContentReadOnly)
                                hasEditableOldForm = true;

                            // Editable form OIDs are collected in tab order into
                            // endeditoldformoidargs.
                            if (cansave == 1 && !formitem.ContentReadOnly)
                            {
                                if (endeditoldformoidargs == "")
                                    endeditoldformoidargs = formitem.OID.ToString();
                                else
                                    endeditoldformoidargs = endeditoldformoidargs + "," + formitem.OID.ToString();
                            }
                        }
                        if (cansave == 1)
                        {
                            if (hasEditableOldForm)
                            {
                                hasxformforedit = true;
                                haseditoldforms = 1;
                            }
                        }
                    }
                    else
                    {
                        string prtflagstr = "";
                        // Completed processes always allow printing. Otherwise formprtflag adds
                        // both print flags.
                        if (procItem.State == ProcessState.Completed)
                        {
                            prtflagstr = "&canprint=1";
                        }
                        else if (NewAssistant.ParseConfigBoolean("formprtflag", false))
                        {
                            prtflagstr = "&canprint=1&prtflag=1";
                        }
                        for (int i = 0; i < oldforms.Count; i++)
                        {
                            WorkForm formitem = oldforms[i];

                            // Proc-view old-form ids are built from the process OID and the index,
                            // not the form OID.
                            id = "oldform" + procItem.Oid + "_" + i;
                            if (firsttab == "")
                                firsttab = id;
                            string itemstring = itemstrings[string.Format("{0}_{1}", procItem.Oid, i)];
                            name = itemstring;
                            title = "表单【" + formitem.Title + "】";
                            if (!iddict.ContainsKey("form")) iddict.Add("form", id);
                            url = string.Format("oldform.aspx?proc={0}&title={1}&source={2}&archive={3}{4}", procItem.Oid, formitem.Title, HttpUtility.UrlEncode(uisource), archiveOID, prtflagstr);
                            appendtabs(id, name, title, url, ref htmltext, ref initscript);
                        }
                    }

                }
            }
        }

        // The generic close warning is used only if the notice warning was not already set.
        if (hasxformforedit && wkItem != null && closeconfirmmsg == "")
        {
            closeconfirmmsg = string.Format("您正在处理工作项【{0}】。\\r\\n点击“确定”按钮将关闭本页，请确保已经保存了对各表单所做的修改。", wkItem.Subject);
            closeconfirmmsg = closeconfirmmsg.Replace("\"", "\\\"");
        }

        // The assign OID is prepended, for example 42 with forms 7 and 9 gives "42,7,9".
        if (endeditoldformoidargs != "" && assignOID > 0)
        {
            endeditoldformoidargs = assignOID.ToString() + "," + endeditoldformoidargs;
        }

        // The first configured key found in iddict wins. With "xform,trace" configured and an
        // xform present, the first xform tab becomes the default; keys with no tab are skipped.
        defaulttab = firsttab;
        if (defaulttabint != "")
        {
            string defaulttabstr = ConfigurationManager.AppSettings[defaulttabint] + "";
            if (defaulttabstr != "")
            {
                List<string> defaulttabstrarr = new List<string>(defaulttabstr.Split(','));
                foreach (string ss in defaulttabstrarr)
                {
                    if (ss.Trim() != "" && iddict.ContainsKey(ss.Trim()))
                    {
                        defaulttab = iddict[ss.Trim()];
                        break;
                    }
                }
            }
        }

        if (defaulttab != "")
        {
            // The default tab is loaded 100 ms after startup, once taburls has been filled.
            initscript += "window.setTimeout(loaddefaulttab, 100);";
        }
        // The startup script is registered under a fixed key and wrapped by
        // NewAssistant.JSFormatString.
        Page.ClientScript.RegisterStartupScript(this.GetType(), "jsInitTabs_KmksiI"

            , string.Format(NewAssistant.JSFormatString, initscript));

        return htmltext;

    }

    private void appendtabs(string id, string name, string title, string url, ref string html, ref string js)
    {
        // The name is HTML-escaped for the cell text, the title is quote-escaped for its
        // attribute, and the URL is quote-escaped for the script string.
        html = html + string.Format(tabfmt, id, name.Replace("<", "&lt;").Replace(">", "&gt;"), title.Replace("\"", "&quot;"));
        js = js + string.Format(jsfmt, id, url.Replace("\"", "\\\""));
    }
    private int gettablen(string name)
    {
        // The estimate is 40 pixels plus 14 per two bytes beyond the first four, rounded up. With
        // a code page where each Chinese character takes two bytes, "流转历史" is 8 bytes: ceil(8/2 -
        // 2) = 2, giving 68. A 2-byte name gives ceil(-1) = -1, giving 26.
        return 40 + (int)Math.Ceiling(Encoding.Default.GetByteCount(name) / 2.0f - 2) * 14;
    }
    private string appendurl(string url, string args)
    {
        // Adds the arguments with "&" when the URL already has a query, otherwise with "?". For
        // example, "a.aspx?x=1" becomes "a.aspx?x=1&proc=5...".
        if (url.IndexOf("?") >= 0)
        {
            return url + "&" + args;
        }
        return url + "?" + args;
    }
    #endregion tab页

    /// <summary>
    /// Kept in ViewState so an agent grant made on the first GET survives postbacks; it reads as
    /// false when never set.
    /// </summary>
    private bool agentworking
    {
        get { return ViewState["agentworking"] == null ? false : (bool)ViewState["agentworking"]; }
        set { ViewState["agentworking"] = value; }
    }
    /// <summary>
    /// Typed accessor that casts the context profile to DefaultProfile.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Typed accessor that casts the context application instance to the global_asax class.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
