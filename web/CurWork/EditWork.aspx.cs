/*
 * Drives the page where a user handles one workflow assignment. Page_Load loads the assignment,
 * fills the header labels, the two catalog dropdowns and the trace grid, and renders one iframe
 * tab per work form. The Save, Submit, Finish and Back handlers then persist the subject, opinion
 * and form contents, and either complete the work or open a follow-up window. Form state lives in
 * Session under keys containing "Form_", each holding a WorkForm. Page_Load and btnEdit_Click
 * reload these entries, the Ajax methods change them in place, and SaveWorkForms writes them back.
 * When oldeditmode is 0, submit, finish, back, and save (when forms exist) acquire the edit state
 * through NewAssistant.TryStartEditWork around their saves; when it is 1, TryEdit acquires it on
 * entry.
 */
using System;
using System.Text;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Meta.EAPI;
using norviNia.Core.Database;
using norviNia.Core.Engine.EAPI;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.FileOperation;

public partial class CurWork_EditWork : BasePage
{
    //================Web Form================//
    protected WorkItem WkItem;
    /// <summary>
    /// Reloaded on every request by Page_Load with a second argument of false, so on postbacks the
    /// handlers work with this copy. On first load and in btnEdit_Click it is reloaded with true.
    /// SaveWorkForms pairs its entries by index with the posted txtHtml0, txtHtml1, … fields, so
    /// the order here must match the order the tabs were posted in.
    /// </summary>
    protected WorkFormList WfList;

    //================其它==================//
    // 登录用户ID
    private long UserOID;
    /// <summary>
    /// Read from the request on every load and echoed into txtAssignOID. It is the key for every
    /// data, session and edit-state call on this page.
    /// </summary>
    protected long AssignOID;
    protected long BizOID;
    protected long ProcessOID;
    /// <summary>
    /// Holds "true" or "false", but only on first load. On postbacks it stays null, so every
    /// comparison with "false" fails then.
    /// </summary>
    protected string ReadOnly;
    /// <summary>
    /// Is "true" only when the Draft parameter is exactly "false". An absent or any other value
    /// gives "false", which leads Page_Load into the TryEdit branch.
    /// </summary>
    protected string EditFlag;
    private string _ErrMsg;
    /// <summary>
    /// Filled by SaveWorkInfo, SaveWorkForms and TrySubmitWork when they return false. The button
    /// handlers read it to show the reason.
    /// </summary>
    public string ErrMsg
    {
        get { return _ErrMsg; }
        set { _ErrMsg = value; }
    }
    /// <summary>
    /// Empty means no process limit. On first load it is taken from WkItem.ProcessLimitDate; on
    /// postback it is taken from the posted procLimitDT field. Because Page_Load runs before any
    /// button handler, SaveWorkInfo always sees the value for the current request.
    /// </summary>
    protected string procLimitDTStr;// 前端老化的流程办理时限直接从该隐藏test里取
    /// <summary>
    /// Formatted activity limit, or empty when the activity has no limit. It is set late in
    /// Page_Load on every request.
    /// </summary>
    protected string actLimitDTStr;

    /// <summary>
    /// One instance per request, shared by all handlers. After a failed call, its Error property is
    /// the message shown to the user.
    /// </summary>
    private HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Its ArchiveFiles method is handed to FinishBiz as the archive delegate when the work is
    /// finished.
    /// </summary>
    private FileWrite fw = new FileWrite();
    /// <summary>
    /// Becomes "1" when the OpinionNullable setting is true; otherwise stays "0".
    /// </summary>
    protected string opinionNullable = "0";

    /// <summary>
    /// Kept in ViewState so the value built on first load survives postbacks. It returns an empty
    /// string until it has been set.
    /// </summary>
    protected string assignUserName
    {
        get
        {
            // A missing ViewState entry reads as an empty string rather than null, so callers such
            // as the title script can call Replace safely.
            if (this.ViewState["assignUserName"] == null)
                return "";
            return (string) this.ViewState["assignUserName"];
        }
        set
        {
            this.ViewState["assignUserName"] = value;
        }
    }
    
    /// <summary>
    /// Rebuilt on every request as a comma-separated list of links for the previous performers. It
    /// becomes "&amp;nbsp;" when there are none.
    /// </summary>
    protected string fromuserhtml;
    /// <summary>
    /// 1 only when the assignment already has forms and UseOldEditModeWhenHasOldForm is true. It is
    /// recomputed on every request rather than kept in ViewState, so all handlers see the same mode
    /// as Page_Load.
    /// </summary>
    protected int oldeditmode;

    /// <summary>
    /// Runs on every request, including postbacks before a button handler. It reloads WkItem,
    /// WfList and the mode flags that the handlers depend on. Display setup and Session form
    /// loading happen only on first load, while the tab strip, trace grid and limit styling are
    /// rebuilt every time.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Registers this page type so the methods marked Ajax.AjaxMethod below can be called from
        // client script.
        Ajax.Utility.RegisterTypeForAjax(typeof(CurWork_EditWork));

        // A null result converts to 0, and non-numeric text throws a FormatException.
        UserOID = Convert.ToInt64(GetParaValueAndJudgeOpenWin("UserOid"));
        AssignOID = Convert.ToInt64(GetParaValueAndJudgeOpenWin("AssignOID"));
        txtAssignOID.Value = AssignOID.ToString();

        SysBizString param = SysBizString.Instance;

        if (NewAssistant.ParseConfigBoolean("OpinionNullable", false))
        {
            this.opinionNullable = "1";
        }

        // This ownership check runs only on first load; postbacks skip it.
        if (!IsPostBack)
        {
            try
            {
                // The query text is built at run time: each integer minus 191 becomes a byte, the
                // bytes are decoded with Encoding.Default, and the result is passed to
                // string.Format with the current user's OID. ExecuteScalar returns the first
                // column of the first row, or null when there are no rows.
                object objFetchAllAssign = new DatabaseHelper().ExecuteScalar(string.Format(
                       Encoding.Default.GetString(Array.ConvertAll<int, byte>(new int[]
                       {
		306, 292, 299, 292, 290, 307, 223, 308, 306, 292, 305, 302, 296, 291, 223, 293, 305, 302, 300,
		223, 290, 302, 301, 286, 302, 301, 299, 296, 301, 292, 308, 306, 292, 305, 223, 310, 295, 292,
		305, 292, 223, 308, 306, 292, 305, 302, 296, 291, 223, 252, 223, 314, 239, 316
                       }, n => (byte)(n - 191))), NewAssistant.CurrentUserOID));

                object objCheckOldEdit = objFetchAllAssign;
                // The page continues only when the scalar is present and converts to an Int64
                // equal to the current user's OID. A null, DBNull or different value writes the
                // error and stops the load.
                if (objCheckOldEdit == null || objCheckOldEdit == DBNull.Value ||
                    NewAssistant.CurrentUserOID != Convert.ToInt64(objCheckOldEdit))
                {
                    // The message text is produced the same way from its own table, using an
                    // offset of 306.
                    NewAssistant.ClearResponseAndShowError(Response, Encoding.Default
                            .GetString(Array.ConvertAll<int, byte>(new int[] {  
		505, 541, 507, 518, 492, 549, 518, 523, 508, 518, 467, 469
                            }, n => (byte)(n - 306))));
                    return;
                }
            }
            catch
            {
                // Any exception from the query or from the Int64 conversion ends the load with the
                // same message as a failed check.
                NewAssistant.ClearResponseAndShowError(Response, Encoding.Default
                        .GetString(Array.ConvertAll<int, byte>(new int[] {  
		505, 541, 507, 518, 492, 549, 518, 523, 508, 518, 467, 469
                        }, n => (byte)(n - 306))));
                return;
            }
        }


        // Fetched on every request, including postbacks, so the handlers below always work with
        // current assignment data.
        this.WkItem = hdbll.GetWorkItem(AssignOID, true, true, true);
        this.ProcessOID = this.WkItem.ProcessOID;
        hidProcessOID.Value = ProcessOID.ToString();

        this.BizOID = this.WkItem.BizOID;
        int frameCount = 0;
        // Assignments with a zero BizOID are sent to EditNotice.aspx instead. ReadOnly=true is
        // passed only when the incoming ReadOnly parameter is exactly "true".
        if (BizOID == 0)
        {
            if (Request["ReadOnly"] != null && Request["ReadOnly"] == "true")
            {
                Response.Redirect("EditNotice.aspx?ReadOnly=true&AssignOID=" + AssignOID);
                return;
            }
            else
            {
                Response.Redirect("EditNotice.aspx?ReadOnly=false&AssignOID=" + AssignOID);
                return;
            }
        }

        StringBuilder strIframeControl = new StringBuilder();
        StringBuilder strBtnTitleControl = new StringBuilder();

