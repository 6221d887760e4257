/*
 * Builds the control tree for a page listing available physical data tables, and renders it as one
 * HTML document. The head holds a title, a stylesheet link and a script whose selit function hands
 * a table name back to the opening window and closes the dialog. The form does not render child
 * controls; __Renderform1 writes a chunk of the shared string resource, then the base class's
 * dsHtmlString, then closing markup. The first instance fills the static resource and dependency
 * fields, and every later instance reuses them. FrameworkInitialize must point at the string
 * resource before the tree is built, because rendering reads from it.
 */
namespace ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// depadmin_businessplan_catalog_selxbiztb_aspx class
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class depadmin_businessplan_catalog_selxbiztb_aspx : global::DepAdmin_BusinessPlan_Catalog_selxbiztb, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor; it is shared by all instances of
        /// this page type.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;

        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public depadmin_businessplan_catalog_selxbiztb_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/DepAdmin/BusinessPlan/Catalog/selxbiztb.aspx";
            // Only the first construction reads the resource and wraps the dependency list; later
            // instances skip straight to using the cached values.
            if ((global::ASP.depadmin_businessplan_catalog_selxbiztb_aspx.__initialized == false)) {
                global::ASP.depadmin_businessplan_catalog_selxbiztb_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/BusinessPlan/Catalog/selxbiztb.aspx";
                dependencies[1] = "~/DepAdmin/BusinessPlan/Catalog/selxbiztb.aspx.cs";
                // The page depends on its markup file and its code-behind file.
                global::ASP.depadmin_businessplan_catalog_selxbiztb_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.depadmin_businessplan_catalog_selxbiztb_aspx.__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("可用的物理数据表"));
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The relative path climbs three folders from Catalog to reach the site's Css folder.
            __ctrl.Href = "../../../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // The base target of _self keeps links and form posts inside this window.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    "));
            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl2);
            // window.returnValue is the value showModalDialog gives back to the opener, so selit
            // passes the clicked table name to the caller before closing.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script language=\"javascript\" type=\"text/javascript\" src=\"../../../js/util.js\"></script>\r\n    <script type=\"text/javascript\">\r\n    function selit(tbname)\r\n    {\r\n        window.returnValue = tbname;\r\n        window.close();\r\n    }\r\n    </script>\r\n"));
            return __ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stores the form in the inherited form1 field so that code-behind can reach it.
            this.form1 = __ctrl;
            
            __ctrl.ID = "form1";
            // With a render delegate set, the form's body comes from __Renderform1 rather than
            // from child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return __ctrl;
        }

        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Writes a fixed slice of the string resource that was attached in
            // FrameworkInitialize; it must run before the dynamic part below.
            this.WriteUTF8ResourceString(__w, 16508, 884, false);
            // dsHtmlString is written as is, without encoding, so whatever sets it must already
            // supply finished markup.
            __w.Write(this.dsHtmlString);
            // Closes the div, cell, row and table that the resource slice leaves open around the
            // dynamic list.
            __w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(depadmin_businessplan_catalog_selxbiztb_aspx __ctrl) {
            // The culture is set before any control is created.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Parsed sub-objects render in the order they are added: doctype-level html, head,
            // body, form, then the closing tags.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The pointer must be in place before __BuildControlTree and rendering use
            // WriteUTF8ResourceString.
            this.SetStringResourcePointer(global::ASP.depadmin_businessplan_catalog_selxbiztb_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_businessplan_catalog_selxbiztb_aspx.__fileDependencies);
            // Turns on request validation, so later reads of form or query values holding
            // markup-like input throw HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value.
            return 1708554423;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
