/*
 * Builds and serves the statistics-history page at ~/custbizdata/logs.aspx on top of its
 * custbizdata_logs base class. The first instance caches a shared string resource and the page's
 * file dependencies in static fields, and later instances reuse them. FrameworkInitialize points
 * the page at that resource, builds the control tree (a head with title and stylesheet, then a
 * form holding a paging bar), registers the dependencies and turns on request validation. The form
 * renders through its own delegate, which mixes fixed markup, the dsHtmlString value and the
 * paging controls, picking each control by its child index.
 */
namespace ASP {
    
    
    /// <summary>
    /// The fields this class assigns (lbPageTip, txtPageSize, the five image buttons, txtGoToPage,
    /// form1) and the btnPageButton_Click handler and dsHtmlString value it uses all come from
    /// custbizdata_logs; this class only creates and wires them.
    /// </summary>
    public class custbizdata_logs_aspx : global::custbizdata_logs, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true after the first constructor fills the two cached fields below, so that work
        /// runs once per type rather than once per request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Offsets passed to CreateResourceBasedLiteralControl and WriteUTF8ResourceString index
        /// into this resource, so it must be set on the page before any control is built.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped dependency list that FrameworkInitialize adds to every instance.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public custbizdata_logs_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, because it is per-instance state.
            this.AppRelativeVirtualPath = "~/custbizdata/logs.aspx";
            // Only the first instance reaches this block; every later one skips straight past it
            // and relies on the static values already stored.
            if ((ASP.custbizdata_logs_aspx.@__initialized == false)) {
                ASP.custbizdata_logs_aspx.@__stringResource = this.ReadStringResource();
                // Both the markup file and its code-behind are listed, so a change to either one
                // counts as a change to this page.
                dependencies = new string[2];
                dependencies[0] = "~/custbizdata/logs.aspx";
                dependencies[1] = "~/custbizdata/logs.aspx.cs";
                ASP.custbizdata_logs_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.custbizdata_logs_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("统计历史记录"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The relative href resolves against the page's folder, so from
            // ~/custbizdata/logs.aspx it points to ~/css/grid.css.
            @__ctrl.Href = "../css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // Children are added in the order they appear in the head: title, stylesheet link,
            // then a literal slice of the cached string resource.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The slice is chosen by offset and length within the resource set in
            // FrameworkInitialize; shifting either number changes which markup is emitted.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7703, 495, false));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllbPageTip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbPageTip = @__ctrl;
            // The skin is applied before ID and Text are set, so the explicit values below win
            // over any skin value.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPageTip";
            // Shows page 0 of 0 until something else replaces the text.
            @__ctrl.Text = "第0页 / 共0页";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtPageSize() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtPageSize = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPageSize";
            // The page-size box starts at 100 and is drawn 30 pixels wide.
            @__ctrl.Text = "100";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(30);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnFirstPage";
            // All five pager buttons call the same btnPageButton_Click handler, and
            // CommandArgument (first, previous, next, last, goto) is the only thing that tells
            // them apart.
            @__ctrl.CommandArgument = "first";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            // The ~ prefix is resolved against the application root when the button renders, so
            // the image path does not depend on the page's folder.
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnPriorPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnPriorPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnPriorPage";
            @__ctrl.CommandArgument = "previous";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnNextPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnNextPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnNextPage";
            @__ctrl.CommandArgument = "next";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnLastPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnLastPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnLastPage";
            @__ctrl.CommandArgument = "last";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtGoToPage() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtGoToPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtGoToPage";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(30);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnGotoPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnGotoPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnGotoPage";
            // This button goes with txtGoToPage; the text box gets no default text, so it starts
            // empty.
            @__ctrl.CommandArgument = "goto";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The form is stored in the base-class field before its children are built, so form1
            // already holds it while they are added.
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllbPageTip();
            // The order of the AddParsedSubObject calls fixes each child's index, and
            // __Renderform1 reads the children by index 0 to 7. Reordering these calls would move
            // controls to the wrong place in the pager row.
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtPageSize();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlimgbtnFirstPage();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.ImageButton @__ctrl4 = this.@__BuildControlimgbtnPriorPage();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.ImageButton @__ctrl5 = this.@__BuildControlimgbtnNextPage();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.ImageButton @__ctrl6 = this.@__BuildControlimgbtnLastPage();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.ImageButton @__ctrl8 = this.@__BuildControlimgbtnGotoPage();
            @__parser.AddParsedSubObject(@__ctrl8);
            // With this delegate set, the form's children are drawn only by __Renderform1, not by
            // the default pass over the child list.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes a slice of the cached resource, picked by offset and length, before the
            // dsHtmlString content.
            this.WriteUTF8ResourceString(@__w, 8198, 421, true);
            // dsHtmlString is written as-is with HtmlTextWriter.Write, with no encoding, straight
            // into the page.
            @__w.Write(dsHtmlString);
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n            <tr" +
                    ">\r\n                <td style=\"height: 30px; font-size: 9pt; text-align:center; " +
                    "background-color: #EEEEEE;\">\r\n                    ");
            // Index 0 is lbPageTip, 1 txtPageSize, 2 to 5 the first, previous, next and last
            // buttons, 6 txtGoToPage and 7 the go-to button, matching the add order in
            // __BuildControlform1.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                    (每页显示");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("条记录)\r\n                    ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[5].RenderControl(@__w);
            // Between the last-page button and the go-to box, the fixed text reads as a prompt to
            // jump to a page number.
            @__w.Write("\r\n                    &nbsp;跳到第");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("页");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n    </table>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.custbizdata_logs_aspx @__ctrl) {
            // Culture is set up first so that controls created below see the request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The page's top-level children are built in order: opening html literal, head, body
            // literal, form, then the closing literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer has to be set before the tree is built, because the head's
            // resource-based literal and the form's render delegate both read from it.
            this.SetStringResourcePointer(ASP.custbizdata_logs_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.custbizdata_logs_aspx.@__fileDependencies);
            // Turns on validation of request input such as form fields, query string and cookies
            // for this request.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value, so every instance reports the same hash code.
            return -282270335;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Defers all request handling to the base page pipeline.
            base.ProcessRequest(context);
        }
    }
}