        this.WfList = hdbll.GetWorkForms(AssignOID, false);
        // The old edit mode needs both an existing form and the configuration switch. A fresh
        // assignment without forms always uses the new mode.
        if (this.WfList.Count > 0 && NewAssistant.ParseConfigBoolean("UseOldEditModeWhenHasOldForm", false))
        {
            this.oldeditmode = 1;
        }
        // Records whether TryEdit already ran during this load, so the automatic btnEdit_Click at
        // the end of Page_Load does not run it a second time.
        bool triedit = false;
        if (!IsPostBack)
        {

            // Only the exact string "true" makes the page read-only. Any other value is treated as
            // editable.
            if (Request["ReadOnly"] != null && Request["ReadOnly"] == "true") //只读
            {
                ReadOnly = "true";
                txtOpinion.ReadOnly = true;
                drpOpinion.Enabled = false;
                txtSubject.ReadOnly = true;
            }

            else
            {
                ReadOnly = "false";
                // Note the inversion: Draft=false gives EditFlag "true", and anything else gives
                // EditFlag "false".
                if (Request["Draft"] != "false")
                    EditFlag = "false";
                else
                    EditFlag = "true";

            }

            if (WkItem != null)
            {
                try
                {
                    this.assignUserName = PublicAssistant.GetDeptPathByPostOID(WkItem.PerformerPostOID, false);
                    this.assignUserName = string.Format("【{0}\\{1}】", this.assignUserName, UserBll.GetUserCNNameByOid(WkItem.PerformerOID));
                }
                catch { }

                // All action buttons start hidden. TryEdit reveals them according to where the
                // work sits in its activity.
                BtnSave.Visible = false;
                btnBack.Visible = false;
                BtnSubmit.Visible = false;
                btnFinish.Visible = false;

                if (Request["ReadOnly"] != null && Request["ReadOnly"] == "true") //只读
                {
                    // In read-only mode the lock button is hidden as well, so no action is
                    // available.
                    btnEdit.Visible = false;
                    RegisterClientScript("ShowTest();", "test", true);
                    ReadOnly = "true";
                }
                else
                {
                    btnEdit.Visible = true;

                    // Shows the locked icon. TryEdit swaps it to the unlocked one when editing
                    // starts.
                    ImgEdit.ImageUrl = "~/Images/CurWork/main_suo.gif";
                    ImgEdit.ToolTip = "锁定状态";
                    // With EditFlag "true", the subject is fixed and both catalogs are shown as
                    // read-only labels instead of dropdowns.
                    if (EditFlag == "true") //旧流程
                    {
                        RegisterClientScript("ShowTest();", "test", true);
                        txtSubject.ReadOnly = true;
                        HidIsFirst.Value = "false"; //旧数据处于编辑状态赋值为false
                        if (WkItem.Opinion != null)
                            txtOpinion.Text = WkItem.Opinion.ToString();
                        ddlCatalog.Visible = false;
                        lbCatalog.Visible = true;
                        //初始化业务计划处室
                        ddlDeptCatalog.Visible = false;
                        labDeptCatalogOID.Visible = true;
                    }
                    else //新流程
                    {
                        // With EditFlag "false", editing is entered immediately and the catalog
                        // dropdowns are shown.
                        ReadOnly = "false";
                        TryEdit();
                        triedit = true;
                        HidIsFirst.Value = "true";
                        btnBack.Visible = false;

                        ddlCatalog.Visible = true;
                        lbCatalog.Visible = false;
                        //初始化业务计划处室
                        ddlDeptCatalog.Visible = true;
                        labDeptCatalogOID.Visible = false;
                    }
                }
                // Shows yes when the process has a parent process OID above 0, otherwise no.
                this.lbIsSubProc.Text = (this.WkItem.ParentProcessOID > 0 ? "是" : "否");

                // Entry time is shown only when the work reached this user from earlier
                // performers.
                if (WkItem.FromPerformers.Count > 0)
                {
                    lbFormTime.Text = WkItem.EnterTime.ToString("yyyy-MM-dd HH:mm:ss");
                }

                txtSubject.Text = WkItem.Subject;
                txtOpinion.Text = WkItem.Opinion;

                this.hlActivityName.Text = NewAssistant.ReplaceForInnerText(WkItem.ActivityName);
                this.hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo({0})", WkItem.ActivityOID);


                lbBeginTime.Text = WkItem.ProcessStartTime.ToString("yyyy-MM-dd HH:mm:ss");

                if (WkItem.SecrecyLevel != BusinessSecrecyLevel.Normal)
                    labSecrecyLevel.Text = "★保密";
                // With a business definition OID, the label shows the definition name cut to 30
                // bytes with "…" plus its version, and the full text goes in the tooltip. If the
                // lookup fails or finds no row, the label keeps the generic fixed-process text.
                if (WkItem.BizOID > 0)
                {
                    labBizCharacter.Text = "固定流程";
                    if (WkItem.BizDefOID > 0)
                    {
                        try
                        {
                            DatabaseHelper dbh = new DatabaseHelper();
                            // The definition OID is a number formatted straight into the query
                            // text.
                            DataSet ds = dbh.ExecuteDataSet(string.Format("select t.name, t.version from eng_businessdefinition t where t.oid = {0}", WkItem.BizDefOID));
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                string curbizdefname = ds.Tables[0].Rows[0][0].ToString();
                                string curbizdefversion = ds.Tables[0].Rows[0][1].ToString();
                                labBizCharacter.Text = string.Format("【{0}】v{1}", BaseHelper.GetSubStringByByteLen(curbizdefname, 0, 30, "…"), curbizdefversion);
                                labBizCharacter.ToolTip = string.Format("【{0}】v{1}", curbizdefname, curbizdefversion);
                            }
                        }
                        catch { }
                    }
                }
                else
                {
                    // Without a positive BizOID, the label text is derived from the process and
                    // the business character value.
                    labBizCharacter.Text = new CurWorkBll().GetBizCharacterByEnumValue(WkItem.ProcessOID, WkItem.BizCharacter.ToString());
                }

                // Looks up the display name for the planning department OID shown in the read-only
                // label.
                labDeptCatalogOID.Text = new CurWorkBll().GetDepCatalogName(WkItem.DeptCatalogOID.ToString()); //根据计划处室OID获取处室名称
                                
                //界面显示归档位置
                if (WkItem.ArchivesCatalogOID != 0)
                    lbCatalog.Text = CommonInfoBll.GetCatalogName(WkItem.ArchivesCatalogOID);
                else
                    lbCatalog.Text = CommonInfoBll.GetCatalogName(BizOID);

                //初始化归档位置菜单
                InitDropDownCatalog(-1, "");

                // Checks whether the saved archive catalog is among the options built from the
                // initiator's department tree.
                ListItem liDC = ddlCatalog.Items.FindByValue(WkItem.ArchivesCatalogOID.ToString()); //是否是本人部室
                if (liDC == null)
                {
                    // When the saved catalog is missing from the tree, an extra entry is inserted
                    // at the top labelled "--" plus the department name, or "--" plus the raw OID
                    // when no name is found. Being first and otherwise unselected, it is the one
                    // the dropdown shows.
                    ListItem li = new ListItem();
                    string depname = DepBll.GetDeptNameByOID(WkItem.ArchivesCatalogOID);
                    if (depname == null || depname == "")
                    {
                        li.Text = "--" + WkItem.ArchivesCatalogOID.ToString();
                    }
                    else
                    {
                        li.Text = "--" + depname;
                    }
                    li.Value = WkItem.ArchivesCatalogOID.ToString();
                    ddlCatalog.Items.Insert(0, li);
                }
                else
                {
                    liDC.Selected = true;
                }

                //绑定业务计划处室单位架构
                try
                {
                    // Builds the planning-department dropdown from
                    // NewAssistant.GetDeptCatalogTable. On failure, the exception message replaces
                    // the page output and the response is ended; errors while writing that message
                    // are ignored.
                    DataTable dt = NewAssistant.GetDeptCatalogTable(true);
                    InitDDLTreeDeptRecursive(-1, "", dt);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Response.Clear();
                        Response.Write(ex.Message);
                        Response.End();
                    }
                    catch
                    {
                    }
                }
                // Preselects the saved planning department only when it appears in the built tree;
                // otherwise the dropdown keeps its default selection.
                if (ddlDeptCatalog.Items.FindByValue(WkItem.DeptCatalogOID.ToString()) != null)
                {
                    ddlDeptCatalog.Items.FindByValue(WkItem.DeptCatalogOID.ToString()).Selected = true;
                }

                //环节办理时限
                if (WkItem.ActivityLimitDate != DateTime.MinValue)
                    lbDays.Text = WkItem.ActivityLimitDate.ToString(param.TimeLimitUIFormat);
                else
                    lbDays.Text = "不限";

                // Shows the initiator's department path followed by the initiator's name.
                lbBeginner.Text = string.Format(" {0} {1}",
                    PostBll.GetDepUpPathByPost(WkItem.InitiatorPostOID),
                    UserBll.GetUserCNNameByOid(WkItem.InitiatorOID));

                //主办端计算是否已超过办理时限，如果是，则前台赋值delay
                if (WkItem.ActivityLimitDate != DateTime.MinValue && DateTime.Now > WkItem.ActivityLimitDate)
                {
                    // Flags the work as late only when the activity limit had already passed at
                    // load time. Later postbacks do not recompute it.
                    txtDelayFlag.Value = "延迟";
                }

                //获取常用意见
                DataTable dtOpinion = CurWorkBll.GetUserOpinion(UserOID);

                // With saved phrases, a prompt item with value -1 comes first. Without any, a
                // single disabled item with value -1 is shown.
                if (dtOpinion.Rows.Count > 0)
                {
                    this.drpOpinion.Items.Add(new ListItem("请选择...", "-1"));
                    foreach (DataRow rowOpinion in dtOpinion.Rows)
                    {
                        ListItem li = new ListItem();
                        li.Text = rowOpinion["officelanguage"].ToString();
                        li.Value = rowOpinion["officelanguage"].ToString();
                        drpOpinion.Items.Add(li);
                    }
                }
                else
                {
                    this.drpOpinion.Items.Add(new ListItem("无", "-1"));
                    this.drpOpinion.Enabled = false;
                }

                //每次进入页面，都清除之前残余的Session
                ArrayList sessionkeys = new ArrayList();
                // Matching keys are collected first and removed afterwards, because removing
                // entries while indexing Session.Keys would shift the positions. Any key
                // containing "Form_" is cleared.
                for (int oi = 0; oi < Session.Count; oi++)
                {
                    if (Session.Keys[oi].IndexOf("Form_") > -1)
                    {
                        sessionkeys.Add(Session.Keys[oi]);
                    }
                }
                foreach (string sk in sessionkeys)
                {
                    Session.Remove(sk);
                }

