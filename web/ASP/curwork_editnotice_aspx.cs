/*
 * Builds and renders the notice-editing work page at ~/CurWork/EditNotice.aspx, on top of the
 * CurWork_EditNotice base class whose fields and click handlers it wires up. The constructor
 * caches the page's string resource and file dependency list once per type. FrameworkInitialize
 * points the page at that resource and then builds the whole control tree: a head, then a form
 * holding hidden fields, image buttons, labels, text boxes, two opinion tables, attachment labels
 * and a history GridView. Two render delegates then write static markup and resource slices
 * between the child controls, picking each child by its position in Controls. That position comes
 * from the order in which the builders add children, so the add order and the render indices must
 * always change together.
 */
namespace ASP {
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Drawing;
    using System.Globalization;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using norviNia.Core;
    using norviNia.EForm.WorkFlow;
    using norviNia.Utility;
    using norviNia.Core.Util;
    using norviNia.Utility.String;
    using norviNia.Web.DataEntity;
    using norviNia.Web.HtmlControls;
    using norviNia.Web.Meta;
    using norviNia.Web.WorkBench;
    
    
    /// <summary>
    /// The page class inherits its control fields, event handlers and values such as AssignOID and
    /// WkItem from CurWork_EditNotice. It also implements IHttpHandler so the runtime can hand it a
    /// request directly.
    /// </summary>
    public class curwork_editnotice_aspx : global::CurWork_EditNotice, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag, so it is shared by every instance of this page type in the application. It
        /// stays false until the first constructor has filled the two cached fields below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the handle returned by ReadStringResource. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and every CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString call in this class reads its text from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the markup and code-behind paths. It is built once and added to the
        /// dependencies of every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public curwork_editnotice_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/CurWork/EditNotice.aspx";
            // Once the flag is true, later instances skip this block and reuse the static values.
            if ((global::ASP.curwork_editnotice_aspx.@__initialized == false)) {
                global::ASP.curwork_editnotice_aspx.@__stringResource = this.ReadStringResource();
                // Two entries: the markup file and its code-behind. Both are registered so that
                // content depending on this page is tied to changes in either file.
                dependencies = new string[2];
                dependencies[0] = "~/CurWork/EditNotice.aspx";
                dependencies[1] = "~/CurWork/EditNotice.aspx.cs";
                global::ASP.curwork_editnotice_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after both static fields are assigned, so a later instance
                // never sees the flag without the cached values.
                global::ASP.curwork_editnotice_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("主工作界面"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../CSS/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            // This literal is created from a slice of the page's string resource, so
            // SetStringResourcePointer must already have run. FrameworkInitialize makes sure of
            // that by setting the pointer before it builds the tree.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(38566, 328, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtAssignOID() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtAssignOID = @__ctrl;
            @__ctrl.ID = "txtAssignOID";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtProcessOID() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtProcessOID = @__ctrl;
            @__ctrl.ID = "txtProcessOID";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtNoticeUser() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtNoticeUser = @__ctrl;
            @__ctrl.ID = "txtNoticeUser";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtDelay() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtDelay = @__ctrl;
            @__ctrl.ID = "txtDelay";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtDelayFlag() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtDelayFlag = @__ctrl;
            @__ctrl.ID = "txtDelayFlag";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlHidIsFirst() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.HidIsFirst = @__ctrl;
            @__ctrl.ID = "HidIsFirst";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 24px");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnEdit() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnEdit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnEdit";
            @__ctrl.ImageUrl = "~/Images/CurWork/编辑.gif";
            // The handler is attached when the control is built, which happens during
            // FrameworkInitialize. That is early enough for the postback event to be dispatched in
            // the same request.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnEdit_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlBtnSave() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.BtnSave = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "BtnSave";
            @__ctrl.ImageUrl = "~/Images/CurWork/保存.gif";
            // If CheckData returns false, the browser cancels the image-input submit and
            // BtnSave_Click is never raised. If it returns true, the postback proceeds normally.
            @__ctrl.OnClientClick = "return CheckData() ";
            // Server-side save handler. It runs only after the client check above has let the
            // submit through.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.BtnSave_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnBack() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnBack = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnBack";
            @__ctrl.ImageUrl = "~/Images/CurWork/退回.gif";
            @__ctrl.OnClientClick = "return GoBack()";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnBack_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlBtnSubmit() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.BtnSubmit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "BtnSubmit";
            @__ctrl.ImageUrl = "~/Images/CurWork/提交.gif";
            @__ctrl.OnClientClick = "return SubmitWork()";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.BtnSubmit_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnFinish() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFinish = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnFinish";
            @__ctrl.ImageUrl = "~/Images/CurWork/完成.gif";
            @__ctrl.OnClientClick = "return Complete()";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnFinish_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControllabCountDown() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("label");
            this.labCountDown = @__ctrl;
            @__ctrl.ID = "labCountDown";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 120px; color: #DC143C; font-weight: bold;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtCountDown() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtCountDown = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtCountDown";
            @__ctrl.ForeColor = System.Drawing.Color.Crimson;
            @__ctrl.Font.Bold = true;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(20);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Image @__BuildControlImgEdit() {
            System.Web.UI.WebControls.Image @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Image();
            this.ImgEdit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ImgEdit";
            @__ctrl.ToolTip = "锁定状态";
            @__ctrl.ImageUrl = "~/Images/CurWork/main_suo.gif";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllabSecrecyLevel() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labSecrecyLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labSecrecyLevel";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSubject() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSubject = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtSubject";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            @__ctrl.CssClass = "TEXT";
            @__ctrl.MaxLength = 50;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "return CheckTextValue(this)");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlCatalog() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlCatalog";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbCatalog() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbCatalog";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllabBizCharacter() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labBizCharacter = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labBizCharacter";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllabDeptCatalogOID() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labDeptCatalogOID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labDeptCatalogOID";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDeptCatalog() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDeptCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDeptCatalog";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbBeginner() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbBeginner = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbBeginner";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbBeginTime() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbBeginTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbBeginTime";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbIsSubProc() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbIsSubProc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbIsSubProc";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControlhlProcLimitDate() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.hlProcLimitDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "hlProcLimitDate";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbActivityName() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbActivityName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbActivityName";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbDays() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbDays = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbDays";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbFormTime() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbFormTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbFormTime";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtContent() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtContent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtContent";
            @__ctrl.CssClass = "textarea";
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            @__ctrl.Rows = 6;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(10);
            @__ctrl.MaxLength = 500;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "background: url(../Images/CurWork/main0/main_tt_left1.gif); width: 60px; h" +
                    "eight: 28px;text-align:left;padding-left:5px;padding-top:2px;");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(38894, 434, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "background: url(../Images/CurWork/main0/main_tt_center.gif); padding-left: " +
                    "20px; text-align: left;");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("意见 &nbsp;\r\n            "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "background: url(../Images/CurWork/main0/main_tt_bottom.gif); width: 125px;" +
                    "");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl2 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl3 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl3);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control6(@__ctrl.Cells);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltabOpinion() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tabOpinion = @__ctrl;
            @__ctrl.Width = "95%";
            @__ctrl.Border = 0;
            @__ctrl.CellPadding = 0;
            @__ctrl.CellSpacing = 0;
            @__ctrl.ID = "tabOpinion";
            this.@__BuildControl__control4(@__ctrl.Rows);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControldrpOpinion() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.drpOpinion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "drpOpinion";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "if(this.options[this.selectedIndex].value!=\'-1\'){txtOpinion.value=txtOpinion" +
                    ".value+this.options[this.selectedIndex].text;}txtOpinion.focus(); this.selected" +
                    "Index=0");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control13() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.ColSpan = 4;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n             常用语："));
            System.Web.UI.WebControls.DropDownList @__ctrl1 = this.@__BuildControldrpOpinion();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp; \r\n            "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control11() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TableRow");
            @__ctrl.Align = "right";
            this.@__BuildControl__control12(@__ctrl.Cells);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtOpinion() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtOpinion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtOpinion";
            @__ctrl.CssClass = "textarea";
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            @__ctrl.Rows = 5;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(10);
            @__ctrl.MaxLength = 250;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control15() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.ColSpan = 4;
            @__ctrl.Align = "right";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControltxtOpinion();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n            "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControltrOpinion() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.trOpinion = @__ctrl;
            @__ctrl.ID = "trOpinion";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TableRowAlert");
            this.@__BuildControl__control14(@__ctrl.Cells);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2 = this.@__BuildControltrOpinion();
            @__ctrl.Add(@__ctrl2);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltabtxtOpinion() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tabtxtOpinion = @__ctrl;
            @__ctrl.ID = "tabtxtOpinion";
            @__ctrl.Align = "center";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TableBody");
            @__ctrl.Border = 0;
            @__ctrl.CellPadding = 4;
            @__ctrl.CellSpacing = 1;
            @__ctrl.Width = "95%";
            this.@__BuildControl__control10(@__ctrl.Rows);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllabAttachCount() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.labAttachCount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "labAttachCount";
            @__ctrl.Text = "(?)";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(34);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbAttachDelTip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbAttachDelTip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbAttachDelTip";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(9);
            @__ctrl.ForeColor = System.Drawing.Color.Crimson;
            @__ctrl.Text = "(注意:新上传的附件,提交后将不再允许删除)";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <span class=\"GVEmptyTemplate\">无流转历史</span>\r\n                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control17(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVAlertRow";
            @__ctrl.Wrap = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(153)), ((int)(204)), ((int)(204)));
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(153)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVRow";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(232)), ((int)(244)), ((int)(255)));
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(153)));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control21(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVHeader";
            @__ctrl.Font.Bold = true;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(9);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.CssClass = "GVEmptyRow";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control25(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(3);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control24() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "ID";
            @__ctrl.HeaderText = "序号";
            this.@__BuildControl__control25(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control28() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // TemplateControl points at this page, so URL resolution and Eval calls made for
            // controls in the row work against this page.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbActivityName";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control27(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control28();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control29(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(15);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control26() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control27), null);
            @__ctrl.HeaderText = "所处环节";
            this.@__BuildControl__control29(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control31(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(6);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control30() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Performer";
            @__ctrl.HeaderText = "处理人";
            this.@__BuildControl__control31(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control33(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(9);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control32() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "PerformerPost";
            @__ctrl.HeaderText = "岗位";
            this.@__BuildControl__control33(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control36() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "Label2";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control36);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void __DataBinding__control36(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer @__container;
            @__container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                // Convert.ToString turns both null and DBNull into an empty string, so a missing
                // department shows as a blank cell instead of raising an error.
                @__ctrl.Text = System.Convert.ToString(this.Eval("PerformerDept"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control35(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control36();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control35(System.Web.UI.Control @__container) {
            System.Collections.Specialized.IOrderedDictionary @__extValues;
            System.Web.UI.WebControls.Label Label2;
            Label2 = ((System.Web.UI.WebControls.Label)(@__container.FindControl("Label2")));
            @__extValues = new System.Collections.Specialized.OrderedDictionary();
            if ((Label2 != null)) {
                @__extValues["PerformerDept"] = Label2.Text;
            }
            return @__extValues;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control37(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(15);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control34() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // This column supplies both a builder and an extractor, so the grid can collect
            // PerformerDept from a row when it gathers bound values.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control35), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control35));
            @__ctrl.HeaderText = "部门";
            this.@__BuildControl__control37(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control39(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(8);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control38() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            // Arrival time column. The pattern gives a two-digit year, month and day, then a
            // 24-hour time.
            @__ctrl.DataField = "EnterTime";
            @__ctrl.HeaderText = "到达时间";
            @__ctrl.DataFormatString = "{0:yy-MM-dd HH:mm}";
            // HtmlEncode is false because a BoundField applies DataFormatString only when encoding
            // is off. With encoding on, the date would show in its default format.
            @__ctrl.HtmlEncode = false;
            this.@__BuildControl__control39(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control41(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(8);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control40() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            // Departure time column. It uses the same format and the same reason for turning
            // encoding off as the arrival column.
            @__ctrl.DataField = "LeaveTime";
            @__ctrl.HeaderText = "离开时间";
            @__ctrl.DataFormatString = "{0:yy-MM-dd HH:mm}";
            @__ctrl.HtmlEncode = false;
            this.@__BuildControl__control41(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control44() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbActLmt";
            return @__ctrl;
        }
        
        /// <summary>
        /// Template body for the limit column. The grid calls it once per row to create the
        /// lbActLmt label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control43(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control44();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control45(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(8);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control42() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control43), null);
            @__ctrl.HeaderText = "办理时限";
            this.@__BuildControl__control45(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControl__control48() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "hlState";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control48);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void __DataBinding__control48(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.HyperLink)(sender));
            System.Web.UI.IDataItemContainer @__container;
            @__container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                // A null or DBNull State gives an empty link text. The cell then shows nothing
                // clickable.
                @__ctrl.Text = System.Convert.ToString(this.Eval("State"), System.Globalization.CultureInfo.CurrentCulture);
            }
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.ToolTip = System.Convert.ToString(this.Eval("StateMemo"), System.Globalization.CultureInfo.CurrentCulture);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control47(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControl__control48();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control47(System.Web.UI.Control @__container) {
            System.Collections.Specialized.IOrderedDictionary @__extValues;
            System.Web.UI.WebControls.HyperLink hlState;
            hlState = ((System.Web.UI.WebControls.HyperLink)(@__container.FindControl("hlState")));
            @__extValues = new System.Collections.Specialized.OrderedDictionary();
            if ((hlState != null)) {
                @__extValues["State"] = hlState.Text;
            }
            if ((hlState != null)) {
                @__extValues["StateMemo"] = hlState.ToolTip;
            }
            return @__extValues;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control49(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(7);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control46() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The state column gives both values back through its extractor, so two-way binding
            // sees State and StateMemo.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control47), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control47));
            @__ctrl.HeaderText = "状态";
            this.@__BuildControl__control49(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control51(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            \r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control52(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(7);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control50() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control51), null);
            @__ctrl.HeaderText = "说明";
            this.@__BuildControl__control52(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control55() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbOpinion";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control54(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control55();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control56(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(27);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control53() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control54), null);
            @__ctrl.HeaderText = "处理意见";
            this.@__BuildControl__control56(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control23(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1 = this.@__BuildControl__control24();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control26();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.BoundField @__ctrl3 = this.@__BuildControl__control30();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.BoundField @__ctrl4 = this.@__BuildControl__control32();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.TemplateField @__ctrl5 = this.@__BuildControl__control34();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.BoundField @__ctrl6 = this.@__BuildControl__control38();
            @__ctrl.Add(@__ctrl6);
            System.Web.UI.WebControls.BoundField @__ctrl7 = this.@__BuildControl__control40();
            @__ctrl.Add(@__ctrl7);
            System.Web.UI.WebControls.TemplateField @__ctrl8 = this.@__BuildControl__control42();
            @__ctrl.Add(@__ctrl8);
            System.Web.UI.WebControls.TemplateField @__ctrl9 = this.@__BuildControl__control46();
            @__ctrl.Add(@__ctrl9);
            System.Web.UI.WebControls.TemplateField @__ctrl10 = this.@__BuildControl__control50();
            @__ctrl.Add(@__ctrl10);
            System.Web.UI.WebControls.TemplateField @__ctrl11 = this.@__BuildControl__control53();
            @__ctrl.Add(@__ctrl11);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The empty template is a plain template builder without extraction, since it holds no
            // bound controls.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control16));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100);
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CssClass = "GVBody";
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.CellPadding = 3;
            @__ctrl.CellSpacing = 1;
            @__ctrl.AllowSorting = true;
            // For every bound row the grid stores these four values in its DataKeys, which stay
            // available on postback without rebinding. Each data item must expose all four fields,
            // or binding fails.
            @__ctrl.DataKeyNames = new string[] {
                    "AssignOID",
                    "WaitingForReturn",
                    "DelayReason",
                    "Consigner"};
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            // The six style builders copy fixed settings into the grid's own style objects rather
            // than replacing those objects.
            this.@__BuildControl__control17(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control18(@__ctrl.FooterStyle);
            this.@__BuildControl__control19(@__ctrl.RowStyle);
            this.@__BuildControl__control20(@__ctrl.PagerStyle);
            this.@__BuildControl__control21(@__ctrl.HeaderStyle);
            this.@__BuildControl__control22(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control23(@__ctrl.Columns);
            // Raised once per row after that row's template controls have been created and bound.
            // The handler can therefore fill or override labels such as lbActivityName, lbActLmt
            // and lbOpinion.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.gvWorkList_RowDataBound);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "TipInfo";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(95);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl1 = this.@__BuildControltxtAssignOID();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl2 = this.@__BuildControltxtProcessOID();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl3 = this.@__BuildControltxtNoticeUser();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl4 = this.@__BuildControltxtDelay();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl5 = this.@__BuildControltxtDelayFlag();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl6 = this.@__BuildControlHidIsFirst();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.ImageButton @__ctrl7 = this.@__BuildControlbtnEdit();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.ImageButton @__ctrl8 = this.@__BuildControlBtnSave();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.ImageButton @__ctrl9 = this.@__BuildControlbtnBack();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.ImageButton @__ctrl10 = this.@__BuildControlBtnSubmit();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.ImageButton @__ctrl11 = this.@__BuildControlbtnFinish();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl12 = this.@__BuildControllabCountDown();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.TextBox @__ctrl13 = this.@__BuildControltxtCountDown();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.Image @__ctrl14 = this.@__BuildControlImgEdit();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.Label @__ctrl15 = this.@__BuildControllabSecrecyLevel();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.TextBox @__ctrl16 = this.@__BuildControltxtSubject();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.DropDownList @__ctrl17 = this.@__BuildControlddlCatalog();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.Label @__ctrl18 = this.@__BuildControllbCatalog();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.Label @__ctrl19 = this.@__BuildControllabBizCharacter();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.WebControls.Label @__ctrl20 = this.@__BuildControllabDeptCatalogOID();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.WebControls.DropDownList @__ctrl21 = this.@__BuildControlddlDeptCatalog();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.WebControls.Label @__ctrl22 = this.@__BuildControllbBeginner();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.WebControls.Label @__ctrl23 = this.@__BuildControllbBeginTime();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.WebControls.Label @__ctrl24 = this.@__BuildControllbIsSubProc();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.WebControls.HyperLink @__ctrl25 = this.@__BuildControlhlProcLimitDate();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.WebControls.Label @__ctrl26 = this.@__BuildControllbActivityName();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.WebControls.Label @__ctrl27 = this.@__BuildControllbDays();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.WebControls.Label @__ctrl28 = this.@__BuildControllbFormTime();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.WebControls.TextBox @__ctrl29 = this.@__BuildControltxtContent();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.HtmlControls.HtmlTable @__ctrl30 = this.@__BuildControltabOpinion();
            @__parser.AddParsedSubObject(@__ctrl30);
            System.Web.UI.HtmlControls.HtmlTable @__ctrl31 = this.@__BuildControltabtxtOpinion();
            @__parser.AddParsedSubObject(@__ctrl31);
            System.Web.UI.WebControls.Label @__ctrl32 = this.@__BuildControllabAttachCount();
            @__parser.AddParsedSubObject(@__ctrl32);
            System.Web.UI.WebControls.Label @__ctrl33 = this.@__BuildControllbAttachDelTip();
            @__parser.AddParsedSubObject(@__ctrl33);
            System.Web.UI.WebControls.GridView @__ctrl34 = this.@__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(@__ctrl34);
            System.Web.UI.WebControls.Label @__ctrl35 = this.@__BuildControlTipInfo();
            @__parser.AddParsedSubObject(@__ctrl35);
            // With a render delegate set, the form writes its children only through __Renderform1,
            // which also supplies the static markup between them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body by interleaving literal markup, string-resource slices and children
        /// picked by index. Each index must match the add order in __BuildControlform1, or controls
        /// end up in the wrong table cells.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            // Index 0 to 5 are the six hidden fields, written one after another at the top of the
            // form.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("    \r\n    ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write(" \r\n    ");
            parameterContainer.Controls[5].RenderControl(@__w);
            // A resource slice opens the toolbar markup before btnEdit, which is Controls[6].
            this.WriteUTF8ResourceString(@__w, 39328, 506, true);
            parameterContainer.Controls[6].RenderControl(@__w);
            // Closes the label element that surrounds the edit button. Save, back, submit and
            // finish (indices 7 to 10) follow.
            @__w.Write("                        \r\n                </label>  \r\n                " +
                    "    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[10].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 39834, 276, true);
            // Index 11 is labCountDown and 12 is txtCountDown. The hidden count-down box follows
            // its visible label.
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td style=\"background: url(../Images/CurWork/ma" +
                    "in0/main_tt_0_bottom.gif); width: 105px;padding-right: 20px;\r\n                padd" +
                    "ing-top: 7px; text-align: right;\">\r\n                ");
            // Index 13 is ImgEdit, placed in the right-hand toolbar cell.
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <table align=\"center\" borde" +
                    "r=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"95%\" class=\"TableBody\">\r\n        <tr class" +
                    "=\"TableRowAlert\">\r\n            <td align=\"right\" style=\"width: 15%\">\r\n             " +
                    "   ");
            // Index 14 is labSecrecyLevel, written just before the subject caption in the same
            // cell.
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                工作主题：\r\n            </td>\r\n            <td style=\"backgrou" +
                    "nd:#ffffff;width: 35%;\" align=\"left\">\r\n                ");
            // Index 15 is txtSubject, in the white value cell.
            parameterContainer.Controls[15].RenderControl(@__w);
            @__w.Write("</td>\r\n            <td align=\"right\" style=\"width: 15%\">\r\n                归档位置：\r\n" +
                    "            </td>\r\n            <td style=\"background:#ffffff;width: 35%;\" align" +
                    "=\"center\">\r\n                ");
            // Indices 16 and 17 are ddlCatalog and the hidden lbCatalog, which share one cell.
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("  \r\n                ");
            parameterContainer.Controls[17].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>            \r\n        <tr class=\"TableRowAler" +
                    "t\">\r\n            <td align=\"right\" style=\"width: 15%\">\r\n                流程：</td" +
                    ">\r\n            <td  align=\"center\" style=\"background:#ffffff; width: 35%;\">\r\n   " +
                    "             ");
            // Index 18 is labBizCharacter. Indices 19 and 20, the hidden labDeptCatalogOID and
            // ddlDeptCatalog, share the next cell.
            parameterContainer.Controls[18].RenderControl(@__w);
            @__w.Write("</td>\r\n            <td align=\"right\" style=\"width: 15%\">\r\n                业务分类" +
                    "：</td>\r\n            <td  align=\"center\" style=\"background:#ffffff\"> \r\n        " +
                    "        ");
            parameterContainer.Controls[19].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[20].RenderControl(@__w);
            @__w.Write("  \r\n            </td>\r\n        </tr>\r\n        <tr class=\"TableRowAlert\">\r\n         " +
                    "   <td align=\"right\" style=\"width: 15%\">\r\n                发起人：</td>\r\n            <t" +
                    "d  align=\"center\" style=\"background:#ffffff; width: 35%;\">\r\n                ");
            // Indices 21 and 22 are lbBeginner and lbBeginTime.
            parameterContainer.Controls[21].RenderControl(@__w);
            @__w.Write("</td>\r\n            <td align=\"right\" style=\"width: 15%\">\r\n                发起时间：<" +
                    "/td>\r\n            <td  align=\"center\" style=\"background:#ffffff\"> \r\n            " +
                    "    ");
            parameterContainer.Controls[22].RenderControl(@__w);
            @__w.Write("</td>\r\n        </tr>\r\n        <tr class=\"TableRowAlert\">\r\n            <td align=\"" +
                    "right\" style=\"width: 15%\">\r\n                是否下游流程：\r\n            </td>\r\n       " +
                    "     <td  align=\"center\" style=\"background:#ffffff\"> \r\n                ");
            // Index 23 is lbIsSubProc. Index 24 is hlProcLimitDate, followed by a plain hidden
            // input.
            parameterContainer.Controls[23].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td align=\"right\" style=\"width: 15%\">\r\n    " +
                    "            流程办理时限：\r\n            </td>\r\n            <td align=\"center\" st" +
                    "yle=\"background:#ffffff; width: 35%;\">\r\n                ");
            parameterContainer.Controls[24].RenderControl(@__w);
            @__w.Write("\r\n                <input id=\"procLimitDT\" name=\"procLimitDT\" type=\"hidden\" val" +
                    "ue=\"");
            // procLimitDTStr is written as-is into the value attribute of a non-server hidden
            // input. Client script can read it, but it is not bound to any server control on
            // postback.
            @__w.Write(this.procLimitDTStr);
            @__w.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr class=\"TableRowAlert\">\r\n    " +
                    "        <td align=\"right\" style=\"width: 15%\">\r\n                所处环节：</td>\r\n   " +
                    "         <td  align=\"center\" style=\"background:#ffffff;width: 35%;\">\r\n             " +
                    "   ");
            // Index 25 is the page-level lbActivityName and 26 is lbDays.
            parameterContainer.Controls[25].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td align=\"right\" style=\"width: 15%\">\r\n      " +
                    "          环节办理时限：</td>\r\n            <td  align=\"center\"style=\"background:" +
                    "#ffffff; width: 35%;\">\r\n                ");
            parameterContainer.Controls[26].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"TableRowAlert\">\r\n       " +
                    "     <td align=\"right\" style=\"width: 15%\">\r\n                呈送人：</td>\r\n      " +
                    "      <td  align=\"center\" style=\"background:#ffffff; width: 35%;\">\r\n             " +
                    "   ");
            // fromuserhtml is written directly as markup into the sender cell, so whatever it
            // holds becomes part of the page's HTML.
            @__w.Write(this.fromuserhtml);
            @__w.Write("\r\n            <td align=\"right\" style=\"width: 15%\">\r\n                呈送时间：</t" +
                    "d>\r\n            <td  align=\"center\" style=\"background:#ffffff\">\r\n              " +
                    "  ");
            // Index 27 is lbFormTime. A long resource slice then leads into txtContent at index
            // 28.
            parameterContainer.Controls[27].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 40110, 1220, false);
            parameterContainer.Controls[28].RenderControl(@__w);
            @__w.Write("  \r\n            </td>\r\n        </tr>\r\n    </table>\r\n   \r\n    ");
            // Indices 29 and 30 are the opinion title table and the opinion input table.
            parameterContainer.Controls[29].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[30].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 41330, 829, false);
            // Indices 31 and 32 are the attachment count and deletion notice. Both are written
            // directly after the preceding resource slice.
            parameterContainer.Controls[31].RenderControl(@__w);
            parameterContainer.Controls[32].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 42159, 545, true);
            // These three values go through Response.Write, not the writer, and together form a
            // query-string tail. For example, an AssignOID of A1, a ReadOnly of 1 and a secrecy
            // level of 2 give A1&ReadOnly=1&SecrecyLevel=2. WkItem must be non-null at render time
            // or this line throws.
            this.Response.Write(this.AssignOID);
            @__w.Write("&ReadOnly=");
            this.Response.Write(this.ReadOnly);
            @__w.Write("&SecrecyLevel=");
            this.Response.Write(this.WkItem.SecrecyLevel.ToString());
            this.WriteUTF8ResourceString(@__w, 42704, 1253, false);
            // Index 33 is the history grid, written at the end of the attachment and history
            // block.
            parameterContainer.Controls[33].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n    </tr>\r\n    </table>         \r\n    <table align=\"center\" " +
                    "class=\"TableBody\" border=\"0\" cellpadding=\"4\" cellspacing=\"1\" width=\"95%\">\r\n        " +
                    "<tr class=\"TableRowAlert\" >\r\n            <td>                    \r\n            " +
                    "    ");
            // Index 34 is TipInfo, the last child, inside its own single-cell table.
            parameterContainer.Controls[34].RenderControl(@__w);
            @__w.Write("&nbsp;\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.curwork_editnotice_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            ((System.Web.UI.Control)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page shell. After the html tag and the head (Controls[0]), it writes resource
        /// slices interleaved with actLimitDTStr, the CountDown app setting and opinionNullable
        /// twice, then the form (Controls[1]) and the closing tags.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 43957, 658, false);
            @__w.Write(this.actLimitDTStr);
            this.WriteUTF8ResourceString(@__w, 44615, 1992, false);
            // If the CountDown key is absent from appSettings, the lookup returns null and the
            // writer emits nothing at this point.
            @__w.Write(System.Configuration.ConfigurationManager.AppSettings["CountDown"]);
            this.WriteUTF8ResourceString(@__w, 46607, 885, true);
            // opinionNullable is written twice into the resource-based markup, once here and again
            // below, so both places always carry the same value.
            @__w.Write(this.opinionNullable);
            this.WriteUTF8ResourceString(@__w, 47492, 2799, false);
            @__w.Write(this.opinionNullable);
            this.WriteUTF8ResourceString(@__w, 50291, 2963, false);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n</body>\r\n</html>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.curwork_editnotice_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.curwork_editnotice_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1668607680;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
