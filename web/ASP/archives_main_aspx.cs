/*
 * Builds the control tree and head script for the archive search page at ~/Archives/Main.aspx, on
 * top of the Archives_Main base class, which supplies the control fields and event handlers. The
 * constructor loads a string resource and a file dependency list once per type into static fields.
 * FrameworkInitialize then points each instance at that resource and calls __BuildControlTree,
 * which assembles the head and the form. It does this through private builder methods: each
 * creates one control, stores it in its inherited field, sets properties and wires handlers such
 * as btnQuery_Click, btnPageButton_Click and CtrlGrid_RowDataBound. Grid columns are templates
 * instantiated once per data row. The head is written by __RenderHead1, which picks one of two
 * script bodies from NewAssistant.newui.
 */
namespace ASP {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Served directly as an IHttpHandler; all search behaviour comes from Archives_Main, and this
    /// class only adds the declared controls, their styles and the head script.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class archives_main_aspx : Archives_Main, System.Web.IHttpHandler {
        #region "Static members"
        
        /// <summary>
        /// Becomes true after the first instance fills the two statics below; because statics are
        /// shared by every instance of this page type, later constructions skip the resource read.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// String resource shared by all instances; FrameworkInitialize passes it to
        /// SetStringResourcePointer, after which CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString read spans of it by offset and length.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list built once in the constructor and registered on every instance
        /// in FrameworkInitialize through AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;
        
        #endregion

        #region "Constructor"
        [System.Diagnostics.DebuggerNonUserCode()]
        public archives_main_aspx() {
            // Every instance gets its app-relative path here, before the one-time block runs; the
            // same path is also the first dependency listed below.
            this.AppRelativeVirtualPath = "~/Archives/Main.aspx";
            // Only the first construction, while the flag is still false, reads the resource and
            // wraps the dependencies; the flag is set last, after both statics hold values.
            if ((global::ASP.archives_main_aspx.__initialized == false)) {
                global::ASP.archives_main_aspx.__stringResource = this.ReadStringResource();
                // The page's markup file and its code file are the two entries, in that order.
                string[] dependencies = new string[] {
                        "~/Archives/Main.aspx",
                        "~/Archives/Main.aspx.cs"};
                global::ASP.archives_main_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Setting the flag after both assignments means a later instance never sees it
                // true while a static is still unset by this block.
                global::ASP.archives_main_aspx.__initialized = true;
            }
        }
        #endregion

        #region "Building methods"

