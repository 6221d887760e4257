/*
 * Builds and renders a dialog page for setting a new deadline. The head holds the title, a
 * stylesheet link and a script block. The form holds read-only labels for subject, step name,
 * handler and old deadline, inputs for the new date, hour and minute, two notice checkboxes, an OK
 * button and an error label. The constructor fills static state once; FrameworkInitialize then
 * points the page at the shared string resource, builds the control tree through the per-control
 * builder methods and registers file dependencies. Render delegates write literal markup around
 * the child controls, reaching each child by its index.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    
    /// <summary>
    /// Derives from common_lmtdt and also implements IHttpHandler, so requests are handed to this
    /// class through ProcessRequest; the base class declares the control fields that the builders
    /// below fill in.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class common_lmtdt_aspx : global::common_lmtdt, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call; later instances skip the block and reuse the static
        /// resource and dependency list already stored.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds what ReadStringResource returned; FrameworkInitialize passes it to
        /// SetStringResourcePointer, and the head render delegate reads from it through
        /// WriteUTF8ResourceString.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped list of the markup file and its code file, added to every instance in
        /// FrameworkInitialize so that both files are registered as dependencies of the page.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_lmtdt_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, because it is per-instance state.
            this.AppRelativeVirtualPath = "~/common/lmtdt.aspx";
            if ((ASP.common_lmtdt_aspx.@__initialized == false)) {
                ASP.common_lmtdt_aspx.@__stringResource = this.ReadStringResource();
                // Exactly two entries: the page markup and its code-behind file.
                dependencies = new string[2];
                dependencies[0] = "~/common/lmtdt.aspx";
                dependencies[1] = "~/common/lmtdt.aspx.cs";
                ASP.common_lmtdt_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.common_lmtdt_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            // The title has no child controls; its content comes from this render delegate, so
            // pageTitle is read when the page renders, after page code has had the chance to set
            // it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control3));
            return @__ctrl;
        }

        private void @__Render__control3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write(this.pageTitle);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Relative path, resolved by the browser against the page's folder, so it reaches the
            // css folder one level above common.
            @__ctrl.Href = "../css/grid.css";
            @__ctrl.Attributes["type"] = "text/css";
            @__ctrl.Attributes["rel"] = "stylesheet";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Order of addition fixes the indexes used by __Render__control2: the title is child 0
            // and the stylesheet link is child 1.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }

        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            // A base element with target _self makes links and form posts from this page open in
            // the same window or frame.
            @__w.Write("\r\n    <base target=\"_self\" />\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            // Writes 481 bytes starting at offset 0 of the string resource set in
            // FrameworkInitialize; the literal that follows the next value continues the same
            // script text.
            this.WriteUTF8ResourceString(@__w, 0, 481, false);
            // The static NewAssistant.nEnableAllCovering value is written into the client script;
            // the next literal closes a comparison against "1", so the script calls coverDocBody2
            // with "../" only when that value renders as 1, and returns true in either case.
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            @__w.Write("\" == \"1\")\r\n            coverDocBody2(\"../\");\r\n        return true;\r\n    }\r\n    </script>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbSubject() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // Assigning the base-class field before returning lets page code such as btnOK_Click
            // read this label by name.
            this.lbSubject = @__ctrl;
            // The skin is applied before the properties set below, so these explicit settings
            // override whatever the theme skin sets; every builder here follows the same order.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbSubject";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbActName() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbActName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbActName";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbPerformers() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbPerformers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPerformers";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbOldDT() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbOldDT = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbOldDT";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLimitDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLimitDate";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(70);
            // Returning false from onkeydown blocks typing, so the date can only be filled through
            // the picker that ShowDateControl opens on click, and CheckDateByText runs when focus
            // leaves the box.
            @__ctrl.Attributes["onkeydown"] = "return false;";
            @__ctrl.Attributes["onblur"] = "CheckDateByText(this)";
            @__ctrl.Attributes["onClick"] = "ShowDateControl(this);";
            @__ctrl.Attributes["style"] = "border: solid 1px #ACACAC;";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitHour() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLimitHour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLimitHour";
            // Client-side checks only: IsNumeric filters keystrokes, and checkHour is given 23,
            // the top of the hour range.
            @__ctrl.Attributes["onkeypress"] = "IsNumeric(false,2,0)";
            @__ctrl.Attributes["onblur"] = "checkHour(23)";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Attributes["style"] = "width: 20px; border: solid 1px #ACACAC;";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbLimitHour() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbLimitHour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbLimitHour";
            // Fixed unit text that appears right after the hour box.
            @__ctrl.Text = "时";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitMinute() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLimitMinute = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLimitMinute";
            @__ctrl.Attributes["onkeypress"] = "IsNumeric(false,2,0)";
            // checkMinute is given 59, the top of the minute range.
            @__ctrl.Attributes["onblur"] = "checkMinute(59)";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Attributes["style"] = "width: 20px; border: solid 1px #ACACAC;";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbLimitMinute() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbLimitMinute = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbLimitMinute";
            @__ctrl.Text = "分";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendIM() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSendIM = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSendIM";
            // Text reads "send reminder"; the next checkbox reads "also send SMS to mobile".
            @__ctrl.Text = "发送提醒";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendSMS() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSendSMS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSendSMS";
            @__ctrl.Text = "同时发送手机短信";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(50);
            // Text reads "OK", with two spaces between the characters.
            @__ctrl.Text = "确  定";
            // Clicking posts the form back, and btnOK_Click on the base class runs during postback
            // event handling.
            @__ctrl.Click += new System.EventHandler(this.btnOK_Click);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbError() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbError = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbError";
            // Red 10-point text; the label is rendered after the input table.
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(10);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Children are added in the exact order __Renderform1 reads them, index 0 to 12;
            // inserting, removing or reordering a builder call here shifts those indexes and puts
            // the wrong control in each table cell.
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllbSubject();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControllbActName();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Label @__ctrl3 = this.@__BuildControllbPerformers();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4 = this.@__BuildControllbOldDT();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControltxtLimitDate();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtLimitHour();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.Label @__ctrl7 = this.@__BuildControllbLimitHour();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TextBox @__ctrl8 = this.@__BuildControltxtLimitMinute();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.Label @__ctrl9 = this.@__BuildControllbLimitMinute();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.CheckBox @__ctrl10 = this.@__BuildControlchkSendIM();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.CheckBox @__ctrl11 = this.@__BuildControlchkSendSMS();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Button @__ctrl12 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.Label @__ctrl13 = this.@__BuildControllbError();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The subject row and the notice-checkbox row take their CSS display value from
            // imdisp, and the step name and handler rows take theirs from actdisp, so the base
            // class can hide them by setting a value such as none.
            @__w.Write("\r\n    <table class=\"inputTable\" cellpadding=\"4\" cellspacing=\"0\" border=\"0\">\r\n        <tr class=\"inputRow\" style=\"display: ");
            @__w.Write(this.imdisp);
            // Row labels read subject, step name, handler, original deadline and new deadline.
            @__w.Write("\">\r\n            <td class=\"inputTDLabelw6c\">\r\n                工作主题：\r\n            </td>\r\n            <td class=\"inputTDCtrl\">\r\n                ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"inputRowAlt\" style=\"display: ");
            @__w.Write(this.actdisp);
            @__w.Write("\">\r\n            <td class=\"inputTDLabelw6c\">\r\n                环节名称：\r\n            </td>\r\n            <td class=\"inputTDCtrl\">\r\n                ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"inputRow\" style=\"display: ");
            @__w.Write(this.actdisp);
            @__w.Write("\">\r\n            <td class=\"inputTDLabelw6c\">\r\n                处理人：\r\n            </td>\r\n            <td class=\"inputTDCtrl\">\r\n                ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"inputRowAlt\">\r\n            <td class=\"inputTDLabelw6c\">\r\n                原办理时限：\r\n            </td>\r\n            <td class=\"inputTDCtrl\">\r\n                ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"inputRow\">\r\n            <td class=\"inputTDLabelw6c\">\r\n                新办理时限：\r\n            </td>\r\n            <td class=\"inputTDCtrl\">\r\n                ");
            // Date box, hour box, hour unit, minute box and minute unit (indexes 4 to 8) are
            // rendered back to back in one cell.
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[5].RenderControl(@__w);
            parameterContainer.Controls[6].RenderControl(@__w);
            parameterContainer.Controls[7].RenderControl(@__w);
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"inputRowAlt\" style=\"display: ");
            @__w.Write(this.imdisp);
            @__w.Write("\">\r\n            <td class=\"inputTDCtrl\" colspan=\"2\" align=\"center\">\r\n                ");
            // The two notice checkboxes share one centred row, hidden together with the subject
            // row through imdisp.
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr class=\"inputRow\">\r\n            <td class=\"inputTDCtrl\" colspan=\"2\" align=\"center\">\r\n                ");
            parameterContainer.Controls[11].RenderControl(@__w);
            // Cancel is a plain HTML button, not a server control: it runs setret(null) in the
            // browser and does not post back.
            @__w.Write("&nbsp;&nbsp;\r\n                <input type=\"button\" class=\"imgbtn\" id=\"btnCancel\"  value=\"取  消\" style=\"width: 50px;\" onclick=\"setret(null);\" />\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <br />\r\n    ");
            // The error label sits below the table, outside every row, so it stays visible even
            // when the imdisp and actdisp rows are hidden.
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.common_lmtdt_aspx @__ctrl) {
            // InitializeCulture runs before any control is created, so culture settings for this
            // request apply to the whole tree.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The page's own children are literal markup, the head and the form, in document
            // order; the closing body and html tags come last.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body style=\"padding: 5px;\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer is set before the tree is built, so the head render delegate
            // can read from it once the page renders.
            this.SetStringResourcePointer(ASP.common_lmtdt_aspx.@__stringResource, 0);
            // Passing this page as the root makes its Controls collection hold the literals, the
            // head and the form in the order added.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.common_lmtdt_aspx.@__fileDependencies);
            // ValidateInput turns on request validation, so form, query string and cookie values
            // are checked for markup-like content when they are first read, and
            // HttpRequestValidationException is thrown on a match.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type, used by the page framework to identify it;
            // it is the same for every instance.
            return -259698722;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Only forwards to the Page implementation, which runs the full page life cycle,
            // including FrameworkInitialize, postback events and rendering.
            base.ProcessRequest(context);
        }
    }
}
