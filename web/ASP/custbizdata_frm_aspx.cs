/*
 * Builds the control tree for the custbizdata/frm.aspx page: an HTML head with a title and two
 * stylesheet links, followed by a form that holds a TreeView between two resource literals. The
 * constructor loads shared static state once per type, namely the string resource and the wrapped
 * file dependency list. FrameworkInitialize then uses that state on every instance, pointing the
 * page at the resource before building the tree, because the resource-based literals read from it.
 * Each build method returns one control that its caller adds in markup order; theTree and form1
 * are also stored on base-class fields. Request input validation is switched on as the last step
 * of initialization.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// custbizdata_frm_aspx 的源代码
    /// </summary>
    public class custbizdata_frm_aspx : global::custbizdata_frm, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first instance fills the two static fields below, so later instances skip
        /// the resource read and the dependency wrapping.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource read once per type; each instance's FrameworkInitialize points
        /// at it, and the resource-based literals in the head and form take their text from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the markup and code file paths, which FrameworkInitialize adds to every
        /// instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initialize 方法
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public custbizdata_frm_aspx() {
            // The virtual path is set on every construction, while the guarded block below runs
            // only until the first instance has set the static flag.
            this.AppRelativeVirtualPath = "~/custbizdata/frm.aspx";
            if ((global::ASP.custbizdata_frm_aspx.@__initialized == false)) {
                global::ASP.custbizdata_frm_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/custbizdata/frm.aspx";
                dependencies[1] = "~/custbizdata/frm.aspx.cs";
                global::ASP.custbizdata_frm_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.custbizdata_frm_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("业务数据统计"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../custbiz/custbiz.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Children are added as title, the two stylesheet links, then a resource literal, and
            // they render inside head in that order.
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(4432, 1245, false));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TreeView @__BuildControltheTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            // Assigning the base-class field as soon as the control exists lets the code-behind
            // fill the tree with nodes.
            this.theTree = @__ctrl;
            // The skin is applied before the properties below, so ShowLines and ExpandDepth set
            // here override any values a theme skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "theTree";
            @__ctrl.ShowLines = true;
            // With depth 1, root nodes start expanded to show their direct children, and deeper
            // levels start collapsed.
            @__ctrl.ExpandDepth = 1;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5677, 908, false));
            System.Web.UI.WebControls.TreeView @__ctrl1 = this.@__BuildControltheTree();
            @__parser.AddParsedSubObject(@__ctrl1);
            // The TreeView sits between two resource literals, so reordering these add calls moves
            // it within the form's markup.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6585, 286, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(custbizdata_frm_aspx @__ctrl) {
            // Culture is initialized before any control is built, so the controls created below
            // see the request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before the tree is built, because the resource-based literals created there
            // read from this resource, starting at offset 0.
            this.SetStringResourcePointer(global::ASP.custbizdata_frm_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.custbizdata_frm_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of form, query string or cookie values
            // throw if they hold potentially dangerous markup.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a constant, so every instance of this page type reports the same hash.
            return -1445327829;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
