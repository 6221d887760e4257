/*
 * Builds the purchase plan page's control tree and writes its markup. The constructor reads the
 * shared string resource and file dependencies once for the type. FrameworkInitialize then
 * attaches them to each instance and builds the tree: a head, a form holding btnNew, and literal
 * text around both. The head and form render delegates write their children by index and splice in
 * assignOID, desc, yyyyMM and dsHtmlString, which the base class's Page_Load sets before
 * rendering. Resource slices are read at consecutive offsets, so the head and form renderers share
 * one byte stream.
 */
namespace ASP { 
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class customer_pelnelia_pplans_aspx : Customer_pelnelia_pplans, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set true only after both statics are stored, so the first instance fills them and later
        /// instances skip the resource read.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared string resource; FrameworkInitialize hands it to each instance so
        /// WriteUTF8ResourceString can copy byte slices from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependencies on the markup file and its code file, built once and added to every
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public customer_pelnelia_pplans_aspx() {
            this.AppRelativeVirtualPath = "~/Customer/pelnelia/pplans.aspx";
            if ((global::ASP.customer_pelnelia_pplans_aspx.@__initialized == false)) {
                global::ASP.customer_pelnelia_pplans_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Customer/pelnelia/pplans.aspx";
                dependencies[1] = "~/Customer/pelnelia/pplans.aspx.cs";
                global::ASP.customer_pelnelia_pplans_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.customer_pelnelia_pplans_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("物品采购计划申请表"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "./comm.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Replaces default child rendering, so __Render__control2 controls the output order:
            // title, link, then script text.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Children are taken by index: Controls[0] is the title and Controls[1] the link, in the
        /// order __BuildControl__control2 added them, so reordering there changes what is written
        /// here.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n    <script type=\"text/javascript\">\r\n    function onaddnew()\r\n    {\r\n        v" +
                    "ar ret = window.showModalDialog(\'pplanedit.aspx?assign=");
            // assignOID is a long and is written as plain digits into the dialog URL; it is 0 when
            // the page was opened with proc instead of assign.
            @__w.Write(this.assignOID);
            // Copies 282 bytes from offset 0 of the shared resource; the next slice starts at 282
            // and runs 487 bytes, ending at 769, where the form renderer continues.
            this.WriteUTF8ResourceString(@__w, 0, 282, true);
            @__w.Write(this.assignOID);
            this.WriteUTF8ResourceString(@__w, 282, 487, false);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnNew() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Stored in the base class's btnNew field so Page_Load can set Visible from
            // canAddData.
            this.btnNew = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnNew";
            @__ctrl.CssClass = "btn";
            // Hidden unless Page_Load shows it on first load; Visible then persists across
            // postbacks in view state.
            @__ctrl.Visible = false;
            @__ctrl.Text = "添加";
            // The client handler runs first, and returning false from onaddnew stops the postback,
            // so btnNew_Click runs only when it returns true.
            @__ctrl.OnClientClick = "return onaddnew();";
            @__ctrl.Click += new System.EventHandler(this.btnNew_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.@__BuildControlbtnNew();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Controls[0] is btnNew, the only child __BuildControlform1 adds; the remaining markup is
        /// written as text around it.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <input id=\"fieldCmd\" name=\"fieldCmd\" type=\"hidden\" />\r    <input id=\"fieldArg" +
                    "\" name=\"fieldArg\" type=\"hidden\" />\r    <div style=\"position: absolute; left: 5p" +
                    "x; top: 5px; font-size: 10pt; color: Silver; text-align: center;\">(定制表单示例)" +
                    "<br />");
            @__w.Write(this.desc);
            @__w.Write("</div>\r\n    <div style=\"position: absolute; left: 5px; top: 37px;\">\r\n        ");
            parameterContainer.Controls[0].RenderControl(@__w);
            // Continues the resource at 769 (282 + 487 from the head slices) for 426 bytes, up to
            // the text before the month label.
            this.WriteUTF8ResourceString(@__w, 769, 426, false);
            @__w.Write(this.yyyyMM);
            @__w.Write(")</span>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n   " +
                    "             <div style=\"width: 100%; height: 100%; padding: 5px 5px 5px 5px; ov" +
                    "erflow: auto;\">\r\n                    ");
            // Written unencoded because getRenderHtml returns finished table markup whose text
            // cells it has already HTML-encoded.
            @__w.Write(this.dsHtmlString);
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(customer_pelnelia_pplans_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The page's children end up in this order: literal, head, literal, form, literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the resource read in the constructor; both render delegates
            // later read slices from it.
            this.SetStringResourcePointer(global::ASP.customer_pelnelia_pplans_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.customer_pelnelia_pplans_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1118703387;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP { 
    using System;
    using System.Web.UI;
    using System.Resources;
    
    /// <summary>
    /// Holds one factory method that returns a new page instance through the parameterless
    /// constructor; the private constructor keeps the class itself from being instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_pplans_aspx_e127043d 
    {
        
        private FastObjectFactory_app_web_pplans_aspx_e127043d()
        {}
        
        private static Object Create_ASP_customer_pelnelia_pplans_aspx()
        {
            return new ASP.customer_pelnelia_pplans_aspx();
        }
    }
}
