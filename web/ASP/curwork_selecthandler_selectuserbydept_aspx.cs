/*
 * Lets a user pick the performers of one workflow activity by department, then either submits the
 * pending work or hands the chosen names back to the opening window. Page_Load reads AssignOID,
 * Index and Character from the request and takes the ActivityInstructionList from session. On the
 * first load it fills the department links, the SMS and email boxes and the time-limit fields.
 * btnSubmit_Click turns the hidden "post:user|post:user" string written by client script into the
 * activity's performers, checks the time limit and calls SubmitBizWork. The ASP subclass builds
 * the control tree and renders markup that embeds issubmit, insbfrm and actDisplay. Page_Load must
 * run before the click handlers, because they rely on the fields it sets.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;

using System.Web.Compilation;

using norviNia.Core.Engine.DAO.Exception;

using norviNia.Core.Meta.EAPI;

using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;

using norviNia.Core;

using norviNia.Core.Engine.EAPI;
using norviNia.Core.Meta.SysExt.Exceptions;
using norviNia.Utility;
using norviNia.Web.Business.Console;
using norviNia.Web.Common;
/// <summary>
/// Session access is needed because the activity list and the "dtHaveSelect" entry live in Session.
/// Each field is rebuilt from the request and the session on every request, including postbacks.
/// </summary>
public class CurWork_SelectHandler_SelectUserByDept : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region private field
    /// <summary>
    /// Holds the instruction list read from session in Page_Load. Index selects the activity that
    /// this page edits and submits.
    /// </summary>
    private ActivityInstructionList ActionList;
    /// <summary>
    /// Stays 0 when the request has no "Index". Convert.ToInt16 throws for values outside the short
    /// range, and ActionList[Index] needs a position that exists in the list.
    /// </summary>
    private int Index;
    /// <summary>
    /// Stays 0 when "AssignOID" is absent. It is used both to build the per-assignment session key
    /// and as the work id passed to the submission and notification calls.
    /// </summary>
    private long AssignOID;
    /// <summary>
    /// True means submit mode. Page_Load sets it to false whenever "Index" is present, and the form
    /// renderer reads it to decide whether to show the time-limit and reminder row.
    /// </summary>
    protected bool issubmit = true;
    /// <summary>
    /// Its CopyFiles method is passed to SubmitBizWork as a CopyFilesDelegate.
    /// </summary>
    private FileWrite fw = new FileWrite();
    /// <summary>
    /// Receives the "Character" request value, and stays empty when that value is absent.
    /// </summary>
    private string BizCharacter = "";
    #endregion

    protected System.Web.UI.WebControls.HyperLink hlActivityName;
    /// <summary>
    /// Its inner HTML is replaced in Page_Load with clickable department links that call the client
    /// function SelUpPost.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlTableCell tdDept;
    protected System.Web.UI.WebControls.TextBox txtUserName;
    /// <summary>
    /// Client script fills this with "postOID:userOID" pairs separated by '|'. An empty value makes
    /// btnSubmit_Click ask the user to choose a performer.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField txtOID;
    /// <summary>
    /// Holds the display names of the chosen performers. In select-only mode they are passed,
    /// JavaScript-encoded, to the client function ReturnValue.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField txtOIDName;
    protected System.Web.UI.WebControls.TextBox txtLimitDate;
    protected System.Web.UI.WebControls.TextBox txtLimitHour;
    protected System.Web.UI.WebControls.Label lbLimitHour;
    protected System.Web.UI.WebControls.TextBox txtLimitMinute;
    protected System.Web.UI.WebControls.Label lbLimitMinute;
    protected System.Web.UI.WebControls.CheckBox cbSMC;
    protected System.Web.UI.WebControls.CheckBox chkSendEmail;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnClose;
    protected System.Web.UI.WebControls.Label TipInfo;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Sets up the per-request state first, because the submit and close handlers depend on the
    /// fields assigned here. Everything that builds the UI is limited to the first load, so that
    /// view state keeps user edits across postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring the response immediately and marking it no-cache makes the browser request the
        // page again each time, instead of showing an old performer list.
        Response.Cache.SetExpires(System.DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        //尝试获取上级传过来的流转流水
        if (Request["AssignOID"] != null)
            AssignOID = Convert.ToInt64(Request["AssignOID"].ToString());
        // The presence of "Index" switches the page into select-only mode. The button then reads
        // as a confirm button, and a click returns the names instead of submitting.
        if (Request["Index"] != null)
        {
            issubmit = false;
            Index = Convert.ToInt16(Request["Index"].ToString());
            btnSubmit.Text = " 确 定 ";
        }
        if (Request["Character"] != null)
        {
            BizCharacter = Request["Character"].ToString();
        }
        // The per-assignment entry comes first. For example, AssignOID 1024 gives the key
        // "submit_AIList_1024", and the code falls back to "mActionList" only when that key is
        // empty. One of the two must hold the list, because ActionList[Index] is read below.
        if (Session[string.Format("submit_AIList_{0}", AssignOID)] == null)
            ActionList = (ActivityInstructionList)Session["mActionList"];
        else
            ActionList = (ActivityInstructionList)Session[string.Format("submit_AIList_{0}", AssignOID)];
        // Only the exact value "1" changes insbfrm. The value is later written into the page
        // script inside parseInt.
        if (Request.QueryString["insbfrm"] == "1")
        {
            insbfrm = "1";
        }

        //eFlow添加，用于展示未开放活动的定义信息
        long activityBizDefID;
        // TryParse leaves 0 when "bizdef" is missing or not a number, so the activity-name row
        // stays hidden unless a positive id is given.
        long.TryParse(Request.QueryString["bizdef"], out activityBizDefID);
        if (activityBizDefID > 0)
        {
            // "block" replaces the default "none" that the form renderer writes into the markup,
            // which makes the next-activity row visible.
            actDisplay = "block";
            hlActivityName.Text = ActionList[Index].ActivityName.ReplaceForInnerText();
            // The link runs client script viewactinfo2 with the definition id and the activity's
            // ActivityID, which is wrapped in single quotes.
            hlActivityName.NavigateUrl = string.Format("javascript:viewactinfo2({0}, '{1}')", activityBizDefID, ActionList[Index].ActivityID);

        } 

        // The reminder boxes get their state from the assignment only on the first load, so a
        // user's ticks survive postbacks through view state.
        if (!IsPostBack)
        {
            NewAssistant.initSMSAndEmailCheckBoxState(cbSMC, chkSendEmail, AssignOID);
        }



        if (!IsPostBack)
        {
            ActivityInstruction ai = ActionList[Index];            

            // PostInSys offers a single link at the department root, which covers the whole
            // organisation tree. Any other participant type lists one link for each department OID
            // in AdditionalData.
            if (ai.ActivityParticipantSettings.ParticipantType == ParticipantType.PostInSys)
            { //机构树中选取
                string deps = "";
                // MutilSubmit activities pass 'mut' to SelUpPost, and every other activity type
                // passes 'single'. This tells the client picker whether several performers may be
                // chosen.
                if (ai.ActivityType == ActivityType.MutilSubmit)
                    deps = string.Format("<a href='#' onclick=\"SelUpPost({0},'mut')\" class='selectLink'>{1}</a>",
                                         norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot.ToString(),
                                         "在所有机构中选择处理人");
                else
                    deps = string.Format("<a href='#' onclick=\"SelUpPost({0},'single')\" class='selectLink'>{1}</a>",
                                        norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot.ToString(),
                                        "在所有机构中选择处理人");

                tdDept.InnerHtml = deps;
            }
            else
            {
                //是否是会签
                string deps = "";
                // Builds one link per department, with the name HTML-encoded, and joins the links
                // with a full-width comma. For example, OIDs 11 and 12 give a SelUpPost(11,…)
                // link, then "，", then a SelUpPost(12,…) link. If AdditionalData is empty, tdDept
                // keeps its original whitespace content.
                foreach (long DeptOID in ai.ActivityParticipantSettings.AdditionalData)
                {
                    if (ai.ActivityType == ActivityType.MutilSubmit)
                    {
                        if (deps == "")
                            deps = string.Format("<a href='#' onclick=\"SelUpPost({0},'mut')\" class='selectLink'>{1}</a>",
                                                 DeptOID.ToString(),
                                                 HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DeptOID)));
                        else deps = deps + "，" + string.Format("<a href='#' onclick=\"SelUpPost({0},'mut')\" class='selectLink'>{1}</a>",
                                                 DeptOID.ToString(),
                                                 HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DeptOID)));
                    }
                    else
                    {
                        if (deps == "")
                            deps = string.Format("<a href='#' onclick=\"SelUpPost({0},'single')\" class='selectLink'>{1}</a>",
                                                 DeptOID.ToString(),
                                                 HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DeptOID)));
                        else deps = deps + "，" + string.Format("<a href='#' onclick=\"SelUpPost({0},'single')\" class='selectLink'>{1}</a>",
                                                 DeptOID.ToString(),
                                                 HttpUtility.HtmlEncode(DepBll.GetDeptNameByOID(DeptOID)));
                    }

                    // This is assigned inside the loop, so after the last pass the cell holds the
                    // complete joined string.
                    tdDept.InnerHtml = deps;
                }
            }
        }


        //初始化办理时限UI
        if (issubmit && !IsPostBack)
        {
            NewAssistant.initLimitDateUI(ActionList[Index], ref txtLimitDate, ref txtLimitHour, ref lbLimitHour,
                                         ref txtLimitMinute, ref lbLimitMinute);
        }
    }
    /// <summary>
    /// Both modes require a selection in txtOID. Submit mode rewrites the activity's performers and
    /// submits the work. Select-only mode just returns the names to the opener.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (txtOID.Value != "")
        {
            //如果是工作流内的办理，则直接转送
            if (issubmit)
            {
                HandlerBll handler = new HandlerBll();
                TipInfo.Text = "";
                //获取办理时限并验证
                DateTime LimitDate = NewAssistant.GetLimitDateFromUI(ref txtLimitDate, ref txtLimitHour, ref txtLimitMinute);
                if (LimitDate != DateTime.MinValue)
                {
                    // The limit must lie at least MinTimeLimitInMinutes after now, with a default
                    // of 0. For example, with a setting of 30 and the time now at 10:00, a limit
                    // of 10:20 is rejected and nothing is submitted.
                    if (LimitDate < DateTime.Now.AddMinutes(NewAssistant.ParseConfigInt32("MinTimeLimitInMinutes", 0)))
                    {
                        TipInfo.Text = "办理时限不能小于当前系统时间，也不能过小。";
                        return;
                    }
                }
                bool SendSMC = cbSMC.Checked;
                //清空原有的处理人，再重新加入
                ActionList[Index].PerformerInstructions.Clear();

                String OIDInfo = txtOID.Value;
                String[] emailInfo; PerformerInstruction pi;
                // "101:2001|102:2002" gives two performers, post 101 with user 2001 and post 102
                // with user 2002. Each segment must hold two numbers separated by a colon. An
                // empty segment or a missing part makes Convert or the array index throw.
                foreach (String str in OIDInfo.Split(new char[] { '|' }))
                {
                    emailInfo = str.Split(new char[] { ':' });
                    pi = new PerformerInstruction();
                    pi.PerformerPostOID = Convert.ToInt64(emailInfo[0].ToString());
                    pi.PerformerOID = Convert.ToInt64(emailInfo[1].ToString());
                    ActionList[Index].PerformerInstructions.Add(pi);
                }

                ActionList[Index].LimitDate = LimitDate;
                // SubmitBizWork returns false on failure. In that case handler.Error is shown and
                // no session or notification step runs.
                if (handler.SubmitBizWork(AssignOID, ActionList, SendSMC, new CopyFilesDelegate(fw.CopyFiles)))
                {
                    //尝试结束编辑
                    NewAssistant.TryEndEditWork(handler, AssignOID, true);
                    if (chkSendEmail.Checked)
                    {
                        // Email reminders are registered only when the box is ticked, using the
                        // page-specific message source.
                        handler.RegEmail(AssignOID, 0, MessageSourceType.CurworkJoinPage);
                    }

                    // The selection cache is cleared on every successful exit from this page, and
                    // also in select-only mode and on close.
                    Session["dtHaveSelect"] = null;
                    CurWorkBll cw = new CurWorkBll();
                    // The "\\n\\n" puts a literal backslash-n into the C# string, which becomes a
                    // line break inside the single-quoted JavaScript string passed to ShowMessage.
                    string message = "工作已提交至：\\n\\n";

                    message += cw.FromatWorkTip(ActionList);

                    //自动跳转
                    String autoInfo = handler.checkAndAutoAccept(AssignOID);
                    if (autoInfo != null)
                    {
                        message += BaseHelper.WebGetJsAlertMsgString("\r\n" + autoInfo);
                    }
                    ClientScript.RegisterClientScriptBlock(GetType(), "ShowMessage", "ShowMessage('" + message + "')", true);
                }
                else
                {
                    TipInfo.Text = handler.Error;
                }

            }
            else
            {
                // In select-only mode nothing is written to the workflow. The names are
                // JavaScript-encoded before they go into the ReturnValue call.
                Session["dtHaveSelect"] = null;
                ClientScript.RegisterClientScriptBlock(GetType(), "ReturnValue",
                    "ReturnValue('" + HttpUtility.JavaScriptStringEncode(txtOIDName.Value) + "')", true);// 输出js以关闭窗口
            }
        }
        else
        {
            // Shown when the hidden selection is empty, which means the user never picked a
            // performer in the client picker.
            TipInfo.Text = "请选择处理人!";
        }
    }
    /// <summary>
    /// Clears the selection cache and asks client script to close the window, without touching the
    /// activity list.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Session["dtHaveSelect"] = null;
        ClientScript.RegisterClientScriptBlock(this.GetType(), "tryclosewinjs", "tryclosewin()", true);
    }
    #region 全局注入
    /// <summary>
    /// Gets the strongly typed application object for the Global class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        // Throws InvalidCastException if the running application object is not of type
        // ASP.global_asax.
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion
    #region 强类型配置文件
    /// <summary>
    /// Gets the strongly typed profile object for the current user.
    /// </summary>
    protected new DefaultProfile Profile {
        // Throws InvalidCastException if the current profile is not a DefaultProfile.
        get {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    #endregion
    #region 新增函数 for eFlow
    /// <summary>
    /// Defaults to "none", which keeps the next-activity row hidden. Page_Load sets it to "block"
    /// when a positive "bizdef" is given.
    /// </summary>
    protected string actDisplay = "none";
    /// <summary>
    /// Written unescaped into the page's inline script as the argument of parseInt.
    /// </summary>
    protected string insbfrm = "0";
    #endregion
}


#pragma warning disable 1591

namespace ASP {
    /// <summary>
    ///curwork_selecthandler_selectuserbydept_aspx 的派生类，控件
    ///</summary>
    /// <remarks>
    /// 此类是自动生成的。
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class curwork_selecthandler_selectuserbydept_aspx : global::CurWork_SelectHandler_SelectUserByDept, System.Web.IHttpHandler {
        
        /// <summary>
        /// The string resource and the file-dependency list are loaded once, by the first instance
        /// of this type, and then shared through these statics.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's string resource. Both render methods write slices of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        /// <summary>
        ///curwork_selecthandler_selectuserbydept_aspx 构造函数
        ///</summary>
        /// <remarks>
        /// 此类是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public curwork_selecthandler_selectuserbydept_aspx() {
            // The first instance reads the resource and wraps the dependency list, and then sets
            // the flag so that later instances skip this step.
            this.AppRelativeVirtualPath = "~/CurWork/SelectHandler/SelectUserByDept.aspx";
            if ((global::ASP.curwork_selecthandler_selectuserbydept_aspx.@__initialized == false)) {
                global::ASP.curwork_selecthandler_selectuserbydept_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.curwork_selecthandler_selectuserbydept_aspx.@__fileDependencies = GetWrappedFileDependencies(new string[] {
                            "~/CurWork/SelectHandler/SelectUserByDept.aspx",
                            "~/CurWork/SelectHandler/SelectUserByDept.aspx.cs"});
                global::ASP.curwork_selecthandler_selectuserbydept_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        ///__BuildControl__control3 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            // Title control with a literal child that holds the page caption.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("在机构中选取处理人"));
            return @__ctrl;
        }

        /// <summary>
        ///__BuildControl__control4 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Stylesheet path relative to this page's folder, two levels up.
            @__ctrl.Href = "../../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        /// <summary>
        ///__BuildControl__control2 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head gets the title as child 0 and the stylesheet link as child 1. Its render
            // delegate refers to them by those indices, so the order of AddParsedSubObject calls
            // matters.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControl__control2 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Renders the title and then the stylesheet link, in the order in which they were
            // added.
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            // Writes the base target, the date-control and pager scripts, and the opening of an
            // inline script whose insbfrm value is finished by the next write.
            @__w.Write("\r\n    <base target=\"_self\" /> \r\n    <script type=\"text/javascript\" src=\"../../JS/MyDat" +
                    "eControl.js\"></script>     \r\n    <script type=\"text/javascript\" src=\"../../Js/Pag" +
                    "er.js\"></script>\r\n    <script type=\"text/javascript\">\r\n    var insbfrm = parseI" +
                    "nt(\"");
            @__w.Write(this.insbfrm);
            // Resource slices are read one after another without gaps: 0+2178 ends at 2178,
            // 2178+282 at 2460, and 2460+304 at 2764, which is where the next slice begins.
            this.WriteUTF8ResourceString(@__w, 0, 2178, false);
            // The inline script calls coverDocBody2 only when this setting renders as "1".
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            @__w.Write("\" == \"1\")\r\n            coverDocBody2(\"../../\");\r\n    }\r\n    </script>\r\n    <s" +
                    "cript type=\"text/javascript\" src=\"../../js/util.js\"></script> \r\n");
        }
        
        /// <summary>
        ///__BuildControlhlActivityName 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControlhlActivityName() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            // Assigning the control to the base-class field is what lets Page_Load and the click
            // handlers reach it.
            this.hlActivityName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hlActivityName";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltdDept 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControltdDept() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            this.tdDept = @__ctrl;
            @__ctrl.Align = "left";
            @__ctrl.ID = "tdDept";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 70%; height: 20px;");
            @__ctrl.BgColor = "white";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            // This whitespace is the cell's initial content. Setting InnerHtml in Page_Load
            // replaces it with the department links.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("    \r\n            "));
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltxtUserName 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtUserName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtUserName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtUserName";
            // Four-row multi-line box. Its onkeydown handler returns false, so the user cannot
            // type in it and only script changes its text.
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Rows = 4;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(98D, System.Web.UI.WebControls.UnitType.Percentage);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "return false;");
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltxtOID 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControltxtOID() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            // Posts its value back with the form, which lets btnSubmit_Click read the performer
            // pairs that client script wrote.
            this.txtOID = @__ctrl;
            @__ctrl.ID = "txtOID";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltxtOIDName 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControltxtOIDName() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.txtOIDName = @__ctrl;
            @__ctrl.ID = "txtOIDName";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltxtLimitDate 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLimitDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLimitDate";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(70D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onClick", "ShowDateControl(this);");
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltxtLimitHour 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitHour() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLimitHour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLimitHour";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "IsNumeric(false,2,0)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "checkHour(23)");
            @__ctrl.CssClass = "TEXT";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 20px");
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControllbLimitHour 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbLimitHour() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbLimitHour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbLimitHour";
            @__ctrl.Text = "时";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControltxtLimitMinute 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitMinute() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLimitMinute = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLimitMinute";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "IsNumeric(false,2,0)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "checkMinute(59)");
            @__ctrl.CssClass = "TEXT";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 20px");
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControllbLimitMinute 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbLimitMinute() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbLimitMinute = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbLimitMinute";
            @__ctrl.Text = "分";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControlcbSMC 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlcbSMC() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.cbSMC = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "cbSMC";
            @__ctrl.Text = "手机短信提醒";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControlchkSendEmail 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendEmail() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSendEmail = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSendEmail";
            @__ctrl.Text = "Email提醒";
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControlbtnSubmit 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSubmit() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSubmit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSubmit";
            // coverdoc runs in the browser before the postback, and the server-side Click is wired
            // to btnSubmit_Click.
            @__ctrl.OnClientClick = "coverdoc()";
            @__ctrl.Text = " 提  交 ";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(52D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.btnSubmit_Click);
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControlbtnClose 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnClose() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnClose = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnClose";
            @__ctrl.Text = " 关  闭 ";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(52D, System.Web.UI.WebControls.UnitType.Pixel);
            // The close button is wired to btnClose_Click, which clears the selection cache and
            // closes the window.
            @__ctrl.Click += new System.EventHandler(this.btnClose_Click);
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControlTipInfo 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Percentage);
            // Red label that holds every server-side message, such as the time-limit rejection,
            // the handler error and the missing-selection prompt.
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        /// <summary>
        ///__BuildControlform1 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // The form's children are added in a fixed order, from 0 for hlActivityName up to 14
            // for TipInfo. __Renderform1 refers to them by these indices, for example 1 for tdDept
            // and 12 for btnSubmit.
            System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControlhlActivityName();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl2 = this.@__BuildControltdDept();
            
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControltxtUserName();
            
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.HiddenField @__ctrl4 = this.@__BuildControltxtOID();
            
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.HiddenField @__ctrl5 = this.@__BuildControltxtOIDName();
            
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtLimitDate();
            
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControltxtLimitHour();
            
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Label @__ctrl8 = this.@__BuildControllbLimitHour();
            
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.TextBox @__ctrl9 = this.@__BuildControltxtLimitMinute();
            
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Label @__ctrl10 = this.@__BuildControllbLimitMinute();
            
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.CheckBox @__ctrl11 = this.@__BuildControlcbSMC();
            
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.CheckBox @__ctrl12 = this.@__BuildControlchkSendEmail();
            
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.Button @__ctrl13 = this.@__BuildControlbtnSubmit();
            
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Button @__ctrl14 = this.@__BuildControlbtnClose();
            
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.Label @__ctrl15 = this.@__BuildControlTipInfo();
            
            @__parser.AddParsedSubObject(@__ctrl15);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        /// <summary>
        /// Mixes resource slices, literal markup and the form's children by index. Children 5 to 11
        /// are rendered only when issubmit is true.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 2178, 282, false);
            // The actDisplay value is written straight into an attribute that the previous
            // resource slice opened, and the following literal closes that attribute.
            @__w.Write(this.actDisplay);
            @__w.Write("\">\r\n            <td class=\"TableRowAlert\" align=\"right\" style=\"width: 30%; height: " +
                    "20px;\">\r\n                下一步处理环节</td>\r\n            <td align=\"left\" bgcolor" +
                    "=\"white\" style=\"width: 70%; height: 20px;\">\r\n                ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td align=\"right" +
                    "\" class=\"TableRowAlert\" style=\"width: 30%; height: 20px;\">\r\n                点击" +
                    "部门选取处理人\r\n            </td>\r\n            ");
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 2460, 304, false);
            // Children 2 to 4 are the read-only name box and the two hidden fields, written into
            // the same table cell.
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            // In select-only mode the time-limit fields and both reminder boxes are not rendered,
            // although the controls still exist on the server.
            if ((this.issubmit == true)) {
                @__w.Write("\r\n        <tr>            \r\n            <td align=\"right\" class=\"TableRowAlert\" style=" +
                        "\"width: 30%; height: 20px;\">\r\n                办理时限\r\n            </td>\r\n " +
                        "           <td align=\"left\" style=\"width: 70%; height: 20px;\" bgcolor=\"white" +
                        "\">\r\n                ");
                parameterContainer.Controls[5].RenderControl(@__w);
                @__w.Write("\r\n                ");
                parameterContainer.Controls[6].RenderControl(@__w);
                parameterContainer.Controls[7].RenderControl(@__w);
                parameterContainer.Controls[8].RenderControl(@__w);
                parameterContainer.Controls[9].RenderControl(@__w);
                this.WriteUTF8ResourceString(@__w, 2764, 290, true);
                parameterContainer.Controls[10].RenderControl(@__w);
                @__w.Write("\r\n                ");
                parameterContainer.Controls[11].RenderControl(@__w);
                @__w.Write("                               \r\n            </td>\r\n        </tr>\r\n      " +
                        "  ");
            }
            @__w.Write("\r\n        <tr class=\"TableRow\" height=\"20px\">\r\n            <td  align=\"center\" c" +
                    "olspan=\"2\"> \r\n                ");
            // The submit button, child 12, and the close button, child 13, share one centred row.
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n                &nbsp; \r\n                ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write(" \r\n            </td>\r\n        </tr>\r\n        <tr class=\"TableRow\">\r\n            <td" +
                    " align=\"right\" style=\"width: 30%; height: 20px;\">\r\n                操作提示</td>" +
                    "\r\n            <td align=\"left\" style=\"width:70%\">\r\n                ");
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("&nbsp;</td>\r\n        </tr>\r\n    </table>\r\n    </div>\r\n    ");
        }
        
        /// <summary>
        ///__BuildControlTree 控件。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.curwork_selecthandler_selectuserbydept_aspx @__ctrl) {
            // Culture is set before any control is built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            // The page is built as literal HTML around the head and the form. The form is the only
            // child that holds server controls.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The string-resource pointer is set before the tree is built, because the render
            // delegates read the resource by offset.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.curwork_selecthandler_selectuserbydept_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.curwork_selecthandler_selectuserbydept_aspx.@__fileDependencies);
            // Runs ASP.NET request validation on this page's form, query string and cookie input.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1275710882;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        /// <remarks>
        /// 此方法是自动生成的。
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Defers to the base Page pipeline, which runs FrameworkInitialize, Page_Load and the
            // event handlers in the usual order.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
