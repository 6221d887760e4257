/*
 * Builds and renders the delay statistics page: a head with title, grid stylesheet and an inline
 * script, then a form with a subject search box, a state filter, a search button, a pager and two
 * hidden paging fields. FrameworkInitialize drives the setup. It points the page at the shared
 * string resource, then BuildControlTree calls the Build methods. Each Build method creates a
 * control, stores it in the matching protected field of common_delays and adds it to its parent.
 * RenderHead and RenderForm then interleave fixed markup, resource chunks and base-page values
 * with child controls picked by index, so the order in which BuildHead and BuildForm add children
 * is part of the layout.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// 延时时间统计页面。
    /// </summary>
    public class common_delays_aspx : global::common_delays, IHttpHandler {
        
        /// <summary>
        /// Set by the first instance constructed, so the string resource is read once and shared by
        /// every later instance in the app domain.
        /// </summary>
        private static bool initialized;
        
        /// <summary>
        /// Resource handle read by the constructor; FrameworkInitialize passes it to each instance
        /// before anything renders.
        /// </summary>
        private static object stringResource;
        
        public common_delays_aspx() {
            this.AppRelativeVirtualPath = "~/common/delays.aspx";
            // Only the first instance reads the resource; later instances skip straight past and
            // reuse the static copy.
            if (!initialized) {
                stringResource = this.ReadStringResource();
                initialized = true;
            }
        }
        
        /// <summary>
        /// The title becomes Controls[0] of the head, which RenderHead renders first.
        /// </summary>
        private HtmlTitle BuildTitle() {
            HtmlTitle title = new HtmlTitle();
            ((IParserAccessor)title).AddParsedSubObject(new LiteralControl("延时时间统计"));
            return title;
        }
        
        private HtmlLink BuildStyleSheetLink() {
            HtmlLink link = new HtmlLink();
            link.Href = "../css/grid.css";
            link.Attributes["type"] = "text/css";
            link.Attributes["rel"] = "stylesheet";
            return link;
        }
        
        /// <summary>
        /// Children are added title first, then stylesheet. RenderHead renders them as Controls[0]
        /// and Controls[1], so swapping these two calls swaps their output.
        /// </summary>
        private HtmlHead BuildHead() {
            HtmlHead head = new HtmlHead("head");
            IParserAccessor parser = head;
            parser.AddParsedSubObject(BuildTitle());
            parser.AddParsedSubObject(BuildStyleSheetLink());
            // With a render delegate set, the head's content comes from RenderHead instead of the
            // default rendering of its children.
            head.SetRenderMethodDelegate(new RenderMethod(RenderHead));
            return head;
        }
        
        /// <summary>
        /// Emits the title, a resource chunk, the stylesheet link, then a script block whose
        /// showdetail function depends on NewAssistant.newui and whose last statements submit
        /// form1.
        /// </summary>
        private void RenderHead(HtmlTextWriter writer, Control container) {
            container.Controls[0].RenderControl(writer);
            this.WriteUTF8ResourceString(writer, 39828, 282, true);
            container.Controls[1].RenderControl(writer);
            // Opens a quoted string literal in the script that the value of totalize fills; the
            // value is written as is, and the resource chunk that follows continues the script.
            writer.Write("\r\n    <script type=\"text/javascript\">\r\n    function showdetail(oid, bizoid, subject)\r\n    {\r\n        if (\"");
            writer.Write(totalize);
            this.WriteUTF8ResourceString(writer, 40110, 349, true);
            // In the new UI, detail opens through wkcomm_showprocui with n_isInECOS as its last
            // argument, and refreshme reloads the page when that call returns non-null. Otherwise
            // candetail starts a string comparison that the resource chunk continues.
            if (global::NewAssistant.newui) {
                writer.Write("\r\n            var ret = wkcomm_showprocui(oid, 'delays', 0 /* 业务信息始终在新窗口中查看 */, ");
                writer.Write(global::NewAssistant.n_isInECOS);
                writer.Write(");\r\n            if (ret != null)\r\n                refreshme();\r\n            ");
            } else {
                writer.Write("\r\n            if (\"");
                writer.Write(candetail);
                this.WriteUTF8ResourceString(writer, 40459, 438, true);
            }
            this.WriteUTF8ResourceString(writer, 40897, 796, true);
            // On the client, nEnableAllCovering is compared with "1" to decide whether
            // coverDocBody2 runs before cmd and arg are copied into form1 and the form is
            // submitted.
            writer.Write(global::NewAssistant.nEnableAllCovering);
            writer.Write("\" == \"1\")\r\n            coverDocBody2(\"../\");\r\n        form1.fieldCmd.value = cmd;\r\n        form1.fieldArg.value = arg;\r\n        form1.submit();\r\n    }\r\n    </script>\r\n");
        }
        
        /// <summary>
        /// The field is assigned before configuration so the code-behind's txtSubject is this
        /// instance; MaxLength caps input at 40 characters and browser autocomplete is off.
        /// </summary>
        private TextBox BuildSubjectTextBox() {
            TextBox textBox = new TextBox();
            txtSubject = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "txtSubject";
            textBox.CssClass = "inputbox";
            textBox.Width = Unit.Pixel(200);
            textBox.MaxLength = 40;
            textBox.Attributes["autocomplete"] = "off";
            return textBox;
        }
        
        /// <summary>
        /// Three horizontal flow items valued "-1", "2" and "10"; the "2" item starts selected, so
        /// the first load uses it unless the user picks another.
        /// </summary>
        private RadioButtonList BuildStatesList() {
            RadioButtonList list = new RadioButtonList();
            rdlistStates = list;
            list.ApplyStyleSheetSkin(this);
            list.ID = "rdlistStates";
            list.RepeatDirection = RepeatDirection.Horizontal;
            list.RepeatLayout = RepeatLayout.Flow;
            list.Items.Add(new ListItem("全部", "-1"));
            ListItem running = new ListItem("运行中", "2");
            running.Selected = true;
            list.Items.Add(running);
            list.Items.Add(new ListItem("已结束", "10"));
            return list;
        }
        
        /// <summary>
        /// Clicks go to btnSearch_Click of the base page.
        /// </summary>
        private Button BuildSearchButton() {
            Button button = new Button();
            btnSearch = button;
            button.ApplyStyleSheetSkin(this);
            button.ID = "btnSearch";
            button.Text = " 查 询 ";
            button.CssClass = "imgbtn";
            button.Click += new EventHandler(btnSearch_Click);
            return button;
        }
        
        /// <summary>
        /// Shows page 0 of 0 until other code replaces the text.
        /// </summary>
        private Label BuildPageTipLabel() {
            Label label = new Label();
            lbPageTip = label;
            label.ApplyStyleSheetSkin(this);
            label.ID = "lbPageTip";
            label.Text = "第0页 / 共0页";
            return label;
        }
        
        /// <summary>
        /// Creates one pager image button. All five pager buttons share btnPageButton_Click and
        /// differ only by ID, CommandArgument and image. Unlike the other Build methods it sets no
        /// field, so BuildForm assigns the result.
        /// </summary>
        private ImageButton BuildPagerButton(string id, string commandArgument, string imageUrl) {
            ImageButton button = new ImageButton();
            button.ApplyStyleSheetSkin(this);
            button.ID = id;
            button.CommandArgument = commandArgument;
            button.Attributes["align"] = "absmiddle";
            button.ImageUrl = imageUrl;
            button.Click += new ImageClickEventHandler(btnPageButton_Click);
            return button;
        }
        
        /// <summary>
        /// Only 20 pixels wide, sized for a short page number.
        /// </summary>
        private TextBox BuildGoToPageTextBox() {
            TextBox textBox = new TextBox();
            txtGoToPage = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "txtGoToPage";
            textBox.CssClass = "inputbox";
            textBox.Width = Unit.Pixel(20);
            return textBox;
        }
        
        /// <summary>
        /// Sets no field itself; BuildForm stores the result in hidPageCount or hidPageNumber.
        /// </summary>
        private HtmlInputHidden BuildHiddenField(string id) {
            HtmlInputHidden hidden = new HtmlInputHidden();
            hidden.Attributes["type"] = "hidden";
            hidden.ID = id;
            return hidden;
        }
        
        /// <summary>
        /// Child order here fixes the indexes RenderForm uses: 0 subject box, 1 state list, 2
        /// search button, 3 page tip, 4 to 7 first, prior, next and last, 8 go-to box, 9 go button,
        /// 10 and 11 hidden page count and number. Inserting or moving a control shifts every later
        /// index.
        /// </summary>
        private HtmlForm BuildForm() {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";
            IParserAccessor parser = form;
            parser.AddParsedSubObject(BuildSubjectTextBox());
            parser.AddParsedSubObject(BuildStatesList());
            parser.AddParsedSubObject(BuildSearchButton());
            parser.AddParsedSubObject(BuildPageTipLabel());
            imgbtnFirstPage = BuildPagerButton("imgbtnFirstPage", "first", "~/Images/pager/frist.gif");
            parser.AddParsedSubObject(imgbtnFirstPage);
            imgbtnPriorPage = BuildPagerButton("imgbtnPriorPage", "previous", "~/Images/pager/pageup.gif");
            parser.AddParsedSubObject(imgbtnPriorPage);
            imgbtnNextPage = BuildPagerButton("imgbtnNextPage", "next", "~/Images/pager/pagedown.gif");
            parser.AddParsedSubObject(imgbtnNextPage);
            imgbtnLastPage = BuildPagerButton("imgbtnLastPage", "last", "~/Images/pager/end.gif");
            parser.AddParsedSubObject(imgbtnLastPage);
            parser.AddParsedSubObject(BuildGoToPageTextBox());
            imgbtnGotoPage = BuildPagerButton("imgbtnGotoPage", "goto", "~/Images/pager/submit.gif");
            parser.AddParsedSubObject(imgbtnGotoPage);
            hidPageCount = BuildHiddenField("hidPageCount");
            parser.AddParsedSubObject(hidPageCount);
            hidPageNumber = BuildHiddenField("hidPageNumber");
            parser.AddParsedSubObject(hidPageNumber);
            form.SetRenderMethodDelegate(new RenderMethod(RenderForm));
            return form;
        }
        
        /// <summary>
        /// Lays out the search row, then the grid body from dsHtmlString, then the pager row with
        /// the go-to box between "跳到第" and "页", and the hidden fields last.
        /// </summary>
        private void RenderForm(HtmlTextWriter writer, Control container) {
            this.WriteUTF8ResourceString(writer, 41693, 1327, false);
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n                                ");
            container.Controls[1].RenderControl(writer);
            writer.Write("\r\n                                &nbsp&nbsp;\r\n                                ");
            container.Controls[2].RenderControl(writer);
            this.WriteUTF8ResourceString(writer, 43020, 387, true);
            // Written as is, without HTML encoding, so it is emitted as markup.
            writer.Write(dsHtmlString);
            writer.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td style=\"height: 35px;\" align=\"center\">\r\n                <div style=\"height: 100%; overflow: hidden; font-size: 9pt; padding: 8px;\">\r\n                    ");
            container.Controls[3].RenderControl(writer);
            writer.Write("\r\n                    ");
            container.Controls[4].RenderControl(writer);
            writer.Write("&nbsp;\r\n                    ");
            container.Controls[5].RenderControl(writer);
            writer.Write("&nbsp;\r\n                    ");
            container.Controls[6].RenderControl(writer);
            writer.Write("&nbsp;\r\n                    ");
            container.Controls[7].RenderControl(writer);
            writer.Write("\r\n                    &nbsp;跳到第");
            container.Controls[8].RenderControl(writer);
            writer.Write("页");
            container.Controls[9].RenderControl(writer);
            writer.Write("\r\n                    ");
            container.Controls[10].RenderControl(writer);
            writer.Write("\r\n                    ");
            container.Controls[11].RenderControl(writer);
            writer.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        /// <summary>
        /// InitializeCulture runs before any control is created. The page then receives the opening
        /// markup, the head, the body opening, the form and the closing markup in document order.
        /// </summary>
        private void BuildControlTree(common_delays_aspx page) {
            this.InitializeCulture();
            IParserAccessor parser = page;
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            parser.AddParsedSubObject(BuildHead());
            parser.AddParsedSubObject(new LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            parser.AddParsedSubObject(BuildForm());
            parser.AddParsedSubObject(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The resource pointer is set before the tree is built so the render delegates can read
        /// chunks from it. ValidateInput comes last and turns on request validation for later reads
        /// of form, query string and cookie values.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(stringResource, 0);
            BuildControlTree(this);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        public override int GetTypeHashCode() {
            return -662575732;
        }
        
        /// <summary>
        /// Hands the request straight to the base page.
        /// </summary>
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