                //装载当前的表单列表
                WfList = hdbll.GetWorkForms(AssignOID, true);
                if (WfList != null)
                {
                    frameCount = WfList.Count;
                    txtFormCount.Value = frameCount.ToString();

                    if (frameCount > 0)
                    {
                        // The first form's title is HTML-encoded before it goes into the label.
                        labFormName.Text = System.Web.HttpUtility.HtmlEncode(WfList[0].Title);
                        foreach (WorkForm wf in WfList)
                        {
                            Session["Form_" + wf.OID.ToString()] = wf;
                        }
                        

                    }
                }
                else
                {
                    // A null list shows the business layer's last error instead of rendering
                    // forms.
                    ShowError(hdbll.Error);
                }

            }
            else
            {
                ShowError(hdbll.Error);
            }
        }


        // Built on every request. Each previous performer becomes a link whose title holds
        // "【path\name】:", a line break and that performer's opinion.
        fromuserhtml = "";
        //提交/返回者
        if (WkItem.FromPerformers != null && WkItem.FromPerformers.Count > 0)
        {

            foreach (Performer p in WkItem.FromPerformers)
            {
                string u = PostBll.GetDepUpPathByPost(p.PostOID) + "\\" + UserBll.GetUserCNNameByOid(p.UserOID);
                string t = string.Format("【{0}】:\r\n{1}", u, p.Opinion);
                // Double quotes in the title are turned into &quot; so the attribute value cannot
                // end early.
                string ct = string.Format("<a href=\"javascript:\" onclick=\"viewtitle('查看意见', this)\" title=\"{0}\">{1}</a>",
                    t.Replace("\"", "&quot;"), u);
                if (fromuserhtml == "")
                {
                    fromuserhtml = ct;
                }
                else
                {
                    // Links after the first are preceded by a small comma separator.
                    fromuserhtml += "<span style=\"font-size: 9pt;\">,</span>" + ct;
                }

            }

        }
        if (fromuserhtml == "")
        {
            fromuserhtml = "&nbsp;";
        }


        // Tabs are counted from the Session entries rather than from WfList, so forms added in
        // Session by SetNewFormContent also get a tab. Tab order follows the order of the Session
        // keys.
        frameCount = 0;
        for (int i = 0; i < Session.Count; i++)
        {
            if (Session.Keys[i].IndexOf("Form_") > -1)
            {
                frameCount += 1;
            }
        }
        if (frameCount > 0)
        {
            // curTab numbers only the form entries, from 0. Only tab 0 is visible and styled
            // FormTabon; the others are hidden iframes with FormTabno buttons. Each button calls
            // ShowForm(its index, total count).
            int curTab = 0;
            for (int i = 0; i < Session.Count; i++)
            {
                string sessionkey = Session.Keys[i];
                if (sessionkey.IndexOf("Form_") > -1)
                {
                    WorkForm curWF = (WorkForm)Session[Session.Keys[i]];
                    // Titles longer than 10 bytes are cut and marked with "...". The full title
                    // stays in the tooltip, encoded by EncodeAttr.
                    string formTitle = BaseHelper.GetSubStringByByteLen(curWF.Title, 0, 10);
                    if (formTitle.Length < curWF.Title.Length)
                    {
                        formTitle += "...";
                    }
                    if (curTab == 0)
                    {
                        // The form OID passed to ShowForm.aspx is the key text after its first
                        // underscore, so the key "Form_1234" gives FormOid=1234.
                        strIframeControl.Append("<iframe id='ifam" + curTab + "' runat='server' width='100%' height='300' frameborder='no'  border='0' framespacing='0'  scrolling=auto src='ShowForm.aspx?FormOid=" + sessionkey.Substring(sessionkey.IndexOf('_') + 1) + "&AssignOID=" + AssignOID + "'></iframe>");
                        strBtnTitleControl.Append("<input id='btnShowForm" + curTab +
                            "' class='FormTabon' type='button' title='" + EncodeAttr(curWF.Title) +
                            "' value='" + EncodeAttr(formTitle) + "' onclick='ShowForm(" +
                            curTab + "," + frameCount + " )' />");
                    }
                    else
                    {
                        strIframeControl.Append("<iframe id='ifam" + curTab + "' runat='server' style='display:none' width='100%' height='300' frameborder='no'  border='0' framespacing='0'  scrolling=auto src='ShowForm.aspx?FormOid=" + sessionkey.Substring(sessionkey.IndexOf('_') + 1) + "&AssignOID=" + AssignOID + "'></iframe>");
                        strBtnTitleControl.Append("<input id='btnShowForm" + curTab + "' class='FormTabno' type='button' title='" + EncodeAttr(curWF.Title) + "' value='" + EncodeAttr(formTitle) + "' onclick='ShowForm(" + curTab + "," + frameCount + ")' />");
                    }
                    curTab++;
                }
            }
            // Hidden fields carry the tab count and the current tab index (starting at 0) for
            // client script.
            strBtnTitleControl.Append("&nbsp;<input id='txtFrameCount' type='hidden' value='" + frameCount + "' />");
            strBtnTitleControl.Append("<input id='txtCurForm' type='hidden' value='0' />");
            this.tdForm.InnerHtml = strIframeControl.ToString();
            this.tdFormTitle.InnerHtml = strBtnTitleControl.ToString();
        }
        else
        {
            // With no forms, only the zero count is emitted and the form area is left as it is.
            this.tdFormTitle.InnerHtml = "<input id='txtFrameCount' type='hidden' value='" + frameCount + "' />";
        }
        

        CurWorkBll bb = new CurWorkBll();
        
        // The trace list for the whole process is bound on every request. gvWorkList_RowDataBound
        // formats each row.
        DataTable dt1 = bb.GetTraceEntryList(ProcessOID);
        gvWorkList.DataSource = dt1;
        gvWorkList.DataBind();

        // Backslashes in the assignee text are doubled so the text survives inside a single-quoted
        // JavaScript string. For example, "【A\B】" is sent as "【A\\B】".
        ClientScript.RegisterStartupScript(this.GetType(), "updateTitleJS123456", string.Format(NewAssistant.JSFormatString, 
            string.Format("updatetoptitle('{0}');", assignUserName.Replace("\\", "\\\\"))));

        //流程办理时限
        if (IsPostBack)
        {
            // Concatenating an empty string turns a missing posted field into an empty string,
            // which means no limit.
            this.procLimitDTStr = Request.Form["procLimitDT"] + "";
        }
        else
        {
            this.procLimitDTStr = (WkItem.ProcessLimitDate == DateTime.MinValue ? "" : WkItem.ProcessLimitDate.ToString("yyyy-MM-dd HH:mm:ss"));
            
        }
        // The limit label is reset to the normal style on every request and turned red only by the
        // checks below.
        this.lbDays.CssClass = "actlmtnormal";
        this.actLimitDTStr = "";
        if (WkItem.ActivityLimitDate != DateTime.MinValue)
        {
            this.actLimitDTStr = WkItem.ActivityLimitDate.ToString("yyyy-MM-dd HH:mm:ss");
            // Red marking applies only while the activity is Ready or Forward, the process is
            // Ready, Forward or Ended, and the assignment is neither Renounced nor Deleted.
            if ((WkItem.ActState == ActivityState.Ready || WkItem.ActState == ActivityState.Forward) //环节开始办理了
                && (WkItem.ProcState == ProcessState.Ready || WkItem.ProcState == ProcessState.Forward || WkItem.ProcState == ProcessState.Ended)
                && WkItem.State != AssignmentState.Renounced
                && WkItem.State != AssignmentState.Deleted)
            {
                // If the work has not been left yet, it is red when the process is still open and
                // now is past the limit. If it has been left, it is red when it left after the
                // limit; for example, a limit of 10:00 and a leave time of 11:00 is red.
                if (WkItem.LeaveTime == DateTime.MinValue)
                {
                    if (WkItem.ProcState != ProcessState.Ended
                        && DateTime.Now > WkItem.ActivityLimitDate)
                    {
                        this.lbDays.CssClass = "redlabel";
                    }
                }
                else if (WkItem.LeaveTime > WkItem.ActivityLimitDate)//环节已经办理完毕了
                {
                    this.lbDays.CssClass = "redlabel";
                }
            }
        }

        this.hlProcLimitDate.CssClass = "link";

        // Any failure here, such as an unparsable posted date, is swallowed. The link then keeps
        // whatever state it had reached.
        try
        {
            // The limit becomes clickable only for a Ready assignment on first load. On postbacks
            // ReadOnly is null, so the link is not set.
            if (WkItem.State == AssignmentState.Ready && this.ReadOnly == "false")
            {
                hlProcLimitDate.NavigateUrl = "javascript:modifyproclmtdt()";
                hlProcLimitDate.ToolTip = "点击设置流程办理时限";
            }
            if (this.procLimitDTStr == "")
            {
                this.hlProcLimitDate.Text = "不限";
            }
            else
            {
                // A non-empty limit is parsed back and redisplayed in the system's limit format.
                this.hlProcLimitDate.Text = DateTime.Parse(this.procLimitDTStr).ToString(param.TimeLimitUIFormat);
            }
            if (WkItem.IsProcessDelayed)
            {
                this.hlProcLimitDate.CssClass = "red";
            }
        }
        catch
        {
        }
        // In the new edit mode, a first, editable load that did not call TryEdit above (the
        // EditFlag "true" path) enters edit state through the same code as the lock button.
        if (oldeditmode == 0 && !IsPostBack && ReadOnly == "false" && (!triedit))
        {
            btnEdit_Click(null, new ImageClickEventArgs(0, 0));
        }

    }

    /// <summary>
    /// 锁定/编辑
    /// 根据Draft项判断工作是否被锁定
    /// </summary>
    protected void btnEdit_Click(object sender, ImageClickEventArgs e)
    {
        // The button is disabled while the handler runs and re-enabled at the end, including when
        // editing could not start.
        btnEdit.Enabled = false;

        // On success the opinion is refreshed and the Session forms are reloaded exactly as on
        // first load, so the tabs show the stored content.
        if (TryEdit())
        {
            EditFlag = "false";
            if (WkItem.Opinion != null)
                this.txtOpinion.Text = WkItem.Opinion.ToString();


            //每次进入页面，都清除之前残余的Session
            ArrayList sessionkeys = new ArrayList();
            for (int oi = 0; oi < Session.Count; oi++)
            {
                if (Session.Keys[oi].IndexOf("Form_") > -1)
                {
                    sessionkeys.Add(Session.Keys[oi]);
                }
            }
            foreach (string sk in sessionkeys)
            {
                Session.Remove(sk);
            }

            //装载当前的表单列表
            WfList = hdbll.GetWorkForms(AssignOID, true);
            if (WfList != null)
            {
                int countFrame = WfList.Count;
                if (countFrame > 0)
                {

                    foreach (WorkForm wf in WfList)
                    {
                        Session["Form_" + wf.OID.ToString()] = wf;
                    }
                }
            }

            // In the old edit mode a countdown script is written: the CountDown app setting in
            // minutes times 60 gives seconds, and AutoSave runs every 1000 ms. For example,
            // CountDown 30 gives sum=1800. The setting must exist.
            if (oldeditmode == 1)
            {

                string sum = ConfigurationManager.AppSettings["CountDown"].ToString();
                Response.Write("<script type=\"text/javascript\"> var sum=" + sum + " * 60; newstimer=setInterval('AutoSave()',1000);</script>");
            }


        }
        else  //编辑状态
        {
            // When editing cannot start, the page falls back to the same client script used for
            // read-only display.
            RegisterClientScript("ShowTest();", "test", true);
        }

        btnEdit.Enabled = true;
        // Closes the waiting dialog in the parent page.
        RegisterClientScript("parent.CloseModalWin2();");
    }

    //点击保存后执行的事件
    protected void BtnSave_Click(object sender, ImageClickEventArgs e)
    {
        // Order matters: the subject and opinion are saved first, then, in the new mode with
        // forms, the edit state is acquired before the forms are saved. isEditing ensures only a
        // state taken here is released at the end.
        bool isEditing = false;
        BtnSave.Enabled = false;

        if (SaveWorkInfo(AssignOID))
        {
            int count;
            // An empty or invalid count parses to 0, which skips acquiring the edit state.
            int.TryParse(txtFormCount.Value, out count);
            if (count > 0 && WfList != null && oldeditmode == 0)
            {
                string editError = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
                // A non-null result is the reason editing is refused. The handler alerts it and
                // returns without saving forms.
                if (editError != null)
                {
                    this.Alert(editError);
                    RegisterClientScript("parent.CloseModalWin2();");
                    return;
                }

                isEditing = true;
            }
            // Saves only after the info save succeeded. On success, ShowMsg also closes the window
            // and returns 1 to the parent.
            if (SaveWorkForms(AssignOID))
            {
                ShowMsg("保存成功！");
            }
            else
            {
                ShowMessageBox(ErrMsg);
            }
        }
        else
        {
            ShowMessageBox(ErrMsg);
        }

        form1.Disabled = false;
        BtnSave.Enabled = true;
        RegisterClientScript("parent.CloseModalWin2();");

        // Releases the edit state only in the new mode, and only when this handler acquired it.
        if (oldeditmode == 0)
        {
            if (isEditing)
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            }
        }
    }

    protected void btnHid_Click(object sender, System.EventArgs e)
    {
        
        // Saves both parts without acquiring the edit state first. The edit state is ended after
        // the form save whether it succeeded or failed, but not when the info save failed. The
        // success message tells the user the edit time is over and the work has been saved.
        BtnSave.Enabled = false;

        if (SaveWorkInfo(AssignOID))
        {
            if (SaveWorkForms(AssignOID))
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
                ShowMsg("编辑时间结束，当前工作已自动保存，继续编辑请在【在办工作】列表中重新打开。！");
            }
            else
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
                ShowMessageBox(ErrMsg);
            }
        }
        else
        {
            ShowMessageBox(ErrMsg);
        }

        RegisterClientScript("parent.CloseModalWin2();"); ;
    }


    //点击提交后执行的事件
    protected void BtnSubmit_Click(object sender, ImageClickEventArgs e)
    {
        // hasEdited records that this handler acquired the edit state. hasSubmitted records that a
        // follow-up window was opened, in which case the state is not released here.
        bool hasEdited = false;
        bool hasSubmitted = false;
        BtnSubmit.Enabled = false;

        if (SaveWorkInfo(AssignOID))
        {
            // In the new mode the edit state is taken before the forms are saved, and a refusal
            // stops the submission.
            if (oldeditmode == 0)
            {
                string editError = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
                if (editError != null)
                {
                    this.Alert(editError);
                    RegisterClientScript("parent.CloseModalWin2();");
                    return;
                }
                hasEdited = true;
            }
            if (SaveWorkForms(AssignOID))
            {
                // If a choice of next activity is needed, the activity list goes to
                // Session["mActionList"] and the activity picker opens. Otherwise TrySubmitWork
                // decides which follow-up page to open.
                ActionInstruction ai = hdbll.GetSubmitInstruction(AssignOID);
                if (ai != null)
                {
                    if (ai.NeedSelectActivity)
                    {
                        Session["mActionList"] = null;
                        Session["mActionList"] = ai.ActivityInstructions;

                        // The business definition OID is passed along with the assignment, and the
                        // URL is wrapped by getframepageurl.
                        string url = "SelectHandler/SelectActivity.aspx?AssignOID=" + AssignOID + "&bizdef=" + WkItem.BizDefOID;
                        url = getframepageurl(url);
                        this.ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + url + "',580,390)", true);
                        hasSubmitted = true;

                    }
                    else
                    {
                        if (TrySubmitWork(ai.ActivityInstructions))
                        {
                            hasSubmitted = true;
                        }
                        else
                        {
                            ShowMessageBox(ErrMsg);
                        }
                    }

                }
                else
                {
                    // A null instruction means the business layer failed; its error is shown.
                    ShowMessageBox(hdbll.Error);
                }


                
            }
            else
            {
                ShowMessageBox(ErrMsg);
            }
        }
        else
        {
            ShowMessageBox(ErrMsg);
        }

        BtnSubmit.Enabled = true;
        RegisterClientScript("parent.CloseModalWin2();");

        // The edit state is released only when it was acquired here and no window was opened to
        // continue the submission.
        if (oldeditmode == 0)
        {
            if (hasEdited && !hasSubmitted)
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            }
        }
    }

    #region 办结主办工作
    // 办结主办工作
    protected void btnFinish_Click(object sender, ImageClickEventArgs e)
    {
        // The edit state is acquired in the new mode as in the other handlers. It is released at
        // the end in the new mode, and right after a successful finish in the old mode.
        bool hasEdited = false;
        btnFinish.Enabled = false;

        if (SaveWorkInfo(AssignOID))
        {
            if (oldeditmode == 0)
            {
                string editError = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
                if (editError != null)
                {
                    this.Alert(editError);
                    RegisterClientScript("parent.CloseModalWin2();");
                    return;
                }
                hasEdited = true;
            }
            if (SaveWorkForms(AssignOID))
            {
                #region prepare archive info
                // Collects the file names of all attachments on the process. These are passed to
                // FinishBiz together with the ArchiveFiles delegate for archiving.
                List<string> prcattachpaths = new List<string>();
                norviNia.Core.Meta.Objects.AttachedFileList atts = hdbll.Getprcattaches(WkItem.ProcessOID);//获取附件列表
                if (atts != null && atts.Count > 0)
                {
                    foreach (norviNia.Core.Meta.Objects.AttachedFile af in atts)
                    {
                        prcattachpaths.Add(af.FileName);
                    }
                }

                // An SMS is requested only when the application-level SMSState is "1" and
                // SendSMSWhenFinish is true; that setting defaults to true.
                // Application["SMSState"] must be set.
                if (!hdbll.FinishBiz(AssignOID, ProcessResult.Normal, Application["SMSState"].ToString() == "1"
                        && NewAssistant.ParseConfigBoolean("SendSMSWhenFinish", true),
                        prcattachpaths.ToArray(),
                        new ArchiveFilesDelegate(fw.ArchiveFiles)))
                {

                    ShowError(hdbll.Error);
                }
                else
                {
                    // After a successful finish, a print task is created when forms still lack
                    // content and a printer is configured.
                    ProcessFinishInstruction pfi = hdbll.GetFinishInstruction(AssignOID);
                    if (pfi.FormsWithoutContent != null && pfi.FormsWithoutContent.Count > 0 && pfi.PrinterOID != 0)
                    {
                        CurWorkBll bb = new CurWorkBll();
                        if (!bb.SetPrintTask(pfi, WkItem))
                        {
                            ShowError("表单打印设置失败：" + bb.ErrMsg.ToString());
                        }
                    }
                    if (oldeditmode == 1)
                    {
                        NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
                    }
                    // When sub-businesses exist, the parent window receives "sub" plus the process
                    // OID as its return value before closing. For example, process 42 returns
                    // "sub42". Otherwise ShowMsg closes it with the value 1.
                    if (pfi.SubBizOIDs.Count > 0)
                    {
                        string js = string.Format(NewAssistant.JSFormatString, "alert('流程正常结束，相关文件已自动归档！');window.parent.window.returnValue='sub" + pfi.ProcessOID.ToString() + "';window.parent.close();window.close();");
                        this.ClientScript.RegisterStartupScript(this.GetType(),
                            "okandsubprocJS", js);
                    }
                    else
                    {
                        ShowMsg("流程正常结束，相关文件已自动归档！");
                    }
                }
                #endregion
            }
            else
            {
                ShowMessageBox(ErrMsg);
            }
        }
        else
        {
            ShowMessageBox(ErrMsg);
        }


        btnFinish.Enabled = true;
        RegisterClientScript("parent.CloseModalWin2();");
        if (oldeditmode == 0)
        {
            if (hasEdited)
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            }
        }
    }
    #endregion

    // 点击退回后执行的事件
    protected void btnBack_Click(object sender, ImageClickEventArgs e)
    {
        // Same bookkeeping as submit: the edit state acquired here stays held only when the
        // send-back window was opened.
        bool hasEdited = false;
        bool hasSubmitted = false;
        btnBack.Enabled = false;

        if (SaveWorkInfo(AssignOID))
        {
            if (oldeditmode == 0)
            {
                string editError = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, true);
                if (editError != null)
                {
                    this.Alert(editError);
                    RegisterClientScript("parent.CloseModalWin2();");
                    return;
                }
                hasEdited = true;
            }
            if (SaveWorkForms(AssignOID))
            {
                // Sending work back requires a non-empty opinion. The check uses the untrimmed
                // textbox text, while the opinion was already saved trimmed by SaveWorkInfo.
                if (txtOpinion.Text != "")
                {
                    ActionInstruction ai = hdbll.GetBackInstruction(AssignOID);

                    if (ai != null)
                    {
                        Session["mActionList"] = null;
                        Session["mActionList"] = ai.ActivityInstructions;

                        // The activity choices for sending back go to Session["mActionList"], and
                        // bizback.aspx opens in a 500 by 480 window.
                        string url = "bizback.aspx?oldui=&AssignOID=" + AssignOID;
                        url = getframepageurl(url);
                        this.ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + url + "', 500, 480)", true);

                        hasSubmitted = true;
                    }
                    else
                    {
                        ShowError(hdbll.Error);
                    }
                }
                else
                {
                    //控制退回不填写意见
                    ShowError("退回时请将原因填写在意见栏处!");
                }
            }
            else
            {
                ShowMessageBox(ErrMsg);
            }
        }
        else
        {
            ShowMessageBox(ErrMsg);
        }

        btnBack.Enabled = true;
        RegisterClientScript("parent.CloseModalWin2();");
        if (oldeditmode == 0)
        {
            if (hasEdited && !hasSubmitted)
            {
                NewAssistant.TryEndEditWork(hdbll, AssignOID, true, true);
            }
        }
    }

    #region Ajax接口方法
    //保存当前文件的已编辑内容
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public void SetNewFormContent(string CurFormContent, string NewFormName, int FormOID, int FormCount)
    {
        //在编辑流程未办结之前，Session中会存储未修改的过程，
        //因此，ajax中调用的方法除了保存在界面上编辑的内容外，还要完整保存一份编辑完全的放到session中（以便复制表单时可以用到）
        //CurFormContent为ajax传递过来的修改后的表单文档内容(文本格式)
        //FormOID为当前表单Session的Key值
        //FormCount为记录工作表单的个数(下标)

        try
        {
            // The client joins lines with the marker "_a2sgf7f3*^s34a_", which is turned back into
            // CRLF. The edited content is written to the existing Session form, and a copy with
            // the new name and the same form definition is stored under "Form_" plus FormCount;
            // for example, FormCount 2 gives "Form_2". The copy has no OID, and any exception is
            // swallowed.
            string tempContent = CurFormContent.Replace("_a2sgf7f3*^s34a_", "\r\n");
            ((WorkForm)Session["Form_" + FormOID.ToString()]).Content = tempContent;
            WorkForm wft = new WorkForm();
            wft.Title = NewFormName;
            wft.Content = tempContent;
            wft.FormDefOID = ((WorkForm)Session["Form_" + FormOID.ToString()]).FormDefOID;
            Session["Form_" + FormCount.ToString()] = wft;
        }
        catch (Exception ex)
        {
            ex.Message.ToString();
        }
    }
    //文档改名
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public void WorkFormReName(long FormOID, string title)
    {
        ((WorkForm)Session["Form_" + FormOID.ToString()]).Title = title;
    }

    //改文档内容
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public void WorkFormChange(long FormOID, string Content)
    {
        ((WorkForm)Session["Form_" + FormOID.ToString()]).Content = Content.Replace("_a2sgf7f3*^s34a_", "\r\n");
    }

    //删除表单
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string DelWorkForm(long AssignOID, long FormOID)
    {
        SysBizString param = SysBizString.Instance;
        // A separate business instance is used so its Error can be returned directly to the
        // client.
        HandlerBll configbll = new HandlerBll();
        //只允许删除当前会话中已加载的表单
        if (Session["Form_" + FormOID] == null)
            return "无权删除该表单。";
        //当表单OID小于等于100时，要删除的文档是新建的，没有保存进流程，不需要执行表单删除操作
        if (FormOID > 100 && !configbll.DelForm(AssignOID, FormOID))
            return configbll.Error;

        // Reached only when the form is in this session and, for OIDs above 100, the stored form
        // was deleted. The Session entry is then removed and the tab markup is rebuilt from the
        // remaining entries, just as Page_Load renders it.
        Session.Remove("Form_" + FormOID);
        int curTab = 0;


        StringBuilder strIframeControl = new StringBuilder();
        StringBuilder strBtnTitleControl = new StringBuilder();

        // The count is taken after the removal, so every ShowForm call and the hidden count
        // reflect the remaining tabs.
        int frameCount = 0;
        for (int i = 0; i < Session.Count; i++)
        {
            if (Session.Keys[i].IndexOf("Form_") > -1)
            {
                frameCount += 1;
            }
        }

        for (int i = 0; i < Session.Count; i++)
        {
            string sessionkey = Session.Keys[i];
            if (sessionkey.IndexOf("Form_") > -1)
            {

                WorkForm curWF = (WorkForm)Session[Session.Keys[i]];
                string formTitle = BaseHelper.GetSubStringByByteLen(curWF.Title, 0, 10);
                if (formTitle.Length < curWF.Title.Length)
                {
                    formTitle += "...";
                }
                if (curTab == 0)
                {
                    strIframeControl.Append("<iframe id='ifam" + curTab + "' runat='server' width='100%' height='300' frameborder='no'  border='0' framespacing='0'  scrolling=auto src='ShowForm.aspx?FormOid=" + sessionkey.Substring(sessionkey.IndexOf('_') + 1) + "&AssignOID=" + AssignOID + "'></iframe>");
                    strBtnTitleControl.Append("<input id='btnShowForm" + curTab + "' class='FormTabon' type='button' title='" + EncodeAttr(curWF.Title) + "' value='" + EncodeAttr(formTitle) + "' onclick='ShowForm(" + curTab + "," + frameCount + " )' />");
                }
                else
                {
                    strIframeControl.Append("<iframe id='ifam" + curTab + "' runat='server' style='display:none' width='100%' height='300' frameborder='no'  border='0' framespacing='0'  scrolling=auto src='ShowForm.aspx?FormOid=" + sessionkey.Substring(sessionkey.IndexOf('_') + 1) + "&AssignOID=" + AssignOID + "'></iframe>");
                    strBtnTitleControl.Append("<input id='btnShowForm" + curTab + "' class='FormTabno' type='button' title='" + EncodeAttr(curWF.Title) + "' value='" + EncodeAttr(formTitle) + "' onclick='ShowForm(" + curTab + "," + frameCount + ")' />");
                }

                curTab++;
            }
        }

        strBtnTitleControl.Append("&nbsp;<input id='txtFrameCount' type='hidden' value='" + frameCount + "' />");
        strBtnTitleControl.Append("<input id='txtCurForm' type='hidden' value='0' />");

        // Returns the iframe markup and the tab-button markup as one string separated by "@hg@". A
        // refusal or a delete error returns a plain message without that separator.
        return strIframeControl.ToString() + "@hg@" + strBtnTitleControl.ToString();
    }
    #endregion

    #region 自定义函数


    //显示提示信息，用于点击了保存、提交
    private void ShowMsg(string msg)
    {
        // Shows the message, then sets the parent window's return value to 1 and closes both
        // windows.
        this.ShowMessageBox(msg);
        this.ClientScript.RegisterStartupScript(this.GetType(), "ShowMsgandclosejsQWWEED", "window.parent.window.returnValue=1;window.parent.close();window.close()", true);
    }

    //显示错误信息
    private void ShowError(string msg)
    {
        // The message is prepared for a JavaScript string literal. The script block uses a fixed
        // key, so only the first ShowError call in a response is actually registered.
        msg = NewAssistant.GetJsAlertMsgString(msg, false);
        this.ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowTipJSsadasa3432D", "ShowTip('" + msg + "')", true);
    }

    //HTML属性值编码
    private static string EncodeAttr(string value)
    {
        // Null becomes an empty string. Otherwise the value is HTML-encoded and single quotes
        // become &#39;, because the tab attributes are written in single quotes. For example,
        // a'b<c becomes a&#39;b&lt;c.
        if (value == null)
            return "";
        return System.Web.HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }

    //保存当前界面信息
    private bool SaveWorkInfo(long AssignOID)
    {
        // The delay text is saved on both paths. At the first step of an activity a draft save
        // also stores the subject, archive catalog, process limit, secrecy level and planning
        // department. At any other step only the opinion and delay are saved.
        string delay = txtDelay.Value.Trim();
        if (WkItem.IsActivityFirst)
        {
            //get the process limitdate editted by user in the html page -- the 'Hidden test object'
            DateTime limitdate;
            // An unparsable or empty value leaves limitdate at DateTime.MinValue, which skips the
            // check and is passed on as is.
            DateTime.TryParse(procLimitDTStr, out limitdate);
            if (limitdate != DateTime.MinValue)
            {
                // The limit must be at least MinTimeLimitInMinutes (default 0) after now. For
                // example, with 30 minutes and a current time of 10:00, a limit of 10:20 is
                // rejected.
                if (limitdate < DateTime.Now.AddMinutes(
                    NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
                {
                    this.ErrMsg = "流程办理时限不能小于当前系统时间，也不能过小";
                    return false;
                }
            }

            string subject = txtSubject.Text.Trim();
            string opinion = txtOpinion.Text.Trim();

            // Both dropdowns must have a numeric selected value; an empty value throws a
            // FormatException here.
            long archcatalogOID = System.Convert.ToInt64(ddlCatalog.SelectedValue);

            long DeptCatalogOID = System.Convert.ToInt64(ddlDeptCatalog.SelectedValue);

            if (!hdbll.SaveDraftWork(AssignOID, subject, opinion, null, archcatalogOID, limitdate, WkItem.SecrecyLevel, DeptCatalogOID, delay))
            {
                this.ErrMsg = hdbll.Error;
                return false;
            }
        }
        else
        {
            string opinion = txtOpinion.Text.Trim();
            if (!hdbll.SaveWork(AssignOID, opinion, delay, null))
            {
                this.ErrMsg = hdbll.Error;
                return false;
            }
        }

        return true;
    }


    //保存文档内容，文档在iframe中，通过javascript把HTML数据传到asp.net 的hidden中，在text里获取
    private bool SaveWorkForms(long AssignOID)
    {
        //把每个表单界面的内容传到web界面首的hidden控件中
        if (txtFormCount.Value != "")
        {
            // txtFormCount decides how many posted txtHtml fields are read. Index i pairs with
            // WfList[i] while i is within the list; past the end, it pairs with new forms found in
            // Session.
            int countHidden = int.Parse(txtFormCount.Value);
            if (this.WfList != null)
            {
                for (int i = 0; i < countHidden; i++)
                {
                    if (i < this.WfList.Count)
                    {
                        // A missing posted field means that tab's content was never copied in. The
                        // save stops before anything is written.
                        if (Request.Form["txtHtml" + i] == null)
                        {
                            this.ErrMsg = "表单尚未加载完成，请关闭并重新打开办公界面。";
                            return false;
                        }
                        this.WfList[i].Content = Request.Form["txtHtml" + i].ToString();
                        // The title comes from the Session entry, so renames made through
                        // WorkFormRename are kept. The updated form is written back so Session
                        // stays current for later requests.
                        this.WfList[i].Title = ((WorkForm)Session["Form_" + this.WfList[i].OID]).Title;
                        //上述保存成功，但再次打开界面，进入if (WkItem.State == AssignmentState.Draft)的子句，只能实现保存，而无法发提交请求
                        //因为在Session表单集未更新

                        Session["Form_" + this.WfList[i].OID] = this.WfList[i];
                    }
                    else
                    {
                        // For indexes past WfList, every Session form whose key number is below
                        // 100 is turned into a new WorkForm, reads txtHtml at the current index,
                        // and advances i. For example, with 2 stored forms and a count of 3, index
                        // 2 reads txtHtml2 into the first new form. Each "Form_" key must end in a
                        // number, or long.Parse throws.
                        for (int oi = 0; oi < Session.Count; oi++)
                        {
                            string strFormOID = Session.Keys[oi];
                            if (strFormOID.IndexOf("Form_") > -1)
                            {
                                long numberFormOID = long.Parse(strFormOID.Substring(strFormOID.IndexOf('_') + 1));
                                if (numberFormOID < 100)
                                {
                                    WorkForm wf = new WorkForm();
                                    wf.Title = ((WorkForm)Session[strFormOID]).Title;
                                    wf.Content = Request.Form["txtHtml" + i].ToString();
                                    wf.FormDefOID = ((WorkForm)Session[strFormOID]).FormDefOID;
                                    this.WfList.Add(wf);
                                    //因为但值传递是指向一个內存地址，那么执行添加后Session中的内容也一并改变了。
                                    Session[strFormOID] = wf;
                                    i++;
                                }
                            }
                        }
                    }
                }
                // The whole list, stored and new forms together, is saved in one call. Its error
                // becomes ErrMsg.
                if (!hdbll.SaveForms(AssignOID, WfList))
                {
                    ErrMsg = hdbll.Error;
                    return false;
                }
            }
        }

        return true;
    }


    /// <summary>
    /// 提交任务
    /// </summary>
    /// <param name="activities">一个环节列表</param>
    private bool TrySubmitWork(
        ActivityInstructionList activities)
    {

        //根据条件获取选人模式
        if (activities.Count == 1)
        {
            // With a single target activity and performers already set, the first performer and
            // post are passed straight to BizWorkSubmit.aspx.
            if (activities[0].PerformerInstructions.Count > 0)
            {
                Session["mActionList"] = null;
                Session["mActionList"] = activities;

                string url = string.Format("BizWorkSubmit.aspx?AssignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}",
                    AssignOID,
                    activities[0].PerformerInstructions[0].PerformerOID,
                    activities[0].PerformerInstructions[0].PerformerPostOID,
                    WkItem.BizDefOID);
                url = getframepageurl(url);
                this.ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + url + "',500,320)", true);
            }
            else
            {
                // Otherwise the participant type decides the page. A single on-duty user found for
                // the post opens the direct submit page; any other count opens the post selection
                // page. The window defaults to 550 by 350.
                string url = "";
                Session["mActionList"] = null;
                Session["mActionList"] = activities;
                DataTable dt = new DataTable();
                DataView dv = null;
                int width = 550;
                int height = 350;
                switch (activities[0].ActivityParticipantSettings.ParticipantType)
                {
                    case ParticipantType.Position:
                        // Only the first post in AdditionalData is looked up. The Route flag of
                        // the activity is passed to the on-duty user query.
                        dv = PostBll.GetPostUsersByOffJobStateAndPriority(activities[0].ActivityParticipantSettings.AdditionalData[0], activities[0].ActivityType == ActivityType.Route, true);

                        if (dv.Count == 1)
                        {
                            url = string.Format("BizWorkSubmit.aspx?AssignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}",
                                AssignOID, dv[0]["oid"], dv[0]["postoid"], WkItem.BizDefOID);
                        }
                        else
                        {
                            url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                        }
                        break;
                    case ParticipantType.InitiatorSuperior:
                        // The superior post is used only when exactly one is found; otherwise the
                        // user picks on the selection page.
                        dt = PostBll.GetSupPost(WkItem.InitiatorPostOID);
                        if (dt.Rows.Count == 1)
                        {
                            //查询此岗位的在职人员
                            dv = PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(dt.Rows[0]["oid"]), activities[0].ActivityType == ActivityType.Route, true);

                            if (dv.Count == 1)
                            {
                                url = string.Format("BizWorkSubmit.aspx?AssignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}",
                                    AssignOID, dv[0]["oid"], dv[0]["postoid"], WkItem.BizDefOID);
                            }
                            else
                            {
                                url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                            }
                        }
                        else
                        {
                            url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                        }
                        //选择上级岗位
                        break;
                    case ParticipantType.PerformerSuperior:
                        // Same as the initiator case, but starting from the current performer's
                        // post.
                        dt = PostBll.GetSupPost(WkItem.PerformerPostOID);
                        if (dt.Rows.Count == 1)
                        {
                            //查询此岗位的在职人员
                            dv = PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(dt.Rows[0]["oid"]), activities[0].ActivityType == ActivityType.Route, true);

                            if (dv.Count == 1)
                            {
                                url = string.Format("BizWorkSubmit.aspx?AssignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}",
                                    AssignOID, dv[0]["oid"], dv[0]["postoid"], WkItem.BizDefOID);
                            }
                            else
                            {
                                url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                            }
                        }
                        else
                        {
                            url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                        }
                        break;
                    case ParticipantType.SpecifiedPosition:
                        // The bound post comes from the initiator or from the current work owner,
                        // where the consigner's post wins when it is non-zero. A zero bound post
                        // leaves the configured post list unfiltered.
                        long boundPostOID = 0;
                        switch (activities[0].ActivityParticipantSettings.ParticipantBound)
                        {
                            case ParticipantBound.FromInitiatorPost:
                                boundPostOID = WkItem.InitiatorPostOID;
                                break;
                            case ParticipantBound.FromCurworkOwnerPost:
                                if (WkItem.ConsignerPostOID == 0)
                                {
                                    boundPostOID = WkItem.PerformerPostOID;
                                }
                                else
                                {
                                    boundPostOID = WkItem.ConsignerPostOID;
                                }
                                break;
                        }

                        long[] postoidsTemp;
                        if (boundPostOID != 0)
                        {
                            postoidsTemp = PostBll.GetDealPostList(activities[0].ActivityParticipantSettings.AdditionalData, boundPostOID);
                        }
                        else
                        {
                            postoidsTemp = activities[0].ActivityParticipantSettings.AdditionalData;
                        }

                        // A null list or an empty list is an error. One post is resolved to its
                        // on-duty users, and several posts open the selection page.
                        if (postoidsTemp != null)
                        {
                            if (postoidsTemp.Length == 1)
                            {
                                //查询此岗位的在职人员
                                dv = PostBll.GetPostUsersByOffJobStateAndPriority(postoidsTemp[0], activities[0].ActivityType == ActivityType.Route, true);

                                if (dv.Count == 1)
                                {
                                    url = string.Format("BizWorkSubmit.aspx?AssignOID={0}&UserOID={1}&PostOID={2}&bizdef={3}",
                                        AssignOID, dv[0]["oid"], dv[0]["postoid"], WkItem.BizDefOID);
                                }
                                else
                                {
                                    url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                                }
                            }
                            else if (postoidsTemp.Length == 0)
                            {
                                this.ErrMsg = "无法确定执行岗位。";
                                return false;
                            }
                            else
                            {
                                url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                            }
                        }
                        else
                        {
                            this.ErrMsg = "获取执行岗位失败。";
                            return false;
                        }
                        break;

                    // Both user-by-department modes use SelectUserByDept.aspx in a 450 by 350
                    // window. The business-character variant also passes the character value.
                    case ParticipantType.SpecifiedPositionUser:
                        //当选人模式为"选择指定部门中的指定人"，(适合领导选择表单)
                        url = string.Format("SelectHandler/SelectUserByDept.aspx?AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                        width = 450;
                        height = 350;
                        break;

                    case ParticipantType.SpecifiedBizCharacterPositionUser:
                        //当选人模式为"选择指定职能部门中的指定人"，（适合提交到指定职能的指定人）
                        url = "SelectHandler/SelectUserByDept.aspx?Character=" + WkItem.BizCharacter + "&AssignOID=" + AssignOID + "&bizdef=" + WkItem.BizDefOID;
                        width = 450;
                        height = 350;
                        break;

                    default:
                        //当选人模式为"选择指定后台服务返回指定人"，(按后台返回结果提交到指定人)
                        //或默认的选人模式，即提交到指定人
                        url = string.Format("SelectHandler/SpecifiedPostSelectSingle.aspx?forwork=1&AssignOID={0}&bizdef={1}", AssignOID, WkItem.BizDefOID);
                        break;
                }

                if (url != "")
                {
                    url = getframepageurl(url);
                    // The window is opened 30 pixels taller than the chosen height. For example,
                    // 550 by 350 becomes ShowWindow(url,550,380).
                    this.ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + url + "'," + width + "," + (height + 30) + ")", true);
                }
                else
                {
                    this.ErrMsg = "未知的提交模式。";
                    return false;
                }
            }
        }
        else
        {
            // With several target activities, each one without performers gets exactly one
            // performer when its post resolves to a single on-duty user. Otherwise it is left for
            // ParallelActs2.aspx to complete.
            DataTable dt = null;
            DataView dv = null;

            foreach (ActivityInstruction activity in activities)
            {
                //用于参与者为空的情形时
                if (activity.PerformerInstructions.Count <= 0)
                {
                    switch (activity.ActivityParticipantSettings.ParticipantType)
                    {
                        case ParticipantType.RelevantData:
                        case ParticipantType.RelevantDataUser:
                            // Relevant-data activities are left without performers here.
                            break;
                        case ParticipantType.Position:
                            {
                                // A Position activity with no configured post ends the submission
                                // with an error naming the activity.
                                if (activity.ActivityParticipantSettings.AdditionalData != null
                                    && activity.ActivityParticipantSettings.AdditionalData.Length > 0)
                                {
                                    dv = PostBll.GetPostUsersByOffJobStateAndPriority(activity.ActivityParticipantSettings.AdditionalData[0], activity.ActivityType == ActivityType.Route, true);

                                    if (dv.Count == 1)
                                    {
                                        PerformerInstruction pin = new PerformerInstruction();
                                        pin.PerformerOID = System.Convert.ToInt64(dv[0]["oid"]);
                                        pin.PerformerPostOID = System.Convert.ToInt64(dv[0]["postoid"]);
                                        // The performer is added to the activity object itself, so
                                        // the list stored in Session below carries it.
                                        activity.PerformerInstructions.Add(pin);
                                    }
                                }
                                else
                                {
                                    this.ErrMsg = string.Format("找不到岗位设置，请检查环节【{0}】({1}))的参与者设置。", activity.ActivityName, activity.ActivityID);
                                    return false;
                                }
                            }
                            break;

                        case ParticipantType.InitiatorSuperior:
                            {
                                dt = PostBll.GetSupPost(WkItem.InitiatorPostOID);
                                if (dt.Rows.Count == 1)
                                {
                                    //查询此岗位的在职人员
                                    dv = PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(dt.Rows[0]["oid"]), activity.ActivityType == ActivityType.Route, true);

                                    if (dv.Count == 1)
                                    {
                                        PerformerInstruction pin = new PerformerInstruction();
                                        pin.PerformerOID = System.Convert.ToInt64(dv[0]["oid"]);
                                        pin.PerformerPostOID = System.Convert.ToInt64(dv[0]["postoid"]);
                                        activity.PerformerInstructions.Add(pin);
                                    }
                                }
                            }
                            break;
                        case ParticipantType.PerformerSuperior: //当前办理人岗位的上级
                            {
                                dt = PostBll.GetSupPost(WkItem.PerformerPostOID);
                                if (dt.Rows.Count == 1)
                                {
                                    //查询此岗位的在职人员
                                    dv = PostBll.GetPostUsersByOffJobStateAndPriority(Convert.ToInt64(dt.Rows[0]["oid"]), activity.ActivityType == ActivityType.Route, true);

                                    if (dv.Count == 1)
                                    {
                                        PerformerInstruction pin = new PerformerInstruction();
                                        pin.PerformerOID = System.Convert.ToInt64(dv[0]["oid"]);
                                        pin.PerformerPostOID = System.Convert.ToInt64(dv[0]["postoid"]);
                                        activity.PerformerInstructions.Add(pin);

                                    }
                                }
                            }
                            break;
                        case ParticipantType.SpecifiedPosition:
                            {
                                // The same bound-post filtering as in the single-activity case. An
                                // empty filtered list or a failed lookup stops the submission,
                                // while several posts add no performer and raise no error.
                                if (activity.ActivityParticipantSettings.AdditionalData != null
                                    && activity.ActivityParticipantSettings.AdditionalData.Length > 0)
                                {
                                    long boundPostOID = 0;
                                    switch (activity.ActivityParticipantSettings.ParticipantBound)
                                    {
                                        case ParticipantBound.FromInitiatorPost:
                                            boundPostOID = WkItem.InitiatorPostOID;
                                            break;
                                        case ParticipantBound.FromCurworkOwnerPost:
                                            if (WkItem.ConsignerPostOID == 0)
                                            {
                                                boundPostOID = WkItem.PerformerPostOID;
                                            }
                                            else
                                            {
                                                boundPostOID = WkItem.ConsignerPostOID;
                                            }
                                            break;
                                    }

                                    long[] postoidsTemp;
                                    if (boundPostOID != 0)
                                    {
                                        postoidsTemp = PostBll.GetDealPostList(activity.ActivityParticipantSettings.AdditionalData, boundPostOID);
                                    }
                                    else
                                    {
                                        postoidsTemp = activity.ActivityParticipantSettings.AdditionalData;
                                    }

                                    if (postoidsTemp != null)
                                    {
                                        if (postoidsTemp.Length == 1)
                                        {
                                            //查询此岗位的在职人员
                                            dv = PostBll.GetPostUsersByOffJobStateAndPriority(postoidsTemp[0], activity.ActivityType == ActivityType.Route, true);

                                            if (dv.Count == 1)
                                            {
                                                PerformerInstruction pin = new PerformerInstruction();
                                                pin.PerformerOID = System.Convert.ToInt64(dv[0]["oid"]);
                                                pin.PerformerPostOID = System.Convert.ToInt64(dv[0]["postoid"]);
                                                activity.PerformerInstructions.Add(pin);
                                            }
                                        }
                                        else if (postoidsTemp.Length == 0)
                                        {
                                            this.ErrMsg = string.Format("无法确定执行岗位，请检查环节【{0}】({1}))的参与者设置。", activity.ActivityName, activity.ActivityID);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        this.ErrMsg = string.Format("获取执行岗位失败，请检查环节【{0}】({1}))的参与者设置。", activity.ActivityName, activity.ActivityID);
                                        return false;
                                    }
                                }
                                else
                                {
                                    this.ErrMsg = string.Format("找不到岗位设置，请检查环节【{0}】({1}))的参与者设置。", activity.ActivityName, activity.ActivityID);
                                    return false;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // The possibly updated list is handed over through Session, and the parallel activity
            // page opens in a 650 by 360 window.
            Session["mActionList"] = null;
            Session["mActionList"] = activities;

            string url2 = "SelectHandler/ParallelActs2.aspx?AssignOID=" + AssignOID;
            url2 = getframepageurl(url2);

            this.ClientScript.RegisterStartupScript(GetType(), "ShowWindow", "ShowWindow('" + url2 + "',650,360)", true);
        }

        return true;
    }
    //行绑定后，为当前的操作赋值

    protected void gvWorkList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Only data rows are formatted; ChangeRowColor below runs for every row type.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView drv = (DataRowView)e.Row.DataItem;
            // The row for this page's own assignment is shown in bold in every cell.
            if (drv["AssignOID"].ToString() == AssignOID.ToString())
            {
                foreach (TableCell tc in e.Row.Cells)
                {
                    tc.CssClass = "boldtxt";
                }
            }

            // A null ActState counts as Closed. ActCancelUserOID must be a non-null Int64 for
            // canceled rows, because the cast below is unchecked.
            ActivityState state = ActivityState.Closed;
            if (drv["ActState"] != DBNull.Value) state = (ActivityState)drv["ActState"];
            if (state == ActivityState.Canceled)
            {
                if ((long)drv["ActCancelUserOID"] > 0)
                {
                    HyperLink c = (HyperLink)e.Row.FindControl("hlState");
                    c.ToolTip = "点击查看取消信息";
                    c.NavigateUrl = string.Format("javascript:viewactcancelinfo({0})", drv["AssignOID"]);
                }
            }
            Label lbActLmt = (Label)e.Row.FindControl("lbActLmt");
            lbActLmt.Text = drv["LimitTime"].ToString();
            // Overdue marking applies only to activities still Ready or Forward, and IsDelayed
            // must be a non-null boolean.
            if (state == ActivityState.Ready || state == ActivityState.Forward)
            {
                if ((bool)drv["IsDelayed"]) lbActLmt.CssClass = "redlabel";
            }

            // DelayReason and Consigner are read from the grid's data keys, so both must be among
            // its DataKeyNames. Their icons go into cell index 9.
            if (gvWorkList.DataKeys[e.Row.RowIndex]["DelayReason"].ToString() != "")
            {
                System.Web.UI.WebControls.Image imgDelay = new System.Web.UI.WebControls.Image();
                imgDelay.ImageUrl = "~/Images/CurWork/延迟.gif";
                imgDelay.ToolTip = gvWorkList.DataKeys[e.Row.RowIndex]["DelayReason"].ToString();
                imgDelay.Attributes["onclick"] = "viewtitle('查看延迟原因', this)";
                imgDelay.Style["cursor"] = "hand";
                e.Row.Cells[9].Controls.Add(imgDelay);
            }

            if (gvWorkList.DataKeys[e.Row.RowIndex]["Consigner"].ToString() != "")
            {
                System.Web.UI.WebControls.Image imgConsigner = new System.Web.UI.WebControls.Image();
                imgConsigner.ImageUrl = "~/Images/CurWork/被委托.gif";
                imgConsigner.ToolTip = gvWorkList.DataKeys[e.Row.RowIndex]["Consigner"].ToString();
                e.Row.Cells[9].Controls.Add(imgConsigner);
            }

            Label lbActivityName = (Label)e.Row.FindControl("lbActivityName");
            Label lbOpinion = (Label)e.Row.FindControl("lbOpinion");


            string activityName = drv["ActivityName"].ToString().Trim();
            string opinion = drv["Opinion"].ToString().Trim();
            // Activity names are cut to 46 bytes with "…" and have angle brackets escaped. The
            // full name stays in the tooltip, and clicking opens the activity details.
            if (activityName.Length > 0)
            {
                lbActivityName.ToolTip = activityName;
                string tmpActName = BaseHelper.GetSubStringByByteLen(activityName, 0, 46, "…");
                lbActivityName.Text = tmpActName.Replace("<", "&lt;").Replace(">", "&gt;");
                lbActivityName.Attributes["onclick"] = string.Format("viewactinfo({0})", drv["ActivityOID"]);
                lbActivityName.CssClass = "hreflabel2";

            }

            // Opinions are cut to 50 bytes, with "…" added only when text was actually removed.
            // The full text stays in the tooltip.
            if (opinion.Length > 0)
            {
                lbOpinion.ToolTip = opinion;
                string tmpOpinion = BaseHelper.GetSubStringByByteLen(opinion, 0, 50);
                if (tmpOpinion.Length < opinion.Length)
                {
                    tmpOpinion = tmpOpinion + "…";
                }
                //转意防止前台javascript报错
                lbOpinion.Text = tmpOpinion.Replace("<", "&lt;").Replace(">", "&gt;");
                lbOpinion.Attributes["onclick"] = "viewtitle('查看处理意见', this)";
                lbOpinion.CssClass = "hreflabel2";
            }
        }

        base.ChangeRowColor(e);

    }

    //根据OID，取得办公类型名称
    protected string GetBizName(long BizOID)
    {
        // Looks up the display name of a business type by its OID.
        return CommonInfoBll.GetBizNameByOID(BizOID);
    }

    //当进入工作页面时，根据draft参数判断，工作是否已经处于锁定状态
    //方法返回是否进入编辑状态

    private bool TryEdit()
    {
        // Returns whether editing is now allowed and sets the action buttons. The rules are the
        // same in both modes: Submit only before the last step; Finish at the last step, plus
        // Submit when a forward activity exists; Back hidden at the first step or when CanNotBack
        // is set.
        TipInfo.Text = "";

        if (this.oldeditmode == 1)
        {
            bool isEditing = false;
            // In the old mode the edit state is taken here, once, with false as the last argument,
            // and the item is marked as editing.
            string editError = NewAssistant.TryStartEditWork(hdbll, AssignOID, UserOID, false);
            //编辑状态判断
            if (editError == null)
            {
                if (!WkItem.IsActivityLast)
                {
                    BtnSubmit.Visible = true;
                    btnFinish.Visible = false;
                }
                else
                {
                    //在环节最后一步办理：设置下一环节、选择下一环节是否显示提交按钮
                    if (WkItem.HasForwardActivity)
                    {
                        BtnSubmit.Visible = true;
                    }
                    else
                    {
                        BtnSubmit.Visible = false;
                    }
                    btnFinish.Visible = true;
                }

                if (WkItem.IsActivityFirst)
                {   //第一个子环节
                    btnBack.Visible = false;
                }
                else
                {
                    btnBack.Visible = (WkItem.CanNotBack ? false : true);
                }


                BtnSave.Visible = true;
                btnEdit.Visible = false;

                ImgEdit.ImageUrl = "~/Images/CurWork/main_kaisuo.gif";
                ImgEdit.ToolTip = "编辑状态";

                NewAssistant.SetWorkItemEditing(AssignOID, true);

                isEditing = true;
            }
            else
            {
                // On refusal the reason is shown both in TipInfo and in a message box. A Ready
                // assignment also loses its lock button.
                TipInfo.Text = editError;
                if (WkItem.State == AssignmentState.Ready)
                {
                    btnEdit.Visible = false;
                }
                this.ShowMessageBox(editError);
            }

            return isEditing;
        }
        else
        {
            // The new mode only sets the buttons and always returns true. The edit state is
            // acquired per action by the button handlers.
            if (!WkItem.IsActivityLast)
            {

                BtnSubmit.Visible = true;
                btnFinish.Visible = false;
            }
            else
            {
                //在环节最后一步办理：设置下一环节、选择下一环节是否显示提交按钮
                if (WkItem.HasForwardActivity)
                {
                    BtnSubmit.Visible = true;
                }
                else
                {
                    BtnSubmit.Visible = false;
                }
                btnFinish.Visible = true;
            }

            if (WkItem.IsActivityFirst)
            {   //第一个子环节
                btnBack.Visible = false;
            }
            else
            {
                btnBack.Visible = (WkItem.CanNotBack ? false : true);
            }


            BtnSave.Visible = true;
            btnEdit.Visible = false;

            ImgEdit.ImageUrl = "~/Images/CurWork/main_kaisuo.gif";
            ImgEdit.ToolTip = "编辑状态";

            return true;
        }

    }


    // 初始化归档位置菜单
    private void InitDropDownCatalog(long aPDepCode, string strPrefix)
    {
        // The archive catalog tree comes from all department paths of the initiator's post.
        DataTable for_bll_vwdt = PostBll.GetPostDepAllPath(WkItem.InitiatorPostOID);
        InitDropDownCatalogRecursive(aPDepCode, strPrefix, for_bll_vwdt);
    }

    // 递归方式构造菜单.包含部门名的函数
    private void InitDropDownCatalogRecursive(long aPDepCode, string strPrefix, DataTable dt)
    {
        DataView dv = new DataView();
        dv.Table = dt;

        // The top level is the rows whose parentoid is 5000. Each call then recurses into the
        // children of every row it adds.
        if (aPDepCode == -1)
        {
            dv.RowFilter = string.Format("parentoid = 5000");
        }
        else
        {
            dv.RowFilter = string.Format("parentoid={0}", aPDepCode);
        }

        // Each level adds "—" and turns earlier dashes into "|". For example, the root "—A" has
        // child "|—B" and grandchild "||—C". The recursion assumes the parent links contain no
        // cycles.
        strPrefix = strPrefix + "—";
        foreach (DataRowView drv in dv)
        {
            ListItem li = new ListItem();
            li.Text = strPrefix + drv["SHORTNAME"].ToString();
            li.Value = drv["OID"].ToString();
            ddlCatalog.Items.Add(li);

            InitDropDownCatalogRecursive(long.Parse(li.Value), strPrefix.Replace("—", "|"), dt);
        }
    }

    // 业务计划处室 初始化单位菜单
    private void InitDDLTreeDept(long aPDepCode, string strPrefix)
    {
        //岗位可计划的处室
        DataTable for_bll_vwdt = PostBll.GetBizPlanByPostOID(WkItem.InitiatorPostOID);

        // Builds the planning-department tree from the departments the initiator's post may plan
        // for.
        InitDDLTreeDeptRecursive(aPDepCode, strPrefix, for_bll_vwdt);
    }

    /// <summary>
    /// The top level is the rows under SysBizString.Instance.DepRoot, or the rows with a null
    /// parentoid when none exist. Items are labelled with the same dash-and-bar prefix scheme as
    /// the archive catalog.
    /// </summary>
    private void InitDDLTreeDeptRecursive(long aPDepCode, string strPrefix, DataTable dt)
    {
        DataView dv = new DataView();
        dv.Table = dt;

        if (aPDepCode == -1)
        {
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

        strPrefix = strPrefix + "—";

        int index = 0;
        foreach (DataRowView drv in dv)
        {
            ListItem li = new ListItem();
            li.Text = strPrefix + drv["name"].ToString();
            li.Value = drv["oid"].ToString();
            ddlDeptCatalog.Items.Add(li);

            InitDDLTreeDeptRecursive(long.Parse(li.Value), strPrefix.Replace("—", "|"), dt);
            index += 1;
        }
    }

    /// <summary>
    /// In the old mode URLs are returned unchanged. Otherwise insbfrm=1 is appended and the target
    /// is wrapped in submitbkfrm.aspx. For example, "bizback.aspx?oldui=&amp;AssignOID=7" becomes
    /// "…&amp;insbfrm=1", passed as cnturl after NewAssistant.ReplaceQueryValues.
    /// </summary>
    private string getframepageurl(string cnturl)
    {
        if (oldeditmode == 1)
        {
            return cnturl;
        }

        // The separator depends on whether the URL already has a query string: "&" when it does,
        // "?" when it does not.
        if (cnturl.IndexOf("?") >= 0)
        {
            cnturl = cnturl + "&insbfrm=1";
        }
        else
        {
            cnturl = cnturl + "?insbfrm=1";
        }

        string rtn = "submitbkfrm.aspx?AssignOID={0}&cnturl={1}&sborbk=1";
        // Route activities that still have other performers also get hdfrm=1.
        if (WkItem.ActivityType == ActivityType.Route && WkItem.OtherPerformers.Count > 0)
        {
            rtn = rtn + "&hdfrm=1";
        }

        return string.Format(
            rtn, AssignOID, NewAssistant.ReplaceQueryValues(cnturl));
    }


    #endregion
}
