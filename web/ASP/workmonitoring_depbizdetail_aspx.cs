/*
 * Builds the control tree and head markup for a page that lists workflow items for one department
 * in a sortable grid. The grid has search, return and custom paging controls, plus per-row
 * suspend, resume, cancel and delete links. The constructor loads a string resource and a
 * file-dependency list once per type into static fields. FrameworkInitialize then points the page
 * at that resource and calls __BuildControlTree, which nests the head, form, search panel, grid
 * and pager builders in render order. Each builder stores its control in a field of the base page
 * and wires clicks, row events and per-row data binding to handlers on that base page.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page handler for ~/WorkMonitoring/DepBizDetail.aspx. It inherits the controls' fields and
    /// event handlers from WorkMonitoring_DepBizDetail and only assembles and wires them, so
    /// behaviour changes belong in the base page.
    /// </summary>
    public class workmonitoring_depbizdetail_aspx : global::WorkMonitoring_DepBizDetail, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true once the first instance has filled __stringResource and __fileDependencies.
        /// Later instances skip that work and reuse the static values.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Shared block of page markup that FrameworkInitialize hands to SetStringResourcePointer.
        /// Every WriteUTF8ResourceString and CreateResourceBasedLiteralControl call below reads a
        /// slice of it by offset and length.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Wrapped form of the page and code-behind paths. It is attached to each instance in
        /// FrameworkInitialize so that a change to either file invalidates the compiled page.
        /// </summary>
        private static object __fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public workmonitoring_depbizdetail_aspx() {
            string[] dependencies;
            // Sets the app-relative path before the static setup, so the page knows its own
            // location when it resolves ~ URLs such as the pager images.
            this.AppRelativeVirtualPath = "~/WorkMonitoring/DepBizDetail.aspx";
            // Guard for the one-time setup. Once __initialized is true, every later construction
            // reuses the static resource and dependency list instead of reading them again.
            if ((global::ASP.workmonitoring_depbizdetail_aspx.__initialized == false)) {
                // Reads the page's string resource once. The offsets used by the render and
                // literal methods below are positions inside this block.
                global::ASP.workmonitoring_depbizdetail_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string [2];
                dependencies[0] = "~/WorkMonitoring/DepBizDetail.aspx";
                dependencies[1] = "~/WorkMonitoring/DepBizDetail.aspx.cs";
                // Converts the two paths into the framework's wrapped dependency form.
                // AddWrappedFileDependencies in FrameworkInitialize expects this form.
                global::ASP.workmonitoring_depbizdetail_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so the flag only turns true after both static fields hold their
                // values.
                global::ASP.workmonitoring_depbizdetail_aspx.__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The title is a single literal child, so changing the page title means changing only
            // this string.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("流转监控"));
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Publishes the head on the base page's Head1 field before it is filled, so
            // code-behind can reach it, for example to add styles or scripts.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            // The title must be the head's first child because __RenderHead1 renders Controls[0]
            // explicitly before it writes anything else.
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            // After this call the head renders through __RenderHead1 instead of its default child
            // rendering, so any control added to the head later must be rendered there explicitly
            // to appear.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHead1));
            return @__ctrl;
        }

        /// <summary>
        /// Render delegate for the head. It writes the title, then interleaves fixed script blocks
        /// from the string resource with values read from NewAssistant at render time, so those
        /// values are read fresh on every request.
        /// </summary>
        private void __RenderHead1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // parameterContainer is the head itself. Index 0 is the title added in
            // __BuildControlHead1, and changing that child order would render the wrong control
            // here.
            parameterContainer.Controls[0].RenderControl(__w);
            // Writes a resource slice given by offset and length. The last argument tells the
            // writer whether the slice is plain ASCII; false here means it may hold non-ASCII
            // text.
            this.WriteUTF8ResourceString(@__w, 13102, 719, false);
            // Chooses between two script bodies at render time. With NewAssistant.newui set, an
            // inline call is written; otherwise a stored resource block is written instead.
            if (global::NewAssistant.newui) {
                
                // Starts a script call to wkcomm_showprocui with vRecordOid, the text wkmonitor
                // and 0. The call is finished by the next two writes, so the three writes must
                // stay together and in order.
                __w.Write("\r\n                var ret = wkcomm_showprocui(vRecordOid, \'wkmonitor\', 0 /* 业务信息始终在新窗口中查看 */, ");
                
                // Inserts NewAssistant.n_isInECOS as the call's last argument. Its text form lands
                // directly in the script, so it must render as a valid script value.
                __w.Write(global::NewAssistant.n_isInECOS);
                
                // Closes the call. When the script's ret is not null, refreshme() runs.
                __w.Write(");\r\n                if (ret != null)\r\n                    refreshme();\r\n                ");
                
            }
            else {
                // Fallback script body used when NewAssistant.newui is false.
                this.WriteUTF8ResourceString(@__w, 13821, 362, true);
            }
            // Next fixed block, written in both branches. Each following block ends where one
            // NewAssistant.nEnableAllCovering value is inserted.
            this.WriteUTF8ResourceString(@__w, 14183, 719, true);
            
            // nEnableAllCovering is written four times, each between two resource blocks. Every
            // copy lands wherever the surrounding block left off, so the offsets and the writes
            // must stay paired.
            __w.Write(global::NewAssistant.nEnableAllCovering);
            
            this.WriteUTF8ResourceString(@__w, 14902, 464, true);
            
            __w.Write(global::NewAssistant.nEnableAllCovering);
            
            this.WriteUTF8ResourceString(@__w, 15366, 463, true);
            
            __w.Write(global::NewAssistant.nEnableAllCovering);
            
            // This slice is written with the ASCII flag false, unlike its neighbours.
            this.WriteUTF8ResourceString(@__w, 15829, 514, false);
            
            __w.Write(global::NewAssistant.nEnableAllCovering);
            
            // Last write for the head. The leading quote closes a script string holding the
            // nEnableAllCovering value, which is then compared with "1". For example, a value of 1
            // yields "1" == "1", so coverDocBody2("../") runs; the literal also closes the
            // function and the </script> element.
            __w.Write("\" == \"1\")\r\n            coverDocBody2(\"../\");\r\n        return true;\r\n    }\r\n    </script>\r\n");
            
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtReason() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            // Assigned to the field before returning, so the base page can read txtReason once the
            // control tree is built.
            this.txtReason = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "txtReason";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblDepName() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDepName = @__ctrl;
            // Applies the page's stylesheet theme skin first, so the ID and Text set just after
            // override any values the skin gives.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDepName";
            @__ctrl.Text = "Label";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtName";
            // TEXT is a stylesheet class name. It is set after the skin, so it wins over a skinned
            // CssClass.
            @__ctrl.CssClass = "TEXT";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "-1";
            @__ctrl.Selected = true;
            @__ctrl.Text = "全部";
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option value 0 (一般).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "一般";
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option value 1 (紧急).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option value 2 (非常紧急).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "非常紧急";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control3(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control4();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control5();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control6();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control7();
            @__ctrl.Add(__ctrl4);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList __BuildControlddlWorkImportance() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlWorkImportance = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlWorkImportance";
            // Sets the font to 9 points explicitly, overriding any size from the skin applied
            // above.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            // Adds the four options to this list's own Items collection after the skin and styling
            // steps.
            this.__BuildControl__control3(@__ctrl.Items);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "搜　索";
            // Clicking posts back and runs btnQuery_Click on the base page. That handler is
            // expected to read txtName and ddlWorkImportance.
            @__ctrl.Click += new System.EventHandler(this.btnQuery_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "返  回";
            // Clicking posts back to btnReturn_Click on the base page.
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllbDesc() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbDesc";
            @__ctrl.Text = "Label";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control8(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Static markup only; no data binding happens inside the empty-data template.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        <span class=\"GVEmptyTemplate\">无工作</span>\r\n                    "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVAlertRow";
            @__ctrl.Wrap = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 204, 204);
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVRow";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVHeader";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control14(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.CssClass = "GVEmptyRow";
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control19() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The ID is unique per row only inside that row's naming container, so row code must
            // use FindControl on the row rather than a page field.
            @__ctrl.ID = "hySubject";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control18(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.HyperLink __ctrl1 = this.__BuildControl__control19();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.Wrap = false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control17() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The build method is called once per row container. The second argument is null, so
            // this template has no two-way data extraction.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control18), null);
            @__ctrl.HeaderText = "工作主题";
            this.__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control23() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            // 2 static parts and 1 bound part. Changing these counts requires matching
            // SetStaticString and SetDataBoundString indexes.
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                            ");
            // The bound slot is filled only when the row is data-bound. On postback without
            // rebinding, the literal keeps its saved text.
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control23);
            return @__ctrl;
        }
        
        /// <summary>
        /// Data-binding handler for the initiator cell, run once per row during the grid's
        /// DataBind.
        /// </summary>
        public void __DataBind__control23(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Eval reads CreatUserName from the current row's data item and converts it with the
            // current culture. A missing field makes Eval throw, so the data source must provide
            // this column name exactly.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("CreatUserName"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control22(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control23();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control24(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control21() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control22), null);
            @__ctrl.HeaderText = "发起人";
            this.__BuildControl__control24(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control27() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control27);
            return @__ctrl;
        }
        
        /// <summary>
        /// Binds the start-time cell. STARTTIME is converted with the current culture, so a date
        /// value is shown in the request culture's format.
        /// </summary>
        public void __DataBind__control27(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("STARTTIME"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control26(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control27();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control28(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control25() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control26), null);
            @__ctrl.HeaderText = "发起时间";
            this.__BuildControl__control28(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control31() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control31);
            return @__ctrl;
        }
        
        /// <summary>
        /// Binds the category cell from DepCatalogName, converted with the current culture.
        /// </summary>
        public void __DataBind__control31(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("DepCatalogName"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control30(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control31();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control32(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control29() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control30), null);
            @__ctrl.HeaderText = "所属分类";
            this.__BuildControl__control32(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControl__control35() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPerformers";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control34(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControl__control35();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control36(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Wrap = false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control37(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control33() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control34), null);
            @__ctrl.HeaderText = "当前处理人";
            this.__BuildControl__control36(@__ctrl.HeaderStyle);
            this.__BuildControl__control37(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control40() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hlState";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control39(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.HyperLink __ctrl1 = this.__BuildControl__control40();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control41(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control38() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control39), null);
            @__ctrl.HeaderText = "状态";
            this.__BuildControl__control41(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton __BuildControl__control44() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnCancel";
            // Starts hidden. None of this class's code makes it visible.
            @__ctrl.Visible = false;
            // Posting back from this link skips page validation, so a filled-in search box or
            // other validators cannot block the command.
            @__ctrl.CausesValidation = false;
            // The RowCommand handler tells the four action links apart only by this name, so it
            // must match the name the handler checks exactly.
            @__ctrl.CommandName = "CancelProc";
            @__ctrl.Text = "中止";
            // Binding runs per row and stamps that row's process id onto the link.
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control44);
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the cancel link's argument to PROCESSOID for its row. If a row has a null
        /// PROCESSOID, Convert.ToString gives an empty string, and the command then carries an
        /// empty argument.
        /// </summary>
        public void __DataBinding__control44(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("PROCESSOID"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton __BuildControl__control45() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnSuspend";
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "SuspendProc";
            @__ctrl.Text = "暂停";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control45);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same per-row PROCESSOID stamping for the 暂停 link, whose CommandName is SuspendProc.
        /// </summary>
        public void __DataBinding__control45(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("PROCESSOID"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton __BuildControl__control46() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnResume";
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "ResumeProc";
            @__ctrl.Text = "恢复";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control46);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same per-row PROCESSOID stamping for the 恢复 link, whose CommandName is ResumeProc.
        /// </summary>
        public void __DataBinding__control46(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("PROCESSOID"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton __BuildControl__control47() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnDelete";
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "DeleteProc";
            @__ctrl.Text = "删除";
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBinding__control47);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same per-row PROCESSOID stamping for the 删除 link, whose CommandName is DeleteProc.
        /// </summary>
        public void __DataBinding__control47(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.IDataItemContainer Container;
            Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            @__ctrl.CommandArgument = System.Convert.ToString(this.Eval("PROCESSOID"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control43(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton __ctrl1 = this.__BuildControl__control44();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton __ctrl2 = this.__BuildControl__control45();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton __ctrl3 = this.__BuildControl__control46();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton __ctrl4 = this.__BuildControl__control47();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control48(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control42() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control43), null);
            @__ctrl.HeaderText = "操作";
            this.__BuildControl__control48(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control16(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField __ctrl1 = this.__BuildControl__control17();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.TemplateField __ctrl2 = this.__BuildControl__control21();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.TemplateField __ctrl3 = this.__BuildControl__control25();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.TemplateField __ctrl4 = this.__BuildControl__control29();
            @__ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.TemplateField __ctrl5 = this.__BuildControl__control33();
            @__ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.TemplateField __ctrl6 = this.__BuildControl__control38();
            @__ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.TemplateField __ctrl7 = this.__BuildControl__control42();
            @__ctrl.Add(__ctrl7);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView __BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            // Assigned before the styles and columns are added, so the base page's CtrlGrid field
            // refers to the complete grid once building ends.
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Plain template builder: the empty-data content has no bindings to extract.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control8));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.CssClass = "GvBody";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(98, System.Web.UI.WebControls.UnitType.Percentage);
            // Sorting is on, so clicking a header posts a sort event. No Sorting handler is
            // attached here, and template columns without a SortExpression show plain header text.
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
            // Turned off so only the seven template columns appear. Data source fields are not
            // turned into extra columns.
            @__ctrl.AutoGenerateColumns = false;
            // PageSize is 15 rows. The built-in pager settings only matter if paging is turned on
            // for the grid, which this method does not do; the CustomPager div below carries
            // separate page buttons.
            @__ctrl.PageSize = 15;
            // Style helpers are applied in this order to the alternating, footer, row, pager,
            // header and empty-data styles. Each writes into the grid's own style object, not a
            // copy.
            this.__BuildControl__control9(@__ctrl.AlternatingRowStyle);
            this.__BuildControl__control10(@__ctrl.FooterStyle);
            this.__BuildControl__control11(@__ctrl.RowStyle);
            this.__BuildControl__control12(@__ctrl.PagerStyle);
            this.__BuildControl__control13(@__ctrl.HeaderStyle);
            this.__BuildControl__control14(@__ctrl.PagerSettings);
            this.__BuildControl__control15(@__ctrl.EmptyDataRowStyle);
            // Columns are added last, after the styles, into the grid's Columns collection.
            this.__BuildControl__control16(@__ctrl.Columns);
            // CtrlGrid_RowDataBound on the base page runs after each row binds, once every per-row
            // literal and link above has its bound value.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            // All four action links route here through their CommandName, with PROCESSOID as
            // CommandArgument.
            @__ctrl.RowCommand += new System.Web.UI.WebControls.GridViewCommandEventHandler(this.CtrlGrid_RowCommand);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblPageNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPageNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPageNavigate";
            @__ctrl.Text = "第0页 / 共0页";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(240, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnFirstPage";
            // The shared click handler branches on this value, so it must match the value the
            // handler compares against exactly.
            @__ctrl.CommandArgument = "first";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            // ImageButton clicks use ImageClickEventHandler, which also reports the click
            // coordinates; the shared handler gets them too.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnPriorPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnPriorPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnPriorPage";
            @__ctrl.CommandArgument = "previous";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnNextPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnNextPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnNextPage";
            @__ctrl.CommandArgument = "next";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnLastPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnLastPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnLastPage";
            @__ctrl.CommandArgument = "last";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControltxtGoToPage() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtGoToPage = @__ctrl;
            // The ID also becomes the posted field name, so the Goto handler reads the typed page
            // from this control after postback.
            @__ctrl.ID = "txtGoToPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TEXT");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 20px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "onlynumber()");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnGotoPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnGotoPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnGotoPage";
            @__ctrl.CommandArgument = "Goto";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlhidPageCount() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidPageCount = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidPageCount";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 10px");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlhidPageNumber() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidPageNumber = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidPageNumber";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 10px");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlCustomPager() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CustomPager = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "pager");
            @__ctrl.ID = "CustomPager";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            // The label goes first, so the page text sits to the left of the navigation buttons.
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControllblPageNavigate();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl2 = this.__BuildControlbtnFirstPage();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl3 = this.__BuildControlbtnPriorPage();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl4 = this.__BuildControlbtnNextPage();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl5 = this.__BuildControlbtnLastPage();
            @__parser.AddParsedSubObject(__ctrl5);
            // The literal between the last-page button and the input supplies the surrounding 跳转到第
            // … 页 text, so the input reads as "go to page N".
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;跳转到第\r\n                    "));
            System.Web.UI.HtmlControls.HtmlInputText __ctrl6 = this.__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;页&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton __ctrl7 = this.__BuildControlbtnGotoPage();
            @__parser.AddParsedSubObject(__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            // Hidden fields are added last. They render as hidden inputs inside the pager div and
            // take no visible space.
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl8 = this.__BuildControlhidPageCount();
            @__parser.AddParsedSubObject(__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl9 = this.__BuildControlhidPageNumber();
            @__parser.AddParsedSubObject(__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlCheckRight() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CheckRight = @__ctrl;
            @__ctrl.ID = "CheckRight";
            @__ctrl.Visible = true;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Static markup from the string resource that opens the filter panel before the search
            // box. The slice is flagged as non-ASCII.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(16343, 784, false));
            System.Web.UI.WebControls.TextBox __ctrl1 = this.__BuildControltxtName();
            @__parser.AddParsedSubObject(__ctrl1);
            // Literal label 工作紧急程度 placed just before the importance list.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    <strong>工作紧急程度：</strong>"));
            System.Web.UI.WebControls.DropDownList __ctrl2 = this.__BuildControlddlWorkImportance();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.Button __ctrl3 = this.__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp; &nbsp;\r\n                                                    "));
            System.Web.UI.WebControls.Button __ctrl4 = this.__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(__ctrl4);
            // Static markup after the return button, read from the resource and flagged as ASCII,
            // leading to the lbDesc label.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17127, 547, true));
            System.Web.UI.WebControls.Label __ctrl5 = this.__BuildControllbDesc();
            @__parser.AddParsedSubObject(__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n                "));
            // The grid follows the filter area, which the literal before this closes with a
            // </div>.
            System.Web.UI.WebControls.GridView __ctrl6 = this.__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            // The custom pager follows the grid inside the same div, so hiding CheckRight also
            // hides the pager.
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl7 = this.__BuildControlCustomPager();
            @__parser.AddParsedSubObject(__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // lmtmaychanged is plain markup, not a server control. It starts at 0 and posts with
            // the form, but no field on the page points to it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <input id=\"lmtmaychanged\" name=\"lmtmaychanged\" type=\"hidden\" value=\"0\" />\r\n    "));
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl1 = this.__BuildControltxtReason();
            @__parser.AddParsedSubObject(__ctrl1);
            // Resource markup that opens the page header area and leads into the department label.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17674, 453, false));
            System.Web.UI.WebControls.Label __ctrl2 = this.__BuildControllblDepName();
            @__parser.AddParsedSubObject(__ctrl2);
            // Closes the header line after lblDepName and opens a div fixed at 430 pixels high
            // with overflow auto. Everything inside CheckRight scrolls within that box.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    >> 运行业务\r\n                </p>\r\n            </div>\r\n        </div>\r\n        <div style=\"height: 430px; overflow: auto;\">\r\n            "));
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl3 = this.__BuildControlCheckRight();
            @__parser.AddParsedSubObject(__ctrl3);
            // After the content, adds a client call LoadCss("../","Main.css"), then closes the
            // form's content.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        </div>\r\n\r\n        <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCss(\"../\",\"Main.css\");\r\n        </script>\r\n\r\n    "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.workmonitoring_depbizdetail_aspx @__ctrl) {
            // Culture is set before any child control is built, so culture-sensitive values set
            // during building follow the request culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Outer markup up to <html> is a plain literal. The head and form are the only
            // server-side children of the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControlHead1();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"auto\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, before any control is created.
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, because CreateResourceBasedLiteralControl reads
            // slices of this resource while the tree is built. Without it, those literals have no
            // text to read.
            base.SetStringResourcePointer(global::ASP.workmonitoring_depbizdetail_aspx.__stringResource, 0);
            // Builds the whole tree onto this instance. After this call the base page's control
            // fields are all set.
            this.__BuildControlTree(this);
            // Attaches the page and code-behind paths as dependencies of this instance.
            this.AddWrappedFileDependencies(global::ASP.workmonitoring_depbizdetail_aspx.__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1455453529;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
