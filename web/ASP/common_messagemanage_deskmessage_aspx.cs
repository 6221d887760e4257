/*
 * Builds the server control tree for a desk-message management page: a head with title, stylesheet
 * and script blocks, then a form holding a delete button, a start/end date range, a filter
 * dropdown with a value box, a search button, a message GridView and a row of custom pager
 * buttons. FrameworkInitialize drives it: it points the page at the shared string resource, then
 * __BuildControlTree calls each __BuildControl helper, which creates a control, sets it up and
 * adds it to its parent in markup order. The event handlers wired here and the control fields
 * assigned here belong to the base class MessageManage_Index. The string resource and file
 * dependency list are computed by the first instance and kept in static fields for every later
 * instance.
 */
namespace ASP {
    using System;
    using System.Globalization;
    using System.Resources;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.HtmlControls;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using norviNia.EConsole.Common;
    using norviNia.EConsole.Business;
    using norviNia.EConsole.Entity;
    
    
    /// <summary>
    /// Page handler class for ~/Common/MessageManage/DeskMessage.aspx; it adds only control
    /// construction to MessageManage_Index, and serving a request runs through ProcessRequest
    /// below.
    /// </summary>
    public class common_messagemanage_deskmessage_aspx : global::MessageManage_Index, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has filled the two static fields below, so later
        /// constructors skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared string resource holding long literal markup; the resource-based literal controls
        /// read from it at an offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the files this page depends on, built once from the seven paths in the
        /// constructor and registered on every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        #line hidden
        
