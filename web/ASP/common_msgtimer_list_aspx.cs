/*
 * Builds and serves the page at ~/common/msgtimer/list.aspx. The constructor loads a shared string
 * resource and the page's file dependencies once into static fields. FrameworkInitialize then
 * points the page at that resource, assembles the head and form controls, and registers the
 * dependencies. When the form renders, it writes a slice of the resource, then the inherited
 * dsHtmlString, then closing tags. The head and the form read neighbouring slices of the same
 * resource, so their offsets and lengths must stay in line with it.
 */
namespace ASP {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class common_msgtimer_list_aspx : global::DepAdmin_msgtimer_list, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor; once true, later instances reuse
        /// __stringResource and __fileDependencies without reading them again.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_msgtimer_list_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/common/msgtimer/list.aspx";
            // Only the first instance reads the resource and wraps the dependencies; every later
            // construction skips this block and shares the stored values.
            if ((global::ASP.common_msgtimer_list_aspx.__initialized == false)) {
                global::ASP.common_msgtimer_list_aspx.__stringResource = this.ReadStringResource();
                // Two entries, the markup file and its code-behind, so both are registered as
                // dependencies of the page.
                dependencies = new string[2];
                dependencies[0] = "~/common/msgtimer/list.aspx";
                dependencies[1] = "~/common/msgtimer/list.aspx.cs";
                global::ASP.common_msgtimer_list_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.common_msgtimer_list_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            #line 1 "common_msgtimer_list_aspx"
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            #line default
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl;
            #line 1 "common_msgtimer_list_aspx"
            __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            #line default
            #line 1 "common_msgtimer_list_aspx"
            // The relative path climbs two folders from the page's folder to reach Css/grid.css.
            __ctrl.Href = "../../Css/grid.css";
            #line default
            #line 1 "common_msgtimer_list_aspx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            #line default
            #line 1 "common_msgtimer_list_aspx"
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            #line default
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            #line 1 "common_msgtimer_list_aspx"
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            #line default
            #line 1 "common_msgtimer_list_aspx"
            // Children are added in order, so the title renders first, then the stylesheet link,
            // then the resource text.
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control3();
            #line default
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            #line 1 "common_msgtimer_list_aspx"
            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.__BuildControl__control4();
            #line default
            __parser.AddParsedSubObject(__ctrl2);
            // Appends resource text from offset 0 with length 839; the form's render starts at
            // offset 839, so together the two cover bytes 0 to 838 and then 839 to 2089 with no
            // gap.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 839, false));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            #line 15 "common_msgtimer_list_aspx"
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            #line default
            
            #line 15 "common_msgtimer_list_aspx"
            this.form1 = __ctrl;
            #line default
            #line 15 "common_msgtimer_list_aspx"
            __ctrl.ID = "form1";
            #line default
            // Because of this delegate, the form's inner output comes from __Renderform1, and the
            // form has no parsed child controls of its own.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return __ctrl;
        }
        
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 15 "common_msgtimer_list_aspx"
            // Writes 1251 bytes from offset 839 as UTF-8, so the resource must hold at least 839 +
            // 1251 = 2090 bytes.
            this.WriteUTF8ResourceString(__w, 839, 1251, false);
            #line default
            #line 37 "common_msgtimer_list_aspx"
            // dsHtmlString comes from the base page class and is placed between the resource text
            // and the closing tags; whatever it holds becomes markup, and a null string writes
            // nothing.
            __w.Write(this.dsHtmlString);
            #line default
            #line 38 "common_msgtimer_list_aspx"
            // These tags close the div, td, tr and table opened inside the resource text, so
            // changing one side without the other unbalances the markup.
            __w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
            #line default
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(common_msgtimer_list_aspx __ctrl) {
            #line 1 "common_msgtimer_list_aspx"
            // Runs before any control is created, so culture settings are in place for the whole
            // tree.
            this.InitializeCulture();
            #line default
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The order of AddParsedSubObject calls fixes the output order: html opener, head,
            // body opener, form, then body and html closers.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            #line 1 "common_msgtimer_list_aspx"
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControl__control2();
            #line default
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            #line 15 "common_msgtimer_list_aspx"
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            #line default
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, since both the head literal and the form
            // renderer read slices of the resource set here.
            this.SetStringResourcePointer(global::ASP.common_msgtimer_list_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_msgtimer_list_aspx.__fileDependencies);
            // Turns on request validation for this page, so submitted form, query string and
            // cookie values are checked when they are read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant, so every instance of this page reports the same type hash.
            return 1708554423;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page, whose lifecycle calls FrameworkInitialize and
            // then renders the tree.
            base.ProcessRequest(context);
        }
    }
}
