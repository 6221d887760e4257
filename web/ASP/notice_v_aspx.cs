/*
 * Builds the control tree for ~/notice/v.aspx on top of notice_v: a head containing only a title,
 * and form1 holding an empty div. The first instance caches the string resource and file
 * dependencies in static fields. FrameworkInitialize then points the page at the resource, builds
 * the tree and adds the dependencies; unlike notice_s_aspx, it does not call
 * Request.ValidateInput.
 */
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace ASP {
    /// <summary>
    ///notice_v_aspx 的摘要说明
    /// </summary>
    public class notice_v_aspx : notice_v, System.Web.IHttpHandler {
        
        #region Generated Field
        
        /// <summary>
        /// Guards the one-time fill of the two static fields below, which happens in the
        /// constructor.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        #endregion
        
        /// <summary>
        /// Sets the virtual path on every instance; the resource and the two dependency paths are
        /// gathered only while __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public notice_v_aspx() {
            this.AppRelativeVirtualPath = "~/notice/v.aspx";
            if ((ASP.notice_v_aspx.@__initialized == false)) {
                ASP.notice_v_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string [2];
                dependencies[0] = "~/notice/v.aspx";
                dependencies[1] = "~/notice/v.aspx.cs";
                ASP.notice_v_aspx.@__fileDependencies = GetWrappedFileDependencies(dependencies);
                ASP.notice_v_aspx.@__initialized = true;
            }
        }
        
        #region Generated Constructors
        
        #endregion
        
        #region Generated Methods
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// The head has a single child, the title; no stylesheet link or resource slice is added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Stores the form in form1 on notice_v, then gives it one literal child containing an
        /// empty div; no resource slice is used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div>\r\n    \r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// After InitializeCulture, adds the &lt;html&gt; opening, the head, &lt;body&gt;, the form
        /// and the closing tags to the page in document order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.notice_v_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Sets the resource pointer before the tree is built, as the other page does, even though
        /// this tree uses only plain literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.notice_v_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.notice_v_aspx.@__fileDependencies);
        }
        #endregion
        #region Generated Interface Methods
        
        /// <summary>
        /// Returns a constant that does not depend on any instance or request state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 783430533;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
