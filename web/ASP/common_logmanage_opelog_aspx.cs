/*
 * Builds the server control tree of an operation-log page for each request. The page has a search
 * bar (two date pickers, a filter-column dropdown, a value box, and search and export buttons), a
 * GridView of log rows, and a pager row of image buttons with a go-to-page box. The constructor
 * loads a string resource and a file-dependency list once into static fields that all instances
 * share. FrameworkInitialize points the page at that resource and calls __BuildControlTree, which
 * works down through the head and form builders and their per-control and per-style helpers. It
 * then enables request validation. The builders store controls in inherited fields and wire their
 * events to handlers on LogManage_OpeLog, while the public __DataBinding methods fill the grid's
 * label cells during data binding.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Handler class for ~/Common/LogManage/OpeLog.aspx. It takes its event handlers and control
    /// fields from LogManage_OpeLog and adds the code that builds the markup and controls.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class common_logmanage_opelog_aspx : LogManage_OpeLog, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one flag is shared by every instance of this page in the application domain.
        /// The first constructor run sets it to true, and later constructions then skip the loading
        /// block.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Pointer returned by ReadStringResource. Every CreateResourceBasedLiteralControl call in
        /// this class reads an offset and length slice out of this resource, so it must be set on
        /// the page before any builder runs.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the seven dependency paths. Each instance registers it in
        /// FrameworkInitialize, so the list is built once and reused.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public common_logmanage_opelog_aspx() {
            // Set on every instance, outside the guarded block, because the value is per page
            // object and not shared.
            this.AppRelativeVirtualPath = "~/Common/LogManage/OpeLog.aspx";
            // Only the first construction loads the shared resource and dependency list. Later
            // instances reuse the static values.
            if ((ASP.common_logmanage_opelog_aspx.__initialized == false)) {
                ASP.common_logmanage_opelog_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                // The seven entries are the page markup and its code file, the calendar user
                // control and its code file, and three script files. Changing the count means
                // resizing this array.
                dependencies = new string [7];
                dependencies[0] = "~/Common/LogManage/OpeLog.aspx";
                dependencies[1] = "~/Common/LogManage/OpeLog.aspx.cs";
                dependencies[2] = "~/Common/UserControl/AspnetCalendar.ascx";
                dependencies[3] = "~/Common/UserControl/AspnetCalendar.ascx.cs";
                dependencies[4] = "~/JS/script.js";
                dependencies[5] = "~/JS/Calendar.js";
                dependencies[6] = "~/JS/GridControl.js";
                ASP.common_logmanage_opelog_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so if ReadStringResource or GetWrappedFileDependencies throws, the
                // flag stays false and the next construction tries the whole block again.
                ASP.common_logmanage_opelog_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("操作日志管理"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Left relative, so the browser resolves it from the page URL. From
            // ~/Common/LogManage/OpeLog.aspx, ../../CSS/Main.css climbs two folders and lands on
            // ~/CSS/Main.css.
            @__ctrl.Href = "../../CSS/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Stored in the inherited Head1 field before children are added, so the base class can
            // reach the head through that field.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.__BuildControl__control3();
            @__parser.AddParsedSubObject(__ctrl2);
            // Opens a script element. The resource slices added next are written out right after
            // it, inside that element.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n        "));
            // The slices are contiguous: 0+285=285, 285+22264=22549, 22549+1319=23868, and
            // 23868+315=24183, which is where the form's first slice begins. Changing any length
            // means shifting every later offset in this class.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 285, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(285, 22264, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(22549, 1319, false));
            // The final true is the framework's ASCII-only flag for this slice. The earlier three
            // slices pass false.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(23868, 315, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private common_usercontrol_aspnetcalendar_ascx __BuildControltxtStartDate() {
            common_usercontrol_aspnetcalendar_ascx @__ctrl;
            @__ctrl = new common_usercontrol_aspnetcalendar_ascx();
            this.txtStartDate = @__ctrl;
            // Because this user control is created in code rather than parsed from markup,
            // InitializeAsUserControl binds it to the page so that it runs its own initialization.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "txtStartDate";
            // Both date pickers are 105 pixels wide, so the two search cells line up.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(105, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private common_usercontrol_aspnetcalendar_ascx __BuildControltxtEndDate() {
            common_usercontrol_aspnetcalendar_ascx @__ctrl;
            @__ctrl = new common_usercontrol_aspnetcalendar_ascx();
            this.txtEndDate = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "txtEndDate";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(105, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // The value "-1" marks the prompt item, whose text asks the user to pick a filter
            // condition. It holds no column or pattern, unlike every other item.
            @__ctrl.Value = "-1";
            @__ctrl.Text = "请选择过滤条件";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // The value has the form column, pipe, pattern. The part after the pipe is a
            // composite-format string, so formatting it with "adm" gives like '%adm%'. The text is
            // the user login ID label.
            @__ctrl.Value = "USERID|like \'%{0}%\'";
            @__ctrl.Text = "用户登录ID";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "IP|like \'%{0}%\'";
            @__ctrl.Text = "IP";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // The same column|pattern layout, here over the OPMODEL column. The next four items do
            // the same for OPLOCATION, OPOBJECT, OPCONTENT and OPDES.
            @__ctrl.Value = "OPMODEL|like \'%{0}%\'";
            @__ctrl.Text = "操作模块";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "OPLOCATION|like \'%{0}%\'";
            @__ctrl.Text = "操作位置";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "OPOBJECT|like \'%{0}%\'";
            @__ctrl.Text = "操作对象";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "OPCONTENT|like \'%{0}%\'";
            @__ctrl.Text = "操作内容";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "OPDES|like \'%{0}%\'";
            @__ctrl.Text = "操作描述";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control5();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control6();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control7();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control8();
            @__ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5 = this.__BuildControl__control9();
            @__ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.ListItem __ctrl6 = this.__BuildControl__control10();
            @__ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.ListItem __ctrl7 = this.__BuildControl__control11();
            @__ctrl.Add(__ctrl7);
            System.Web.UI.WebControls.ListItem __ctrl8 = this.__BuildControl__control12();
            @__ctrl.Add(__ctrl8);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList __BuildControldrpFilterType() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.drpFilterType = @__ctrl;
            // Applied before ID and other properties are set, so any value assigned afterwards in
            // this builder takes precedence over what the stylesheet skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "drpFilterType";
            this.@__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtValue() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtValue";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(140, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "搜  索";
            // The click is wired to btnQuery_Click on the base class. The handler name does not
            // follow the button ID, so search for btnQuery_Click when tracing it.
            @__ctrl.Click += new System.EventHandler(this.btnQuery_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnExportLog() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnExportLog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnExportLog";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "导出日志";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel);
            // Wired to btnExportLog_Click on the base class.
            @__ctrl.Click += new System.EventHandler(this.btnExportLog_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <span style=\"color: #ff3333\">暂无日志信息 </span>\r\n                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(247)), ((int)(247)));
            @__ctrl.Wrap = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Footer background (231,231,231) with normal-weight text. The pager style below uses
            // the same gray.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.Font.Bold = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control16(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Plain data rows are white and centred. Alternating rows take the gray from the
            // helper above instead.
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control17(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Pager row style: the same gray as the footer, with a white border.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.BorderColor = System.Drawing.Color.White;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control18(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Header row: pale blue (232,244,255), bold, plus the GVHeader CSS class for anything
            // the stylesheet adds.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(232)), ((int)(244)), ((int)(255)));
            @__ctrl.Font.Bold = true;
            @__ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControl__control22() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            // Set because the checkbox is created inside a template rather than in the page tree
            // directly, so it needs this page recorded as its owning template control.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // Every row reuses the ID chkOpeLog. GridViewRow is a naming container, so each
            // rendered client ID is still unique.
            @__ctrl.ID = "chkOpeLog";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control21(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.CheckBox __ctrl1 = this.__BuildControl__control22();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control23(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The hidden checkbox column reserves 2 percent width. The other column widths are set
            // in the helpers that follow.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(2, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control20() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // A null second argument means the template extracts no values, so only one-way
            // binding is possible in it.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control21), null);
            // The header text is raw HTML for a chkAll checkbox whose click calls a CheckAll
            // script function with OpelogList, followed by the word for "invert".
            @__ctrl.HeaderText = "<input name=\"chkAll\" type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(OpelogList)\" value=\"checkbox\">反选";
            // Hidden, so neither the header nor the row cells of this column are rendered unless
            // something sets Visible back to true. The column still sits at index 0 of Columns.
            @__ctrl.Visible = false;
            this.@__BuildControl__control23(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control25(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control24() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "操作时间";
            @__ctrl.DataField = "OPTIME";
            // The pattern gives a two-digit year, month and day, then 24-hour hours, minutes and
            // seconds.
            @__ctrl.DataFormatString = "{0:yy-MM-dd HH:mm:ss}";
            // HtmlEncode is turned off because, when encoding is on, BoundField can apply the
            // format string to an already-encoded string and the date pattern would not take
            // effect.
            @__ctrl.HtmlEncode = false;
            this.@__BuildControl__control25(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control27(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(8, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control26() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "用户姓名";
            @__ctrl.DataField = "USERNAME";
            this.@__BuildControl__control27(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control29(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control28() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "IP";
            @__ctrl.DataField = "IP";
            this.@__BuildControl__control29(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control31(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control30() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "操作位置";
            @__ctrl.DataField = "OPLOCATION";
            this.@__BuildControl__control31(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control34() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbMK";
            // Runs when the row is data-bound, and it is the only path by which this label gets
            // its text.
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control34);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the module label. ToolTip takes the full OPMODEL value, and Text takes what
        /// CutString returns for that value with 12, so hovering shows the whole value. A DBNull
        /// from Eval converts to an empty string through Convert.ToString.
        /// </summary>
        public void __DataBinding__control34(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            // The cast needs the binding container to implement IDataItemContainer, which
            // GridViewRow does. Eval reads the current row's data item through the page's binding
            // context.
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("OPMODEL"), System.Globalization.CultureInfo.CurrentCulture);
            @__ctrl.Text = System.Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(this.Eval("OPMODEL"), 12), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control33(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControl__control34();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control35(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control32() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control33), null);
            @__ctrl.HeaderText = "操作模块";
            this.@__BuildControl__control35(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control38() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbDX";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control38);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as the module handler, for OPOBJECT, with 10 passed to CutString for the
        /// visible text and the full value in ToolTip.
        /// </summary>
        public void __DataBinding__control38(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("OPOBJECT"), System.Globalization.CultureInfo.CurrentCulture);
            @__ctrl.Text = System.Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(this.Eval("OPOBJECT"), 10), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control37(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControl__control38();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control39(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control36() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control37), null);
            @__ctrl.HeaderText = "操作对象";
            this.@__BuildControl__control39(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control41(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control40() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "操作类型";
            @__ctrl.DataField = "OPTYPE";
            this.@__BuildControl__control41(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control44() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbNR";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control44);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the content label from OPCONTENT: full value in ToolTip, and CutString with 10 for
        /// Text.
        /// </summary>
        public void __DataBinding__control44(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("OPCONTENT"), System.Globalization.CultureInfo.CurrentCulture);
            @__ctrl.Text = System.Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(this.Eval("OPCONTENT"), 10), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control43(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControl__control44();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control45(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control42() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control43), null);
            @__ctrl.HeaderText = "操作内容";
            this.@__BuildControl__control45(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control48() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbMS";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control48);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the description label from OPDES. It passes 20 to CutString, the largest value of
        /// the four label columns, matching the widest column.
        /// </summary>
        public void __DataBinding__control48(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("OPDES"), System.Globalization.CultureInfo.CurrentCulture);
            @__ctrl.Text = System.Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(this.Eval("OPDES"), 20), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control47(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControl__control48();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control49(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The description column is 20 percent wide. The visible widths then add up to
            // 10+8+10+10+10+10+10+10+20=98 percent, and the hidden 2 percent checkbox column would
            // make 100.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control46() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control47), null);
            @__ctrl.HeaderText = "操作描述";
            this.@__BuildControl__control49(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control19(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField __ctrl1 = this.__BuildControl__control20();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.BoundField __ctrl2 = this.__BuildControl__control24();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.BoundField __ctrl3 = this.__BuildControl__control26();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.BoundField __ctrl4 = this.__BuildControl__control28();
            @__ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.BoundField __ctrl5 = this.__BuildControl__control30();
            @__ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.TemplateField __ctrl6 = this.__BuildControl__control32();
            @__ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.TemplateField __ctrl7 = this.__BuildControl__control36();
            @__ctrl.Add(__ctrl7);
            System.Web.UI.WebControls.BoundField __ctrl8 = this.__BuildControl__control40();
            @__ctrl.Add(__ctrl8);
            System.Web.UI.WebControls.TemplateField __ctrl9 = this.__BuildControl__control42();
            @__ctrl.Add(__ctrl9);
            System.Web.UI.WebControls.TemplateField __ctrl10 = this.__BuildControl__control46();
            @__ctrl.Add(__ctrl10);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control50(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Centres the empty-data message in its row.
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control51(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            // Hides the GridView's built-in pager. Page movement goes through the image buttons
            // built below.
            @__ctrl.Visible = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView __BuildControlPageGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.PageGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // A plain CompiledTemplateBuilder is enough here because the empty-data content has no
            // bindings.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control13));
            @__ctrl.ID = "PageGrid";
            @__ctrl.CssClass = "space-4";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(98, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowSorting = true;
            // Cell spacing of 1 with a gray grid background (197,197,197) and zero border lets the
            // gray show between the white and light gray cells as one-pixel grid lines.
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(197)), ((int)(197)), ((int)(197)));
            // OID is kept as the data key of each row, so DataKeys[rowIndex] gives that row's OID
            // value.
            @__ctrl.DataKeyNames = new string[] {
                    "OID"};
            // Columns come only from the ten defined below, not from the data source's fields.
            @__ctrl.AutoGenerateColumns = false;
            // Rows per page when paging is enabled on the grid. For example, 30 rows would give
            // pages of 14, 14 and 2.
            @__ctrl.PageSize = 14;
            // The styles are assigned before the columns, each through its own helper that mutates
            // the grid's existing style object.
            this.@__BuildControl__control14(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control15(@__ctrl.FooterStyle);
            this.@__BuildControl__control16(@__ctrl.RowStyle);
            this.@__BuildControl__control17(@__ctrl.PagerStyle);
            this.@__BuildControl__control18(@__ctrl.HeaderStyle);
            this.@__BuildControl__control19(@__ctrl.Columns);
            this.@__BuildControl__control50(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control51(@__ctrl.PagerSettings);
            // Raised once per row as it binds, after the label DataBinding handlers of that row
            // have run.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.PageGrid_RowDataBound);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblPageNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPageNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblPageNavigate";
            @__ctrl.Text = "当前第０页 / 总共０页";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnFirstPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            // The leading ~ is resolved against the application root by the control, unlike the
            // relative stylesheet href in the head.
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            // All five pager buttons share btnPageButton_Click. The handler receives the clicked
            // ImageButton as sender, and that sender is what tells them apart.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnPriorPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnPriorPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnPriorPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnNextPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnNextPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnNextPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnLastPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnLastPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnLastPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControltxtGoToPage() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtGoToPage = @__ctrl;
            @__ctrl.ID = "txtGoToPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "inputborder");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 40px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "onlynumber()");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnGotoPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnGotoPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnGotoPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The resource slices continue contiguously: 24183+1381=25564, then 25564+374=25938,
            // 25938+448=26386, and 26386+267=26653.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(24183, 1381, false));
            common_usercontrol_aspnetcalendar_ascx __ctrl1 = this.__BuildControltxtStartDate();
            @__parser.AddParsedSubObject(__ctrl1);
            // Closes the start-date cell and opens the end-date cell with its "end time:" caption.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </td>\r\n                                        <td style=\"width: 200px;\">\r\n                                            结束时间："));
            common_usercontrol_aspnetcalendar_ascx __ctrl2 = this.__BuildControltxtEndDate();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(25564, 374, false));
            System.Web.UI.WebControls.DropDownList __ctrl3 = this.__BuildControldrpFilterType();
            @__parser.AddParsedSubObject(__ctrl3);
            // Closes the dropdown cell and opens the value cell with its "condition value:"
            // caption.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </td>\r\n                                        <td style=\"width: 200px\">\r\n                                            条 件 值："));
            System.Web.UI.WebControls.TextBox __ctrl4 = this.__BuildControltxtValue();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </td>\r\n                                        <td style=\"width: 258px; text-align: left;\">\r\n                                            "));
            System.Web.UI.WebControls.Button __ctrl5 = this.__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            &nbsp; &nbsp;"));
            System.Web.UI.WebControls.Button __ctrl6 = this.__BuildControlbtnExportLog();
            @__parser.AddParsedSubObject(__ctrl6);
            // This slice also has the ASCII-only flag set, as does the one after the grid.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(25938, 448, true));
            System.Web.UI.WebControls.GridView __ctrl7 = this.__BuildControlPageGrid();
            @__parser.AddParsedSubObject(__ctrl7);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(26386, 267, true));
            System.Web.UI.WebControls.Label __ctrl8 = this.__BuildControllblPageNavigate();
            @__parser.AddParsedSubObject(__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl9 = this.__BuildControlbtnFirstPage();
            @__parser.AddParsedSubObject(__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl10 = this.__BuildControlbtnPriorPage();
            @__parser.AddParsedSubObject(__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            System.Web.UI.WebControls.ImageButton __ctrl11 = this.__BuildControlbtnNextPage();
            @__parser.AddParsedSubObject(__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            System.Web.UI.WebControls.ImageButton __ctrl12 = this.__BuildControlbtnLastPage();
            @__parser.AddParsedSubObject(__ctrl12);
            // Literal text for "go to page", with the page-number box and the word for "page"
            // placed after it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;跳转到第\r\n                    "));
            System.Web.UI.HtmlControls.HtmlInputText __ctrl13 = this.__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;页&nbsp;"));
            System.Web.UI.WebControls.ImageButton __ctrl14 = this.__BuildControlbtnGotoPage();
            @__parser.AddParsedSubObject(__ctrl14);
            // Closes the pager cell, row, table and div that earlier literals opened.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        </div>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.common_logmanage_opelog_aspx @__ctrl) {
            // Called before any control is built, so a culture set by the base class is in effect
            // while the controls are created.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControlHead1();
            @__parser.AddParsedSubObject(__ctrl1);
            // The body re-runs layoutDivs on every window resize.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body onresize=\"layoutDivs()\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl2);
            // The script placed after the body calls layoutDivs once while the page loads, as well
            // as on each resize.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n<script type=\"text/javascript\">\r\nlayoutDivs();\r\n</script>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, because the head and form builders read their
            // literal slices from this resource.
            base.SetStringResourcePointer(ASP.common_logmanage_opelog_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.common_logmanage_opelog_aspx.__fileDependencies);
            // Turns on request validation, so later reads of the form, query string or cookies
            // throw HttpRequestValidationException when they hold markup-like input.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1329130900;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
