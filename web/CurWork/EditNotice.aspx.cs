/*
 * Shows one free-flow work item, chosen by the AssignOID query value, and lets the current user
 * edit it and save, submit, finish or send it back. Page_Load runs on every request: it reloads
 * WkItem through hdbll and sets the ReadOnly mode, the trace grid, the limit-date display and the
 * list of sending performers. The labels, dropdowns and buttons are filled only on the first
 * request. Each action handler calls NewAssistant.TryStartEditWork, then SaveWorkInfo, then its
 * own step, and usually ends with TryEndEditWork; Submit and Back skip that end call after they
 * open a follow-up window. The handlers rely on AssignOID, UserOID, WkItem and procLimitDTStr,
 * which Page_Load sets before any postback event runs.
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
using System.Drawing;
using System.Collections.Generic;

using norviNia.Web.Business.CurWork;
using norviNia.Core;
using norviNia.Core.Engine.EAPI;
using norviNia.Core.Engine;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.FileOperation;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta;
using norviNia.Core.Meta.EAPI;
using norviNia.EForm.Handler;

using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Utility;

public partial class CurWork_EditNotice : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    /// <summary>
    /// Filled with AssignOID on every request; txtProcessOID below gets WkItem.ProcessOID in the
    /// same way.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtAssignOID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtProcessOID;
    /// <summary>
    /// Read only in btnFinish_Click. When it is not empty it is parsed with Convert.ToInt64 and
    /// passed to UpdateNoticeDraft as the user OID, so a non-numeric value throws there.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtNoticeUser;
    /// <summary>
    /// Holds the stored delay reason on first load; SaveWorkInfo trims it and passes it as the
    /// delay reason on both of its save paths.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDelay;
    /// <summary>
    /// Set to "延迟" on first load when a delay reason is already stored, or when there is an
    /// activity limit and the current time is past it.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDelayFlag;
    /// <summary>
    /// "true" when the work item is the first activity and the draft fields are editable, "false"
    /// when it is a later activity; it is left unset in read-only mode.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidIsFirst;
    
    //##################按钮的定义##################
    //编辑按钮
    protected System.Web.UI.WebControls.ImageButton btnEdit;
    //保存按钮
    protected System.Web.UI.WebControls.ImageButton BtnSave;
    //退回，撤销
    protected System.Web.UI.WebControls.ImageButton btnBack;
    //转办，传阅
    protected System.Web.UI.WebControls.ImageButton BtnSubmit;
    //结办
    protected System.Web.UI.WebControls.ImageButton btnFinish;

    protected System.Web.UI.HtmlControls.HtmlGenericControl labCountDown;
    //##################文本框##################
    protected System.Web.UI.WebControls.TextBox txtCountDown;
    //编辑标记图片
    protected System.Web.UI.WebControls.Image ImgEdit;
    //保密标记文本
    protected System.Web.UI.WebControls.Label labSecrecyLevel;
    //主题文本框
    protected System.Web.UI.WebControls.TextBox txtSubject;
    //文件分类选择列表
    protected System.Web.UI.WebControls.DropDownList ddlCatalog;

    /// <summary>
    /// Shown in place of ddlCatalog when the page is read-only or the item is not the first
    /// activity; its text is the department name for ArchivesCatalogOID.
    /// </summary>
    protected Label lbCatalog;
    //业务特征文本框
    protected System.Web.UI.WebControls.Label labBizCharacter;
    /// <summary>
    /// Shows the name of WkItem.DeptCatalogOID and replaces ddlDeptCatalog under the same
    /// conditions as lbCatalog.
    /// </summary>
    protected System.Web.UI.WebControls.Label labDeptCatalogOID;
    

    //部门分类选择列表
    protected System.Web.UI.WebControls.DropDownList ddlDeptCatalog;
    //拟稿人显示文本
    protected System.Web.UI.WebControls.Label lbBeginner;
    //拟稿时间文本
    protected System.Web.UI.WebControls.Label lbBeginTime;

    /// <summary>
    /// Set on every request: "是" when ParentProcessOID is greater than zero, otherwise "否".
    /// </summary>
    protected Label lbIsSubProc;
    //流程约定办理时限文本
    protected System.Web.UI.WebControls.HyperLink hlProcLimitDate;
    //当前环节名称文本
    protected System.Web.UI.WebControls.Label lbActivityName;
    //当前环节办理期限
    protected System.Web.UI.WebControls.Label lbDays;
    //来文时间显示文本
    protected System.Web.UI.WebControls.Label lbFormTime;
    //文本内容文本框
    protected System.Web.UI.WebControls.TextBox txtContent;

    //意见选择区域
    protected System.Web.UI.HtmlControls.HtmlTable tabOpinion;
    //意见选择列表
    protected System.Web.UI.WebControls.DropDownList drpOpinion;
    //意见文本框
    protected System.Web.UI.WebControls.TextBox txtOpinion;
    //意见文本框整行
    protected System.Web.UI.HtmlControls.HtmlTableRow trOpinion;
    //编写意见文本框
    protected System.Web.UI.HtmlControls.HtmlTable tabtxtOpinion;

    //附件个数文本
    protected System.Web.UI.WebControls.Label labAttachCount;
    /// <summary>
    /// Made visible on first load only when the CanDelAllAttach setting is false and the page is
    /// not read-only.
    /// </summary>
    protected System.Web.UI.WebControls.Label lbAttachDelTip;
    /// <summary>
    /// Trace grid that is bound again on every request. gvWorkList_RowDataBound reads the
    /// WaitingForReturn, DelayReason and Consigner values from its DataKeys, so the grid must
    /// declare those keys.
    /// </summary>
    protected System.Web.UI.WebControls.GridView CtrlGrid;

    //显示错误的文本
    protected System.Web.UI.WebControls.Label TipInfo;

    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Single business helper used for loading, saving, finishing and back instructions; after a
    /// failed call, its Error text is what the user is shown.
    /// </summary>
    private norviNia.Web.Business.CurWork.HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Replaced in every Page_Load by the result of hdbll.GetWorkItem, so the instance created here
    /// is used only until that call.
    /// </summary>
    protected norviNia.Core.Meta.Objects.WorkItem WkItem = new norviNia.Core.Meta.Objects.WorkItem();
    //获取用户OID
    private long UserOID;
    //工作项的OID
    protected long AssignOID;
    //记录设置的阅读状态
    protected string ReadOnly;
    //记录设置的业务标识
    protected long BizOID;
    //记录流程的OID
    private long ProcessOID;
    //出错信息
    private string _ErrMsg;
    /// <summary>
    /// Its ArchiveFiles value is passed to FinishFreeWork when the item is finished.
    /// </summary>
    private FileWrite fw = new FileWrite();
    /// <summary>
    /// Process limit as text. On first load it comes from ProcessLimitDate; on a postback it comes
    /// from the posted procLimitDT field. An empty string means no limit, and SaveWorkInfo parses
    /// this value.
    /// </summary>
    protected string procLimitDTStr;
    /// <summary>
    /// Activity limit as "yyyy-MM-dd HH:mm:ss", or empty when ActivityLimitDate is
    /// DateTime.MinValue.
    /// </summary>
    protected string actLimitDTStr;
    /// <summary>
    /// HTML list of links to the sending performers, built again on every request; it becomes
    /// "&amp;nbsp;" when there are none.
    /// </summary>
    protected string fromuserhtml;
    /// <summary>
    /// "1" when the OpinionNullable setting is true, otherwise stays "0".
    /// </summary>
    protected string opinionNullable = "0";

    /// <summary>
    /// Set by SaveWorkInfo when a save fails and shown by the action handlers.
    /// </summary>
    public string ErrMsg
    {
        get { return _ErrMsg; }
        set { _ErrMsg = value; }
    }

    /// <summary>
    /// Kept in ViewState so it survives postbacks; it is set only on first load and reads as an
    /// empty string until then.
    /// </summary>
    protected string assignUserName
    {
        get
        {
            if (ViewState["assignUserName"] == null)
            {
                return "";
            }
            return (string)ViewState["assignUserName"];
        }
        set
        {
            ViewState["assignUserName"] = value;
        }
    }

    /// <summary>
    /// Loads the work item and builds the page. The first-request branch decides between read-only,
    /// locked and editable layouts; the code after it runs on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Makes the response expire at once, so the browser does not reuse a cached copy of the
        // form.
        Response.Cache.SetExpires(DateTime.Now);
        UserOID = Convert.ToInt64(GetParaValueAndJudgeOpenWin("UserOid"));
        var sys = SysBizString.Instance;

        // AssignOID is required: a missing value throws NullReferenceException on ToString, and a
        // non-numeric one throws FormatException.
        AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        txtAssignOID.Value = AssignOID.ToString();
        if (NewAssistant.ParseConfigBoolean("OpinionNullable", false))
        {
            opinionNullable = "1";
        }
        // Everything below depends on this item; it is reloaded on postbacks too, so handlers see
        // current data.
        WkItem = hdbll.GetWorkItem(AssignOID, true, false, true);

        txtProcessOID.Value = WkItem.ProcessOID.ToString();
        // Only the exact string "true" turns on read-only mode, which swaps both dropdowns for
        // labels and locks the text fields.
        if (Request["ReadOnly"] != null && Request["ReadOnly"] == "true")
        {
            ReadOnly = "true";
            ddlCatalog.Visible = false;
            lbCatalog.Visible = true;
            ddlDeptCatalog.Visible = false;
            labDeptCatalogOID.Visible = true;
            txtSubject.ReadOnly = true;
            txtOpinion.ReadOnly = true;
            txtContent.ReadOnly = true;
            drpOpinion.Enabled = false;

        }
        else
        {
            ReadOnly = "false";
        }
        // Records whether TryEdit already ran in the first-activity branch, so the automatic
        // btnEdit_Click at the end of Page_Load does not run a second time.
        bool editloaded = false;

        // Set on every request because the postback handlers use ProcessOID and BizOID.
        ProcessOID = WkItem.ProcessOID;
        BizOID = WkItem.BizOID;

        if (!IsPostBack)
        {
            BizOID = WkItem.BizOID;

            if (WkItem != null)
            {
                try
                {
                    // Builds "【dept path\name】". Errors are swallowed, so if the name lookup
                    // fails, assignUserName keeps the bare department path from the line above.
                    assignUserName = PublicAssistant.GetDeptPathByPostOID(WkItem.PerformerPostOID, false);
                    assignUserName = string.Format("【{0}\\{1}】", assignUserName, UserBll.GetUserCNNameByOid(WkItem.PerformerOID));

                }
                catch { }
                //业务特征
                labBizCharacter.Text = new CurWorkBll().GetBizCharacterByEnumValue(WkItem.ProcessOID, WkItem.BizCharacter.ToString());

                // All action buttons start hidden; TryEdit makes the allowed ones visible again.
                BtnSubmit.Visible = false;
                btnFinish.Visible = false;
                btnBack.Visible = false;
                BtnSave.Visible = false;

                if (Request["ReadOnly"] != null && Request["ReadOnly"] == "true")
                {
                    btnEdit.Visible = false;
                    ReadOnly = "true";
                }
                else
                {
                    // In editable mode the opinion tables stay hidden and the lock image is shown
                    // until editing starts.
                    tabOpinion.Visible = false;
                    tabtxtOpinion.Visible = false;
                    
                    btnEdit.Visible = true;
                    ImgEdit.ImageUrl = "~/Images/CurWork/main_suo.gif";
                    ImgEdit.ToolTip = "锁定状态";
                    // Later activities may not change the subject or the catalogs, so those fields
                    // become read-only labels.
                    if (!WkItem.IsActivityFirst)
                    {
                        RegisterClientScript("ShowTest();", "test", true);
                        txtSubject.ReadOnly = true;
                        ddlCatalog.Visible = false;
                        lbCatalog.Visible = true;
                        ddlDeptCatalog.Visible = false;
                        labDeptCatalogOID.Visible = true;
                        HidIsFirst.Value = "false";
                    }
                    else
                    {
                        // For the first activity the catalog dropdowns are built and editing
                        // starts at once, without waiting for btnEdit.
                        HidIsFirst.Value = "true";
                        InitDropDownCatalog(-1, "");	//初始化文件分类下拉菜单
                        {
                            //尝试将原文件分类选择出来
                            var lt = ddlCatalog.Items.FindByValue(WkItem.ArchivesCatalogOID.ToString());
                            // When the stored catalog is not among the built items, a "--" item is
                            // inserted at index 0 with the department name, or with the raw OID
                            // when the name is empty. Because nothing else is selected, this first
                            // item becomes the shown value.
                            if (lt == null)//没有找到，就自己创建一个
                            {
                                ListItem archiveItem = new ListItem();
                                string archiveName = DepBll.GetDeptNameByOID(WkItem.ArchivesCatalogOID);
                                if (archiveName == null || archiveName == "")
                                {
                                    archiveItem.Text = "--" + WkItem.ArchivesCatalogOID.ToString();
                                }
                                else
                                {
                                    archiveItem.Text = "--" + archiveName;
                                }
                                archiveItem.Value = WkItem.ArchivesCatalogOID.ToString();
                                ddlCatalog.Items.Insert(0, archiveItem);
                            }
                            else
                            {
                                lt.Selected = true;
                            }
                        }
                        try
                        {
                            // The flag passed to GetDeptCatalogTable is true only when the
                            // business-character label reads "自由流程" and the secrecy level is
                            // Normal.
                            var dt = NewAssistant.GetDeptCatalogTable(labBizCharacter.Text == "自由流程" && WkItem.SecrecyLevel == BusinessSecrecyLevel.Normal);
                            InitDDLTreeDeptRecursive(-1, "", dt);	//初始化部门分类下拉菜单
                        }
                        catch (Exception a)
                        {
                            // If building fails, the exception message replaces the whole page
                            // output and Response.End stops the request.
                            try
                            {
                                Response.Clear();
                                Response.Write(a.Message);
                                Response.End();
                            }
                            catch
                            {

                            }
                        }
                        // Selects the stored department catalog when it exists; otherwise the
                        // first item stays selected.
                        if (ddlDeptCatalog.Items.FindByValue(WkItem.DeptCatalogOID.ToString()) != null)
                        {
                            ddlDeptCatalog.Items.FindByValue(WkItem.DeptCatalogOID.ToString()).Selected = true;
                        }


                        // TryEdit may show btnFinish, but the two lines after it hide Finish and
                        // Back again for the first activity.
                        TryEdit();
                        editloaded = true;

                        btnFinish.Visible = false;
                        btnBack.Visible = false;
                        tabOpinion.Visible = true;
                        tabtxtOpinion.Visible = true;
                    }
                }

                //主题
                txtSubject.Text = WkItem.Subject;
                //意见
                txtOpinion.Text = WkItem.Opinion;
                //环节名称
                lbActivityName.Text = WkItem.ActivityName;
                // The process start time is shown in "yyyy-MM-dd HH:mm:ss" form.
                lbBeginTime.Text = WkItem.ProcessStartTime.ToString("yyyy-MM-dd HH:mm:ss");

                //保密显示
                if (WkItem.SecrecyLevel != BusinessSecrecyLevel.Normal)
                {
                    //保密，显示
                    labSecrecyLevel.Text = "★保密";
                }

                //业务标识是否是单人发送带回复（传阅）
                if (WkItem.BizCharacter == BusinessCharacter.OnlyTag)
                {
                    //显示传阅人
                    labBizCharacter.Text += " " + UserBll.GetUserCNNameByOid(WkItem.TagUserOID);
                    // For OnlyTag items the label text gets the tagged user's name added, and its
                    // tooltip shows that user's department path.
                    labBizCharacter.ToolTip = PostBll.GetDepUpPathByPost(WkItem.TagUserPostOID);
                }

                labDeptCatalogOID.Text = new CurWorkBll().GetDepCatalogName(Convert.ToString(WkItem.DeptCatalogOID));

                // 列出常用意见
                DataTable dtOpinion = CurWorkBll.GetUserOpinion(UserOID);
                // With saved opinions, the list starts with a "请选择..." item of value "-1"; with
                // none, it holds only a disabled "无" item.
                if (dtOpinion.Rows.Count > 0)
                {
                    drpOpinion.Items.Add(new ListItem("请选择...", "-1"));

                    foreach (DataRow item in dtOpinion.Rows)
                    {
                        ListItem itemOption = new ListItem();
                        itemOption.Text = item["officelanguage"].ToString();
                        itemOption.Value = item["officelanguage"].ToString();

                        drpOpinion.Items.Add(itemOption);

                    }
                }
                else
                {
                    drpOpinion.Items.Add(new ListItem("无", "-1"));
                    drpOpinion.Enabled = false;
                }

                //来文单位
                lbCatalog.Text = DepBll.GetDeptNameByOID(WkItem.ArchivesCatalogOID);
                // DateTime.MinValue stands for no activity limit and is shown as "不限".
                if (WkItem.ActivityLimitDate != DateTime.MinValue)
                {
                    lbDays.Text = WkItem.ActivityLimitDate.ToString(SysBizString.Instance.TimeLimitUIFormat);
                }
                else
                {
                    lbDays.Text = "不限";
                }
                //正文
                txtContent.Text = WkItem.TextContent;

                //拟稿人姓名
                string strDraftOperName = UserBll.GetUserCNNameByOid(WkItem.InitiatorOID);
                string strDraftUpPath = PostBll.GetDepUpPathByPost(WkItem.InitiatorPostOID);

                lbBeginner.Text = string.Format(" {0} {1}", strDraftUpPath, strDraftOperName);

                // The delay flag is only worked out when an activity limit exists; a stored reason
                // takes priority over the time check.
                if (WkItem.ActivityLimitDate != DateTime.MinValue)
                {
                    //获取之前是否有办理期限延迟的原因
                    if (WkItem.DelayReason != null)
                    {
                        txtDelayFlag.Value = "延迟";
                        txtDelay.Value = WkItem.DelayReason;
                    }
                    else//如果没有延迟原因
                    {
                        //判断是否延迟办理
                        if (DateTime.Now > WkItem.ActivityLimitDate)
                        {
                            txtDelayFlag.Value = "延迟";
                        }
                    }
                }
            }
        }
        // Runs on every request, outside the first-load branch.
        lbIsSubProc.Text = WkItem.ParentProcessOID > 0 ? "是" : "否";
        
        fromuserhtml = "";
        // Each sending performer becomes one anchor whose visible text is "dept path\name" and
        // whose title holds that text plus the performer's opinion, both HTML-encoded. For two
        // performers the result is a link, a 9pt comma span, then a second link.
        if (WkItem.FromPerformers != null && WkItem.FromPerformers.Count > 0)
        {
            foreach (Performer p in WkItem.FromPerformers)
            {
                string development = norviNia.Web.Business.Console.PostBll.GetDepUpPathByPost(p.PostOID) + "\\" + UserBll.GetUserCNNameByOid(p.UserOID);
                string op = string.Format("【{0}】:\r\n{1}", development, p.Opinion);
                string fromuser = string.Format("<a href=\"javascript:\" onclick=\"viewtitle('查看意见', this)\" title=\"{0}\">{1}</a>", HttpUtility.HtmlEncode(op), HttpUtility.HtmlEncode(development));
                if (fromuserhtml == "")
                {
                    fromuserhtml = fromuser;
                }
                else
                {
                    fromuserhtml += "<span style=\"font-size: 9pt;\">,</span>" + fromuser;
                }
            }

        }
        if (fromuserhtml == "") { fromuserhtml = "&nbsp;"; }

        // The arrival time is shown only when the item has sending performers.
        if (WkItem.FromPerformers != null && WkItem.FromPerformers.Count > 0)
        {
            //来文时间
            lbFormTime.Text = WkItem.EnterTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        {
            CurWorkBll bll = new CurWorkBll();
            // The trace list is bound on every request, postbacks included, so the grid always
            // reflects the current process trace.
            DataTable dt = bll.GetTraceEntryList((long)ProcessOID);
            CtrlGrid.DataSource = dt;
            CtrlGrid.DataBind();
            if (!IsPostBack)
            {
                // The attachment-delete tip shows only on first load, when deleting every
                // attachment is not allowed and the page is not read-only.
                if (!NewAssistant.ParseConfigBoolean("CanDelAllAttach", false))
                {
                    if (Request["ReadOnly"] == null || Request["ReadOnly"] == "false")
                    {
                        lbAttachDelTip.Visible = true;
                    }
                }
            }
            //updatetitle
            ClientScript.RegisterStartupScript(GetType(), "updateTitleJS123456", string.Format(NewAssistant.JSFormatString, string.Format("updatetoptitle('{0}');", assignUserName.Replace("\\", "\\\\"))));
            //hlProcLimitDate
            if (IsPostBack)
            {
                // On a postback the limit comes from the posted form field, which client script
                // may have changed; adding "" turns a missing field into an empty string.
                procLimitDTStr = Request.Form["procLimitDT"] + "";
            }
            else
            {
                procLimitDTStr = WkItem.ProcessLimitDate == DateTime.MinValue ? "" : WkItem.ProcessLimitDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // The activity limit is drawn red only when a limit exists, the activity is
            // Incompleted or WaitingForReturn, the process is Active, WilfulActive or Suspend, and
            // the assignment is neither Return nor Proof. Then an item not yet left is red when
            // the process is not suspended and the time is past the limit; an item already left is
            // red when LeaveTime is after the limit.
            lbDays.CssClass = "actlmtnormal";
            actLimitDTStr = "";
            if (WkItem.ActivityLimitDate != DateTime.MinValue)
            {
                actLimitDTStr = WkItem.ActivityLimitDate.ToString("yyyy-MM-dd HH:mm:ss");
                if (WkItem.ActState == ActivityState.Incompleted || WkItem.ActState == ActivityState.WaitingForReturn)
                {
                    if (WkItem.ProcState == ProcessState.Active || WkItem.ProcState == ProcessState.WilfulActive || WkItem.ProcState == ProcessState.Suspend)
                    {
                        if (WkItem.State != AssignmentState.Return && WkItem.State != AssignmentState.Proof)
                        {
                            if (WkItem.LeaveTime == DateTime.MinValue)
                            {
                                if (WkItem.ProcState != ProcessState.Suspend && DateTime.Now > WkItem.ActivityLimitDate)
                                {
                                    lbDays.CssClass = "redlabel";
                                }
                            }
                            else if (WkItem.LeaveTime > WkItem.ActivityLimitDate)
                            {
                                lbDays.CssClass = "redlabel";
                            }
                        }
                    }
                }
            }
            hlProcLimitDate.CssClass = "link";
            try
            {
                // The process limit becomes clickable only when free time limits are enabled, the
                // assignment is still Init and the page is not read-only.
                if (sys.FreeTimeLimitEnabled && WkItem.State == AssignmentState.Init && ReadOnly == "false")
                {
                    hlProcLimitDate.NavigateUrl = "javascript:modifyproclmtdt()";
                    hlProcLimitDate.ToolTip = "点击设置流程办理时限";
                }

                if (procLimitDTStr == "")
                {
                    hlProcLimitDate.Text = "不限";
                }
                else
                {
                    // DateTime.Parse throws on a malformed posted value; the catch below swallows
                    // it and leaves the link text unset.
                    hlProcLimitDate.Text = DateTime.Parse(procLimitDTStr).ToString(sys.TimeLimitUIFormat);
                }

                if (WkItem.IsProcessDelayed)
                {
                    hlProcLimitDate.CssClass = "red";
                }
            }
            catch { }


            if (!IsPostBack)
            {
                // In editable mode where the first-activity branch did not already call TryEdit,
                // editing starts automatically by simulating a click on Edit.
                if (ReadOnly == "false" && !editloaded)
                {
                    btnEdit_Click(null, new ImageClickEventArgs(0, 0));
                }
            }

        }
    }


    


    /// <summary>
    /// Saves the item's fields without moving the work on.
    /// </summary>
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        // A non-null message means editing could not start; the handler returns before saving and
        // without calling TryEndEditWork.
        string msg = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
        if (msg != null)
        {
            Alert(msg);
            return;
        }
        BtnSave.Enabled = false;
        if (SaveWorkInfo(AssignOID))
        {
            ShowMsg("保存成功！");
        }
        else
        {
            ShowError(ErrMsg);
        }
        BtnSave.Enabled = true;
        NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
    }

    /// <summary>
    /// Saves, then opens the multi-submit window through getframepageurl in a 500x380 popup.
    /// </summary>
    protected void BtnSubmit_Click(object sender, ImageClickEventArgs e)
    {

        string msg = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
        if (msg != null)
        {
            Alert(msg);
            return;
        }
        BtnSubmit.Enabled = false;
        if (SaveWorkInfo(AssignOID))
        {
            string returnUrl = "";
            returnUrl = string.Format("FreeWorkMultiSubmit.aspx?oldui=&assign={0}&BizCharacter={1}&PerformerPostOID={2}", AssignOID, WkItem.BizCharacter, WkItem.PerformerPostOID);

            returnUrl = getframepageurl(returnUrl);
            ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + returnUrl + "',500,380)", true);

        }
        else
        {
            // TryEndEditWork is called only when the save fails; after a successful save the
            // submit window is opened instead.
            NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            ShowError(ErrMsg);
        }
        BtnSubmit.Enabled = true;
    }

    /// <summary>
    /// Saves, then finishes the free flow, passing the file names of all process attachments.
    /// </summary>
    protected void btnFinish_Click(object sender, System.EventArgs e)
    {
        string msg = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
        if (msg != null)
        {
            Alert(msg);
            return;
        }
        btnFinish.Enabled = false;
        if (SaveWorkInfo(AssignOID))
        {
            List<string> files = new List<string>();
            AttachedFileList atts = hdbll.Getprcattaches(WkItem.ProcessOID);
            if (atts != null && atts.Count > 0)
            {
                foreach (AttachedFile af in atts)
                {
                    files.Add(af.FileName);
                }
            }
            // SMS is sent only when the application value SMSState is "1" and the
            // SendSMSWhenFinish setting is true (true by default); a missing SMSState value throws
            // NullReferenceException here.
            if (!hdbll.FinishFreeWork(AssignOID, ProcessResult.Finished, Application["SMSState"].ToString() == "1" && NewAssistant.ParseConfigBoolean("SendSMSWhenFinish", true), files.ToArray(), fw.ArchiveFiles))
            {
                ShowMessageBox(hdbll.Error);
            }
            else
            {
                CurWorkBll cbll = new CurWorkBll();
                //草稿箱操作
                if (labBizCharacter.Text == "通知公告" && txtNoticeUser.Value != "")
                {
                    long SendUserOID = Convert.ToInt64(txtNoticeUser.Value);

                    AttachedFileList mAttList = hdbll.GetActAttachedFiles(AssignOID);
                    if (mAttList.Count > 0)
                    {
                        cbll.UpdateNoticeDraft(WkItem, txtContent.Text, SendUserOID, 1);
                    }
                    else
                    {
                        cbll.UpdateNoticeDraft(WkItem, txtContent.Text, SendUserOID, 0);
                    }
                }

                // The finish message is shown only when cbll reports no error.
                if (cbll.ErrMsg == null)
                {
                    ShowMsg("该流程已正常结束");
                }
                else
                {
                    ShowMessageBox(cbll.ErrMsg.ToString());
                }
            }
        }
        else
        {
            ShowMessageBox(ErrMsg);
        }
        btnFinish.Enabled = true;
        NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);

    }

    /// <summary>
    /// Sends the item back. A reason is required in the opinion box, and a successful request opens
    /// the go-back window.
    /// </summary>
    protected void btnBack_Click(object sender, ImageClickEventArgs e)
    {
        string msg = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
        if (msg != null)
        {
            Alert(msg);
            return;
        }
        bool NoUnlockWork = false;
        btnBack.Enabled = false;
        //先保存属性信息
        if (SaveWorkInfo(AssignOID))
        {
            // This check uses the untrimmed text, so an opinion of only spaces passes it even
            // though SaveWorkInfo saves the trimmed value.
            if (txtOpinion.Text != "")
            {
                ActionInstruction action = new ActionInstruction();
                action = hdbll.GetFreeBackInstruction(AssignOID);

                if (action != null)
                {
                    // The back instructions are kept in session under "mActionList" before the
                    // go-back window is opened.
                    Session["mActionList"] = action.ActivityInstructions;
                    string headUrl = "";
                    headUrl = "NewGoBackFreeWork.aspx?oldui=&AssignOID=" + AssignOID + "&BizOID=" + BizOID;

                    headUrl = getframepageurl(headUrl);
                    ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + headUrl + "',550,380)", true);
                    // Once the go-back window is opened, TryEndEditWork is skipped below.
                    NoUnlockWork = true;
                }
                else
                {
                    ShowError(hdbll.Error);
                }
            }
            else
            {
                ShowError("退回时请将原因填写在意见栏处!");

            }
        }
        else
        {
            ShowError(ErrMsg);
        }
        btnBack.Enabled = true;
        if (!NoUnlockWork)
        {
            NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
        }
    }



    /// <summary>
    /// 编辑按钮处理程序
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnEdit_Click(object sender, ImageClickEventArgs e)
    {
        // Also called from Page_Load with a null sender. It shows the opinion tables when TryEdit
        // succeeds and always registers CloseModalWin.
        btnEdit.Enabled = false;
        if (TryEdit())
        {
            tabOpinion.Visible = true;
            tabtxtOpinion.Visible = true;

        }
        else
        {
            RegisterClientScript("ShowTest();", "test", true);
        }
        RegisterClientScript("CloseModalWin();");
        btnEdit.Enabled = true;
    }

    /// <summary>
    /// 保存订阅的工作属性信息函数
    /// </summary>
    /// <returns>是否成功</returns>
    private bool SaveWorkInfo(long AssignOID)
    {
        // Saves in one of two ways. The first activity saves subject, opinion, content, catalogs,
        // limit, secrecy level and delay reason through SaveDraftWork; a later activity saves only
        // opinion, delay reason and content through SaveWork.
        string sContent = txtContent.Text.Trim();
        string sOpinion = txtOpinion.Text.Trim();

        //获取之前是否有办理期限延迟的原因
        string DelayReason = txtDelay.Value.Trim();

        if (WkItem.IsActivityFirst)
        {
            //文本转换为时间
            DateTime tLimit;
            // A failed parse, including an empty string, leaves tLimit as DateTime.MinValue, which
            // means no limit and skips the check below.
            DateTime.TryParse(procLimitDTStr, out tLimit);

            if (tLimit != DateTime.MinValue)
            {
                // The limit must be later than now plus MinTimeLimitInMinutes (default 0). For
                // example, with the setting at 30, a limit of 10:20 is rejected at 10:00.
                if (tLimit < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
                {
                    ErrMsg = "流程办理时限不能小于当前系统时间，也不能过小";
                    return false;
                }
            }


            string subject = txtSubject.Text.Trim();
            //文件分类
            long iFileManageOID = Convert.ToInt64(ddlCatalog.SelectedValue);
            long deptCatalogOID = Convert.ToInt64(ddlDeptCatalog.SelectedValue);
            if (!hdbll.SaveDraftWork(AssignOID, subject, sOpinion, sContent, iFileManageOID, tLimit, WkItem.SecrecyLevel, deptCatalogOID, DelayReason))
            {
                ErrMsg = hdbll.Error;
                return false;
            }
        }
        else
        {
            string NormalOpinion = txtOpinion.Text.Trim();

            if (!hdbll.SaveWork(AssignOID, NormalOpinion, DelayReason, sContent))
            {
                ErrMsg = hdbll.Error;
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 显示错误信息
    /// </summary>
    /// <param name="msg">错误原因</param>
    private void ShowError(string msg)
    {
        // The message is made fit for a single-quoted JavaScript string before being passed to
        // ShowTip. The "ShowTip" key allows only one such block per request.
        msg = NewAssistant.GetJsAlertMsgString(msg, false);
        ClientScript.RegisterClientScriptBlock(GetType(), "ShowTip", "ShowTip('" + msg + "')", true);
    }

    /// <summary>
    /// After the message box, sets returnValue=1 on the parent window and closes both the parent
    /// and the current window.
    /// </summary>
    private void ShowMsg(string msg)
    {
        ShowMessageBox(msg);
        ClientScript.RegisterStartupScript(GetType(), "", "window.parent.window.returnValue=1;window.parent.close();window.close()", true);
    }


    /// <summary>
    /// 增加“分类”下拉菜单内容
    /// </summary>
    /// <param name="aPDepCode">父部门编码</param>
    /// <param name="strPrefix">需要显示的分级前缀</param>
    private void InitDropDownCatalog(long aPDepCode, string strPrefix)
    {
        // Loads the department path table for the initiator's post, then builds the tree from the
        // top level.
        DataTable dt = PostBll.GetPostDepAllPath(WkItem.InitiatorPostOID);
        InitDropDownCatalogRecursive(aPDepCode, strPrefix, dt);
    }
    /// <summary>
    /// For -1 the top level is the rows whose parentoid is 5000. Prefixes grow by depth: "—Name",
    /// then "|—Name", then "||—Name", because each child call turns every "—" into "|" before
    /// adding a new "—". A cycle in parentoid would make the recursion endless.
    /// </summary>
    private void InitDropDownCatalogRecursive(long aPDepCode, string strPrefix, DataTable dt)
    {
        DataView dv = new DataView();	//可排序内存数据视图
        dv.Table = dt;
        //根据数据过滤条件过滤数据
        if (aPDepCode == -1)
            dv.RowFilter = string.Format("parentoid = {0}", 5000);
        else
            dv.RowFilter = string.Format("parentoid={0}", aPDepCode);
        strPrefix += "—";
        //循环每个和此节点父节点编码符合的一条记录
        foreach (DataRowView row in dv)
        {
            ListItem li = new ListItem();
            li.Text = strPrefix + row["SHORTNAME"].ToString();
            li.Value = row["OID"].ToString();
            ddlCatalog.Items.Add(li);
            InitDropDownCatalogRecursive(long.Parse(li.Value), strPrefix.Replace("—", "|"), dt);
        }
    }

    /// <summary>
    /// Sets the button layout for editing. Finish is shown for OnlyTag items only to the tagged
    /// user and for Notice items only to the initiator; otherwise it depends on the
    /// FreeFinishByInitiatorOnly setting. Back is shown only for activities after the first. The
    /// only return value is true.
    /// </summary>
    private bool TryEdit()
    {
        TipInfo.Text = "";
        if (WkItem.BizCharacter == BusinessCharacter.OnlyTag)
        {
            if (WkItem.TagUserOID == UserOID)
            {
                btnFinish.Visible = true;
            }
            else
            {
                btnFinish.Visible = false;
            }
        }
        else if (WkItem.BizCharacter == BusinessCharacter.Notice)
        {
            if (WkItem.InitiatorOID == UserOID)
            {
                btnFinish.Visible = true;
            }
            else
            {
                btnFinish.Visible = false;
            }
        }
        else if (NewAssistant.ParseConfigBoolean("FreeFinishByInitiatorOnly", false))
        {
            btnFinish.Visible = (WkItem.InitiatorOID == UserOID);
        }
        else
        {
            btnFinish.Visible = true;
        }
        if (!WkItem.IsActivityFirst)
        {
            btnBack.Visible = true;
        }
        else
        {
            btnBack.Visible = false;
        }

        BtnSave.Visible = true;
        BtnSubmit.Visible = true;
        btnEdit.Visible = false;
        ImgEdit.ImageUrl = "~/Images/CurWork/main_kaisuo.gif";
        ImgEdit.ToolTip = "编辑状态";
        return true;
    }


    #region 下拉列表框级联菜单处理函数，内部递归算法
    /// <summary>
    /// 部门树形结构下拉菜单
    /// 根据部门编码填充下拉菜单数据
    /// </summary>
    /// <param name="aPDepCode">父部门编码，如果是-1表示顶级菜单</param>
    /// <param name="strPrefix">文本前缀</param>
    private void InitDDLTreeDept(long aPDepCode, string strPrefix)
    {
        DataTable dt = PostBll.GetBizPlanByPostOID(WkItem.InitiatorPostOID);
        InitDDLTreeDeptRecursive(aPDepCode, strPrefix, dt);
    }

    /// <summary>
    /// 部门树形结构下拉菜单的递归处理
    /// </summary>
    /// <param name="aPDepCode"></param>
    /// <param name="strPrefix"></param>
    private void InitDDLTreeDeptRecursive(long aPDepCode, string strPrefix, DataTable dt)
    {
        // Same tree walk as InitDropDownCatalogRecursive, but over name and oid columns and
        // filling ddlDeptCatalog.
        DataView dv = new DataView();	//可排序内存数据视图
        dv.Table = dt;	//设置数据视图的数据来源
        //根据数据过滤条件过滤数据
        if (aPDepCode == -1)
        {
            // The top level is the rows whose parentoid is DepRoot; when there are none, it falls
            // back to rows with a null parentoid.
            dv.RowFilter = string.Format("parentoid = {0}", SysBizString.Instance.DepRoot);
            if (dv.Count == 0)
            {
                dv.RowFilter = string.Format("parentoid is null");
            }
        }
        else
        {
            dv.RowFilter = string.Format("parentoid={0}", aPDepCode);
        }

        strPrefix += "—";
        //循环每个和此节点父节点编码符合的一条记录
        int daCounter = 0;
        foreach (DataRowView row in dv)
        {
            ListItem li = new ListItem();
            li.Text = strPrefix + row["name"].ToString();
            li.Value = row["oid"].ToString();
            ddlDeptCatalog.Items.Add(li);
            InitDDLTreeDeptRecursive(long.Parse(li.Value), strPrefix.Replace("—", "|"), dt);
            daCounter++;
        }
    }
    #endregion

    /// <summary>
    /// Wraps a target page in submitbkfrm.aspx. The target first gets insbfrm=1, added with "?" or
    /// "&amp;" depending on whether it already has a query. For example, "X.aspx?a=1" becomes
    /// cnturl "X.aspx?a=1&amp;insbfrm=1", passed through ReplaceQueryValues into
    /// "submitbkfrm.aspx?AssignOID=5&amp;cnturl=...&amp;sborbk=1".
    /// </summary>
    private string getframepageurl(string cnturl)
    {
        if (cnturl.IndexOf("?") >= 0)
        {
            cnturl += "&insbfrm=1";
        }
        else
        {
            cnturl += "?insbfrm=1";
        }
        string subfrm = "submitbkfrm.aspx?AssignOID={0}&cnturl={1}&sborbk=1";

        // hdfrm=1 is added only for EventTrigger activities that have other performers.
        if (WkItem.ActivityType == ActivityType.EventTrigger && WkItem.OtherPerformers.Count > 0)
        {
            subfrm += "&hdfrm=1";
        }
        return string.Format(subfrm, AssignOID, NewAssistant.ReplaceQueryValues(cnturl));
    }

    /// <summary>
    /// 绑定数据完成后，需要修改每行的样式与添加“新”图标
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvWorkList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            if (drv["AssignOID"].ToString() == AssignOID.ToString())
            {
                //是当前工作项
                foreach (TableCell tc in e.Row.Cells)
                {
                    tc.CssClass = "boldtxt";
                }
            }
            //处理环节状态的鼠标提示效果与链接。
            ActivityState acticityState = ActivityState.Released;
            if (drv["ActState"] != DBNull.Value)
            {
                // The ActState column is cast straight to the enum; a DBNull value leaves it as
                // Released.
                acticityState = (ActivityState)drv["ActState"];
            }
            // The cast to long runs only when the row is Canceled, because && stops early for
            // other states.
            if (acticityState == ActivityState.Canceled && ((long)drv["ActCancelUserOID"]) > 0)
            {
                HyperLink hlState = (HyperLink)e.Row.FindControl("hlState");
                hlState.ToolTip = "点击查看取消信息";
                hlState.NavigateUrl = string.Format("javascript:viewactcancelinfo({0})", drv["AssignOID"]);
            }
            Label lab = (Label)e.Row.FindControl("lbActLmt");
            lab.Text = drv["LimitTime"].ToString();
            if (acticityState == ActivityState.Incompleted || acticityState == ActivityState.WaitingForReturn)
            {
                if ((bool)drv["IsDelayed"])
                {
                    lab.CssClass = "redlabel";
                }
            }
            // DataKeys are read by row index, so this relies on the grid's data keys matching the
            // bound rows one to one.
            if (CtrlGrid.DataKeys[e.Row.RowIndex]["WaitingForReturn"].ToString() != "")
            {
                System.Web.UI.WebControls.Image i_WaitingForReturn = new System.Web.UI.WebControls.Image();
                i_WaitingForReturn.ImageUrl = "~/Images/CurWork/回归.gif";
                // All three status icons are appended to cell index 9, in the order return, delay,
                // consigner.
                e.Row.Cells[9].Controls.Add(i_WaitingForReturn);
            }
            if (CtrlGrid.DataKeys[e.Row.RowIndex]["DelayReason"].ToString() != "")
            {
                System.Web.UI.WebControls.Image i_Delay = new System.Web.UI.WebControls.Image();
                i_Delay.ImageUrl = "~/Images/CurWork/延迟.gif";
                i_Delay.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["DelayReason"].ToString();
                i_Delay.Attributes["onclick"] = "viewtitle('查看延迟原因', this)";
                i_Delay.Style["cursor"] = "hand";
                e.Row.Cells[9].Controls.Add(i_Delay);
            }
            if (CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString() != "")
            {
                System.Web.UI.WebControls.Image i_Consignee = new System.Web.UI.WebControls.Image();
                i_Consignee.ImageUrl = "~/Images/CurWork/被委托.gif";
                i_Consignee.ToolTip = CtrlGrid.DataKeys[e.Row.RowIndex]["Consigner"].ToString();
                e.Row.Cells[9].Controls.Add(i_Consignee);
            }

            Label lab2 = (Label)e.Row.FindControl("lbActivityName");
            Label lbOpinion = (Label)e.Row.FindControl("lbOpinion");
            string actname = drv["ActivityName"].ToString().Trim();
            string opinion = drv["Opinion"].ToString().Trim();
            if (actname.Length > 0)
            {
                lab2.ToolTip = actname;
                // Activity names are cut to 46 bytes with "…", then < and > are escaped, since
                // Label text is not encoded.
                string actnameDis = BaseHelper.GetSubStringByByteLen(actname, 0, 46, "…");
                lab2.Text = actnameDis.Replace("<", "&lt;").Replace(">", "&gt;");
            }
            if (opinion.Length > 0)
            {
                lbOpinion.ToolTip = opinion;
                // Opinions are cut to 50 bytes; "…" is added only when the cut text is shorter
                // than the original.
                string opinionDis =  BaseHelper.GetSubStringByByteLen(opinion, 0, 50) ;
                if (opinionDis.Length < opinion.Length)
                {
                    opinionDis += "…";
                }
                lbOpinion.Text = opinionDis.Replace("<", "&lt;").Replace(">", "&gt;");
                lbOpinion.Attributes["onclick"] = "viewtitle('查看处理意见', this)";
                lbOpinion.CssClass = "hreflabel2";
            }
        }
    }
}
