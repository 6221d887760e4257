/*
 * Serves the xbiztb page as an IHttpHandler. The first constructor call loads a string resource
 * and a file dependency list into statics that all later instances share. FrameworkInitialize then
 * builds the control tree: a head (a title and two stylesheet links) and a form (a hidden field,
 * an export link, a hidden drop-down, a card table and paging controls). Three render delegates
 * write the markup: one for the page, one for the head, which embeds fields such as xbizName and
 * TotalRecordCount in script, and one for the form's toolbar, content area and pager. Each
 * delegate reaches its children by position in Controls, so the order in which the builders add
 * them fixes every index. A second class has static methods that return new instances of this page
 * and of xforms_xbizrec_aspx.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///xbiztb 的类
    ///</summary>
    /// <remarks>
    ///自动生成的类。
    ///</remarks>
    public class xforms_xbiztb_aspx : global::xforms_xbiztb, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call once the two shared statics below are filled. Later
        /// instances skip that work and reuse the values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's string resource, read once and passed to SetStringResourcePointer in
        /// FrameworkInitialize. The WriteUTF8ResourceString calls in the render methods copy fixed
        /// spans out of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the .aspx path and its .cs file, registered on each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on every instance. The string resource and the dependency list are
        /// built only while __initialized is false, after which every instance shares the stored
        /// statics.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public xforms_xbiztb_aspx() {
            string[] dependencies;
            ((System.Web.UI.TemplateControl)(this)).AppRelativeVirtualPath = "~/xforms/xbiztb.aspx";
            if ((global::ASP.xforms_xbiztb_aspx.@__initialized == false)) {
                global::ASP.xforms_xbiztb_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/xforms/xbiztb.aspx";
                dependencies[1] = "~/xforms/xbiztb.aspx.cs";
                global::ASP.xforms_xbiztb_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);;
                global::ASP.xforms_xbiztb_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title element, whose only child is the literal text xbiztb. It becomes
        /// Controls[0] of the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("xbiztb"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Stylesheet link to ../css/grid.css, resolved from the page's folder. It is added second
        /// to the head, so it is Controls[1] there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../css/grid.css";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("type", "text/css");
            @__attrAccessor.SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Stylesheet link to xbiz.css in the page's own folder, head Controls[2]. Because it comes
        /// after grid.css, its rules win where both set the same property with equal specificity.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "xbiz.css";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("type", "text/css");
            @__attrAccessor.SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the head from the title and the two links, in that order, and hands rendering
        /// to __Render__control2. That renderer interleaves the children with inline script, so
        /// swapping the AddParsedSubObject calls would swap which element appears at each position
        /// in the output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the head in this order: the title, a script that acts only when the page is the
        /// top window, both stylesheets, util.js, and script text with server fields spliced in.
        /// The fixed script text between those fields comes from spans of the string resource.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

#line 2 "..\..\..\..\xforms\xbiztb.aspx"
                // Controls[0] is the HtmlTitle built by __BuildControl__control3.
                parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            // When the page is not inside a frame, top.location equals window.location. The script
            // then names this window ilg plus the current millisecond timestamp and calls
            // window.open with about:blank and that same name, targeting the window it just named.
            @__w.Write("\r\n    <script type=\"text/javascript\">\r\n    if(top.location==window.location){var ilgname=\"ilg\"+new Date().getTime();window.name=ilgname;window.open(\"about:blank\",ilgname,\"\",true);}\r\n    </s" +
                    "cript>\r\n    ");

#line 9 "..\..\..\..\xforms\xbiztb.aspx"
                // Controls[1] and Controls[2] are the grid.css and xbiz.css links, in the order
                // they were added.
                parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 10 "..\..\..\..\xforms\xbiztb.aspx"
                parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            // Opens the onadd function, which sets the src of element frmreccard to xbizrec.aspx
            // with xbiz, assign and post query values. For example, xbizName "A", assignOID 7 and
            // performerPostOID 3 give xbizrec.aspx?xbiz=A&assign=7&post=3.
            @__w.Write("\r\n    <script src=\"../Js/util.js\" type=\"text/javascript\"></script>\r\n    <scr" +
                    "ipt type=\"text/javascript\">\r\n    function onadd()\r\n    {\r\n        var _ts" +
                    " = new Date().getTime();\r\n        document.all.frmreccard.src = \"xbizrec.a" +
                    "spx?xbiz=");

#line 17 "..\..\..\..\xforms\xbiztb.aspx"
                  @__w.Write(xbizName);

#line default
#line hidden
            @__w.Write("&assign=");

#line 17 "..\..\..\..\xforms\xbiztb.aspx"
                                  @__w.Write(assignOID);

#line default
#line hidden
            @__w.Write("&post=");

#line 17 "..\..\..\..\xforms\xbiztb.aspx"
                                                  @__w.Write(performerPostOID);

#line default
#line hidden
            // Continues the script from a fixed span of the string resource, then writes uiType
            // into it. The offset and length pairs only make sense against the resource read in
            // the constructor.
            this.WriteUTF8ResourceString(@__w, 2815, 927, true);
            #line 19 "..\..\..\..\xforms\xbiztb.aspx"
                    @__w.Write(uiType);

#line default
#line hidden
            // Another resource span precedes a second xbizrec.aspx query built from the same three
            // values. Any change to the query format has to be made in both places.
            this.WriteUTF8ResourceString(@__w, 3742, 475, true);
            #line 19 "..\..\..\..\xforms\xbiztb.aspx"
                                                      @__w.Write(xbizName);

#line default
#line hidden
            @__w.Write("&assign=");

#line 19 "..\..\..\..\xforms\xbiztb.aspx"
                                                                      @__w.Write(assignOID);

#line default
#line hidden
            @__w.Write("&post=");

#line 19 "..\..\..\..\xforms\xbiztb.aspx"
                                                                                          @__w.Write(performerPostOID);

#line default
#line hidden
            // The resource span ends inside a quoted argument, so NewAssistant.maxExportRows lands
            // in parseInt('…', 10). A value of 5000 produces parseInt('5000', 10).
            this.WriteUTF8ResourceString(@__w, 4217, 430, false);
            #line 28 "..\..\..\..\xforms\xbiztb.aspx"
          @__w.Write(global::NewAssistant.maxExportRows);

#line default
#line hidden
            @__w.Write("\', 10);\r\n    var recCount = parseInt(\'");

#line 30 "..\..\..\..\xforms\xbiztb.aspx"
                         // TotalRecordCount is written right after var recCount = parseInt(' so
                         // the browser gets the count as a number. For example, 42 records yield
                         // the text '42'.
                         @__w.Write(TotalRecordCount);

#line default
#line hidden
            // Writes the rest of the head content from the string resource.
            this.WriteUTF8ResourceString(@__w, 4647, 1281, false);
        }
        
        /// <summary>
        /// Hidden field kept in hdCardPKFilter. It is the first child of the form, so __Renderform1
        /// reaches it as Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhdCardPKFilter() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hdCardPKFilter = @__ctrl;
            @__ctrl.ID = "hdCardPKFilter";
            return @__ctrl;
        }
        
        /// <summary>
        /// Export link labelled 下载, form Controls[1]. The browser runs ondl() first, and if that
        /// returns false the postback to lnkbtnExport_Click does not happen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlExport() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.lnkbtnExport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lnkbtnExport";
            @__ctrl.CssClass = "dllinkbtn";
            @__ctrl.OnClientClick = "return ondl()";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("下载"));
            @__ctrl.Click += new System.EventHandler(this.lnkbtnExport_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// First filter option, value "0", selected at build time, labelled as listing all data.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "0";
            @__ctrl.Text = "列出全部数据";
            return @__ctrl;
        }
        
        /// <summary>
        /// Option value "1", labelled as listing only the current business's data.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "列出当前业务的数据";
            return @__ctrl;
        }
        
        /// <summary>
        /// Option value "2", labelled as listing the data not belonging to the current business.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "列出非当前业务的数据";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the items in value order 0, 1, 2, so index and value coincide: SelectedIndex 2
        /// means value "2".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Drop-down kept in ddlProcFlag, holding the three options. With AutoPostBack, a change
        /// posts the form and raises ddlProcFlag_SelectedIndexChanged. Visible is false here, so it
        /// renders nothing at form Controls[2] but still occupies that index.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlProcFlag() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlProcFlag = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlProcFlag";
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            @__ctrl.AutoPostBack = true;
            @__ctrl.Visible = false;
            this.@__BuildControl__control6(@__ctrl.Items);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlProcFlag_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Cell holding a single non-breaking space, so the table starts with one cell of visible
        /// content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control13() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds that one cell to the row's cell collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Row containing the single placeholder cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control11() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control12(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the row, giving tbCard exactly one row and one cell at build time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control10(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Card table kept in tbCard, with class inputTable2, no border, padding 4 and spacing 0.
        /// It is form Controls[3], rendered inside cntdiv just before dsHtmlString.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltbCard() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tbCard = @__ctrl;
            @__ctrl.ID = "tbCard";
            @__ctrl.Border = 0;
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("class", "inputTable2");
            @__ctrl.CellPadding = 4;
            @__ctrl.CellSpacing = 0;
            this.@__BuildControl__control10(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// Page-size box kept in txtPageSize, 35 pixels wide with starting text "15". It is form
        /// Controls[4], written between the 每页显示 and 条数据 labels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtPageSize() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtPageSize = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtPageSize";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(35, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "15";
            return @__ctrl;
        }
        
        /// <summary>
        /// Page indicator kept in lbPageTip, form Controls[5]. Its starting text reads page 0 of 0.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbPageTip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbPageTip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPageTip";
            @__ctrl.Text = "第0页 / 共0页";
            return @__ctrl;
        }
        
        /// <summary>
        /// First-page button kept in imgbtnFirstPage, CommandArgument "first", form Controls[6].
        /// The browser calls clearclientcmd() and then posts back to btnPageButton_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlfirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnFirstPage";
            @__ctrl.OnClientClick = "clearclientcmd()";
            @__ctrl.CommandArgument = "first";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Previous-page button, CommandArgument "previous", form Controls[7]. All five paging
        /// buttons use btnPageButton_Click as their handler and differ only in CommandArgument, ID
        /// and image.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control15() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnPriorPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnPriorPage";
            @__ctrl.OnClientClick = "clearclientcmd()";
            @__ctrl.CommandArgument = "previous";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Next-page button, CommandArgument "next", form Controls[8].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlnextPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnNextPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnNextPage";
            @__ctrl.OnClientClick = "clearclientcmd()";
            @__ctrl.CommandArgument = "next";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Last-page button, CommandArgument "last", form Controls[9].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControllastPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnLastPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnLastPage";
            @__ctrl.OnClientClick = "clearclientcmd()";
            @__ctrl.CommandArgument = "last";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Target-page box kept in txtGoToPage, 20 pixels wide and empty at start. It is form
        /// Controls[10], written just before the goto button.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtGoToPage() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtGoToPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtGoToPage";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Go button, CommandArgument "goto", form Controls[11], the last child of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton @__BuildControlGotoPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnGotoPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnGotoPage";
            @__ctrl.OnClientClick = "clearclientcmd()";
            @__ctrl.CommandArgument = "goto";
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds its twelve server controls in a fixed order that __Renderform1
        /// depends on: hidden field 0, export 1, drop-down 2, table 3, page size 4, page tip 5,
        /// first 6, previous 7, next 8, last 9, goto box 10, goto button 11. Inserting a control
        /// anywhere but the end shifts every later index.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.HiddenField @__ctrl1 = this.@__BuildControlhdCardPKFilter();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.LinkButton @__ctrl2 = this.@__BuildControlExport();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.DropDownList @__ctrl3 = this.@__BuildControlddlProcFlag();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlTable @__ctrl4 = this.@__BuildControltbCard();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControltxtPageSize();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6 = this.@__BuildControllbPageTip();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.ImageButton @__ctrl7 = this.@__BuildControlfirstPage();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.ImageButton @__ctrl8 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.ImageButton @__ctrl9 = this.@__BuildControlnextPage();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.ImageButton @__ctrl10 = this.@__BuildControllastPage();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.TextBox @__ctrl11 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.ImageButton @__ctrl12 = this.@__BuildControlGotoPage();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the form body: two hidden inputs, the toolbar with conditional add, edit, delete
        /// and export links, the view switch, the content area and the pager row.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // fieldCmd and fieldArg are plain HTML inputs, not server controls, so they take no
            // index in Controls.
            @__w.Write("\r\n    <input id=\"fieldCmd\" name=\"fieldCmd\" type=\"hidden\" />\r\n    <input" +
                    " id=\"fieldArg\" name=\"fieldArg\" type=\"hidden\" />\r\n    ");

#line 48 "..\..\..\..\xforms\xbiztb.aspx"
                parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            // A span of the string resource carries the markup between the hidden field and the
            // toolbar links.
            this.WriteUTF8ResourceString(@__w, 5928, 607, true);
            
            #line 58 "..\..\..\..\xforms\xbiztb.aspx"
                    // The add link needs all four conditions: assignOID above zero, uisource
                    // exactly "wkitem", canAdd true and alreadyHasData false. With assignOID 0,
                    // none of the add, edit or delete links appear.
                    if(assignOID>0 && uisource=="wkitem") if(canAdd) if(alreadyHasData==false){
            
            #line default
            #line hidden
            @__w.Write("\r\n                    <a href=\"javascript:onadd()\"><span class=\"ops_add\">添加<" +
                    "/span></a>\r\n                ");

#line 60 "..\..\..\..\xforms\xbiztb.aspx"
                    }
            
            #line default
            #line hidden
            
            #line 61 "..\..\..\..\xforms\xbiztb.aspx"
                    // The edit link needs the same assignOID and uisource test, plus uiType not
                    // zero and cardCanEdit. Unlike add, it ignores alreadyHasData.
                    if(assignOID>0 && uisource=="wkitem") if(uiType!=0) if(cardCanEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\r\n                    <a href=\"javascript:oncardedit()\"><span class=\"ops_edit" +
                    "\">修改</span></a>\r\n                ");

#line 63 "..\..\..\..\xforms\xbiztb.aspx"
                    }
            
            #line default
            #line hidden
            
            #line 64 "..\..\..\..\xforms\xbiztb.aspx"
                    // The delete link uses the same tests as edit but checks cardCanDelete.
                    if(assignOID>0 && uisource=="wkitem") if(uiType!=0) if(cardCanDelete){ 
            
            #line default
            #line hidden
            @__w.Write("\r\n                    <a href=\"javascript:oncarddel()\"><span class=\"ops_del\">" +
                    "删除</span></a>\r\n                ");

#line 66 "..\..\..\..\xforms\xbiztb.aspx"
                    }
            
            #line default
            #line hidden
            
            #line 67 "..\..\..\..\xforms\xbiztb.aspx"
            // The export link is rendered only when TotalRecordCount is above zero. At zero,
            // nothing is written for it.
            if(TotalRecordCount>0){
            
            #line default
            #line hidden
            
            #line 68 "..\..\..\..\xforms\xbiztb.aspx"
                parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                ");

#line 69 "..\..\..\..\xforms\xbiztb.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\r\n                </div>\r\n                <div style=\"float: left; padding-" +
                    "left: 10px; padding-top: 2px;\">\r\n                    ");

#line 72 "..\..\..\..\xforms\xbiztb.aspx"
                // Controls[2] is the drop-down, passed to RenderControl unconditionally. While
                // Visible is false, this produces no markup.
                parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                </div>\r\n            ");

#line 74 "..\..\..\..\xforms\xbiztb.aspx"
            // The view switch appears only when there is exactly one record. With 0, or with 2 or
            // more, the else branch writes an empty right-floating div instead.
            if(TotalRecordCount==1){ 
            
            #line default
            #line hidden
            @__w.Write("\r\n                <div style=\"float: right; font-size: 9pt; overflow: hidde" +
                    "n; padding-right: 5px; padding-top: 6px;\">\r\n                    <a href=\"java" +
                    "script:onswitchview(0)\"><span class=\"");

#line 76 "..\..\..\..\xforms\xbiztb.aspx"
                                                                                            // viewbtnclass0 through viewbtnclass3 become the
                                                                                            // span classes of the list view and the 1-, 2- and
                                                                                            // 3-column card views. Those views call onswitchview
                                                                                            // with 0 through 3.
                                                                                            @__w.Write(viewbtnclass0);

#line default
#line hidden
            @__w.Write("\">列表</span></a>\r\n                    <a href=\"javascript:onswitchview(1)\"" +
                    "><span class=\"");

#line 77 "..\..\..\..\xforms\xbiztb.aspx"
                                                                                 @__w.Write(viewbtnclass1);

#line default
#line hidden
            @__w.Write("\">卡片(1列)</span></a>\r\n                    <a href=\"javascript:onswitchview(2" +
                    ")\"><span class=\"");

#line 78 "..\..\..\..\xforms\xbiztb.aspx"
                                                                                   @__w.Write(viewbtnclass2);

#line default
#line hidden
            @__w.Write("\">卡片(2列)</span></a>\r\n                    <a href=\"javascript:onswitchview(3" +
                    ")\"><span class=\"");

#line 79 "..\..\..\..\xforms\xbiztb.aspx"
                                                                                   @__w.Write(viewbtnclass3);

#line default
#line hidden
            @__w.Write("\">卡片(3列)</span></a>\r\n                </div>\r\n                <div style=\"" +
                    "float: right; font-size: 9pt; overflow: hidden; padding-top: 8px;\">\r\n                    视图：\r\n                </div>\r\n            ");

#line 84 "..\..\..\..\xforms\xbiztb.aspx"
            }else{
            
            #line default
            #line hidden
            // Placeholder div that fills the right side of the toolbar when the view switch is not
            // shown.
            @__w.Write("\r\n                <div style=\"float: right\">&nbsp;</div>\r\n            ");

#line 86 "..\..\..\..\xforms\xbiztb.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n  " +
                    "              <div id=\"cntdiv\" style=\"width: 100%; height: 100%; padding: 5" +
                    "px; overflow: auto;");

#line 91 "..\..\..\..\xforms\xbiztb.aspx"
                                 // carddivcenter is appended inside cntdiv's style attribute right
                                 // after overflow: auto;. It therefore has to be empty or further
                                 // CSS declarations.
                                 @__w.Write(carddivcenter);

#line default
#line hidden
            @__w.Write("\">\r\n                    ");

#line 92 "..\..\..\..\xforms\xbiztb.aspx"
                // Controls[3] is tbCard. It is followed by dsHtmlString, written into the same
                // div.
                parameterContainer.Controls[3].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                    ");

#line 93 "..\..\..\..\xforms\xbiztb.aspx"
                @__w.Write(dsHtmlString);

#line default
#line hidden
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr st" +
                    "yle=\"display: ");

#line 97 "..\..\..\..\xforms\xbiztb.aspx"
                     // pagerDisplay fills the CSS display property of the pager row, so its value
                     // decides whether the pager shows.
                     @__w.Write(pagerDisplay);

#line default
#line hidden
            @__w.Write("\">\r\n            <td style=\"height: 30px; background-color: #E0E0E0;\">\r\n                <div style=\"float: left; overflow: hidden; font-size: 9pt; padding: 3px 5px 0px 5px;\">\r\n                    每页显示");
            #line 99 "..\..\..\..\xforms\xbiztb.aspx"
                    // Controls[4] is txtPageSize, placed between the two per-page label texts.
                    parameterContainer.Controls[4].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("条数据\r\n                </div>\r\n                <div style=\"float: right; overflow: hidden; font-size: 9pt; padding-top: 5px; padding-right: 3px;\">\r\n                    ");
            #line 102 "..\..\..\..\xforms\xbiztb.aspx"
                    // Controls[5] through [9] are the page tip and the first, previous, next and
                    // last buttons, in that order.
                    parameterContainer.Controls[5].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                    ");

#line 103 "..\..\..\..\xforms\xbiztb.aspx"
                    parameterContainer.Controls[6].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                    ");

#line 104 "..\..\..\..\xforms\xbiztb.aspx"
                    parameterContainer.Controls[7].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                    ");

#line 105 "..\..\..\..\xforms\xbiztb.aspx"
                    parameterContainer.Controls[8].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                    ");

#line 106 "..\..\..\..\xforms\xbiztb.aspx"
                    parameterContainer.Controls[9].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                    &nbsp;跳到第");

#line 107 "..\..\..\..\xforms\xbiztb.aspx"
                            // Controls[10] and [11] are the target-page box and its go button.
                            parameterContainer.Controls[10].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("页");
            #line 107 "..\..\..\..\xforms\xbiztb.aspx"
                                                               parameterContainer.Controls[11].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </tab" +
                    "le>\r\n    ");
        }
        
        /// <summary>
        /// InitializeCulture runs first, before any child exists. Then the head is added as
        /// Controls[0] and the form as Controls[1], and __Render__control1 becomes the page's
        /// renderer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.xforms_xbiztb_aspx @__ctrl) {

#line 5 "..\..\..\..\xforms\xbiztb.aspx"
this.InitializeCulture();

#line default
#line hidden
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes the opening html tag. This page-level renderer supplies the outer html and
            // body markup around the two children.
            @__w.Write("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");

#line 7 "..\..\..\..\xforms\xbiztb.aspx"
        parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n<body scroll=\"no\">\r\n    ");

#line 109 "..\..\..\..\xforms\xbiztb.aspx"
        // Controls[1] is form1, written inside a body with scroll="no".
        parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            // The closing script keeps top.rmvsskeys as a semicolon-separated list and adds
            // SchemasSSkeyname only if absent. With "a;b" and key "c", tmps1 is ";a;b;", ";c;" is
            // not found, and the list becomes "a;b;c". An empty list becomes just "c", a key
            // already present leaves it unchanged, and then layoutDivs() runs.
            @__w.Write("\r\n    <script type=\"text/javascript\">\r\n    var tmps1=\";\"+top.rmvsskeys+\";\";\r\n " +
                    "   var tmps2=\"");

#line 112 "..\..\..\..\xforms\xbiztb.aspx"
   @__w.Write(SchemasSSkeyname);

#line default
#line hidden
            @__w.Write("\";\r\n    if(tmps1.indexOf(\";\"+tmps2+\";\")<0)\r\n    {\r\n        if(top.rmvsskey" +
                    "s==\"\")top.rmvsskeys=tmps2;else top.rmvsskeys+=\";\"+tmps2;\r\n    }\r\n    layoutDi" +
                    "vs();\r\n    </script>\r\n</body>\r\n</html>\r\n");
        }
        
        /// <summary>
        /// Order matters here. The string resource pointer is set before the tree is built, so
        /// later WriteUTF8ResourceString calls have data. The file dependencies are then attached
        /// to this instance, and Request.ValidateInput is called last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.xforms_xbiztb_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.xforms_xbiztb_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same constant for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -28054464;
        }
        
        /// <summary>
        /// Handles the request entirely through the base Page implementation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using ASP;
    
    
    /// <summary>
    ///xbiztb 的类
    ///</summary>
    /// <remarks>
    ///自动生成的类。
    ///</remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_kcwem3pv {
        
        /// <summary>
        /// The constructor is private, so no instance of this class can be created and it serves
        /// only through its static methods.
        /// </summary>
        private FastObjectFactory_app_web_kcwem3pv() {
        }
        
        /// <summary>
        /// Returns a new xforms_xbizrec_aspx page instance, built with no arguments on each call.
        /// </summary>
        private static object Create_ASP_xforms_xbizrec_aspx() {
            return new ASP.xforms_xbizrec_aspx();
        }
        
        /// <summary>
        /// Returns a new instance of this xbiztb page on each call.
        /// </summary>
        private static object Create_ASP_xforms_xbiztb_aspx() {
            return new ASP.xforms_xbiztb_aspx();
        }
    }
}
#pragma warning restore 1591
