/*
 * Lets a user send a work item back to earlier or other activities and choose who receives it. On
 * first load in the default mode, Page_Load checks the assignment id, loads the work item, calls
 * TryStartEditWork, and fetches the back instruction. It caches that instruction's activity list
 * in Session under a per-assignment key. In "oldui" mode it instead reads the id from the request
 * and the list from a shared Session key. gethtml renders two checkbox tables from the list
 * (preceding activities and other activities), and on postback getselacts reads the checked boxes
 * back into a filtered list that is passed to hdbll.Backbiz. The checkbox names carry the activity
 * id and performer index, so both methods must walk the same list with the same filters.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Business.CurWork;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Objects;
using System.Data.Common;
using norviNia.Core.Database;
using norviNia.Core;

public partial class CurWork_bizback : BasePage
{
    /// <summary>
    /// Only used for its CopyFiles method, which is handed to Backbiz as a CopyFilesDelegate.
    /// </summary>
    FileWrite fw = new FileWrite();

    /// <summary>
    /// Set again on every request, from the "assign" query value or, in oldui mode, from the
    /// "AssignOID" request value.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// Restored from Session on every request; gethtml and getselacts both iterate it and rely on
    /// its order to map checkbox indexes to performers.
    /// </summary>
    private ActivityInstructionList aiList;

    protected string actHtml = "";
    protected string otherActHtml = "";
    /// <summary>
    /// Switched between "none" and "block" depending on whether the other-activities table has any
    /// rows.
    /// </summary>
    protected string otherActDisplay = "none";

    SysBizString cfg = SysBizString.Instance;
    HandlerBll hdbll = new HandlerBll();
    private norviNia.Core.Database.DatabaseHelper _dbHelper = new DatabaseHelper();

    /// <summary>
    /// Becomes "1" only when the query value is exactly "1"; any other or missing value leaves "0".
    /// </summary>
    protected string insbfrm = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring immediately and disabling caching keeps the browser from showing a stale
        // selection form.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }

        if (Request.QueryString["oldui"] == null)
        {
            // TryParse leaves 0 for a missing or malformed value, so the <= 0 check below rejects
            // both.
            long.TryParse(Request.QueryString["assign"], out AssignOID);
            if (AssignOID <= 0)
            {
                NewAssistant.ClearResponseAndShowError(Response, null);
                return;
            }

            // Only the first load fetches the work item and instructions; postbacks reuse the
            // Session copy, so the selection is resolved against the list that was rendered.
            if (!IsPostBack)
            {
                WorkItem workItm = hdbll.GetWorkItem(AssignOID, false, false, false);
                if (workItm == null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }

                // A non-null return is an error message; on success the edit started here is ended
                // later by TryEndEditWork on the failure paths or after a successful send-back.
                string err = NewAssistant.TryStartEditWork(hdbll, AssignOID, NewAssistant.getWorkItemUserOID(AssignOID), true);
                if (err != null)
                {
                    NewAssistant.ClearResponseAndShowError(Response, err);
                    return;
                }

                ActionInstruction ai = hdbll.GetBackInstruction(AssignOID);
                if (ai == null)
                {
                    // The edit begun by TryStartEditWork is ended before the error is shown, so a
                    // missing back instruction does not leave it open.
                    NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
                    NewAssistant.ClearResponseAndShowError(Response, hdbll.Error);
                    return;
                }
                // Stored in ViewState so the postback can pass it to RegEmail; oldui mode never
                // sets it, so the getter returns 0 there.
                procOID = workItm.ProcessOID;

                // Keying by AssignOID lets several assignments open in one session keep separate
                // lists.
                Session[string.Format("back_AIList_{0}", AssignOID)] = ai.ActivityInstructions;
            }
            aiList = (ActivityInstructionList)Session[string.Format("back_AIList_{0}", AssignOID)];
        }
        else
        {
            // The Request indexer searches the query string, form, cookies and server variables,
            // and this mode reads the list from the shared "mActionList" key.
            AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
            aiList = (ActivityInstructionList)Session["mActionList"];
        }

        #region 初始化发送短信和发送email是否显示。
        if (!IsPostBack)
        {
            // Done only on first load so that postbacks keep the user's current checkbox states.
            NewAssistant.initSMSAndEmailCheckBoxState(chkSendSMS, chkSendEmail, AssignOID);
        }
        #endregion

        try
        {
            // Both tables are rebuilt on every request; on postback gethtml re-checks boxes from
            // the posted form.
            actHtml = gethtml(true);
            otherActHtml = gethtml(false);
        }
        catch (Exception ex)
        {
            // Same condition as the one under which TryStartEditWork ran, so only an edit this
            // request started is ended.
            if (!IsPostBack && Request.QueryString["oldui"] == null)
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            }
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            return;
        }
        
        // An empty preceding table means no preceding activity has performers; this is treated as
        // an error even when other activities exist.
        if (actHtml == "")
        {
            if (!IsPostBack && Request.QueryString["oldui"] == null)
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            }
            NewAssistant.ClearResponseAndShowError(Response, "找不到可退回环节。");
            return;
        }
        if (otherActHtml == "")
        {
            otherActDisplay = "none";
        }
        else
        {
            otherActDisplay = "block";
        }
        
        if (IsPostBack)
        {
            ActivityInstructionList ail = null;
            string err = null;
            // Concatenating with "" turns a missing form field into an empty string, so the
            // comparisons below need no null check.
            string fieldCmd = string.Concat(Request.Form["fieldCmd"], "");
            if (fieldCmd == "toprecedings")
            {//TO 活动环节
                ail = getselacts(true, out err);
            }
            else if (fieldCmd == "toothers")
            {//TO 其他环节
                ail = getselacts(false, out err);
            }

            // ail stays null when fieldCmd matches neither command, and the postback then just
            // redisplays both tables.
            if (ail != null)
            {
                try
                {
                    // getselacts sets err together with an empty list, so err is tested before the
                    // count check.
                    if (err != null)
                    {
                        Alert(err);
                        return;
                    }
                    if (ail.Count == 0)
                    {
                        Alert("至少选择一个环节(用户)。");
                        return;
                    }
                    norviNia.Web.Business.CurWork.CurWorkBll curWorkBll = new norviNia.Web.Business.CurWork.CurWorkBll();
                    // Receives only the checked activities and performers, the SMS flag, and the
                    // file-copy delegate; a false return leaves the reason in hdbll.Error.
                    if (hdbll.Backbiz(AssignOID, ail, chkSendSMS.Checked, new CopyFilesDelegate(fw.CopyFiles)))
                    {//退回成功
                        // The edit is ended only after a successful send-back; on failure it stays
                        // open while the alert is shown.
                        NewAssistant.TryEndEditWork(hdbll, AssignOID, true, false);

                        if (chkSendEmail.Checked)
                        {
                            hdbll.RegEmail(AssignOID, procOID, norviNia.Core.MessageSourceType.WorkItemReject);
                        }
                        string workTip = "工作已退回至：\n\n";
                        // Literal backslash-n pairs in the formatted tip become real newlines,
                        // which JavaScriptStringEncode below escapes again for the single-quoted
                        // script string.
                        workTip += curWorkBll.FromatWorkTip(ail, false).Replace("\\n", "\n");
                        ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowMessage", "ShowMessage('" + HttpUtility.JavaScriptStringEncode(workTip) + "')", true);
                    }
                    else
                    {//退回失败
                        Alert(hdbll.Error);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    Alert(ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// A first pass counts matching activities to use as the rowspan of the button cell, and a
    /// second pass emits one row per activity. For example, three preceding activities with
    /// performers give rows = 3: the first row carries a rowspan="3" button cell and the other two
    /// use trFmtF.
    /// </summary>
    private string gethtml(bool precedings)
    {
        int rows = 0;
        foreach (ActivityInstruction ai in aiList)
        {
            // Activities without performers are skipped here, in the row pass, and in getselacts,
            // which keeps the counts and checkbox indexes in step.
            if (ai.PerformerInstructions.Count == 0)
            {
                continue;
            }

            if (precedings)
            {
                if (ai.IsPrecedingActivity)
                {
                    rows++;
                }
            }
            else
            {
                if (!ai.IsPrecedingActivity)
                {
                    rows++;
                }
            }
        }
        if (rows == 0)
        {
            return "";
        }

        // One open connection and command are reused for every performer's name lookup in the loop
        // below; finally closes the connection even when a lookup throws.
        using (DbConnection conn = _dbHelper.CreateConnection())
        {
            try
            {
                conn.Open();
                DbCommand cmd = conn.CreateCommand();

                string result = "<table border=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"100%\" class=\"TableBody\">";
                result += "<tr class=\"TableRowAlert\"><td style=\"font-weight: bold;font-size: 10pt; background-image: url(../images/title.gif);\">环节名称</td><td style=\"font-weight: bold;font-size: 10pt; background-image: url(../images/title.gif);\">请选中要退给的人员</td><td style=\"width: 50px; font-weight: bold;font-size: 10pt; background-image: url(../images/title.gif);\">&nbsp;</td></tr>";
                string trFmt = "<tr class=\"TableRow{0}\"><td style=\"font-size: 10pt;\" title=\"{1}\">{2}</td><td nowrap>{3}</td><td style=\"width: 50px;\" rowspan=\"{4}\" valign=\"middle\">{5}</td></tr>";
                string trFmtF = "<tr class=\"TableRow{0}\"><td style=\"font-size: 10pt;\" title=\"{1}\">{2}</td><td nowrap>{3}</td></tr>";
                string fmt;
                if (precedings)
                {
                    // The "user_" and "othuser_" prefixes let both tables share one form and tell
                    // getselacts which table a box came from; {4} puts extra attributes on the
                    // label.
                    fmt = "<input id=\"user_{0}_{1}\" name=\"user_{0}_{1}\" type=\"checkbox\" style=\"cursor: hand;\" {2}/><label for=\"user_{0}_{1}\" style=\"font-size: 10pt; cursor: hand;\" {4}>{3}</label>";
                }
                else
                {
                    fmt = "<input id=\"othuser_{0}_{1}\" name=\"othuser_{0}_{1}\" type=\"checkbox\" style=\"cursor: hand;\" {2}/><label for=\"othuser_{0}_{1}\" style=\"font-size: 10pt; cursor: hand;\" {4}>{3}</label>";
                }

                string cmdbtn;
                if (precedings)
                {
                    // The two tables differ only in which client function the button's onclick
                    // calls.
                    cmdbtn = "<img src=\"../Images/CurWork/退回.gif\" alt=\"\" style=\"cursor: hand;\" onclick=\"backtoprecedings()\" />";
                }
                else
                {
                    cmdbtn = "<img src=\"../Images/CurWork/退回.gif\" alt=\"\" style=\"cursor: hand;\" onclick=\"backtoothers()\" />";
                }

                string actfmt = "<a href=\"javascript:viewactinfo({0});\">{1}</a>";

                int n = 0;
                foreach (ActivityInstruction ai in aiList)
                {
                    #region
                    if (ai.PerformerInstructions.Count == 0)
                    {
                        continue;
                    }

                    if (precedings)
                    {
                        if (!ai.IsPrecedingActivity)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (ai.IsPrecedingActivity)
                        {
                            continue;
                        }
                    }

                    string bgcolor = "";
                    // Odd-numbered rows append "Alert" to the class, giving TableRowAlert; even
                    // rows use plain TableRow.
                    if (n % 2 != 0)
                    {
                        bgcolor = "Alert";
                    }

                    string userstring = "";
                    for (int i = 0; i < ai.PerformerInstructions.Count; i++)
                    {
                        PerformerInstruction pi = ai.PerformerInstructions[i];
                        long userOID = pi.PerformerOID;
                        long postOID= pi.PerformerPostOID;
                        // The numeric OIDs are the fallback text when the lookup returns null or
                        // empty names.
                        string username = userOID.ToString();
                        string usertitle = postOID.ToString();
                        string manager = "";
                        string attrstring = "";
                        
                        PublicAssistant.asUserAndPostNameDeptPathAndOnlineInfo uandpadpinfo = PublicAssistant.GetUserAndPostNameDeptPathAndOnlineInfo(cmd, userOID, postOID, false);
                        if (uandpadpinfo != null)
                        {
                            if (uandpadpinfo.userName.Length > 0)
                            {
                                username = uandpadpinfo.userName;
                            }
                            if (uandpadpinfo.postName.Length > 0)
                            {
                                usertitle = uandpadpinfo.postName;
                            }
                            if (uandpadpinfo.postDeptPath.Length > 0)
                            {
                                manager = uandpadpinfo.postDeptPath;
                            }

                            attrstring = NewAssistant.GetUserNameElementAttrForSelection(uandpadpinfo.offJobOID, uandpadpinfo.olOID, uandpadpinfo.isInECOS, true);
                        }

                        string username1 = string.Format("{0}\\{1}({2})", manager, username, usertitle);

                        string ischecked = "";
                        if (precedings)
                        {
                            // Re-checking from the posted form keeps the selection after an
                            // alert-only postback.
                            if (IsPostBack)
                            {
                            if (Request.Form[string.Format("user_{0}_{1}", ai.ActivityID, i)] != null)
                            {
                                ischecked = "checked";
                            }
                            }
                        }
                        else
                        {
                            if (IsPostBack)
                            {
                            if (Request.Form[string.Format("othuser_{0}_{1}", ai.ActivityID, i)] != null)
                            {
                                ischecked = "checked";
                            }
                            }
                        }
                        string tmpstring = string.Format(fmt, ai.ActivityID, i, ischecked, username1, attrstring);
                        if (userstring == "")
                        {
                            userstring = tmpstring;
                        }
                        else
                        {
                            userstring = userstring + "<br />" + tmpstring;
                        }
                    }

                    // The link passes ActivityOID to viewactinfo, while the checkbox names use
                    // ActivityID.
                    string actstring = string.Format(actfmt, ai.ActivityOID, NewAssistant.ReplaceForInnerText(ai.ActivityName).Replace("\r\n", "<br />"));

                    // Only the first row carries the button cell, which spans all rows through
                    // rowspan.
                    if (n == 0)
                    {
                        result += string.Format(trFmt, bgcolor, "", actstring, userstring, rows, cmdbtn);
                    }
                    else
                    {
                        result += string.Format(trFmtF, bgcolor, "", actstring, userstring);
                    }

                    n++; 
                    #endregion
                }
                result += "</table>";

                if (n > 0)
                    return result;
                else
                    return "";
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                if (conn != null && conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }
    }

    /// <summary>
    /// Builds a new list of cloned activities that hold only the checked performers. The first pick
    /// for an activity creates a clone. A later pick in a Subflow is added to that same clone, and
    /// a later pick in a JoinSplit gets its own clone with the same ActivityID. Any other activity
    /// type with a second pick sets err and returns an empty list.
    /// </summary>
    ActivityInstructionList getselacts(bool precedings, out string err)
    {
        err = null;
        ActivityInstructionList ail = new ActivityInstructionList();
        foreach (ActivityInstruction ai in aiList)
        {
            if (ai.PerformerInstructions.Count == 0)
            {
                continue;
            }

            if (precedings)
            {
                if (!ai.IsPrecedingActivity)
                {
                    continue;
                }
            }
            else
            {
                if (ai.IsPrecedingActivity)
                {
                    continue;
                }
            }

            for (int i = 0; i < ai.PerformerInstructions.Count; i++)
            {
                PerformerInstruction pi = ai.PerformerInstructions[i];
                bool isself = false;

                if (precedings)
                {
                    if (Request.Form[string.Format("user_{0}_{1}", ai.ActivityID, i)] != null)
                    {
                        isself = true;
                    }
                }
                else
                {
                    if (Request.Form[string.Format("othuser_{0}_{1}", ai.ActivityID, i)] != null)
                    {
                        isself = true;
                    }
                }

                if (isself)
                {
                    // GetFirstByID always finds the first entry for an ActivityID, so in a
                    // JoinSplit a third pick still reaches the else branch and adds yet another
                    // clone.
                    ActivityInstruction tmp = ail.GetFirstByID(ai.ActivityID);
                    if (tmp == null)
                    {
                        tmp = ai.Clone();
                        // The clone's performers are cleared so that it carries only the checked
                        // performer, not every candidate.
                        tmp.PerformerInstructions.Clear();
                        tmp.PerformerInstructions.Add(pi.Clone());
                        ail.Add(tmp);
                    }
                    else if (tmp.ActivityType == ActivityType.Subflow)
                    {
                        // A Subflow accumulates all checked performers in one entry.
                        tmp.PerformerInstructions.Add(pi.Clone());
                    }
                    else if (tmp.ActivityFlowPattern != FlowPattern.JoinSplit)
                    {
                        // For example, a normal activity with two checked people fails here naming
                        // that activity, and the caller alerts it.
                        err = string.Format("环节\r\n【{0}】\r\n只能选择退回给一个人。", tmp.ActivityName);
                        return new ActivityInstructionList();
                    }
                    else
                    {
                        tmp = ai.Clone();
                        tmp.PerformerInstructions.Clear();
                        tmp.PerformerInstructions.Add(pi.Clone());
                        ail.Add(tmp);
                    }
                }
            }
        }

        //配置要求退回给委托人时，只交给委托人
        if (NewAssistant.ParseConfigBoolean("DeliverToConsigneeWhenBackToConsigner", false))
        {
            foreach (ActivityInstruction ai in ail)
            {
                foreach (PerformerInstruction pi in ai.PerformerInstructions)
                {
                    // Clearing the consigner fields on the returned performer entries makes each
                    // one deliver to the performer itself.
                    if (pi.ConsignerOID > 0)
                    {
                        pi.ConsignerOID = 0;
                        pi.ConsignerPostOID = 0;
                    }
                }
            }
        }
        return ail;
    }

    #region 行为存储
    /// <summary>
    /// Returns 0 when ViewState holds nothing, such as in oldui mode or before the first load has
    /// stored the work item's process id.
    /// </summary>
    private long procOID
    {
        get
        {
            if (ViewState["procOID"] == null)
            {
                return 0;
            }
            return (long)ViewState["procOID"];
        }
        set
        {
            ViewState["procOID"] = value;
        }
    }	
    #endregion
}
