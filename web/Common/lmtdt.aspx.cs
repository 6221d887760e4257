/*
 * Lets a user view and change a time limit in one of three modes chosen from the query string: one
 * work item ("assign"), a whole process ("proc"), or neither, where the page only edits a date
 * passed in as "olddt" and returns it. The first GET checks login and permission, loads the
 * current limit into ViewState and pre-fills the date, hour and minute inputs. The OK postback
 * checks the new date against now plus a configured minimum and calls the matching HandlerBll
 * update. It then writes an operation log and closes the window, returning "timestamp|display
 * text" to the caller.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Console;
using norviNia.Utility;

public partial class common_lmtdt : BasePage
{
    /// <summary>
    /// Supplies TimeLimitUIFormat, used to display both the old and the new limit.
    /// </summary>
    SysBizString cfg = SysBizString.Instance;
    HandlerBll hdbll = new HandlerBll();

    /// <summary>
    /// These are not kept in ViewState; Page_Load re-reads them from the query string on every
    /// request, and it runs before btnOK_Click, so the click handler sees them too.
    /// </summary>
    long procOID;
    long assignOID;
    protected string actdisp;
    protected string imdisp;
    protected string pageTitle;

    /// <summary>
    /// Kept in ViewState because the work item is only loaded on the first request, yet the
    /// postback logs against this activity OID; it reads 0 when never set, as in process mode.
    /// </summary>
    long actOID
    {
        set
        {
            this.ViewState["actOID"] = value;
        }
        get
        {
            if (this.ViewState["actOID"] == null)
                return 0;

            return (long)this.ViewState["actOID"];
        }
    }

    /// <summary>
    /// DateTime.MinValue stands for "no limit" throughout, and is also what the getter returns when
    /// nothing was stored.
    /// </summary>
    DateTime OldLmtDT
    {
        set
        {
            this.ViewState["OldLmtDT"] = value;
        }
        get
        {
            if (this.ViewState["OldLmtDT"] == null)
                return DateTime.MinValue;

            return (DateTime)this.ViewState["OldLmtDT"];
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching so reopening the dialog always shows the current limit.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID<=0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        if (!IsPostBack)
        {
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, null, 0);
        }

        lbError.Text = "";

        // TryParse yields 0 for a missing or non-numeric value, which selects the edit-only mode
        // below.
        long.TryParse(Request.QueryString["proc"], out procOID);
        long.TryParse(Request.QueryString["assign"], out assignOID);

        // For example, proc=5 with no assign gives process mode with the activity row hidden;
        // assign=7 gives activity mode whatever proc holds.
        if (procOID <= 0 && assignOID <= 0)
        {
            pageTitle = "设置办理时限";
            actdisp = "none";
            imdisp = "none";
        }
        else
        {
            imdisp = "block";
            if (assignOID > 0)
            {
                pageTitle = "修改环节办理时限";
                actdisp="block";
                chkSendIM.Text = "给处理人发消息";
            }
            else
            {
                pageTitle = "修改整个流程的办理时限";
                actdisp="none";
                chkSendIM.Text = "给发起人及处理人发消息";
            }
        }

        // The permission check runs only on the first load, which is why btnOK_Click repeats it.
        if (!IsPostBack)
        {
            if (!NewAssistant.IsCurrentUserCanModifyLimitDate)
            {
                NewAssistant.ClearResponseAndShowError(Response, "尚未被授权。");
                return;
            }

            // An aborted request thread is caught separately so that it is not shown as an error.
            try
            {
                if (procOID <= 0 && assignOID <= 0)
                {
                    DateTime old = DateTime.MinValue;
                    // If olddt is missing or unparsable, old ends as MinValue and is shown as
                    // unlimited.
                    DateTime.TryParse(Request.QueryString["olddt"], out old);
                    OldLmtDT = old;
                }
                else
                {
                    // The client-side confirmation is attached only when a stored record will be
                    // updated.
                    btnOK.OnClientClick = "return confirmset()";
                    string subject;
                    if (assignOID > 0)
                    {
                        // Null means failure, and hdbll.Error carries the reason; the catch below
                        // shows it and hides the OK button.
                        WorkItem assign = hdbll.GetWorkItem(assignOID, false, false, false);
                        if (assign == null)
                            throw new Exception(hdbll.Error);

                        actOID = assign.ActivityOID;
                        OldLmtDT = assign.ActivityLimitDate;
                        subject = assign.Subject;
                        lbActName.Text = assign.ActivityName.GetSubStringByByteLen(0, 30);
                        // The byte-length cut leaves a shorter string only when truncation
                        // happened, so only then are the ellipsis and the full-text tooltip added.
                        if (lbActName.Text.Length < assign.ActivityName.Length)
                        {
                            lbActName.Text += "…";
                            lbActName.ToolTip = assign.ActivityName;
                        }
                        // Lists the main performer first, followed by the others separated by
                        // commas.
                        lbPerformers.Text = UserBll.GetUserCNNameByOid(assign.PerformerOID);
                        foreach (Performer p in assign.OtherPerformers)
                        {
                            lbPerformers.Text += "," + UserBll.GetUserCNNameByOid(p.UserOID);
                        }
                    }
                    else
                    {
                        Process proc = hdbll.getproc(procOID);
                        if (proc == null)
                            throw new Exception(hdbll.Error);

                        OldLmtDT = proc.LimitDate;
                        subject = proc.Subject;
                    }
                    lbSubject.Text = subject.GetSubStringByByteLen(0, 30);
                    if (lbSubject.Text.Length < subject.Length)
                    {
                        lbSubject.Text += "…";
                        lbSubject.ToolTip = subject;
                    }
                }

                if (OldLmtDT == DateTime.MinValue)
                {
                    lbOldDT.Text = "<不限>";
                }
                else
                {
                    // Pre-fills the inputs only when a limit exists.
                    NewAssistant.initLimitDateUI2(OldLmtDT, ref txtLimitDate, ref txtLimitHour, ref lbLimitHour, ref txtLimitMinute, ref lbLimitMinute);
                    try
                    {
                        // The configured format string may be invalid, so a failure shows a red
                        // notice instead of breaking the page.
                        lbOldDT.Text = OldLmtDT.ToString(cfg.TimeLimitUIFormat);
                    }
                    catch
                    {
                        lbOldDT.Text = "[异常：请检查办理时限显示格式设置]";
                        lbOldDT.ForeColor = Color.Red;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            { }
            catch (Exception ee)
            {
                btnOK.Visible = false;
                lbError.Text = ee.Message;
            }
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        if (!NewAssistant.IsCurrentUserCanModifyLimitDate)
        {
            NewAssistant.ClearResponseAndShowError(Response, "尚未被授权。");
            return;
        }

        // MinValue means the user chose no limit, and that case skips the minimum check.
        DateTime newd = NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);

        if (newd != DateTime.MinValue)
        {
            // For example, with MinTimeLimitInMinutes = 30 (0 when unset) at 10:00, the new limit
            // must be later than 10:30; exactly 10:30 is rejected.
            if (newd <= DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
            {
                lbError.Text = "新的办理时限不能小于系统当前时间，也不能过小。";
                return;
            }
        }

        string newStr = "";
        try
        {
            if (newd != DateTime.MinValue)
            {
                newStr = newd.ToString(cfg.TimeLimitUIFormat);
            }
        }
        catch
        {
            // A bad configured format only spoils the display part of the result, not the update.
            newStr = "[格式错误]";
        }

        // The result is empty for no limit; otherwise it is a sortable timestamp and the display
        // text joined by '|'.
        string result = (newd == DateTime.MinValue) ? "" : string.Format("{0}|{1}", newd.ToString("yyyy-MM-dd HH:mm:ss"), newStr);

        string oldStr = "不限";
        string newStr2 = "不限";
        if (OldLmtDT != DateTime.MinValue)
            oldStr = OldLmtDT.ToString("yyyy-MM-dd HH:mm");
        if (newd != DateTime.MinValue)
            newStr2 = newd.ToString("yyyy-MM-dd HH:mm");
        // The log text records old and new limits to the minute, using the unlimited placeholder
        // where a limit is MinValue.
        string logD = string.Format("[{0}]改为[{1}]", oldStr, newStr2);

        try
        {
            string errmsg = "";

            // assign takes priority over proc; when neither is set, nothing is stored and the
            // window just returns the chosen date.
            if (assignOID > 0)
            {
                // The IM flag is passed as 1 or 0, and the SMS flag as a bool.
                if (hdbll.UpdateActivityLimitDate(assignOID, newd, NewAssistant.CurrentUserOID, 0, chkSendIM.Checked ? 1 : 0, chkSendSMS.Checked))
                {
                    // The log is written only after a successful update, using actOID restored
                    // from ViewState.
                    norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", Request.GetClientIPInHttpRequest(), "ENG_ACTIVITY", "修改办理时限", actOID.ToString(), logD, "操作日志");
                }
                else
                {
                    errmsg=hdbll.Error;
                }
            }
            else if (procOID > 0)
            {
                if (hdbll.UpdateProcessLimitDate(procOID, newd, NewAssistant.CurrentUserOID, 0, chkSendIM.Checked ? 1 : 0, chkSendSMS.Checked))
                {
                    norviNia.Core.PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", Request.GetClientIPInHttpRequest(), "ENG_PROCESS", "修改办理时限", procOID.ToString(), logD, "操作日志");
                }
                else
                {
                    errmsg = hdbll.Error;
                }
            }

            // Any failure message is rethrown into the shared catch, which leaves the window open
            // with the message shown.
            if (!string.IsNullOrEmpty(errmsg))
            {
                throw new Exception(errmsg);
            }

            NewAssistant.CloseWindow(this,null, result, false);
        }
        catch (System.Threading.ThreadAbortException)
        { }
        catch (Exception ee)
        {
            lbError.Text = ee.Message;
        }
    }
}
