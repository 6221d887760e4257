/*
 * Builds and renders a leader's work-statistics page. It has a date-range picker (by month, by
 * year or a custom range), a line of summary links, action buttons and a grid with one row per
 * person. FrameworkInitialize points the page at a shared string resource and then builds the
 * control tree through the __BuildControl methods. Each of those creates a control, stores it in
 * the inherited field of the same name and adds it to its parent in markup order. The form is
 * drawn by __Renderform1, which writes HTML around its children by index, so the child order set
 * in __BuildControlform1 must match the indices used there. Clicks and row binding go to handlers
 * on the base class.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// Page handler for ~/WorkInfoTotal/MainForBasicLeader.aspx. WorkInfoTotal_MainForBasicLeader
    /// supplies the control fields assigned below, depName and every event handler wired here; this
    /// class only builds and renders.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class workinfototal_mainforbasicleader_aspx : global::WorkInfoTotal_MainForBasicLeader, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has loaded the string resource and the dependency list.
        /// Every later instance of this type skips that work and reuses the two static fields
        /// below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared string resource read by the first constructor call and passed to
        /// SetStringResourcePointer in FrameworkInitialize. CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString each read one span of it, given by offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the two dependency paths, built once per type and attached to each
        /// request's page in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Every instance sets its own app-relative path, but only the first loads the static data.
        /// The flag is set last, so if ReadStringResource or GetWrappedFileDependencies throws, it
        /// stays false and the next instance tries again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public workinfototal_mainforbasicleader_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/WorkInfoTotal/MainForBasicLeader.aspx";
            if ((global::ASP.workinfototal_mainforbasicleader_aspx.@__initialized == false)) {
                global::ASP.workinfototal_mainforbasicleader_aspx.@__stringResource = this.ReadStringResource();
                // Exactly two dependencies are recorded: the markup file and its code-behind file.
                dependencies = new string[2];
                dependencies[0] = "~/WorkInfoTotal/MainForBasicLeader.aspx";
                dependencies[1] = "~/WorkInfoTotal/MainForBasicLeader.aspx.cs";
                global::ASP.workinfototal_mainforbasicleader_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.workinfototal_mainforbasicleader_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title element; its only child is a literal holding the page title text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("工作统计主页面"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element and stores it in Head1. It is filled with the title, then a
        /// block of head markup read from the string resource, so the resource pointer must already
        /// be set when this runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            @__ctrl.ID = "Head1";
            
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(27497, 4514, false));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the by-month choice of the DateType radio group. Neither of the other two choices
        /// sets Checked, so a first request always starts in month mode.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton @__BuildControlradByMonth() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            this.radByMonth = @__ctrl;
            // The style sheet theme's skin is applied before the explicit settings below, so those
            // settings override the skin. Every builder in this class keeps that order.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "radByMonth";
            @__ctrl.Text = "按月";
            // Giving all three date-mode buttons the group name DateType makes them mutually
            // exclusive in the browser.
            @__ctrl.GroupName = "DateType";
            // All three date-mode buttons call the same client-side showdate() function when
            // clicked.
            @__ctrl.Attributes.Add("onclick", "showdate()");
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the by-year choice of the DateType group; it starts unchecked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton @__BuildControlradByYear() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            this.radByYear = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "radByYear";
            @__ctrl.Text = "按年";
            @__ctrl.GroupName = "DateType";
            @__ctrl.Attributes.Add("onclick", "showdate()");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the custom-range choice of the DateType group. Its start and end boxes sit in the
        /// userTime span, which __Renderform1 writes with display: none, to match the month
        /// default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButton @__BuildControlradBYUser() {
            global::System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButton();
            this.radBYUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "radBYUser";
            @__ctrl.Text = "指定时间";
            @__ctrl.GroupName = "DateType";
            @__ctrl.Attributes.Add("onclick", "showdate()");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the year list. No items are added here, so it renders empty unless it is filled
        /// later in the page life cycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControldrpYear() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.drpYear = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "drpYear";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the month list, also with no items at this point.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControldrpmonth() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.drpmonth = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "drpmonth";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the start-date box of the custom range, 80 pixels wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtStartDate() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtStartDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtStartDate";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Attributes.Add("onblur", "CheckDateByText(this)");
            @__ctrl.Attributes.Add("onclick", "ShowDateControl(this);");
            // Returning false from onkeydown makes typing have no effect, so the value is set
            // through ShowDateControl, which opens on click. CheckDateByText runs when the box
            // loses focus.
            @__ctrl.Attributes.Add("onkeydown", "return false;");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the end-date box with the same class, handlers and width as txtStartDate; change
        /// the two together.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtEndDate() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtEndDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "txtEndDate";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Attributes.Add("onblur", "CheckDateByText(this)");
            @__ctrl.Attributes.Add("onclick", "ShowDateControl(this);");
            @__ctrl.Attributes.Add("onkeydown", "return false;");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the search button. In the browser, CheckDateContent runs first and a false return
        /// stops the submit, so btnSearch_Click runs only after that check passes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnSearch() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.OnClientClick = "return CheckDateContent();";
            @__ctrl.Text = " 统 计 ";
            @__ctrl.Click += new System.EventHandler(this.btnSearch_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the bold link for the total count. No text or URL is given here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControlhyTotal() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.hyTotal = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "hyTotal";
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the red bold link that __Renderform1 writes right after hyTotal and before the
        /// unit 份.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControlhyTotalDelay() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.hyTotalDelay = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "hyTotalDelay";
            @__ctrl.CssClass = "red";
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the bold link that __Renderform1 writes after the 被督办 label in the summary line.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControlHylblSupervisored() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            this.HylblSupervisored = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "HylblSupervisored";
            @__ctrl.Font.Italic = false;
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the person-comparison button. CheckUserSelected runs first in the browser, and a
        /// false return cancels the postback to lkUserContrast_Click.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControllkUserContrast() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.lkUserContrast = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "lkUserContrast";
            @__ctrl.OnClientClick = "return CheckUserSelected();";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "人员对比图";
            @__ctrl.Click += new System.EventHandler(this.lkUserContrast_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the link button labelled 工作小计, which posts back to lkTotalUser_Click. Its label
        /// is a literal child, not the Text property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControllkTotalUser() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.lkTotalUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "lkTotalUser";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("工作小计"));
            @__ctrl.Click += new System.EventHandler(this.lkTotalUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the 被督办 link button the same way; it posts back to lkSupervisoredUser_Click.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.LinkButton @__BuildControllkSupervisoredUser() {
            global::System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.LinkButton();
            this.lkSupervisoredUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "lkSupervisoredUser";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("被督办"));
            @__ctrl.Click += new System.EventHandler(this.lkSupervisoredUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the grid's empty-data template with a single GVEmptyTemplate span. It is shown in
        /// place of rows when the bound data has none.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                        <span class=\"GVEmptyTemplate\">暂无人员</span>\r\n                    "));
        }
        
        /// <summary>
        /// Alternating rows get the GVAlertRow class and allow text wrapping.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVAlertRow";
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Footer style: fixed RGB background and foreground colours, not bold.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
        }
        
        /// <summary>
        /// Normal rows are centred horizontally and vertically, 20 pixels high, with the GVRow
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVRow";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Pager row style: a light RGB background, white border and centred content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GvHeaderFormonitor";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// First/previous/next/last pager captions. This builder never sets AllowPaging, which
        /// defaults to false, so these captions and PageSize take effect only if paging is switched
        /// on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        /// <summary>
        /// Style of the row that holds the empty-data template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.CssClass = "GVEmptyRow";
        }
        
        /// <summary>
        /// Builds one row's selection checkbox. A new instance is made each time the template is
        /// applied to a row, so no page field holds it; find it inside its row by the ID chkUser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControl__control14() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "chkUser";
            return @__ctrl;
        }
        
        /// <summary>
        /// Body of the selection cell: whitespace, the checkbox, whitespace. The checkbox is
        /// therefore child index 1 of the cell's container.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                "));
            global::System.Web.UI.WebControls.CheckBox @__ctrl1 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        /// <summary>
        /// The selection column is 5% wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(5D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Selection column headed 选择; its cells come from control13.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control12() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TemplateField();
            // The second argument is null, so no values are extracted back from the template. The
            // column supports one-way binding only.
            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledBindableTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control13), null);
            @__ctrl.HeaderText = "选择";
            this.@__BuildControl__control15(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal with one static slot and one data-bound slot. Its DataBinding event fills the
        /// data-bound slot with the row's UserName.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control19() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control19);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs while each row binds. Eval reads UserName from the current data item,
        /// Convert.ToString turns null into an empty string, and the result goes into slot 0, the
        /// literal's only data-bound slot. A data item without UserName makes Eval throw during
        /// binding.
        /// </summary>
        public void @__DataBind__control19(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            global::System.Web.UI.IDataItemContainer Container;
            Container = ((global::System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("UserName"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Per-row link whose text is the bound UserName; no URL is set here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControl__control18() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "hyUser";
            global::System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control19();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Person cell layout: whitespace, the hyUser link, whitespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                "));
            global::System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The person column is 28% wide.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(28D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Person column headed 人员.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control16() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledBindableTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17), null);
            @__ctrl.HeaderText = "人员";
            this.@__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same single-slot literal as control19, bound to Total instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control24() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control24);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills slot 0 with the row's Total, converted with the current culture. A null Total
        /// shows as an empty string.
        /// </summary>
        public void @__DataBind__control24(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            global::System.Web.UI.IDataItemContainer Container;
            Container = ((global::System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("Total"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Per-row link showing the bound Total.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControl__control23() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "hyTotalUser";
            global::System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control24();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Per-row red link written right after the total; it is given no text here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControl__control25() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "hyTotalUserDelay";
            @__ctrl.CssClass = "red";
            return @__ctrl;
        }
        
        /// <summary>
        /// Subtotal cell layout: the total link, the red link, then the unit 份. A Total of 12 with
        /// an empty red link renders as 12份.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                "));
            global::System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.HyperLink @__ctrl2 = this.@__BuildControl__control25();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("份\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control26(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The subtotal column is 10% wide.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Subtotal column headed 工作小计, with sort key Total.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control21() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledBindableTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22), null);
            @__ctrl.HeaderText = "工作小计";
            @__ctrl.SortExpression = "Total";
            this.@__BuildControl__control26(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Single-slot literal bound to ByHanstenSum.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control30() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(1, 1);
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control30);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills slot 0 with the row's ByHanstenSum, converted with the current culture.
        /// </summary>
        public void @__DataBind__control30(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            global::System.Web.UI.IDataItemContainer Container;
            Container = ((global::System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("ByHanstenSum"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Per-row link showing the bound ByHanstenSum count.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControl__control29() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            @__ctrl.ID = "HySupervisoredUser";
            global::System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control30();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Supervision cell layout: the count link followed by 次. A ByHanstenSum of 3 renders as
        /// 3次.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                                "));
            global::System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("次\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control31(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The supervision column is also 10% wide.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Supervision column headed 被督办, with sort key ByHanstenSum.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control27() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledBindableTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control28), null);
            @__ctrl.HeaderText = "被督办";
            @__ctrl.SortExpression = "ByHanstenSum";
            this.@__BuildControl__control31(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the four columns in display order: selection, person, subtotal, supervision. Their
        /// widths add up to 5 + 28 + 10 + 10 = 53%.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            global::System.Web.UI.WebControls.TemplateField @__field;
            @__field = this.@__BuildControl__control12();
            @__ctrl.Add(@__field);
            global::System.Web.UI.WebControls.TemplateField @__field1;
            @__field1 = this.@__BuildControl__control16();
            @__ctrl.Add(@__field1);
            global::System.Web.UI.WebControls.TemplateField @__field2;
            @__field2 = this.@__BuildControl__control21();
            @__ctrl.Add(@__field2);
            global::System.Web.UI.WebControls.TemplateField @__field3;
            @__field3 = this.@__BuildControl__control27();
            @__ctrl.Add(@__field3);
        }
        
        /// <summary>
        /// Builds the per-person grid and stores it in CtrlGridUser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlCtrlGridUser() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.GridView();
            this.CtrlGridUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            // The empty-data template uses the plain, non-bindable builder because its content is
            // static text.
            @__ctrl.EmptyDataTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));
            
            @__ctrl.ID = "CtrlGridUser";
            @__ctrl.CssClass = "GVBody";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(98D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 0;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            // Columns are not generated from the data. Only the four template columns from
            // control11 appear, so any field shown must be bound through those templates.
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.PageSize = 20;
            @__ctrl.Font.Bold = false;
            // The header row is not rendered, so the HeaderText values and HeaderStyle set here do
            // not appear.
            @__ctrl.ShowHeader = false;
            // Each row's key is read from the EmployeeOid field, so the bound data must carry that
            // field. The keys can then be read through DataKeys by row index.
            @__ctrl.DataKeyNames = new string[1] {
                    "EmployeeOid"};
            this.@__BuildControl__control4(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control5(@__ctrl.FooterStyle);
            this.@__BuildControl__control6(@__ctrl.RowStyle);
            this.@__BuildControl__control7(@__ctrl.PagerStyle);
            this.@__BuildControl__control8(@__ctrl.HeaderStyle);
            this.@__BuildControl__control9(@__ctrl.PagerSettings);
            this.@__BuildControl__control10(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control11(@__ctrl.Columns);
            // Each bound row goes to the inherited CtrlGridUser_RowDataBound. That event fires
            // after the row's template bindings have run, so the handler sees the filled-in
            // controls.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGridUser_RowDataBound);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds fifteen children in a fixed order: [0] radByMonth, [1]
        /// radByYear, [2] radBYUser, [3] drpYear, [4] drpmonth, [5] txtStartDate, [6] txtEndDate,
        /// [7] btnSearch, [8] hyTotal, [9] hyTotalDelay, [10] HylblSupervisored, [11]
        /// lkUserContrast, [12] lkTotalUser, [13] lkSupervisoredUser, [14] CtrlGridUser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            
            @__ctrl.ID = "form1";
            global::System.Web.UI.WebControls.RadioButton @__ctrl1 = this.@__BuildControlradByMonth();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.RadioButton @__ctrl2 = this.@__BuildControlradByYear();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.RadioButton @__ctrl3 = this.@__BuildControlradBYUser();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.DropDownList @__ctrl4 = this.@__BuildControldrpYear();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.DropDownList @__ctrl5 = this.@__BuildControldrpmonth();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtStartDate();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControltxtEndDate();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.Button @__ctrl8 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.HyperLink @__ctrl9 = this.@__BuildControlhyTotal();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.HyperLink @__ctrl10 = this.@__BuildControlhyTotalDelay();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.WebControls.HyperLink @__ctrl11 = this.@__BuildControlHylblSupervisored();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.WebControls.Button @__ctrl12 = this.@__BuildControllkUserContrast();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.WebControls.LinkButton @__ctrl13 = this.@__BuildControllkTotalUser();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.LinkButton @__ctrl14 = this.@__BuildControllkSupervisoredUser();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::System.Web.UI.WebControls.GridView @__ctrl15 = this.@__BuildControlCtrlGridUser();
            @__parser.AddParsedSubObject(@__ctrl15);
            // With a render delegate set, __Renderform1 draws the form instead of the children
            // being written one after another. That is how the table markup gets between them.
            // Adding, removing or reordering a child above shifts the indices that method depends
            // on.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner HTML. Literal markup comes from resource spans and inline
        /// strings, and each child is rendered by its index in parameterContainer.Controls; for
        /// example, index 7 is btnSearch, written right after the userTime span closes.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The resource spans are back to back. The head block ends at 27497 + 4514 = 32011,
            // where this span starts, and 32011 + 1148 = 33159, 33159 + 353 = 33512 and 33512 +
            // 418 = 33930 follow in the same way, so the spans must stay in this order.
            this.WriteUTF8ResourceString(@__w, 32011, 1148, false);
            
                                // The inherited depName value is written as-is into the bold
                                // heading, before the 时间范围 label.
                                @__w.Write(this.depName);
                                
            @__w.Write("\r\n                                    </strong>时间范围:");
            
                                // The three date-mode buttons, indices 0 to 2, follow the
                                // time-range label.
                                parameterContainer.Controls[0].RenderControl(@__w);
                            
                                parameterContainer.Controls[1].RenderControl(@__w);
                            
            @__w.Write("\r\n                                    ");
            
                                    parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("<span\r\n                                        id=\"spYear\">");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</span><span id=\"spMonth\">");
            parameterContainer.Controls[4].RenderControl(@__w);
            // The year and month lists each sit in their own span. The custom-range boxes sit in
            // userTime, which starts hidden to match the checked month button.
            @__w.Write("</span><span id=\"userTime\" style=\"display: none;\">\r\n                                                ");
                                     
                                        parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("&nbsp;至&nbsp;\r\n                                                ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("</span>\r\n                                    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                                 </td>\r\n                            </tr>\r\n");
            @__w.Write("                            <tr>\r\n                                <td height=\"24px\">\r\n                                     工作合计");
            
                                        // Summary line: 工作合计 followed by hyTotal and hyTotalDelay,
                                        // then 份; then 被督办 followed by HylblSupervisored.
                                        parameterContainer.Controls[8].RenderControl(@__w);
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("份&nbsp; 被督办");
            parameterContainer.Controls[10].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 33159, 353, false);
            parameterContainer.Controls[11].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 33512, 418, false);
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("</td>\r\n                    <td width=\"10%\">\r\n                        ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("</td>\r\n                    \r\n                </tr>\r\n            </table>\r\n            <div id=\"ecolistDiv\" style=\"height: 200px; overflow: auto;\">\r\n                ");
            // The grid sits inside ecolistDiv, a 200-pixel-high div that scrolls when its rows
            // overflow.
            parameterContainer.Controls[14].RenderControl(@__w);
            // Closes the markup after the grid with the last span, which ends at 33930 + 587 =
            // 34517.
            this.WriteUTF8ResourceString(@__w, 33930, 587, true);
        }
        
        /// <summary>
        /// Builds the page's top-level children in document order: the opening html literal, the
        /// head, the body opening, the form and the closing tags.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.workinfototal_mainforbasicleader_aspx @__ctrl) {
            // Culture is set up before any control is created, so the whole build and the later
            // CurrentCulture conversions in the binders run under it.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<html>\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body scroll=\"no\" style=\"background:#F5F5F5;\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs before the rest of the page life cycle. The resource pointer is set first because
        /// building Head1 reads from it; then the tree is built, the file dependencies are attached
        /// and input validation is turned on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.workinfototal_mainforbasicleader_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.workinfototal_mainforbasicleader_aspx.@__fileDependencies);
            // From here on, reading form, query-string or cookie values checks them for
            // potentially dangerous content and throws if any is found.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant that identifies this page type to the framework.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -632401988;
        }

		/// <summary>
		/// Serves each request by running the base page's full life cycle.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
