/*
 * Builds the control tree for a server page and renders it: a head with a title and inline script,
 * and a form with a filter bar, a six-column grid of process records, and a hand-built pager. The
 * constructor fills three static fields once per page type: a shared string resource and a list of
 * file dependencies. FrameworkInitialize then hands these to every instance, before and after the
 * tree is built. Grid cells get their values at data-binding time through Eval on fields such as
 * CreatUserName, STARTTIME, DepCatalogName and PROCESSOID. Clicks, row binding and row commands go
 * to handlers inherited from the base page class.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
    /// <summary>
    /// Page handler that extends the base page WorkMonitoring_PersonWorkDetail. It assigns that
    /// class's control fields (Head1, txtName, CtrlGrid and the rest) while building the tree, so
    /// base-class code can reach them by field rather than through FindControl. Every builder below
    /// has two jobs: it creates a control and sets its properties, and it attaches the control to
    /// its parent through IParserAccessor.AddParsedSubObject. The order of those calls decides
    /// where each control appears in the rendered markup.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class workmonitoring_personworkdetail_aspx : global::WorkMonitoring_PersonWorkDetail, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one value is shared by every instance of this page type in the application
        /// domain. It starts false. The constructor that finds it false loads the string resource
        /// and the dependency list, then sets it true so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared text block that holds the long static markup. __RenderHead1 writes slices of it
        /// and CreateResourceBasedLiteralControl cuts literal controls from it, each by offset and
        /// length. It is filled once by the constructor and attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the page's file dependencies, built once from two virtual paths in the
        /// constructor. FrameworkInitialize adds it to each instance after the control tree is
        /// built.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the per-instance virtual path every time. Only the first construction in the
        /// application domain fills the static resource and dependency fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public workmonitoring_personworkdetail_aspx() {
            string[] dependencies;
            // Assigned on every instance because AppRelativeVirtualPath is instance state.
            // Skipping it for later instances would leave them without a path, even though the
            // statics are already set.
            this.AppRelativeVirtualPath = "~/WorkMonitoring/PersonWorkDetail.aspx";
            // Guard for the one-time work. Both static fields are filled inside this block before
            // the flag turns true, so a true flag means both are ready.
            if ((global::ASP.workmonitoring_personworkdetail_aspx.@__initialized == false)) {
                global::ASP.workmonitoring_personworkdetail_aspx.@__stringResource = this.ReadStringResource();
                // Exactly two entries: the markup file and its code-behind file. Changing either
                // one is what these dependencies track.
                dependencies = new string[2];
                dependencies[0] = "~/WorkMonitoring/PersonWorkDetail.aspx";
                dependencies[1] = "~/WorkMonitoring/PersonWorkDetail.aspx.cs";
                // Converts the plain path array into the wrapped form that
                // AddWrappedFileDependencies accepts later in FrameworkInitialize.
                global::ASP.workmonitoring_personworkdetail_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both static fields hold their values, so no later constructor
                // skips loading while one is still unset.
                global::ASP.workmonitoring_personworkdetail_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Makes the title element with a single fixed literal as its text. BuildControlHead1 adds
        /// it as the head's first and only child, which is why __RenderHead1 can reach it as
        /// Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            global::System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("流转监控"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server-side head element, stores it in the inherited Head1 field, and gives
        /// it the title as its only parsed child. It then replaces the head's normal child
        /// rendering with __RenderHead1, which renders the title itself and then writes the head's
        /// scripts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            global::System.Web.UI.IParserAccessor @__parser;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Stored in the base-class field before any other setup, so base-page code that uses
            // Head1 sees the same object that is placed in the tree.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // Once a render delegate is set, the head calls __RenderHead1 instead of rendering its
            // children directly. A child added to the head later without a matching RenderControl
            // call inside __RenderHead1 would never reach the output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Writes the head's content in a fixed order: the title first, then a chain of slices from
        /// the shared string resource. Runtime values from NewAssistant are spliced in between the
        /// slices. The slices are contiguous: each one ends where the next begins, as traced on the
        /// calls below. That is why one branch of the newui switch writes inline text in place of
        /// exactly one slice.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Controls[0] is the title built by __BuildControl__control2, the only child
            // BuildControlHead1 adds. Adding another head child before it would make this render
            // the wrong control.
            parameterContainer.Controls[0].RenderControl(@__w);
            // First slice: offset 5062, length 750, so it ends at 5812. That is exactly where the
            // else branch's slice starts.
            this.WriteUTF8ResourceString(@__w, 5062, 750, false);
            // Chooses how the emitted script opens a record. With newui true it writes a call
            // whose fourth argument comes from n_isInECOS. Otherwise it writes the resource slice
            // at 5812. Both paths rejoin at offset 6190.
            if (global::NewAssistant.newui) {
                
                #line default
                #line hidden
                // Opens the emitted client-side call to wkcomm_showprocui with vRecordOid and the
                // fixed arguments. The argument list is left open so the next write can supply the
                // last value.
                @__w.Write("\r\n                    var ret = wkcomm_showprocui(vRecordOid, \'wkmonitor\', 0 /* 业务信息始终在新窗口中查看 */, ");
                
                #line 129 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
                // Written raw with no surrounding quotes, so whatever n_isInECOS turns into as
                // text lands in the script as a bare expression argument.
                @__w.Write(global::NewAssistant.n_isInECOS);
                
                #line default
                #line hidden
                // Closes the call, then calls refreshme in the browser only when the call returned
                // something other than null.
                @__w.Write(");\r\n                    if (ret != null)\r\n                        refreshme();\r\n                    ");
                
                #line 131 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            }
            else {
                
                #line default
                #line hidden
                // Alternative to the inline text above: offset 5812, length 378, ending at 6190.
                // This is where the shared code after the if resumes.
                this.WriteUTF8ResourceString(@__w, 5812, 378, true);
            }
            // Resumes the chain at 6190. With length 727 it ends at 6917, which is the next
            // slice's offset. The later slices continue the same way: 6917+464=7381,
            // 7381+463=7844, 7844+514=8358. The form's first resource-based literal then starts at
            // 8358.
            this.WriteUTF8ResourceString(@__w, 6190, 727, true);
            
            #line 132 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            // nEnableAllCovering is written four times, each between two slices, so its text form
            // is embedded at four points in the head script. Every occurrence is written raw,
            // without escaping.
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 6917, 464, true);
            
            #line 132 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 7381, 463, true);
            
            #line 132 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 7844, 514, false);
            
            #line 132 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            // Closes a quoted string that the previous write opened around nEnableAllCovering and
            // compares it with the text 1. When they are equal, the emitted function calls
            // coverDocBody2 with a parent-relative path before returning true. Then the script
            // block ends.
            @__w.Write("\" == \"1\")\r\n            coverDocBody2(\"../\");\r\n        return true;\r\n    }\r\n    </script>\r\n\r\n");
            
            #line default
            #line hidden
        }
        
        #line hidden
        
        /// <summary>
        /// Hidden input stored in the inherited txtReason field. It holds a value that travels with
        /// every post of form1 and is readable through its Value property.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtReason() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtReason = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "txtReason";
            return @__ctrl;
        }
        
        /// <summary>
        /// Text box for the name filter. ApplyStyleSheetSkin runs before ID and CssClass are set,
        /// so values assigned here override anything the page's style-sheet theme sets for the same
        /// properties.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtName";
            @__ctrl.CssClass = "TEXT";
            return @__ctrl;
        }
        
        /// <summary>
        /// First urgency option, value -1, marked Selected so the filter starts at this entry. Code
        /// reading ddlWorkImportance.SelectedValue gets "-1" until the user picks another item.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "-1";
            @__ctrl.Selected = true;
            @__ctrl.Text = "全部";
            return @__ctrl;
        }
        
        /// <summary>
        /// Urgency option with value 0. It is the second item after the -1 default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "一般";
            return @__ctrl;
        }
        
        /// <summary>
        /// Urgency option with value 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Urgency option with value 2, the highest value in the list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "非常紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the urgency list in a fixed order. The add order is both the display order and the
        /// item index: index 0 is value -1, and indexes 1 to 3 are values 0, 1 and 2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Builds the urgency drop-down, stores it in ddlWorkImportance, and applies the skin
        /// before its own settings. Its items come from __BuildControl__control3, so the list holds
        /// four entries with -1 preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlWorkImportance() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlWorkImportance = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlWorkImportance";
            // Font size fixed at 9 points, set after the skin so it overrides any skin font size.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            this.@__BuildControl__control3(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Search button stored in btnSearch. It posts back and raises Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "搜　索";
            // Wired to btnQuery_Click on the base page, so the search logic belongs to that
            // handler rather than to this class.
            @__ctrl.Click += new System.EventHandler(this.btnQuery_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Return button stored in btnReturn. Its Click goes to btnReturn_Click on the base page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "返  回";
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Label whose placeholder text is the word Label. Whatever this label shows at runtime
        /// comes from code that sets lblUserName.Text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblUserName() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblUserName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblUserName";
            @__ctrl.Text = "Label";
            return @__ctrl;
        }
        
        /// <summary>
        /// Content of the grid's empty-data template: a single literal span. The grid renders it in
        /// place of rows when the bound data source has no rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        <span class=\"GVEmptyTemplate\">无工作</span>\r\n                    "));
        }
        
        /// <summary>
        /// Alternating rows use the GVAlertRow class and may wrap text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVAlertRow";
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Footer colours given as red, green and blue components. The footer font is explicitly
        /// not bold.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(153, 204, 204);
            @__ctrl.Font.Bold = false;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        /// <summary>
        /// Ordinary rows are centred both ways, use the GVRow class and are 20 pixels high.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVRow";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Style for the grid's built-in pager row. It only applies if the grid's own paging is
        /// switched on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            @__ctrl.BorderColor = System.Drawing.Color.White;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Header cells use GVHeader and are centred.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.CssClass = "GVHeader";
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Labels and mode for the grid's built-in pager: first, previous, next and last buttons
        /// with the given captions. Like PagerStyle, these apply only when AllowPaging is true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        /// <summary>
        /// Style of the row that holds the empty-data template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            @__ctrl.CssClass = "GVEmptyRow";
        }
        
        /// <summary>
        /// Subject link in each row, identified as hySubject. Nothing here sets its text or
        /// NavigateUrl, so as built it renders empty. Code that fills it per row has to find it by
        /// this ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControl__control19() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hySubject";
            return @__ctrl;
        }
        
        /// <summary>
        /// Item template of the subject column: whitespace, the hySubject link, whitespace. It runs
        /// once per row, so each row gets its own link instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                 "));
            System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        /// <summary>
        /// Subject column takes 35 percent of the width, aligns left and does not wrap.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(35, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.Wrap = false;
        }
        
        /// <summary>
        /// First grid column. The template builder is given null as its extract method, so this
        /// column extracts no two-way bound values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control17() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control18), null);
            @__ctrl.HeaderText = "工作主题";
            this.@__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Literal with two static strings and one bound slot. It renders static 0, then the bound
        /// value, then static 1, which puts the value between two whitespace runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control23() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control23);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Runs while a row binds and fills slot 0 with CreatUserName. this.Eval reads the named
        /// field of the data item currently being bound, so it must run inside a row's DataBind.
        /// </summary>
        public void @__DataBind__control23(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            // Convert.ToString with CurrentCulture returns an empty string for a null value, so a
            // missing creator name renders as blank rather than throwing.
            @__ctrl.SetDataBoundString(0, global::System.Convert.ToString(this.Eval("CreatUserName"), global::System.Globalization.CultureInfo.CurrentCulture));
        }
        
        #line hidden
        
        /// <summary>
        /// Item template of the creator column: one data-bound literal built fresh for each row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control23();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Creator column width 10 percent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control24(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Second grid column, showing CreatUserName through __BuildControl__control22.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control21() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22), null);
            @__ctrl.HeaderText = "发起人";
            this.@__BuildControl__control24(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same two-static, one-bound literal shape as the creator cell, wired to the STARTTIME
        /// binder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control27() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control27);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Fills slot 0 with STARTTIME for the row being bound.
        /// </summary>
        public void @__DataBind__control27(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            // Formatting uses the request's current culture. If the field holds a DateTime, its
            // text layout depends on that culture rather than on a fixed format.
            @__ctrl.SetDataBoundString(0, global::System.Convert.ToString(this.Eval("STARTTIME"), global::System.Globalization.CultureInfo.CurrentCulture));
        }
        
        #line hidden
        
        /// <summary>
        /// Item template of the start-time column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control26(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control27();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Start-time column width 20 percent with wrapping off, so the value stays on one line.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
        }
        
        /// <summary>
        /// Third grid column, showing STARTTIME.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control25() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control26), null);
            @__ctrl.HeaderText = "发起时间";
            this.@__BuildControl__control28(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Data-bound literal for the category cell, wired to the DepCatalogName binder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control31() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                            ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control31);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Fills slot 0 with DepCatalogName for the row being bound. A null value renders as an
        /// empty string, as in the other cells.
        /// </summary>
        public void @__DataBind__control31(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            @__ctrl.SetDataBoundString(0, global::System.Convert.ToString(this.Eval("DepCatalogName"), global::System.Globalization.CultureInfo.CurrentCulture));
        }
        
        #line hidden
        
        /// <summary>
        /// Item template of the category column.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control30(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control31();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Category column width 15 percent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control32(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Fourth grid column, showing DepCatalogName.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control29() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control30), null);
            @__ctrl.HeaderText = "所属分类";
            this.@__BuildControl__control32(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// State link in each row, identified as hlState. Like hySubject it gets no text or URL
        /// here, so it renders empty unless row-level code finds it by this ID and fills it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HyperLink @__BuildControl__control35() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "hlState";
            return @__ctrl;
        }
        
        /// <summary>
        /// Item template of the state column: whitespace around the hlState link.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control34(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.HyperLink @__ctrl1 = this.@__BuildControl__control35();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        /// <summary>
        /// State column width 10 percent.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control36(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        /// <summary>
        /// Fifth grid column, holding the hlState link.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control33() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control34), null);
            @__ctrl.HeaderText = "状态";
            this.@__BuildControl__control36(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel action link in each row. It starts hidden, skips page validation when clicked,
        /// and posts the command name CancelProc. Because it sits inside a grid row, the click
        /// bubbles up to the grid's RowCommand event.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control39() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnCancel";
            // Hidden as built. A row shows this link only if something sets Visible to true after
            // the row is created.
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            // CtrlGrid_RowCommand tells the four action links apart by CommandName, so renaming
            // this value changes which branch handles the click.
            @__ctrl.CommandName = "CancelProc";
            @__ctrl.Text = "中止";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control39);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Sets the link's CommandArgument to the row's PROCESSOID during binding, so the command
        /// handler knows which process was clicked. A null PROCESSOID yields an empty argument.
        /// </summary>
        public void @__DataBinding__control39(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            @__ctrl.CommandArgument = global::System.Convert.ToString(this.Eval("PROCESSOID"), global::System.Globalization.CultureInfo.CurrentCulture);
        }
        
        #line hidden
        
        /// <summary>
        /// Suspend action link: hidden at first, no validation, command name SuspendProc.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control40() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnSuspend";
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "SuspendProc";
            @__ctrl.Text = "暂停";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control40);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Copies the row's PROCESSOID into the suspend link's CommandArgument during binding.
        /// </summary>
        public void @__DataBinding__control40(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            @__ctrl.CommandArgument = global::System.Convert.ToString(this.Eval("PROCESSOID"), global::System.Globalization.CultureInfo.CurrentCulture);
        }
        
        #line hidden
        
        /// <summary>
        /// Resume action link: hidden at first, no validation, command name ResumeProc.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control41() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnResume";
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "ResumeProc";
            @__ctrl.Text = "恢复";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control41);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Copies the row's PROCESSOID into the resume link's CommandArgument during binding.
        /// </summary>
        public void @__DataBinding__control41(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            @__ctrl.CommandArgument = global::System.Convert.ToString(this.Eval("PROCESSOID"), global::System.Globalization.CultureInfo.CurrentCulture);
        }
        
        #line hidden
        
        /// <summary>
        /// Delete action link: hidden at first, no validation, command name DeleteProc.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control42() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnDelete";
            @__ctrl.Visible = false;
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "DeleteProc";
            @__ctrl.Text = "删除";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control42);
            return @__ctrl;
        }
        
        #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
        /// <summary>
        /// Copies the row's PROCESSOID into the delete link's CommandArgument during binding.
        /// </summary>
        public void @__DataBinding__control42(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            #line 1 "D:\xcopypath\STD80\WorkMonitoring\PersonWorkDetail.aspx"
            @__ctrl = ((System.Web.UI.WebControls.LinkButton)(sender));
            System.Web.UI.Control Container;
            
            #line default
            #line hidden
            Container = @__ctrl.BindingContainer;
            @__ctrl.CommandArgument = global::System.Convert.ToString(this.Eval("PROCESSOID"), global::System.Globalization.CultureInfo.CurrentCulture);
        }
        
        #line hidden
        
        /// <summary>
        /// Item template of the action column. The four hidden links come in the order cancel,
        /// suspend, resume, delete, with whitespace between them. All four carry the same
        /// PROCESSOID as argument and differ only in CommandName.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control38(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton @__ctrl1 = this.@__BuildControl__control39();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton @__ctrl2 = this.@__BuildControl__control40();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton @__ctrl3 = this.@__BuildControl__control41();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.LinkButton @__ctrl4 = this.@__BuildControl__control42();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
        }
        
        /// <summary>
        /// Action column width 10 percent, left aligned, no wrapping, so visible links stay on one
        /// line.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control43(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(10, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Wrap = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        /// <summary>
        /// Sixth and last grid column, holding the four action links.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control37() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control38), null);
            @__ctrl.HeaderText = "操作";
            this.@__BuildControl__control43(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the six columns in display order: subject, creator, start time, category, state,
        /// actions. Their item widths are 35, 10, 20, 15, 10 and 10 percent, which sum to exactly
        /// 100.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__ctrl1 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control21();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.TemplateField @__ctrl3 = this.@__BuildControl__control25();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.TemplateField @__ctrl4 = this.@__BuildControl__control29();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.TemplateField @__ctrl5 = this.@__BuildControl__control33();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.TemplateField @__ctrl6 = this.@__BuildControl__control37();
            @__ctrl.Add(@__ctrl6);
        }
        
        /// <summary>
        /// Builds the main grid and stores it in CtrlGrid. Skin first, then the empty template,
        /// layout, styles and columns, and last the two row events. The grid uses only the six
        /// template columns defined above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Plain template builder with no extract step, used only when the bound source has no
            // rows.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control8));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.CssClass = "GvBody";
            // Grid width is 98 percent of its container. The column percentages apply within that
            // width.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(98, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 3;
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
            // With automatic columns off, the grid shows only the six template columns, whatever
            // other fields the data source holds.
            @__ctrl.AutoGenerateColumns = false;
            // PageSize is 15, but AllowPaging stays at its default. Page navigation is offered by
            // the separate CustomPager div, whose buttons post to btnPageButton_Click.
            @__ctrl.PageSize = 15;
            this.@__BuildControl__control9(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control10(@__ctrl.FooterStyle);
            this.@__BuildControl__control11(@__ctrl.RowStyle);
            this.@__BuildControl__control12(@__ctrl.PagerStyle);
            this.@__BuildControl__control13(@__ctrl.HeaderStyle);
            this.@__BuildControl__control14(@__ctrl.PagerSettings);
            this.@__BuildControl__control15(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control16(@__ctrl.Columns);
            // Every row, including header and footer rows, raises RowDataBound after binding. That
            // handler sees each row's controls, such as the hidden action links.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            // Receives the bubbled commands from the action links, with CommandName identifying
            // the action and CommandArgument the PROCESSOID.
            @__ctrl.RowCommand += new System.Web.UI.WebControls.GridViewCommandEventHandler(this.CtrlGrid_RowCommand);
            return @__ctrl;
        }
        
        /// <summary>
        /// Page position label. Its initial text is a zero-of-zero placeholder until code sets the
        /// real page numbers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblPageNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPageNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPageNavigate";
            @__ctrl.Text = "第0页 / 共0页";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(240, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// First-page button. All five pager image buttons share btnPageButton_Click and are told
        /// apart only by CommandArgument: first, previous, next, last and Goto. Goto is
        /// capitalised, so a case-sensitive comparison must match that spelling.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnFirstPage";
            @__ctrl.CommandArgument = "first";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            // Image buttons raise ImageClickEventHandler rather than EventHandler, so the shared
            // handler receives image click arguments.
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Previous-page button, CommandArgument previous.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnPriorPage() {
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
        
        /// <summary>
        /// Next-page button, CommandArgument next.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnNextPage() {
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
        
        /// <summary>
        /// Last-page button, CommandArgument last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnLastPage() {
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
        
        /// <summary>
        /// Page-number entry box, a plain HTML input with runat semantics. Each keypress calls the
        /// client-side function onlynumber, and server code reads the typed value through
        /// txtGoToPage.Value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtGoToPage() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtGoToPage = @__ctrl;
            @__ctrl.ID = "txtGoToPage";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TEXT");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 20px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "onlynumber()");
            return @__ctrl;
        }
        
        /// <summary>
        /// Go-to-page button with CommandArgument Goto. It relies on the number typed into
        /// txtGoToPage.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlbtnGotoPage() {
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
        
        /// <summary>
        /// Hidden field for the page count. Its value posts back with the form and can be read or
        /// written through hidPageCount.Value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlhidPageCount() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidPageCount = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidPageCount";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 10px");
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field for the current page number, posted back with the form like hidPageCount.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlhidPageNumber() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidPageNumber = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidPageNumber";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 10px");
            return @__ctrl;
        }
        
        /// <summary>
        /// Pager container with class pager, stored in CustomPager. Its children are added in
        /// reading order: label, first, previous, next and last buttons, the page-number box, the
        /// go button, then the two hidden fields. Hiding this div hides all of them together.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlCustomPager() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CustomPager = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "pager");
            @__ctrl.ID = "CustomPager";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllblPageNavigate();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl2 = this.@__BuildControlbtnFirstPage();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlbtnPriorPage();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl4 = this.@__BuildControlbtnNextPage();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl5 = this.@__BuildControlbtnLastPage();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;跳转到第\r\n                    "));
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl6 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;页&nbsp;\r\n                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl7 = this.@__BuildControlbtnGotoPage();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl8 = this.@__BuildControlhidPageCount();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl9 = this.@__BuildControlhidPageNumber();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Container for the filter bar, the user label, the grid and the pager, stored in
        /// CheckRight. Visible is set to true explicitly. Setting it false from code would remove
        /// everything inside it, the grid included, from the output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlCheckRight() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CheckRight = @__ctrl;
            @__ctrl.ID = "CheckRight";
            @__ctrl.Visible = true;
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Literal cut from the shared resource at offset 8358, length 757, ending at 9115. It
            // picks up right where the head's last slice ended.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(8358, 757, false));
            System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControltxtName();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    <strong>工作紧急程度：</strong>"));
            System.Web.UI.WebControls.DropDownList @__ctrl2 = this.@__BuildControlddlWorkImportance();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    &nbsp; &nbsp;\r\n                                                    "));
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(@__ctrl4);
            // Next resource literal: offset 9115, length 499, ending at 9614. The form's literal
            // starts at that offset.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(9115, 499, true));
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllblUserName();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</div>\r\n                \r\n                "));
            // The grid sits after the user label and before the pager. That order is the order
            // they appear on the page.
            System.Web.UI.WebControls.GridView @__ctrl6 = this.@__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl7 = this.@__BuildControlCustomPager();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the single server form and stores it in form1. Its children are a plain hidden
        /// input, txtReason, a resource literal and the CheckRight container, followed by a
        /// trailing script.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // lmtmaychanged is written as literal HTML, not as a server control, so server code
            // can reach its value only from the posted form fields, for example Request.Form.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <input id=\"lmtmaychanged\" name=\"lmtmaychanged\" type=\"hidden\" value=\"0\" />\r\n    "));
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl1 = this.@__BuildControltxtReason();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Last resource literal: offset 9614, length 562, ending at 10176.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(9614, 562, false));
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2 = this.@__BuildControlCheckRight();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Trailing script that calls the client-side LoadCss with a parent-relative path and
            // the Main.css file name once the form body is in place.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        </div>\r\n         <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCss(\"../\",\"Main.css\");\r\n        </script>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the whole page tree under the page itself in document order: opening html text,
        /// head, body start, form, then closing text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.workmonitoring_personworkdetail_aspx @__ctrl) {
            // Culture is initialised before any control is created, so values set during building
            // and later culture-sensitive formatting use the request's culture.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters here. Base initialisation runs first. The string resource pointer must be
        /// set before the tree is built, because the builders create resource-based literals and
        /// the head renderer writes slices from it. Dependencies are added after the tree exists.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Attaches the shared resource at offset 0, so all the offsets used above are absolute
            // positions in that one block.
            this.SetStringResourcePointer(global::ASP.workmonitoring_personworkdetail_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Adds the two tracked files, the markup and its code-behind, to this page's
            // dependencies.
            this.AddWrappedFileDependencies(global::ASP.workmonitoring_personworkdetail_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type, independent of any instance or request
        /// state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1738773230;
        }
        
        /// <summary>
        /// Passes the request straight to the base Page processing, which runs the page life cycle:
        /// FrameworkInitialize, the events wired above, and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
