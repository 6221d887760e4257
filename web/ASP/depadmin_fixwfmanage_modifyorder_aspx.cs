/*
 * Builds the page object for ModifyOrder.aspx, a page for adjusting display order that derives
 * from DepAdmin_FixWFManage_ModifyOrder. When ASP.NET initializes an instance, FrameworkInitialize
 * first points the page at a shared string resource. It then builds the control tree: a head with
 * title and stylesheet, and a form holding a return button and a grid with code, name and order
 * columns plus per-row up/down buttons. Static fields filled by the first constructor call hold
 * the string resource and file dependencies for every later instance. Button clicks and grid row
 * events go to handlers that this class inherits.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Drawing;
    
    
    /// <summary>
    /// Serves ~/DepAdmin/FixWFManage/ModifyOrder.aspx; implementing IHttpHandler lets ASP.NET hand
    /// requests straight to an instance, and ProcessRequest passes them to the Page pipeline.
    /// </summary>
    public class depadmin_fixwfmanage_modifyorder_aspx : global::DepAdmin_FixWFManage_ModifyOrder, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true at the end of the first constructor run, so the string resource and
        /// dependency list are loaded only once per application domain.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read once and shared; FrameworkInitialize passes it to
        /// SetStringResourcePointer so the resource-based literal controls can cut their markup out
        /// of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the .aspx file and its code file, built once and then
        /// registered on every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_fixwfmanage_modifyorder_aspx() {
            string[] dependencies;
            // Set outside the one-time block, so every instance gets its virtual path, not only
            // the first.
            this.AppRelativeVirtualPath = "~/DepAdmin/FixWFManage/ModifyOrder.aspx";
            // Later instances skip this block and reuse the statics filled here.
            if ((global::ASP.depadmin_fixwfmanage_modifyorder_aspx.@__initialized == false)) {
                global::ASP.depadmin_fixwfmanage_modifyorder_aspx.@__stringResource = this.ReadStringResource();
                // Two entries: the markup file and the code file behind it.
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/FixWFManage/ModifyOrder.aspx";
                dependencies[1] = "~/DepAdmin/FixWFManage/ModifyOrder.aspx.cs";
                global::ASP.depadmin_fixwfmanage_modifyorder_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.depadmin_fixwfmanage_modifyorder_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The title text means "Adjust user order".
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("调整用户顺序"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The relative href climbs two folders from ~/DepAdmin/FixWFManage/ to reach
            // ~/Css/Main.css.
            @__ctrl.Href = "../../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlHead @__parser = @__ctrl;
            // Kept in the Head1 field before any children are attached, so page code can reach the
            // head through that field.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser1 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.@__BuildControl__control3();
            @__parser1.AddParsedSubObject(__ctrl2);
            // Appends the rest of the head markup as a slice of the string resource starting at
            // offset 0 with length 318. The form's first slice starts at 318, so the slices follow
            // on without a gap.
            @__parser1.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 318, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            // The theme skin is applied before ID, CssClass and Text are set, so these explicit
            // values win over anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCssTop";
            // The caption means "Return" and includes a full-width space for spacing.
            @__ctrl.Text = "返 　回";
            // Clicking posts back and runs the inherited btnReturn_Click handler.
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Alternating rows get a light grey background (247,247,247) and wrapped text; RowStyle
        /// below uses white, so rows alternate white and grey.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(247)), ((int)(247)));
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// The footer is a medium grey (231,231,231) with normal-weight text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.Font.Bold = false;
        }
        
        /// <summary>
        /// Plain rows are white with centred cell content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// The pager row uses the footer grey with a white border.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.BorderColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// The header is light blue with bold text, plus the GVHeader CSS class for further
        /// styling.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(232)), ((int)(244)), ((int)(255)));
            @__ctrl.Font.Bold = true;
            @__ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control10() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            // DataField must name a column of the bound data; if the column is missing, binding
            // throws.
            @__ctrl.DataField = "CODE";
            // The header means "Code".
            @__ctrl.HeaderText = "编码";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control11() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "NAME";
            // The header means "Name".
            @__ctrl.HeaderText = "名称";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control12() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            // Shows each row's ORDERID value; the header means "Sort order".
            @__ctrl.DataField = "ORDERID";
            @__ctrl.HeaderText = "排列顺序";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control15() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            // The button is created inside a template, so it is linked to this page explicitly.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnUp";
            // The command name reaches the grid's RowCommand handler as e.CommandName when the
            // button is clicked. The down button sends "DOWN" the same way.
            @__ctrl.CommandName = "UP";
            // The ~ path is resolved from the application root, so the image URL does not depend
            // on this page's folder.
            @__ctrl.ImageUrl = "~/Images/arrowup.gif";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control16() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDown";
            @__ctrl.CommandName = "DOWN";
            @__ctrl.ImageUrl = "~/Images/arrowdown.gif";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills one item-template cell: up arrow, non-breaking space, down arrow. The grid calls
        /// it once for each data row it creates.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.ImageButton __ctrl1 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                                        "));
            System.Web.UI.WebControls.ImageButton __ctrl2 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control18() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The link is built in the header template, so it appears once, in the header cell of
            // the adjust-order column.
            @__ctrl.ID = "btnSortAll";
            @__ctrl.Font.Overline = false;
            @__ctrl.Font.Strikeout = false;
            @__ctrl.Font.Underline = true;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The link text means "Initialize sorting".
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("初始化排序"));
            // Clicking runs the inherited btnSortAll_Click handler.
            @__ctrl.Click += new System.EventHandler(this.btnSortAll_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the header-template cell that holds only the initialize-sorting link, surrounded
        /// by whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.LinkButton __ctrl1 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control13() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The item template is bindable, but its extraction delegate is null, so no values are
            // read back out of the row for two-way binding.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control14), null);
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17));
            // The header text means "Adjust order". HeaderTemplate is also set, so the grid
            // renders the template in the header cell instead of this text.
            @__ctrl.HeaderText = "调整顺序";
            return @__ctrl;
        }
        
        /// <summary>
        /// The order of Add calls sets the on-screen column order: code, name, order, then the
        /// arrow column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField __ctrl1 = this.@__BuildControl__control10();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.BoundField __ctrl2 = this.@__BuildControl__control11();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.BoundField __ctrl3 = this.@__BuildControl__control12();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.TemplateField __ctrl4 = this.@__BuildControl__control13();
            @__ctrl.Add(__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The selected row is shown in a stronger blue (85,155,227).
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(85)), ((int)(155)), ((int)(227)));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            // Skin first; the properties set after it take precedence.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.AllowSorting = true;
            // Only the four columns added below are shown; data columns are not turned into grid
            // columns automatically.
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(197)), ((int)(197)), ((int)(197)));
            // The border is zero, so the grey grid background showing through the 1-pixel cell
            // spacing draws the lines between cells.
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CellPadding = 3;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CssClass = "margin-5";
            System.Web.UI.WebControls.GridView __parser = @__ctrl;
            string[] __parser1 = new string[1];
            // Each row's OID value is kept in the grid's DataKeys and can be read back by row
            // index; the bound data must supply an OID column.
            __parser1[0] = "OID";
            __parser.DataKeyNames = __parser1;
            // The width is 96% of the containing element.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(96D, System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control4(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control5(@__ctrl.FooterStyle);
            this.@__BuildControl__control6(@__ctrl.RowStyle);
            this.@__BuildControl__control7(@__ctrl.PagerStyle);
            this.@__BuildControl__control8(@__ctrl.HeaderStyle);
            this.@__BuildControl__control9(@__ctrl.Columns);
            this.@__BuildControl__control19(@__ctrl.SelectedRowStyle);
            // RowCommand receives the UP and DOWN commands bubbled up from the row buttons.
            // RowCreated fires for every row as it is built, including the header and footer rows.
            @__ctrl.RowCommand += new System.Web.UI.WebControls.GridViewCommandEventHandler(this.CtrlGrid_RowCommand);
            @__ctrl.RowCreated += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowCreated);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            System.Web.UI.HtmlControls.HtmlForm @__parser = @__ctrl;
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser1 = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Markup before the return button: the resource slice from offset 318 with length
            // 1145, which ends at 1463.
            @__parser1.AddParsedSubObject(this.CreateResourceBasedLiteralControl(318, 1145, false));
            System.Web.UI.WebControls.Button __ctrl1 = this.@__BuildControlbtnReturn();
            @__parser1.AddParsedSubObject(__ctrl1);
            // Markup between the button and the grid: the slice from 1463 with length 340.
            @__parser1.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1463, 340, true));
            System.Web.UI.WebControls.GridView __ctrl2 = this.@__BuildControlCtrlGrid();
            @__parser1.AddParsedSubObject(__ctrl2);
            // Closes the div, cell, row and table that wrap the grid.
            @__parser1.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n" +
                        "    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.depadmin_fixwfmanage_modifyorder_aspx @__ctrl) {
            // Culture is set before any control is created, so controls built below see the
            // request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(__ctrl1);
            // layoutDivs runs on every window resize, and once more from the script after the
            // body.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body onresize=\"layoutDivs()\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n<script type=\"text/javascript\">\r\nlayoutDivs();\r\n</script>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before the tree is built, because the resource-based literal controls read
            // their text through this pointer.
            base.SetStringResourcePointer(global::ASP.depadmin_fixwfmanage_modifyorder_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the shared .aspx and code-file dependencies on this instance.
            this.AddWrappedFileDependencies(global::ASP.depadmin_fixwfmanage_modifyorder_aspx.@__fileDependencies);
            // Turns on request validation. Form, query-string and cookie values that look like
            // markup then throw HttpRequestValidationException when first read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // A fixed hash identifying this page type; view state checks use it, so view state
            // posted from a different page type is rejected.
            return 1837717876;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
