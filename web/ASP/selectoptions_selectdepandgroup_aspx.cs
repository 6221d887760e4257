/*
 * Builds the control tree for the department-and-group picker page on top of the
 * SelectOptions_SelectDepAndGroup class. The constructor fills the shared static state once per
 * type: the string resource and the wrapped list of the page's two source paths.
 * FrameworkInitialize then runs on every instance: it points the page at that resource, builds the
 * tree through the private builder methods, registers the dependencies and turns on request
 * validation. The builders add children in page order: doctype text, the head, body text, the form
 * holding the tree view, then the closing tags.
 */
namespace ASP {
    using System.Diagnostics;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Profile;
    
    
    /// <summary>
    /// Handles requests through the standard page pipeline. The base class supplies the Head1,
    /// CtrlTree and form1 fields that the builders assign, and the CtrlTree_TreeNodePopulate
    /// handler they wire up.
    /// </summary>
    public class selectoptions_selectdepandgroup_aspx : global::SelectOptions_SelectDepAndGroup, System.Web.IHttpHandler {

        /// <summary>
        /// Set after the first constructor run, so later constructions skip reading the resource
        /// and wrapping the dependencies again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Page-wide text resource. The resource-based literal controls below each take a slice of
        /// it by offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped once and reused: FrameworkInitialize adds this same object to every instance.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public selectoptions_selectdepandgroup_aspx() {
            string[] dependencies;
            // Unlike the static fields, the app-relative path is set on every construction, before
            // the one-time setup runs.
            this.AppRelativeVirtualPath = "~/SelectOptions/SelectDepAndGroup.aspx";
            if ((@__initialized == false)) {
                @__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/SelectOptions/SelectDepAndGroup.aspx";
                dependencies[1] = "~/SelectOptions/SelectDepAndGroup.aspx.cs";
                // The wrapped form is kept so that AddWrappedFileDependencies can take it as-is on
                // each request.
                @__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                @__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("选择部门"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The href is relative to the page's folder, so it resolves one level up from
            // SelectOptions.
            @__ctrl.Href = "../Css/Left.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The offset and length select the head text inside the resource that
            // FrameworkInitialize points the page at.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(18151, 1923, false));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "TreeSelect";
            @__ctrl.Font.Bold = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.ImageUrl = "~/Images/TreeTop/Cert.gif";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TreeView @__BuildControlCtrlTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            this.CtrlTree = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlTree";
            @__ctrl.ShowLines = true;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("90%");
            // Depth 0 starts every node collapsed, so only top-level nodes show until the user
            // expands one.
            @__ctrl.ExpandDepth = 0;
            // With client script and client-side population both off, expanding a node causes a
            // full postback. TreeNodePopulate then runs on the server as part of a normal page
            // cycle.
            @__ctrl.EnableClientScript = false;
            @__ctrl.PopulateNodesFromClient = false;
            this.@__BuildControl__control4(@__ctrl.SelectedNodeStyle);
            this.@__BuildControl__control5(@__ctrl.NodeStyle);
            // Raised for nodes marked PopulateOnDemand when they are expanded. The base class
            // fills in their children.
            @__ctrl.TreeNodePopulate += new System.Web.UI.WebControls.TreeNodeEventHandler(CtrlTree_TreeNodePopulate);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(20074, 1022, false));
            // The tree view sits between two resource slices that hold the rest of the form's
            // content.
            System.Web.UI.WebControls.TreeView @__ctrl2 = this.@__BuildControlCtrlTree();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(21096, 346, true));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(selectoptions_selectdepandgroup_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3." +
                        "org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999" +
                        "/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body class=\"leftMenubg\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            SetStringResourcePointer(selectoptions_selectdepandgroup_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(selectoptions_selectdepandgroup_aspx.@__fileDependencies);
            // Asks ASP.NET to check the request's form, query string and cookie values for
            // dangerous markup when the page reads them.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 222440110;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
