/*
 * Serves the Archives/dltrace.aspx page as an HTTP handler whose markup is a fixed XHTML shell: a
 * head holding only a title, and a server form containing an empty div. The constructor fills
 * three static fields once, on the first instance built. FrameworkInitialize runs for each request
 * and reads those fields back to point the page at its string resource, assemble the control tree
 * and attach the file dependencies. Any behaviour comes from Archives_dltrace; this class lays out
 * controls and hands requests to the base Page.
 */
namespace ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    
    
    /// <summary>
    /// archives_dltrace_aspx class.
    ///</summary>
    public class archives_dltrace_aspx : global::Archives_dltrace, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor fills the two fields below, so later instances skip that
        /// work and reuse the shared values.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public archives_dltrace_aspx() {
            global::System.Collections.Generic.List<string> dependencies;
            // Set on every instance, outside the once-only block, because each page object must
            // carry its own app-relative path.
            this.AppRelativeVirtualPath = "~/Archives/dltrace.aspx";
            if ((global::ASP.archives_dltrace_aspx.@__initialized == false)) {
                global::ASP.archives_dltrace_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new global::System.Collections.Generic.List<string>();
                dependencies.Add("~/Archives/dltrace.aspx");
                // Both the markup file and its code file are registered, so a change to either
                // counts as a change to this page.
                dependencies.Add("~/Archives/dltrace.aspx.cs");
                global::ASP.archives_dltrace_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies.ToArray());
                global::ASP.archives_dltrace_aspx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The title is built first and added as the head's only child, so the rendered head
            // contains nothing but the title element.
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // Stored in the page's form1 member before its children are added, so page code can
            // reach the form by that name.
            this.@form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
    <div>
    
    </div>
    "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.archives_dltrace_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"

<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"" >
"));
            // Children are added in document order: the doctype and opening html literal, the
            // head, the opening body tag, the form, then the closing tags. Reordering these calls
            // reorders the output.
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Reads statics that the constructor fills, so at least one instance must have been
            // constructed before this runs.
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on request validation for this page, so later reads of form, query string or
            // cookie values that contain markup-like input throw an exception instead of returning
            // the value.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant for this page class; the menu page returns a different one.
            return 783430533;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
