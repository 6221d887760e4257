/*
 * Builds the control tree for the page at ~/ConsignReg/ConsignRegLogOut.aspx on top of the
 * ConsignReg_ConsignRegLogOut base class, and serves that page as an HTTP handler.
 * FrameworkInitialize points the page at a shared string resource and then calls BuildControlTree,
 * which starts a chain of private builder methods. Each builder creates one control, sets its
 * properties, stores it in an inherited field where there is one, and returns it to its parent
 * builder. Two collapsible panels each hold a paged GridView: one lists delegations still open for
 * cancelling, with checkboxes and a cancel button; the other lists cancelled delegations above a
 * custom pager. Static fields hold per-type data that the first constructor reads.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// consignreg_consignreglogout_aspx 的类
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class consignreg_consignreglogout_aspx : global::ConsignReg_ConsignRegLogOut, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true at the end of the first constructor run, so later instances skip reading the
        /// resource and wrapping the dependency list again. Because it is static, every instance of
        /// this page type in the application domain shares it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the object that ReadStringResource returns. FrameworkInitialize hands it to
        /// SetStringResourcePointer, and each CreateResourceBasedLiteralControl call in this class
        /// then takes its text from it by offset and length. It must be set before the tree is
        /// built, or those literals have nothing to read.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two virtual paths listed in the constructor. FrameworkInitialize
        /// passes it to AddWrappedFileDependencies on every instance, so each request's page
        /// registers both files as dependencies, not just the first request's page.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the app-relative path on each instance. The first instance to find the flag false
        /// also fills the two static fields; later instances leave them unchanged and reuse what
        /// was stored. Construction comes before FrameworkInitialize, so the statics hold values
        /// before any builder reads them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public consignreg_consignreglogout_aspx() {
            string[] dependencies;
            // ResolveUrl and the ~ image paths further down resolve against the directory of this
            // path, and the page framework also uses it to find the page's own location. It must
            // match where the page actually lives.
            this.AppRelativeVirtualPath = "~/ConsignReg/ConsignRegLogOut.aspx";
            if ((consignreg_consignreglogout_aspx.@__initialized == false)) {
                // The resource object is read only once per type. Its content is sliced later by
                // the resource-based literals, so the offsets passed to those calls only make
                // sense against this object.
                consignreg_consignreglogout_aspx.@__stringResource = this.ReadStringResource();
                // The page file and its code-behind file, as app-relative virtual paths. The array
                // length of 2 matches the two entries filled next. Adding a dependency means
                // growing the array as well as adding an entry.
                dependencies = new string[2];
                dependencies[0] = "~/ConsignReg/ConsignRegLogOut.aspx";
                dependencies[1] = "~/ConsignReg/ConsignRegLogOut.aspx.cs";
                // GetWrappedFileDependencies turns the path list into the form that
                // AddWrappedFileDependencies accepts later. Storing the result in a static field
                // means the wrapping is done once per type rather than once per request.
                consignreg_consignreglogout_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, so it turns true only after both static fields hold their
                // values.
                consignreg_consignreglogout_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title element with the fixed text 委托注销页 (delegation cancellation page) as its
        /// only child literal. Only the head builder calls it, and it returns the title to that
        /// builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            
            #line 7 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            
            #line default
            #line hidden
            
            #line 7 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("委托注销页"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the HtmlHead and adds the title, followed by a literal holding whitespace and a
        /// script tag that loads ../Js/Common.js relative to this page's URL. The page calls client
        /// functions such as CheckAll, CheckSelected, onlynumber and LoadCss, and each must be
        /// defined in script the browser has loaded before that call runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            
            #line 6 "ConsignReg\ConsignRegLogOut.aspx"
            // The string argument is the tag name this control renders. Having an HtmlHead in the
            // tree is what gives the page a Header object that server code can reach.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            
            #line default
            #line hidden
            
            #line 7 "ConsignReg\ConsignRegLogOut.aspx"
            // The title is added before the script literal, so it renders first inside the head
            // element.
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            
            #line default
            #line hidden
            
            #line 7 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 7 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    \r\n    <script src=\"../Js/Common.js\" type=\"text/javascript\"></script>\r\n"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ScriptManager and stores it in the inherited ScriptManager1 field. The AJAX
        /// Control Toolkit extenders built further down need a ScriptManager on the page, and the
        /// form builder adds this one before either extender.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            global::System.Web.UI.ScriptManager @__ctrl;
            
            #line 12 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.ScriptManager();
            
            #line default
            #line hidden
            
            #line 12 "ConsignReg\ConsignRegLogOut.aspx"
            // The inherited field is assigned as soon as the control exists, so code in the base
            // class can refer to this very instance through it.
            this.ScriptManager1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 12 "ConsignReg\ConsignRegLogOut.aspx"
            // The ID is set explicitly so the ScriptManager has a stable identity in the control
            // tree.
            @__ctrl.ID = "ScriptManager1";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Panel1, a bar 100% wide and 30 pixels high with class SearchPanel, whose content
        /// comes from the shared resource text. CollapsiblePanelExtender2 names this panel by its
        /// ID string as both its expand control and its collapse control, so a click on this bar
        /// toggles Panel2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            // The inherited Panel1 field is set before any other property, so the field and the
            // tree hold the same object from the start.
            this.Panel1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            // The style sheet theme skin is applied before the explicit settings below, so values
            // set in this method override the skin's. If it were moved after them, the skin would
            // win instead.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            // The extenders match this exact string. Renaming it means changing TargetControlID,
            // ExpandControlID or CollapseControlID on CollapsiblePanelExtender2 to match, or the
            // toggle no longer finds its control.
            @__ctrl.ID = "Panel1";
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "SearchPanel";
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            // Percentage(100D) sizes the panel relative to its containing element, while the
            // height below is a fixed pixel count. The bar stretches horizontally but keeps the
            // same height.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(30);
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            // The tooltip reads roughly 'click to show/hide...'. It describes the toggle that
            // CollapsiblePanelExtender2 attaches to this panel rather than anything the panel does
            // by itself.
            @__ctrl.ToolTip = "单击显示/隐藏...";
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(2327, 667, false));
            
            #line default
            #line hidden
            // Before this return, the panel gets a resource-based literal of 667 characters
            // starting at offset 2327 of the shared string resource. The false argument tells the
            // literal that the text is not marked as ASCII-only. If the offsets stop matching the
            // resource, the wrong text renders.
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills GViewInfo's empty-data template with a span of class GVEmptyTemplate whose text
        /// says there are currently no delegations waiting to be cancelled. The GridView creates
        /// this template in place of data rows when the bound source yields no rows; otherwise it
        /// is not created at all.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.Control @__ctrl) {
            
            #line 17 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            <span class=\"GVEmptyTemplate\">当前没有任何待注销的委托关系</span>\r\n" +
                            "                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Style for alternate data rows of GViewInfo: class GVAlertRow with wrapping on. Style
        /// builders receive the grid's existing style object and change it in place, so they return
        /// nothing and need no field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 25 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVAlertRow";
            
            #line default
            #line hidden
            
            #line 25 "ConsignReg\ConsignRegLogOut.aspx"
            // Wrap true lets long text in these rows break across lines instead of widening the
            // cell.
            @__ctrl.Wrap = true;
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Footer style for GViewInfo. Color.FromArgb with three arguments takes red, green and
        /// blue components in the range 0 to 255 and gives full opacity. The casts through byte
        /// keep each constant within that range.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 26 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            
            #line default
            #line hidden
            
            #line 26 "ConsignReg\ConsignRegLogOut.aspx"
            // Bold is set to false explicitly rather than left unset. That marks the property as
            // set, so the rendered style states a normal font weight instead of inheriting one.
            @__ctrl.Font.Bold = false;
            
            #line default
            #line hidden
            
            #line 26 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Style for ordinary data rows of GViewInfo: class GVRow, a foreground color from red,
        /// green and blue components 0, 51 and 153, and centered cell content. Alternate rows take
        /// the alternating style instead, so a change meant for every row has to go into both.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 27 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVRow";
            
            #line default
            #line hidden
            
            #line 27 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            
            #line default
            #line hidden
            
            #line 27 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Header row style of GViewInfo, using only the CSS class GVHeader1. All other header
        /// appearance comes from that class and from any skin.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 28 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVHeader1";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Style for the single row that shows the empty-data template. It centers the template
        /// content both horizontally and vertically and gives that row class GVEmptyRow.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 29 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            
            #line default
            #line hidden
            
            #line 29 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            
            #line default
            #line hidden
            
            #line 29 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVEmptyRow";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds GViewInfo's first column: a BoundField over the data field 0ID with the header
        /// 记录编号 (record number). Visible is false, so the column does not render, but it still
        /// holds index 0 in the Columns collection, and every visible column starts at index 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control11() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            
            #line 32 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            
            #line default
            #line hidden
            
            #line 32 "ConsignReg\ConsignRegLogOut.aspx"
            // The data field name is used exactly as written. BoundField looks it up on each data
            // item when the row is bound.
            @__ctrl.DataField = "0ID";
            
            #line default
            #line hidden
            
            #line 32 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "记录编号";
            
            #line default
            #line hidden
            
            #line 32 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the per-row checkbox CBox_Select for GViewInfo's second column. Each row gets its
        /// own instance from the template. The row acts as a naming container, so the repeated ID
        /// still yields distinct client IDs in the rendered page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControl__control14() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            
            #line 39 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 39 "ConsignReg\ConsignRegLogOut.aspx"
            // TemplateControl ties the checkbox to this page. Inside a template, its parent is the
            // grid row rather than the page.
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 39 "ConsignReg\ConsignRegLogOut.aspx"
            // As with the other controls here, the skin is applied before the ID and any other
            // settings, so explicit values override it.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 39 "ConsignReg\ConsignRegLogOut.aspx"
            // Code that looks up the checkbox in a row by ID has to use this exact string. The
            // client script that checks or clears the boxes works on the rendered names, which
            // include this ID.
            @__ctrl.ID = "CBox_Select";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Item template body for the checkbox column: whitespace, the CBox_Select checkbox, then
        /// more whitespace. The GridView calls it once for each data row it instantiates, so every
        /// row receives a fresh checkbox built by the method below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.Control @__ctrl) {
            
            #line 38 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
            
            #line 39 "ConsignReg\ConsignRegLogOut.aspx"
            // A new checkbox is built on every call, never shared. Adding one control to two rows
            // would move it instead of copying it.
            global::System.Web.UI.WebControls.CheckBox @__ctrl1 = this.@__BuildControl__control14();
            
            #line default
            #line hidden
            
            #line 39 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 40 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the checkbox column: 5% of the grid. The visible item widths in GViewInfo
        /// are 5, 13, 12, 10, 15 and 37 percent, 92 in all; the hidden first column sets none.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 43 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(5D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the checkbox TemplateField. Its item template delegates to the template body
        /// builder above. The null second argument to CompiledBindableTemplateBuilder means no
        /// method is given for extracting bound values, so this template binds one way only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control12() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 35 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 35 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control13), null);
            
            #line default
            #line hidden
            
            #line 35 "ConsignReg\ConsignRegLogOut.aspx"
            // The header text is raw markup for a checkbox named chkAll whose onclick calls the
            // client function CheckAll(). This field has no sort expression, so the header cell
            // renders the string as HTML rather than as a sort link, and the header itself becomes
            // the select-all box.
            @__ctrl.HeaderText = "<input name=\"chkAll\" type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll()\" value=\"checkbox" +
                "\">";
            
            #line default
            #line hidden
            
            #line 42 "ConsignReg\ConsignRegLogOut.aspx"
            // The builder is given this field's own ItemStyle, so the width it sets applies to
            // this column's data cells and not to its header.
            this.@__BuildControl__control15(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label1 for GViewInfo's delegated-post column and attaches the DataBinding handler
        /// below, which fills Text and ToolTip from the row's data item. The label gets no text
        /// until that binding runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control18() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label1";
            
            #line default
            #line hidden
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            // The handler runs when the row is bound, after the template has created the label, so
            // Eval has a current data item to read. A label created outside a bound row would have
            // no item for Eval.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control18);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the post label from the CNUserPostName field of the row's data item. ToolTip
        /// receives the whole value as text. Text receives what the inherited CutString returns for
        /// that value with a limit of 8, so hovering shows the full value whatever the label
        /// displays.
        /// </summary>
        public void @__DataBinding__control18(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            // The cast holds because this handler is attached only to the label built just above.
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            // BindingContainer is the row made for the current data item. That row is the item
            // that Eval resolves against.
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            // Eval reads the named field of the current data item. Convert.ToString with the
            // current culture turns the value into text, and a null value becomes an empty string.
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CNUserPostName"), System.Globalization.CultureInfo.CurrentCulture);
            // Here the value is turned into text with ToString before CutString sees it. The limit
            // of 8 is what sets this column apart from the matching column in the
            // cancelled-history grid, which uses 16.
            @__ctrl.Text = System.Convert.ToString(this.CutString(this.Eval("CNUserPostName").ToString(), 8), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the delegated-post column: whitespace, a freshly built Label1,
        /// whitespace. It runs once per row as the grid instantiates the template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
            
            #line 48 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control18();
            
            #line default
            #line hidden
            
            #line 49 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 50 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the delegated-post column: 13% of GViewInfo's width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 53 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(13D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the delegated-post TemplateField with header 委托岗位 (delegated post). Its item
        /// template is the body builder above, with one-way binding only, and its item width comes
        /// from the 13% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control16() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 45 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 45 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17), null);
            
            #line default
            #line hidden
            
            #line 45 "ConsignReg\ConsignRegLogOut.aspx"
            // The header is plain text. With no sort expression on the field, the header does not
            // render as a sort link even though the grid allows sorting.
            @__ctrl.HeaderText = "委托岗位";
            
            #line default
            #line hidden
            
            #line 52 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control19(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label5 for the application-date column and attaches its DataBinding handler.
        /// Label IDs repeat across columns and grids but stay distinct on the page because each row
        /// is its own naming container.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control22() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            // Code that finds this label by ID in a row has to use Label5 for this column, not the
            // column's position.
            @__ctrl.ID = "Label5";
            
            #line default
            #line hidden
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control22);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the application-date label from CREATEDATE. ToolTip shows the value converted with
        /// the current culture's default format. Text shows only the part selected by the custom
        /// format string applied in Eval.
        /// </summary>
        public void @__DataBinding__control22(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            // The full value is kept in the tooltip, so seconds and the four-digit year that the
            // short text drops are still visible on hover.
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CREATEDATE"), System.Globalization.CultureInfo.CurrentCulture);
            // The format {0:yy-MM-dd HH:mm} gives a two-digit year, month and day joined by
            // hyphens, then a 24-hour time without seconds; a value at five past two in the
            // afternoon ends in 14:05. Eval applies the format before Convert.ToString sees the
            // result.
            @__ctrl.Text = System.Convert.ToString(this.Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the application-date column: whitespace, a new Label5,
        /// whitespace, built fresh for each row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control21(System.Web.UI.Control @__ctrl) {
            
            #line 58 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control22();
            
            #line default
            #line hidden
            
            #line 59 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 60 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the application-date column: 12% of GViewInfo's width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control23(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 63 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(12D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the application-date TemplateField with header 委托申请日期 (delegation application
        /// date). Its item template is the body builder above, bound one way, and its width comes
        /// from the 12% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control20() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 55 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 55 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control21), null);
            
            #line default
            #line hidden
            
            #line 55 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "委托申请日期";
            
            #line default
            #line hidden
            
            #line 62 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control23(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label2 for the delegate column and attaches its DataBinding handler. Unlike the
        /// post and date labels, this label gets no tooltip from its handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control26() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            // The ID is shared with a label in the cancelled-history grid. The two live in
            // different grids and rows, so lookups have to start from the right row.
            @__ctrl.ID = "Label2";
            
            #line default
            #line hidden
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control26);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets only Text, from CNReplaceName converted with the current culture. A null value
        /// shows as an empty label. The value is shown whole, with no CutString call.
        /// </summary>
        public void @__DataBinding__control26(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            // No ToolTip is set here, so hovering shows nothing extra for this column, unlike the
            // post and reason columns.
            @__ctrl.Text = System.Convert.ToString(this.Eval("CNReplaceName"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the delegate column: whitespace, a new Label2, whitespace, run
        /// once for each bound row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control25(System.Web.UI.Control @__ctrl) {
            
            #line 68 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control26();
            
            #line default
            #line hidden
            
            #line 69 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 70 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the delegate column: 10% of GViewInfo's width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control27(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 73 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(10D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the delegate TemplateField with header 受托人 (delegate). Its item template is the
        /// body builder above, bound one way, and its width comes from the 10% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control24() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 65 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 65 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control25), null);
            
            #line default
            #line hidden
            
            #line 65 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "受托人";
            
            #line default
            #line hidden
            
            #line 72 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control27(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label3 for the confirmation-date column and attaches its DataBinding handler.
        /// This label plays the same role as the application-date label but reads a different
        /// field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control30() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label3";
            
            #line default
            #line hidden
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control30);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the confirmation-date label from CONFIRMDATE. ToolTip shows the value in the
        /// current culture's default form, and Text shows the short two-digit-year form used by the
        /// other date columns.
        /// </summary>
        public void @__DataBinding__control30(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            // If CONFIRMDATE is null, Convert.ToString yields an empty tooltip rather than
            // failing.
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CONFIRMDATE"), System.Globalization.CultureInfo.CurrentCulture);
            // The format yy-MM-dd HH:mm is the same one used for CREATEDATE here and for both date
            // columns in the history grid. Changing the display means editing each of those
            // handlers.
            @__ctrl.Text = System.Convert.ToString(this.Eval("CONFIRMDATE", "{0:yy-MM-dd HH:mm}"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the confirmation-date column: whitespace, a new Label3,
        /// whitespace, built per row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control29(System.Web.UI.Control @__ctrl) {
            
            #line 77 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control30();
            
            #line default
            #line hidden
            
            #line 79 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 80 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the confirmation-date column: 15% of GViewInfo's width.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control31(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 83 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(15D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the confirmation-date TemplateField with header 受托确认日期 (delegate confirmation
        /// date). Its item template is the body builder above, bound one way, and its width comes
        /// from the 15% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control28() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 75 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 75 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control29), null);
            
            #line default
            #line hidden
            
            #line 75 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "受托确认日期";
            
            #line default
            #line hidden
            
            #line 82 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control31(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label6 for the reason column and attaches its DataBinding handler, which fills
        /// both the full tooltip and the shortened text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control34() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label6";
            
            #line default
            #line hidden
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control34);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the reason label from REASON. ToolTip gets the whole value. Text gets what the
        /// inherited CutString returns for the value with a limit of 40.
        /// </summary>
        public void @__DataBinding__control34(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            // Keeping the full reason in the tooltip means nothing is lost to the reader if
            // CutString shortens the display text.
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("REASON"), System.Globalization.CultureInfo.CurrentCulture);
            // The limit of 40 suits this column, which at 37% is the widest in GViewInfo. The
            // history grid's reason column, at 27%, uses 20.
            @__ctrl.Text = System.Convert.ToString(this.CutString(this.Eval("REASON").ToString(), 40), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the reason column: whitespace, a new Label6, whitespace, created
        /// for every bound row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control33(System.Web.UI.Control @__ctrl) {
            
            #line 88 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control34();
            
            #line default
            #line hidden
            
            #line 89 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 90 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the reason column: 37% of GViewInfo's width, the largest share among its
        /// columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control35(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 93 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(37D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the reason TemplateField with header 委托事由 (delegation reason). Its item template
        /// is the body builder above, bound one way, and its width comes from the 37% style
        /// builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control32() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 85 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 85 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control33), null);
            
            #line default
            #line hidden
            
            #line 85 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "委托事由";
            
            #line default
            #line hidden
            
            #line 92 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control35(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills GViewInfo's Columns in display order: the hidden 0ID field, the checkbox, post,
        /// application date, delegate, confirmation date and reason. Any code that reaches cells or
        /// fields by index depends on this order, so inserting or moving a column shifts every
        /// later index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            
            #line 31 "ConsignReg\ConsignRegLogOut.aspx"
            // The hidden bound field is added first, which puts it at index 0 and the checkbox
            // column at index 1.
            global::System.Web.UI.WebControls.BoundField @__ctrl1 = this.@__BuildControl__control11();
            
            #line default
            #line hidden
            
            #line 31 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 34 "ConsignReg\ConsignRegLogOut.aspx"
            // Each field builder returns a new field object, so the same field is never added to
            // two grids.
            global::System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control12();
            
            #line default
            #line hidden
            
            #line 34 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 44 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl3 = this.@__BuildControl__control16();
            
            #line default
            #line hidden
            
            #line 44 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 54 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl4 = this.@__BuildControl__control20();
            
            #line default
            #line hidden
            
            #line 54 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 64 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl5 = this.@__BuildControl__control24();
            
            #line default
            #line hidden
            
            #line 64 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl5);
            
            #line default
            #line hidden
            
            #line 74 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl6 = this.@__BuildControl__control28();
            
            #line default
            #line hidden
            
            #line 74 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl6);
            
            #line default
            #line hidden
            
            #line 84 "ConsignReg\ConsignRegLogOut.aspx"
            // The reason field is added last, at index 6 counting the hidden column.
            global::System.Web.UI.WebControls.TemplateField @__ctrl7 = this.@__BuildControl__control32();
            
            #line default
            #line hidden
            
            #line 84 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl7);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Pager settings for GViewInfo: captions for the first, last, next and previous links.
        /// Mode NextPreviousFirstLast renders those four links and no numbered page links, so
        /// moving between pages goes one step at a time or to either end.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control36(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            
            #line 103 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.FirstPageText = "第一页";
            
            #line default
            #line hidden
            
            #line 104 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.LastPageText = "最后一页";
            
            #line default
            #line hidden
            
            #line 105 "ConsignReg\ConsignRegLogOut.aspx"
            // The mode decides which of the four captions actually appear. Changing it to a
            // numeric mode would make these captions irrelevant.
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            
            #line default
            #line hidden
            
            #line 106 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.NextPageText = "下一页";
            
            #line default
            #line hidden
            
            #line 107 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.PreviousPageText = "上一页";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds GViewInfo, the grid for delegations still open for cancelling. It sets the grid's
        /// look and paging, attaches its empty template, styles, columns and pager settings, and
        /// wires two inherited handlers. Panel2's builder then places the grid inside that panel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlGViewInfo() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.GridView();
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // Storing the grid in the inherited GViewInfo field lets code in the base class bind
            // it and read its rows.
            this.GViewInfo = @__ctrl;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // The skin is applied first, so the CssClass, width, spacing and paging values set
            // below override the skin's.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 17 "ConsignReg\ConsignRegLogOut.aspx"
            // The empty template uses the plain CompiledTemplateBuilder because it contains only
            // static text and binds nothing.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control4));
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // The ID is the name under which the grid's rows and child controls get their client
            // IDs.
            @__ctrl.ID = "GViewInfo";
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVBody";
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.AllowSorting = true;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.WebControls.GridView @__ctrl1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // DataKeyNames gets a one-element array, so the grid keeps the OID value of each bound
            // row in DataKeys in row order; the key for row i is DataKeys[i].Value. The key is
            // stored without being rendered as a column.
            string[] @__ctrl2 = new string[1];
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl2[0] = "OID";
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl1.DataKeyNames = @__ctrl2;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CellSpacing = 1;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CellPadding = 3;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // With AutoGenerateColumns false, only the seven columns added below appear, whatever
            // other fields the data source carries.
            @__ctrl.AutoGenerateColumns = false;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // With PageSize 5 and paging on, a source of 12 rows splits into pages of 5, 5 and 2,
            // with page indexes 0, 1 and 2.
            @__ctrl.PageSize = 5;
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.AllowPaging = true;
            
            #line default
            #line hidden
            
            #line 25 "ConsignReg\ConsignRegLogOut.aspx"
            // Each style builder receives one of the grid's style objects and edits it in place.
            // They touch different styles, so their order among themselves does not matter.
            this.@__BuildControl__control5(@__ctrl.AlternatingRowStyle);
            
            #line default
            #line hidden
            
            #line 26 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control6(@__ctrl.FooterStyle);
            
            #line default
            #line hidden
            
            #line 27 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control7(@__ctrl.RowStyle);
            
            #line default
            #line hidden
            
            #line 28 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control8(@__ctrl.HeaderStyle);
            
            #line default
            #line hidden
            
            #line 29 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control9(@__ctrl.EmptyDataRowStyle);
            
            #line default
            #line hidden
            
            #line 31 "ConsignReg\ConsignRegLogOut.aspx"
            // Columns are filled during FrameworkInitialize, before any data binding can run, so
            // the grid never binds without its declared fields.
            this.@__BuildControl__control10(@__ctrl.Columns);
            
            #line default
            #line hidden
            
            #line 103 "ConsignReg\ConsignRegLogOut.aspx"
            // The pager settings object belongs to the grid and is edited in place, like the style
            // objects above.
            this.@__BuildControl__control36(@__ctrl.PagerSettings);
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // GridView raises PageIndexChanging when a pager link is clicked, with the requested
            // index in the event arguments. The inherited GViewInfo_PageIndexChanging receives it.
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.GViewInfo_PageIndexChanging);
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // RowDataBound fires for each row after that row is bound, header and footer rows
            // included. The inherited GViewInfo_RowDataBound receives it, so a handler meant for
            // data rows has to check the row type.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.GViewInfo_RowDataBound);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Btn_LogOut, the button under GViewInfo. It stores the button in the inherited
        /// field, gives it a class and caption, adds a client-side check, and wires the server
        /// click handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlBtn_LogOut() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            
            #line 111 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line default
            #line hidden
            
            #line 111 "ConsignReg\ConsignRegLogOut.aspx"
            // The inherited Btn_LogOut field gives code in the base class access to the button.
            this.Btn_LogOut = @__ctrl;
            
            #line default
            #line hidden
            
            #line 111 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 111 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Btn_LogOut";
            
            #line default
            #line hidden
            
            #line 112 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "ButtonCss";
            
            #line default
            #line hidden
            
            #line 112 "ConsignReg\ConsignRegLogOut.aspx"
            // The caption 注  销 means cancel, with two spaces between the characters. The Text
            // property is rendered as the button's visible label.
            @__ctrl.Text = "注  销";
            
            #line default
            #line hidden
            
            #line 111 "ConsignReg\ConsignRegLogOut.aspx"
            // The client script runs before the form posts. If CheckSelected('注销') returns false,
            // the browser cancels the submit and Btn_LogOut_Click never runs. Any other return
            // value lets the post go ahead.
            @__ctrl.OnClientClick = "return CheckSelected(\'注销\')";
            
            #line default
            #line hidden
            
            #line 111 "ConsignReg\ConsignRegLogOut.aspx"
            // On a postback caused by this button, the inherited Btn_LogOut_Click handles the
            // server side.
            @__ctrl.Click += new System.EventHandler(this.Btn_LogOut_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Panel2, the collapsible body holding GViewInfo and the cancel button. Children go
        /// in this order: resource text, grid, a literal, button, resource text. The order of these
        /// calls is the order in which they render.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel2() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            this.Panel2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Panel2";
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            // The fixed height of 250 pixels bounds the panel that CollapsiblePanelExtender2
            // expands and collapses.
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(250);
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(2994, 374, true));
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            // The grid is placed after the first resource literal, which is 374 characters from
            // offset 2994. The literal after the grid begins with a closing div tag, so the text
            // before the grid must open that element.
            global::System.Web.UI.WebControls.GridView @__ctrl1 = this.@__BuildControlGViewInfo();
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 16 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n                <div style=\"float:left;width:100%;height:auto;" +
                            "margin-top:2px;margin-left:6px;\" align=\"right\">\r\n                    "));
            
            #line default
            #line hidden
            
            #line 110 "ConsignReg\ConsignRegLogOut.aspx"
            // The button sits inside a right-aligned div opened by the preceding literal. After
            // the button, a resource literal of 427 characters from offset 3368 is added.
            global::System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlBtn_LogOut();
            
            #line default
            #line hidden
            
            #line 110 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 110 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(3368, 427, true));
            // The returned panel is added to the form between Panel1 and
            // CollapsiblePanelExtender2.
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds CollapsiblePanelExtender2, which collapses and expands Panel2 when Panel1 is
        /// clicked. Each control is named by its ID string, not by object, so the extender depends
        /// on those IDs staying as they are.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.CollapsiblePanelExtender @__BuildControlCollapsiblePanelExtender2() {
            global::AjaxControlToolkit.CollapsiblePanelExtender @__ctrl;
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new AjaxControlToolkit.CollapsiblePanelExtender();
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            this.CollapsiblePanelExtender2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "CollapsiblePanelExtender2";
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            // TargetControlID names Panel2, the panel that is shown or hidden.
            @__ctrl.TargetControlID = "Panel2";
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            // Both expand and collapse are bound to Panel1, so each click on that bar toggles
            // Panel2.
            @__ctrl.ExpandControlID = "Panel1";
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            // Collapsed false means Panel2 starts expanded, so the list of open delegations is
            // visible when the page first loads.
            @__ctrl.Collapsed = false;
            
            #line default
            #line hidden
            
            #line 121 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CollapseControlID = "Panel1";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Panel3, the header bar for the history section. It uses the same class, size and
        /// tooltip as Panel1, and its content is a resource literal of 742 characters from offset
        /// 3795. CollapsiblePanelExtender1 uses it as its toggle control.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel3() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            this.Panel3 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Panel3";
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "SearchPanel";
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(30);
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ToolTip = "单击显示/隐藏...";
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(3795, 742, false));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty-data template for LogOutedConsignReg: a GVEmptyTemplate span saying there is
        /// currently no history of cancelled delegations. It appears only when that grid's bound
        /// source yields no rows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control37(System.Web.UI.Control @__ctrl) {
            
            #line 127 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            <span class=\"GVEmptyTemplate\">当前没有任何已注销委托历史</" +
                            "span>\r\n                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Alternate-row style for the history grid, with the same values as GViewInfo's but in a
        /// separate method. Restyling both grids means editing both sets of style builders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control38(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 135 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVAlertRow";
            
            #line default
            #line hidden
            
            #line 135 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Wrap = true;
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Footer style for the history grid, built from the same red, green and blue components as
        /// GViewInfo's footer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control39(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 136 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            
            #line default
            #line hidden
            
            #line 136 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Font.Bold = false;
            
            #line default
            #line hidden
            
            #line 136 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Data-row style for the history grid: class GVRow, the same foreground color as
        /// GViewInfo's rows, and centered content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control40(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 137 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVRow";
            
            #line default
            #line hidden
            
            #line 137 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            
            #line default
            #line hidden
            
            #line 137 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Header style for the history grid, given only by the class GVHeader1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control41(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 138 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVHeader1";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Empty-row style for the history grid: content centered both ways with class GVEmptyRow.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control42(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 139 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            
            #line default
            #line hidden
            
            #line 139 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            
            #line default
            #line hidden
            
            #line 139 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVEmptyRow";
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Hidden first column of the history grid, over data field 0ID. It mirrors GViewInfo's
        /// first column and likewise keeps index 0, so the first visible column is at index 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.BoundField @__BuildControl__control44() {
            global::System.Web.UI.WebControls.BoundField @__ctrl;
            
            #line 142 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            
            #line default
            #line hidden
            
            #line 142 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataField = "0ID";
            
            #line default
            #line hidden
            
            #line 142 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "记录编号";
            
            #line default
            #line hidden
            
            #line 142 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label1 for the history grid's post column and attaches its own DataBinding
        /// handler. It shares the ID of GViewInfo's post label, but the two sit in different grids
        /// and rows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control47() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            // A lookup of Label1 has to start from a row of the intended grid, or it may find the
            // other grid's label.
            @__ctrl.ID = "Label1";
            
            #line default
            #line hidden
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control47);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the history post label from CNUserPostName. ToolTip gets the whole value. Text
        /// gets what the inherited CutString returns with a limit of 16, twice GViewInfo's 8, which
        /// suits this column's wider 20% width.
        /// </summary>
        public void @__DataBinding__control47(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CNUserPostName"), System.Globalization.CultureInfo.CurrentCulture);
            // The value is turned into text with ToString before CutString is applied, in the same
            // way as in GViewInfo's post handler.
            @__ctrl.Text = System.Convert.ToString(this.CutString(this.Eval("CNUserPostName").ToString(), 16), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the history post column: whitespace, a new Label1, whitespace,
        /// once per row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control46(System.Web.UI.Control @__ctrl) {
            
            #line 148 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            "));
            
            #line default
            #line hidden
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control47();
            
            #line default
            #line hidden
            
            #line 150 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 151 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the history post column: 20% of the grid. The history grid's visible
        /// widths are 20, 9, 27, 15 and 15 percent, 86 in all.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control48(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 152 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(20D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the history grid's post TemplateField with header 委托岗位. Its item template is the
        /// body builder above, bound one way, and its width comes from the 20% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control45() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 146 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 146 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control46), null);
            
            #line default
            #line hidden
            
            #line 146 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "委托岗位";
            
            #line default
            #line hidden
            
            #line 153 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control48(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label2 for the history grid's delegate column and attaches its DataBinding
        /// handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control51() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label2";
            
            #line default
            #line hidden
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control51);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets only Text, from CNReplaceName in the current culture, with no tooltip and no
        /// CutString. A null value shows as an empty label.
        /// </summary>
        public void @__DataBinding__control51(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            @__ctrl.Text = System.Convert.ToString(this.Eval("CNReplaceName"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the history delegate column: whitespace, a new Label2,
        /// whitespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control50(System.Web.UI.Control @__ctrl) {
            
            #line 160 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            "));
            
            #line default
            #line hidden
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control51();
            
            #line default
            #line hidden
            
            #line 161 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 162 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the history delegate column: 9% of the grid, the narrowest visible column
        /// there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control52(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 163 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(9D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the history grid's delegate TemplateField with header 受托人. Its item template is
        /// the body builder above, and its width comes from the 9% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control49() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 157 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 157 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control50), null);
            
            #line default
            #line hidden
            
            #line 157 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "受托人";
            
            #line default
            #line hidden
            
            #line 164 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control52(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label5 for the history grid's reason column. In GViewInfo the ID Label5 belongs
        /// to the application-date label, so the same ID means different fields in the two grids.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control55() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label5";
            
            #line default
            #line hidden
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control55);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the history reason label from REASON. ToolTip holds the whole value, and Text
        /// holds what CutString returns with a limit of 20.
        /// </summary>
        public void @__DataBinding__control55(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("REASON"), System.Globalization.CultureInfo.CurrentCulture);
            // The limit of 20 is half of GViewInfo's 40, matching this column's narrower 27%
            // width.
            @__ctrl.Text = System.Convert.ToString(this.CutString(this.Eval("REASON").ToString(), 20), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the history reason column: whitespace, a new Label5, whitespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control54(System.Web.UI.Control @__ctrl) {
            
            #line 170 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            "));
            
            #line default
            #line hidden
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control55();
            
            #line default
            #line hidden
            
            #line 171 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 172 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the history reason column: 27% of the grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control56(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 174 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(27D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the history grid's reason TemplateField with header 委托事由. It comes third in this
        /// grid, where the reason is last in GViewInfo.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control53() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 168 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 168 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control54), null);
            
            #line default
            #line hidden
            
            #line 168 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "委托事由";
            
            #line default
            #line hidden
            
            #line 175 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control56(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label3 for the history grid's application-date column. In GViewInfo, Label3 shows
        /// the confirmation date instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control59() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label3";
            
            #line default
            #line hidden
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control59);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the history application-date label from CREATEDATE, with the full value in ToolTip
        /// and the yy-MM-dd HH:mm form in Text.
        /// </summary>
        public void @__DataBinding__control59(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CREATEDATE"), System.Globalization.CultureInfo.CurrentCulture);
            @__ctrl.Text = System.Convert.ToString(this.Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the history application-date column: whitespace, a new Label3,
        /// whitespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control58(System.Web.UI.Control @__ctrl) {
            
            #line 181 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            "));
            
            #line default
            #line hidden
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control59();
            
            #line default
            #line hidden
            
            #line 182 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 183 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the history application-date column: 15% of the grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control60(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 185 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(15D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the history grid's application-date TemplateField with header 委托申请日期, bound one
        /// way and sized by the 15% style builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control57() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 179 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 179 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control58), null);
            
            #line default
            #line hidden
            
            #line 179 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "委托申请日期";
            
            #line default
            #line hidden
            
            #line 186 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control60(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Label6 for the cancellation-date column. Only the history grid has this column,
        /// and Label6 in GViewInfo shows the reason.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control63() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Label6";
            
            #line default
            #line hidden
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control63);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the cancellation-date label from LOGOUTDATE. ToolTip shows the full value and Text
        /// shows the short two-digit-year form.
        /// </summary>
        public void @__DataBinding__control63(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            
            #line default
            #line hidden
            // A null LOGOUTDATE gives an empty tooltip, because Convert.ToString returns an empty
            // string for null.
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("LOGOUTDATE"), System.Globalization.CultureInfo.CurrentCulture);
            // The same format string as the other date columns keeps all four date displays
            // consistent. A change to one should be repeated in the others.
            @__ctrl.Text = System.Convert.ToString(this.Eval("LOGOUTDATE", "{0:yy-MM-dd HH:mm}"), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Item template body for the cancellation-date column: whitespace, a new Label6,
        /// whitespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control62(System.Web.UI.Control @__ctrl) {
            
            #line 191 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            "));
            
            #line default
            #line hidden
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControl__control63();
            
            #line default
            #line hidden
            
            #line 192 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 193 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Item width for the cancellation-date column: 15% of the grid.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control64(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 195 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(15D);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the cancellation-date TemplateField, the history grid's last column, with header
        /// 委托注销日期 (delegation cancellation date).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TemplateField @__BuildControl__control61() {
            global::System.Web.UI.WebControls.TemplateField @__ctrl;
            
            #line 189 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line default
            #line hidden
            
            #line 189 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control62), null);
            
            #line default
            #line hidden
            
            #line 189 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.HeaderText = "委托注销日期";
            
            #line default
            #line hidden
            
            #line 196 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control64(@__ctrl.ItemStyle);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the history grid's Columns in order: hidden 0ID, post, delegate, reason,
        /// application date and cancellation date. There is no checkbox column, and the order
        /// differs from GViewInfo's, so one index means different fields in the two grids.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control43(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            
            #line 141 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.BoundField @__ctrl1 = this.@__BuildControl__control44();
            
            #line default
            #line hidden
            
            #line 141 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 145 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control45();
            
            #line default
            #line hidden
            
            #line 145 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 156 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl3 = this.@__BuildControl__control49();
            
            #line default
            #line hidden
            
            #line 156 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 167 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl4 = this.@__BuildControl__control53();
            
            #line default
            #line hidden
            
            #line 167 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 178 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl5 = this.@__BuildControl__control57();
            
            #line default
            #line hidden
            
            #line 178 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl5);
            
            #line default
            #line hidden
            
            #line 188 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.TemplateField @__ctrl6 = this.@__BuildControl__control61();
            
            #line default
            #line hidden
            
            #line 188 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Add(@__ctrl6);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Pager style for the history grid: border style none, applied to the pager row the grid
        /// renders when paging is on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control65(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 199 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds LogOutedConsignReg, the history grid. Its look matches GViewInfo's, but it has a
        /// page size of 7, no DataKeyNames, no pager settings, and only a RowDataBound handler.
        /// Panel4's builder places it above the custom pager.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.GridView @__BuildControlLogOutedConsignReg() {
            global::System.Web.UI.WebControls.GridView @__ctrl;
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.GridView();
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            // The inherited field lets code in the base class bind the history grid and set its
            // page.
            this.LogOutedConsignReg = @__ctrl;
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 127 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control37));
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "LogOutedConsignReg";
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CssClass = "GVBody";
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.AllowSorting = true;
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CellSpacing = 1;
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CellPadding = 3;
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.AutoGenerateColumns = false;
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            // With PageSize 7, a source of 12 rows splits into pages of 7 and 5, so the page index
            // ranges over 0 and 1.
            @__ctrl.PageSize = 7;
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.AllowPaging = true;
            
            #line default
            #line hidden
            
            #line 135 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control38(@__ctrl.AlternatingRowStyle);
            
            #line default
            #line hidden
            
            #line 136 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control39(@__ctrl.FooterStyle);
            
            #line default
            #line hidden
            
            #line 137 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control40(@__ctrl.RowStyle);
            
            #line default
            #line hidden
            
            #line 138 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control41(@__ctrl.HeaderStyle);
            
            #line default
            #line hidden
            
            #line 139 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control42(@__ctrl.EmptyDataRowStyle);
            
            #line default
            #line hidden
            
            #line 141 "ConsignReg\ConsignRegLogOut.aspx"
            this.@__BuildControl__control43(@__ctrl.Columns);
            
            #line default
            #line hidden
            
            #line 198 "ConsignReg\ConsignRegLogOut.aspx"
            // Only the pager style is set here. The built-in pager keeps its default settings,
            // while CustomPager supplies a separate set of navigation buttons under the grid.
            this.@__BuildControl__control65(@__ctrl.PagerStyle);
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            // Each bound row of the history grid, header and footer included, goes to the
            // inherited LogOutedConsignReg_RowDataBound.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.LogOutedConsignReg_RowDataBound);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds lblPageNavigate, the page-position label at the start of CustomPager, fixed at
        /// 240 pixels wide.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblPageNavigate() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            this.lblPageNavigate = @__ctrl;
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "lblPageNavigate";
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            // The starting text reads 'page 0 of 0 in total'. It shows zero counts until some code
            // assigns new text.
            @__ctrl.Text = "当前第0页 / 总共0页";
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(240);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds btnFirstPage, an image button with an inline style and absmiddle alignment. Its
        /// image path starts with ~ and resolves against the application root.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnFirstPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            this.btnFirstPage = @__ctrl;
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "btnFirstPage";
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left:0px;");
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            // An ImageButton posts back with the click coordinates. The image file must exist at
            // this path for the button to show a picture.
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            // The first-page, previous, next, last and go-to buttons all share
            // btnPageButton_Click. Telling them apart depends on the sender that the handler
            // receives.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds btnPriorPage, the previous-page image button. Apart from its ID and image, it is
        /// set up like btnFirstPage and wired to the same handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnPriorPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            this.btnPriorPage = @__ctrl;
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "btnPriorPage";
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left:0px;");
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds btnNextPage, the next-page image button, with the same shared click handler and
        /// attributes as its siblings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnNextPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            this.btnNextPage = @__ctrl;
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "btnNextPage";
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left:0px;");
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds btnLastPage, the last-page image button, wired to btnPageButton_Click like the
        /// other pager buttons.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnLastPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            this.btnLastPage = @__ctrl;
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "btnLastPage";
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "margin-left:0px;");
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds txtGoToPage, a plain HTML text input 40 pixels wide, for the page number to jump
        /// to. It is an HtmlInputText rather than a TextBox, so it takes no skin and is set through
        /// raw attributes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtGoToPage() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            // The inherited txtGoToPage field gives server code the posted value of this input.
            this.txtGoToPage = @__ctrl;
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            // The onkeypress attribute set below calls the client function onlynumber() on every
            // key press. Any limit on input comes from that function; nothing here checks the
            // value on the server.
            @__ctrl.ID = "txtGoToPage";
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TEXT");
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 40px");
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "onlynumber()");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds btnGotoPage, the submit-image button after the page-number box. It shares
        /// btnPageButton_Click with the four navigation buttons.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlbtnGotoPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            this.btnGotoPage = @__ctrl;
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "btnGotoPage";
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds CustomPager, a right-aligned div holding the page label, four navigation buttons,
        /// the text 跳转到第 (jump to page), the page-number box, 页 (page), and the go button, with
        /// literal whitespace in between. The order of the calls is the order on screen.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlCustomPager() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            
            #line 209 "ConsignReg\ConsignRegLogOut.aspx"
            // The string argument is the tag name this control renders.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line default
            #line hidden
            
            #line 209 "ConsignReg\ConsignRegLogOut.aspx"
            // Stored in the inherited CustomPager field, so server code can reach the whole pager,
            // for example to hide it.
            this.CustomPager = @__ctrl;
            
            #line default
            #line hidden
            
            #line 209 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "float:right;width:100%;");
            
            #line default
            #line hidden
            
            #line 209 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "CustomPager";
            
            #line default
            #line hidden
            
            #line 209 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "right");
            
            #line default
            #line hidden
            
            #line 210 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllblPageNavigate();
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 211 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.ImageButton @__ctrl2 = this.@__BuildControlbtnFirstPage();
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 212 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlbtnPriorPage();
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 213 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.ImageButton @__ctrl4 = this.@__BuildControlbtnNextPage();
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 214 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.ImageButton @__ctrl5 = this.@__BuildControlbtnLastPage();
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl5);
            
            #line default
            #line hidden
            
            #line 215 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        跳转到第"));
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl6 = this.@__BuildControltxtGoToPage();
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl6);
            
            #line default
            #line hidden
            
            #line 216 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("页&nbsp;\r\n                        "));
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.ImageButton @__ctrl7 = this.@__BuildControlbtnGotoPage();
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl7);
            
            #line default
            #line hidden
            
            #line 217 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Panel4, the collapsible body of the history section, 242 pixels high. Children go
        /// in this order: resource text of 345 characters from offset 4537, the history grid,
        /// whitespace, CustomPager, then resource text of 427 characters from offset 4882.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel4() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            this.Panel4 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "Panel4";
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(100D);
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(242);
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(4537, 345, true));
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            // The grid comes before CustomPager, so the custom buttons render under the grid's own
            // rows.
            global::System.Web.UI.WebControls.GridView @__ctrl1 = this.@__BuildControlLogOutedConsignReg();
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 125 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            
            #line default
            #line hidden
            
            #line 207 "ConsignReg\ConsignRegLogOut.aspx"
            // CustomPager is the last control in the panel before the closing resource text.
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2 = this.@__BuildControlCustomPager();
            
            #line default
            #line hidden
            
            #line 207 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 207 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(4882, 427, true));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds CollapsiblePanelExtender1, which collapses and expands Panel4 when Panel3 is
        /// clicked. Like the other extender, it finds both panels by their ID strings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::AjaxControlToolkit.CollapsiblePanelExtender @__BuildControlCollapsiblePanelExtender1() {
            global::AjaxControlToolkit.CollapsiblePanelExtender @__ctrl;
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new AjaxControlToolkit.CollapsiblePanelExtender();
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            this.CollapsiblePanelExtender1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "CollapsiblePanelExtender1";
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.TargetControlID = "Panel4";
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ExpandControlID = "Panel3";
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            // Collapsed true means the history panel starts closed, unlike Panel2, so the history
            // grid stays hidden until the bar is clicked.
            @__ctrl.Collapsed = true;
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.CollapseControlID = "Panel3";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1 and adds its children in render order: ScriptManager1, resource text of 343
        /// characters from offset 5309, Panel1, Panel2, CollapsiblePanelExtender2, Panel3, Panel4,
        /// CollapsiblePanelExtender1, then a script block. Postbacks from the buttons and grids
        /// submit this form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 10 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 10 "ConsignReg\ConsignRegLogOut.aspx"
            this.form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 10 "ConsignReg\ConsignRegLogOut.aspx"
            @__ctrl.ID = "form1";
            
            #line default
            #line hidden
            
            #line 11 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 12 "ConsignReg\ConsignRegLogOut.aspx"
            // The ScriptManager is added first inside the form, before any extender, since each
            // extender looks for a ScriptManager on the page.
            global::System.Web.UI.ScriptManager @__ctrl1 = this.@__BuildControlScriptManager1();
            
            #line default
            #line hidden
            
            #line 12 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 12 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(this.CreateResourceBasedLiteralControl(5309, 343, false));
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            // Each panel's bar comes before its body, so the bar sits above the content it
            // toggles.
            global::System.Web.UI.WebControls.Panel @__ctrl2 = this.@__BuildControlPanel1();
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 13 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Panel @__ctrl3 = this.@__BuildControlPanel2();
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 108 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            
            #line default
            #line hidden
            
            #line 119 "ConsignReg\ConsignRegLogOut.aspx"
            // Each extender is placed after both of the panels it names, which are already in the
            // tree when it is added.
            global::AjaxControlToolkit.CollapsiblePanelExtender @__ctrl4 = this.@__BuildControlCollapsiblePanelExtender2();
            
            #line default
            #line hidden
            
            #line 119 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 119 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Panel @__ctrl5 = this.@__BuildControlPanel3();
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl5);
            
            #line default
            #line hidden
            
            #line 123 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            global::System.Web.UI.WebControls.Panel @__ctrl6 = this.@__BuildControlPanel4();
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl6);
            
            #line default
            #line hidden
            
            #line 200 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            // After the last extender, a script block calls LoadCss with "../" and "Main.css".
            // That call runs as the browser parses it, so LoadCss has to be defined by script
            // loaded earlier, such as the one in the head.
            global::AjaxControlToolkit.CollapsiblePanelExtender @__ctrl7 = this.@__BuildControlCollapsiblePanelExtender1();
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl7);
            
            #line default
            #line hidden
            
            #line 219 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCss" +
                            "(\"../\",\"Main.css\");\r\n        </script>\r\n    "));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the whole page: the doctype and opening html literal, the head, the body literal,
        /// the form, and the closing literal. The page object is both the caller and the parent, so
        /// every top-level control is added straight to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(consignreg_consignreglogout_aspx @__ctrl) {
            // InitializeCulture runs before any control is built, so culture settings are in place
            // when the later data-binding handlers pass CurrentCulture to Convert.ToString.
            this.InitializeCulture();
            
            #line 1 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                        "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org" +
                        "/1999/xhtml\" >\r\n"));
            
            #line default
            #line hidden
            
            #line 6 "ConsignReg\ConsignRegLogOut.aspx"
            // The head is added before the form, which puts the title and script tag ahead of the
            // body in the output.
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            
            #line default
            #line hidden
            
            #line 6 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 8 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            
            #line default
            #line hidden
            
            #line 10 "ConsignReg\ConsignRegLogOut.aspx"
            // The form is the only server control inside body. Every panel, grid and button
            // reaches the page through it.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            
            #line default
            #line hidden
            
            #line 10 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 220 "ConsignReg\ConsignRegLogOut.aspx"
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Prepares each request's page instance in a fixed order: base setup, then the string
        /// resource pointer, then the control tree, then the file dependencies, then input
        /// validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base implementation runs first, so this class adds its own steps on top of the
            // framework's initial state.
            base.FrameworkInitialize();
            // The pointer must be set before the control tree is built. Each resource-based
            // literal reads its text from this resource, starting at offset 0 of the stored
            // object.
            this.SetStringResourcePointer(consignreg_consignreglogout_aspx.@__stringResource, 0);
            // The page passes itself as the root, so every top-level literal and control becomes a
            // direct child of this page.
            this.@__BuildControlTree(this);
            // The dependency list stored by the first constructor is added to every instance, not
            // just the first.
            this.AddWrappedFileDependencies(consignreg_consignreglogout_aspx.@__fileDependencies);
            // ValidateInput turns on request validation, so form, query string and cookie values
            // are checked when they are first read during this request, and values the framework
            // deems dangerous raise an exception at that point.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that the page framework uses to identify this page type's control
        /// hierarchy. Every instance returns the same number.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -495310385;
        }
        
        /// <summary>
        /// Adds nothing to the base class's request processing. Overriding it here satisfies the
        /// IHttpHandler declaration on this class, and the base call runs the full page life cycle
        /// for the context.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