        /// <summary>
        /// Sets the page's virtual path on each instance, and on the first instance only loads the
        /// string resource and dependency list into the static fields.
        /// </summary>
        public common_messagemanage_deskmessage_aspx() {
            ((System.Web.UI.TemplateControl)(this)).AppRelativeVirtualPath = "~/Common/MessageManage/DeskMessage.aspx";
            // Only the first construction reaches the body; later ones reuse the stored static
            // values.
            if ((global::ASP.common_messagemanage_deskmessage_aspx.@__initialized == false)) {
                // The resource must be loaded before FrameworkInitialize hands it to
                // SetStringResourcePointer, or the literal markup could not be produced.
                global::ASP.common_messagemanage_deskmessage_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Seven entries: the page and its code file, the calendar user control and its
                // code file, and three script files included by the page.
                dependencies = new string[7];
                dependencies[0] = "~/Common/MessageManage/DeskMessage.aspx";
                dependencies[1] = "~/Common/MessageManage/DeskMessage.aspx.cs";
                dependencies[2] = "~/Common/UserControl/AspnetCalendar.ascx";
                dependencies[3] = "~/Common/UserControl/AspnetCalendar.ascx.cs";
                dependencies[4] = "~/JS/script.js";
                dependencies[5] = "~/JS/Calendar.js";
                dependencies[6] = "~/JS/GridControl.js";
                // The paths are wrapped once into the form AddWrappedFileDependencies expects.
                global::ASP.common_messagemanage_deskmessage_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both static values are in place, so the skip check never sees a
                // half-filled state.
                global::ASP.common_messagemanage_deskmessage_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the page title element whose only child is a literal holding the title text.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The title text is added as a parsed literal child, so it renders as the content of
            // the title element.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("桌面消息管理"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet link; the href is relative to the page location, two folders up,
        /// into the Css folder.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element, stores it in Head1 and fills it in order with the title, the
        /// stylesheet link, an opening script tag and four blocks of literal markup from the string
        /// resource.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Assigned before the children are added, so Head1 refers to the same head that ends
            // up in the tree.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Opens a client script element; the resource-based blocks that follow are rendered
            // straight after it inside the head.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n        "));
            // Each resource literal is read from the shared string resource at the first
            // argument's offset for the second argument's length; the four calls take adjacent
            // ranges, each starting where the previous one ends (28096 plus 285 gives 28381).
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(28096, 285, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(28381, 22264, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(50645, 1319, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(51964, 839, false));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the button that deletes the checked messages; its server click goes to the base
        /// class's btnDelete_Click.
        /// </summary>
        private System.Web.UI.WebControls.Button @__BuildControlbtnDelete() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDelete = @__ctrl;
            // The theme skin is applied before the explicit properties, so the ID, CSS class, text
            // and width set next win over the skin.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnDelete";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "删除所选消息";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100px");
            // The client script runs first; if CheckNo returns false the postback is cancelled and
            // btnDelete_Click never runs.
            @__ctrl.OnClientClick = "javascript:return CheckNo();";
            @__ctrl.Click += new System.EventHandler(this.btnDelete_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the start-date calendar user control and stores it in txtStartDate.
        /// </summary>
        private ASP.common_usercontrol_aspnetcalendar_ascx @__BuildControltxtStartDate() {
            ASP.common_usercontrol_aspnetcalendar_ascx @__ctrl;
            @__ctrl = new ASP.common_usercontrol_aspnetcalendar_ascx();
            this.txtStartDate = @__ctrl;
            // Lets the user control build its own child controls for this page before its ID and
            // width are set.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "txtStartDate";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("105px");
            return @__ctrl;
        }
        
        /// <summary>
        /// Same as the start-date control, stored in txtEndDate; both are 105px wide.
        /// </summary>
        private ASP.common_usercontrol_aspnetcalendar_ascx @__BuildControltxtEndDate() {
            ASP.common_usercontrol_aspnetcalendar_ascx @__ctrl;
            @__ctrl = new ASP.common_usercontrol_aspnetcalendar_ascx();
            this.txtEndDate = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "txtEndDate";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("105px");
            return @__ctrl;
        }
        
        /// <summary>
        /// First item of the filter dropdown; its value -1 stands apart from the three column-name
        /// values that follow.
        /// </summary>
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            // A selected value of -1 can be told from a real filter column, which is what sets it
            // apart from the other three items.
            @__ctrl.Value = "-1";
            @__ctrl.Text = "请选择过滤条件";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "SENDERNAME";
            @__ctrl.Text = "发送人姓名";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "SENDERDEPTNAME";
            @__ctrl.Text = "发送人部门名称";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "RECEIVERID";
            @__ctrl.Text = "接收人ID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the filter dropdown in a fixed order: the -1 prompt, then SENDERNAME,
        /// SENDERDEPTNAME and RECEIVERID, which match three of the grid's bound data fields.
        /// </summary>
        private void @__BuildControl__control4(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Builds the filter-type dropdown stored in drpFilterType; its items are added to its
        /// Items collection, not as child controls.
        /// </summary>
        private System.Web.UI.WebControls.DropDownList @__BuildControldrpFilterType() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.drpFilterType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "drpFilterType";
            // Without a selection the first added item, the -1 prompt, is the selected value.
            this.@__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the single-line text box for the filter value; it has no validator or length
        /// limit here.
        /// </summary>
        private System.Web.UI.WebControls.TextBox @__BuildControltxtValue() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtValue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtValue";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("140px");
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("20px");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the search button, whose click goes to the base class's btnQuery_Click.
        /// </summary>
        private System.Web.UI.WebControls.Button @__BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "搜  索";
            // The form's DefaultButton names this button, so pressing Enter in the form also runs
            // btnQuery_Click.
            @__ctrl.Click += new System.EventHandler(this.btnQuery_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Content of the grid's empty-data template: a red notice shown in place of the rows when
        /// the bound data has none.
        /// </summary>
        private void @__BuildControl__control9(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                <span style=\"color: #ff3333\">暂无桌面消息 </span>\r\n                            "));
        }
        
        /// <summary>
        /// Alternating rows get a light gray background and allow wrapping; plain rows get the
        /// white style set below.
        /// </summary>
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(247)), ((int)(247)));
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Footer style, mid gray with non-bold text.
        /// </summary>
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.Font.Bold = false;
        }
        
        /// <summary>
        /// Plain data rows: white background with centred cells; the message-content column
        /// overrides this with left alignment.
        /// </summary>
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Pager row style, mid gray with white borders.
        /// </summary>
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.BorderColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Header row: light blue background, bold, plus the GVHeader CSS class.
        /// </summary>
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(232)), ((int)(244)), ((int)(255)));
            @__ctrl.Font.Bold = true;
            @__ctrl.CssClass = "GVHeader";
        }
        
        /// <summary>
        /// Builds the per-row selection checkbox; each row gets its own instance from the template,
        /// all with the ID CheckBox_Sel inside their row.
        /// </summary>
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control18() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            // Ties the control to this page so URL resolution and binding run against it even
            // though it is created inside a template.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The ID is repeated in every row, so code finds a row's box with FindControl on that
            // row, not on the page.
            @__ctrl.ID = "CheckBox_Sel";
            return @__ctrl;
        }
        
        /// <summary>
        /// Item template body for the selection column: whitespace, the checkbox, whitespace.
        /// </summary>
        private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl1 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        /// <summary>
        /// Narrows the selection column header to 5% of the grid width.
        /// </summary>
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("5%");
        }
        
        /// <summary>
        /// Selection column: a template field whose rows hold a checkbox and whose header holds a
        /// select-all box.
        /// </summary>
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control16() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The build method runs once for each data row, creating a fresh checkbox inside that
            // row's container.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17), null);
            // The header is raw markup, not a server control: the chkAll input exists only in the
            // browser and its onclick calls the client function ckeckclick.
            @__ctrl.HeaderText = "<input name=\"chkAll\" type=\"checkbox\" id=\"chkAll\" onclick=\"ckeckclick()\" value=\"checkbox\">";
            this.@__BuildControl__control19(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Send-time column bound to SENDTIME.
        /// </summary>
        private System.Web.UI.WebControls.BoundField @__BuildControl__control20() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "SENDTIME";
            @__ctrl.HeaderText = "发送时间";
            // yy keeps only the last two digits of the year and HH is the 24-hour clock, so an
            // afternoon time shows its hour as 14, not 2.
            @__ctrl.DataFormatString = "{0:yy-MM-dd HH:mm:ss}";
            // The formatted time is written into the cell without HTML encoding.
            @__ctrl.HtmlEncode = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Sender-name column; this and the next two bound fields use the same column names as the
        /// filter dropdown values.
        /// </summary>
        private System.Web.UI.WebControls.BoundField @__BuildControl__control21() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "SENDERNAME";
            @__ctrl.HeaderText = "发送人姓名";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.BoundField @__BuildControl__control22() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "SENDERDEPTNAME";
            @__ctrl.HeaderText = "发送人部门名称";
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.BoundField @__BuildControl__control23() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "RECEIVERID";
            @__ctrl.HeaderText = "接收人ID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the label showing message content for one row; its text and tooltip are set when
        /// it is data-bound.
        /// </summary>
        private System.Web.UI.WebControls.Label @__BuildControl__control26() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbNR";
            // The handler runs each time the row is data-bound, filling the label from that row's
            // data item.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control26);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills one row's content label from the CONTEXT field of the current data item.
        /// </summary>
        public void @__DataBinding__control26(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            // The binding container is the row that holds the label; this value is not read again
            // further on.
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Tooltip gets the whole CONTEXT value; Convert.ToString turns null or DBNull into an
            // empty string.
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CONTEXT"), System.Globalization.CultureInfo.CurrentCulture);
            // Visible text is CONTEXT passed through StringUtil.CutString with 30, then
            // HTML-encoded, so markup in a message shows as text rather than running in the page.
            @__ctrl.Text = System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(norviNia.EConsole.Common.StringUtil.CutString(this.Eval("CONTEXT"), 30), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Item template body for the content column: whitespace, the lbNR label, whitespace.
        /// </summary>
        private void @__BuildControl__control25(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        private void @__BuildControl__control27(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("35%");
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Message-content column, built as a template so the label can show a cut-down text with
        /// the full text as tooltip.
        /// </summary>
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control24() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control25), null);
            @__ctrl.HeaderText = "消息内容";
            // Takes 35% of the width and aligns left, overriding the centred alignment of the row
            // style.
            this.@__BuildControl__control27(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the per-row delete image button.
        /// </summary>
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control30() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ImageButton1";
            @__ctrl.CausesValidation = false;
            // Inside a GridView a button with the Delete command raises RowDeleting for its own
            // row, handled by CtrlGrid_RowDeleting.
            @__ctrl.CommandName = "Delete";
            @__ctrl.ImageUrl = "~/Images/delet.gif";
            // The browser asks for confirmation first; choosing cancel makes the script return
            // false and no postback happens.
            @__ctrl.OnClientClick = "javascript:return confirm(\'您确认要删除吗?\');";
            return @__ctrl;
        }
        
        private void @__BuildControl__control29(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.ImageButton @__ctrl1 = this.@__BuildControl__control30();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        private void @__BuildControl__control31(System.Web.UI.WebControls.Style @__ctrl) {
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Dotted;
        }
        
        /// <summary>
        /// Delete column: a template field with no header cell, whose rows hold the delete image
        /// button.
        /// </summary>
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control28() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control29), null);
            // With ShowHeader false the HeaderText below is not shown in the header row.
            @__ctrl.ShowHeader = false;
            @__ctrl.HeaderText = "删除";
            // Gives the controls in this column a dotted border.
            this.@__BuildControl__control31(@__ctrl.ControlStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the seven grid columns in display order: selection, send time, sender name, sender
        /// department, receiver ID, content, delete.
        /// </summary>
        private void @__BuildControl__control15(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__ctrl1 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.BoundField @__ctrl2 = this.@__BuildControl__control20();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.BoundField @__ctrl3 = this.@__BuildControl__control21();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.BoundField @__ctrl4 = this.@__BuildControl__control22();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.BoundField @__ctrl5 = this.@__BuildControl__control23();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.TemplateField @__ctrl6 = this.@__BuildControl__control24();
            @__ctrl.Add(@__ctrl6);
            System.Web.UI.WebControls.TemplateField @__ctrl7 = this.@__BuildControl__control28();
            @__ctrl.Add(@__ctrl7);
        }
        
        /// <summary>
        /// Text for the grid's own pager in first, previous, next, last mode; the separate image
        /// buttons below the grid form another pager.
        /// </summary>
        private void @__BuildControl__control32(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            // This mode shows only the four text links, with no numbered page links.
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        private void @__BuildControl__control33(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Builds the message grid, stored in PageGrid, with explicit columns, styles, pager
        /// settings, and delete and row-bound handlers.
        /// </summary>
        private System.Web.UI.WebControls.GridView @__BuildControlPageGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.PageGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // A plain template, not bindable, since the empty-data notice uses no data.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control9));
            @__ctrl.ID = "PageGrid";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("98%");
            // Enables header-click sorting, which raises the grid's sorting event on postback.
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Parse("0px");
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(197)), ((int)(197)), ((int)(197)));
            // Each row's OID is kept in DataKeys, so the delete handler can tell which record the
            // clicked row shows by its row index.
            @__ctrl.DataKeyNames = new string[] {
                    "OID"};
            // Only the seven columns added below are shown, not one per field of the data source.
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.CssClass = "space-4";
            // Page size of 10 rows, used when the grid pages its data itself.
            @__ctrl.PageSize = 10;
            // The style helpers fill the grid's existing style objects in place; none of them
            // replaces a style object.
            this.@__BuildControl__control10(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control11(@__ctrl.FooterStyle);
            this.@__BuildControl__control12(@__ctrl.RowStyle);
            this.@__BuildControl__control13(@__ctrl.PagerStyle);
            this.@__BuildControl__control14(@__ctrl.HeaderStyle);
            // Columns are added after the styles; columns keep their own item and header styles on
            // top of these grid-wide ones.
            this.@__BuildControl__control15(@__ctrl.Columns);
            this.@__BuildControl__control32(@__ctrl.PagerSettings);
            this.@__BuildControl__control33(@__ctrl.EmptyDataRowStyle);
            // Delete clicks reach CtrlGrid_RowDeleting and each bound row passes through
            // PageGrid_RowDataBound, both base-class methods.
            @__ctrl.RowDeleting += new System.Web.UI.WebControls.GridViewDeleteEventHandler(this.CtrlGrid_RowDeleting);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.PageGrid_RowDataBound);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page position label; its starting text reads page 0 of 0 until other code
        /// replaces it.
        /// </summary>
        private System.Web.UI.WebControls.Label @__BuildControllblPageNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPageNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblPageNavigate";
            @__ctrl.Text = "当前第０页 / 总共０页";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("200px");
            return @__ctrl;
        }
        
        /// <summary>
        /// First-page button; all five pager image buttons send their clicks to
        /// btnPageButton_Click.
        /// </summary>
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnFirstPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            // The shared handler receives this button as sender, which is how it can tell the five
            // buttons apart.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnPriorPage() {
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
        
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnNextPage() {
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
        
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnLastPage() {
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
        
        /// <summary>
        /// Builds the plain HTML text input for a target page number; it is not a web control, so
        /// no skin is applied to it.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtGoToPage() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            // Its posted value is read on the server through txtGoToPage.Value.
            this.txtGoToPage = @__ctrl;
            @__ctrl.ID = "txtGoToPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "inputborder");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 40px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "onlynumber()");
            return @__ctrl;
        }
        
        /// <summary>
        /// Go-to-page button; it shares btnPageButton_Click with the four navigation buttons and
        /// pairs with the txtGoToPage input.
        /// </summary>
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnGotoPage() {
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
        
        /// <summary>
        /// Builds the form, stored in form1, adding literal markup and controls in order: delete
        /// button, start and end dates, filter dropdown, value box, search button, grid, page
        /// label, then the pager buttons and go-to input.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Names the search button as the Enter-key target for the whole form.
            @__ctrl.DefaultButton = "btnSearch";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opening markup of the form comes from the string resource; the ranges used in the
            // form continue straight on from those used in the head (51964 plus 839 gives 52803).
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(52803, 1328, false));
            System.Web.UI.WebControls.Button @__ctrl1 = this.@__BuildControlbtnDelete();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(54131, 840, false));
            ASP.common_usercontrol_aspnetcalendar_ascx @__ctrl2 = this.@__BuildControltxtStartDate();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td style=\"width: 200px;\">\r\n                                                结束时间："));
            ASP.common_usercontrol_aspnetcalendar_ascx @__ctrl3 = this.@__BuildControltxtEndDate();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(54971, 460, false));
            System.Web.UI.WebControls.DropDownList @__ctrl4 = this.@__BuildControldrpFilterType();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td style=\"width: 200px;\">\r\n                                                条 件 值："));
            System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControltxtValue();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            </td>\r\n                                            <td style=\"width: 258px;\">\r\n                                                "));
            System.Web.UI.WebControls.Button @__ctrl6 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Literals built with true as the last argument are passed that flag; those with false
            // are passed false.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(55431, 396, true));
            System.Web.UI.WebControls.GridView @__ctrl7 = this.@__BuildControlPageGrid();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(55827, 375, true));
            System.Web.UI.WebControls.Label @__ctrl8 = this.@__BuildControllblPageNavigate();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.ImageButton @__ctrl9 = this.@__BuildControlbtnFirstPage();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                        "));
            System.Web.UI.WebControls.ImageButton @__ctrl10 = this.@__BuildControlbtnPriorPage();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            System.Web.UI.WebControls.ImageButton @__ctrl11 = this.@__BuildControlbtnNextPage();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            System.Web.UI.WebControls.ImageButton @__ctrl12 = this.@__BuildControlbtnLastPage();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;跳转到第\r\n                        "));
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl13 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;页&nbsp;"));
            System.Web.UI.WebControls.ImageButton @__ctrl14 = this.@__BuildControlbtnGotoPage();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        \r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page's top-level tree: html start, head, body with the form, closing tags,
        /// appended to the page in that order.
        /// </summary>
        private void @__BuildControlTree(common_messagemanage_deskmessage_aspx @__ctrl) {
            // Culture is set up before any control is created, so the unit parses and other
            // culture-aware steps below use it.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opening html element with the XHTML namespace, written as a plain literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs as the page is set up for a request, before its lifecycle events; the order of the
        /// steps here matters.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before the tree is built, because the resource-based literals created
            // there read from this resource.
            this.SetStringResourcePointer(global::ASP.common_messagemanage_deskmessage_aspx.@__stringResource, 0);
            // Creates every control and wires every event handler before the page's init and load
            // stages run.
            this.@__BuildControlTree(this);
            // Registers the seven file dependencies read in the constructor with this page
            // instance.
            this.AddWrappedFileDependencies(global::ASP.common_messagemanage_deskmessage_aspx.@__fileDependencies);
            // Turns on ASP.NET request validation, so posted form values, query strings and
            // cookies that look like markup raise an error when read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Fixed number identifying this page type; the page framework uses it to check that posted
        /// view state belongs to this page.
        /// </summary>
        public override int GetTypeHashCode() {
            return 1341229123;
        }
        
        /// <summary>
        /// IHttpHandler entry point; it passes the context to the base page, which runs the whole
        /// page lifecycle and writes the response.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
