/*
 * Serves the Archives/Menu.aspx page, an XHTML page whose body holds a form with a titled,
 * scrollable box around a TreeView named CtrlTree. Construction and per-request setup follow the
 * same pattern as the dltrace page, except that part of the head and the markup after the tree
 * come from the page's string resource rather than inline literals. The tree starts empty and
 * collapsed. Archives_Menu fills it: its Page_Load adds the top level, and its
 * CtrlTree_TreeNodePopulate handler, wired here, adds a node's children when that node is
 * expanded.
 */
namespace ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    
    
    /// <summary>
    /// archives_menu_aspx class.
    ///</summary>
    public class archives_menu_aspx : global::Archives_Menu, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances. The first constructor sets the string resource and dependency
        /// list, and every later one finds this true and leaves them alone.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public archives_menu_aspx() {
            global::System.Collections.Generic.List<string> dependencies;
            this.AppRelativeVirtualPath = "~/Archives/Menu.aspx";
            if ((global::ASP.archives_menu_aspx.@__initialized == false)) {
                global::ASP.archives_menu_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new global::System.Collections.Generic.List<string>();
                dependencies.Add("~/Archives/Menu.aspx");
                dependencies.Add("~/Archives/Menu.aspx.cs");
                global::ASP.archives_menu_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies.ToArray());
                global::ASP.archives_menu_aspx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("左侧菜单页"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            // The head gets the ID Head1 and is stored in the page's Head1 member, so page code
            // can reach it by that name.
            this.@Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Adds head markup taken from the string resource that FrameworkInitialize points the
            // page at. The first two arguments locate the markup in that resource, so they must
            // match it.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(11213, 1908, false));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(global::System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            // Applies only to SelectedNodeStyle: the selected node gets the TreeSelect CSS class
            // and bold text.
            @__ctrl.CssClass = "TreeSelect";
            @__ctrl.Font.Bold = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TreeView @__BuildControlCtrlTree() {
            global::System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TreeView();
            this.@CtrlTree = @__ctrl;
            // The theme's stylesheet skin is applied before the properties below, so these
            // explicit settings override anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlTree";
            @__ctrl.ShowLines = true;
            // A percentage width, resolved against the 200px-wide TreeDiv the tree sits in, so
            // about 180px.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Percentage);
            // An ExpandDepth of 0 leaves every node collapsed on first render, so children appear
            // only when a node is expanded.
            @__ctrl.ExpandDepth = 0;
            // With client script off and no client-side population, expanding a node posts the
            // page back, and the server raises TreeNodePopulate, where the children are read.
            @__ctrl.EnableClientScript = false;
            @__ctrl.PopulateNodesFromClient = false;
            this.@__BuildControl__control3(@__ctrl.SelectedNodeStyle);
            // Without this wiring, the nodes that Archives_Menu marks PopulateOnDemand would never
            // receive children.
            @__ctrl.TreeNodePopulate += new System.Web.UI.WebControls.TreeNodeEventHandler(this.CtrlTree_TreeNodePopulate);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.@form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        <div class=""BorderDiv"">
            <div class=""TableTitle"">
                组织机构列表</div>
            <div id=""TreeDiv"" style=""height:484px; width: 200px; overflow: auto; text-align: left;"">
                "));
            global::System.Web.UI.WebControls.TreeView @__ctrl1 = this.@__BuildControlCtrlTree();
            @__parser.AddParsedSubObject(@__ctrl1);
            // The markup that follows the tree inside the form also comes from the string resource
            // rather than an inline literal.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(13121, 335, true));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.archives_menu_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"

<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"">
"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body class=\"monitorandstastic\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before the tree is built, because both resource-based literal calls above
            // read from the resource this pointer sets.
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // As on the dltrace page, this turns on request validation, so a suspicious posted
            // value makes reading form data throw.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant for this page class, distinct from the dltrace page's.
            return 97708575;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