        // BuildControl**() methods are responsible for instantiating
        // all the controls that occur within this page declaratively.
        // This includes any server-side controls ("runat=server") as
        // well as any templates.
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            // Builds the head's title element, whose only child is the fixed text 归档检索 (archive
            // search).
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The title text is a plain literal, so changing it needs no resource offsets.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("归档检索"));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            // Creates the head element, gives it the title as its first child and replaces its
            // child rendering with __RenderHead1.
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Stored in the inherited Head1 field so code in the base class can reach the head.
            Head1 = __ctrl;
            __ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The title must be added before any other child, because __RenderHead1 renders
            // Controls[0] and assumes it is this title.
            __parser.AddParsedSubObject(__ctrl1);
            // With a render delegate set, the head's children are written only by __RenderHead1
            // rather than rendered one by one.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHead1));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            // Creates the server form and adds its children in document order; the order of the
            // AddParsedSubObject calls is the order they render.
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = __ctrl;
            __ctrl.ID = "form1";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form's opening markup is a span of the shared string resource selected by offset
            // and length; the false argument marks the span as not limited to ASCII.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(10472, 440, false));
            // lblDepName sits inside the header markup that the next literal closes with its
            // paragraph and two div end tags.
            System.Web.UI.WebControls.Label __ctrl3 = this.__BuildControllblDepName();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </p>\r\n            </div>\r\n        </div>\r\n        "));
            // lblTips is placed outside CheckRight, so it can still be shown when the search area
            // is hidden.
            System.Web.UI.WebControls.Label __ctrl4 = this.__BuildControllblTips();
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            // The hidden field travels with the form, so any value written to it on the server
            // comes back on the next postback.
            System.Web.UI.WebControls.HiddenField __ctrl5 = this.__BuildControlhidisIncustom();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            // CheckRight wraps the search inputs, the grid and the pager, so hiding that one div
            // removes all of them from the output.
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl6 = this.__BuildControlCheckRight();
            __parser.AddParsedSubObject(__ctrl6);
            // The closing script calls the client function LoadCss with a relative prefix and a
            // style sheet name as the browser parses the form.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadC" +
                    "ss(\"../\",\"Main.css\");\r\n        </script>\r\n    "));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblDepName() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            // Assigned to the inherited field so base class code can set the department name on
            // it.
            this.lblDepName = __ctrl;
            // ApplyStyleSheetSkin runs before the property assignments, so the values set below
            // take precedence over the style sheet theme.
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblDepName";
            // The placeholder text Label is what renders unless base class code replaces it before
            // rendering.
            __ctrl.Text = "Label";
            __ctrl.Font.Bold = true;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblTips() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.lblTips = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblTips";
            // Red prompt asking the user to pick a department first to see its archived entries.
            __ctrl.Text = "请先选择一个部门，查看其下的归档信息";
            __ctrl.ForeColor = System.Drawing.Color.Red;
            // Hidden by default; it only appears if code sets Visible to true later in the
            // request.
            __ctrl.Visible = false;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhidisIncustom() {
            System.Web.UI.WebControls.HiddenField __ctrl;
            __ctrl = new System.Web.UI.WebControls.HiddenField();
            // No initial value is set, so the field posts back empty until code or client script
            // fills it.
            this.hidisIncustom = __ctrl;
            __ctrl.ID = "hidisIncustom";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlCheckRight() {
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl;
            // Container div holding the whole search area, grid and custom pager.
            __ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CheckRight = __ctrl;
            __ctrl.ID = "CheckRight";
            // Visible is set explicitly to true; turning it off on the server drops this div and
            // every child from the response.
            __ctrl.Visible = true;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Markup before the name box comes from a resource span, like the other spans that
            // follow.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(8883, 662, false));
            System.Web.UI.WebControls.TextBox __ctrl7 = this.__BuildControltxtName();
            __parser.AddParsedSubObject(__ctrl7);
            // The true argument marks this span as ASCII-only text for the resource literal.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(9545, 366, true));
            System.Web.UI.WebControls.Label __ctrl8 = this.__BuildControllblDepBizPlan();
            __parser.AddParsedSubObject(__ctrl8);
            // The drop-down is created empty; any options must be added by code before rendering.
            System.Web.UI.WebControls.DropDownList __ctrl9 = this.__BuildControldrpBizPlan();
            __parser.AddParsedSubObject(__ctrl9);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(9911, 297, false));
            System.Web.UI.WebControls.TextBox __ctrl10 = this.__BuildControltxtUserName();
            __parser.AddParsedSubObject(__ctrl10);
            // Inline label text reading archive time from, followed by the start date box.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    归档时间：从&nbsp;"));
            System.Web.UI.WebControls.TextBox __ctrl11 = this.__BuildControltxtStartDate();
            __parser.AddParsedSubObject(__ctrl11);
            // The literal 到 (to) separates the start and end date boxes.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                                    到\r\n                                    "));
            System.Web.UI.WebControls.TextBox __ctrl12 = this.__BuildControltxtEndDate();
            __parser.AddParsedSubObject(__ctrl12);
            // Text before the attachment name box reads 附件名称 (attachment name).
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;&nbsp;\r\n                                    \r\n                                    附件名称："));
            System.Web.UI.WebControls.TextBox __ctrl13 = this.__BuildControltxtAttach();
            __parser.AddParsedSubObject(__ctrl13);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    &nbsp;\r\n                                    "));
            // btnSearch is the only control in this area that posts back to run a query, through
            // btnQuery_Click.
            System.Web.UI.WebControls.Button __ctrl14 = this.__BuildControlbtnSearch();
            __parser.AddParsedSubObject(__ctrl14);
            // The span after the search button closes the search markup and opens the area that
            // holds the grid.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(10208, 264, true));
            System.Web.UI.WebControls.GridView __ctrl15 = this.__BuildControlCtrlGrid();
            __parser.AddParsedSubObject(__ctrl15);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            // The custom pager is added after the grid, so it renders below the result rows.
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl16 = this.__BuildControlCustomPager();
            __parser.AddParsedSubObject(__ctrl16);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control3(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Shown by CtrlGrid in place of rows when its data source yields no rows; the text
            // says no archives match the conditions.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <span class=\"GVEmptyTemplate\">暂无满足条件的档案</span>\r\n            " +
                    "    "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView __BuildControlCtrlGrid() {
            // Builds the result grid with fixed columns, styles, an empty-data template and a
            // row-bound handler.
            System.Web.UI.WebControls.GridView __ctrl;
            __ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            // The empty-data template is built on demand by calling __BuildControl__control3 on
            // the grid's empty row container.
            __ctrl.EmptyDataTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(this.__BuildControl__control3));
            __ctrl.ID = "CtrlGrid";
            __ctrl.CssClass = "GVBody";
            // The grid takes 98 percent of its container's width.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(98D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.AllowSorting = true;
            __ctrl.CellSpacing = 1;
            __ctrl.CellPadding = 3;
            __ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
            // Only the five columns added by __BuildControl__control10 appear; none are generated
            // from the data source's fields.
            __ctrl.AutoGenerateColumns = false;
            // PageSize only takes effect when AllowPaging is on, and AllowPaging keeps its default
            // of false here; the CustomPager div supplies separate paging buttons.
            __ctrl.PageSize = 15;
            // Each style helper receives the grid's existing style object and changes it in place,
            // so none of them creates a new style.
            this.__BuildControl__control4(__ctrl.AlternatingRowStyle);
            this.__BuildControl__control5(__ctrl.FooterStyle);
            this.__BuildControl__control6(__ctrl.RowStyle);
            this.__BuildControl__control7(__ctrl.PagerStyle);
            this.__BuildControl__control8(__ctrl.HeaderStyle);
            this.__BuildControl__control9(__ctrl.EmptyDataRowStyle);
            // Columns are added to the grid's existing collection in display order.
            this.__BuildControl__control10(__ctrl.Columns);
            // CtrlGrid_RowDataBound runs once per row as it binds, when that row's template
            // controls such as lblDep and lnkDLTrace already exist.
            __ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlCustomPager() {
            // Builds the pager div: a status label, four step buttons, a page number box with a go
            // button, and two hidden inputs.
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.CustomPager = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "pager");
            __ctrl.ID = "CustomPager";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            // The status label comes first, so it renders to the left of the buttons.
            System.Web.UI.WebControls.Label __ctrl2 = this.__BuildControllblPageNavigate();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            // All four step buttons and the go button share btnPageButton_Click; only their
            // CommandArgument values (first, previous, next, last, Goto) differ.
            System.Web.UI.WebControls.ImageButton __ctrl3 = this.__BuildControlbtnFirstPage();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                "));
            System.Web.UI.WebControls.ImageButton __ctrl4 = this.__BuildControlbtnPriorPage();
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                "));
            System.Web.UI.WebControls.ImageButton __ctrl5 = this.__BuildControlbtnNextPage();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                "));
            System.Web.UI.WebControls.ImageButton __ctrl6 = this.__BuildControlbtnLastPage();
            __parser.AddParsedSubObject(__ctrl6);
            // Literal text before the page box reads jump to page, and the text after it reads
            // page.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;跳转到第\r\n                "));
            System.Web.UI.HtmlControls.HtmlInputText __ctrl7 = this.__BuildControltxtGoToPage();
            __parser.AddParsedSubObject(__ctrl7);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;页&nbsp;\r\n                "));
            System.Web.UI.WebControls.ImageButton __ctrl8 = this.__BuildControlbtnGotoPage();
            __parser.AddParsedSubObject(__ctrl8);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            // The two hidden inputs come last inside the pager and post back with the form.
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl9 = this.__BuildControlhidPageCount();
            __parser.AddParsedSubObject(__ctrl9);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl10 = this.__BuildControlhidPageNumber();
            __parser.AddParsedSubObject(__ctrl10);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblPageNavigate() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.lblPageNavigate = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblPageNavigate";
            // Starting text reads page 0 / 0 pages in total; it stays this way unless code
            // rewrites it.
            __ctrl.Text = "第0页 / 共0页";
            // Fixed 240 pixel width keeps the buttons after it from shifting as the text length
            // changes.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(240D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlhidPageCount() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            // Hidden input posted with the form, so a value set on the server returns on the next
            // postback.
            this.hidPageCount = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            // The width style set on this hidden input has no visible effect.
            __ctrl.ID = "hidPageCount";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 10px");
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlhidPageNumber() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            // Second hidden input; like hidPageCount, it round-trips its value through each
            // postback.
            this.hidPageNumber = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "hidPageNumber";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 10px");
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFirstPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnFirstPage";
            // CommandArgument first is how the shared click handler can tell this button apart
            // from the other pager buttons.
            __ctrl.CommandArgument = "first";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("align", "absmiddle");
            __ctrl.ImageUrl = "~/Images/pager/frist.gif";
            // ImageClickEventHandler also passes the click coordinates, which the shared handler
            // receives along with the sender.
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnPriorPage() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnPriorPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnPriorPage";
            // previous is the argument string for this button; it must match what the shared
            // handler compares against, including case.
            __ctrl.CommandArgument = "previous";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("align", "absmiddle");
            __ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnNextPage() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnNextPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnNextPage";
            // next is the argument string for this button, passed to the same handler as the other
            // pager buttons.
            __ctrl.CommandArgument = "next";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("align", "absmiddle");
            __ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnLastPage() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnLastPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnLastPage";
            // last is the argument string for this button, passed to the same handler as the other
            // pager buttons.
            __ctrl.CommandArgument = "last";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("align", "absmiddle");
            __ctrl.ImageUrl = "~/Images/pager/end.gif";
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControltxtGoToPage() {
            System.Web.UI.HtmlControls.HtmlInputText __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtGoToPage = __ctrl;
            // Plain HTML input, not a TextBox, so its posted text is read through its Value
            // property.
            __ctrl.ID = "txtGoToPage";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("class", "TEXT");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width: 20px");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onkeypress", "onlynumber()");
            // The onkeypress hook calls onlynumber in the browser; a value posted by other means
            // is not filtered by it.
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnGotoPage() {
            System.Web.UI.WebControls.ImageButton __ctrl;
            __ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnGotoPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnGotoPage";
            // Goto is the only pager argument starting with a capital letter, so a case-sensitive
            // comparison must use it as written.
            __ctrl.CommandArgument = "Goto";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("align", "absmiddle");
            __ctrl.ImageUrl = "~/Images/pager/submit.gif";
            // The go button uses the same handler as the step buttons, so the page number must
            // come from txtGoToPage rather than from the event.
            __ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtEndDate() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtEndDate = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtEndDate";
            // onkeydown returns false, which cancels typed keys, so the date is entered through
            // ShowDateControl opened on click, and CheckDateByText checks it when focus leaves.
            __ctrl.CssClass = "TEXT";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onblur", "CheckDateByText(this)");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onclick", "ShowDateControl(this);");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onkeydown", "return false;");
            // The same 80 pixel width as the start box keeps the two dates aligned.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtStartDate() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtStartDate = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtStartDate";
            // Uses the same client hooks as txtEndDate; the two boxes are independent and nothing
            // here checks that start precedes end.
            __ctrl.CssClass = "TEXT";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onblur", "CheckDateByText(this)");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onclick", "ShowDateControl(this);");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("onkeydown", "return false;");
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtUserName() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            // Box for the archiving user's name, 60 pixels wide.
            this.txtUserName = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtUserName";
            __ctrl.CssClass = "TEXT";
            // At 60 pixels this box is narrower than the name box's 200.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList __BuildControldrpBizPlan() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            // Assigned to the inherited field that base class code fills with business categories.
            this.drpBizPlan = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "drpBizPlan";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblDepBizPlan() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.lblDepBizPlan = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblDepBizPlan";
            // Label text reads 业务分类 (business category) with a full-width colon.
            __ctrl.Text = "业务分类：";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtName() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            // Free-text box for the archive name, the widest input in the search area.
            this.txtName = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtName";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(200D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.CssClass = "TEXT";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtAttach() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            // Attachment name box with no width set, so it takes its size from the TEXT class or
            // the browser default.
            this.txtAttach = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "txtAttach";
            __ctrl.CssClass = "TEXT";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnSearch";
            __ctrl.CssClass = "ButtonCss";
            // The button text puts a full-width space between its two characters.
            __ctrl.Text = "搜　索";
            // Clicking posts the form and runs btnQuery_Click in the base class.
            __ctrl.Click += new System.EventHandler(this.btnQuery_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control4(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // Alternating rows use the GVAlertRow class and allow wrapping.
            __ctrl.CssClass = "GVAlertRow";
            __ctrl.Wrap = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control5(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // Footer colours are set as RGB values, with non-bold text; they only matter if the
            // footer is shown.
            __ctrl.BackColor = System.Drawing.Color.FromArgb(153, 204, 204);
            __ctrl.Font.Bold = false;
            __ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control6(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // Data rows are centred both ways and set to 20 pixels high.
            __ctrl.CssClass = "GVRow";
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            __ctrl.Height = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control7(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // This styles the grid's own pager row, which does not appear while AllowPaging stays
            // false.
            __ctrl.BackColor = System.Drawing.Color.FromArgb(235, 243, 255);
            __ctrl.BorderColor = System.Drawing.Color.White;
            __ctrl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control8(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // Header cells use the GVHeader class and are centred.
            __ctrl.CssClass = "GVHeader";
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control9(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // Styles the row that holds the empty-data template.
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            __ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            __ctrl.CssClass = "GVEmptyRow";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control10(System.Web.UI.WebControls.DataControlFieldCollection __ctrl) {
            // Column order: archive name, archiving user, archive time, archive department, and an
            // unlabelled operation link.
            System.Web.UI.WebControls.TemplateField __ctrl11 = this.__BuildControl__control11();
            __ctrl.Add(__ctrl11);
            System.Web.UI.WebControls.TemplateField __ctrl16 = this.__BuildControl__control16();
            __ctrl.Add(__ctrl16);
            System.Web.UI.WebControls.BoundField __ctrl21 = this.__BuildControl__control21();
            __ctrl.Add(__ctrl21);
            System.Web.UI.WebControls.TemplateField __ctrl22 = this.__BuildControl__control22();
            __ctrl.Add(__ctrl22);
            System.Web.UI.WebControls.TemplateField __ctrl25 = this.__BuildControl__control25();
            __ctrl.Add(__ctrl25);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control11() {
            System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new System.Web.UI.WebControls.TemplateField();
            // The template is instantiated per row; the null second argument means no method
            // extracts two-way bound values.
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control12), null);
            // Header text reads 档案名称 (archive name).
            __ctrl.HeaderText = "档案名称";
            this.__BuildControl__control15(__ctrl.ItemStyle);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control12(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            // Both controls in this cell start hidden, so the cell shows only whitespace until
            // code after binding makes one of them visible.
            System.Web.UI.WebControls.HyperLink __ctrl13 = this.__BuildControl__control13();
            __parser.AddParsedSubObject(__ctrl13);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.Label __ctrl14 = this.__BuildControl__control14();
            __parser.AddParsedSubObject(__ctrl14);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control13() {
            System.Web.UI.WebControls.HyperLink __ctrl;
            __ctrl = new System.Web.UI.WebControls.HyperLink();
            // TemplateControl is set to the page, so URLs and expressions on the link resolve
            // relative to this page.
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            // Every row gets its own instance with this ID; the row's naming container keeps the
            // IDs apart, so the link has no page field and must be found within its row.
            __ctrl.ID = "hySecreter";
            __ctrl.Visible = false;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control14() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            // Paired with hySecreter in the same cell and likewise hidden until code shows it.
            __ctrl.ID = "lblSecret";
            __ctrl.Text = "";
            __ctrl.Visible = false;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control15(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // The name column is left-aligned and does not wrap, so long names widen the column.
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            __ctrl.Wrap = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control16() {
            System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control17), null);
            // Header text reads 归档用户 (archiving user).
            __ctrl.HeaderText = "归档用户";
            this.__BuildControl__control19(__ctrl.HeaderStyle);
            this.__BuildControl__control20(__ctrl.ItemStyle);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control17(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            // lbluser is the only control in this cell and starts with empty text.
            System.Web.UI.WebControls.Label __ctrl18 = this.__BuildControl__control18();
            __parser.AddParsedSubObject(__ctrl18);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control18() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lbluser";
            __ctrl.Text = "";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control19(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // The user column header takes 10 percent of the grid width.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(10D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control20(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control21() {
            System.Web.UI.WebControls.BoundField __ctrl;
            __ctrl = new System.Web.UI.WebControls.BoundField();
            // Bound to the ARCHIVESTIME field; the format gives a two-digit year, month and day,
            // then 24-hour hours and minutes.
            __ctrl.DataField = "ARCHIVESTIME";
            __ctrl.HeaderText = "归档时间";
            __ctrl.DataFormatString = "{0:yy-MM-dd HH:mm}";
            // With HtmlEncode off, DataFormatString is applied to the raw value and the result is
            // written without HTML encoding.
            __ctrl.HtmlEncode = false;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control22() {
            System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control23), null);
            // Header text reads 档案所在部门 (department holding the archive).
            __ctrl.HeaderText = "档案所在部门";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control23(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.Label __ctrl24 = this.__BuildControl__control24();
            __parser.AddParsedSubObject(__ctrl24);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControl__control24() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            // lblDep starts empty; the department name must be written into each row's instance.
            __ctrl.ID = "lblDep";
            __ctrl.Text = "";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control25() {
            System.Web.UI.WebControls.TemplateField __ctrl;
            __ctrl = new System.Web.UI.WebControls.TemplateField();
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control26), null);
            // Header text reads 操作 (operations), but ShowHeader is false, so the column's header
            // cell shows no text.
            __ctrl.HeaderText = "操作";
            __ctrl.ShowHeader = false;
            this.__BuildControl__control28(__ctrl.ItemStyle);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control26(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.HyperLink __ctrl27 = this.__BuildControl__control27();
            __parser.AddParsedSubObject(__ctrl27);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink __BuildControl__control27() {
            System.Web.UI.WebControls.HyperLink __ctrl;
            __ctrl = new System.Web.UI.WebControls.HyperLink();
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            // No NavigateUrl is set here, so the link has no target unless row-bound code supplies
            // one.
            __ctrl.ID = "lnkDLTrace";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The link text reads 审批单 (approval form).
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("审批单"));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control28(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // The operation column takes 8 percent of the grid width and is left-aligned.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(8D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }
        
        private void __RenderHead1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Controls[0] is the HtmlTitle added first by __BuildControlHead1; other head children
            // are not written by this method.
            parameterContainer.Controls[0].RenderControl(__w);
            // The next output is a span of the shared string resource, followed by one of two
            // script bodies.
            this.WriteUTF8ResourceString(__w, 7618, 522, true);
            // NewAssistant.newui is read each time the head renders, so its current value decides
            // which script body goes into the response.
            if (global::NewAssistant.newui) {
                // The newui branch writes a call to wkcomm_showarchui with vAssignOID, the string
                // archive and a literal 0; the inline comment says archives always open in a new
                // window.
                __w.Write("\r\n            wkcomm_showarchui(vAssignOID, \'archive\', 0 /* 归档始终在新窗口中查看"+
                        " */, ");
                // The value of NewAssistant.n_isInECOS is written straight into the script text as
                // the fourth argument.
                __w.Write(global::NewAssistant.n_isInECOS);
                __w.Write(");\r\n            ");
            } else {
                // Otherwise a different resource span is written in place of the wkcomm_showarchui
                // call.
                this.WriteUTF8ResourceString(__w, 8140, 743, true);
            }
            // Writes a closing brace, then defines ShowPrint, which only forwards its three
            // arguments to wkcomm_printTrace, and ends the script element.
            __w.Write(@"
        }
        function ShowPrint(ProcessOID,subject, bizOID) 
        {
            wkcomm_printTrace(ProcessOID, subject, bizOID);
        }
    </script>

");
        }
        #endregion

        #region "Initialize methods"
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, before the string resource pointer is set.
            base.FrameworkInitialize();
            // The pointer must be set before the tree is built, because the builder methods call
            // CreateResourceBasedLiteralControl, which reads from it.
            this.SetStringResourcePointer(global::ASP.archives_main_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            // Registers the shared dependency list, the page file and its code file, on this
            // instance.
            this.AddWrappedFileDependencies(global::ASP.archives_main_aspx.__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked for
            // markup-like input when first read, and a match raises
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(archives_main_aspx __ctrl) {
            // Culture is set up before any control is created, so the builders run under the
            // request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The page starts with a literal html element; the head and the form are added as
            // server controls between literals.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControlHead1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"auto\">\r\n    "));
            // Everything inside the body comes from the form builder; the body tag itself is a
            // literal.
            System.Web.UI.HtmlControls.HtmlForm __ctrl30 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl30);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        #endregion

        #region "Other methods"
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed number that the framework uses as the hash code for this page type.
            return -1594858799;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the standard page pipeline, which calls FrameworkInitialize and then the page
            // lifecycle events.
            base.ProcessRequest(context);
        }
        #endregion
    }
}
