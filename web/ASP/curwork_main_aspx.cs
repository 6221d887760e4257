/*
 * Builds and renders the work page at ~/CurWork/main.aspx. The head holds a title, a stylesheet
 * link and a long inline script filled with per-request values. The form holds a table of 30
 * server controls describing a work item or a process. The first instance caches a string resource
 * and a file dependency list in static fields, and FrameworkInitialize then hands that resource to
 * each page, builds the control tree and registers the dependencies. At render time the head and
 * form delegates interleave literal text, resource slices and field values, and reach child
 * controls only by position, so that position must match the build order.
 */
namespace ASP {
    using System.Data.Common;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Configuration;
    using System.Web.Handlers;
    using System.Web.Instrumentation;
    using System.Web.Management;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.Adapters;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Util;
    using System.Configuration;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Web.Hosting;
    using System.Web.Routing;
    using norviNia.Core;
    using norviNia.Core.Engine;
    using norviNia.Core.Meta;
    using norviNia.Utility;
    using norviNia.Web.Business;
    using norviNia.Web.Common;
    using norviNia.Web.DataEntity;

    
    /// <summary>
    /// Fields assigned or written here, such as Head1, form1, txtSubject, pageTitle, wkItem and
    /// procItem, are not declared in this class and come from CurWork_main; this class adds only
    /// tree building and rendering on top of it.
    /// </summary>
    public class curwork_main_aspx : global::CurWork_main, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has filled the two static fields below; later
        /// instances skip that work and share the same cached objects.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read by the first constructor call. FrameworkInitialize points every
        /// instance at it, and each WriteUTF8ResourceString call copies one slice of it by offset
        /// and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two dependency paths, built once and added to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's app-relative path on every instance. Only while the static flag is false
        /// does it read the string resource and wrap the .aspx and .aspx.cs paths as dependencies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public curwork_main_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/CurWork/main.aspx";
            if ((global::ASP.curwork_main_aspx.@__initialized == false)) {
                global::ASP.curwork_main_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/CurWork/main.aspx";
                dependencies[1] = "~/CurWork/main.aspx.cs";
                global::ASP.curwork_main_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is raised only after both static fields are assigned, so an instance on
                // the same thread that sees it true finds both filled.
                global::ASP.curwork_main_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the title element with no child controls, so its entire content comes from
        /// __Render__control2; any text meant for the title must be written there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes pageTitle as the whole inner text of the title element.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write(this.pageTitle);
        }
        
