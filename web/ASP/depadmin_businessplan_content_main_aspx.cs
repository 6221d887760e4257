/*
 * Builds the page that lists the business entries of one catalog. The page object holds two text
 * filters, add, delete, search and show-all buttons, and a paged, sortable grid. Control creation
 * and initial properties happen here; data, event handlers and members such as CodeName, returnUrl
 * and the control fields come from the BusinessPlan_Content_Main base class. Custom render
 * delegates write static markup between child controls. They pick children by position, so the
 * order in which children are added must match the indexes used when rendering. Per-row values are
 * filled by DataBinding handlers that call Eval on the current grid row.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norviNia.EConsole.Entity;

namespace ASP {
    
    
    /// <summary>
    /// depadmin_businessplan_content_main_aspx
    /// </summary>
    public class depadmin_businessplan_content_main_aspx : global::BusinessPlan_Content_Main, IHttpHandler {
        
        private const string PagePath = "~/DepAdmin/BusinessPlan/Content/Main.aspx";
        
        /// <summary>
        /// Shared by every instance of this type; it is set only after both static fields below are
        /// filled, so the resource and dependency list load once.
        /// </summary>
        private static bool initialized;
        
        private static object stringResource;
        
        private static object fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_businessplan_content_main_aspx() {
            AppRelativeVirtualPath = PagePath;
            if (!initialized) {
                stringResource = ReadStringResource();
                fileDependencies = GetWrappedFileDependencies(new string[] { PagePath, PagePath + ".cs" });
                initialized = true;
            }
        }
        
        /// <summary>
        /// Reads a field of the current data item and converts it to text with the current culture;
        /// a null value becomes an empty string through Convert.ToString.
        /// </summary>
        private string EvalText(string field) {
            return Convert.ToString(Eval(field), CultureInfo.CurrentCulture);
        }
        
        private HtmlHead BuildHead() {
            HtmlTitle title = new HtmlTitle();
            IParserAccessor titleParser = title;
            titleParser.AddParsedSubObject(new LiteralControl("业务规划业务信息"));
            
            HtmlLink styleSheet = new HtmlLink();
            styleSheet.Href = "../../../Css/Main.css";
            styleSheet.Attributes["type"] = "text/css";
            styleSheet.Attributes["rel"] = "stylesheet";
            
            HtmlHead head = new HtmlHead("head");
            IParserAccessor headParser = head;
            headParser.AddParsedSubObject(title);
            headParser.AddParsedSubObject(styleSheet);
            // The head's third child is a literal read from the string resource by offset and
            // length, after the title and the stylesheet link.
            headParser.AddParsedSubObject(CreateResourceBasedLiteralControl(8033, 902, false));
            return head;
        }
        
        /// <summary>
        /// The skin is applied before the explicit properties are set, so the values given here are
        /// the ones left on the button.
        /// </summary>
        private Button CreateButton(string id, string cssClass, string text, EventHandler click) {
            Button button = new Button();
            button.ApplyStyleSheetSkin(this);
            button.ID = id;
            button.CssClass = cssClass;
            button.Text = text;
            button.Click += click;
            return button;
        }
        
        private TextBox CreateTextBox(string id) {
            TextBox textBox = new TextBox();
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = id;
            textBox.CssClass = "TEXT";
            return textBox;
        }
        
        /// <summary>
        /// Rendered by the grid in place of rows when its data source yields no rows.
        /// </summary>
        private void BuildEmptyDataTemplate(Control container) {
            IParserAccessor parser = container;
            parser.AddParsedSubObject(new LiteralControl("\r\n                            <span style=\"color: #ff3333\">暂无业务信息 </span>\r\n                        "));
        }
        
        /// <summary>
        /// The ID chkPost is the name the code-behind's Remove looks up in each row to find which
        /// entries are ticked.
        /// </summary>
        private void BuildSelectTemplate(Control container) {
            CheckBox checkBox = new CheckBox();
            checkBox.TemplateControl = this;
            checkBox.ApplyStyleSheetSkin(this);
            checkBox.ID = "chkPost";
            
            IParserAccessor parser = container;
            parser.AddParsedSubObject(new LiteralControl("\r\n                                    "));
            parser.AddParsedSubObject(checkBox);
            parser.AddParsedSubObject(new LiteralControl("\r\n                                "));
        }
        
        private void BuildNameTemplate(Control container) {
            // Four static strings interleave with three bound values: static0, OID, static1, Code,
            // static2, Name, static3. This leaves the href open right after "returnUrl=" so
            // RenderNameTemplate can write that value before the closing part.
            DataBoundLiteralControl linkStart = new DataBoundLiteralControl(4, 3);
            linkStart.TemplateControl = this;
            linkStart.SetStaticString(0, "\r\n                                    <a href=\"Edit.aspx?OID=");
            linkStart.SetStaticString(1, "&BusinessCode=");
            linkStart.SetStaticString(2, "&BusinessName=");
            linkStart.SetStaticString(3, "&returnUrl=");
            linkStart.DataBinding += __DataBind__control20;
            
            // Two static strings around one bound value: the closing quote and bracket of the
            // anchor, the entry name as link text, then the closing anchor tag.
            DataBoundLiteralControl linkEnd = new DataBoundLiteralControl(2, 1);
            linkEnd.TemplateControl = this;
            linkEnd.SetStaticString(0, "\">\r\n                                        ");
            linkEnd.SetStaticString(1, "\r\n                                    </a>\r\n                                ");
            linkEnd.DataBinding += __DataBind__control21;
            
            IParserAccessor parser = container;
            parser.AddParsedSubObject(linkStart);
            parser.AddParsedSubObject(linkEnd);
            // Replaces the container's default rendering so returnUrl can be written between the
            // two literals; it reaches them as Controls[0] and Controls[1], so the add order above
            // must stay.
            container.SetRenderMethodDelegate(RenderNameTemplate);
        }
        
        public void __DataBind__control20(object sender, EventArgs e) {
            DataBoundLiteralControl control = (DataBoundLiteralControl)sender;
            // Each query value is attribute-encoded because it sits inside the double-quoted href;
            // for example, a double quote in a Name is written as &quot; instead of ending the
            // attribute.
            control.SetDataBoundString(0, HttpUtility.HtmlAttributeEncode(EvalText("OID")));
            control.SetDataBoundString(1, HttpUtility.HtmlAttributeEncode(EvalText("Code")));
            control.SetDataBoundString(2, HttpUtility.HtmlAttributeEncode(EvalText("Name")));
        }
        
        public void __DataBind__control21(object sender, EventArgs e) {
            DataBoundLiteralControl control = (DataBoundLiteralControl)sender;
            // The name becomes link text, so it is HTML-encoded rather than attribute-encoded.
            control.SetDataBoundString(0, HttpUtility.HtmlEncode(EvalText("Name")));
        }
        
        private void RenderNameTemplate(HtmlTextWriter writer, Control container) {
            container.Controls[0].RenderControl(writer);
            // Completes the returnUrl parameter left open by the first literal; it is encoded the
            // same way as the other href values.
            writer.Write(HttpUtility.HtmlAttributeEncode(returnUrl));
            container.Controls[1].RenderControl(writer);
        }
        
        private void BuildStateTemplate(Control container) {
            // One bound value between two whitespace strings; the cell shows only the state text.
            DataBoundLiteralControl stateText = new DataBoundLiteralControl(2, 1);
            stateText.TemplateControl = this;
            stateText.SetStaticString(0, "\r\n                                    ");
            stateText.SetStaticString(1, "\r\n                                ");
            stateText.DataBinding += __DataBind__control29;
            
            IParserAccessor parser = container;
            parser.AddParsedSubObject(stateText);
        }
        
        public void __DataBind__control29(object sender, EventArgs e) {
            DataBoundLiteralControl control = (DataBoundLiteralControl)sender;
            // The raw state column is converted to a 16-bit integer and cast to the BusinessState
            // enum. Enum ToString prints the member name, or the number itself when no member has
            // that value.
            BusinessState state = (BusinessState)Convert.ToInt16(Eval("state"));
            control.SetDataBoundString(0, state.ToString());
        }
        
        /// <summary>
        /// Columns are added in display order: checkbox, code, name link, catalog, creation time,
        /// state. Column widths add up to 100 percent.
        /// </summary>
        private void AddGridColumns(DataControlFieldCollection columns) {
            TemplateField selectField = new TemplateField();
            selectField.ItemTemplate = new CompiledBindableTemplateBuilder(BuildSelectTemplate, null);
            // The header is raw checkbox markup whose click calls the client function CheckAll.
            selectField.HeaderText = "<input name=\"chkAll\" type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll()\" value=\"checkbox\">";
            selectField.ItemStyle.Width = Unit.Percentage(5d);
            columns.Add(selectField);
            
            BoundField codeField = new BoundField();
            codeField.DataField = "Code";
            codeField.HeaderText = "编码";
            codeField.ItemStyle.Width = Unit.Percentage(10d);
            columns.Add(codeField);
            
            TemplateField nameField = new TemplateField();
            nameField.ItemTemplate = new CompiledBindableTemplateBuilder(BuildNameTemplate, null);
            nameField.HeaderText = "名称";
            nameField.ItemStyle.Width = Unit.Percentage(25d);
            nameField.ItemStyle.Wrap = false;
            columns.Add(nameField);
            
            BoundField catalogField = new BoundField();
            catalogField.DataField = "Catalog";
            catalogField.HeaderText = "所属目录";
            catalogField.ItemStyle.Width = Unit.Percentage(30d);
            catalogField.ItemStyle.Wrap = false;
            columns.Add(catalogField);
            
            BoundField createTimeField = new BoundField();
            createTimeField.DataField = "Createtime";
            createTimeField.HeaderText = "加入时间";
            // Formats the value as a two-digit year, month and day, each followed by its Chinese
            // unit character; HtmlEncode is off, so the formatted text is written as is.
            createTimeField.DataFormatString = "{0:yy年MM月dd日}";
            createTimeField.HtmlEncode = false;
            createTimeField.ItemStyle.Width = Unit.Percentage(20d);
            columns.Add(createTimeField);
            
            TemplateField stateField = new TemplateField();
            stateField.ItemTemplate = new CompiledBindableTemplateBuilder(BuildStateTemplate, null);
            stateField.HeaderText = "状态";
            stateField.ItemStyle.Width = Unit.Percentage(10d);
            columns.Add(stateField);
        }
        
        /// <summary>
        /// The new grid is stored in CtrlGrid before it is configured, so the code-behind's
        /// handlers and Search work on this same instance.
        /// </summary>
        private GridView BuildGrid() {
            GridView grid = new GridView();
            CtrlGrid = grid;
            grid.ApplyStyleSheetSkin(this);
            grid.EmptyDataTemplate = new CompiledTemplateBuilder(BuildEmptyDataTemplate);
            grid.ID = "CtrlGrid";
            grid.Width = Unit.Percentage(96d);
            grid.AllowPaging = true;
            grid.AutoGenerateColumns = false;
            grid.BackColor = Color.FromArgb(197, 197, 197);
            grid.BorderWidth = Unit.Pixel(0);
            grid.CellPadding = 3;
            grid.CellSpacing = 1;
            grid.AllowSorting = true;
            // Three key fields are kept per row; DataKeys[row].Value returns the first, OID, which
            // is what Remove parses.
            grid.DataKeyNames = new string[] { "OID", "Code", "Name" };
            // Pages hold 14 rows; moving between pages is handled by CtrlGrid_PageIndexChanging,
            // which sets the index and binds again.
            grid.PageSize = 14;
            grid.BorderStyle = BorderStyle.None;
            
            grid.AlternatingRowStyle.BackColor = Color.FromArgb(247, 247, 247);
            grid.AlternatingRowStyle.Wrap = true;
            grid.FooterStyle.BackColor = Color.FromArgb(231, 231, 231);
            grid.FooterStyle.Font.Bold = false;
            grid.RowStyle.BackColor = Color.White;
            grid.RowStyle.HorizontalAlign = HorizontalAlign.Center;
            grid.PagerStyle.BackColor = Color.FromArgb(231, 231, 231);
            grid.PagerStyle.BorderColor = Color.White;
            grid.HeaderStyle.BackColor = Color.FromArgb(232, 244, 255);
            grid.HeaderStyle.Font.Bold = true;
            grid.HeaderStyle.CssClass = "GVHeader";
            
            // Columns are added after the styles; their own ItemStyle settings apply inside each
            // column.
            AddGridColumns(grid.Columns);
            
            grid.PagerSettings.FirstPageText = "第一页";
            grid.PagerSettings.LastPageText = "最后页";
            grid.PagerSettings.Mode = PagerButtons.NextPreviousFirstLast;
            grid.PagerSettings.NextPageText = "下一页";
            grid.PagerSettings.PreviousPageText = "上一页";
            
            // Both handlers are members of the code-behind class; no sorting handler is attached
            // here even though AllowSorting is on.
            grid.PageIndexChanging += CtrlGrid_PageIndexChanging;
            grid.RowDataBound += CtrlGrid_RowDataBound;
            return grid;
        }
        
        private HtmlForm BuildForm() {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";
            // Pressing Enter inside the form activates the search button rather than the first
            // button in the form.
            form.DefaultButton = "btnSearch";
            
            // The create helper also stores each control in its field, so the code-behind can read
            // text and toggle visibility.
            btnAddSub = CreateButton("btnAddSub", "ButtonCssTop", "添加新业务信息", btnAddSub_Click);
            btnAddSub.TabIndex = 1;
            
            btnDelete = CreateButton("btnDelete", "ButtonCssTop", "删除选则业务信息", btnDelete_Click);
            btnDelete.TabIndex = 2;
            
            txtBusinessCode = CreateTextBox("txtBusinessCode");
            txtBusinessName = CreateTextBox("txtBusinessName");
            
            btnSearch = CreateButton("btnSearch", "ButtonCss", "搜\u3000索", btnSearch_Click);
            
            btnShowAll = CreateButton("btnShowAll", "ButtonCss", "查看所有", btnShowAll_Click);
            btnShowAll.Width = Unit.Pixel(86);
            
            // Add order sets the indexes RenderForm depends on: 0 add, 1 delete, 2 code box, 3
            // name box, 4 search, 5 show all, 6 grid. Reordering these lines without changing
            // RenderForm moves controls to the wrong places in the markup.
            IParserAccessor parser = form;
            parser.AddParsedSubObject(btnAddSub);
            parser.AddParsedSubObject(btnDelete);
            parser.AddParsedSubObject(txtBusinessCode);
            parser.AddParsedSubObject(txtBusinessName);
            parser.AddParsedSubObject(btnSearch);
            parser.AddParsedSubObject(btnShowAll);
            parser.AddParsedSubObject(BuildGrid());
            // The form renders through RenderForm instead of writing its children one after
            // another.
            form.SetRenderMethodDelegate(RenderForm);
            return form;
        }
        
        /// <summary>
        /// Writes the form body by alternating fixed markup, from resource slices or inline
        /// strings, with the child controls at fixed indexes. The catalog name is shown in the
        /// heading.
        /// </summary>
        private void RenderForm(HtmlTextWriter writer, Control container) {
            WriteUTF8ResourceString(writer, 8935, 1112, false);
            // CodeName is HTML-encoded because it is written as text inside the table cell.
            writer.Write(HttpUtility.HtmlEncode(CodeName));
            writer.Write("\r\n                    目录下业务信息\r\n                </td>\r\n                <td align=\"right\" style=\"height: 24px\">\r\n                    &nbsp;");
            container.Controls[0].RenderControl(writer);
            container.Controls[1].RenderControl(writer);
            // A second resource slice holds the markup between the top buttons and the code text
            // box.
            WriteUTF8ResourceString(writer, 10047, 596, false);
            container.Controls[2].RenderControl(writer);
            writer.Write("\r\n                                业务名称:\r\n                                ");
            container.Controls[3].RenderControl(writer);
            writer.Write("\r\n                                &nbsp;\r\n                                ");
            container.Controls[4].RenderControl(writer);
            writer.Write("\r\n                                &nbsp;\r\n                                ");
            container.Controls[5].RenderControl(writer);
            writer.Write("</td>\r\n                            <td class=\"sright34\">\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                    ");
            // The grid is rendered last, after the closing tags of the search table.
            container.Controls[6].RenderControl(writer);
            writer.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        /// <summary>
        /// Page-level tree: doctype and html literal, head, body opening, form, then the closing
        /// tags, in render order.
        /// </summary>
        private void BuildControlTree() {
            InitializeCulture();
            IParserAccessor parser = this;
            parser.AddParsedSubObject(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            parser.AddParsedSubObject(BuildHead());
            parser.AddParsedSubObject(new LiteralControl("\r\n<body>\r\n    "));
            parser.AddParsedSubObject(BuildForm());
            parser.AddParsedSubObject(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before BuildControlTree, because the head's resource-based literal reads
            // from this pointer.
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree();
            AddWrappedFileDependencies(fileDependencies);
            // Request validation runs after the tree and dependencies are in place, as the last
            // step.
            Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1372322503;
        }
        
        /// <summary>
        /// ProcessRequest
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
