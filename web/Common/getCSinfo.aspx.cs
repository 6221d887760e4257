/*
 * Builds a plain-text info panel for a workflow item and puts it into the pageTitle and CRinfo
 * fields that the page markup reads. The "type" query parameter picks the branch. C and S load a
 * process and describe who ended or suspended it, when, and why. CA loads a work item and
 * describes its cancellation. AI describes an activity, found either by runtime activity OID or by
 * business definition plus activity ID, and can list the handlers of that activity within a given
 * process. Failures, including the login and type checks, end up as text in CRinfo rather than as
 * an error page.
 */
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Database;
using norviNia.Core.Meta;
using norviNia.Core;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.Extended;


public class common_getCSinfo : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// One helper per page instance; only the AI branch uses it, to run its SQL queries.
    /// </summary>
    DatabaseHelper dbHelper = new DatabaseHelper();

    protected string pageTitle;
    /// <summary>
    /// Text shown on the page, with lines separated by CRLF; it stays null when an AI lookup finds
    /// no row or lacks its parameters.
    /// </summary>
    protected string CRinfo;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        long oidProcess;
        long oidAssign;
        long oidAct;
        string type;

        // TryParse leaves an OID at 0 when the parameter is missing or not numeric. Only the AI
        // branch tests these values for > 0; the other branches pass them straight to the lookups.
        long.TryParse(Request.QueryString["proc"], out oidProcess);
        long.TryParse(Request.QueryString["assign"], out oidAssign);
        long.TryParse(Request.QueryString["act"], out oidAct);
        type = Request.QueryString["type"] + "";
        // Appending "" guards against null, and Trim plus ToUpper let values such as " ai" match
        // "AI".
        type = type.Trim().ToUpper();

        try
        {
            // Both checks throw so that the outer catch turns their message into CRinfo.
            if (NewAssistant.CurrentUserOID <= 0) throw new Exception("请登录。");
            if (type != "C" && type != "S"
                && type != "CA"
                && type != "AI"
                ) throw new Exception("页面参数无效。");

            // When getproc or GetWorkItem returns null, the branches show this object's Error text
            // instead.
            HandlerBll b = new HandlerBll();
            if (type == "C")
            {
                pageTitle = "中止信息";

                Process p = b.getproc(oidProcess);
                if (p == null)
                {
                    CRinfo = b.Error;
                    return;
                }
                // A process that exists but is no longer terminated gets a fixed notice instead of
                // the ender details.
                if(p.State != ProcessState.terminated)
                {
                    CRinfo = "该业务已不是【中止】状态。";
                    return;
                }

                CRinfo = string.Format("【\u3000中止人】：{0}\\{1}\r\n【中止时间】：{2}\r\n【中止原因】：{3}"
                    , PublicAssistant.GetDeptPathByUserOID(p.EnderOID, false)
                    , UserBll.GetUserCNNameByOid(p.EnderOID)
                    , p.EndTime.ToString("yyyy-MM-dd HH:mm:ss")
                    , p.Info
                    );
            }
            else if (type == "S")
            {
                pageTitle = "暂停信息";

                Process p = b.getproc(oidProcess);
                if (p == null)
                {
                    CRinfo = b.Error;
                    return;
                }
                if (p.State != ProcessState.suspended)
                {
                    CRinfo = "该业务已不是【暂停】状态。";
                    return;
                }

                // Same layout as the termination text, filled from the suspend user, time and
                // message.
                CRinfo = string.Format("【\u3000暂停人】：{0}\\{1}\r\n【暂停时间】：{2}\r\n【暂停原因】：{3}"
                    , PublicAssistant.GetDeptPathByUserOID(p.SuspendUserOID, false)
                    , UserBll.GetUserCNNameByOid(p.SuspendUserOID)
                    , p.SuspendTime.ToString("yyyy-MM-dd HH:mm:ss")
                    , p.SuspendMsg
                    );
            }
            else if (type == "CA")
            {
                pageTitle = "环节取消信息";

                WorkItem wi = b.GetWorkItem(oidAssign, false, false, false);
                if (wi == null)
                {
                    CRinfo = b.Error;
                    return;
                }
                // Details are shown only for a cancelled work item with a recorded canceller (OID
                // > 0); any other case gets a fixed notice.
                if (wi.ActState != ActivityState.cancaled)
                {
                    CRinfo = "该环节并不是【被取消】状态。";
                    return;
                }
                if (wi.CancelUserOID <= 0)
                {
                    CRinfo = "无取消用户。";
                    return;
                }

                CRinfo = string.Format("【\u3000取消人】：{0}\\{1}\r\n【取消时间】：{2}\r\n【取消原因】：{3}"
                    , PublicAssistant.GetDeptPathByUserOID(wi.CancelUserOID, false)
                    , UserBll.GetUserCNNameByOid(wi.CancelUserOID)
                    , wi.CancelTime.ToString("yyyy-MM-dd HH:mm:ss")
                    , wi.CancelReason
                    );
            }
            else
            {
                DataSet ds;

                pageTitle = "环节信息";

                // A positive act OID names a runtime activity. Its guide text comes from the
                // definition row that matches both the activity ID and the process's definition
                // OID.
                if (oidAct > 0)
                {
                    ds = dbHelper.ExecuteDataSet(string.Format(
                        "select a.activityid, a.activityname, c.actguide"
                        + " from eng_activity a, eng_process b, eng_activitydefinition c"
                        + " where a.oid = {0} and a.processoid = b.oid"
                        + " and a.activityid = c.activityid and b.definitionoid = c.bizdefoid"
                        , oidAct));
                    // With no matching row, CRinfo stays null and the title keeps its base text.
                    if (ds.Tables[0].Rows.Count == 0) return;
                    // For activity ID A01, the title becomes the base title followed by "(A01)".
                    pageTitle = pageTitle + "(" + ds.Tables[0].Rows[0]["activityid"].ToString() + ")";
                    CRinfo = string.Format("【环节名称】：\r\n{0}\r\n【环节说明】：\r\n{1}", ds.Tables[0].Rows[0]["activityname"], ds.Tables[0].Rows[0]["actguide"]);
                }
                else
                {
                    long oidBizdef;
                    string actID;
                    string actName;
                    string actDesc;

                    long.TryParse(Request.QueryString["bizdef"], out oidBizdef);
                    actID = Request.QueryString["actid"] + "";

                    // Without a positive bizdef and a non-blank actid there is nothing to look up,
                    // so the page returns with CRinfo null.
                    if (oidBizdef <= 0 || actID.Trim() == "") return;

                    // Single quotes in actid are doubled because it is embedded in a quoted SQL
                    // literal; the OID is already a parsed long.
                    ds = dbHelper.ExecuteDataSet(string.Format(
                        "select activityid, activityname, actguide"
                        + " from eng_activitydefinition where bizdefoid = {0} and activityid = '{1}'"
                        , oidBizdef, actID.Replace("'", "''")));
                    if (ds.Tables[0].Rows.Count == 0) return;
                    pageTitle = pageTitle + "(" + ds.Tables[0].Rows[0]["activityid"].ToString() + ")";
                    actName = ds.Tables[0].Rows[0]["activityname"].ToString();
                    actDesc = ds.Tables[0].Rows[0]["actguide"].ToString();
                    string userList = "";
                    // The handler list is built only when a process OID is given. Otherwise
                    // userList stays empty, and CRinfo holds just the name and the guide.
                    if (oidProcess > 0)
                    {
                        try
                        {
                            // Collects the assignments of this process's activities that carry
                            // this activity ID, leaving out assignments and activities whose state
                            // is 20. Each is joined to the user's name and to the post with its
                            // department; distinct drops repeated rows.
                            string sqlCmd = string.Format(
                                "select distinct a.performeroid as useroid, a.postoid, a.entertime, a.leavetime, a.signopinion, a.rejectreason, a.state as assignstate, a.isactionpassive, b.state as actstate, c.name as username, d.name as postname, d.departmentoid as deptoid"
                                + " from eng_assignment a inner join eng_activity b on a.activityoid = b.oid and b.processoid = {0} and b.activityid = '{1}' and b.state <> 20"
                                + " inner join eng_user c on a.performeroid = c.oid inner join eng_actualpost d on a.postoid = d.oid"
                                + " where a.state <> 20"
                                , oidProcess, actID.Replace("'", "''")
                                );
                            ds = dbHelper.ExecuteDataSet(sqlCmd);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // Rows are read back through DefaultView, so this sort sets the
                                // order of the listed handlers.
                                ds.Tables[0].DefaultView.Sort = "leavetime desc, entertime desc";
                                ADClass2 adc = new ADClass2();
                                foreach (DataRowView dr in ds.Tables[0].DefaultView)
                                {
                                    string tmp = string.Format("{0}\\{1}({2})({3}～{4})，"
                                        , adc.GetDeptName(Convert.ToInt64(dr["deptoid"]), false), dr["username"], dr["postname"]
                                        , ((DateTime)dr["entertime"]).ToString("MM-dd HH:mm")
                                        , (dr["leavetime"] == DBNull.Value ? "" : ((DateTime)dr["leavetime"]).ToString("MM-dd HH:mm"))
                                        );

                                    // A cancelled activity replaces the assignment state text for
                                    // every assignment under it.
                                    if (Convert.ToInt32(dr["actstate"]) == (int)ActivityState.cancaled)
                                    {
                                        tmp = tmp + "被取消";
                                    }
                                    else
                                    {
                                        AssignmentState st = (AssignmentState)Convert.ToInt32(dr["assignstate"]);
                                        // The state text is always looked up as though the process
                                        // were active.
                                        tmp = tmp + HandlerBll.GetAssignStateString(st, ProcessState.actived);
                                        // Text is appended only when isactionpassive is 0 and the
                                        // text is non-empty. Finished-type states add the sign
                                        // opinion; rejected or returned states add the reject
                                        // reason.
                                        if (Convert.ToInt32(dr["isactionpassive"]) == 0)
                                        {
                                            if (st == AssignmentState.processfinshed || st == AssignmentState.finished
                                                || st == AssignmentState.statignored)
                                            {
                                                if (dr["signopinion"].ToString() != "") tmp = tmp + "：\r\n" + dr["signopinion"].ToString();
                                            }
                                            else if (st == AssignmentState.rejected || st == AssignmentState.processreturned)
                                            {
                                                if (dr["rejectreason"].ToString() != "") tmp = tmp + "：\r\n" + dr["rejectreason"].ToString();
                                            }
                                        }
                                    }

                                    // Entries are joined with CRLF, with no separator before the
                                    // first one.
                                    if (userList == "") userList = tmp;
                                    else userList = userList + "\r\n" + tmp;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure here replaces only the list, so the activity name and
                            // guide are still shown.
                            userList = ex.Message;
                        }

                        // A fixed placeholder stands in for an empty list, so the label is never
                        // followed by nothing.
                        if (userList == "") userList = "(无)";

                        // The list gets a leading CRLF and its own label, so in the final text it
                        // sits between the name and the guide.
                        userList = string.Format("\r\n【处理人】：\r\n{0}", userList);
                    }
                    
                    CRinfo = string.Format("【环节名称】：\r\n{0}{1}\r\n【环节说明】：\r\n{2}", actName, userList, actDesc);
                }
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Any other exception, including the login and type checks above, becomes the
            // displayed text. ThreadAbortException is excluded by the catch before this one.
            CRinfo = "异常：\r\n" + ex.Message;
        }
    }
}
