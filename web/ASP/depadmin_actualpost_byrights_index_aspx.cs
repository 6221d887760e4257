/*
 * Builds two administration pages as HTTP handlers, each wiring a control tree onto a code-behind
 * base class. The first lists the posts of one department in a paged grid: a right is picked from
 * a drop-down, and each row gets grant and remove links whose command argument is the row's
 * postoid. Its render delegates mix child controls, slices of a shared string resource and page
 * fields (IsHaving, deptName, CurrentRightName) into HTML and client-side confirm scripts. The
 * second is a session-enabled page with a title and fixed markup. Each handler caches its string
 * resource and file dependencies in static fields on first construction, then reuses them for
 * every later instance in FrameworkInitialize.
 */
namespace ASP {
    
    
    /// <summary>
    /// Handler for ~/DepAdmin/ActualPost/byrights.aspx. Every event handler and field it wires,
    /// such as btnReturn_Click, CtrlGrid_RowCommand, IsHaving, deptName and CurrentRightName, lives
    /// in the DepAdmin_ActualPost_byrights base class.
    /// </summary>
    public class depadmin_actualpost_byrights_aspx : global::DepAdmin_ActualPost_byrights, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of this type; false until the first constructor has filled the
        /// two static fields below, so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Page text read once by the first instance; the render methods write byte ranges of it,
        /// given as offset and length, so those numbers must match the resource.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the markup and code-behind files this page depends on; it is built once
        /// and attached to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_actualpost_byrights_aspx() {
            string[] dependencies;
            // Set on every instance, while the resource and dependency reads below happen only for
            // the first one.
            this.AppRelativeVirtualPath = "~/DepAdmin/ActualPost/byrights.aspx";
            // The first request for this page type pays for reading the resource and wrapping
            // dependencies; every later instance reuses the cached objects.
            if ((global::ASP.depadmin_actualpost_byrights_aspx.@__initialized == false)) {
                global::ASP.depadmin_actualpost_byrights_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/ActualPost/byrights.aspx";
                dependencies[1] = "~/DepAdmin/ActualPost/byrights.aspx.cs";
                global::ASP.depadmin_actualpost_byrights_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.depadmin_actualpost_byrights_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("按权限检索岗位"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // With a render delegate set, the head's output is exactly what __Render__control2
            // writes, not the default rendering of its children alone.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head: title, stylesheet link, then a script block whose confirm messages are
        /// filled in with the page's current values at render time.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            // Writes 303 bytes of the string resource starting at offset 7534; the script text
            // that follows continues from the end of that slice.
            this.WriteUTF8ResourceString(@__w, 7534, 303, false);
            // The next literal closes the quoted IsHaving value and compares it with "1": with 1
            // the prompt says 全部收回 (take all back), with any other value 全部授予 (grant all).
            @__w.Write(this.IsHaving);
            @__w.Write("\" == \"1\")\r\n            msg += \"全部收回\";\r\n        else\r\n            msg" +
                    " += \"全部授予\";\r\n        msg += \" ");
            // The department name and the current right's name are written into the bulk confirm
            // prompt, so the message matches the grid being shown.
            @__w.Write(this.deptName);
            @__w.Write(" 下所有岗位【");
            @__w.Write(this.CurrentRightName);
            // cfmaddone and cfmremoveone receive a department and a post from their caller and
            // show them as dept\post on their own line before the right's name; returning false
            // from confirm cancels the action.
            @__w.Write("】吗？\";\r\n        if (!confirm(msg))\r\n            return false;\r\n        return " +
                    "true;\r\n    }\r\n    function cfmaddone(dept, post)\r\n    {\r\n        var msg = \"确定要" +
                    "授予岗位\\r\\n\" + dept + \"\\\\\" + post + \"\\r\\n【");
            @__w.Write(this.CurrentRightName);
            @__w.Write("】吗？\";\r\n        if (!confirm(msg))\r\n            return false;\r\n        return " +
                    "true;\r\n    }\r\n    function cfmremoveone(dept, post)\r\n    {\r\n        var msg = \"确" +
                    "定要收回岗位\\r\\n\" + dept + \"\\\\\" + post + \"\\r\\n【");
            @__w.Write(this.CurrentRightName);
            @__w.Write("】吗？\";\r\n        if (!confirm(msg))\r\n            return false;\r\n        return " +
                    "true;\r\n    }\r\n    </script>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "返  回";
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlRights() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlRights = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "ddlRights";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlRights_SelectedIndexChanged);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAction() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAction = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "btnAction";
            @__ctrl.Text = "请先选择权限";
            @__ctrl.Enabled = false;
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Click += new System.EventHandler(this.btnAction_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            <span style=\"color: #ff3333; font-size: 10pt;\">(无岗位)</sp" +
                        "an>\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Alternating rows get light grey 247,247,247 with 9pt wrapping text; normal rows are
            // white, so rows alternate white and grey.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            @__ctrl.Wrap = true;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Footer is a mid grey 231,231,231 with normal weight text.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            @__ctrl.Font.Bold = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Normal rows are white, centred, 9pt; the left-aligned item styles on the first three
            // columns override the centring for those cells.
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Pager row uses the same grey as the footer, with white borders and centred page
            // links.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Header row is pale blue 232,244,255, bold, and carries the GVHeader CSS class.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Column widths add up to the full grid: 15% post name + 30% department + 50% users +
            // 5% actions = 100%.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control12() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            // Bound to the postname field of each data row, shown under the header 岗位名称 (post
            // name).
            @__ctrl.DataField = "postname";
            @__ctrl.HeaderText = "岗位名称";
            this.@__BuildControl__control13(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControl__control16() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "lbDept";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control17(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control14() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The null second argument means the template extracts no two-way bound values back
            // from the row.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control15), null);
            @__ctrl.HeaderText = "所属机构";
            this.@__BuildControl__control17(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControl__control20() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "lbUsers";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control19(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control21(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(50, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control18() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control19), null);
            @__ctrl.HeaderText = "用户";
            this.@__BuildControl__control21(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control24() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "lnkbtnAdd";
            @__ctrl.Visible = false;
            @__ctrl.CommandName = "AddRight";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("授予"));
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control24);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs when the grant link is data-bound. Eval("postoid") reads the current row's data
        /// item and converts it with the current culture, so a postoid of 42 yields CommandArgument
        /// "42", which tells CtrlGrid_RowCommand which post to act on.
        /// </summary>
        public void @__DataBinding__control24(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer BindingContainer;
            BindingContainer = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("postoid"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control25() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "lnkbtnRemove";
            @__ctrl.Visible = false;
            @__ctrl.CommandName = "RemoveRight";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("收回"));
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control25);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same binding as the grant link: the row's postoid becomes the remove link's
        /// CommandArgument.
        /// </summary>
        public void @__DataBinding__control25(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer BindingContainer;
            BindingContainer = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("postoid"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control23(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.LinkButton @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.LinkButton @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control26(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(5, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control22() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control23), null);
            @__ctrl.ShowHeader = false;
            this.@__BuildControl__control26(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.TemplateField @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.TemplateField @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control18();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.TemplateField @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control22();
            @__ctrl.Add(@__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control27(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control28(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Centres the "(无岗位)" message in the empty-data row.
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            // Template shown in place of the grid rows when the bound data is empty.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control5));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowPaging = true;
            @__ctrl.AutoGenerateColumns = false;
            // The grey background shows through the 1-pixel cell spacing with no border, which
            // draws thin grey lines between cells.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CellPadding = 4;
            @__ctrl.CellSpacing = 1;
            @__ctrl.AllowSorting = false;
            @__ctrl.PageSize = 14;
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            this.@__BuildControl__control6(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control7(@__ctrl.FooterStyle);
            this.@__BuildControl__control8(@__ctrl.RowStyle);
            this.@__BuildControl__control9(@__ctrl.PagerStyle);
            this.@__BuildControl__control10(@__ctrl.HeaderStyle);
            this.@__BuildControl__control11(@__ctrl.Columns);
            this.@__BuildControl__control27(@__ctrl.PagerSettings);
            this.@__BuildControl__control28(@__ctrl.EmptyDataRowStyle);
            // Clicks on the grant and remove links arrive here with the command name and the row's
            // postoid.
            @__ctrl.RowCommand += new System.Web.UI.WebControls.GridViewCommandEventHandler(this.CtrlGrid_RowCommand);
            // A page change raises this event; with data bound in code, the grid moves to the new
            // page only as far as CtrlGrid_PageIndexChanging sets it and rebinds.
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.CtrlGrid_PageIndexChanging);
            // Called for each row as it binds, after the template links and labels exist, so this
            // handler is where per-row controls can be looked up.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.@__BuildControlbtnReturn();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlddlRights();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnAction();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.GridView @__ctrl4;
            @__ctrl4 = this.@__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(@__ctrl4);
            // The render delegate takes over output, so the form's layout markup comes from
            // resource slices written around the four controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the body layout: a resource slice, the department name, the return button, then
        /// the right selector and action button, and last the grid, each inside fixed markup.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The byte ranges 7837+833, 8670+504 and 9174+406 follow each other in the resource,
            // so the form layout is one run of text split around the controls.
            this.WriteUTF8ResourceString(@__w, 7837, 833, false);
            @__w.Write(this.deptName);
            @__w.Write("</div>\r\n                <div style=\"float: right; padding-right: 5px;\">\r\n          " +
                    "          ");
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 8670, 504, false);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                                ");
            parameterContainer.Controls[2].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 9174, 406, true);
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.depadmin_actualpost_byrights_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.depadmin_actualpost_byrights_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_actualpost_byrights_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1686223888;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

/// <summary>
/// Code-behind for the index page. IRequiresSessionState gives it read and write session access,
/// and its empty Page_Load means the page shows only its markup.
/// </summary>
public class ActualPost_Index : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    /// <summary>
    /// Head1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    /// <summary>
    /// Typed access to the request's profile; the cast throws InvalidCastException if
    /// Context.Profile is some other type, and a null profile comes back as null.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed access to the running application object, under the same casting rule as Profile.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Page_Load 方法。
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
    }
}

namespace ASP {
    
    
    /// <summary>
    /// Handler for ~/DepAdmin/ActualPost/Index.aspx, built on ActualPost_Index; it has no server
    /// controls beyond the head and title.
    /// </summary>
    public class depadmin_actualpost_index_aspx : global::ActualPost_Index, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor, the same way as the first handler.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Text written for the page body, read once and used through
        /// CreateResourceBasedLiteralControl.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for Index.aspx and its code-behind, attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_actualpost_index_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/DepAdmin/ActualPost/Index.aspx";
            // Only the first instance reads the resource and builds the dependency list; later
            // instances reuse them.
            if ((global::ASP.depadmin_actualpost_index_aspx.@__initialized == false)) {
                global::ASP.depadmin_actualpost_index_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/ActualPost/Index.aspx";
                dependencies[1] = "~/DepAdmin/ActualPost/Index.aspx.cs";
                global::ASP.depadmin_actualpost_index_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.depadmin_actualpost_index_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("实体岗位管理"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.depadmin_actualpost_index_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://w" +
                        "ww.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www." +
                        "w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // The body is plain text taken from the string resource, with no server-side form or
            // controls in it.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(11296, 291, true));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.depadmin_actualpost_index_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_actualpost_index_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1238305174;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
