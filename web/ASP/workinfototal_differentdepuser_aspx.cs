/*
 * Builds and renders a page that shows people with a work subtotal for each, a date range, and
 * buttons for choosing people, comparing them and returning. The constructor does one-time static
 * setup. FrameworkInitialize then assembles the control tree through the chain of __BuildControl
 * methods, and the two render delegates write the surrounding markup between child controls that
 * they pick by index. The grid's template cells read UserName, Total and several count fields
 * through Eval while each row is data-bound. The click and row handlers, and the depOid,
 * StartDate, EndDate and returl values, come from the base type WorkInfoTotal_DifferentDepUser.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.Caching;
    using System.Web.HtmlControls;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    ///workinfototal_differentdepuser_aspx 的 ASP.NET 应用程序核心。
    ///</summary>
    public class workinfototal_differentdepuser_aspx : global::WorkInfoTotal_DifferentDepUser, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance in the AppDomain. It is set once the first constructor has
        /// filled __stringResource and __fileDependencies, so later instances skip that work and
        /// reuse those two values.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the block of page text that WriteUTF8ResourceString slices by offset and length.
        /// FrameworkInitialize hands it to SetStringResourcePointer for each request.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built from the .aspx and its .aspx.cs.
        /// FrameworkInitialize attaches it to every instance, so a change to either file
        /// invalidates the compiled page.
        /// </summary>
        private static object __fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public workinfototal_differentdepuser_aspx() {
            string[] dependencies;
            // Set on every instance, not only the first, because each page object needs its own
            // virtual path; only the shared resources below are cached statically.
            this.AppRelativeVirtualPath = "~/WorkInfoTotal/DifferentDepUser.aspx";
            if ((ASP.workinfototal_differentdepuser_aspx.__initialized == false)) {
                // The resource read and the dependency list are stored in statics before
                // __initialized is flipped, so FrameworkInitialize always finds both filled once a
                // constructor has finished.
                ASP.workinfototal_differentdepuser_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/WorkInfoTotal/DifferentDepUser.aspx";
                dependencies[1] = "~/WorkInfoTotal/DifferentDepUser.aspx.cs";
                ASP.workinfototal_differentdepuser_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.workinfototal_differentdepuser_aspx.__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            // Produces the page title element with a fixed literal text as its only child.
            // __RenderHead1 later renders it as Controls[0] of the head.
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("工作统计主页面"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head is created with the tag name "head" and published through the Head1 field,
            // so code in the base type can reach it by that field.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            // Once a render delegate is set, the head renders through __RenderHead1 instead of its
            // child list. That is why only the title is added as a child while the script text is
            // written by the delegate.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHead1));
            return @__ctrl;
        }
        
        private void __RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Controls[0] is the title added in __BuildControlHead1. Adding another child before
            // it would shift this index and render the wrong control first.
            parameterContainer.Controls[0].RenderControl(@__w);
            // Writes a slice of the shared string resource, 1512 characters starting at offset
            // 6935. The call needs SetStringResourcePointer to have run in FrameworkInitialize.
            // The values written next land inside that script text.
            this.WriteUTF8ResourceString(@__w, 6935, 1512, true);
            // depOid, StartDate and EndDate are written with JavaScriptStringEncode because they
            // go into a script string literal. The literal text between them joins them as query
            // parameters: depOid first, then "&StartDate=" and "&EndDate=". For example, values 5,
            // 2020-01-01 and 2020-01-31 give "5&StartDate=2020-01-01&EndDate=2020-01-31",
            // formatted in the current culture.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.depOid, System.Globalization.CultureInfo.CurrentCulture)));
            @__w.Write("&StartDate=");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.StartDate, System.Globalization.CultureInfo.CurrentCulture)));
            @__w.Write("&EndDate=");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.EndDate, System.Globalization.CultureInfo.CurrentCulture)));
            // A second resource slice, offset 8447 and length 724, sits between the query values
            // and returl. Its offsets must stay in step with the stored resource text.
            this.WriteUTF8ResourceString(@__w, 8447, 724, true);
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.returl, System.Globalization.CultureInfo.CurrentCulture)));
            // Closes the quoted returl string with "';", then makes the enclosing script function
            // return false and ends the script block. A client click handler that returns this
            // result stops the button from posting back.
            @__w.Write("\';\r\n         return false;\r\n        }\r\n    </script>\r\n\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnHid() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnHid = @__ctrl;
            // The theme skin is applied before ID and the other properties are set, so the values
            // set afterwards override any skin settings for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnHid";
            // A width and height of zero pixels keep the button from being seen, yet it stays in
            // the form. A postback from it still raises btnHid_Click.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.btnHid_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhidSelectUser() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            // The hidden field keeps its value across postbacks in the form, so a value put into
            // hidSelectUser survives the round trip and the server can read it.
            this.hidSelectUser = @__ctrl;
            @__ctrl.ID = "hidSelectUser";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSelectUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSelectUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSelectUser";
            @__ctrl.CssClass = "ButtonCssTop";
            // The button posts back only when LoadSelectWin() returns true. No server Click
            // handler is attached, so a postback from it runs only the normal page lifecycle.
            @__ctrl.OnClientClick = "return LoadSelectWin();";
            @__ctrl.Text = "选择人员";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControllkUserContrast() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.lkUserContrast = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lkUserContrast";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "人员对比图";
            // Unlike btnSelectUser, this button has no client click script, so every click posts
            // back and runs lkUserContrast_Click.
            @__ctrl.Click += new System.EventHandler(this.lkUserContrast_Click);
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
            @__ctrl.Text = "返 回";
            // The postback depends on what returnFore() returns, and no server Click handler is
            // wired. The head script written in __RenderHead1 is where the return URL value is
            // placed.
            @__ctrl.OnClientClick = "return returnFore()";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            // The 33% width matches the ItemStyle width of the grid's first column in
            // __BuildControl__control21. This is how the title row lines up with the grid, whose
            // own header is turned off.
            @__ctrl.Width = "33%";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height: 23px");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        人员\r\n                    "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton __BuildControllkTotalUser() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.lkTotalUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lkTotalUser";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("工作小计"));
            // The subtotal heading in the title row is a LinkButton, so clicking it posts back and
            // runs lkTotalUser_Click.
            @__ctrl.Click += new System.EventHandler(this.lkTotalUser_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell __BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            // The 12% width matches the second grid column's ItemStyle in
            // __BuildControl__control27, keeping this heading over the subtotal cells.
            @__ctrl.Width = "12%";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height: 23px");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.LinkButton __ctrl1 = this.__BuildControllkTotalUser();
            @__parser.AddParsedSubObject(__ctrl1);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control5(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl1;
            __ctrl1 = this.__BuildControl__control6();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell __ctrl2;
            __ctrl2 = this.__BuildControl__control7();
            @__ctrl.Add(__ctrl2);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.__BuildControl__control5(@__ctrl.Cells);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control3(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow __ctrl1;
            __ctrl1 = this.__BuildControl__control4();
            @__ctrl.Add(__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTable __BuildControltbTitle() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tbTitle = @__ctrl;
            @__ctrl.CellSpacing = 0;
            @__ctrl.CellPadding = 0;
            @__ctrl.Width = "98%";
            @__ctrl.Border = 0;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "GvHeaderFormonitor space-6");
            @__ctrl.ID = "tbTitle";
            // The title table starts hidden. With Visible false it and its link are left out of
            // the rendered output until Visible is set to true on the control.
            @__ctrl.Visible = false;
            this.__BuildControl__control3(@__ctrl.Rows);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control8(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Used as the grid's EmptyDataTemplate: when the bound data has no rows, this span is
            // shown instead of any data rows.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        <span class=\"GVEmptyTemplate\">暂无人员</span>\r\n                    "));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Alternating rows get the GVAlertRow class and may wrap text, while ordinary rows use
            // GVRow from __BuildControl__control11.
            @__ctrl.CssClass = "GVAlertRow";
            @__ctrl.Wrap = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            // Sets the footer colours as RGB triples: a background of 153,204,204 and text of
            // 0,51,153. The footer appears only when the grid's ShowFooter is on.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(153)), ((int)(204)), ((int)(204)));
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(153)));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVRow";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            // Every data row is given a fixed 20-pixel height with centred content; alternating
            // rows add their own style on top of this one.
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(235)), ((int)(243)), ((int)(255)));
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(153)));
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GvHeaderFormonitor";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control14(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            // Configures the first, previous, next and last pager links with their captions. These
            // settings show only when the grid has paging turned on.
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
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control20() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            // One static slot and one bound slot. Only the bound slot is filled, so the control
            // outputs just the UserName value.
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(1, 1);
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control20);
            return @__ctrl;
        }

        public void __DataBind__control20(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Eval reads UserName from the row's data item and works only while the row is being
            // data-bound. Convert.ToString turns null into an empty string, so a missing name
            // shows an empty link.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("UserName"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control19() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            // TemplateControl is set to the page so that Eval and skin lookups inside the template
            // resolve against this page and not a naming container.
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Each grid row gets its own copy of hyUser. The fixed ID is made unique per row by
            // the row's naming container, and no NavigateUrl is set here.
            @__ctrl.ID = "hyUser";
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control20();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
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
        private void __BuildControl__control21(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(33D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control17() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The ItemTemplate builds each cell through __BuildControl__control18 once per row.
            // The null second argument means the template gives no values back for two-way
            // binding.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control18), null);
            @__ctrl.HeaderText = "人员";
            this.__BuildControl__control21(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control25() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(1, 1);
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control25);
            return @__ctrl;
        }

        public void __DataBind__control25(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Writes the row's Total field as the text of hyTotalUser. The same field name is used
            // as the column's SortExpression.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("Total"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control24() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hyTotalUser";
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control25();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control26() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hyTotalUserDelay";
            // This link is created with only the red CSS class and no text or URL. It renders
            // between the subtotal link and the trailing literal.
            @__ctrl.CssClass = "red";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control23(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.HyperLink __ctrl1 = this.__BuildControl__control24();
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.HyperLink __ctrl2 = this.__BuildControl__control26();
            @__parser.AddParsedSubObject(__ctrl2);
            // The literal after both links closes the cell with a count suffix, so a Total of 7
            // renders as the link text 7 followed by 份.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("份\r\n                            "));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control27(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(12D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control22() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control23), null);
            @__ctrl.HeaderText = "工作小计";
            // SortExpression "Total" lets a sort on this column pass "Total" to the grid's sorting
            // logic. The other two columns have no sort expression.
            @__ctrl.SortExpression = "Total";
            this.__BuildControl__control27(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control30() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            // Ten static strings alternate with nine bound strings in the order static0, bound0,
            // static1 and so on, ending with static9. Together they form one anchor whose href
            // calls OpenGra with a leading 0 and then the nine bound values separated by commas.
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(10, 9);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                <a href=\"javascript:OpenGra(0,");
            @__ctrl.SetStaticString(1, ",");
            @__ctrl.SetStaticString(2, ",");
            @__ctrl.SetStaticString(3, ",");
            @__ctrl.SetStaticString(4, ",");
            @__ctrl.SetStaticString(5, ",");
            @__ctrl.SetStaticString(6, ",");
            @__ctrl.SetStaticString(7, ",");
            @__ctrl.SetStaticString(8, ",");
            // The last static part closes the argument list and the anchor. For example, the bound
            // values 3,1,0,2,0,0,1,0,42 give href "javascript:OpenGra(0,3,1,0,2,0,0,1,0,42);".
            @__ctrl.SetStaticString(9, ");\">\r\n                                    查看</a>\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control30);
            return @__ctrl;
        }
        
        public void __DataBind__control30(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Each field is turned into a string with ToString() on the Eval result before
            // Convert.ToString. A DBNull becomes an empty argument, which leaves ",," in the call.
            // A null result throws during binding.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("FromSuperior").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.Eval("ToSuperior").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("BetweenDepts").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(3, System.Convert.ToString(this.Eval("WithinDept").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(4, System.Convert.ToString(this.Eval("FromSuperiorDelay").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(5, System.Convert.ToString(this.Eval("ToSuperiorDelay").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(6, System.Convert.ToString(this.Eval("BetweenDeptsDelay").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(7, System.Convert.ToString(this.Eval("WithinDeptDelay").ToString(), System.Globalization.CultureInfo.CurrentCulture));
            // EmployeeOid is always the last argument, after the four counts and the four delay
            // counts. Reordering these calls changes the order of the OpenGra arguments.
            @__ctrl.SetDataBoundString(8, System.Convert.ToString(this.Eval("EmployeeOid").ToString(), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control29(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control30();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control31(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(7D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control28() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control29), null);
            @__ctrl.HeaderText = "分布图";
            // This column starts hidden, so its cells and OpenGra links do not render until the
            // column's Visible is set to true.
            @__ctrl.Visible = false;
            this.__BuildControl__control31(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control16(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField __ctrl1;
            __ctrl1 = this.__BuildControl__control17();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.TemplateField __ctrl2;
            __ctrl2 = this.__BuildControl__control22();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.TemplateField __ctrl3;
            __ctrl3 = this.__BuildControl__control28();
            @__ctrl.Add(__ctrl3);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView __BuildControlCtrlGridUser() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGridUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The empty-data template is compiled without bindable support because it has no Eval
            // expressions; it is shown only when the grid has no data rows.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control8));
            @__ctrl.ID = "CtrlGridUser";
            @__ctrl.CssClass = "GVBody";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(98D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 0;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            // AutoGenerateColumns is off, so only the three template columns added in
            // __BuildControl__control16 appear, whatever fields the data source has.
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.PageSize = 20;
            @__ctrl.Font.Bold = false;
            // The grid's own header row is hidden, so the HeaderText values on the columns do not
            // render. The separate tbTitle table plays that part when it is visible.
            @__ctrl.ShowHeader = false;
            @__ctrl.DataKeyNames = new string[] {
                    "EmployeeOid"};
            this.__BuildControl__control9(@__ctrl.AlternatingRowStyle);
            this.__BuildControl__control10(@__ctrl.FooterStyle);
            this.__BuildControl__control11(@__ctrl.RowStyle);
            this.__BuildControl__control12(@__ctrl.PagerStyle);
            this.__BuildControl__control13(@__ctrl.HeaderStyle);
            this.__BuildControl__control14(@__ctrl.PagerSettings);
            this.__BuildControl__control15(@__ctrl.EmptyDataRowStyle);
            this.__BuildControl__control16(@__ctrl.Columns);
            // CtrlGridUser_RowDataBound runs for each row after the templates above have bound
            // their values, so it can adjust the links created in that row.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGridUser_RowDataBound);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Children are added in the fixed order btnHid, hidSelectUser, btnSelectUser,
            // lkUserContrast, btnReturn, tbTitle and CtrlGridUser. __Renderform1 relies on this
            // order by using indexes 0 to 6.
            System.Web.UI.WebControls.Button __ctrl1 = this.__BuildControlbtnHid();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.HiddenField __ctrl2 = this.__BuildControlhidSelectUser();
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.Button __ctrl3 = this.__BuildControlbtnSelectUser();
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Button __ctrl4 = this.__BuildControllkUserContrast();
            @__parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.Button __ctrl5 = this.__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.HtmlControls.HtmlTable __ctrl6 = this.__BuildControltbTitle();
            @__parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.GridView __ctrl7 = this.__BuildControlCtrlGridUser();
            @__parser.AddParsedSubObject(__ctrl7);
            // With a render delegate set, the form writes its markup through __Renderform1. The
            // literal layout text therefore lives there and not in the child list.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        private void __Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Opens the form body with a 679-character slice of the shared resource starting at
            // offset 9171. The flag is false here, while the head slices pass true.
            this.WriteUTF8ResourceString(@__w, 9171, 679, false);
            // StartDate and EndDate are written with HtmlEncode because here they go into HTML
            // text. In the head they go into a script string and use JavaScriptStringEncode
            // instead.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.StartDate, System.Globalization.CultureInfo.CurrentCulture)));
            @__w.Write(" 到 ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.EndDate, System.Globalization.CultureInfo.CurrentCulture)));
            @__w.Write("\r\n             </div>\r\n            <div style=\"text-align: right; width: 90%; padding-top: 10px; height: 10px\">\r\n " +
                    "               ");
            // Indexes 0 to 4 are the hidden button, the hidden field and the three buttons,
            // written in the right-aligned div. Non-breaking spaces separate the last three
            // buttons.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("&nbsp;");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("&nbsp;");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</div>\r\n            ");
            // Index 5 is the title table and index 6 the grid. The grid is wrapped in a
            // 450-pixel-high div that scrolls on overflow.
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n            <div style=\"height: 450px; overflow: auto;\">\r\n                ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n            </div>\r\n          <script language=\"javascript\" type=\"text/javascript\">\r\n      " +
                    "      LoadCss(\"../\",\"Main.css\");\r\n        </script>\r\n    ");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.workinfototal_differentdepuser_aspx @__ctrl) {
            // The culture is set before any control is built, so culture-dependent formatting in
            // the render and binding code uses the request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The page's child list is a literal, the head, a literal, the form and a closing
            // literal. These five render in order because the page has no render delegate of its
            // own.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html>\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControlHead1();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base initialisation runs first, then the resource pointer, the control tree and
            // the file dependencies are set up from the statics that the constructor filled.
            base.FrameworkInitialize();
            // The resource pointer has to be set before either render delegate runs, because both
            // write slices of this shared resource by offset and length.
            this.SetStringResourcePointer(ASP.workinfototal_differentdepuser_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.workinfototal_differentdepuser_aspx.__fileDependencies);
            // Turns on request validation, so values from the form, query string and cookies are
            // checked when they are read and potentially dangerous input raises an exception.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value, so every instance of this page type reports the same type
            // hash code.
            return -2055360189;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes request handling straight to the base page. That base call is what leads to
            // FrameworkInitialize and the rest of the page lifecycle for this request.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
