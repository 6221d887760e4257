/*
 * Opens one activity attachment in an embedded document editor hosted in an iframe. The page
 * decides from the request, the attachment's type and the work item's state whether the viewer may
 * edit. Page_Load parses the ids and flags, then either fetches the file without locking or claims
 * an edit through HandlerBll.EditAttach. It then downgrades to read-only when the type or the work
 * item's state forbids editing, releasing any edit it claimed. It builds a five-character access
 * code and the editor URL, and fills protected fields that the markup in the ASP class reads while
 * rendering, so Page_Load must finish before rendering.
 */
using Ajax;
using norviNia.Core;
using norviNia.Core.Engine;
using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Utility;
using norviNia.Web.Business;
using norviNia.Web.Business.Console;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Business.FileOperation;
using norviNia.Web.Common;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Page behind the attachment editor; IRequiresSessionState gives it session access, which
/// Page_Load needs to read Session["UserCNName"].
/// </summary>
public class CurWork_ShowAttachFile : BasePage, IRequiresSessionState {
    protected HtmlInputHidden txtsaveurl;
    protected HtmlInputHidden txtsavename;
    protected HiddenField hdAssignOID;
    protected HiddenField hdFileOID;
    protected HtmlInputButton Button3;
    protected HtmlInputButton Button1;
    protected HtmlInputButton Button7;
    protected HtmlGenericControl ecooffrm;
    protected HtmlForm form1;
    /// <summary>
    /// Integer value of the attachment's AttachedFileType, written into the head script as the
    /// docType variable.
    /// </summary>
    protected int docType;
    protected long AssignOID;
    protected long FileOID;
    protected string uisource;
    private HandlerBll hdbll = new HandlerBll();
    protected string editingUserName = "";
    protected string secrecyLevel = "";
    /// <summary>
    /// Only the exact text "true" counts as read-only; any other value leaves the edit path open,
    /// so ReadOnly=1 is treated as editable.
    /// </summary>
    protected string readOnly = "true";
    /// <summary>
    /// Becomes "true" only when this request itself holds the edit (the branch where the holder is
    /// the work item's user). It is set back to "false" whenever editing is later withdrawn, right
    /// after the edit is released. The head script's window.onunload condition is built from this
    /// value.
    /// </summary>
    protected string needEndEdit = "false";
    protected string attachFileTitle = "";
    /// <summary>
    /// Written into the markup as is after the print buttons; it defaults to a non-breaking space
    /// and is replaced by the JointExamActionTip app setting when multip=1.
    /// </summary>
    protected string tipstr = "&nbsp;";
    protected DefaultProfile Profile {
        get {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, System.EventArgs e) {
        // Expires the response immediately and forbids caching, so every open runs the lock and
        // state checks again instead of reusing an earlier page.
        this.Response.Cache.SetExpires(System.DateTime.Now);
        this.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        // Registers this class with the Ajax library so client script can call
        // EndEditAttachedFile.
        Ajax.Utility.RegisterTypeForAjax(typeof(CurWork_ShowAttachFile));
        norviNia.Web.Common.SysBizInfo.SysBizString js = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
        // TryParse leaves 0 when the parameter is missing or not a number, which the guard below
        // then rejects.
        long.TryParse(this.Request["AssignOID"], out this.AssignOID);
        long.TryParse(this.Request["FileOID"], out this.FileOID);
        // Prefixing "" turns a missing parameter into an empty string, so an absent ReadOnly falls
        // back to the default "true".
        this.readOnly = (("" + this.Request["ReadOnly"]));
        this.readOnly = this.readOnly.ToLower().Trim();
        if ((this.readOnly == "")) {
            this.readOnly = "true";
        }
        long userOID = System.Convert.ToInt64(this.GetParaValueAndJudgeOpenWin("UserOid"));
        this.secrecyLevel = (("" + this.Request.QueryString["SecrecyLevel"]));
        this.secrecyLevel = this.secrecyLevel.Trim();
        // Defaults to the name of BusinessSecrecyLevel.Normal. The comparison is case-sensitive
        // and not lowercased, so "normal" takes the read-only branch and also hides the toolbar
        // row.
        if ((this.secrecyLevel == "")) {
            this.secrecyLevel = norviNia.Core.Meta.BusinessSecrecyLevel.Normal.ToString();
        }
        this.uisource = (("" + this.Request.QueryString["source"]));
        this.uisource = this.uisource.Trim().ToLower();
        if ((this.Request.QueryString["multip"] == "1")) {
            this.tipstr = (("" + ConfigurationManager.AppSettings["JointExamActionTip"]));
        }
        // Both ids must be positive; otherwise the response is cleared and an error is shown
        // before any data is read.
        if (((this.AssignOID <= 0) 
                    || (this.FileOID <= 0))) {
            NewAssistant.ClearResponseAndShowError(this.Response, null);
            return;
        }
        this.hdAssignOID.Value = this.AssignOID.ToString();
        this.hdFileOID.Value = this.FileOID.ToString();
        norviNia.Web.Common.SysBizInfo.SysBizString SysBizStringEntity = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;
        AttachedFile af = null;
        // Five-character code passed to the editor page as attr. The code below either assigns
        // whole values or overwrites only the first one or two characters.
        string ActAttAccess = "00001";
        norviNia.Web.Common.AttachType ext = null;
        // Read-only or non-Normal requests fetch the file directly and never claim an edit.
        if (((this.readOnly == "true") 
                    || (this.secrecyLevel != "Normal"))) {
            af = this.hdbll.GetActAttachedFile(this.FileOID);
            if ((af == null)) {
                // Setting "A" makes secrecyLevel differ from "Normal", so the rendered form leaves
                // out the toolbar row while the message box reports hdbll.Error.
                this.secrecyLevel = "A";
                this.ShowMessageBox(this.hdbll.Error);
                return;
            }
            ext = norviNia.Web.Common.AttachTypes.Instance[af.FileExt];
            if ((ext.FileType == norviNia.Web.Common.AttachedFileType.xls)) {
                ActAttAccess = "00011";
            }
            if ((ext.FileType == norviNia.Web.Common.AttachedFileType.jpg)) {
                ActAttAccess = "10011";
            }
        }
        else {
            // Returns the OID of the user who holds the edit and fills af through ref; -1 signals
            // failure.
            long editPerformerOID = this.hdbll.EditAttach(this.AssignOID, this.FileOID, ref af);
            if ((editPerformerOID == -1)) {
                this.secrecyLevel = "A";
                this.ShowMessageBox(this.hdbll.Error);
                return;
            }
            ext = norviNia.Web.Common.AttachTypes.Instance[af.FileExt];
            // The holder is someone other than the work item's user. readOnly stays editable, but
            // the toolbar shows a disabled button carrying the holder's name instead of the save
            // button.
            if ((editPerformerOID != NewAssistant.getWorkItemUserOID(this.AssignOID))) {
                // Falls back to a fixed name when the holder's display name cannot be found, so
                // the button never shows an empty name.
                this.editingUserName = UserBll.GetUserCNNameByOid(editPerformerOID);
                if (string.IsNullOrEmpty(this.editingUserName)) {
                    this.editingUserName = "未知用户";
                }
                if ((ext.FileType == norviNia.Web.Common.AttachedFileType.xls)) {
                    ActAttAccess = "10011";
                }
            }
            else {
                // This request now holds the edit, so every later downgrade must release it
                // through EndEditAttach.
                this.needEndEdit = "true";
                ActAttAccess = "11001";
                if ((ext.FileType == norviNia.Web.Common.AttachedFileType.xls)) {
                    ActAttAccess = "11011";
                }
            }
        }
        this.docType = ((int)(ext.FileType));
        // Types marked AlwaysReadOnly force read-only, release an edit only if this request
        // claimed one, and zero the first two characters of the code.
        if (ext.AlwaysReadOnly) {
            this.readOnly = "true";
            if ((this.needEndEdit == "true")) {
                this.hdbll.EndEditAttach(this.AssignOID, this.FileOID);
            }
            this.needEndEdit = "false";
            // Keeps all but the first two characters, e.g. "11011" becomes "00011".
            ActAttAccess = ("00" + ActAttAccess.Substring(2));
        }
        // Unless oldui is present in the query, editing also depends on the work item. A missing
        // work item clears the response and shows hdbll.Error.
        if ((this.Request.QueryString["oldui"] == null)) {
            WorkItem wi1 = this.hdbll.GetWorkItem(this.AssignOID, false, false, false);
            if ((wi1 == null)) {
                NewAssistant.ClearResponseAndShowError(this.Response, this.hdbll.Error);
                return;
            }
            if ((this.readOnly != "true")) {
                // Editing survives only when source is "wkitem", process and activity are Running,
                // and the assignment is Running or Opened. Example: source "wkitem" with the
                // assignment in any other state is downgraded below.
                if ((! (((this.uisource == "wkitem") 
                                && ((((wi1.ProcState == norviNia.Core.Meta.ProcessState.Running) 
                                && (wi1.ActState == norviNia.Core.Meta.ActivityState.Running)) 
                                && ((wi1.State == norviNia.Core.Meta.AssignmentState.Running) 
                                || (wi1.State == norviNia.Core.Meta.AssignmentState.Opened)))))))) {
                    this.readOnly = "true";
                    if ((this.needEndEdit == "true")) {
                        this.hdbll.EndEditAttach(this.AssignOID, this.FileOID);
                    }
                    this.needEndEdit = "false";
                    ActAttAccess = ("00" + ActAttAccess.Substring(2));
                }
            }
        }
        norviNia.Web.Business.CurWork.CurWorkBll item = new norviNia.Web.Business.CurWork.CurWorkBll();
        string filePathName = NewAssistant.GetActivityAttachFilePathName(af);
        // The backslashes in the stored path are doubled, e.g. a\b becomes a\\b, before
        // ReplaceDocURLString is applied when the iframe URL is built.
        string topgeturl = string.Format("CurWork/GetDoc.aspx?path={0}", filePathName).Replace("\\", "\\\\");
        // Save address for this assignment and file, handed to client script through the hidden
        // txtsaveurl field.
        string toppubishurl = string.Format("/CurWork/SaveDoc.aspx?AssignOID={0}&FileOID={1}", this.AssignOID, this.FileOID);
        this.txtsaveurl.Value = toppubishurl;
        this.txtsavename.Value = "";
        string doctypestr = ((int)(ext.FileType)).ToString();
        // Both revision buttons appear only for doc files with TrackRevisions. A control set
        // invisible renders nothing, even though the form calls RenderControl on it.
        if (((ext.FileType != norviNia.Web.Common.AttachedFileType.doc) 
                    || (! ext.TrackRevisions))) {
            this.Button3.Visible = false;
            this.Button1.Visible = false;
        }
        // xls, mpp and ppt always get "1" as the first character, even when read-only. For
        // example, "00011" becomes "10011".
        if (((ext.FileType == norviNia.Web.Common.AttachedFileType.xls) 
                    || ((ext.FileType == norviNia.Web.Common.AttachedFileType.mpp) 
                    || (ext.FileType == norviNia.Web.Common.AttachedFileType.ppt)))) {
            ActAttAccess = ("1" + ActAttAccess.Substring(1));
        }
        string Prvfun = "";
        // Requires UserCNName in the session; a missing entry makes ToString throw a
        // NullReferenceException.
        string ProUserCNName = this.Session["UserCNName"].ToString();
        // A null OFramerOCXVersion selects the ntko host page, otherwise the OFramer one. Both
        // receive the same query parameters, with the extension stripped of its leading dot.
        if ((SysBizStringEntity.OFramerOCXVersion == null)) {
            this.ecooffrm.Attributes["src"] = string.Format(SysBizStringEntity.WebRootFullUrl + "/ntko/showNTKO.aspx?geturl={0}&type={1}&attr={2}&user={3}&prvfun={4}&ext={5}&sc=wkitem", StringUtil.ReplaceDocURLString(topgeturl), doctypestr, ActAttAccess, ProUserCNName, Prvfun, af.FileExt.TrimStart('.'));
        }
        else {
            this.ecooffrm.Attributes["src"] = string.Format(SysBizStringEntity.WebRootFullUrl + "/OFramer/showOFramer.aspx?geturl={0}&type={1}&attr={2}&user={3}&prvfun={4}&ext={5}&sc=wkitem", StringUtil.ReplaceDocURLString(topgeturl), doctypestr, ActAttAccess, ProUserCNName, Prvfun, af.FileExt.TrimStart('.'));
        }
        // Title plus extension, HTML-encoded, shown in the page title and the toolbar.
        this.attachFileTitle = HttpUtility.HtmlEncode(af.Title + af.FileExt);
    }
    /// <summary>
    /// Ajax entry point with read-write session that releases an edit through its own HandlerBll
    /// instance.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public void EndEditAttachedFile(string aoids, string foids) {
        long AssignOID = 0;
        long.TryParse(aoids, out AssignOID);
        long FileOID = 0;
        long.TryParse(foids, out FileOID);
        // Unparsable or non-positive ids leave both values at or below zero, and the call returns
        // without doing anything or raising an error.
        if (((AssignOID > 0) 
                    && (FileOID > 0))) {
            HandlerBll hb = new HandlerBll();
            hb.EndEditAttach(AssignOID, FileOID);
        }
    }
}
#pragma warning disable 1591

