/*
 * Builds the server control tree for the procurement plan summary page and writes its form body;
 * the class extends the page class Customer_pelnelia_pplans_rpt and also serves as the HTTP
 * handler. The first construction fills static fields with the page's string resource and its file
 * dependencies, and every later instance reuses them. FrameworkInitialize points the page at that
 * resource, builds the tree (an html opening literal, the head with title and stylesheet link, the
 * form, and closing literals) and registers the dependencies. The form renders through a delegate
 * that mixes fixed markup, slices of the resource and the desc, yyyyMM and dsHtmlString fields,
 * which Page_Load fills before rendering.
 */
#pragma warning disable 1591

namespace ASP {
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using norviNia.Customer.pelnelia;
    
    #line default
    #line hidden
    
    #line 8 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using norviNia.Core;
    
    #line default
    #line hidden
    
    #line 10 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using norviNia.Core.Database;
    
    #line default
    #line hidden
    
    #line 11 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using norviNia.Core.Engine.EAPI;
    
    #line default
    #line hidden
    
    #line 12 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using norviNia.Core.Meta.Objects;
    
    #line default
    #line hidden
    
    #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    #line 3 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
    /// <summary>
    /// Adds only control construction and rendering to the inherited report logic and fields;
    /// implementing IHttpHandler lets this type serve requests for the .aspx path directly.
    /// </summary>
    public class customer_pelnelia_pplans_rpt_aspx : Customer_pelnelia_pplans_rpt, IHttpHandler {
        
        /// <summary>
        /// Set once the first constructor has filled the two static caches below, so later
        /// instances skip reading the resource and building the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's static markup, read once; FrameworkInitialize hands it to each
        /// instance, and the form renderer writes byte ranges from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx and .aspx.cs paths, added to every instance as its file
        /// dependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public customer_pelnelia_pplans_rpt_aspx() {
            string[] dependencies;
            // Assigned before the static check, so every instance gets its own virtual path, not
            // only the first one.
            this.AppRelativeVirtualPath = "~/Customer/pelnelia/pplans_rpt.aspx";
            if ((global::ASP.customer_pelnelia_pplans_rpt_aspx.@__initialized == false)) {
                // ReadStringResource runs only while the flag is false, so the resource is loaded
                // once per type and shared through the static field.
                global::ASP.customer_pelnelia_pplans_rpt_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Customer/pelnelia/pplans_rpt.aspx";
                dependencies[1] = "~/Customer/pelnelia/pplans_rpt.aspx.cs";
                // Both files are listed so that a change to either the markup or the code file
                // counts as a dependency change.
                global::ASP.customer_pelnelia_pplans_rpt_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after both caches hold values, so a later instance that
                // sees true can use both fields.
                global::ASP.customer_pelnelia_pplans_rpt_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the title element with a single literal child holding the page title text; it
        /// has no ID and no attributes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            
            #line 6 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            
            #line 6 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 6 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("物品采购计划汇总表"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the stylesheet link to ./comm.css, resolved against the page's own folder; type
        /// and rel go through the attribute accessor as plain attributes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            
            #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            
            #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // A relative href, so the stylesheet must sit next to the .aspx file.
            @__ctrl.Href = "./comm.css";
            
            #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the head element and appends the title and then the link; AddParsedSubObject
        /// order is the order they render in.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            
            #line 5 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            
            #line 5 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 6 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            // The child builders are called here, so the title and link exist only as children of
            // this head and are not stored in fields.
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            
            #line 6 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            
            #line 7 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the server form, stores it in the inherited form1 field and gives it the ID
        /// form1; its content comes from __Renderform1 through the render delegate, not from child
        /// controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // Assigning form1 before returning lets code in the page class reach the form through
            // that field.
            this.form1 = @__ctrl;
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__ctrl.ID = "form1";
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // The form has no child controls, so without this delegate it would render empty and
            // the report would not appear.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
        /// <summary>
        /// Writes the form body in a fixed order: caption block with desc, a resource slice, the
        /// yyyyMM text, the scrolling wrapper div, the report from dsHtmlString, then closing tags.
        /// The three fields go out unencoded, so markup in them, such as the &lt;br /&gt; prefix on
        /// yyyyMM or the table, renders as HTML; a null field writes nothing.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            __w.Write("\r\n    <div style=\"position: absolute; left: 5px; top: 5px; font-size: 10pt; color: " +
                    "Silver; text-align: center;\">(定制报表示例)<br />");
            
