/*
 * Builds and renders an entry form on top of the DepAdmin_ActualPost_Add1 base class, with fields
 * for code, name, a multi-line text, a parent chosen through a client-script link, superior and
 * underlying entries backed by hidden fields, a checkbox and a memo. The constructor loads a
 * shared string resource and a file dependency list into static fields once. FrameworkInitialize
 * then points each instance at that resource, builds the control tree and registers the
 * dependencies. The tree is a head and a form, and each builder method creates one control, stores
 * it in the matching base-class field and returns it so the form builder can place it between
 * literal markup chunks in page order. Click events go to handlers in the base class, and two
 * render delegates write the base-class values OID and ParentCation into the output.
 */
namespace ASP {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    
    
    /// <summary>
    /// ASP.NET creates one instance of this page type for each request. It extends the base class,
    /// whose fields and event handlers the builders fill and wire, and it implements IHttpHandler
    /// so it can serve the request itself through ProcessRequest.
    /// </summary>
    public class depadmin_actualpost_add1_aspx : global::DepAdmin_ActualPost_Add1, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has filled the two static fields below, so later instances
        /// skip the resource read and the dependency setup.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Handle to the page's shared UTF-8 string block. The offset and length pairs passed to
        /// WriteUTF8ResourceString and CreateResourceBasedLiteralControl are positions inside it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped list of the markup and code-behind paths. FrameworkInitialize adds it to every
        /// instance, so a change to either file invalidates the page.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public depadmin_actualpost_add1_aspx() {
            // Every instance records the app-relative path of its markup before anything else
            // runs.
            this.AppRelativeVirtualPath = "~/DepAdmin/ActualPost/Add1.aspx";
            // Only the first construction fills the statics. The check takes no lock, and every
            // later instance skips this block.
            if ((global::ASP.depadmin_actualpost_add1_aspx.@__initialized == false)) {
                global::ASP.depadmin_actualpost_add1_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/ActualPost/Add1.aspx";
                dependencies[1] = "~/DepAdmin/ActualPost/Add1.aspx.cs";
                // GetWrappedFileDependencies turns the two-path array into the form that
                // AddWrappedFileDependencies takes in FrameworkInitialize.
                global::ASP.depadmin_actualpost_add1_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set last, after both static fields hold their values.
                global::ASP.depadmin_actualpost_add1_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The href is a fixed relative path that climbs two folder levels to the shared
            // stylesheet.
            @__ctrl.Href = global::System.Convert.ToString("../../Css/Main.css", global::System.Globalization.CultureInfo.CurrentCulture);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // Stored in Head1 so the base class can reach the page header.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The title is added before the stylesheet link. __RenderHead1 renders children by
            // index 0 and 1, so it depends on this order.
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            // From here on the head's content comes only from __RenderHead1, not from the default
            // rendering of its children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHead1));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the head in this order: the title, the stylesheet link, the resource chunk at
        /// offset 11587 of length 4455, the base-class OID value, and then the chunk at offset
        /// 16042 of length 800. OID lands between the two chunks.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Controls[0] is the title and Controls[1] is the link, following the insertion order
            // in __BuildControlHead1. An extra or reordered child there would shift these indexes.
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 11587, 4455, false);
            @__w.Write(this.OID);
            this.WriteUTF8ResourceString(@__w, 16042, 800, false);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            // The skin is applied before the explicit properties, so the values set below override
            // any theme skin setting.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.Text = "返回";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("22px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("60px", global::System.Globalization.CultureInfo.InvariantCulture);
            // A postback from this button runs btnReturn_Click in the base class.
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtCode() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtCode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtCode";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("100px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度30字符";
            // MaxLength 60 renders as the input's maxlength attribute, so the browser stops typed
            // input at 60 characters.
            @__ctrl.MaxLength = 60;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtName";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("200px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度60字符";
            @__ctrl.MaxLength = 60;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRes() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtRes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtRes";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "textarea";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("400px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度4000字符";
            @__ctrl.MaxLength = 60;
            // The mode is parsed by name from the TextBoxMode enum. MultiLine makes the box render
            // as a textarea, sized by the width and height set here.
            @__ctrl.TextMode = ((System.Web.UI.WebControls.TextBoxMode)(System.Enum.Parse(typeof(System.Web.UI.WebControls.TextBoxMode), "MultiLine")));
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("160px", global::System.Globalization.CultureInfo.InvariantCulture);
            // View state is off for this box, but its text still comes back from the posted form
            // value on each postback.
            @__ctrl.EnableViewState = false;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllink1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.link1 = @__ctrl;
            // Calls the client function SelDep with the string selTxtParentoid. That matches the
            // text box's client id here because no naming container sits between that box and the
            // page.
            @__ctrl.HRef = "javascript:SelDep('selTxtParentoid')";
            @__ctrl.ID = "link1";
            // The anchor's text comes only from __Renderlink1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderlink1));
            return @__ctrl;
        }

        private void @__Renderlink1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The link label is ParentCation from the base class followed by a colon, so a caption
            // X renders as X:.
            @__w.Write(this.ParentCation);
            @__w.Write(":");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlselTxtParentoid() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.selTxtParentoid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "selTxtParentoid";
            @__ctrl.CssClass = "TEXT";
            // Disabled, so the user cannot type here and browsers do not post its value. The
            // hidden field placed right after it is posted.
            @__ctrl.Enabled = false;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("200px", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlselTxtParentoidValue() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            // Starts without a value. Its contents reach the server only through the posted form.
            this.selTxtParentoidValue = @__ctrl;
            @__ctrl.ID = "selTxtParentoidValue";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSuperior() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSuperior = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtSuperior";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("200px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度60字符";
            @__ctrl.MaxLength = 60;
            // Disabled like the parent box, so its text is not posted. The hidden field
            // hidSuperior after it is.
            @__ctrl.Enabled = false;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllkResetSup() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.lkResetSup = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lkResetSup";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The link's visible text is a literal child control rather than the Text property.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("清除上级岗位"));
            // Posts back and runs lkResetSup_Click in the base class.
            @__ctrl.Click += new System.EventHandler(this.lkResetSup_Click);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidSuperior() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hidSuperior = @__ctrl;
            @__ctrl.ID = "hidSuperior";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtUnderlyingPost() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtUnderlyingPost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtUnderlyingPost";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("200px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度60字符";
            @__ctrl.MaxLength = 60;
            // Disabled, so only hidUnderlyingPost, placed after it, carries a posted value.
            @__ctrl.Enabled = false;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidUnderlyingPost() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hidUnderlyingPost = @__ctrl;
            @__ctrl.ID = "hidUnderlyingPost";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkAssignFirstUser() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkAssignFirstUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkAssignFirstUser";
            // The checkbox label is rendered next to the box. Its checked state is posted only
            // when ticked.
            @__ctrl.Text = "在岗用户优先";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtMemo() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtMemo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtMemo";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "textarea";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("400px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            // Parsed by name like txtRes. Multi-line mode renders a textarea, with no height set
            // here.
            @__ctrl.TextMode = ((System.Web.UI.WebControls.TextBoxMode)(System.Enum.Parse(typeof(System.Web.UI.WebControls.TextBoxMode), "MultiLine")));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAdd() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.Text = "添加";
            @__ctrl.CssClass = "ButtonCss";
            // The client handler runs first. If CheckData returns false, the browser cancels the
            // submit and btnAdd_Click never runs.
            @__ctrl.OnClientClick = "javascript:return CheckData()";
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Parse("22px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("60px", global::System.Globalization.CultureInfo.InvariantCulture);
            // When the client check lets the submit through, the postback runs btnAdd_Click in the
            // base class.
            @__ctrl.Click += new System.EventHandler(this.btnAdd_Click);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo";
            // 80% parses to a percentage Unit, so the label's width follows its container, and its
            // text shows in red.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The opening markup comes from the string resource (offset 16842, length 526) rather
            // than from an inline literal.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(16842, 526, false));
            // Controls enter the form strictly in page order, between literal markup chunks.
            // Moving a call here moves that control in the rendered HTML.
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17368, 1099, false));
            System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControltxtCode();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    名称:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtName();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(18467, 265, false));
            System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControltxtRes();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    "));
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl8 = this.@__BuildControllink1();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                <td align=\"left\" width=\"80%\">\r\n                    "));
            System.Web.UI.WebControls.TextBox @__ctrl9 = this.@__BuildControlselTxtParentoid();
            @__parser.AddParsedSubObject(@__ctrl9);
            // The hidden field goes directly after the disabled text box, inside the same table
            // cell.
            System.Web.UI.WebControls.HiddenField @__ctrl10 = this.@__BuildControlselTxtParentoidValue();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(18732, 288, false));
            System.Web.UI.WebControls.TextBox @__ctrl11 = this.@__BuildControltxtSuperior();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.LinkButton @__ctrl12 = this.@__BuildControllkResetSup();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    "));
            System.Web.UI.WebControls.HiddenField @__ctrl13 = this.@__BuildControlhidSuperior();
            @__parser.AddParsedSubObject(@__ctrl13);
            // Another resource chunk (offset 19020, length 280) closes the superior row and opens
            // the next one.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19020, 280, false));
            System.Web.UI.WebControls.TextBox @__ctrl14 = this.@__BuildControltxtUnderlyingPost();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                    "));
            System.Web.UI.WebControls.HiddenField @__ctrl15 = this.@__BuildControlhidUnderlyingPost();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    在岗用户优先:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl16 = this.@__BuildControlchkAssignFirstUser();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    备注:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.TextBox @__ctrl17 = this.@__BuildControltxtMemo();
            @__parser.AddParsedSubObject(@__ctrl17);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                </td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    "));
            System.Web.UI.WebControls.Button @__ctrl18 = this.@__BuildControlbtnAdd();
            @__parser.AddParsedSubObject(@__ctrl18);
            // A resource chunk at offset 19300 sits between the add button and the red message
            // label.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19300, 280, false));
            System.Web.UI.WebControls.Label @__ctrl19 = this.@__BuildControlTipInfo();
            @__parser.AddParsedSubObject(@__ctrl19);
            // Closes the last row and the table. The form's own closing tag comes from HtmlForm's
            // rendering.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.depadmin_actualpost_add1_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Culture setup runs before any control is built.
            this.InitializeCulture();
            // Doctype and opening html tag. After this come the head, the body literal, the form
            // and the closing tags, in that order.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before __BuildControlTree, because CreateResourceBasedLiteralControl and
            // WriteUTF8ResourceString read from this pointer.
            this.SetStringResourcePointer(global::ASP.depadmin_actualpost_add1_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the shared dependency list with this instance.
            this.AddWrappedFileDependencies(global::ASP.depadmin_actualpost_add1_aspx.@__fileDependencies);
            // Turns on request validation, so form, query-string and cookie values are checked
            // when the page first reads them, and markup-like input raises an exception.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value for this page type. ASP.NET uses it when validating posted view state,
            // so view state is tied to this page class.
            return 2101702;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds nothing of its own. The base Page runs the request lifecycle, which calls
            // FrameworkInitialize above.
            base.ProcessRequest(context);
        }
    }
}
