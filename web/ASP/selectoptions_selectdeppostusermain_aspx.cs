/*
 * Builds the server control tree for the SelectDepPostUserMain page, a form for picking people by
 * post. The form holds a label, a hidden search box with its buttons, two grids that each show a
 * bound caption and an auto-posting checkbox list per row, a third grid of current picks with a
 * delete link, and clear, confirm and cancel buttons. The constructor caches the page's string
 * resource and file dependencies in static fields the first time it runs. FrameworkInitialize then
 * points the page at that resource, builds the tree top-down through the __BuildControl methods,
 * registers the dependencies and turns on request validation. Every builder stores its control in
 * the matching base-class field and wires its events to handlers in
 * SelectOptions_SelectDepPostUserMain, where the page logic lives.
 */
namespace ASP
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    /// <summary>
    /// Page handler class layered on SelectOptions_SelectDepPostUserMain. The base class declares
    /// the control fields this class fills in (lblDep, CtrlGrid and the rest) and the event
    /// handlers it wires. Only markup-derived construction lives here; behaviour on postback comes
    /// from those handlers.
    /// </summary>
    public class selectoptions_selectdeppostusermain_aspx : global::SelectOptions_SelectDepPostUserMain, IHttpHandler {
        
        /// <summary>
        /// Set once the first constructor call has filled __stringResource and __fileDependencies.
        /// Later instances skip that work and reuse the two static values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's string resource, read once and shared by every instance.
        /// CreateResourceBasedLiteralControl slices the longer literal markup out of it, so it must
        /// be attached through SetStringResourcePointer before the tree is built.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the .aspx path and its code-behind .cs path, shared by all instances and
        /// added to each request in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [DebuggerNonUserCode()]
        public selectoptions_selectdeppostusermain_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/SelectOptions/SelectDepPostUserMain.aspx";
            // Only the first construction fills the statics; every other instance reuses them.
            if ((global::ASP.selectoptions_selectdeppostusermain_aspx.@__initialized == false)) {
                // Must be loaded before __initialized is set, because FrameworkInitialize passes
                // this object to SetStringResourcePointer and every resource-based literal depends
                // on it.
                global::ASP.selectoptions_selectdeppostusermain_aspx.@__stringResource = this.ReadStringResource();
                // Two entries: the page markup and its code-behind source, wrapped once here and
                // reused on each request.
                dependencies = new string[2];
                dependencies[0] = "~/SelectOptions/SelectDepPostUserMain.aspx";
                dependencies[1] = "~/SelectOptions/SelectDepPostUserMain.aspx.cs";
                global::ASP.selectoptions_selectdeppostusermain_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last so a later instance never sees the flag without both statics filled.
                global::ASP.selectoptions_selectdeppostusermain_aspx.@__initialized = true;
            }
        }
        
        [DebuggerNonUserCode()]
        private HtmlTitle @__BuildControl__control3() {
            HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("根据岗位选择人"));
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private HtmlLink @__BuildControl__control4() {
            HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private HtmlHead @__BuildControl__control2() {
            HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The arguments pick a slice of the page's string resource, so this call only works
            // after SetStringResourcePointer has run in FrameworkInitialize.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(13159, 1549, false));
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private Label @__BuildControllblDep() {
            Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDep = @__ctrl;
            // The stylesheet skin is applied before ID, Text and Font are set, so those explicit
            // values override anything the skin sets. The same order is kept in every builder
            // below.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDep";
            @__ctrl.Text = "Label";
            @__ctrl.Font.Bold = true;
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private TextBox @__BuildControltxtUserNameCn() {
            TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtUserNameCn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtUserNameCn";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(80);
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private ImageButton @__BuildControlbtnByUser() {
            ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnByUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnByUser";
            @__ctrl.Visible = false;
            @__ctrl.ImageUrl = "~/Images/TreeTop/s_seach.gif";
            @__ctrl.ImageAlign = System.Web.UI.WebControls.ImageAlign.AbsMiddle;
            // The client script returns the result of CheckData. When that is false the browser
            // does not post back, so btnByUser_Click runs only after the client check passes.
            @__ctrl.OnClientClick = "javascript:return CheckData(); ";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnByUser_Click);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private Button @__BuildControlbtnSelOnJobUsers() {
            Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSelOnJobUsers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSelOnJobUsers";
            @__ctrl.ToolTip = "若用户有多个岗位，只会被选取一次";
            @__ctrl.Text = "选中全部用户";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Click += new System.EventHandler(this.btnSelOnJobUsers_Click);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private Button @__BuildControlbtnBypost() {
            Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnBypost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnBypost";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "返回";
            @__ctrl.Visible = false;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(42);
            @__ctrl.Click += new System.EventHandler(this.btnBypost_Click);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control5(Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <span style=\"color: #ff3333\">暂无岗位 </span>\r\n            "));
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control6(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.Wrap = true;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control7(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 204, 204);
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control8(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control9(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control10(TableItemStyle @__ctrl) {
            // Header cells use a darker blue with bold white 9-point text centred, which sets the
            // header apart from the white and light-blue body rows.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(84, 145, 218);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(9);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control11(TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
        }
        
        [DebuggerNonUserCode()]
        private DataBoundLiteralControl @__BuildControl__control15() {
            DataBoundLiteralControl @__ctrl;
            // Two static strings and one data-bound string; at render time they are interleaved as
            // static 0, bound 0, static 1.
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                    <div align=\"left\">\r\n                        <strong>岗位名称：【");
            @__ctrl.SetStaticString(1, "】</strong><br />\r\n                            ");
            // The bound slot is filled only when DataBind reaches this control, normally when
            // CtrlGrid is bound and builds the row.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control15);
            return @__ctrl;
        }
        
        /// <summary>
        /// DataBinding handler for the CtrlGrid caption. It reads Name from the current row's data
        /// item through Eval and writes it into the literal's single bound slot.
        /// </summary>
        public void @__DataBind__control15(object sender, System.EventArgs e) {
            DataBoundLiteralControl @__ctrl;
            @__ctrl = ((DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Eval resolves Name on the data item of the binding container, so a row item without
            // that field fails during binding. Convert.ToString with the current culture turns
            // null into an empty string.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("Name"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [DebuggerNonUserCode()]
        private ListItem @__BuildControl__control18() {
            ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Enabled = false;
            @__ctrl.Text = "暂无用户";
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control17(ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem listitem;
            listitem = this.@__BuildControl__control18();
            @__ctrl.Add(listitem);
        }
        
        [DebuggerNonUserCode()]
        private CheckBoxList @__BuildControl__control16() {
            CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkUser";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            // With AutoPostBack on, ticking or clearing any box posts the form back at once and
            // raises chkUser_SelectedIndexChanged on the server.
            @__ctrl.AutoPostBack = true;
            // The placeholder goes in before the handler is attached, so adding it cannot raise
            // SelectedIndexChanged.
            this.@__BuildControl__control17(@__ctrl.Items);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.chkUser_SelectedIndexChanged);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control14(Control @__ctrl) {
            DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control15();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.CheckBoxList @__ctrl2 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n                    "));
        }
        
        [DebuggerNonUserCode()]
        private TemplateField @__BuildControl__control13() {
            TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // A bindable template with no extract method, so no values are pulled back from the
            // row's controls for two-way binding.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control14), null);
            @__ctrl.HeaderText = "根据部门下岗位选择用户";
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control12(DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__field1;
            @__field1 = this.@__BuildControl__control13();
            @__ctrl.Add(@__field1);
        }
        
        [DebuggerNonUserCode()]
        private GridView @__BuildControlCtrlGrid() {
            GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Template shown in place of rows when the data bound to CtrlGrid has no rows.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control5));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.CssClass = "margin-5";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(103, 171, 230);
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.PageSize = 13;
            // Each row's OID value is kept in DataKeys across postbacks, so handlers can find
            // which post a row or its checkbox list belongs to.
            @__ctrl.DataKeyNames = new string[] {
                    "OID"};
            // The styles are applied before the columns and RowDataBound handler, so the handler
            // sees rows that already carry these styles.
            this.@__BuildControl__control6(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control7(@__ctrl.FooterStyle);
            this.@__BuildControl__control8(@__ctrl.RowStyle);
            this.@__BuildControl__control9(@__ctrl.PagerStyle);
            this.@__BuildControl__control10(@__ctrl.HeaderStyle);
            this.@__BuildControl__control11(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control12(@__ctrl.Columns);
            // CtrlGrid_RowDataBound runs once per row after that row is bound, which is where the
            // base class can fill each row's chkUser list.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control19(Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <span style=\"color: #ff3333\">暂无用户 </span>\r\n            "));
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control20(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.Wrap = true;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control21(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 204, 204);
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control22(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control23(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control24(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(84, 145, 218);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(9);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control25(TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
        }
        
        [DebuggerNonUserCode()]
        private DataBoundLiteralControl @__BuildControl__control29() {
            DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                    <div align=\"left\">\r\n                        <strong>用户名：【");
            @__ctrl.SetStaticString(1, "】</strong><br />\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control29);
            return @__ctrl;
        }
        
        /// <summary>
        /// DataBinding handler for the CtrlGridUser caption. It fills the single bound slot from
        /// the row item's UserNameHtml field.
        /// </summary>
        public void @__DataBind__control29(object sender, System.EventArgs e) {
            DataBoundLiteralControl @__ctrl;
            @__ctrl = ((DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Null becomes an empty string through Convert.ToString; a row item without
            // UserNameHtml makes Eval fail during binding.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("UserNameHtml"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [DebuggerNonUserCode()]
        private ListItem @__BuildControl__control32() {
            ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Enabled = false;
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control31(ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem listitem;
            listitem = this.@__BuildControl__control32();
            @__ctrl.Add(listitem);
        }
        
        [DebuggerNonUserCode()]
        private CheckBoxList @__BuildControl__control30() {
            CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkPost";
            // Every change of a checked box posts back and raises chkPost_SelectedIndexChanged.
            @__ctrl.AutoPostBack = true;
            this.@__BuildControl__control31(@__ctrl.Items);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.chkPost_SelectedIndexChanged);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control28(Control @__ctrl) {
            DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control29();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.CheckBoxList @__ctrl2 = this.@__BuildControl__control30();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n                    "));
        }
        
        [DebuggerNonUserCode()]
        private TemplateField @__BuildControl__control27() {
            TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control28), null);
            @__ctrl.HeaderText = "用户";
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control26(DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__field1;
            @__field1 = this.@__BuildControl__control27();
            @__ctrl.Add(@__field1);
        }
        
        [DebuggerNonUserCode()]
        private GridView @__BuildControlCtrlGridUser() {
            GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGridUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control19));
            @__ctrl.ID = "CtrlGridUser";
            @__ctrl.CssClass = "margin-5";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(103, 171, 230);
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.DataKeyNames = new string[] {
                    "OID"};
            // Starts hidden, so neither the grid nor its empty-data text renders until Visible is
            // set to true.
            @__ctrl.Visible = false;
            this.@__BuildControl__control20(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control21(@__ctrl.FooterStyle);
            this.@__BuildControl__control22(@__ctrl.RowStyle);
            this.@__BuildControl__control23(@__ctrl.PagerStyle);
            this.@__BuildControl__control24(@__ctrl.HeaderStyle);
            this.@__BuildControl__control25(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control26(@__ctrl.Columns);
            // CtrlGridUser_RowDataBound runs per bound row of this grid.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGridUser_RowDataBound);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control33(Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <span style=\"color: #ff3333\">尚未选择</span>\r\n            "));
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control34(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.Wrap = true;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control35(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 204, 204);
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control36(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control37(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control38(TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(84, 145, 218);
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Point(9);
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control39(TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
        }
        
        [DebuggerNonUserCode()]
        private BoundField @__BuildControl__control41() {
            BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "已选岗位用户信息";
            @__ctrl.DataField = "SelectOptionsShow";
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private CommandField @__BuildControl__control42() {
            CommandField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CommandField();
            @__ctrl.ShowDeleteButton = true;
            @__ctrl.DeleteText = "取消";
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControl__control40(DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__field1;
            @__field1 = this.@__BuildControl__control41();
            @__ctrl.Add(@__field1);
            System.Web.UI.WebControls.CommandField @__field2;
            @__field2 = this.@__BuildControl__control42();
            @__ctrl.Add(@__field2);
        }
        
        [DebuggerNonUserCode()]
        private GridView @__BuildControlCtrlGrid2() {
            GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control33));
            @__ctrl.ID = "CtrlGrid2";
            @__ctrl.CssClass = "margin-5";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(98);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(103, 171, 230);
            @__ctrl.AutoGenerateColumns = false;
            // Rows are keyed by SelectOptionsValue, so the deleting handler can read DataKeys at
            // the row index to learn which pick to drop.
            @__ctrl.DataKeyNames = new string[] {
                    "SelectOptionsValue"};
            this.@__BuildControl__control34(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control35(@__ctrl.FooterStyle);
            this.@__BuildControl__control36(@__ctrl.RowStyle);
            this.@__BuildControl__control37(@__ctrl.PagerStyle);
            this.@__BuildControl__control38(@__ctrl.HeaderStyle);
            this.@__BuildControl__control39(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control40(@__ctrl.Columns);
            // No DataSourceID is set on this grid, so removing the row and rebinding are left to
            // CtrlGrid2_RowDeleting.
            @__ctrl.RowDeleting += new System.Web.UI.WebControls.GridViewDeleteEventHandler(this.CtrlGrid2_RowDeleting);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private Button @__BuildControlbtnClearSel() {
            Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnClearSel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnClearSel";
            @__ctrl.Text = "清除选择";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Click += new System.EventHandler(this.btnClearSel_Click);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private Button @__BuildControlbtnOk() {
            Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOk = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOk";
            @__ctrl.Text = "确　定";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Click += new System.EventHandler(this.btnOk_Click);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private Button @__BuildControlbtnCancle() {
            Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnCancle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancle";
            @__ctrl.Text = "取　消";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Click += new System.EventHandler(this.btnCancle_Click);
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private HtmlForm @__BuildControlform1() {
            HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The literal markup between controls is added as LiteralControl children, so the divs
            // and their inline styles render exactly as written here.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div id=\"udiv1\" style=\"width: 100%; height: 25px; white-space: nowrap; padding-left: 2px; padding-top: 5px; text-align: center;\">\r\n        "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllblDep();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div id=\"udiv2\" style=\"width: 100%; height: 25px; white-space: nowrap; padding-left: 2px; text-align: center;\">\r\n        查找用户："));
            System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtUserNameCn();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlbtnByUser();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlbtnSelOnJobUsers();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl5 = this.@__BuildControlbtnBypost();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                \r\n    </div>\r\n    <div id=\"udiv3\" style=\"width: 100%; height: 100px; padding-left: 2px; overflow: auto;\">\r\n        "));
            System.Web.UI.WebControls.GridView @__ctrl6 = this.@__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.GridView @__ctrl7 = this.@__BuildControlCtrlGridUser();
            @__parser.AddParsedSubObject(@__ctrl7);
            // This larger chunk of markup between CtrlGridUser and CtrlGrid2 comes from the string
            // resource rather than an inline literal.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(14708, 316, false));
            System.Web.UI.WebControls.GridView @__ctrl8 = this.@__BuildControlCtrlGrid2();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div id=\"udiv6\" style=\"width: 100%; height: 25px; white-space: nowrap; padding-left: 2px; padding-top: 2px; text-align: center;\">\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl9 = this.@__BuildControlbtnClearSel();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" &nbsp;\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl10 = this.@__BuildControlbtnOk();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl11 = this.@__BuildControlbtnCancle();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        [DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.selectoptions_selectdeppostusermain_aspx @__ctrl) {
            // Culture is set up before any control is created, so later culture-dependent work
            // such as the Convert.ToString calls in the binding handlers uses it.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            // The head is added as a child before the form, so the head renders first in the page
            // output.
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closing markup after the form, taken from the string resource like the other
            // resource-based literals.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(15024, 671, true));
        }
        
        [DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Attaches the shared string resource loaded in the constructor; the resource-based
            // literals built next read their text from it.
            this.SetStringResourcePointer(global::ASP.selectoptions_selectdeppostusermain_aspx.@__stringResource, 0);
            // The page passes itself as the root, so every control built below becomes a
            // descendant of this page.
            this.@__BuildControlTree(this);
            // Registers the two wrapped paths cached by the constructor as file dependencies of
            // the current response.
            this.AddWrappedFileDependencies(global::ASP.selectoptions_selectdeppostusermain_aspx.@__fileDependencies);
            // Switches on request validation, so form, query string and cookie values are checked
            // when first read. Input that looks like markup then throws instead of reaching the
            // handlers.
            this.Request.ValidateInput();
        }
        
        [DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1845757037;
        }
        
        [DebuggerNonUserCode()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
