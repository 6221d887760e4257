/*
 * Lets the user choose who performs one activity of a workflow work item, picking among the users
 * of a set of allowed posts, and then either submits the work item or hands the choice back to
 * client script. Page_Load reads the query string, takes the activity list from session, and on
 * first load works out the allowed posts once and keeps them in ViewState. bindusers then loads
 * the users of those posts and binds the grid, and CtrlGrid_RowDataBound renders each post's users
 * as checkboxes (multiple selection) or radio inputs (single selection). btnSubmit_Click turns the
 * checked or posted "postOID:userOID" values into performer instructions. The user table must be
 * loaded before the grid binds, because the row handler reads it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.SessionState;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Meta.Global;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Console;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core;
using norviNia.Utility;

public partial class CurWork_SelectHandler_SpecifiedPostSelectSingle : BasePage, IRequiresSessionState
{
    /// <summary>
    /// Work item assignment id from the request. It stays 0 when absent, and in multiple selection
    /// no performer instructions are added while it is 0.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// Position of the edited activity in ActionList. It stays 0 unless the request carries Index.
    /// </summary>
    private int Index;
    /// <summary>
    /// True when the page submits the work item itself. It turns false when the request carries
    /// Index, and the page then only returns the chosen performers to client script through
    /// ReturnValue.
    /// </summary>
    protected bool issubmit = true;
    ActivityInstructionList ActionList;
    private FileWrite fw = new FileWrite();
    private string value;
    protected string actDisplay = "none";

    protected string insbfrm = "0";

    /// <summary>
    /// Post ids whose users may be chosen. They live in ViewState so that postbacks, including the
    /// checks in IsOfferedChoice, see the list computed on first load; null means nothing was
    /// stored.
    /// </summary>
    private long[] ArrPost
    {
        get
        {
            if (this.ViewState["SpecifiedPostSelectSingle.ArrPost"] == null)
            {
                return null;
            }
            else
            {
                return (long[])this.ViewState["SpecifiedPostSelectSingle.ArrPost"];
            }
        }
        set { this.ViewState["SpecifiedPostSelectSingle.ArrPost"] = value; }
    }

    /// <summary>
    /// A value of 1 from the "multi" query parameter forces checkbox mode even when the activity is
    /// single selection. It is read only when Index is present.
    /// </summary>
    private int forceMultiSel;
    /// <summary>
    /// Users of the posts in ArrPost with online information. It is filled only by bindusers, so on
    /// a postback that does not rebind it stays null.
    /// </summary>
    private DataTable _postsUsersWithOnlineInfo;
    /// <summary>
    /// Set to false by forwork=1. While true, or in multiple selection, users are listed regardless
    /// of off-job state, and the on-job selection button stays hidden.
    /// </summary>
    private bool doNotCheckOffJob = true;//是否直接不考虑离线状态
    /// <summary>
    /// Session key prefix built as "ActivityID_AssignOID". It scopes the preselected user list to
    /// one activity of one assignment.
    /// </summary>
    private string _skpre = "";


    protected void Page_Load(object sender, EventArgs e)
    {

        // Both cache headers are set so the browser re-requests the picker each time instead of
        // showing a stale user list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }
        if (Request.QueryString["forwork"] == "1")
        {
            doNotCheckOffJob = false;
        }

        // AssignOID must be parsed before the session lookup below, because the session key
        // depends on it.
        if (Request["AssignOID"] != null)
        {
            AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        }
        if (Request["Index"] != null)
        {

            // Supplying Index switches the page into picker mode. The multi flag is parsed only
            // here, so forceMultiSel stays 0 in submit mode.
            int.TryParse(Request.QueryString["multi"], out forceMultiSel);
            issubmit = false;
            Index = Convert.ToInt16(Request["Index"].ToString());
            btnSubmit.ImageUrl = "~/Images/CurWork/确定.gif";

        }

        // A list stored for this assignment under "submit_AIList_{AssignOID}" takes precedence;
        // otherwise the shared "mActionList" entry is used.
        if (Session["submit_AIList_" + AssignOID] == null)
            ActionList = (ActivityInstructionList)Session["mActionList"];
        else
            ActionList = (ActivityInstructionList)Session["submit_AIList_" + AssignOID];


        // In single selection the radio inputs are raw HTML named radSlectUser, so the choice
        // arrives only as this posted form value, in the form "postOID:userOID".
        value = Request.Form.Get("radSlectUser");

        long bizdefoid;
        long.TryParse(Request.QueryString["bizdef"], out bizdefoid);
        // A positive bizdef shows a link to the activity details, passing the business definition
        // id and the activity id to the viewactinfo2 script.
        if (bizdefoid > 0)
        {
            actDisplay = "block";
            hlActivityName.Text = NewAssistant.ReplaceForInnerText(this.ActionList[Index].ActivityName);
            hlActivityName.NavigateUrl =
                string.Format("javascript:viewactinfo2({0}, '{1}')", bizdefoid, this.ActionList[Index].ActivityID);
        }

        if (!IsPostBack)
        {
            NewAssistant.initSMSAndEmailCheckBoxState(cbSMC, chkSendEmail, AssignOID);
        }


        HandlerBll bll = new HandlerBll();
        WorkItem w = bll.GetWorkItem(AssignOID, false, false, false);
        DataTable dt = new DataTable();
        ActivityInstruction ins = this.ActionList[Index];
        // Example: activity "A1" with assignment 42 gives the prefix "A1_42", so the preselection
        // list is read from session key "A1_42seluserposts".
        _skpre = string.Format("{0}_{1}", ins.ActivityID, AssignOID);
        if (!IsPostBack)
        {
            // The configured candidate posts are the starting point, and the steps below may
            // narrow or replace them.
            this.ArrPost = ins.ActivityParticipantSettings.AdditionalData;
            long postOID = 0;
            // The reference post comes from the work item. Performer bound prefers the consigner's
            // post when one is set. Any other bound leaves postOID at 0, which skips the narrowing
            // below.
            switch (ins.ActivityParticipantSettings.ParticipantBound)
            {
                case ParticipantBound.Initiator:
                    postOID = w.InitiatorPostOID;
                    break;
                case ParticipantBound.Performer:
                    if (w.ConsignerPostOID == 0)
                    {
                        postOID = w.PerformerPostOID;
                    }
                    else
                    {
                        postOID = w.ConsignerPostOID;
                    }
                    break;
            }
            //岗位限制处理,如果设置了有可选的岗位，但是最后可选的岗位列表是空表示没有交集
            //，流程执行时将异常。，如果正常情况下不应出现可选的岗位列表为空或者列表只有1项且岗位
            //OID为0.
            if (postOID != 0
                && this.ArrPost != null
                && this.ArrPost.Length > 0)
            {
                // GetDealPostList narrows the configured posts against the reference post. An
                // empty result, or a single 0 entry, is treated as "no restriction" and cleared,
                // so the participant-type fallback below can fill the list.
                this.ArrPost = PostBll.GetDealPostList(this.ArrPost,
                    postOID);
                if (this.ArrPost.Length == 0)
                {
                    this.ArrPost = null;
                }
                else if (this.ArrPost.Length == 1
                    && this.ArrPost[0] == 0)
                {
                    this.ArrPost = null;
                }
            }

            string tipInfo = "";
            // Each participant type that relates to the initiator's or performer's post loads
            // related posts into dt and sets a matching tip. The current-user and department types
            // leave dt empty and the tip blank.
            switch (ActionList[Index].ActivityParticipantSettings.ParticipantType)
            {
                case ParticipantType.InitiatorSuperiorPost:
                    dt = PostBll.GetAllSupPost(w.InitiatorPostOID);
                    tipInfo = "找不到发起人的上级岗位或其上级岗位中没有设置用户。";
                    break;
                case ParticipantType.InitiatorSamePost:
                    dt = PostBll.GetSamePost(w.InitiatorPostOID);
                    tipInfo = "找不到发起人的同级岗位或其同级岗位中没有设置用户。";
                    break;
                case ParticipantType.InitiatorSubordinatePost:
                    dt = PostBll.GetAllDownPost(w.InitiatorPostOID);
                    tipInfo = "找不到发起人的下级岗位或其下级岗位中没有设置用户。";
                    break;
                case ParticipantType.PerformerSuperiorPost:
                    dt = PostBll.GetAllSupPost(w.PerformerPostOID);
                    tipInfo = "找不到上一环节执行人的上级岗位或其上级岗位中没有设置用户。";
                    break;
                case ParticipantType.PerformerSamePost:
                    dt = PostBll.GetSamePost(w.PerformerPostOID);
                    tipInfo = "找不到上一环节执行人的同级岗位或其同级岗位中没有设置用户。";
                    break;
                case ParticipantType.PerformerSubordinatePost:
                    dt = PostBll.GetAllDownPost(w.PerformerPostOID);
                    tipInfo = "找不到上一环节执行人的下级岗位或其下级岗位中没有设置用户。";
                    break;
                case ParticipantType.InitiatorDirectSuperior:
                    dt = PostBll.GetSupPost(w.InitiatorPostOID);
                    tipInfo = "找不到发起人的直接上级主管。";
                    break;
                case ParticipantType.PerformerDirectSuperior:
                    dt = PostBll.GetSupPost(w.PerformerPostOID);
                    tipInfo = "找不到上一环节执行人的直接上级主管。";
                    break;
                case ParticipantType.Current:
                    break;
                case ParticipantType.InitiatorCurrentDept:
                    break;
                case ParticipantType.InitiatorUpDeptOne:
                    break;
                case ParticipantType.InitiatorUpDeptTwo:
                    break;
                case ParticipantType.InitiatorUpDeptThree:
                    break;
                case ParticipantType.InitiatorUpDeptFour:
                    break;
                case ParticipantType.InitiatorUpDeptFive:
                    break;
            }

            // The fallback posts from dt are used only when no configured posts survived. Each
            // row's "oid" column becomes one entry of ArrPost.
            if (ArrPost == null || ArrPost.Length == 0)
            {
                if (dt.Rows.Count > 0)
                {
                    ArrPost = new long[dt.Rows.Count];
                    int index = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        ArrPost[index] = Convert.ToInt64(row["oid"].ToString());
                        index++;
                    }
                }
            }
            // With no posts at all, submission is hidden and the tip asks for the workflow and
            // post setup to be checked; otherwise the grid is bound.
            if (ArrPost == null || ArrPost.Length == 0)
            {
                this.btnSubmit.Visible = false;
                TipInfo.Text = tipInfo + " 请联系管理员检查流程及岗位设置。";
            }
            else
            {
                bindusers();
            }
        }
        if (issubmit)
        {
            // The time-limit inputs are filled from the activity only in submit mode and only on
            // first load, so values the user typed survive postbacks.
            if (!IsPostBack)
            {
                NewAssistant.initLimitDateUI(this.ActionList[Index], ref txtLimitDate, ref txtLimitHour,
    ref lbLimitHour, ref txtLimitMinute, ref lbLimitMinute);

            }
        }

        // Selecting on-job users applies only to checkbox mode and only when off-job state is
        // checked, that is when forwork=1.
        btnSelOnJobUsers.Visible =
            (ins.ActivityType == ActivityType.MultipleSelection || forceMultiSel == 1) && !doNotCheckOffJob;
    }
    protected string GetDeptUpByPost(long PostOID)
    {
        string deptstr = PostBll.GetDepUpPathByPost(PostOID);
        return deptstr;
    }

    protected string GetPostNameByOID(long PostOID)
    {
        string postname = norviNia.Web.Business.Console.PostBll.GetPostNameByOID(PostOID);
        return postname;
    }
    /// <summary>
    /// Renders the users of one post into the third cell of a grid row. The row's data item is a
    /// post id from ArrPost.
    /// </summary>
    protected void CtrlGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (_postsUsersWithOnlineInfo == null)
            {
                e.Row.Cells[2].Text = "取得的用户表为空。";
                return;
            }
            long postOID = (long)e.Row.DataItem;
            // Off-job users are kept when doNotCheckOffJob is set or in checkbox mode.
            // IsOfferedChoice uses the same condition, so validation accepts exactly the users
            // shown here.
            DataView view = NewAssistant.GetPostUsersDataViewByOffJobStateAndPriority(_postsUsersWithOnlineInfo,
                postOID, doNotCheckOffJob || ActionList[Index].ActivityType == ActivityType.MultipleSelection ||
                forceMultiSel == 1, false);
            if (view.Count > 0)
            {
                if (ActionList[Index].ActivityType == ActivityType.MultipleSelection || forceMultiSel == 1)
                {
                    CheckBoxList ck = (CheckBoxList)e.Row.Cells[2].FindControl("cbluser");
                    ck.CssClass = "userlistcontrol";
                    ck.Visible = true;
                    // More than 10 users are laid out in 6 vertical columns to keep long lists
                    // compact.
                    if (view.Count > 10)
                    {
                        ck.RepeatColumns = 6;
                        ck.RepeatDirection = RepeatDirection.Vertical;
                    }
                    foreach (DataRowView drv in view)
                    {
                        ListItem item = new ListItem();
                        item.Text = drv["name"].ToString();
                        // The value "postOID:userOID" keeps the post with the user, since the same
                        // user can appear under several posts. btnSubmit_Click and
                        // btnSelOnJobUsers_Click split it on ':'.
                        item.Value = postOID + ":" + drv["oid"].ToString();
                        string addStr = NewAssistant.GetUserNameElementAttrForSelection(drv.Row, true);
                        if (!string.IsNullOrEmpty(addStr))
                        {
                            item.Text = string.Format("<span {0}>{1}</span>", addStr,
                                drv["name"]);
                        }
                        // The session preselection is applied only on first load. On postbacks the
                        // checkbox list restores the user's own choices.
                        if (!IsPostBack)
                        {
                            if (selectedUserPost.contains(selectedUserPostList, Convert.ToInt64(drv["oid"]), postOID))
                            {
                                item.Selected = true;
                            }
                        }

                        ck.Items.Add(item);
                    }

                }
                else
                {
                    //只能单选
                    foreach (DataRowView drv in view)
                    {
                        // The id joins the user and post ids so that each label's for attribute
                        // points at its own radio input.
                        string controlID = "rd" + drv["oid"].ToString() + drv["postoid"].ToString();
                        //已选中
                        string str = "";
                        // On first load the session preselection decides the checked radio. On a
                        // postback, such as a rebind after a validation error, the value posted in
                        // radSlectUser is re-checked instead, so the user's choice is not lost.
                        if (!IsPostBack)
                        {
                            if (selectedUserPost.contains(selectedUserPostList, Convert.ToInt64(drv["oid"]), postOID))
                            {
                                str = "checked";
                            }
                        }
                        else if (value == postOID.ToString() + ":" + drv["oid"].ToString())
                        {
                            str = "checked";
                        }
                        string addStr = NewAssistant.GetUserNameElementAttrForSelection(drv.Row, true);

                        // The radio inputs are written as plain markup into the cell text. They
                        // are not server controls, so their choice is read back only from
                        // Request.Form in Page_Load.
                        e.Row.Cells[2].Text += "<input runat=\"server\" name=\"radSlectUser\" id=\"" + controlID +
                            "\" value=\"" + postOID + ":" + drv["oid"].ToString() + "\" type=\"radio\" " + str +
                            " style=\"cursor: hand;\" /><label for=\"" + controlID + "\" " + addStr +
                            " style=\"cursor: hand;\">" + drv["name"].ToString() + "</label>";
                    }
                }
            }
            else
            {
                e.Row.Cells[2].Text = "岗位下没有执行人！";
            }
        }
    }

    /// <summary>
    /// 按下选择在岗人员按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSelOnJobUsers_Click(object sender, EventArgs e)
    {
        //全选
        if (ActionList[Index].ActivityType == ActivityType.MultipleSelection || forceMultiSel == 1)
        {
            List<long> existedUser = new List<long>();
            foreach (GridViewRow row in CtrlGrid.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    CheckBoxList ck = (CheckBoxList)row.FindControl("cbluser");
                    if (ck != null && ck.Items.Count > 0)
                    {
                        foreach (ListItem li in ck.Items)
                        {
                            if (li.Enabled)
                            {
                                long userOID = long.Parse(li.Value.Split(':')[1]);
                                if (existedUser.Contains(userOID))
                                {
                                    li.Selected = false;
                                }
                                else
                                {
                                    li.Selected = true;
                                    existedUser.Add(userOID);
                                }
                            }
                        }
                    }

                }
            }
        }
    }
    /// <summary>
    /// Preselected user and post pairs kept in session under the _skpre key. When nothing is
    /// stored, an empty list is returned and nothing is preselected.
    /// </summary>
    private List<selectedUserPost> selectedUserPostList
    {
        get
        {
            if (Session[_skpre + "seluserposts"] == null)
            {
                return new List<selectedUserPost>();
            }
            return (List<selectedUserPost>)Session[_skpre + "seluserposts"];
        }
    }
    protected void btnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // A limit of DateTime.MinValue means no limit was entered and skips the check. Otherwise
        // the limit must be at least MinTimeLimitInMinutes (default 0) past the current time.
        DateTime limitDate = NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);
        if (limitDate != DateTime.MinValue)
        {
            if (limitDate < DateTime.Now.AddMinutes(NewAssistant
                .ParseConfigInt32("MinTimeLimitInMinutes", 0)))
            {
                this.TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";
                // The grid is rebound before returning so the radio markup, which is not kept
                // across postbacks, is rendered again.
                bindusers();
                return;
            }
        }

        HandlerBll bll = new HandlerBll();
        bool isSMC = cbSMC.Checked;
        string retVal;
        if (ActionList[Index].ActivityType == ActivityType.MultipleSelection || forceMultiSel == 1)
        {
            bool anySelected = false;
            // The activity's performer list is cleared first, so the checked boxes fully replace
            // any earlier performers.
            ActionList[Index].PerformerInstructions.Clear();
            retVal = "";
            foreach (GridViewRow row in this.CtrlGrid.Rows)
            {
                CheckBoxList PostList = (CheckBoxList)row.Cells[1].FindControl("cbluser");
                foreach (ListItem li in PostList.Items)
                {
                    if (li.Selected)
                    {
                        string[] PostInfo = li.Value.Split(':');
                        anySelected = true;
                        if (AssignOID != 0)
                        {
                            PerformerInstruction upInstruction = new PerformerInstruction();
                            upInstruction.PerformerPostOID = Convert.ToInt64(PostInfo[0].ToString());
                            upInstruction.PerformerOID = Convert.ToInt64(PostInfo[1].ToString());
                            ActionList[Index].PerformerInstructions.Add(upInstruction);
                        }
                        string user = UserBll.GetUserCNNameByOid(Convert.ToInt64(PostInfo[1].ToString()));

                        // The return string joins "post:user:name" triples with '|'. Example: two
                        // checked users give "100:7:NameA|200:9:NameB".
                        if (retVal == string.Empty)
                        {
                            retVal = PostInfo[0].ToString() + ":" + PostInfo[1].ToString() + ":" +
                                     user;
                        }
                        else
                        {
                            retVal += "|" + PostInfo[0].ToString() + ":" + PostInfo[1].ToString() +
                                      ":" + user;
                        }
                    }
                }
            }
            if (anySelected)
            {
                if (issubmit)
                {
                    ActionList[Index].LimitDate = limitDate;
                    // SubmitBizWork receives the whole activity list, so the performer and limit
                    // changes to this activity take effect only through this call.
                    if (bll
                        .SubmitBizWork(AssignOID, ActionList, isSMC, fw.CopyFiles))
                    {
                        // After a successful submit, editing is ended, the optional email is
                        // registered, and the script shows a summary of where the work went,
                        // including any auto-accept message.
                        NewAssistant.TryEndEditWork(bll, AssignOID, true);
                        #region "如果勾选邮件提醒，则发送邮件"

                        if (chkSendEmail.Checked)
                        {
                            bll.RegEmail(AssignOID, 0, MessageSourceType.SubmitBizWork);
                        }
                        #endregion
                        CurWorkBll cwbll = new CurWorkBll();
                        string tipInfo = "工作已提交至：\\n\\n";

                        tipInfo += cwbll.FromatWorkTip(ActionList, false);
                        string info1 = bll.checkAndAutoAccept(AssignOID);
                        if (info1 != null)
                        {
                            tipInfo +=
                                BaseHelper.WebGetJsAlertMsgString("\r\n" + info1, false);
                        }
                        ClientScript.RegisterClientScriptBlock(GetType(), "ShowMessage",
                             "ShowMessage('" + tipInfo + "')",
                             true);
                        return;
                    }
                    // On failure the business layer's error is shown and the grid rebound so the
                    // user can retry.
                    TipInfo.Text = bll.Error;
                    bindusers();
                }
                else
                {
                    //提交办理人
                    ClientScript.RegisterClientScriptBlock(GetType(), "ReturnValue",
                         "ReturnValue('" + HttpUtility.JavaScriptStringEncode(retVal) + "')",
                         true);
                    return;
                }
            }
            else if (!anySelected)
            {
                TipInfo.Text = "请至少为下一环节选择一位处理人！";
                bindusers();
                return;
            }
        }

        else
        {
            // The posted value is accepted only if IsOfferedChoice confirms that the pair was
            // actually among the listed options.
            if (value != null && IsOfferedChoice(value))
            {
                string[] PostInfo = value.Split(':');
                PerformerInstruction upInstruction = new PerformerInstruction();
                upInstruction.PerformerPostOID = Convert.ToInt64(PostInfo[0].ToString());
                upInstruction.PerformerOID = Convert.ToInt64(PostInfo[1].ToString());
                // In single selection the chosen user replaces any earlier performers of this
                // activity.
                ActionList[Index].PerformerInstructions.Clear();
                ActionList[Index].PerformerInstructions.Add(upInstruction);
                if (issubmit)
                {
                    ActionList[Index].LimitDate = limitDate;
                    if (bll
                        .SubmitBizWork(AssignOID, ActionList, isSMC, fw.CopyFiles))
                    {
                        NewAssistant.TryEndEditWork(bll, AssignOID, true);
                        #region "如果勾选邮件提醒，则发送邮件"

                        if (chkSendEmail.Checked)
                        {
                            bll.RegEmail(AssignOID, 0, MessageSourceType.SubmitBizWork);
                        }
                        #endregion
                        CurWorkBll cwbll = new CurWorkBll();
                        string tipInfo = "工作已提交至：\\n\\n";

                        tipInfo += cwbll.FromatWorkTip(ActionList, false);
                        string info1 = bll.checkAndAutoAccept(AssignOID);
                        if (info1 != null)
                        {
                            tipInfo +=
                                BaseHelper.WebGetJsAlertMsgString("\r\n" + info1, false);
                        }
                        ClientScript.RegisterClientScriptBlock(GetType(), "ShowMessage",
                            "ShowMessage('" + tipInfo + "')",
                            true);
                        return;
                    }
                    TipInfo.Text = bll.Error;
                    bindusers();
                }
                else
                {
                    // In picker mode the user's name is appended, so the script receives
                    // "post:user:name", the same shape as one multiple-selection entry.
                    string user = UserBll.GetUserCNNameByOid(Convert.ToInt64(PostInfo[1].ToString()));
                    value += ":" + user;
                    ClientScript.RegisterClientScriptBlock(GetType(), "ReturnValue",
                         "ReturnValue('" + HttpUtility.JavaScriptStringEncode(value) + "')",
                         true);
                    return;
                }
            }
            else
            {
                // Reached when nothing was posted or the posted pair was rejected. Rebinding
                // redraws the radio list.
                TipInfo.Text = "请选择一个处理人！";
                bindusers();
            }
        }
    }

    /// <summary>
    /// Returns true only for a string of exactly two numeric parts whose post is in ArrPost and
    /// whose user is listed under that post with the grid's filter. Example: "100:7" passes when
    /// post 100 is allowed and user 7 is shown under it; "100:7:x" fails on its part count.
    /// </summary>
    private bool IsOfferedChoice(string choice)
    {
        string[] parts = choice.Split(':');
        long postOID;
        long userOID;
        if (parts.Length != 2 || !long.TryParse(parts[0], out postOID) || !long.TryParse(parts[1], out userOID))
        {
            return false;
        }
        if (ArrPost == null || Array.IndexOf(ArrPost, postOID) < 0)
        {
            return false;
        }
        // The user table is loaded again here because _postsUsersWithOnlineInfo is filled only
        // when the grid binds.
        DataTable users = PostBll.GetUsersByPostsWithOnlineInfo(ArrPost);
        if (users == null)
        {
            return false;
        }
        DataView view = NewAssistant.GetPostUsersDataViewByOffJobStateAndPriority(users,
            postOID, doNotCheckOffJob || ActionList[Index].ActivityType == ActivityType.MultipleSelection ||
            forceMultiSel == 1, false);
        foreach (DataRowView drv in view)
        {
            if (drv["oid"].ToString() == userOID.ToString())
            {
                return true;
            }
        }
        return false;
    }

    private void bindusers()
    {
        // The user table must be loaded before DataBind, because CtrlGrid_RowDataBound reads it
        // for each row and shows an error text when it is null.
        CtrlGrid.DataSource = ArrPost;
        _postsUsersWithOnlineInfo = PostBll.GetUsersByPostsWithOnlineInfo(ArrPost);
        CtrlGrid.DataBind();

    }
}
