/*
 * Shows the processes that one or more users took part in within a single required business.
 * Unlike procscommon, the query runs inside bzProcListCtrl. Page_Load validates login, "biz", "u"
 * and request registration, writes the heading and passes users and business to the control once.
 * Each bind then pushes the remaining query-string filters into the control and asks it to load
 * the page. Export, pager and change events rebind at the control's current page.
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

public class custbiz_procscustbz : BasePageV3
{
    protected System.Web.UI.WebControls.Label lbTip;
    protected Controls.CustBizProcessListControl bzProcListCtrl;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    DatabaseHelper _dbHelper = new DatabaseHelper();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0L)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        if (!IsPostBack)
        {
            // A bizOID of 1 or less covers a missing "biz" (-1) and a non-numeric one (0), so a
            // business is mandatory here.
            if (bizOID <= 1L || userOIDs == null)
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
                // The business name is always looked up because bizOID above 1 was checked
                // earlier.
                lbTip.Text = string.Format(
                        "用户【{0}】{1}{2}【{3}】相关业务",
                        userName, userOIDs.Length > 1 ? "等" : "", delaysOnly ? "延迟办理的" : "参与的",
                     _dbHelper.ExecuteScalarString(string.Format("select NAME from ENG_BUSINESS where oid={0}", bizOID)));
                bzProcListCtrl.UISource = "qksearch";

                // Users and business are set only on first load, while the other filters are
                // reassigned before every bind.
                bzProcListCtrl.userOIDs = userOIDs;
                bzProcListCtrl.bizOID = bizOID;
                bzProcListCtrl.PageSize = 25L;
                bzProcListCtrl.TryOpenWorkItem = false;
                bzProcListCtrl.ShowOPCancel = false;
                bzProcListCtrl.ShowOPSuspend = false;
                bzProcListCtrl.ShowOPDLTrace = false;
                bzProcListCtrl.ShowOPDelete = false;
                // This page also hides the reassign operation, which procscommon leaves unset.
                bzProcListCtrl.ShowOPReassignAndOth = false;
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception error)
            {
                BaseHelper.WebClearResponseAndShowError(error);
                return;
            }

            bindList(1L);
        }
    }

    protected void bzProcListCtrl_Export(object sender, EventArgs e)
    {
        bindList(bzProcListCtrl.CurrentPageNumber);
    }

    protected void bzProcListCtrl_PagerClick(object sender, EventArgs e)
    {
        bindList(bzProcListCtrl.CurrentPageNumber);
    }

    protected void bzProcListCtrl_Changed(object sender, EventArgs e)
    {
        bindList(bzProcListCtrl.CurrentPageNumber);
    }

    /// <summary>
    /// 查询业务列表。
    /// </summary>
    private void bindList(long pageNumber)
    {
        try
        {
            // Filters are re-parsed from the URL and copied to the control before its bindList
            // runs. A parse error, such as a non-numeric "pst", surfaces as the control's error
            // text.
            bzProcListCtrl.procStates = procStates;
            bzProcListCtrl.assignStates = assignStates;
            bzProcListCtrl.leaveTimeLeft = leaveTimeLeft;
            bzProcListCtrl.leaveTimeRight = leaveTimeRight;
            bzProcListCtrl.delaysOnly = delaysOnly;
            bzProcListCtrl.bindList(pageNumber);
        }
        catch (Exception error)
        {
            bzProcListCtrl.ErrorString = error.Message;
        }
    }

    /// <summary>
    /// 用户列表。
    /// </summary>
    public long[] userOIDs
    {
        get
        {
            // A missing "u" gives null and Page_Load rejects the request. A non-numeric part makes
            // long.Parse throw.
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
            // Missing yields -1, and unparsable text yields 0 from TryParse.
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
        // True only for exactly "1".
        get { return Request.QueryString["d"] == "1"; }
    }



    /// <summary>
    /// 离开时间左边界。
    /// </summary>
    DateTime leaveTimeLeft
    {
        get
        {
            // An empty value maps to DateTime.MinValue; anything else must be parseable by
            // DateTime.Parse.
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
            // The end-of-day time is appended so a date-only right bound includes that whole day.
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
            // Each comma-separated integer is cast to ProcessState without range checking.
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
            // Each comma-separated integer is cast to AssignmentState without range checking.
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
    /// Redeclared with new to expose the concrete profile and global_asax types.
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