namespace ASP {
    /// <summary>
    ///CurWork_ShowAttachFile 的类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class curwork_showattachfile_aspx : global::CurWork_ShowAttachFile, System.Web.IHttpHandler {
        
        /// <summary>
        /// These static fields are shared by all instances; the first constructor loads the string
        /// resource and file dependencies and sets this flag so later instances reuse them.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public curwork_showattachfile_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/CurWork/ShowAttachFile.aspx";
            if ((global::ASP.curwork_showattachfile_aspx.@__initialized == false)) {
                global::ASP.curwork_showattachfile_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string [2];
                dependencies[0] = "~/CurWork/ShowAttachFile.aspx";
                dependencies[1] = "~/CurWork/ShowAttachFile.aspx.cs";
                global::ASP.curwork_showattachfile_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.curwork_showattachfile_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control3));
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the title as a fixed prefix, the encoded attachFileTitle and a closing bracket.
        /// </summary>
        private void @__Render__control3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("附件编辑【");
            @__w.Write(attachFileTitle);
            @__w.Write("】");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the title, then starts the head script with docType and needEndEdit inserted;
        /// the rest of the script comes from the stored UTF-8 resource segment.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    <script type=\"text/javascript\">\r\n    var docType = parseInt(\"");
            @__w.Write(docType);
            @__w.Write("\", 10);\r\n    function window.onunload()\r\n    { \r\n        if (\"");
            @__w.Write(needEndEdit);
            this.WriteUTF8ResourceString(@__w, 35724, 2190, false);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtsaveurl() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtsaveurl = @__ctrl;
            @__ctrl.ID = "txtsaveurl";
            @__ctrl.Name = "txtsaveurl";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtsavename() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtsavename = @__ctrl;
            @__ctrl.ID = "txtsavename";
            @__ctrl.Name = "txtsavename";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlhdAssignOID() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.hdAssignOID = @__ctrl;
            @__ctrl.ID = "hdAssignOID";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlhdFileOID() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.hdFileOID = @__ctrl;
            @__ctrl.ID = "hdFileOID";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlButton3() {
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputButton();
            this.Button3 = @__ctrl;
            @__ctrl.ID = "Button3";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "button");
            @__ctrl.Value = "显示/隐藏痕迹";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "trackdoc()");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlButton1() {
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputButton();
            this.Button1 = @__ctrl;
            @__ctrl.ID = "Button1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "button");
            @__ctrl.Value = "接受所有修订";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "acceptall()");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlButton7() {
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputButton();
            this.Button7 = @__ctrl;
            @__ctrl.ID = "Button7";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "button");
            @__ctrl.Value = "打印预览";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "printpreviewdoc()");
            return @__ctrl;
        }
        
        /// <summary>
        /// The iframe starts at about:blank; Page_Load replaces src with the editor URL.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlecooffrm() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("iframe");
            this.ecooffrm = @__ctrl;
            @__ctrl.ID = "ecooffrm";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 100%; height: 100%");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("src", "about:blank");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl1 = this.@__BuildControltxtsaveurl();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl2 = this.@__BuildControltxtsavename();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.HiddenField @__ctrl3 = this.@__BuildControlhdAssignOID();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.HiddenField @__ctrl4 = this.@__BuildControlhdFileOID();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl5 = this.@__BuildControlButton3();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl6 = this.@__BuildControlButton1();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl7 = this.@__BuildControlButton7();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl8 = this.@__BuildControlecooffrm();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders child controls by index, so adding or reordering children in __BuildControlform1
        /// must be matched here.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n    <table style=\"width: 100%; height: 100%;\">\r\n        ");
            // The toolbar row appears only when secrecyLevel is exactly "Normal"; the iframe row
            // below is rendered in every case.
            if ((secrecyLevel == "Normal")) {
                @__w.Write("               \r\n            <tr id=\"BtnShowTRID\">\r\n                <td style=\"height: 30px;\" nowrap>\r\n                <div style=\"float: left; font-size: 10.5pt; overflow: hidden; padding-top: 3px; padding-left: 3px;\">\r\n                    ");
                @__w.Write(attachFileTitle);
                @__w.Write("\r\n                </div>\r\n                <div style=\"float: right; font-size: 9pt; overflow: hidden;\">\r\n            ");
                // Editable pages get either the save button, when nobody else holds the edit, or a
                // disabled button naming the holder, followed by the two revision buttons.
                if ((readOnly != "true")) {
                    if ((editingUserName == "")) {
                        @__w.Write("\r\n                        <input id=\"btnSave1\"  type=\"button\" value=\"保存到服务器\" onclick=\"savedoc()\" /> \r\n                ");
                    }
                    else {
                        @__w.Write("               \r\n                        <input id=\"btnSave2\"  type=\"button\" value=\"");
                        @__w.Write(editingUserName);
                        @__w.Write(" 正在编辑\" disabled onclick=\"return false;\" /> \r\n                ");
                    }
                    parameterContainer.Controls[4].RenderControl(@__w);
                    @__w.Write("\r\n                    ");
                    parameterContainer.Controls[5].RenderControl(@__w);
                    @__w.Write("\r\n            ");
                }
                // Page setup, print and print preview are shown on every Normal page, whether or
                // not it is editable, followed by a resource segment and tipstr.
                @__w.Write("               \r\n                    <input id=\"Button4\"  type=\"button\" value=\"页面设置\" onclick=\"pagesetupdoc()\" /><input id=\"Button6\"  type=\"button\" value=\"打印\" onclick=\"printdoc()\" />");
                parameterContainer.Controls[6].RenderControl(@__w);
                this.WriteUTF8ResourceString(@__w, 37914, 268, false);
                @__w.Write(tipstr);
                @__w.Write("\r\n                </td>\r\n            </tr>\r\n        ");
            }
            @__w.Write("               \r\n        <tr>\r\n            <td colspan=\"2\">\r\n                ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.curwork_showattachfile_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body  onbeforeunload=\"checkSave()\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.curwork_showattachfile_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.curwork_showattachfile_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value identifying this page type.
            return -1591789023;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
