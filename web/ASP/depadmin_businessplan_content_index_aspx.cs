/*
 * Builds the page object for the Index.aspx path and its whole control tree in code. The
 * constructor records the virtual path and, once per type through static fields, loads the shared
 * string resource and the file dependency list. FrameworkInitialize then points the page at that
 * resource, adds an opening html literal, a head holding only a title, and a resource-backed
 * literal. It then registers the dependencies and runs request validation. Request handling is
 * passed straight to the base class.
 */
#pragma warning disable 1591

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP {
    
    
    /// <summary>
    /// depadmin_businessplan_content_index_aspx
    /// </summary>
    public class depadmin_businessplan_content_index_aspx : global::BusinessPlan_Content_Index, IHttpHandler {
        
        private const string PagePath = "~/DepAdmin/BusinessPlan/Content/Index.aspx";
        
        /// <summary>
        /// Shared by every instance of this type; it is set only after both static fields below are
        /// filled, so later constructions reuse them instead of reading them again.
        /// </summary>
        private static bool initialized;
        
        private static object stringResource;
        
        private static object fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_businessplan_content_index_aspx() {
            AppRelativeVirtualPath = PagePath;
            if (!initialized) {
                stringResource = ReadStringResource();
                // The dependency list holds the markup path and the same path with ".cs" appended.
                fileDependencies = GetWrappedFileDependencies(new string[] { PagePath, PagePath + ".cs" });
                initialized = true;
            }
        }
        
        private HtmlHead BuildHead() {
            HtmlTitle title = new HtmlTitle();
            IParserAccessor titleParser = title;
            // Added as a parsed child, so the text renders between the title tags.
            titleParser.AddParsedSubObject(new LiteralControl("无标题页"));
            
            HtmlHead head = new HtmlHead("head");
            IParserAccessor headParser = head;
            headParser.AddParsedSubObject(title);
            return head;
        }
        
        private void BuildControlTree() {
            InitializeCulture();
            IParserAccessor parser = this;
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            parser.AddParsedSubObject(BuildHead());
            // The rest of the markup is a slice of the string resource, given by offset and
            // length, rather than an inline literal; it can only be read once
            // SetStringResourcePointer has run.
            parser.AddParsedSubObject(CreateResourceBasedLiteralControl(7740, 293, true));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before BuildControlTree, because the resource-based literal it creates
            // reads from this pointer.
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree();
            AddWrappedFileDependencies(fileDependencies);
            // Runs after the tree is built and the dependencies are added, as the last step of
            // initialization.
            Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1238305174;
        }
        
        /// <summary>
        /// ProcessRequest
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
