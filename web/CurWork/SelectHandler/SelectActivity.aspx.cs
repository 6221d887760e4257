/*
 * Lets the user choose performers for each next activity of a work assignment and submit the work
 * to one of those activities. Page_Load reads the assignment id and an activity instruction list
 * from session. On first load it records which activities already had performers and binds the
 * list to dlProcess. dlProcess_ItemDataBound renders each row, appends client-side JavaScript to
 * aijs and wires the select link. dlProcess_ItemCommand handles "Submit": it parses the posted
 * hidden performer field back into PerformerInstructions, checks the time limit and submits only
 * the clicked activity through HandlerBll, restoring the list if submission fails.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Engine.EAPI;
using norviNia.Utility;

/// <summary>
/// Implements IRequiresSessionState because the activity list is read from session on every
/// request.
/// </summary>
public class CurWork_SelectHandler_SelectActivity : BasePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Parsed from the request on every load; it is the suffix of the session key, the assignment
    /// passed to submission and e-mail, and an argument of the client post selector.
    /// </summary>
    private long AssignOID;

    protected HtmlHead Head1;
    protected CheckBox cbSMC;
    protected CheckBox chkSendEmail;
    protected DataList dlProcess;
    protected Label TipInfo;
    protected HtmlForm form1;

    /// <summary>
    /// Its CopyFiles method is handed to SubmitBizWork as the CopyFilesDelegate.
    /// </summary>
    FileWrite fw = new FileWrite();

    /// <summary>
    /// 获取或者设置环节执行人JS存储串形式。
    /// </summary>
    protected string aijs
    {
        get
        {
            // Returning an empty string when unset lets ItemDataBound append with += without a
            // null check; Page_Load clears it on first load before binding.
            if (ViewState["aijs"] == null)
                return "";
            else
                return ((string)ViewState["aijs"]);
        }
        set
        {
            ViewState["aijs"] = value;
        }
    }

    /// <summary>
    /// Loaded from session in Page_Load and indexed by DataList item index in both handlers, so its
    /// order must match the order it was bound in.
    /// </summary>
    ActivityInstructionList ActionList;

    /// <summary>
    /// Filled with TryParse, so a missing or non-numeric "bizdef" leaves 0; it is used only in the
    /// activity info link.
    /// </summary>
    long bizdefOID;

    /// <summary>
    /// "1" only when the query string value is exactly "1", otherwise "0"; protected so the markup
    /// can read it.
    /// </summary>
    protected string insbfrm = "0";

    /// <summary>
    /// One flag per ActionList entry: 1 if that activity had performers on first load, 0 if not. It
    /// is kept in view state, so on postbacks it still shows the original state rather than later
    /// selections.
    /// </summary>
    private int[] AlreadyHasPerformer
    {
        set
        {
            ViewState["AlreadyHasPerformer"] = value;
        }
        get
        {
            return (int[])ViewState["AlreadyHasPerformer"];
        }
    }

    # region you need Defined in every page
    /// <summary>
    /// 该属性用来取代：HttpContext.Current.Profile
    /// </summary>

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    #endregion

    /// <summary>
    /// Caches a department name path per department OID. Entries build up across rows during one
    /// binding, and each row re-emits every path collected so far.
    /// </summary>
    private Dictionary<long, string> dicDeptNamePaths = new Dictionary<long, string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Prevents cached copies so the page always reflects the current session list.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        long.TryParse(Request.QueryString["bizdef"], out bizdefOID);

        // AssignOID must be present in the request and numeric, or parsing fails before anything
        // else runs.
        this.AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());

        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }
        

        if (!Page.IsPostBack)
        {
            // Initialized only on first load, so the user's checkbox changes survive postbacks.
            NewAssistant.initSMSAndEmailCheckBoxState(cbSMC, chkSendEmail, AssignOID);
        }

        // The per-assignment key wins over the shared "mActionList" key; for example, AssignOID 42
        // looks up "submit_AIList_42" first.
        if (Session[string.Format("submit_AIList_{0}", AssignOID)] == null)
        {
            this.ActionList = (ActivityInstructionList)Session["mActionList"];
        }
        else
        {
            this.ActionList = (ActivityInstructionList)Session[string.Format("submit_AIList_{0}", AssignOID)];
        }

        if (!Page.IsPostBack)
        {

            aijs = "";

            // Sized to ActionList.Count so position i matches DataList item index i.
            AlreadyHasPerformer = new int[this.ActionList.Count];

            //遍历一下数组，是否具有指定的执行环节，用于设置指派人员时的判断是否有权限修改。
            for (int i = 0; i < this.ActionList.Count; i++)
            {
                ActivityInstruction curAI = ActionList[i];
                if (curAI.PerformerInstructions.Count > 0)
                {
                    AlreadyHasPerformer[i] = 1;
                }
                else
                {
                    AlreadyHasPerformer[i] = 0;
                }
            }
            
            // With more than two activities, rows are laid out three per line horizontally; two or
            // fewer use the DataList's default layout.
            if (ActionList.Count > 2)
            {
                dlProcess.RepeatDirection = RepeatDirection.Horizontal;
                dlProcess.RepeatColumns = 3;
            }
            this.dlProcess.DataSource = ActionList;
            this.dlProcess.DataBind();
        }
    }

    protected void dlProcess_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        ActivityInstruction ai1 = ActionList[e.Item.ItemIndex];

        DataTable dtPerson = new DataTable();

        Label txtPersonName = (Label)e.Item.FindControl("lblPersonName");
        Label lblProcess = (Label)e.Item.FindControl("lblProcess");

        HiddenField txtPerformer = (HiddenField)e.Item.FindControl("txtPersonName");
        HyperLink BtnSelect = (HyperLink)e.Item.FindControl("BtnSelect");
        HyperLink BtnActionInfo = (HyperLink)e.Item.FindControl("hlActivityName");
        if (BtnActionInfo != null)
        {
            // The name is cut to 30 characters with CutString before ReplaceForInnerText is
            // applied.
            BtnActionInfo.Text = NewAssistant.ReplaceForInnerText(CutString(ai1.ActivityName, 30));
            BtnActionInfo.NavigateUrl = string.Format("javascript:viewactinfo2({0}, '{1}')", bizdefOID, ai1.ActivityID);
        }

        if (txtPersonName != null)
        {
            string txtPerformerClientID = txtPerformer.ClientID;
            string BtnSelectClientID = BtnSelect.ClientID;

            // Keyed by ActivityID, these entries let client script find each activity's type,
            // hidden performer field and select link by client id.
            aijs += string.Format("aiSelActTypes['{0}'] = {1};", ai1.ActivityID, (int)ai1.ActivityType);

            aijs += string.Format("aiSelClientObjIDs['{0}'] = new Array('{1}', '{2}');", ai1.ActivityID, txtPerformerClientID, BtnSelectClientID);

            txtPersonName.Visible = false;
            BtnSelect.Visible = true;

            string PersonNameString = "";
            string TmpPerson = "";

            //标示打开的选择人员窗口时，是否需要取出按照部门审批模式，存储一个默认的部门。
            bool bMustSelDept = false;

            // Builds two strings. TmpPerson holds every performer as "postOID:performerOID:name"
            // joined by "|", the format dlProcess_ItemCommand parses back. PersonNameString shows
            // only the first two names.
            if (ai1.PerformerInstructions.Count > 0)
            {
                for (int i = 0; i < ai1.PerformerInstructions.Count; i++)
                {
                    PerformerInstruction pi = ai1.PerformerInstructions[i];

                    string CnName = NewAssistant.GetUserCnName(pi.PerformerOID);

                    string PersonID = string.Format("{0}:{1}:{2}", pi.PerformerPostOID, pi.PerformerOID, CnName); 
                        
                    if (TmpPerson == "")
                    {
                        TmpPerson = PersonID;
                    }
                    else
                    {
                        TmpPerson = TmpPerson + "|" + PersonID;
                    }
                    if (i < 2)
                    {
                        if (PersonNameString == "")
                        {
                            PersonNameString = CnName;
                        }
                        else
                        {
                            PersonNameString = PersonNameString + "，" + CnName;
                        }
                    }
                }

                // Example: with five performers A to E, the link reads "A，B…等共(5)位".
                if (ai1.PerformerInstructions.Count > 2)
                {
                    PersonNameString = PersonNameString + string.Format("…等共({0})位", ai1.PerformerInstructions.Count);
                }
            }
            
            
            txtPerformer.Value = TmpPerson;

            if (PersonNameString == "")
            {
                BtnSelect.Text = "选择用户";
            }
            else
            {
                BtnSelect.Text = PersonNameString;
            }

            // Only the Dept and BizDefOrBaseLine participant types force department-based
            // selection and emit a default department list; other types leave bMustSelDept false.
            switch (ai1.ActivityParticipantSettings.ParticipantType)
            {
                case ParticipantType.Dept:
                    bMustSelDept = true;

                    if (ai1.ActivityParticipantSettings.AdditionalData != null && ai1.ActivityParticipantSettings.AdditionalData.Length > 0)
                    {
                        // With several departments, builds a list like '12', '34' and resolves
                        // each department's name path once into the cache. If the lookup throws or
                        // returns an empty path, the OID itself is used as the name. A single
                        // department is emitted directly and is not added to the cache.
                        if (ai1.ActivityParticipantSettings.AdditionalData.Length > 1)
                        {
                            string TmpString = "";

                            foreach (long deptoid in ai1.ActivityParticipantSettings.AdditionalData)
                            {
                                if (TmpString == "")
                                {
                                    TmpString = string.Format("'{0}'", deptoid);
                                }
                                else
                                {
                                    TmpString += string.Format(", '{0}'", deptoid);
                                }

                                if (!dicDeptNamePaths.ContainsKey(deptoid))
                                {
                                    string deptnamepath = "";

                                    try
                                    {
                                        deptnamepath = norviNia.Core.PublicAssistant.GetDeptPath(deptoid, false);
                                    }
                                    catch
                                    {
                                        deptnamepath = "";
                                    }
                                    if (deptnamepath == "")
                                    {
                                        deptnamepath = deptoid.ToString();
                                    }
                                    dicDeptNamePaths[deptoid] = deptnamepath;
                                }
                            }
                            aijs += string.Format("aiSelDeptOIDs['{0}'] = new Array({1});", ai1.ActivityID, TmpString);
                        }
                        else
                        {
                            aijs += string.Format("aiSelDeptOIDs['{0}'] = new Array('{1}');", ai1.ActivityID, ai1.ActivityParticipantSettings.AdditionalData[0]);
                        }
                    }
                    else // 值是5000时，表达特殊的根路径部门OID，也有表示在线部门的意义。
                    {
                        aijs += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai1.ActivityID);
                    }
                    break;
                case ParticipantType.BizDefOrBaseLine:
                    bMustSelDept = true;
                    aijs += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai1.ActivityID);
                    break;
            }

            // Picks the client function for the select link. With no performers, the department
            // selector is used when bMustSelDept is set, otherwise the post selector. Preset
            // performers are only viewable unless the activity is customized and changeable; in
            // that case the department selector is used for department types or customized
            // activities, otherwise the post selector.
            string OpenSelUrl = "";

            if (ai1.PerformerInstructions.Count == 0)
            {
                if (bMustSelDept)
                {
                    OpenSelUrl = string.Format("onseluserfromdept('{0}')", ai1.ActivityID);
                }
                else
                {
                    OpenSelUrl = string.Format("onseluserfromposts({0}, '{1}', '{2}')",
                        e.Item.ItemIndex, ai1.ActivityID, AssignOID);
                }
            }
            else
            {
                if (AlreadyHasPerformer[e.Item.ItemIndex] == 1)
                {
                    if ((ai1.IsCustomizedPerformers == false)
                        || (ai1.IsCustomizedPerformers && ai1.IsCustomizedPerformersChangeable == false))
                    {
                        OpenSelUrl = string.Format("viewselusers('{0}')", ai1.ActivityID);
                    }
                    else
                    {
                        if (bMustSelDept)
                        {
                            OpenSelUrl = string.Format("onseluserfromdept('{0}')", ai1.ActivityID);
                        }
                        else if (ai1.IsCustomizedPerformers)
                        {
                            //为设定定制环节的情况，将默认部门设置为在线部门。
                            aijs += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai1.ActivityID);
                            OpenSelUrl = string.Format("onseluserfromdept('{0}')", ai1.ActivityID);
                        }
                        else
                        {
                            OpenSelUrl = string.Format("onseluserfromposts({0}, '{1}', '{2}')",
                                e.Item.ItemIndex, ai1.ActivityID, AssignOID);
                        }
                    }
                }
                else
                {
                    if (bMustSelDept)
                    {
                        OpenSelUrl = string.Format("onseluserfromdept('{0}')", ai1.ActivityID);
                    }
                    else if (AlreadyHasPerformer[e.Item.ItemIndex] == 1 && ai1.IsCustomizedPerformers)
                    {
                        //为设定定制环节的情况，将默认部门设置为在线部门。
                        aijs += string.Format("aiSelDeptOIDs['{0}'] = new Array('5000');", ai1.ActivityID);
                        OpenSelUrl = string.Format("onseluserfromdept('{0}')", ai1.ActivityID);
                    }
                    else
                    {
                        OpenSelUrl = string.Format("onseluserfromposts({0}, '{1}', '{2}')",
                            e.Item.ItemIndex, ai1.ActivityID, AssignOID);
                    }
                }
            }
            
            // The link runs the chosen client function through a javascript: URL.
            BtnSelect.NavigateUrl = string.Format("javascript:{0};", OpenSelUrl);

            //补充计算环节部门。
            foreach (long deptoid in dicDeptNamePaths.Keys)
            {
                // Backslashes are doubled so a path survives inside a single-quoted JavaScript
                // string literal.
                aijs += string.Format("aiSelDeptNamePaths['{0}'] = '{1}';", deptoid, dicDeptNamePaths[deptoid].Replace("\\", "\\\\"));
            }
        }

        if (lblProcess != null)
        {
            CurWorkBll curWorkBll = new CurWorkBll();
            // The row's type label comes from CurWorkBll.FormatActivityType.
            lblProcess.Text = curWorkBll.FormatActivityType(ai1.ActivityType);
        }

        TextBox txtLimitDate = (TextBox)e.Item.FindControl("txtLimitDate");
        TextBox txtLimitHour = (TextBox)e.Item.FindControl("txtLimitHour");
        TextBox txtLimitMinute = (TextBox)e.Item.FindControl("txtLimitMinute");

        Label lbLimitHour = (Label)e.Item.FindControl("lbLimitHour");
        Label lbLimitMinute = (Label)e.Item.FindControl("lbLimitMinute");

        // Limit-date controls are initialized only when the row template contains the date box.
        if (txtLimitDate != null)
        {
            NewAssistant.initLimitDateUI(ai1, ref txtLimitDate, ref txtLimitHour, ref lbLimitHour, ref txtLimitMinute, ref lbLimitMinute);
        }
    }

    protected void dlProcess_ItemCommand(object source, DataListCommandEventArgs e)
    {
        ActivityInstruction ai = ActionList[e.Item.ItemIndex];

        // Only the "Submit" command is handled; other commands do nothing.
        if (e.CommandName == "Submit")
        {
            //在提交之前，先更新一遍所有环节执行人的按钮选择状态
            HiddenField txtPerformer = null;
            HyperLink BtnSelect = null;
            // Rebuilds every row's link text from its posted hidden field, using the same
            // two-names-plus-count format as ItemDataBound. This keeps the labels in step with the
            // selections even if this submission returns early.
            foreach (DataListItem item in dlProcess.Items)
            {
                if (item.ItemType == ListItemType.Item || item.ItemType == ListItemType.AlternatingItem)
                {
                    txtPerformer = (HiddenField)item.FindControl("txtPersonName");
                    BtnSelect = (HyperLink)item.FindControl("BtnSelect");
                    if (txtPerformer != null && BtnSelect != null && txtPerformer.Value != "")
                    {
                        string[] performers = txtPerformer.Value.Split('|');
                        BtnSelect.Text = "";
                        for (int k = 0; k < performers.Length; k++)
                        {
                            if (k >= 2)
                            {
                                break;
                            }
                            string[] performerFields = performers[k].Split(':');
                            // Each entry is expected to have at least three colon-separated
                            // fields, with the display name third.
                            string personName = performerFields[2];
                            if (BtnSelect.Text == "")
                            {
                                BtnSelect.Text = personName;
                            }
                            else
                            {
                                BtnSelect.Text = BtnSelect.Text + "，" + personName;
                            }
                        }
                        if (performers.Length > 2)
                        {
                            BtnSelect.Text += string.Format("…等共({0})位", performers.Length);
                        }
                    }

                }
            }

            txtPerformer = (HiddenField)e.Item.FindControl("txtPersonName");

            // The performer list is replaced only when the activity had no performers on first
            // load, or is customized and changeable. Otherwise the preset performers are kept and
            // the hidden field is ignored.
            if (AlreadyHasPerformer[e.Item.ItemIndex] == 0
                || (ai.IsCustomizedPerformers && ai.IsCustomizedPerformersChangeable))
            {
                ai.PerformerInstructions.Clear();
                if (txtPerformer.Value != "")
                {
                    // Example: "10:200:A|11:201:B" yields two instructions, post 10 with performer
                    // 200 and post 11 with performer 201; the name field is not used.
                    if (txtPerformer.Value.IndexOf('|') > 0)
                    {
                        string[] performers = txtPerformer.Value.Split('|');
                        foreach (string performer in performers)
                        {
                            string[] performerFields = performer.Split(':');

                            PerformerInstruction pi = new PerformerInstruction();
                            pi.PerformerPostOID = Convert.ToInt64(performerFields[0].ToString());
                            pi.PerformerOID = Convert.ToInt64(performerFields[1].ToString());
                            ai.PerformerInstructions.Add(pi);
                        }
                    }
                    else
                    {
                        string[] performerFields = txtPerformer.Value.Split(':');

                        PerformerInstruction pi = new PerformerInstruction();
                        pi.PerformerPostOID = Convert.ToInt64(performerFields[0].ToString());
                        pi.PerformerOID = Convert.ToInt64(performerFields[1].ToString());
                        ai.PerformerInstructions.Add(pi);
                    }
                }
            }

            if (ai.PerformerInstructions.Count > 0)
            {
                //处理限时办结
                TextBox txtLimitDate = (TextBox)e.Item.FindControl("txtLimitDate");
                TextBox txtLimitHour = (TextBox)e.Item.FindControl("txtLimitHour");
                TextBox txtLimitMinute = (TextBox)e.Item.FindControl("txtLimitMinute");

                // Stays MinValue when the row has no date box; only a result other than MinValue
                // is checked against the minimum.
                DateTime dateLimit = DateTime.MinValue;

                if (txtLimitDate != null)
                {
                    dateLimit = NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);
                    if (dateLimit != DateTime.MinValue)
                    {
                        // The deadline must be at least MinTimeLimitInMinutes ahead of now,
                        // defaulting to 0. For example, with 30 configured and the time now 10:00,
                        // a 10:20 deadline is rejected and nothing is submitted.
                        if (dateLimit < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
                        {
                            TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";
                            Alert(TipInfo.Text);
                            return;
                        }
                    }
                }

                //取得短信、邮件是否选择状态
                bool isSms = this.cbSMC.Checked;

                HandlerBll handler = new HandlerBll();

                //发送之前，先缓存此时修改前的ActionList的值
                ActivityInstructionList formerActionList = new ActivityInstructionList();
                foreach (ActivityInstruction formerai in this.ActionList)
                {
                    formerActionList.Add(formerai);
                }

                // The list is cut down to the clicked activity, so only that row is submitted.
                this.ActionList.Clear();

                //设置后，再添加修改后的信息
                ai.LimitDate = dateLimit;
                this.ActionList.Add(ai);

                CurWorkBll curBll = new CurWorkBll();
                //是否发送成功
                if (handler.SubmitBizWork(AssignOID, this.ActionList, isSms, new CopyFilesDelegate(fw.CopyFiles)))
                {
                    // After success, editing is ended, an e-mail is registered if requested, and
                    // the tip is built from the submitted list plus any auto-accept message.
                    NewAssistant.TryEndEditWork(handler, AssignOID, true, false);

                    //发送邮件
                    if (this.chkSendEmail.Checked)
                    {
                        handler.RegEmail(AssignOID, 0, MessageSourceType.ToApproval);
                    }

                    // The verbatim string keeps a literal backslash-n, which the JavaScript string
                    // in ShowMessage turns into line breaks.
                    string tip = @"工作已提交至：\n\n";
                    tip += curBll.FromatWorkTip(this.ActionList, false);
                    string sResult = handler.checkAndAutoAccept(AssignOID, false);

                    if (sResult != null)
                    {
                        tip += BaseHelper.WebGetJsAlertMsgString("\r\n" + sResult, false);
                    }

                    // The tip is placed inside a single-quoted JavaScript call to ShowMessage.
                    ClientScript.RegisterClientScriptBlock(GetType(), "ShowMessage", "ShowMessage('" + tip + "')", true);
                }
                else
                {
                    // On failure, the handler's error is shown and the list is rebuilt from the
                    // saved copy so the page can be submitted again.
                    TipInfo.Text = handler.Error;
                    Alert(TipInfo.Text);

                    //将修改后的Action从列表中移除，将其修改前的值重新添加到此列表中。
                    this.ActionList.Clear();

                    foreach (ActivityInstruction formerai in formerActionList)
                    {
                        this.ActionList.Add(formerai);
                    }
                }
            }
            else
            {
                // Reached when the clicked activity ends up with no performers, either none preset
                // or an empty hidden field.
                TipInfo.Text = "请为所要执行的环节选择处理人！";

                Alert(TipInfo.Text);

            }
        }
    }

}
