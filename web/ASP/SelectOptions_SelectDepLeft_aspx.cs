/*
 * Builds the control tree of a page that holds a search box, a search image button and a TreeView.
 * The constructor fills static fields once per type, with the page's string resource and the
 * wrapped dependencies on its markup and code-behind. FrameworkInitialize then hands that resource
 * to the page and calls the build methods. __BuildControlTree writes the doctype and html literals
 * around the head and the form. Each of those is assembled by its own builder, which also stores
 * the control in the matching protected field of the base class.
 */
#pragma warning disable 1591

namespace ASP {
    using System.Security.Principal;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using norviNia.Web.Common;
    using norviNia.Core.Utility;
    using norviNia.Web.Business;
    
    #line default
    #line hidden
    
    
    /// <summary>
    ///selectoptions_selectdepleft_aspx 的摘要说明
    ///</summary>
    public class selectoptions_selectdepleft_aspx : global::SelectOptions_SelectDepLeft, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first instance fills the two static fields below, so later instances skip
        /// reading the resource and building the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource shared by every instance. The CreateResourceBasedLiteralControl calls
        /// take their markup chunks from it by offset and length, once FrameworkInitialize has set
        /// it as the page's pointer.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependencies on the .aspx markup and its code-behind, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public selectoptions_selectdepleft_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/SelectOptions/SelectDepLeft.aspx";
            // Only an instance that finds the flag false runs this block; the flag is set last,
            // after both static fields hold values.
            if ((ASP.selectoptions_selectdepleft_aspx.@__initialized == false)) {
                ASP.selectoptions_selectdepleft_aspx.@__stringResource = this.ReadStringResource();
                // Exactly two app-relative paths, starting with a tilde: the markup file and its
                // code-behind.
                dependencies = new string[2];
                dependencies[0] = "~/SelectOptions/SelectDepLeft.aspx";
                dependencies[1] = "~/SelectOptions/SelectDepLeft.aspx.cs";
                ASP.selectoptions_selectdepleft_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.selectoptions_selectdepleft_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the head's title element holding one fixed literal text; the caller adds it to
        /// the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("左边功能列表"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the stylesheet link to ../Css/Left.css, a path relative to the page's folder;
        /// type and rel are set as plain attributes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/Left.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head in render order: title, stylesheet link, then a markup chunk read from
        /// the string resource at the given offset and length. Storing the head in Head1 lets the
        /// code-behind reach it by field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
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
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(10111, 622, false));
            return @__ctrl;
        }
        
        /// <summary>
        /// Search input, 150 pixels wide with the TEXT CSS class. ApplyStyleSheetSkin runs before
        /// the explicit properties are assigned, so those assignments override any skin values for
        /// the same properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtFindValue() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtFindValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtFindValue";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(150D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "TEXT";
            return @__ctrl;
        }
        
        /// <summary>
        /// Image button whose Click goes to btnFind_Click in the base class; the tilde path
        /// resolves from the application root.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnFind() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFind = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnFind";
            @__ctrl.ImageUrl = "~/Images/s_seach.gif";
            @__ctrl.ImageAlign = System.Web.UI.WebControls.ImageAlign.AbsMiddle;
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnFind_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Selected-node style: the TreeSelect class plus a bold font.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "TreeSelect";
            @__ctrl.Font.Bold = true;
        }
        
        /// <summary>
        /// Default node style, giving nodes a fallback image.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.ImageUrl = "~/Images/TreeTop/Cert.gif";
        }
        
        /// <summary>
        /// TreeView with connecting lines, sized to 90 percent of its container's width. Its
        /// selected and default node styles are filled in by the two style helpers. No nodes are
        /// added here; the code-behind adds them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TreeView @__BuildControlCtrlTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            this.CtrlTree = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlTree";
            @__ctrl.ShowLines = true;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control4(@__ctrl.SelectedNodeStyle);
            this.@__BuildControl__control5(@__ctrl.NodeStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form in the order its children render: resource markup, search box, search
        /// button, more resource markup, the tree, and closing resource markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(10733, 1094, false));
            System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtFindValue();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlbtnFind();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(11827, 273, true));
            System.Web.UI.WebControls.TreeView @__ctrl4 = this.@__BuildControlCtrlTree();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(12100, 346, true));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the whole document: doctype and opening html tag, the head, the body tag with
        /// class leftMenubg and scrolling off, the form, then the closing tags. InitializeCulture
        /// runs first so culture settings are in place before any control is created.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.selectoptions_selectdepleft_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://ww" +
                        "w.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3." +
                        "org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body class=\"leftMenubg\" scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters here. The string resource pointer must be set before the control tree is
        /// built, because the resource-based literals read their text from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.selectoptions_selectdepleft_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.selectoptions_selectdepleft_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked
            // when the code first reads them.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant identifying this page type; it takes part in validating view state
        /// posted back to the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 903105107;
        }
        
        /// <summary>
        /// Passes the request straight to the Page pipeline, which runs the init, load, event and
        /// render steps.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
    
    #line default
    #line hidden
}

#pragma warning restore 1591
