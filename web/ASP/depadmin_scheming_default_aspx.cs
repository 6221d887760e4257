/*
 * Builds the control tree for the page at ~/DepAdmin/scheming/default.aspx: a head holding a title
 * and stylesheet link, then a form holding a tree view and a tip label, wrapped in literal markup.
 * FrameworkInitialize points the page at a shared string resource and assembles the tree. The
 * custom render methods then interleave slices of that resource with the child controls, lbTip's
 * client ID and the inherited deptdisplay value. The static fields are filled by the first
 * constructed instance and reused by every later one.
 */
namespace ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class depadmin_scheming_default_aspx : global::DepAdmin_scheming_default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first constructor has run, so the resource and dependency list are loaded
        /// only once for the type.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's UTF-8 string resource; the render methods write slices of it by offset and
        /// length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx and .aspx.cs paths; each instance registers it so a change to
        /// either file is tracked.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_scheming_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/DepAdmin/scheming/default.aspx";
            // Only the first instance loads the shared state; later instances reuse the static
            // values.
            if ((depadmin_scheming_default_aspx.@__initialized == false)) {
                depadmin_scheming_default_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/scheming/default.aspx";
                dependencies[1] = "~/DepAdmin/scheming/default.aspx.cs";
                depadmin_scheming_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                depadmin_scheming_default_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            @__parser = @__ctrl;
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "./sc.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            @__ctrl1 = this.@__BuildControl__control3();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The title is added first and the link second, so they become Controls[0] and
            // Controls[1], which __Render__control2 depends on.
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The head then renders through __Render__control2 instead of the default child
            // rendering, so resource text can be placed after the children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            // The slices are contiguous: 11201 + 930 = 12131, where the next slice starts, so the
            // label's client ID is written exactly between them.
            this.WriteUTF8ResourceString(@__w, 11201, 930, false);
            @__w.Write(this.lbTip.ClientID);
            this.WriteUTF8ResourceString(@__w, 12131, 767, false);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TreeView @__BuildControltheTreeView() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            // The page field is assigned before configuration, so the head render method can read
            // lbTip and theTreeView once the tree is built.
            this.theTreeView = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "theTreeView";
            @__ctrl.ExpandImageToolTip = "展开";
            @__ctrl.CollapseImageToolTip = "折叠";
            @__ctrl.ShowLines = true;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbTip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbTip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbTip";
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            // The label starts with empty text.
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.WebControls.TreeView @__ctrl1;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            @__ctrl1 = this.@__BuildControltheTreeView();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The tree view is added before the label, making them Controls[0] and Controls[1] for
            // __Renderform1.
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControllbTip();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // These slices also chain: 12898 + 391 = 13289, 13289 + 603 = 13892 and 13892 + 430 =
            // 14322, so the resource is consumed in order without gaps.
            this.WriteUTF8ResourceString(@__w, 12898, 391, true);
            // deptdisplay is inherited from the base page and is written at two points in the
            // surrounding markup.
            @__w.Write(this.deptdisplay);
            this.WriteUTF8ResourceString(@__w, 13289, 603, false);
            @__w.Write(this.deptdisplay);
            @__w.Write(";\">\r\n                <div id=\"divTree\" style=\"height: 100%; margin-left: 0px; overflow" +
                    ": auto;\">\r\n                    ");
            // The tree view is rendered inside the divTree element opened by the literal just
            // written.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 13892, 430, true);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 14322, 506, false);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(depadmin_scheming_default_aspx @__ctrl) {
            // The culture is set before any control is created, so the controls are built under
            // that culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The parts are added in document order: opening markup, head, body start, form, then
            // closing markup with the settbw() call.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body onresize=\"settbw()\">\r\n    "));
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n<script type=\"text/javascript\">\r\nsettbw();\r\n</script>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer must be set before rendering, because every
            // WriteUTF8ResourceString call reads from it.
            this.SetStringResourcePointer(depadmin_scheming_default_aspx.@__stringResource, 0);
            // The page passes itself in, so the literals, head and form become its own top-level
            // children.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(depadmin_scheming_default_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of request input are checked.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -2032856842;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Handles the request through the base page's processing.
            base.ProcessRequest(context);
        }
    }
}
