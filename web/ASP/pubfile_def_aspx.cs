/*
 * Builds and serves the page at ~/pubfile/def.aspx on top of pubfile_def: a head with a title and
 * a grid stylesheet link, then a body whose form writes all of its own markup. The constructor
 * loads the string resource and file dependencies once into static fields. FrameworkInitialize
 * points the page at that resource before it builds the control tree, because the form's render
 * method reads markup slices from it. Both the title and the form text take
 * NewAssistant.PublicFileRootText at render time.
 */
namespace ASP {
    
    
    public class pubfile_def_aspx : global::pubfile_def, System.Web.IHttpHandler {

        /// <summary>
        /// Set once the first instance has filled the two static fields below; later instances skip
        /// the loading and reuse those values.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Markup resource shared by all instances; WriteUTF8ResourceString reads slices of it, so
        /// it has to be attached through SetStringResourcePointer before rendering.
        /// </summary>
        private static object __stringResource;

        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public pubfile_def_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/pubfile/def.aspx";
            if ((ASP.pubfile_def_aspx.__initialized == false)) {
                ASP.pubfile_def_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/pubfile/def.aspx";
                dependencies[1] = "~/pubfile/def.aspx.cs";
                // The markup file and its code file are wrapped as dependencies here and added to
                // each instance in FrameworkInitialize.
                ASP.pubfile_def_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.pubfile_def_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();

            // The title has no child controls; its text comes from the render delegate, so it
            // reflects PublicFileRootText when the page renders, not when the tree is built.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control3));

            return @__ctrl;
        }

        private void @__Render__control3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

            @__w.Write(
                NewAssistant.PublicFileRootText);

        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {

            System.Web.UI.HtmlControls.HtmlLink @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();



            // Relative href resolved from the pubfile folder, so the sheet is taken from the Css
            // folder one level up.
            @__ctrl.Href = "../Css/grid.css";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");



            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {

            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            // The title goes in first and the stylesheet link second, which is the order they
            // render inside the head.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(@__ctrl1);



            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();

            @__parser.AddParsedSubObject(@__ctrl2);




            return @__ctrl;


        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // The form holds no child controls; everything inside it is written by __Renderform1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes the table start and top cell. It then writes PublicFileRootText and a fixed
            // resource slice, twice; each slice is chosen by offset and length in the string
            // resource.
            @__w.Write("\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"tbfill\">\r\n    " +
                    "    <tr>\r\n            <td class=\"tdfrmtop\">\r\n                ");
            @__w.Write(NewAssistant.PublicFileRootText);
            this.WriteUTF8ResourceString(@__w, 4790, 322, false);
            @__w.Write(NewAssistant.PublicFileRootText);
            this.WriteUTF8ResourceString(@__w, 5112, 556, false);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.pubfile_def_aspx @__ctrl) {
            // Culture is set first, before any control of the tree is built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Literals and controls are added in document order, and the page renders its children
            // in that same order.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree and before any rendering, since the form's
            // markup slices are read from this resource.
            this.SetStringResourcePointer(ASP.pubfile_def_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.pubfile_def_aspx.__fileDependencies);
            // Turns on ASP.NET request validation for this page, so form, query and cookie values
            // are checked for dangerous input when they are first read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return 2047914182;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // The request is handled entirely by the base Page pipeline.
            base.ProcessRequest(context);
        }
    }
}
