/*
 * Builds the control tree for the category-tree page at ~/pubfile/cat.aspx, on top of the
 * pubfile_cat class that fills theTree in Page_Load. The constructor loads the string resource and
 * the file dependency list into static fields, once for the whole type. FrameworkInitialize then
 * points the page at that resource, builds the head, form and tree through the __BuildControl
 * methods, registers the dependencies and turns on input validation. The form holds only a table
 * around the TreeView. Its nodes come from the base class after this tree is built.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// pubfile_cat 的派生类。
    /// </summary>
    public class pubfile_cat_aspx : global::pubfile_cat, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor; once true, later instances reuse the
        /// static resource and dependency objects without reading them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Resource read by ReadStringResource, handed to SetStringResourcePointer in
        /// FrameworkInitialize, and sliced by CreateResourceBasedLiteralControl when the head is
        /// built.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the markup and code-behind paths, added to each instance in
        /// FrameworkInitialize so the page is tied to both files.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// 构造函数。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pubfile_cat_aspx() {
            // Set on every instance, unlike the static block below, which runs only for the first
            // instance.
            this.AppRelativeVirtualPath = "~/pubfile/cat.aspx";
            // Only the first instance reads the resource and builds the dependency list; the
            // result is shared by all later instances of this page type.
            if ((global::ASP.pubfile_cat_aspx.__initialized == false)) {
                global::ASP.pubfile_cat_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/pubfile/cat.aspx";
                dependencies[1] = "~/pubfile/cat.aspx.cs";
                global::ASP.pubfile_cat_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.pubfile_cat_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// __BuildControltheTree 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TreeView __BuildControltheTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            // Storing the control in the base class field is what lets pubfile_cat.Page_Load add
            // nodes to theTree; FrameworkInitialize runs this before Page_Load.
            this.theTree = @__ctrl;
            // Applies any theme skin first, so the ID and property values set below take
            // precedence over it.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "theTree";
            @__ctrl.ShowLines = true;
            // Depth 1 opens the root rows at first load; pubfile_cat also expands every ancestor
            // of a selected node.
            @__ctrl.ExpandDepth = 1;
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControlform1 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Gives the base class its form1 reference.
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The order of the AddParsedSubObject calls is the render order: the opening table and
            // scrolling div, then the tree, then the closing tags. The tree therefore renders
            // inside the div.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"tbfill" +
                    "\">\r\n        <tr>\r\n            <td>\r\n                <div style" +
                    "=\"width: 100%; height: 100%; padding: 2px; overflow: auto;\">\r\n        " +
                    "            "));
            System.Web.UI.WebControls.TreeView @__ctrl1;
            @__ctrl1 = this.__BuildControltheTree();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    " +
                    "</table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControl__control2 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head is built from a title, a stylesheet link and trailing resource markup,
            // added in that order.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The rest of the head markup is taken from the shared string resource, not from a
            // literal. This only works if the constructor has loaded __stringResource and
            // FrameworkInitialize has set the pointer before the tree is built.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 717, true));
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControl__control3 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Page title text, meaning "Category".
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("分类"));
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControl__control4 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The path is relative to the /pubfile/ folder, so it points to the Css folder beside
            // it.
            @__ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControlTree 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(pubfile_cat_aspx __ctrl) {
            // Culture is set up before any child control is created.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Top-level children in render order: the html tag, the head, the body opening, the
            // form, then the closing tags.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// FrameworkInitialize 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The order matters: the base setup, then the resource pointer that the head needs,
            // then the tree, then the dependencies.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.pubfile_cat_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.pubfile_cat_aspx.__fileDependencies);
            // Turns on request validation for this page, which applies when form, query or cookie
            // values are read later, for example the cat query value read in Page_Load.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that identifies this page type to the framework.
            return 705382042;
        }
        
        /// <summary>
        /// ProcessRequest 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands off to Page.ProcessRequest, which runs the page life cycle, including
            // FrameworkInitialize and pubfile_cat.Page_Load.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
