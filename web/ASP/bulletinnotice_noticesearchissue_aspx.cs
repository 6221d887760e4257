/*
 * Builds and renders the control tree for a search page over published notices. The page has a
 * head whose title and inline content come from a shared string resource, a form holding a
 * ScriptManager, a search bar with a title box, two date boxes and a query button, and a paged
 * GridView with a custom pager under it. FrameworkInitialize points the page at the string
 * resource, which the first constructor call loads into static fields. It then runs
 * __BuildControlTree, whose builder methods each create one control, assign it to the matching
 * field of the base page and nest its children in markup order. Per-row binding handlers fill the
 * title, date and link cells, and all five pager image buttons route to one shared click handler.
 */
namespace ASP {
    using System;
    using System.Collections.Specialized;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// Page handler for ~/BulletinNotice/NoticeSearchIssue.aspx. The builders below assign fields
    /// such as Head1, CtrlGrid and txtTitle and wire handlers such as QueryWatch_Click, all of
    /// which must exist on the base page PersonalAssistant_NoticeSearchIssue for this class to
    /// compile.
    /// </summary>
    public class bulletinnotice_noticesearchissue_aspx : global::PersonalAssistant_NoticeSearchIssue, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true at the end of the first constructor run, so the string resource and the
        /// dependency list are built once and shared by later instances.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource. Every CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString call reads a slice of it by offset and length, so those number
        /// pairs only make sense against this resource.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two dependency paths, built once in the constructor and handed to
        /// AddWrappedFileDependencies on each request.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public bulletinnotice_noticesearchissue_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/BulletinNotice/NoticeSearchIssue.aspx";
            if ((bulletinnotice_noticesearchissue_aspx.@__initialized == false)) {
                bulletinnotice_noticesearchissue_aspx.@__stringResource = this.ReadStringResource();
                // The markup file and its code file are both listed, so a change to either one is
                // tracked through the response's file dependencies.
                dependencies = new string[2];
                dependencies[0] = "~/BulletinNotice/NoticeSearchIssue.aspx";
                dependencies[1] = "~/BulletinNotice/NoticeSearchIssue.aspx.cs";
                bulletinnotice_noticesearchissue_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                bulletinnotice_noticesearchissue_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("已发布通知公告"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on the head renders through __RenderHead1, so anything inside the head
            // comes from that method rather than from the head's default rendering of its
            // children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head contents in a fixed order: the title control, a resource slice, the base
        /// page's InCustomBrowse value, then a second resource slice. InCustomBrowse is written
        /// as-is, so its text becomes part of the head markup between the two slices.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Controls[0] is the title added in __BuildControlHead1. Inserting another child ahead
            // of it would change what renders here.
            parameterContainer.Controls[0].RenderControl(@__w);
            // The offset and length select a range of the shared resource. The last argument is
            // the library's ASCII-only flag, which is true for this slice and false for the next
            // one.
            this.WriteUTF8ResourceString(@__w, 37777, 457, true);
            @__w.Write(this.InCustomBrowse);
            this.WriteUTF8ResourceString(@__w, 38234, 1265, false);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            // Emits the client-side PageMethods proxy, so page script can call static methods on
            // the page class that are marked as web methods.
            @__ctrl.EnablePageMethods = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel1 = @__ctrl;
            // The stylesheet theme's skin is applied before the properties below, so any property
            // set explicitly here overrides the skin's value. Every builder that calls
            // ApplyStyleSheetSkin keeps this order.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel1";
            @__ctrl.CssClass = "SearchPanelNoCursor";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(28D, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The panel's only child is a literal drawn from the resource slice at this offset and
            // length.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(39499, 857, false));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtTitle() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtTitle = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTitle";
            @__ctrl.CssClass = "TEXT";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtStartTime() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtStartTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtStartTime";
            // The attributes set next stop typing: returning false from onkeydown cancels each key
            // press, so the value changes only through script such as ShowDateControl, which runs
            // on click. CheckDateByText runs when focus leaves the box.
            @__ctrl.CssClass = "TEXT";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "CheckDateByText(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onClick", "ShowDateControl(this);");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtEndTime() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtEndTime = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtEndTime";
            // Same settings as txtStartTime. The literal between the two boxes places the
            // separator 至 (to) between start and end.
            @__ctrl.CssClass = "TEXT";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "CheckDateByText(this)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onClick", "ShowDateControl(this);");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlQueryWatch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.QueryWatch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.ID = "QueryWatch";
            @__ctrl.Text = "查  询";
            @__ctrl.OnClientClick = "javascript:return CheckUserInfo();";
            @__ctrl.Click += new System.EventHandler(this.QueryWatch_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel2() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel2";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(40356, 705, false));
            System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControltxtTitle();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(41061, 421, false));
            System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtStartTime();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closes the start-date paragraph, adds a 6px spacer paragraph, and opens the
            // paragraph that holds 至 before the end-date box.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</p>\r\n                        <p style=\"width: 6px; float: left;\">\r\n                        </p>\r\n                        <p style=\"float: left;\">\r\n                            &nbsp; 至 &nbsp;&nbsp;"));
            System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControltxtEndTime();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(41482, 403, true));
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlQueryWatch();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(41885, 511, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel5() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel5 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel5";
            @__ctrl.CssClass = "SearchPanelNoCursor";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(28D, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(42396, 849, false));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                <span class=\"GVEmptyTemplate\">没有已发布通知公告信息</span>\r\n                            "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Every second row gets GVAlertRow and allows wrapping. All other rows use GVRow from
            // the row-style builder.
            @__ctrl.CssClass = "GVAlertRow";
            @__ctrl.Wrap = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Footer colours are given as RGB byte values. The foreground matches the default row
            // style's foreground.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Default row style: centred cells using the same foreground as the footer. The title
            // column's item style overrides the alignment to left.
            @__ctrl.CssClass = "GVRow";
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Header rows take the GVHeader class.
            @__ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Centres the empty-data message both horizontally and vertically in its row.
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control10() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Oid";
            @__ctrl.HeaderText = "OID";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControl__control13() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Label1";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control13);
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs for each row as the label binds. The full title goes into ToolTip only when the
        /// page has a current data item. Text always gets the title passed to CutString with 70,
        /// and the result is HTML-encoded before display.
        /// </summary>
        public void @__DataBinding__control13(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer BindingContainer = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            if ((this.Page.GetDataItem() != null)) {
                @__ctrl.ToolTip = System.Convert.ToString(this.Eval("title"), System.Globalization.CultureInfo.CurrentCulture);
            }
            // Eval("title").ToString() is called here unconditionally, outside the data-item check
            // above.
            @__ctrl.Text = System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.CutString(this.Eval("title").ToString(), 70), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.Collections.Specialized.IOrderedDictionary @__ExtractValues__control12(System.Web.UI.Control @__container) {
            System.Collections.Specialized.IOrderedDictionary @__ctrl;
            System.Web.UI.WebControls.Label Label1 = ((System.Web.UI.WebControls.Label)(@__container.FindControl("Label1")));
            @__ctrl = new System.Collections.Specialized.OrderedDictionary();
            if ((Label1 != null)) {
                @__ctrl["title"] = Label1.ToolTip;
            }
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // The header widths of the three visible columns are 70, 15 and 15 percent, which add
            // up to the grid's full width.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(70D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Left-aligns title cells, overriding the centred alignment of the default row style.
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control11() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control12), new System.Web.UI.ExtractTemplateValuesMethod(this.@__ExtractValues__control12));
            @__ctrl.HeaderText = "通知公告标题";
            this.@__BuildControl__control14(@__ctrl.HeaderStyle);
            this.@__BuildControl__control15(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControl__control18() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Label8";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control18);
            return @__ctrl;
        }
        
        /// <summary>
        /// Per-row date binding. ToolTip gets CreateDate converted with the current culture, while
        /// Text uses the format {0:yy-MM-dd HH:mm}: two-digit year, month and day, then hour on a
        /// 24-hour clock and minutes.
        /// </summary>
        public void @__DataBinding__control18(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer BindingContainer = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CreateDate"), System.Globalization.CultureInfo.CurrentCulture);
            @__ctrl.Text = System.Convert.ToString(this.Eval("CreateDate", "{0:yy-MM-dd HH:mm}"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                     "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Header width of the date column, 15 percent.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Centres the date in each row.
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control16() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17), null);
            @__ctrl.HeaderText = "创建时间";
            this.@__BuildControl__control19(@__ctrl.HeaderStyle);
            this.@__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control23() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(4, 3);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                        <a href=\"#\" onclick=\"OpenUserModelDialogs(\'");
            @__ctrl.SetStaticString(1, "\',\'");
            @__ctrl.SetStaticString(2, "\',\'");
            @__ctrl.SetStaticString(3, "\')\"\r\n                                            target=\"_self\">查 看</a>\r\n                                    ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control23);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the three slots for each row, converting each value with the current culture. The
        /// values land between the single quotes of the onclick call as they are. They are looked
        /// up as OID, PROCESSOID and CREATEDATE, while other columns use Oid and CreateDate.
        /// </summary>
        public void @__DataBind__control23(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer BindingContainer = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("OID"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.Eval("PROCESSOID"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("CREATEDATE"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control22(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control23();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control24(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Header width of the action column, 15 percent.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control25(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control21() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22), null);
            @__ctrl.HeaderText = "操作";
            this.@__BuildControl__control24(@__ctrl.HeaderStyle);
            this.@__BuildControl__control25(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.TemplateField @__ctrl3 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.TemplateField @__ctrl4 = this.@__BuildControl__control21();
            @__ctrl.Add(@__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control26(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Pager row has no border, consistent with the grid's 0px border.
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.CssClass = "GVBody";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.PageSize = 10;
            @__ctrl.AllowPaging = true;
            this.@__BuildControl__control4(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control5(@__ctrl.FooterStyle);
            this.@__BuildControl__control6(@__ctrl.RowStyle);
            this.@__BuildControl__control7(@__ctrl.HeaderStyle);
            this.@__BuildControl__control8(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control9(@__ctrl.Columns);
            this.@__BuildControl__control26(@__ctrl.PagerStyle);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblPageNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPageNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPageNavigate";
            @__ctrl.Text = "当前第0页 / 总共0页";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(240D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnFirstPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnPriorPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnPriorPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnPriorPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnNextPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnNextPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnNextPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnLastPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnLastPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnLastPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtGoToPage() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtGoToPage = @__ctrl;
            @__ctrl.ID = "txtGoToPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TEXT");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 40px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnGotoPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnGotoPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnGotoPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlCustomPager() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CustomPager = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "float: left; width: 100%;");
            @__ctrl.ID = "CustomPager";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "right");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllblPageNavigate();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.ImageButton @__ctrl2 = this.@__BuildControlbtnFirstPage();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                            "));
            System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlbtnPriorPage();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                            "));
            System.Web.UI.WebControls.ImageButton @__ctrl4 = this.@__BuildControlbtnNextPage();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                            "));
            System.Web.UI.WebControls.ImageButton @__ctrl5 = this.@__BuildControlbtnLastPage();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp; 跳转到第"));
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl6 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp; 页&nbsp;"));
            System.Web.UI.WebControls.ImageButton @__ctrl7 = this.@__BuildControlbtnGotoPage();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;&nbsp;\r\n                        "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel6() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel6 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel6";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(330D, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(43245, 364, true));
            System.Web.UI.WebControls.GridView @__ctrl1 = this.@__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2 = this.@__BuildControlCustomPager();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(43609, 482, true));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.ScriptManager @__ctrl1 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(44091, 453, false));
            System.Web.UI.WebControls.Panel @__ctrl2 = this.@__BuildControlPanel1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Panel @__ctrl3 = this.@__BuildControlPanel2();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Panel @__ctrl4 = this.@__BuildControlPanel5();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Panel @__ctrl5 = this.@__BuildControlPanel6();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n     <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCss(\"../\",\"Main.css\");\r\n     </script>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(bulletinnotice_noticesearchissue_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(bulletinnotice_noticesearchissue_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(bulletinnotice_noticesearchissue_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 287157180;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
