/*
 * Builds the dialog page at ~/pubfile/ncat.aspx on top of pubfile_ncat, which asks the user for a
 * new directory name. The head holds the title 新建目录 ("new directory"), a self-targeting base
 * element, the grid stylesheet and util.js. The form holds the txtName box, an OK button that
 * posts back to btnOK_Click, and a Cancel button that closes the window in the browser. All markup
 * is inline literal text, so no string resource is loaded. The constructor only records the file
 * dependencies, once, in a static field.
 */
namespace ASP {
    
    
    public class pubfile_ncat_aspx : global::pubfile_ncat, System.Web.IHttpHandler {

        /// <summary>
        /// Guards the one-time setup of __fileDependencies, which every instance shares.
        /// </summary>
        private static bool __initialized;

        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public pubfile_ncat_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/pubfile/ncat.aspx";
            if ((ASP.pubfile_ncat_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/pubfile/ncat.aspx";
                dependencies[1] = "~/pubfile/ncat.aspx.cs";
                // Stored statically and attached to each instance in FrameworkInitialize.
                ASP.pubfile_ncat_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.pubfile_ncat_aspx.__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));





            // Static title text, fixed when the tree is built.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("新建目录"));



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
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {

            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(@__ctrl1);



            // base target _self makes links and form posts open in this same window, so the
            // postback stays inside the dialog.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    "));



            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();

            @__parser.AddParsedSubObject(@__ctrl2);



            // util.js is added after the stylesheet link and renders as the last element of the
            // head.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script src=\"../Js/util.js\" type=\"text/javascript\"></script>\r\n"));


            return @__ctrl;


        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            // Stores the box in the inherited txtName field, which btnOK_Click reads after the
            // postback.
            this.txtName = @__ctrl;
            // The theme skin is applied before ID, width and class are set, so these explicit
            // values override anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtName";
            // 95 percent of the containing div's width.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(95, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.CssClass = "inputbox";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Assigned to the inherited field before the click handler is attached, so the
            // code-behind can reach the same instance.
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "确 定";
            // Server-side click handler; the name is trimmed and validated there, not in the
            // browser.
            @__ctrl.Click += new System.EventHandler(this.btnOK_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.CssClass = "imgbtn";
            // Closes the dialog in the browser and returns false, so no postback happens and no
            // server handler runs.
            @__ctrl.OnClientClick = "window.close();return false;";
            @__ctrl.Text = "取 消";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form content is a fixed sequence: a label div reading 目录名称 ("directory name"),
            // the name box, then a centred div with OK and Cancel separated by a line-break
            // literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div style=\"width: 100%; padding-left: 5px; padding-top: 10px; font-size: 9pt;\">\r\n" +
                        "        目录名称：\r\n    </div>\r\n    <div style=\"width: 100%; height: 25px; padding-l" +
                        "eft: 5px; font-size: 9pt;\">\r\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControltxtName();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div style=\"width: 100%; padding-top: 10px; text-align: cen" +
                        "ter;\">\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.pubfile_ncat_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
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
            // No string resource pointer is set, because this page builds all of its markup from
            // inline literals.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.pubfile_ncat_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return 568450114;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // The request runs through the base Page pipeline unchanged.
            base.ProcessRequest(context);
        }
    }
}
