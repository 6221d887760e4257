/*
 * Serves ~/ConsignReg/Index.aspx as a two-frame page. The left frame is 140 pixels wide and loads
 * left.aspx, passing on the incoming Flag query value. The right frame loads
 * WaitAffirmConsignReg.aspx. The first instance fills shared static state, and later instances
 * reuse it. FrameworkInitialize then builds a control tree holding a head element with a title. It
 * also registers a render delegate that writes the doctype, html and frameset markup around that
 * head.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData.ModelProviders;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.DataVisualization.Charting;
    using AjaxControlToolkit;
    using norviNia.Web.Common;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class consignreg_index_aspx : global::WorkWatch_Index, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has loaded the string resource and file dependencies, so
        /// later instances reuse those static values instead of reading them again.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public consignreg_index_aspx() {
            this.AppRelativeVirtualPath = "~/ConsignReg/Index.aspx";
            if ((global::ASP.consignreg_index_aspx.@__initialized == false)) {
                global::ASP.consignreg_index_aspx.@__stringResource = this.ReadStringResource();
                object dependencies;
                // Both the markup file and its code-behind are listed as dependencies of this
                // page.
                dependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/ConsignReg/Index.aspx",
                            "~/ConsignReg/Index.aspx.cs"});
                global::ASP.consignreg_index_aspx.@__fileDependencies = dependencies;
                global::ASP.consignreg_index_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the title element with fixed text (a frame page for consignment handling); only
        /// the head builder below calls it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("委托办理框架页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element with ID "head" and nests the title inside it; __BuildControlTree
        /// adds the result as the page's first child.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs InitializeCulture before any control is created, adds the head as a child and hands
        /// rendering to __Render__control1 instead of the default child-by-child rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.consignreg_index_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www" +
                    ".w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w" +
                    "3.org/1999/xhtml\" >\r\n");
            // Renders the head, which sits at index 0 because it is the first child
            // __BuildControlTree adds; the custom delegate otherwise writes only literal markup.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n      <frameset id=\"WorkWatchFrame\" cols=\"140,*\" frameborder=\"0\" framespac" +
                    "ing=\"0\" bordercolor=\"#2C73AB\" >\r\n\t\t<frame name=\"LeftWorkWatchFrame\" src=\'left." +
                    "aspx?Flag=");
            // The Flag value is URL-encoded so it stays a single query parameter, then
            // HTML-encoded because it is written inside a single-quoted src attribute; a missing
            // Flag writes nothing after "Flag=".
            @__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(this.Request.QueryString["Flag"])));
            @__w.Write("\' scrolling=\"auto\">\r\n\t\t<frame name=\"RightWorkWatchFrame\" src=\"WaitAffirmCons" +
                    "ignReg.aspx\" scrolling=\"auto\" frameborder=\"0\" border=\"0\">\r\n\t  </frameset>\r" +
                    "\n</html>\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The cached string resource is attached before the tree is built so the render code
            // can use it, and the cached dependencies are added afterwards.
            this.SetStringResourcePointer(global::ASP.consignreg_index_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.consignreg_index_aspx.@__fileDependencies);
            // Turns on request validation so that values read later from the form, query string
            // and cookies are checked.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value identifying this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1715998926;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
