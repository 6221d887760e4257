/*
 * Shows a paged list of processes that one or more users took part in, optionally narrowed to one
 * business, with every filter read from the query string. Page_Load rejects anonymous users on
 * every request. On first load it also requires the "u" parameter and a registered request, writes
 * a heading into lbTip, configures procListCtrl and binds page 1. The list control's export, pager
 * and change events each rebind at the control's current page. Filter properties re-parse the URL
 * on every access, so each postback repeats the same query with the same filters.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business;
using norviNia.Web.Business.CurWork;
using norviNia.Utility;
using System.Data.SqlClient;
using norviNia.Web.DataEntity;

public class custbiz_procscommon : BasePageV3
{
    protected System.Web.UI.WebControls.Label lbTip;
    protected Controls.ProcessListControl procListCtrl;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    DatabaseHelper _dbHelper = new DatabaseHelper();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes the browser fetch a fresh list on each visit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // This login check runs on postbacks too; the checks below run only on first load.
        if (NewAssistant.CurrentUserOID <= 0L)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!IsPostBack)
        {
            // userOIDs is null when "u" is missing or empty, and an empty error message is shown.
            if (userOIDs == null)
            {
                BaseHelper.WebClearResponseAndShowError("");
                return;
            }

            if (!NewAssistant.isRequestRegistered(""))
            {
                BaseHelper.WebClearResponseAndShowError("无效请求。");
                return;
            }

            try
            {
                // 显示搜索结果
                string userName = PublicAssistant.GetUserNames(userOIDs)[0];
                string bizName = "";
                // bizOID is -1 when "biz" is missing and 0 when it is not a number, so only values
                // above 1 trigger the name lookup.
                if (bizOID > 1L)
                {
                    bizName = _dbHelper.ExecuteScalarString(string.Format("select NAME from ENG_BUSINESS where oid={0}", bizOID));
                }
                // Only the first user's name is shown, followed by a suffix when more users were
                // passed. The wording depends on the "d" flag, and the business name is bracketed
                // only when one was found.
                lbTip.Text = string.Format(
                        "用户【{0}】{1}{2}{3}相关业务",
                        userName, userOIDs.Length > 1 ? "等" : "", delaysOnly ? "延迟办理的" : "参与的",
                        bizName == "" ? "" : string.Format("【{0}】", bizName));
                procListCtrl.UISource = "qksearch";

                // Shows 25 rows per page, stops work items from opening, and hides the cancel,
                // suspend, trace and delete operations.
                procListCtrl.PageSize = 25L;
                procListCtrl.TryOpenWorkItem = false;
                procListCtrl.ShowOPCancel = false;
                procListCtrl.ShowOPSuspend = false;
                procListCtrl.ShowOPDLTrace = false;
                procListCtrl.ShowOPDelete = false;
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception error)
            {
                BaseHelper.WebClearResponseAndShowError(error);
                return;
            }

            this.BindProcesses(1L);
        }
    }

    protected void procListCtrl_Export(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void procListCtrl_PagerClick(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    protected void procListCtrl_Changed(object sender, EventArgs e)
    {
        BindProcesses(procListCtrl.CurrentPageNumber);
    }

    /// <summary>
    /// 查询业务列表。
    /// </summary>
    private void BindProcesses(long pageNumber)
    {
        try
        {
            // The BLL gets the page number and page size here. After the query, its
            // ProcessControllerPageSet supplies the page number and total count written back to
            // the control.
            HandlerBll bll = new HandlerBll(pageNumber, procListCtrl.PageSize);
            // Users, process states, business OID, assignment states, leave-time range and the
            // delay flag come from the query string. Every other position gets a fixed zero, null,
            // DateTime.MinValue or boolean.
            ProcessList results = bll.GetProcessListByUser(
                userOIDs, 0L, null, procStates, DateTime.MinValue, DateTime.MinValue, null, 0L, bizOID, 0L,
                null, null, assignStates, DateTime.MinValue, DateTime.MinValue,
                leaveTimeLeft, leaveTimeRight, delaysOnly, null, false, null, null, false, false, true, true, true);
            // A null result means the query failed, so bll.Error is shown and paging and column
            // settings are left untouched.
            if (results == null)
            {
                procListCtrl.ErrorString = bll.Error;
                return;
            }

            procListCtrl.CurrentPageNumber = bll.ProcessControllerPageSet.PageNumber;
            procListCtrl.TotalRecordCount = bll.ProcessControllerPageSet.TotalRecordCount;
            procListCtrl.ShowColCurrentAct = true;
            procListCtrl.ShowColCurrentUser = true;
            procListCtrl.ShowColEnder = true;

            // 显示业务列表
            procListCtrl.setProcesses(results);
        }
        catch (Exception error)
        {
            // Failures here go into the control's error text instead of clearing the response as
            // Page_Load does.
            procListCtrl.ErrorString = error.Message;
        }
    }

    /// <summary>
    /// 用户列表。
    /// </summary>
    public long[] userOIDs
    {
        get
        {
            // Appending "" turns a missing parameter into an empty string. "u=12,34" yields {12,
            // 34}, while "12," or any non-numeric part makes long.Parse throw.
            string us = Request.QueryString["u"] + "";
            if (us == "")
                return null;
            string[] uss = us.Split(',');
            long[] uoids = new long[uss.Length];
            for (int i = 0; i < uss.Length; i++)
                uoids[i] = long.Parse(uss[i]);
            return uoids;
        }
    }

    /// <summary>
    /// 业务OID。
    /// </summary>
    public long bizOID
    {
        get
        {
            // TryParse leaves 0 on failure, so "biz=abc" yields 0 while a missing parameter yields
            // -1.
            string us = Request.QueryString["biz"] + "";
            if (us == "")
                return -1L;
            long bzoid;
            long.TryParse(us, out bzoid);
            return bzoid;
        }
    }

    /// <summary>
    /// 是否只显示延迟办理。
    /// </summary>
    public bool delaysOnly
    {
        // Only the exact value "1" enables this, so any other value or no parameter gives false.
        get { return Request.QueryString["d"] == "1"; }
    }



    /// <summary>
    /// 离开时间左边界。
    /// </summary>
    DateTime leaveTimeLeft
    {
        get
        {
            // A missing bound becomes DateTime.MinValue, the same value passed in the query's
            // unused date positions.
            string lt = Request.QueryString["lltime"] + "";
            if (lt == "")
                return DateTime.MinValue;
            return DateTime.Parse(lt);
        }
    }

    /// <summary>
    /// 离开时间右边界。
    /// </summary>
    DateTime leaveTimeRight
    {
        get
        {
            string lt = Request.QueryString["lrtime"] + "";
            if (lt == "")
                return DateTime.MinValue;
            // The time is appended so a date-only value such as the day's date becomes that day's
            // last second, making the right bound include the whole day.
            return DateTime.Parse(lt + " 23:59:59");
        }
    }

    /// <summary>
    /// 工作状态。
    /// </summary>
    ProcessState[] procStates
    {
        get
        {
            // Comma-separated integers are cast straight to the enum. The cast does not check the
            // value, so an undefined number passes through unchanged.
            string bsts = Request.QueryString["pst"] + "";
            if (bsts == "")
                return null;
            string[] assts = bsts.Split(',');
            ProcessState[] bstss = new ProcessState[assts.Length];
            for (int i = 0; i < assts.Length; i++)
                bstss[i] = (ProcessState)int.Parse(assts[i]);
            return bstss;
        }
    }

    /// <summary>
    /// 工作项状态。
    /// </summary>
    AssignmentState[] assignStates
    {
        get
        {
            // Parsed the same way as procStates: comma-separated integers cast to AssignmentState
            // without checking.
            string asts = Request.QueryString["ast"] + "";
            if (asts == "")
                return null;
            string[] assts = asts.Split(',');
            AssignmentState[] astss = new AssignmentState[assts.Length];
            for (int i = 0; i < assts.Length; i++)
                astss[i] = (AssignmentState)int.Parse(assts[i]);
            return astss;
        }
    }

    /// <summary>
    /// Profile and ApplicationInstance are redeclared with new to return the site's concrete
    /// profile and global_asax types.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
}
