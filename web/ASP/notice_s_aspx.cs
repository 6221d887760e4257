/*
 * Builds the control tree for the page at ~/notice/s.aspx on top of its code-behind class
 * notice_s. The tree has an HTML head with a title and a stylesheet link, and a form. The form
 * holds a receiver table (add-department, add-user and remove buttons above a multi-select list),
 * three send-option check boxes, and send and cancel buttons. The first instance to be constructed
 * reads the page's string resource and file dependencies into static fields, and later instances
 * reuse them. FrameworkInitialize then points the page at that resource, builds the tree through
 * the __BuildControl methods, registers the dependencies and turns on request validation. Each
 * named control is also stored in its field on notice_s, and the add, remove and send buttons are
 * wired to Click handlers that notice_s provides.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace ASP {
    
    
    /// <summary>
    ///notice_s_aspx 的摘要说明
    /// </summary>
    public class notice_s_aspx : notice_s, System.Web.IHttpHandler {
        
        #region Generated Field
        
        /// <summary>
        /// Becomes true once the first instance has filled the two static fields below, so
        /// instances created afterwards skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Page-wide string resource returned by ReadStringResource;
        /// CreateResourceBasedLiteralControl slices large blocks of static markup out of it by
        /// offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped form of the .aspx and .aspx.cs paths, added to each instance in
        /// FrameworkInitialize as the page's file dependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        #endregion
        
        /// <summary>
        /// Sets the virtual path on every instance but fills the static resource and dependency
        /// fields only while __initialized is false, so later instances reuse what the first one
        /// read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public notice_s_aspx() {
            this.AppRelativeVirtualPath = "~/notice/s.aspx";
            if ((ASP.notice_s_aspx.@__initialized == false)) {
                ASP.notice_s_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Two entries: the markup file and its code-behind file.
                dependencies = new string [2];
                dependencies[0] = "~/notice/s.aspx";
                dependencies[1] = "~/notice/s.aspx.cs";
                ASP.notice_s_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.notice_s_aspx.@__initialized = true;
            }
        }
        
        #region Generated Constructors
        
        #endregion
        
        #region Generated Methods
        
        /// <summary>
        /// Builds the &lt;title&gt; element, with a fixed caption as its only child literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("发布通知公告"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet &lt;link&gt;; the href is relative, so it points to a Css folder
        /// one level above the notice folder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the &lt;head&gt; in output order: the title, then a literal holding &lt;base
        /// target="_self" /&gt;, then the stylesheet link, then the first slice of the string
        /// resource. Children render in the order they are added, so reordering these calls
        /// reorders the tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <base target=\"_self\" />\r\n    "));
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Resource slice at offset 0 with length 1082; the form's first slice starts at 1082,
            // exactly where this one ends (0 + 1082).
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 1082, false));
            return @__ctrl;
        }
        
        /// <summary>
        /// Stores the new button in btnAddDept before setting its properties, so code in notice_s
        /// works with this same instance. OnClientClick returns the result of the script function
        /// adddept(). A false result cancels the postback, so btnAddDept_Click runs only when that
        /// function returns true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAddDept() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAddDept = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddDept";
            @__ctrl.OnClientClick = "return adddept()";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "添加部门";
            @__ctrl.Click += new System.EventHandler(this.btnAddDept_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as the add-department button: adduser() on the client gates the postback
        /// that raises btnAddUser_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAddUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAddUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddUser";
            @__ctrl.OnClientClick = "return adduser()";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "添加人员";
            @__ctrl.Click += new System.EventHandler(this.btnAddUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Unlike the two add buttons, the remove button has no client-side check, so every click
        /// posts back and raises btnRemove_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnRemove() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnRemove = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnRemove";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Text = "移  除";
            @__ctrl.Click += new System.EventHandler(this.btnRemove_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the cell holding the three buttons in the order add department, add user, remove,
        /// separated by whitespace literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control8() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.Button @__ctrl1 = this.@__BuildControlbtnAddDept();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlbtnAddUser();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlbtnRemove();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the row's cell collection with the single button cell; a row takes its cells
        /// through Cells rather than through AddParsedSubObject.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// First row of tbAttach: the button row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control7(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Multi-select receiver list, 30 rows tall with 9-point text. It is built with no items,
        /// and several entries can be selected at once.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistReceivers() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.listReceivers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "listReceivers";
            @__ctrl.SelectionMode = System.Web.UI.WebControls.ListSelectionMode.Multiple;
            @__ctrl.Rows = 30;
            @__ctrl.CssClass = "inputTxtw95p";
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        /// <summary>
        /// Cell for the second row, holding only the receiver list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control11() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            System.Web.UI.WebControls.ListBox @__ctrl1 = this.@__BuildControllistReceivers();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control9() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.@__BuildControl__control10(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the two rows to tbAttach in display order: the buttons above, the receiver list
        /// below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.HtmlControls.HtmlTableRowCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Builds tbAttach with zero border, padding and spacing, setting its class through the
        /// attribute accessor, then adds its rows. The table is stored in the tbAttach field before
        /// its rows are built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTable @__BuildControltbAttach() {
            System.Web.UI.HtmlControls.HtmlTable @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTable();
            this.tbAttach = @__ctrl;
            @__ctrl.ID = "tbAttach";
            @__ctrl.Border = 0;
            @__ctrl.CellPadding = 0;
            @__ctrl.CellSpacing = 0;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "tbfillw");
            this.@__BuildControl__control5(@__ctrl.Rows);
            return @__ctrl;
        }
        
        /// <summary>
        /// Send-option check boxes for SMS, including the notice body, and email. None has an event
        /// handler or AutoPostBack here, so ticking one does not post back; the Checked state
        /// travels with the next postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendSMS() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSendSMS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSendSMS";
            @__ctrl.CssClass = "chkorrdbox";
            @__ctrl.Text = "发送手机短信";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendBody() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSendBody = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSendBody";
            @__ctrl.CssClass = "chkorrdbox";
            @__ctrl.Text = "包含通知内容";
            return @__ctrl;
        }
        
        /// <summary>
        /// Email option, placed after the other two because of the order in which the form adds
        /// them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendEmail() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkSendEmail = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkSendEmail";
            @__ctrl.CssClass = "chkorrdbox";
            @__ctrl.Text = "发送Email";
            return @__ctrl;
        }
        
        /// <summary>
        /// Send button: onsend() on the client must return true for the postback that raises
        /// btnSend_Click to happen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSend() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSend = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSend";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "return onsend();";
            @__ctrl.Text = "发 布";
            @__ctrl.Click += new System.EventHandler(this.btnSend_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Cancel closes the browser window on the client and returns false, so it never posts
        /// back; it has no server Click handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.OnClientClick = "window.close();return false;";
            @__ctrl.Text = "取 消";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1 by interleaving resource slices with the controls above: slice 1082 + 795,
        /// tbAttach, slice 1877 + 398, the three check boxes, slice 2275 + 385, then the send and
        /// cancel buttons and the literal closing tags. Each slice starts where the previous one
        /// ends (1082 + 795 = 1877, 1877 + 398 = 2275), so the offsets and the resource text must
        /// stay in step.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1082, 795, false));
            System.Web.UI.HtmlControls.HtmlTable @__ctrl1 = this.@__BuildControltbAttach();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1877, 398, true));
            System.Web.UI.WebControls.CheckBox @__ctrl2 = this.@__BuildControlchkSendSMS();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl3 = this.@__BuildControlchkSendBody();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                               \r\n                                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl4 = this.@__BuildControlchkSendEmail();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(2275, 385, true));
            System.Web.UI.WebControls.Button @__ctrl5 = this.@__BuildControlbtnSend();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            &nbsp;&nbsp;\r\n                            "));
            System.Web.UI.WebControls.Button @__ctrl6 = this.@__BuildControlbtnCancel();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lays out the whole page. InitializeCulture runs before any control is built; then the
        /// &lt;html&gt; opening, the head, &lt;body&gt;, the form and the closing tags are added to
        /// the page itself in document order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.notice_s_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The string resource pointer is set before the tree is built because the head and form
        /// read their slices during the build. Dependencies are registered afterwards.
        /// ValidateInput turns on request validation for form, query string and cookie values,
        /// which applies when those collections are read later.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.notice_s_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.notice_s_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        #endregion
        #region Generated Interface Methods
        
        /// <summary>
        /// Returns a constant that does not depend on any instance or request state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1482737667;
        }
        
        /// <summary>
        /// Passes the request straight to the base implementation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
