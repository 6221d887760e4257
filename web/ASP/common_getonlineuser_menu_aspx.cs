/*
 * Builds the markup of the left-hand department menu and serves it as an HTTP handler, with the
 * tree-filling logic inherited from Common_GetOnLineUser_Menu. The head holds a title, a Tree.css
 * stylesheet link and a resource-based literal; the body holds form2, which wraps layout markup
 * around a TreeView kept in CtrlTree. Static setup runs once from the constructor and
 * FrameworkInitialize assembles the tree per request. The TreeView starts collapsed and fills
 * child nodes on the server, because its TreeNodePopulate event is wired to
 * CtrlTree_TreeNodePopulate.
 */
namespace ASP {
    using System.Collections;
    using System.Web;
    using System.Web.SessionState;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Drawing;
    using System.Web.Modules;
    using System.Web.Profile;
    
    
    public class common_getonlineuser_menu_aspx : global::Common_GetOnLineUser_Menu, System.Web.IHttpHandler {
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public common_getonlineuser_menu_aspx() {
            this.AppRelativeVirtualPath = "~/Common/GetOnLineUser/Menu.aspx";
            // Only the first instance reads the resource and builds the dependency list on
            // Menu.aspx and Menu.aspx.cs.
            if ((global::ASP.common_getonlineuser_menu_aspx.__initialized == false)) {
                global::ASP.common_getonlineuser_menu_aspx.__stringResource = this.ReadStringResource();
                System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                arrayList.Add("~/Common/GetOnLineUser/Menu.aspx");
                arrayList.Add("~/Common/GetOnLineUser/Menu.aspx.cs");
                global::ASP.common_getonlineuser_menu_aspx.__fileDependencies = this.GetWrappedFileDependencies(((string[])(arrayList.ToArray(typeof(string)))));
                global::ASP.common_getonlineuser_menu_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("左侧菜单页"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Relative to the page's folder, so it climbs two levels to reach the Css folder.
            @__ctrl.Href = "../../Css/Tree.css";
            @__ctrl.Attributes.Add("type", "text/css");
            @__ctrl.Attributes.Add("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Keeps the head in the inherited Head1 field.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The rest of the head is 1894 characters from offset 295 of the resource; the form's
            // segment starts at 2189, exactly where this one ends (295 + 1894).
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(295, 1894, false));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "TreeSelect";
            @__ctrl.Font.Bold = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TreeView @__BuildControlCtrlTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            this.CtrlTree = @__ctrl;
            // Applies the page theme's stylesheet skin first, so the property values set below
            // replace any the skin supplied.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlTree";
            @__ctrl.ShowLines = true;
            // Depth 0 shows only the top-level nodes, all collapsed.
            @__ctrl.ExpandDepth = 0;
            // With client script and client population both off, expanding a PopulateOnDemand node
            // posts back and raises TreeNodePopulate on the server rather than calling back from
            // the browser.
            @__ctrl.EnableClientScript = false;
            @__ctrl.PopulateNodesFromClient = false;
            @__ctrl.CollapseImageToolTip = "折叠 ";
            @__ctrl.ExpandImageToolTip = "展开 ";
            this.@__BuildControl__control4(@__ctrl.SelectedNodeStyle);
            // This handler is what adds child nodes when a PopulateOnDemand node is expanded.
            @__ctrl.TreeNodePopulate += new System.Web.UI.WebControls.TreeNodeEventHandler(this.CtrlTree_TreeNodePopulate);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stores the form in the inherited form2 field.
            this.form2 = @__ctrl;
            @__ctrl.ID = "form2";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opening layout markup, 507 characters from offset 2189 of the resource, which places
            // the tree inside a table cell.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(2189, 507, false));
            System.Web.UI.WebControls.TreeView @__ctrl1;
            @__ctrl1 = this.@__BuildControlCtrlTree();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Closes the div, cell, row, table and outer div opened by the resource segment before
            // the tree.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n " +
                        "           </table>\r\n        </div>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.common_getonlineuser_menu_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform2();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before BuildControlTree, since both the head and the form read segments of
            // this resource.
            this.SetStringResourcePointer(global::ASP.common_getonlineuser_menu_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_getonlineuser_menu_aspx.__fileDependencies);
            // Turns on request validation for form, query-string and cookie input.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant shared by every instance of this page type.
            return 929134143;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page pipeline.
            base.ProcessRequest(context);
        }
    }
}
