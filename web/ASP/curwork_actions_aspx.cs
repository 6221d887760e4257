/*
 * Builds and renders the office-actions page: a head with a title and the grid stylesheet, and a
 * form that lays out a row of action link buttons and a hidden tips link inside a one-cell table.
 * The constructor loads the string resource and file dependencies into static fields once.
 * FrameworkInitialize then points the page at that resource, builds the control tree and registers
 * the dependencies. Rendering is done by delegates that write literal markup and resource blocks
 * around the head and form, inserting values from the session and from members inherited from
 * CurWork_actions, such as the buttons, assignOID and bkcolor.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    ///curwork_actions_aspx 的类。
    ///</summary>
    /// <remarks>
    /// 此类派生自CurWork_actions，构建办公操作页面。
    ///</remarks>
    public class curwork_actions_aspx : global::CurWork_actions, IHttpHandler {
        /// <summary>
        /// Static, so it is shared by every instance; the resource read and dependency wrapping
        /// below happen only for the first instance created in the application domain.
        /// </summary>
        private static bool initialized;
        private static object stringResource;
        private static object fileDependencies;
        
        public curwork_actions_aspx() {
            AppRelativeVirtualPath = "~/CurWork/actions.aspx";
            if (!initialized) {
                stringResource = ReadStringResource();
                fileDependencies = GetWrappedFileDependencies(new string[] {
                        "~/CurWork/actions.aspx",
                        "~/CurWork/actions.aspx.cs"});
                initialized = true;
            }
        }
        
        /// <summary>
        ///生成页面头部（标题与样式表）。
        ///</summary>
        private HtmlHead BuildHead() {
            HtmlHead head = new HtmlHead("head");
            IParserAccessor headParser = head;
            
            HtmlTitle title = new HtmlTitle();
            ((IParserAccessor)title).AddParsedSubObject(new LiteralControl("办公操作"));
            headParser.AddParsedSubObject(title);
            
            HtmlLink styleLink = new HtmlLink();
            styleLink.Href = "../css/grid.css";
            styleLink.Attributes["type"] = "text/css";
            styleLink.Attributes["rel"] = "stylesheet";
            headParser.AddParsedSubObject(styleLink);
            
            // RenderHead replaces the head's default child rendering and addresses children by
            // index, so the title must stay child 0 and the stylesheet link child 1.
            head.SetRenderMethodDelegate(new RenderMethod(RenderHead));
            return head;
        }
        
        /// <summary>
        /// Writes the title and stylesheet link, then alternates resource blocks with assignOID,
        /// the session's user and department oids (joined by "&amp;depoid="), jsfrmUrl and
        /// barminwidth. A missing session entry is null and writes nothing.
        /// </summary>
        private void RenderHead(HtmlTextWriter writer, Control container) {
            container.Controls[0].RenderControl(writer);
            container.Controls[1].RenderControl(writer);
            WriteUTF8ResourceString(writer, 8551, 534, true);
            writer.Write(assignOID);
            WriteUTF8ResourceString(writer, 9085, 365, true);
            writer.Write(Session["UserOid"]);
            writer.Write("&depoid=");
            writer.Write(Session["Userdepartmentoid"]);
            WriteUTF8ResourceString(writer, 9450, 3395, true);
            writer.Write(jsfrmUrl);
            WriteUTF8ResourceString(writer, 12845, 1908, true);
            writer.Write(barminwidth);
            WriteUTF8ResourceString(writer, 14753, 1009, false);
        }
        
        /// <summary>
        ///生成操作按钮。
        ///</summary>
        private LinkButton CreateLinkButton(string id, string cssClass, bool visible, string clientClick, string text) {
            LinkButton button = new LinkButton();
            button.ApplyStyleSheetSkin(this);
            button.ID = id;
            button.CssClass = cssClass;
            if (!visible)
                button.Visible = false;
            button.OnClientClick = clientClick;
            ((IParserAccessor)button).AddParsedSubObject(new LiteralControl(text));
            return button;
        }
        
        /// <summary>
        ///生成表单及其中的操作按钮。
        ///</summary>
        private HtmlForm BuildForm() {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";
            
            // Only Accept, ReAssign, Submit and TackBack get server Click handlers in this class;
            // Eval starts visible with the "hideel" class, and every other button starts hidden.
            lnkbtnEval = CreateLinkButton("lnkbtnEval", "hideel", true, "return onEval()", "评分");
            
            lnkbtnAccept = CreateLinkButton("lnkbtnAccept", "actionaccept", false, "return confirmAndCover('确定要签收此项工作吗？')", "签收");
            lnkbtnAccept.Click += new EventHandler(lnkbtnAccept_Click);
            
            lnkbtnReject = CreateLinkButton("lnkbtnReject", "actionreject", false, "return onReject()", "拒签");
            
            lnkbtnReAssign = CreateLinkButton("lnkbtnReAssign", "actionreassign", false, "return onReAssign()", "分发");
            lnkbtnReAssign.Click += new EventHandler(lnkbtnReAssign_Click);
            
            lnkbtnBack = CreateLinkButton("lnkbtnBack", "actionback", false, "return onBack()", "退回");
            
            lnkbtnSubmit = CreateLinkButton("lnkbtnSubmit", "actionsubmit", false, "return onSubmit()", "提交");
            lnkbtnSubmit.Click += new EventHandler(lnkbtnSubmit_Click);
            
            lnkbtnFinish = CreateLinkButton("lnkbtnFinish", "actionfinish", false, "return onFinish()", "完成");
            
            lnkbtnTackBack = CreateLinkButton("lnkbtnTackBack", "actiontackBack", false, "return onTackBack()", "收回");
            lnkbtnTackBack.Click += new EventHandler(lnkbtnTackBack_Click);
            
            lnkbtnGoHome = CreateLinkButton("lnkbtnGoHome", "actionGoHome", false, "return onGoHome()", "进入首页");
            
            // The tips link has no handler or URL set here and starts hidden, with a 10 pt font.
            lnkTips = new HyperLink();
            lnkTips.ApplyStyleSheetSkin(this);
            lnkTips.ID = "lnkTips";
            lnkTips.Font.Size = new FontUnit(new Unit(10d, UnitType.Point));
            lnkTips.Visible = false;
            
            // Array order is render order; the loop below puts a newline literal between
            // neighbours but not before the first.
            Control[] items = new Control[] {
                    lnkbtnEval, lnkbtnAccept, lnkbtnReject, lnkbtnReAssign, lnkbtnBack,
                    lnkbtnSubmit, lnkbtnFinish, lnkbtnTackBack, lnkbtnGoHome, lnkTips};
            
            IParserAccessor formParser = form;
            // The hidden "formdatas" input is plain markup, not a server control, so it has no
            // server-side field.
            formParser.AddParsedSubObject(new LiteralControl("\r\n    <input id=\"formdatas\" name=\"formdatas\" type=\"hidden\"/>\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"width: 100%; height: 100%\">\r\n        <tr>\r\n            <td align=\"right\" style=\"padding-right: 5px;\">\r\n                "));
            for (int i = 0; i < items.Length; i++) {
                if (i > 0)
                    formParser.AddParsedSubObject(new LiteralControl("\r\n                "));
                formParser.AddParsedSubObject(items[i]);
            }
            formParser.AddParsedSubObject(new LiteralControl("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    "));
            return form;
        }
        
        /// <summary>
        /// The head must be added before the form, because RenderPage renders Controls[0] as the
        /// head and Controls[1] as the form.
        /// </summary>
        private void BuildControlTree() {
            InitializeCulture();
            IParserAccessor pageParser = this;
            pageParser.AddParsedSubObject(BuildHead());
            pageParser.AddParsedSubObject(BuildForm());
            SetRenderMethodDelegate(new RenderMethod(RenderPage));
        }
        
        /// <summary>
        /// Writes the html opening, the head, a body whose inline background colour is taken from
        /// bkcolor, the form, and then the closing resource block.
        /// </summary>
        private void RenderPage(HtmlTextWriter writer, Control container) {
            writer.Write("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n<body scroll=\"no\" style=\"background-color: ");
            writer.Write(bkcolor);
            writer.Write(";\">\r\n    ");
            container.Controls[1].RenderControl(writer);
            WriteUTF8ResourceString(writer, 15762, 324, true);
        }
        
        /// <summary>
        /// The resource pointer is set before the tree is built, since the render delegates read
        /// from it. ValidateInput turns on request validation for the request's form, query string
        /// and cookies.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            SetStringResourcePointer(stringResource, 0);
            BuildControlTree();
            AddWrappedFileDependencies(fileDependencies);
            Request.ValidateInput();
        }
        
        /// <summary>
        /// A fixed value, so the type hash does not depend on the runtime.
        /// </summary>
        public override int GetTypeHashCode() {
            return 273570669;
        }
        
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
