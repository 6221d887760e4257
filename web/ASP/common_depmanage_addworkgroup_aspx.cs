/*
 * Builds the server-side control tree for the add-work-group page and passes request processing to
 * the page class it inherits from, whose handlers read the controls built here. The constructor
 * fills the static string resource and the file-dependency list once per class.
 * FrameworkInitialize then points the page at that resource, builds the tree from the head and
 * form builders, registers the dependencies and turns on request validation. Each field builder
 * creates one control, stores it in the matching inherited field, applies the skin, sets its
 * properties and, for buttons, wires the Click handler. The form builder places these controls
 * between literal markup in the order they render.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    /// <summary>
    /// Handles requests as an IHttpHandler and inherits its fields, Page_Load and click handlers
    /// from DepAdmin_DepManage_AddDepWorkGroup, so the controls built here are the ones those
    /// handlers read and write.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class common_depmanage_addworkgroup_aspx : global::DepAdmin_DepManage_AddDepWorkGroup, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the shared setup in the constructor has finished, so later instances skip
        /// reading the resource and building the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read once per class; SetStringResourcePointer registers it for each
        /// request, and CreateResourceBasedLiteralControl then cuts markup blocks out of it by
        /// offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the page markup, its code file and a script file, added to every request
        /// in FrameworkInitialize so that ASP.NET treats a change to any of them as a change to
        /// this page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance because it is per-instance state, while the
        /// static resource and dependency list are filled only by the first instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_depmanage_addworkgroup_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Common/DepManage/AddWorkGroup.aspx";
            if (!common_depmanage_addworkgroup_aspx.@__initialized) {
                common_depmanage_addworkgroup_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[3];
                dependencies[0] = "~/Common/DepManage/AddWorkGroup.aspx";
                dependencies[1] = "~/Common/DepManage/AddWorkGroup.aspx.cs";
                dependencies[2] = "~/JS/ENG_DEPARTMENT.js";
                // The dependency list and the resource must both be stored before the flag is set,
                // because every later instance skips this block entirely.
                common_depmanage_addworkgroup_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so if reading the resource or wrapping the dependencies throws, the
                // flag stays false and the next instance runs the setup again.
                common_depmanage_addworkgroup_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title element; its only child is a fixed literal text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet link; the href is relative and points two folders up from the
        /// page, so it only resolves while the page stays at its current folder depth.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink __BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "../../CSS/Main.css";
            __ctrl.Attributes["type"] = "text/css";
            __ctrl.Attributes["rel"] = "stylesheet";
            return __ctrl;
        }
        
        /// <summary>
        /// Builds the head, stores it in Head1 and adds the title, the stylesheet link and an
        /// inline script block in that order, which is also the order they render.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink __ctrl2;
            __ctrl2 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n       "));
            // The script body is taken from the shared string resource by offset and length rather
            // than from an inline literal; it must stay between the two literals that open and
            // close the script tag.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17598, 4209, false));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </script>\r\n\r\n"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Label at the top of the page; it starts empty, and Page_Load fills it with the
        /// HTML-encoded short name of the parent record.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label __BuildControllblNavigate() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblNavigate = @__ctrl;
            // Applies the page's stylesheet-theme skin before the properties below are set, so the
            // explicit values here override anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNavigate";
            @__ctrl.Text = "";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("90%", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Return button; its Click is wired to btnReturn_Click, which goes to a local retUrl or
        /// else to the parent's Main page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnReturn() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCssTop";
            @__ctrl.Text = "返 　回";
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Code box. MaxLength 30 becomes a browser-side limit only, so the Text that btnAdd_Click
        /// reads is whatever was posted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtCode() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtCode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtCode";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度30字符";
            @__ctrl.MaxLength = 30;
            return @__ctrl;
        }
        
        /// <summary>
        /// Short-name box, limited to 64 characters; btnAdd_Click also uses its trimmed text as the
        /// long name when the long-name box is left blank.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtShortname() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtShortname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtShortname";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度64字符";
            @__ctrl.MaxLength = 64;
            return @__ctrl;
        }
        
        /// <summary>
        /// Long-name box, limited to 200 characters; it may be left blank because btnAdd_Click
        /// falls back to the short name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtLongname() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtLongname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLongname";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            return @__ctrl;
        }
        
        /// <summary>
        /// Read-only box with a grey background that shows the parent's short name, which Page_Load
        /// fills; the value actually saved comes from the hidden field built next.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlselTxtParentoid() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.selTxtParentoid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "selTxtParentoid";
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            @__ctrl.CssClass = "TEXT2";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("150px", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field holding the parent record's OID. It is posted back with the form, and
        /// btnAdd_Click parses it as the new work group's parent, so it must hold a number by then.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField __BuildControlselTxtParentoidValue() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.selTxtParentoidValue = @__ctrl;
            @__ctrl.ID = "selTxtParentoidValue";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtAddress() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtAddress";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            return @__ctrl;
        }
        
        /// <summary>
        /// Zip box, limited to 6 characters.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtZip() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtZip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtZip";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度6字符";
            @__ctrl.MaxLength = 6;
            return @__ctrl;
        }
        
        /// <summary>
        /// Contact box, limited to 100 characters.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtContact() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtContact = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtContact";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度100字符";
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Memo box, rendered as a multi-line text area with its own CSS class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtMemo() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtMemo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtMemo";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "textarea";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Add button. The client handler returns the result of CheckData, so a false result stops
        /// the postback and btnAdd_Click never runs; otherwise the server Click event fires.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button __BuildControlbtnAdd() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.OnClientClick = "javascript:return CheckData()";
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("22px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("60px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "添 加";
            @__ctrl.Click += new System.EventHandler(this.btnAdd_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Red message label; btnAdd_Click writes either the success text or the business layer's
        /// error into it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label __BuildControlTipInfo() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and lays out its table rows in render order: navigation label and return
        /// button, then code, short name, long name, parent, address, zip, contact, memo, the add
        /// button and the message label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Pressing Enter in any box submits through btnAdd, so the client-side CheckData check
            // runs on that path as well.
            @__ctrl.DefaultButton = "btnAdd";
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // The opening table markup comes from the string resource, as does the block between
            // the return button and the code box.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(21807, 1066, false));
            System.Web.UI.WebControls.Label __ctrl1;
            __ctrl1 = this.__BuildControllblNavigate();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n                <td align=\"right\" style=\"height: 24px\">\r\n                    &nbsp; &nbsp;"));
            System.Web.UI.WebControls.Button __ctrl2;
            __ctrl2 = this.__BuildControlbtnReturn();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(22873, 364, false));
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.__BuildControltxtCode();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    工作组简称:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox __ctrl4;
            __ctrl4 = this.__BuildControltxtShortname();
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<span style=\"color: #ff3333\"> *</span></td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    工作组全称:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox __ctrl5;
            __ctrl5 = this.__BuildControltxtLongname();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<span style=\"color: #ff3333\">*</span>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    工作组所属:</td>\r\n                <td width=\"80%\" align=\"left\">"));
            System.Web.UI.WebControls.TextBox __ctrl6;
            // The visible parent box and the hidden OID are added next to each other in the same
            // cell; btnAdd_Click reads only the hidden one.
            __ctrl6 = this.__BuildControlselTxtParentoid();
            __parser.AddParsedSubObject(__ctrl6);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.HiddenField __ctrl7;
            __ctrl7 = this.__BuildControlselTxtParentoidValue();
            __parser.AddParsedSubObject(__ctrl7);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    地址:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox __ctrl8;
            __ctrl8 = this.__BuildControltxtAddress();
            __parser.AddParsedSubObject(__ctrl8);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    邮编:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox __ctrl9;
            __ctrl9 = this.__BuildControltxtZip();
            __parser.AddParsedSubObject(__ctrl9);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    联系方式:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox __ctrl10;
            __ctrl10 = this.__BuildControltxtContact();
            __parser.AddParsedSubObject(__ctrl10);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    备注:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox __ctrl11;
            __ctrl11 = this.__BuildControltxtMemo();
            __parser.AddParsedSubObject(__ctrl11);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n           <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                </td>\r\n                <td width=\"80%\" align=\"center\">\r\n                    "));
            System.Web.UI.WebControls.Button __ctrl12;
            __ctrl12 = this.__BuildControlbtnAdd();
            __parser.AddParsedSubObject(__ctrl12);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\">\r\n                    操作提示:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.Label __ctrl13;
            __ctrl13 = this.__BuildControlTipInfo();
            __parser.AddParsedSubObject(__ctrl13);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the whole page. InitializeCulture runs first so the culture is set before any
        /// control is built; then come the doctype and html literal, the head, the body containing
        /// the form, and the closing tags.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(common_depmanage_addworkgroup_aspx __ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                    "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org" +
                    "/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1;
            __ctrl1 = this.__BuildControlHead1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The order matters: the string resource pointer must be set before __BuildControlTree,
        /// because the head and form builders read markup blocks from it, and the dependencies come
        /// from the static list the constructor filled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(common_depmanage_addworkgroup_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(common_depmanage_addworkgroup_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of Form, QueryString or Cookies values,
            // such as Request["DEPOID"] in Page_Load, throw when a value contains markup-like
            // input.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type; ASP.NET uses it to tie posted view state to
        /// this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1236832049;
        }
        
        /// <summary>
        /// Runs the standard page life cycle through the base class; overriding it here lets this
        /// class act as the handler for its path.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