        /// <summary>
        /// Builds the stylesheet link. The relative href resolves against the page URL in the
        /// browser, so from ~/CurWork/main.aspx it loads ~/css/grid.css. The type and rel values go
        /// through IAttributeAccessor and are emitted as plain attributes on the tag.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head with exactly two children, the title first and the stylesheet link
        /// second. __RenderHead1 reaches them as Controls[0] and Controls[1], so adding or
        /// reordering children here shifts those indexes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Emits the head in order: the title, a base element that makes links and form posts
        /// target the current window, the stylesheet link, and then a script assembled from
        /// resource slices, literals and page fields. Most fields land inside a double-quoted
        /// argument to parseInt with radix 10, so a field that renders as 7 gives the number 7, and
        /// an empty field gives NaN in the browser.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    <base target=\"_self\" />\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            // Copies 1115 bytes of the cached resource from offset 6266. The literal written after
            // hasuikey closes the quoted parseInt argument that the value sits in.
            this.WriteUTF8ResourceString(@__w, 6266, 1115, true);
            @__w.Write(this.hasuikey);
            @__w.Write("\", 10);\r\n    var isLoginFromExtLinks = parseInt(\"");
            @__w.Write(this.isLoginFromExtLinks);
            // This literal declares trydelonline, openerWindow, openerUrl and dialogArg. It then
            // begins a test that holds only when the window has neither dialogArguments nor an
            // opener, and NewAssistant.n_isInECOS is written into a quoted string inside that
            // test.
            @__w.Write("\", 10);\r\n    var trydelonline = true;\r\n    var openerWindow = null;\r\n    var openerUrl = null;\r\n    var dialogArg = null;\r\n    if(window.dialogArguments==null&&window.opener==null&&\"");
            @__w.Write(global::NewAssistant.n_isInECOS);
            this.WriteUTF8ResourceString(@__w, 7381, 601, true);
            // From assignOID on, each field is paired with the script variable named in the
            // literal that follows it. Moving a Write call would therefore feed a value into the
            // wrong variable.
            @__w.Write(this.assignOID);
            @__w.Write("\", 10);\r\n    var procOID = parseInt(\"");
            @__w.Write(this.procOID);
            @__w.Write("\", 10);\r\n    var bizOID = parseInt(\"");
            @__w.Write(this.bizOID);
            @__w.Write("\", 10);\r\n    var bizDefOID = parseInt(\"");
            @__w.Write(this.bizDefOID);
            @__w.Write("\", 10);\r\n    var multiPerformers = parseInt(\"");
            @__w.Write(this.multiPerformers);
            @__w.Write("\", 10);\r\n    var isDraft = parseInt(\"");
            @__w.Write(this.isDraft);
            @__w.Write("\", 10);\r\n    var opinionNullable = parseInt(\"");
            @__w.Write(this.opinionNullable);
            @__w.Write("\", 10);\r\n    var isProcDelayed = parseInt(\"");
            @__w.Write(this.isProcDelayed);
            @__w.Write("\", 10);\r\n    var isActDelayed = parseInt(\"");
            @__w.Write(this.isActDelayed);
            @__w.Write("\", 10);\r\n    var needEval = parseInt(\"");
            @__w.Write(this.needEval);
            @__w.Write("\", 10);\r\n    var forceEval = parseInt(\"");
            @__w.Write(this.forceEval);
            @__w.Write("\", 10);\r\n    var hasEvaledAllForced = parseInt(\"");
            @__w.Write(this.hasEvaledAllForced);
            @__w.Write("\", 10);\r\n    var haseditxforms = parseInt(\"");
            @__w.Write(this.haseditxforms);
            // For haseditxforms and haseditoldforms the parsed number is compared with 1, which
            // yields a boolean: "1" gives true, and "0" or an empty value gives false.
            @__w.Write("\", 10) == 1;\r\n    var haseditoldforms = parseInt(\"");
            @__w.Write(this.haseditoldforms);
            @__w.Write("\", 10) == 1;\r\n    var oldformautosavemodeS = parseInt(\"");
            @__w.Write(this.oldformautosavemodeS);
            @__w.Write("\", 10);\r\n    var oldformautosavemodeB = parseInt(\"");
            @__w.Write(this.oldformautosavemodeB);
            this.WriteUTF8ResourceString(@__w, 7982, 4474, false);
            // defaulttab and closeconfirmmsg are written between resource slices directly as
            // script text.
            @__w.Write(this.defaulttab);
            this.WriteUTF8ResourceString(@__w, 12456, 280, true);
            @__w.Write(this.closeconfirmmsg);
            this.WriteUTF8ResourceString(@__w, 12736, 1682, false);
            // urlQuery is emitted at two separate places in the script, so both places receive the
            // same value for a request.
            @__w.Write(this.urlQuery);
            this.WriteUTF8ResourceString(@__w, 14418, 525, true);
            @__w.Write(this.urlQuery);
            this.WriteUTF8ResourceString(@__w, 14943, 7421, false);
            // sskeyoid and the source query parameter are written as two single-quoted arguments
            // joined by "', '". source goes through JavaScriptStringEncode, which escapes quotes,
            // backslashes and control characters so the request value stays within its quotes. A
            // missing parameter becomes an empty string.
            @__w.Write(this.sskeyoid);
            @__w.Write("', '");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this.Request.QueryString["source"]));
            this.WriteUTF8ResourceString(@__w, 22364, 1074, true);
            // endeditoldformoidargs ends a URL string that the script then passes to sendrequest2.
            @__w.Write(this.endeditoldformoidargs);
            // tryrmvss builds a ';'-separated list of session keys. When removeagentuser is set,
            // it adds wkitemagentuser followed by assignOID: with assignOID 42, an empty list
            // becomes 'wkitemagentuser42' and a list 'a' becomes 'a;wkitemagentuser42'.
            @__w.Write("\";\r\n        sendrequest2(url);\r\n    }\r\n    var rmvsskeys = \"\";\r\n    function tryrmvss()\r\n    {\r\n        var rmvkeys=rmvsskeys;\r\n        if(removeagentuser){\r\n            if(rmvkeys==\'\')\r\n                rmvkeys=\'wkitemagentuser");
            @__w.Write(this.assignOID);
            @__w.Write("\';\r\n            else\r\n                rmvkeys+=\';wkitemagentuser");
            @__w.Write(this.assignOID);
            // endeditoldformoidargs is substituted here as literal text, so the server value
            // decides the == "" half of the test. If no keys are queued and the server wrote an
            // empty value, the function returns without sending a request.
            @__w.Write("\';\r\n        }\r\n        if (rmvkeys == \"\" && \"");
            @__w.Write(this.endeditoldformoidargs);
            // With no keys, the URL asks ../asyncutl/utl.aspx for fmendedit with the form list.
            // Otherwise it asks for rmvss with the keys passed through replaceQueryValues, plus
            // the same form list. ts carries the current time in milliseconds, so consecutive URLs
            // differ.
            @__w.Write("\" == \"\")\r\n            return;\r\n        var _ts=new Date().getTime();\r\n        var url;\r\n        if(rmvkeys == \"\")\r\n        {\r\n            url=\"../asyncutl/utl.aspx?ts=\"+_ts+\"&cmd=fmendedit&endeditfms=");
            @__w.Write(this.endeditoldformoidargs);
            @__w.Write("\";\r\n        }\r\n        else\r\n        {\r\n            url=\"../asyncutl/utl.aspx?cmd=rmvss&sk=\"+replaceQueryValues(rmvkeys)+\"&ts=\"+_ts+\"&endeditfms=");
            @__w.Write(this.endeditoldformoidargs);
            this.WriteUTF8ResourceString(@__w, 23438, 2349, false);
            // nwkimp is written between the two resource slices that finish the head output.
            @__w.Write(this.nwkimp);
            this.WriteUTF8ResourceString(@__w, 25787, 2274, false);
        }
        
        /// <summary>
        /// Builds the subject text box. The style sheet skin is applied before any property is set,
        /// so the CSS class, the 10 point font and the 100% width set below take precedence over
        /// skin values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSubject() {
            System.Web.UI.WebControls.TextBox @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSubject = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The FontInfo belongs to the control's own style, so setting Size on this local
            // reference changes the text box's font.
            global::System.Web.UI.WebControls.FontInfo @__font1 = @__ctrl.Font;
            @__ctrl.ID = "txtSubject";
            @__ctrl.CssClass = "inputbox";
            @__font1.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(10D, System.Web.UI.WebControls.UnitType.Point));
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// The modification link starts hidden. A control whose Visible is false outputs nothing
        /// when __Renderform1 calls RenderControl on it, so the link appears only if Visible is set
        /// to true before rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkModInfos() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkModInfos = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkModInfos";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// First urgency option, 一般 ("normal"), with value "0". It is preselected, so the list
        /// shows the lowest level unless another item is selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Selected = true;
            @__ctrl.Text = "一般";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second urgency option, 紧急 ("urgent"), with value "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Third urgency option, 非常紧急 ("very urgent"), with value "2".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "非常紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the urgency options in value order 0, 1, 2, so each option's index in the list
        /// equals its value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
            @__ctrl2 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl2);
            @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Urgency drop-down. Its items are filled after the skin is applied, and its cell's
        /// visibility is set separately through wkimpEditDisplay in __Renderform1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlWorkImportance() {
            System.Web.UI.WebControls.DropDownList @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlWorkImportance = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlWorkImportance";
            this.@__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Process tree link, hidden at build time and styled with class proctreelnk. The table
        /// cell around it is also shown or hidden through proctreedisplay.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkProcTree() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkProcTree = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkProcTree";
            @__ctrl.CssClass = "proctreelnk";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Flow name label, rendered as Controls[4] in the same cell as the importance group.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbFlowName() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbFlowName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbFlowName";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        /// <summary>
        /// Opening text of the importance group, "(重要性级别：" ("(importance level:"), hidden at build
        /// time. Together with lbImpLevelR's ")" it brackets lbImpLevel and ddlImpLevel once the
        /// labels are made visible.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbImpLevelL() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbImpLevelL = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbImpLevelL";
            @__ctrl.CssClass = "wktdContentSpan";
            @__ctrl.Text = "(重要性级别：";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Holds the importance level as text; hidden at build time, like the bracket labels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbImpLevel() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbImpLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbImpLevel";
            @__ctrl.CssClass = "wktdContentSpan";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// The only option given to the importance list here: an empty value with text (未设置),
        /// meaning "(not set)". It is selected by default, so a post with nothing else chosen sends
        /// an empty value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "(未设置)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds that single placeholder option to the importance list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Importance level drop-down. Unlike the three labels around it, it is not hidden at build
        /// time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlImpLevel() {
            System.Web.UI.WebControls.DropDownList @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlImpLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlImpLevel";
            this.@__BuildControl__control8(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Closing bracket of the importance group, hidden at build time like its opening label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbImpLevelR() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbImpLevelR = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbImpLevelR";
            @__ctrl.CssClass = "wktdContentSpan";
            @__ctrl.Text = ")";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Archive catalog drop-down, hidden at build time and rendered as Controls[9] just before
        /// its label lbArchiveCatalog.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlArchiveCatalog() {
            System.Web.UI.WebControls.DropDownList @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlArchiveCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlArchiveCatalog";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbArchiveCatalog() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbArchiveCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbArchiveCatalog";
            @__ctrl.CssClass = "wktdContentSpan";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Department category drop-down, hidden at build time. It is rendered with
        /// lbDeptBizCatalog in the cell labelled 所属分类 ("category").
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDeptBizCatalog() {
            System.Web.UI.WebControls.DropDownList @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDeptBizCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlDeptBizCatalog";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbDeptBizCatalog() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbDeptBizCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbDeptBizCatalog";
            @__ctrl.CssClass = "wktdContentSpan";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Activity name link. It is output only in the Item layout, in the row labelled 所处环节
        /// ("current step").
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkActName() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkActName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkActName";
            return @__ctrl;
        }
        
        /// <summary>
        /// Activity time limit link, in the same Item-only row as the activity name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkActLimitDate() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkActLimitDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkActLimitDate";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkDelayReason() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkDelayReason = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkDelayReason";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field for the delay reason. It becomes an input only when its row is output, so
        /// in the Proc layout its value never reaches the browser.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdHasDelayReason() {
            System.Web.UI.WebControls.HiddenField @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdHasDelayReason = @__ctrl;
            @__ctrl.ID = "hdHasDelayReason";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbStartUser() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbStartUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbStartUser";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbStartTime() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbStartTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbStartTime";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        /// <summary>
        /// Submitter link. NavigateUrl "javascript:" keeps a click from navigating anywhere, and
        /// the tooltip reads "click to view submitters and their opinions".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkFromPerformers() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkFromPerformers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkFromPerformers";
            @__ctrl.NavigateUrl = "javascript:";
            @__ctrl.ToolTip = "点击查看呈送人及其处理意见";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field rendered right after lnkFromPerformers, inside the same conditional row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdFromPerformers() {
            System.Web.UI.WebControls.HiddenField @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdFromPerformers = @__ctrl;
            @__ctrl.ID = "hdFromPerformers";
            return @__ctrl;
        }
        
        /// <summary>
        /// Entry time label. It fills the "submitted time" cell of the submitter row, not a row of
        /// its own.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbEnterTime() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbEnterTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbEnterTime";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbPerformer() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbPerformer = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPerformer";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        /// <summary>
        /// Opinion link, rendered with hdHasOpinion in the current-performer row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkPerformerOpinion() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkPerformerOpinion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkPerformerOpinion";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdHasOpinion() {
            System.Web.UI.WebControls.HiddenField @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdHasOpinion = @__ctrl;
            @__ctrl.ID = "hdHasOpinion";
            return @__ctrl;
        }
        
        /// <summary>
        /// Receiver link. It uses the same "javascript:" pattern, with the tooltip "click to view
        /// receivers".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControllnkToPerformers() {
            System.Web.UI.WebControls.HyperLink @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.lnkToPerformers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkToPerformers";
            @__ctrl.NavigateUrl = "javascript:";
            @__ctrl.ToolTip = "点击查看接收人";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdToPerformers() {
            System.Web.UI.WebControls.HiddenField @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdToPerformers = @__ctrl;
            @__ctrl.ID = "hdToPerformers";
            return @__ctrl;
        }
        
        /// <summary>
        /// Leave time label. It fills the right-hand cell of the receiver row, under the header
        /// given by toPerformersLabelText.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbLeaveTime() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbLeaveTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbLeaveTime";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbEndUser() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbEndUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbEndUser";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbEndTime() {
            System.Web.UI.WebControls.Label @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbEndTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbEndTime";
            @__ctrl.CssClass = "wktdContentSpan";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form with 30 children in one fixed order. __Renderform1 reaches them only by
        /// position, from Controls[0] txtSubject to Controls[29] lbEndTime. Inserting, removing or
        /// reordering an AddParsedSubObject call here shifts every later index used by the render
        /// method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControltxtSubject();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.HyperLink @__ctrl2 = this.@__BuildControllnkModInfos();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.DropDownList @__ctrl3 = this.@__BuildControlddlWorkImportance();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.HyperLink @__ctrl4 = this.@__BuildControllnkProcTree();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllbFlowName();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6 = this.@__BuildControllbImpLevelL();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.Label @__ctrl7 = this.@__BuildControllbImpLevel();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.DropDownList @__ctrl8 = this.@__BuildControlddlImpLevel();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.Label @__ctrl9 = this.@__BuildControllbImpLevelR();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.DropDownList @__ctrl10 = this.@__BuildControlddlArchiveCatalog();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.Label @__ctrl11 = this.@__BuildControllbArchiveCatalog();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.DropDownList @__ctrl12 = this.@__BuildControlddlDeptBizCatalog();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.Label @__ctrl13 = this.@__BuildControllbDeptBizCatalog();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.HyperLink @__ctrl14 = this.@__BuildControllnkActName();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.HyperLink @__ctrl15 = this.@__BuildControllnkActLimitDate();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.HyperLink @__ctrl16 = this.@__BuildControllnkDelayReason();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.HiddenField @__ctrl17 = this.@__BuildControlhdHasDelayReason();
            @__parser.AddParsedSubObject(@__ctrl17);
            System.Web.UI.WebControls.Label @__ctrl18 = this.@__BuildControllbStartUser();
            @__parser.AddParsedSubObject(@__ctrl18);
            System.Web.UI.WebControls.Label @__ctrl19 = this.@__BuildControllbStartTime();
            @__parser.AddParsedSubObject(@__ctrl19);
            System.Web.UI.WebControls.HyperLink @__ctrl20 = this.@__BuildControllnkFromPerformers();
            @__parser.AddParsedSubObject(@__ctrl20);
            System.Web.UI.WebControls.HiddenField @__ctrl21 = this.@__BuildControlhdFromPerformers();
            @__parser.AddParsedSubObject(@__ctrl21);
            System.Web.UI.WebControls.Label @__ctrl22 = this.@__BuildControllbEnterTime();
            @__parser.AddParsedSubObject(@__ctrl22);
            System.Web.UI.WebControls.Label @__ctrl23 = this.@__BuildControllbPerformer();
            @__parser.AddParsedSubObject(@__ctrl23);
            System.Web.UI.WebControls.HyperLink @__ctrl24 = this.@__BuildControllnkPerformerOpinion();
            @__parser.AddParsedSubObject(@__ctrl24);
            System.Web.UI.WebControls.HiddenField @__ctrl25 = this.@__BuildControlhdHasOpinion();
            @__parser.AddParsedSubObject(@__ctrl25);
            System.Web.UI.WebControls.HyperLink @__ctrl26 = this.@__BuildControllnkToPerformers();
            @__parser.AddParsedSubObject(@__ctrl26);
            System.Web.UI.WebControls.HiddenField @__ctrl27 = this.@__BuildControlhdToPerformers();
            @__parser.AddParsedSubObject(@__ctrl27);
            System.Web.UI.WebControls.Label @__ctrl28 = this.@__BuildControllbLeaveTime();
            @__parser.AddParsedSubObject(@__ctrl28);
            System.Web.UI.WebControls.Label @__ctrl29 = this.@__BuildControllbEndUser();
            @__parser.AddParsedSubObject(@__ctrl29);
            System.Web.UI.WebControls.Label @__ctrl30 = this.@__BuildControllbEndTime();
            @__parser.AddParsedSubObject(@__ctrl30);
            // From here on the form's markup comes only from __Renderform1. A child that the
            // delegate never renders by index produces no output, even though it stays in the
            // control tree.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <object id=\"webCtrl\" name=\"webCtrl\" height=\"0\" width=\"0\" style=\"display: none;\" classid=\"CLSID:8856F961-340A-11D0-A96B-00C04FD705A2\"></object>\r\n    <input id=\"someMayChanged\" name=\"someMayChanged\" type=\"hidden\" value=\"");
            @__w.Write(this.someMayChanged);
            @__w.Write("\" />\r\n    <div style=\"display: none;\">\r\n        <iframe id=\"utilfrm\" name=\"utilfrm\" style=\"display: none;\" src=\"");
            @__w.Write(this.utilfrmurl);
            this.WriteUTF8ResourceString(@__w, 28061, 1249, false);
            // wkimpTitle is written into markup opened by the preceding resource slice, just
            // before the subject box (Controls[0]) and the modification link (Controls[1]).
            @__w.Write(this.wkimpTitle);
            @__w.Write("\">\r\n                            ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                            ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td style=\"width: 180px; padding-left: 2px; display: ");
            // wkimpEditDisplay becomes the CSS display value of the urgency cell, so "none" hides
            // the drop-down in the browser while it stays in the form.
            @__w.Write(this.wkimpEditDisplay);
            @__w.Write("\">\r\n                            <span>工作紧急程度：</span>");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td style=\"width: 100px; display: ");
            // proctreedisplay plays the same role for the cell that holds the process tree link.
            @__w.Write(this.proctreedisplay);
            @__w.Write("\">\r\n                            ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td id=\"actionTD\" style=\'width: ");
            // The mainactionwidth app setting is copied into the cell's width style as given, so
            // it has to be a complete CSS width such as 300px or 20%.
            @__w.Write(System.Configuration.ConfigurationManager.AppSettings["mainactionwidth"]);
            @__w.Write(";\'>\r\n                            <iframe src=\"");
            // actionpageurl becomes the source of the action iframe inside that cell.
            @__w.Write(this.actionpageurl);
            this.WriteUTF8ResourceString(@__w, 29310, 434, false);
            // Controls 4 to 8: the flow name label, then the importance group of opening label,
            // level label, level drop-down and closing label.
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[8].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 29744, 273, false);
            // Controls 9 and 10: the archive catalog drop-down and its label.
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                所属分类：\r\n            </td>\r\n            <td class=\"wktdContentRight\">\r\n                ");
            // Controls 11 and 12: the department category drop-down and its label.
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        \r\n        ");
            // The step row is output only for the Item layout and covers controls 13 to 16. In the
            // Proc layout none of them is written.
            if ((this.uitype == global::WkUIType.Item)) {
                @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                所处环节：\r\n            </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
                parameterContainer.Controls[13].RenderControl(@__w);
                @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                环节办理时限：\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
                parameterContainer.Controls[14].RenderControl(@__w);
                @__w.Write("\r\n                ");
                parameterContainer.Controls[15].RenderControl(@__w);
                @__w.Write("\r\n                ");
                parameterContainer.Controls[16].RenderControl(@__w);
                @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            }
            @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                发起人：\r\n            </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
            parameterContainer.Controls[17].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                发起时间：\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
            parameterContainer.Controls[18].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            // wkItem is read only inside this Item branch, so the Proc layout never touches it.
            // The submitter row appears only when FromPerformers has at least one entry, and it
            // shows controls 19 to 21.
            if ((this.uitype == global::WkUIType.Item)) {
                if ((this.wkItem.FromPerformers.Count > 0)) {
                    @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                呈送人：\r\n            </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
                    parameterContainer.Controls[19].RenderControl(@__w);
                    @__w.Write("\r\n                ");
                    parameterContainer.Controls[20].RenderControl(@__w);
                    @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                呈送时间：\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
                    parameterContainer.Controls[21].RenderControl(@__w);
                    @__w.Write("\r\n        </td>\r\n        </tr>\r\n        ");
                }
                if (((this.uisource != "wkitem") 
                            || ((this.uisource == "wkitem") 
                            && ((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.NotStarted) 
                            || ((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.InProcess) 
                            || (this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.Todo)))))) {
                    @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                当前处理人：\r\n            </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
                    parameterContainer.Controls[22].RenderControl(@__w);
                    @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                处理人意见：\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
                    parameterContainer.Controls[23].RenderControl(@__w);
                    @__w.Write("\r\n                ");
                    parameterContainer.Controls[24].RenderControl(@__w);
                    @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
                }
                if (((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.Paused) 
                            || ((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.AdHocDelegated) 
                            || ((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.AutoDelegated) 
                            || ((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.Cloned) 
                            || ((this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.DelayedDelegated) 
                            || (this.wkItem.State == global::norviNia.Core.Meta.AssignmentState.Todo))))))) {
                    if ((this.wkItem.ToPerformers.Count > 0)) {
                        @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                接收人：\r\n            </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
                        parameterContainer.Controls[25].RenderControl(@__w);
                        @__w.Write("\r\n                ");
                        parameterContainer.Controls[26].RenderControl(@__w);
                        @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                ");
                        // toPerformersLabelText supplies the header text of the receiver row's
                        // right-hand cell; lbLeaveTime, Controls[27], fills the value cell.
                        @__w.Write(this.toPerformersLabelText);
                        @__w.Write("\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
                        parameterContainer.Controls[27].RenderControl(@__w);
                        @__w.Write("\r\n        </td>\r\n        </tr>\r\n        ");
                    }
                }
            }
            // End row only for a process in the Completed state. Because && short-circuits,
            // procItem is read only when uitype is Proc.
            if (((this.uitype == global::WkUIType.Proc) 
                        && (this.procItem.State == global::norviNia.Core.Meta.ProcessState.Completed))) {
                @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                结束人：\r\n            </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
                parameterContainer.Controls[28].RenderControl(@__w);
                @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25px;\" align=\"right\">\r\n                结束时间：\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
                parameterContainer.Controls[29].RenderControl(@__w);
                @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            }
            this.WriteUTF8ResourceString(@__w, 30017, 690, false);
            // tabsHtml is placed between the last two resource slices.
            @__w.Write(this.tabsHtml);
            this.WriteUTF8ResourceString(@__w, 30707, 716, true);
        }
        
        /// <summary>
        /// Adds the page's top-level children in document order: the opening html literal, the
        /// head, the body opening tag with its unload handlers, the form, and the closing literal.
        /// Building the head and the form this way also fills Head1, form1 and every control field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(curwork_main_aspx @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Runs before any control is created, so any culture settings made in
            // InitializeCulture are already in place when the controls below are built.
            this.InitializeCulture();
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // The body calls confirmclosing before unload and onmainunload on unload, both by
            // name.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\" onbeforeunload=\"confirmclosing()\" onunload=\"onmainunload()\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n<script type=\"text/javascript\">\r\n</script>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs per instance when request processing begins. The base setup comes first. The shared
        /// resource pointer is set before the tree is built, so every render delegate can read
        /// slices from it. The cached dependencies are registered last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means every later slice offset counts from the start of the cached
            // resource.
            base.SetStringResourcePointer(global::ASP.curwork_main_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            base.AddWrappedFileDependencies(global::ASP.curwork_main_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant instead of computing a value, so every instance of this page
        /// type reports the same code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -224192632;
        }
        
        /// <summary>
        /// Passes the request straight to the base page processing, which runs FrameworkInitialize
        /// and later the render delegates above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