            #line default
            #line hidden
            
            #line 418 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // Empty when an exception stops checkAndParseArgs before it sets desc, for example
            // when a process lookup fails.
            __w.Write(desc);
            
            #line default
            #line hidden
            
            #line 418 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // Copies 316 bytes starting at offset 0 of the string resource set in
            // FrameworkInitialize; this is the fixed markup between the caption and the month
            // span.
            this.WriteUTF8ResourceString(@__w, 0, 316, false);
            
            #line default
            #line hidden
            
            #line 422 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // Null in the built-in-filter mode, since checkAndParseArgs sets yyyyMM only when
            // reporting by process or work item, so the span stays empty there.
            __w.Write(yyyyMM);
            
            #line default
            #line hidden
            
            #line 422 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            __w.Write("</span>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r" +
                    "\n                <div style=\"width: 100%; height: 100%; padding: 5px 5px 5px 5px" +
                    "; overflow: auto;\">\r\n                    ");
            
            #line default
            #line hidden
            
            #line 428 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // Holds either the table built by getRenderHtml or the red error span from bindData,
            // and is written exactly as stored.
            __w.Write(dsHtmlString);
            
            #line default
            #line hidden
            
            #line 428 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            __w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n   " +
                    " ");
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Adds the page's top-level children in document order: html opening literal, head, body
        /// opening literal, form, closing literal. InitializeCulture runs first, so culture
        /// settings apply before any child is built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.customer_pelnelia_pplans_rpt_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 1 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            
            #line default
            #line hidden
            
            #line 5 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            // The head builder returns a head that already holds its title and link.
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            
            #line 5 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line 8 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            
            #line default
            #line hidden
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            
            #line default
            #line hidden
            // Building the form also wires its render delegate, so the report markup is written
            // wherever the form sits in this tree.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            
            #line 416 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line 437 "f:\ecollabsvnsites\cyvora\customer\pelnelia\pplans_rpt.aspx"
            // Closing tags are a separate literal after the form, so they always follow the form's
            // rendered content.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Page initialization entry. The resource pointer must be set before the tree is built,
        /// because the form renderer later reads byte ranges from it; dependencies are added last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 means the range offsets used in __Renderform1 count from the start of the
            // cached resource.
            this.SetStringResourcePointer(global::ASP.customer_pelnelia_pplans_rpt_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.customer_pelnelia_pplans_rpt_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type, the same value for every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 237081813;
        }
        
        /// <summary>
        /// Passes straight to Page.ProcessRequest, which runs the page lifecycle, including
        /// Page_Load in the base class and then rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #pragma warning restore 1591
    }
}
namespace __ASP {

    /// <summary>
    /// FastObjectFactor_app_web_pplans_rpt_aspx_e127043d class.  This class is used by the dynamic APIs to create an object in an ASP.NET precompiled site.
    /// </summary>
    internal class FastObjectFactory_app_web_pplans_rpt_aspx_e127043d {
        /// <summary>
        /// Private constructor, so the type is used only through its static creation method.
        /// </summary>
        private FastObjectFactory_app_web_pplans_rpt_aspx_e127043d() {}
        
        /// <summary>
        /// Creates an instance of the ASP.customer_pelnelia_pplans_rpt_aspx class. This method is used by the dynamic APIs.
        /// </summary>
        private static object Create_ASP_customer_pelnelia_pplans_rpt_aspx() {
            // Runs the page constructor, which on first use also fills the static resource and
            // dependency caches.
            return new ASP.customer_pelnelia_pplans_rpt_aspx();
        }
    }
}
