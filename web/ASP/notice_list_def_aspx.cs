/*
 * Two page handlers, one for ~/notice/list.aspx and one for ~/notice/def.aspx, each extending its
 * code-behind class and building its control tree in code. The first instance of each type reads
 * the string resource and the dependency list into static fields. FrameworkInitialize on every
 * instance points the page at that resource, builds the tree and registers the dependencies. Build
 * methods create a control, store it in the base-class field, set properties and handlers, and add
 * it as a child in a fixed order. Render delegates then write static markup and render children by
 * index, so child order and indices must stay in step.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// notice_list_aspx 的类
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class notice_list_aspx : global::notice_list, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one flag covers every instance of this page type; it is set only after both
        /// fields below are stored, so later constructors skip the reads.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Resource read once per type; FrameworkInitialize hands it to SetStringResourcePointer so
        /// every WriteUTF8ResourceString offset and length in the render methods refers to this
        /// block.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two paths listed in the constructor (the .aspx and its .aspx.cs),
        /// added to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public notice_list_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, because it is per-instance state.
            this.AppRelativeVirtualPath = "~/notice/list.aspx";
            // One-time setup per type: the first constructor to run fills the resource and
            // dependency fields, then raises the flag.
            if ((ASP.notice_list_aspx.@__initialized == false)) {
                ASP.notice_list_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/notice/list.aspx";
                dependencies[1] = "~/notice/list.aspx.cs";
                ASP.notice_list_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.notice_list_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            // Title element whose only child is the literal text "无标题页".
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            // Stylesheet link; the browser resolves "../Css/grid.css" against the /notice/ folder
            // the page sits in, so it points at the site's Css folder.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // Head control; the title is added first and the link second, matching the indices 0
            // and 1 that __Render__control2 renders.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Replaces default child rendering with __Render__control2, so anything added to the
            // head must also be rendered there by index or it will not appear.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head: title (child 0), link (child 1), a 367-unit resource slice starting at
        /// offset 7723, the value of NewAssistant.n_isInECOS, then a 392-unit slice starting at
        /// 8090. The two slices are adjacent (7723 + 367 = 8090), so the value is spliced into one
        /// contiguous block of stored markup.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 7723, 367, false);
#line default
#line hidden
            // Written as is with no HTML encoding, so whatever text it produces lands directly
            // inside the surrounding markup.
            @__w.Write(global::NewAssistant.n_isInECOS);
            this.WriteUTF8ResourceString(@__w, 8090, 392, false);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            // First filter option, "全部" (all), value "0"; its onclick calls the page script
            // chgtmdesc with the same number as the value.
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "chgtmdesc(0)");
            @__ctrl.Value = "0";
            @__ctrl.Text = "全部";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            // Second option, "未发布" (not published), value "1", onclick chgtmdesc(1).
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "chgtmdesc(1)");
            @__ctrl.Value = "1";
            @__ctrl.Text = "未发布";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            // Third option, "已发布" (published), value "2", is the only one marked Selected, so a
            // fresh page starts with this filter checked.
            @__ctrl.Selected = true;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "chgtmdesc(2)");
            @__ctrl.Value = "2";
            @__ctrl.Text = "已发布";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            global::System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl3);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.RadioButtonList @__BuildControlrdStates() {
            global::System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButtonList();
#line 21 "notice/list.aspx"
            // The new control is stored in the base-class field before any property is set, so
            // code-behind handlers work on the same instance that is rendered.
            this.rdStates = @__ctrl;
#line default
#line hidden
            // Skin is applied before ID and the explicit properties, so the values set after it
            // take precedence over skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "rdStates";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            // Horizontal Flow layout renders the options inline rather than inside a table.
            @__ctrl.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Flow;
            this.@__BuildControl__control5(@__ctrl.Items);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtTitle() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
#line 30 "notice/list.aspx"
            // Title search box, stored in the base-class field txtTitle.
            this.txtTitle = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTitle";
            @__ctrl.CssClass = "inputbox";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbTimeDesc() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
#line 29 "notice/list.aspx"
            this.lbTimeDesc = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbTimeDesc";
            // 9-point font, matching the 9pt font-size the surrounding markup in __Renderform1
            // uses.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            // Static caption "时间从：" (time from), placed in front of the start calendar.
            @__ctrl.Text = "时间从：";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::MSPractice.Web.UI.WebControls.MspCalendar @__BuildControlcalStart() {
            global::MSPractice.Web.UI.WebControls.MspCalendar @__ctrl;
            @__ctrl = new global::MSPractice.Web.UI.WebControls.MspCalendar();
#line 31 "notice/list.aspx"
            // Start date picker, stored in calStart; it renders as child 3 of the form.
            this.calStart = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "calStart";
            @__ctrl.AutoPosition = true;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::MSPractice.Web.UI.WebControls.MspCalendar @__BuildControlcalEnd() {
            global::MSPractice.Web.UI.WebControls.MspCalendar @__ctrl;
            @__ctrl = new global::MSPractice.Web.UI.WebControls.MspCalendar();
#line 33 "notice/list.aspx"
            // End date picker, stored in calEnd; it renders as child 4 of the form.
            this.calEnd = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "calEnd";
            @__ctrl.AutoPosition = true;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnSearch() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
#line 35 "notice/list.aspx"
            // Search button, stored in btnSearch; it renders as child 5 of the form.
            this.btnSearch = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSearch";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "查 询";
            // Clicking posts the form back and runs btnSearch_Click from the base class.
            @__ctrl.Click += new System.EventHandler(this.btnSearch_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnNew() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
#line 37 "notice/list.aspx"
            this.btnNew = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnNew";
            // Client script calls onviewntc with an empty string and returns false, which cancels
            // the postback, so this button has no server-side click handler.
            @__ctrl.OnClientClick = "onviewntc(\'\');return false;";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "新 建";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbPageTip() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
#line 57 "notice/list.aspx"
            // Paging caption, stored in lbPageTip; it renders as child 7 of the form.
            this.lbPageTip = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPageTip";
            // Initial text "第0页 / 共0页" (page 0 of 0), shown until something replaces it.
            @__ctrl.Text = "第0页 / 共0页";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtPageSize() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
#line 59 "notice/list.aspx"
            this.txtPageSize = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPageSize";
            // Default page size is the text "100"; it stays text in this control and any parsing
            // happens wherever it is read.
            @__ctrl.Text = "100";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnFirstPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
#line 69 "notice/list.aspx"
            this.imgbtnFirstPage = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnFirstPage";
            // The first-page, previous, next, last and goto buttons share btnPageButton_Click;
            // apart from the image, they differ only in CommandArgument: "first", "previous",
            // "next", "last" or "goto".
            @__ctrl.CommandArgument = "first";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnPriorPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
#line 74 "notice/list.aspx"
            this.imgbtnPriorPage = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnPriorPage";
            // CommandArgument "previous"; the same handler as the other pager buttons receives the
            // click.
            @__ctrl.CommandArgument = "previous";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnNextPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
#line 79 "notice/list.aspx"
            this.imgbtnNextPage = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnNextPage";
            // CommandArgument "next"; the same handler receives the click.
            @__ctrl.CommandArgument = "next";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnLastPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
#line 84 "notice/list.aspx"
            this.imgbtnLastPage = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnLastPage";
            // CommandArgument "last"; the same handler receives the click.
            @__ctrl.CommandArgument = "last";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtGoToPage() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
#line 87 "notice/list.aspx"
            // Page number box for the goto button; it renders as child 13 of the form, right
            // before that button (child 14).
            this.txtGoToPage = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtGoToPage";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnGotoPage() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
#line 89 "notice/list.aspx"
            this.imgbtnGotoPage = @__ctrl;
#line default
#line hidden
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnGotoPage";
            // "goto" is paired with the text box above; the handler gets the click, and the page
            // number stays in txtGoToPage.
            @__ctrl.CommandArgument = "goto";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
#line 16 "notice/list.aspx"
            // Form stored in form1; its children are added below in an order that fixes the
            // indices __Renderform1 uses: 0 rdStates, 1 txtTitle, 2 lbTimeDesc, 3 calStart, 4
            // calEnd, 5 btnSearch, 6 btnNew, 7 lbPageTip, 8 txtPageSize, 9 to 12
            // first/prior/next/last, 13 txtGoToPage, 14 imgbtnGotoPage.
            this.form1 = @__ctrl;
#line default
#line hidden
            @__ctrl.ID = "form1";
            global::System.Web.UI.WebControls.RadioButtonList @__ctrl1;
            @__ctrl1 = this.@__BuildControlrdStates();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtTitle();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.Label @__ctrl3;
            @__ctrl3 = this.@__BuildControllbTimeDesc();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::MSPractice.Web.UI.WebControls.MspCalendar @__ctrl4;
            @__ctrl4 = this.@__BuildControlcalStart();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::MSPractice.Web.UI.WebControls.MspCalendar @__ctrl5;
            @__ctrl5 = this.@__BuildControlcalEnd();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Button @__ctrl6;
            @__ctrl6 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.Button @__ctrl7;
            @__ctrl7 = this.@__BuildControlbtnNew();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.Label @__ctrl8;
            @__ctrl8 = this.@__BuildControllbPageTip();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtPageSize();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.ImageButton @__ctrl10;
            @__ctrl10 = this.@__BuildControlimgbtnFirstPage();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.WebControls.ImageButton @__ctrl11;
            @__ctrl11 = this.@__BuildControlimgbtnPriorPage();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.WebControls.ImageButton @__ctrl12;
            @__ctrl12 = this.@__BuildControlimgbtnNextPage();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.WebControls.ImageButton @__ctrl13;
            @__ctrl13 = this.@__BuildControlimgbtnLastPage();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.TextBox @__ctrl14;
            @__ctrl14 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::System.Web.UI.WebControls.ImageButton @__ctrl15;
            @__ctrl15 = this.@__BuildControlimgbtnGotoPage();
            @__parser.AddParsedSubObject(@__ctrl15);
            // After this, the form renders its content only through __Renderform1, so a new child
            // must be added here and also rendered there by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Interleaves static markup (inline strings and resource slices) with the form's children
        /// by index, from Controls[0] to Controls[14]. Inserting or reordering a child in
        /// __BuildControlform1 shifts these indices and renders the wrong control in each spot.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Markup before the state filter, a 1399-unit resource slice starting at offset 8482.
            this.WriteUTF8ResourceString(@__w, 8482, 1399, false);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                                            </div>\r\n                                            <div s" +
                    "tyle=\"float: left; font-size: 9pt; padding-left: 2px; padding-top: 5px;\">\r\n        " +
                    "                                        ");
#line 27 "notice/list.aspx"
            // Base-class field sblnk is written as is, right before the "标题：" (title) caption that
            // leads the title box.
            @__w.Write(sblnk);

#line default
#line hidden
            @__w.Write("标题：\r\n                                            </div>\r\n                                " +
                    "            <div style=\"float: left; font-size: 9pt;\">\r\n                        " +
                    "                        ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                                            </div>\r\n                                " +
                    "            <div style=\"float: left; font-size: 9pt; padding-left: 2px; padding-top:" +
                    " 5px;\">\r\n                                                ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                                            </div>\r\n                                " +
                    "            <div style=\"float: left; font-size: 9pt;\">\r\n                        " +
                    "                        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            // Markup between the two calendars, a 420-unit slice starting at 9881; it continues
            // from the earlier slice (8482 + 1399 = 9881).
            this.WriteUTF8ResourceString(@__w, 9881, 420, false);
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n                                            </div>\r\n                                " +
                    "            <div style=\"float: left; font-size: 9pt;\">\r\n                        " +
                    "                        &nbsp;");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n                                                &nbsp;");
            parameterContainer.Controls[6].RenderControl(@__w);
            // Markup after btnNew, a 536-unit slice starting at 10301 (9881 + 420); unlike the
            // other slices, this one is passed true as the ASCII-only flag.
            this.WriteUTF8ResourceString(@__w, 10301, 536, true);
#line 46 "notice/list.aspx"
            // Base-class field dsHtmlString is written as is into the list area, before the row
            // that holds the pager controls.
            @__w.Write(dsHtmlString);

#line default
#line hidden
            @__w.Write("\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n            <t" +
                    "r>\r\n                <td style=\"height: 30px; font-size: 9pt; text-align: center;" +
                    " background-color: #EEEEEE;\">\r\n                    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            // Wraps the page size box as "(每页显示 N 条记录)", meaning "showing N records per page".
            @__w.Write("\r\n                    (每页显示");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("条记录)\r\n                    ");
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[12].RenderControl(@__w);
            // Wraps the goto box as "跳到第 N 页", meaning "jump to page N", followed by the goto
            // button.
            @__w.Write("\r\n                    &nbsp;跳到第");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("页");
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.notice_list_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The markup begins at the html element; no doctype literal is added here.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\" style=\"background-color: #FFFFFF;\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before the tree is built and rendered, because resource-based literals and
            // WriteUTF8ResourceString read from the pointer set here.
            this.SetStringResourcePointer(ASP.notice_list_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Dependencies are added per instance from the static field filled in the constructor.
            this.AddWrappedFileDependencies(ASP.notice_list_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return 2065522919;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // No extra work; handling goes entirely through the base Page pipeline.
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    
    
    /// <summary>
    /// notice_def_aspx 的类
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class notice_def_aspx : global::notice_def, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Same one-time flag as the list page, but separate static state for this type.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public notice_def_aspx() {
            string[] dependencies;
            // Set per instance before the one-time block, as on the list page.
            this.AppRelativeVirtualPath = "~/notice/def.aspx";
            // The first instance reads the resource and the dependency list for def.aspx and its
            // .aspx.cs.
            if ((ASP.notice_def_aspx.@__initialized == false)) {
                ASP.notice_def_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/notice/def.aspx";
                dependencies[1] = "~/notice/def.aspx.cs";
                ASP.notice_def_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.notice_def_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head holds only the title and has no render delegate, so it renders its children
            // the default way.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.notice_def_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Unlike the list page, this literal starts with an XHTML 1.0 Transitional doctype
            // before the html element.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/x" +
                    "html1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml" +
                    "\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Everything after the head comes from one resource-based literal (273 units starting
            // at offset 6002), so the body holds no server controls.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6002, 273, true));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Set before the tree is built because CreateResourceBasedLiteralControl in
            // __BuildControlTree reads from this resource during the build, not only at render
            // time.
            this.SetStringResourcePointer(ASP.notice_def_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.notice_def_aspx.@__fileDependencies);
            // Turns on request validation for this request, so form, query string and cookie
            // values are checked when they are read later, such as in Page_Load; the list page
            // does not make this call.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return 1238305174;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates straight to the base Page pipeline.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
