/*
 * Serves the list page for scheduled messages by building its control tree and writing the HTML
 * held in the inherited dsHtmlString field into the form. The first instance loads the shared
 * string resource and the file dependency list into static fields, and later instances reuse them.
 * FrameworkInitialize then points the page at that resource, builds the head and the form, and
 * registers the dependencies. Resource offsets are read only after SetStringResourcePointer has
 * run. At render time the form writes a slice of the resource, then dsHtmlString as it stands,
 * then literal closing tags.
 */
namespace ASP {
    
    
    public class depadmin_msgtimer_list_aspx : global::DepAdmin_msgtimer_list, System.Web.IHttpHandler {
        /// <summary>
        /// Set once the static resource and dependency fields are filled, so the constructor loads
        /// them only on its first run.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public depadmin_msgtimer_list_aspx() {
            string[] dependencies;
            // Set on every instance, not only the first, because each page object needs its own
            // virtual path.
            this.AppRelativeVirtualPath = "~/DepAdmin/msgtimer/list.aspx";
            if ((global::ASP.depadmin_msgtimer_list_aspx.@__initialized == false)) {
                global::ASP.depadmin_msgtimer_list_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/msgtimer/list.aspx";
                dependencies[1] = "~/DepAdmin/msgtimer/list.aspx.cs";
                global::ASP.depadmin_msgtimer_list_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.depadmin_msgtimer_list_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            System.Web.UI.IParserAccessor @__parser1;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            @__parser1 = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser1.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Resolved from ~/DepAdmin/msgtimer/, so the link reaches ~/Css/grid.css two folders
            // up.
            @__ctrl.Href = "../../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            System.Web.UI.IParserAccessor @__parser1;
            // The "head" ID lets the page reach this header control, with the title and stylesheet
            // link added in that order.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            @__parser1 = ((System.Web.UI.IParserAccessor)(@__ctrl));

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control3();
            @__parser1.AddParsedSubObject(@__ctrl4);

            System.Web.UI.HtmlControls.HtmlLink @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            @__parser1.AddParsedSubObject(@__ctrl5);

            // Writes resource characters 0 to 838; the form's slice starts at 839, so the two
            // slices sit back to back.
            @__parser1.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 839, false));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // The form renders through __Renderform1 instead of through child controls, so
            // dsHtmlString must be set before rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes the 1171-byte slice from offset 839, ending at 2010, which is the markup
            // before the grid. The closing tags written after dsHtmlString close the table and div
            // it opens.
            this.WriteUTF8ResourceString(@__w, 839, 1171, false);
            // Written without encoding, so escaping inside the grid depends entirely on
            // GetRenderHtml.
            @__w.Write(dsHtmlString);
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.depadmin_msgtimer_list_aspx @__ctrl) {
            // Culture is set before any control is built, so anything built below sees the request
            // culture.
            this.InitializeCulture();

            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();

            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlform1();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"

<html xmlns=""http://www.w3.org/1999/xhtml"" >
"));

            // Order of AddParsedSubObject is render order: doctype literal, head, body opening,
            // form, closing tags.
            @__parser.AddParsedSubObject(@__ctrl2);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<body scroll=""no"">
    "));

            @__parser.AddParsedSubObject(@__ctrl3);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
</body>
</html>
"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.depadmin_msgtimer_list_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_msgtimer_list_aspx.@__fileDependencies);
            // After this call, reading Request.Form throws HttpRequestValidationException for
            // values that look like markup. Page_Load's general catch turns that into the error
            // span.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value that ASP.NET uses to tie view state to this page type; it must not
            // vary between runs.
            return 1708554423;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
