/*
 * Defines the page classes for the data import and data export screens. Each derives from its
 * code-behind class, builds its control tree in code and passes requests to the base page
 * pipeline. Both follow one pattern. The constructor fills per-class static caches (string
 * resource and file dependencies) while __initialized is false. FrameworkInitialize then points
 * the page at that resource, builds the tree and attaches the dependencies, in that order. The
 * import page renders a file picker, a header checkbox, import and cancel buttons and an error
 * label, storing each in a field its handlers read; the export page renders only an empty form.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// imp_aspx 的派生类。
    /// </summary>
    public class mis_data_imp_aspx : global::mis_data_imp, System.Web.IHttpHandler {
        
        /// <summary>
        /// 初始化数据一次。
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Cache the instance of the string resource used throughout the page.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Cache the instance of the file dependencies used throughout the page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// 初始化页面类的新实例。
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_data_imp_aspx() {
            // The virtual path is set on every instance, but the static caches below are filled
            // only while __initialized is false, so normally only the first instance reads the
            // resource and resolves the dependencies.
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/mis/data/imp.aspx";
            if ((global::ASP.mis_data_imp_aspx.@__initialized == false)) {
                // ReadStringResource loads the page's string resource once; later
                // CreateResourceBasedLiteralControl calls take markup from it, which is why
                // FrameworkInitialize must set the resource pointer before the tree is built.
                global::ASP.mis_data_imp_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/mis/data/imp.aspx";
                dependencies[1] = "~/mis/data/imp.aspx.cs";
                // Both the markup file and its code-behind are registered as dependencies of the
                // page, so changes to either file are tracked.
                global::ASP.mis_data_imp_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_data_imp_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title element, whose only child is a fixed literal text; the head builder
        /// below calls it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("导入数据"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the grid stylesheet link; type and rel go through IAttributeAccessor because
        /// HtmlLink exposes Href as a property but not those two attributes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The href is relative to the page in ~/mis/data/, so it resolves two folders up to
            // the site's Css folder.
            @__ctrl.Href = "../../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Same shape as the grid link, but for the module stylesheet one folder up, at
        /// ~/mis/mis.css.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../mis.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the head in document order: the title, a base element that makes links and
        /// forms target the same frame, the two stylesheet links, and a block of markup taken from
        /// the cached string resource.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    "));
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The arguments select a slice of the string resource set in FrameworkInitialize, so
            // this call works only after SetStringResourcePointer has run.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(12034, 1192, false));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the file picker and stores it in fupFile1, the field btnUpload_Click reads for
        /// HasFile, FileName and PostedFile.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControlfupFile1() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            this.fupFile1 = @__ctrl;
            // Each builder applies the theme's stylesheet skin before setting its own properties,
            // so explicit values such as ID and Width take precedence over skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "fupFile1";
            // Width is 100 percent, so the picker stretches across the table cell that holds it.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the header checkbox; btnUpload_Click passes its Checked value to the Excel reader
        /// to say whether the first sheet row holds column titles.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkHDR() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkHDR = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkHDR";
            @__ctrl.Text = "首行为标题";
            // Checked by default, so a title row is assumed unless the user clears the box.
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the import button and stores it in btnUpload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnUpload() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnUpload = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnUpload";
            @__ctrl.CssClass = "imgbtn";
            // The client script runs first; if onupload returns false, the browser does not post
            // back and btnUpload_Click never runs.
            @__ctrl.OnClientClick = "return onupload()";
            @__ctrl.Text = " 导 入 ";
            // This handler registration is what routes the postback from this button to
            // btnUpload_Click.
            @__ctrl.Click += new System.EventHandler(this.btnUpload_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.CssClass = "imgbtn";
            // Unlike the import button, no server Click handler is attached, so cancelling depends
            // entirely on the client-side oncancel function.
            @__ctrl.OnClientClick = "return oncancel()";
            @__ctrl.Text = " 取 消 ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the red 9pt label stored in lbErr. Page_Load fills it with the configured tip;
        /// btnUpload_Click clears it and then fills it with any failure message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbErr() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbErr = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbErr";
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Point));
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form in render order: leading markup from the string resource, then each
        /// control separated by literal table-row markup, so the controls land in successive rows
        /// of one table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Same resource-slice rule as in the head builder: valid only after the string
            // resource pointer is set.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(13226, 364, false));
            System.Web.UI.WebControls.FileUpload @__ctrl1 = this.@__BuildControlfupFile1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td style=\"font-size: 9pt;\">\r\n                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl2 = this.@__BuildControlchkHDR();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td style=\"font-size: 9pt; text-align: center;\">\r\n                    "));
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlbtnUpload();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td style=\"font-size: 9pt; padding-top: 2px;\">\r\n                    "));
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllbErr();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the page-level children in order: opening html markup, the head, the body start,
        /// the form, then the closing tags; reordering these calls changes the rendered document.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_data_imp_aspx @__ctrl) {
            // InitializeCulture runs before any control is created, so culture settings are in
            // place while the tree is built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body style=\"padding: 5px;\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Hooks tree construction into page initialization in a fixed order: the string resource
        /// pointer is set before __BuildControlTree creates resource-based literals, and the
        /// dependencies cached by the constructor are then attached to this instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.mis_data_imp_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_data_imp_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant, so every instance of this page class reports the same type
        /// hash to the page framework.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 89437016;
        }
        
        /// <summary>
        /// Delegates unchanged to the base Page pipeline, which runs the lifecycle that calls
        /// FrameworkInitialize, Page_Load and any postback event handlers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace ASP {
    
    
    /// <summary>
    /// exp_aspx 的派生类。
    /// </summary>
    public class mis_data_exp_aspx : global::mis_data_exp, System.Web.IHttpHandler {
        
        /// <summary>
        /// 初始化数据一次。
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Cache the instance of the string resource used throughout the page.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Cache the instance of the file dependencies used throughout the page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// 初始化页面类的新实例。
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_data_exp_aspx() {
            // Same once-per-class caching as the import page, but for the export markup and its
            // code-behind.
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/mis/data/exp.aspx";
            if ((global::ASP.mis_data_exp_aspx.@__initialized == false)) {
                global::ASP.mis_data_exp_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/mis/data/exp.aspx";
                dependencies[1] = "~/mis/data/exp.aspx.cs";
                global::ASP.mis_data_exp_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_data_exp_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Title builder for the export page; its head holds only this title, with no stylesheet
        /// links or resource-based markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("下载数据"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// The form contains only an empty div; what the user receives from this page is whatever
        /// its Page_Load writes to the response.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div>\r\n    \r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the export document: unlike the import page it starts with an XHTML Transitional
        /// doctype, followed by the head, the body and the form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_data_exp_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://" +
                        "www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"h" +
                        "ttp://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Same initialization order as the import page, with one extra step at the end.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.mis_data_exp_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_data_exp_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of form, query string and cookie values
            // are checked for potentially dangerous input; the import page does not make this
            // call.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed per-class constant, distinct from the import page's value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 783430533;
        }
        
        /// <summary>
        /// Passes the request straight to the base page lifecycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
