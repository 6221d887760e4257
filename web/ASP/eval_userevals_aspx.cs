/*
 * Builds and renders the userevals.aspx page on top of the eval_userevals base class. The
 * constructor loads shared resources once per type. FrameworkInitialize then builds the control
 * tree: literal markup, a head holding a title and a stylesheet link, and form1. Two render
 * delegates write the rest of the markup by mixing fixed text with base-class fields. Values
 * placed into script are JavaScript-string-encoded, and counts and CSS classes are HTML-encoded,
 * while dsHtmlString and fcfJS are written as they are.
 */
namespace ASP {
    public class eval_userevals_aspx : global::eval_userevals, System.Web.IHttpHandler {

        /// <summary>
        /// Becomes true after the first constructor run, so the string resource and dependency list
        /// are read only once and reused by every later instance.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public eval_userevals_aspx() {
            // Lists the page markup and its code-behind; the wrapped list is added to each
            // request's dependencies in FrameworkInitialize.
            string[] fileDependencies = new string[] {
                    "~/eval/userevals.aspx",
                    "~/eval/userevals.aspx.cs"};
            this.AppRelativeVirtualPath = "~/eval/userevals.aspx";
            if ((global::ASP.eval_userevals_aspx.@__initialized == false)) {
                global::ASP.eval_userevals_aspx.@__stringResource = this.ReadStringResource();
                global::ASP.eval_userevals_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.eval_userevals_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Builds the page title holding one fixed literal text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("人员评分统计"));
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

        /// <summary>
        /// Builds the head control, adding the title first and the stylesheet link second.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The render delegate replaces default child rendering, so __Render__control2 must
            // render the children itself by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }

        private void @__Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Index 0 is the title and 1 the link, matching the order they were added in
            // __BuildControl__control2; inserting another child earlier would shift both.
            parameterContainer.Controls[0].RenderControl(__w);
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n    <script type=\"text/javascript\" src=\"../fcf/FusionCharts.js\"></script>\r\n    <sc" +
                    "ript type=\"text/javascript\">\r\n    function onswitchview(g)\r\n    {\r\n        if " +
                    "(parseInt(\"");
            // The current evalViewMode is embedded as a string and parsed base 10. onswitchview
            // returns early when the requested view is already shown; otherwise it sends showgraph
            // for 1 and showdata for anything else.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.evalViewMode)));
            __w.Write("\", 10)==g)\r\n            return;\r\n        if (g==1)\r\n            docmd(\'showgr" +
                    "aph\', \'\');\r\n        else\r\n            docmd(\'showdata\', \'\');\r\n    }\r\n    funct" +
                    "ion showlinechart(useroid, username)\r\n    {\r\n        var w = parseInt(\'");
            // The chart popup width is monthsCount × 60, raised to at least 500 and capped at
            // screen width − 50, then widened by 15. For example, 12 months gives 720 and then
            // 735, while 5 months gives 300, raised to 500, giving 515.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.monthsCount)));
            __w.Write("\', 10) * 60;\r\n        if (w < 500)\r\n            w = 500;\r\n        if (w > (win" +
                    "dow.screen.width - 50))\r\n            w = window.screen.width - 50;\r\n        w +=" +
                    " 15;\r\n        var url = \'userlc.aspx?user=\'+useroid+\'&usern=\'+username+\'&dept=");
            // The query for userlc.aspx carries the department, date range, rule property and
            // name, and month count. Each value is encoded for a JavaScript string context.
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.deptOID)));
            __w.Write("&sdt=");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.startDT)));
            __w.Write("&edt=");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.endDT)));
            __w.Write("&prop=");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.ruleProp)));
            __w.Write("&propn=");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.rulePropName)));
            __w.Write("&mc=");
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.monthsCount)));
            // A stored chunk of the string resource sits between the month count and the final
            // evalViewMode, which the trailing script parses base 10.
            this.WriteUTF8ResourceString(__w, 10018, 310, true);
            __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.evalViewMode)));
            __w.Write("\", 10);\r\n    </script>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Storing the form in form1 lets the base class reach it.
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // A resource chunk opens the form body; usersCount is the total number of people and
            // filteredCount the number in the data list.
            this.WriteUTF8ResourceString(__w, 10328, 433, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.usersCount));
            __w.Write("位，数据列表中共");
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.filteredCount));
            __w.Write("位)</span>\r\n                </div>\r\n                <div style=\"float: " +
                    "right\">\r\n                    <img alt=\"\" class=\"");
            // gimgclass and dimgclass choose the CSS classes of the graph and data icons; clicking
            // the graph icon calls onswitchview(1).
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(System.Convert.ToString(this.gimgclass)));
            __w.Write("\" onclick=\"onswitchview(1)\"  src=\"../Images/works/eval_graph.gif\" />\r\n  " +
                    "                  <img alt=\"\" class=\"");
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(System.Convert.ToString(this.dimgclass)));
            this.WriteUTF8ResourceString(__w, 10761, 325, true);
            // cntdivw gives the content area's width in pixels.
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(System.Convert.ToString(this.cntdivw)));
            __w.Write("px; height: 100%; padding: 5px 5px 5px 5px; overflow: auto;\">\r\n               " +
                    "     ");
            // dsHtmlString and fcfJS are written verbatim as markup and script built by the base
            // class.
            __w.Write(this.dsHtmlString);
            __w.Write("\r\n                </div>\r\n                <script type=\"text/javascript\">\r\n" +
                    "                ");
            __w.Write(this.fcfJS);
            __w.Write("\r\n                </script>\r\n            </td>\r\n        </tr>\r\n    </table>" +
                    "\r\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(eval_userevals_aspx @__ctrl) {
            // Culture is set before any control is created, so the tree is built under it.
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
            // Points resource writes at the shared resource from offset 0; WriteUTF8ResourceString
            // in both render delegates depends on this.
            this.SetStringResourcePointer(global::ASP.eval_userevals_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.eval_userevals_aspx.@__fileDependencies);
            // Turns on request validation for the request's input collections.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value identifying this page type.
            return 1469569137;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the normal page lifecycle, which builds, loads and renders the page.
            base.ProcessRequest(context);
        }
    }
}
