/*
 * Builds and renders the ASP.NET page at ~/CurWork/SelectHandler/ParallelActs2.aspx as a subclass
 * of CurWork_SelectHandler_ParallelActs2, whose fields (acthtml, submitTips, procOID and others)
 * supply its dynamic content. The constructor loads a shared string resource and a file dependency
 * list once per type. FrameworkInitialize then points each instance at that resource and builds
 * the control tree: literal markup, a head with title and stylesheet link, and a form with a
 * checkbox, an image submit button and a red label. Each container gets a render delegate that
 * writes static markup, interleaves base-class values and renders child controls by index, so the
 * order in which children are added fixes what each render call draws.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;

    
    /// <summary>
    /// Acts as both the page and its own HTTP handler; the base class supplies the fields assigned
    /// below and the ParallelSubmit_Click handler wired to the button.
    /// </summary>
    public class curwork_selecthandler_parallelacts2_aspx : global::CurWork_SelectHandler_ParallelActs2, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; set only after both shared fields below are filled, so later
        /// constructors skip the one-time work and reuse them.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Static markup read once by ReadStringResource; the render methods copy ranges of it to
        /// the response by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx file and its code file, added to every instance's dependencies
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public curwork_selecthandler_parallelacts2_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, because the virtual path belongs
            // to each page object rather than to the type.
            this.AppRelativeVirtualPath = "~/CurWork/SelectHandler/ParallelActs2.aspx";
            if ((global::ASP.curwork_selecthandler_parallelacts2_aspx.@__initialized == false)) {
                // The resource must be loaded here, before any instance reaches
                // FrameworkInitialize, which hands this object to SetStringResourcePointer.
                global::ASP.curwork_selecthandler_parallelacts2_aspx.@__stringResource = this.ReadStringResource();
                // Two entries: the markup file and its code-behind file.
                dependencies = new string[2];
                dependencies[0] = "~/CurWork/SelectHandler/ParallelActs2.aspx";
                dependencies[1] = "~/CurWork/SelectHandler/ParallelActs2.aspx.cs";
                global::ASP.curwork_selecthandler_parallelacts2_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, so the flag is true only once both shared fields hold their values.
                global::ASP.curwork_selecthandler_parallelacts2_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Builds the &lt;title&gt; with one literal child holding the title text;
        /// BuildControlHead1 adds it first, making it Controls[0] of the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            #line 3 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 3 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("并行提交"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet link; from ~/CurWork/SelectHandler/ParallelActs2.aspx the relative
        /// Href ../../Css/Main.css climbs two folders and reaches Css/Main.css under the
        /// application root.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            
            #line 4 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            
            #line default
            #line hidden
            
            #line 4 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.Href = "../../Css/Main.css";
            
            #line default
            #line hidden
            
            #line 4 "/CurWork/SelectHandler/ParallelActs2.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            #line hidden
            
            #line 4 "/CurWork/SelectHandler/ParallelActs2.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head, stores it in the base-class field Head1, adds title then link as
        /// children, and hands drawing to __RenderHead1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // The "head" argument is the tag name the element renders with.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            
            #line default
            #line hidden
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            this.Head1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ID = "Head1";
            
            #line default
            #line hidden
            // The title is added before the link, so it is Controls[0] and the link Controls[1];
            // __RenderHead1 reads them by those indices, so swapping these additions would swap
            // the output.
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control3();
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // With a render delegate set, the head's children appear only where __RenderHead1
            // renders them, and all other head content comes from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders title and link, then a script section taken from two resource chunks with two
        /// values between them. The chunks are contiguous: 7955 + 382 = 8337, where the second
        /// chunk starts, and 8337 + 3585 = 11922, where __Renderform1's first chunk starts.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 4 "/CurWork/SelectHandler/ParallelActs2.aspx"
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 7955, 382, true);
            // The base-class value insbfrm is written as text between the two chunks; a null value
            // writes nothing.
            @__w.Write(global::System.Convert.ToString(insbfrm));
            this.WriteUTF8ResourceString(@__w, 8337, 3585, false);
            // The literal on the next line closes a quoted string right after this value and
            // compares it with "1", so coverDocBody2 runs in the browser only when the value
            // renders as exactly 1, not as 0 or 01.
            @__w.Write(global::System.Convert.ToString(global::NewAssistant.nEnableAllCovering));
            @__w.Write("\" == \"1\")\r\n            coverDocBody2(\"../../\");\r\n    }\r\n    </script>\r\n");
        }
        
        /// <summary>
        /// Builds the checkbox, stored in the base-class field chkSendSMS and later added as
        /// Controls[0] of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkSendSMS() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            
            #line 196 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line default
            #line hidden
            
            #line 196 "/CurWork/SelectHandler/ParallelActs2.aspx"
            this.chkSendSMS = @__ctrl;
            
            #line default
            #line hidden
            
            #line 196 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // The page's style sheet theme skin is applied before ID and Text are set, so these
            // explicit values override any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 196 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ID = "chkSendSMS";
            
            #line default
            #line hidden
            
            #line 196 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.Text = "发送手机短信提醒";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the image submit button, stored in ParallelSubmit and later added as Controls[1]
        /// of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ImageButton @__BuildControlParallelSubmit() {
            global::System.Web.UI.WebControls.ImageButton @__ctrl;
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.ImageButton();
            
            #line default
            #line hidden
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            this.ParallelSubmit = @__ctrl;
            
            #line default
            #line hidden
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ID = "ParallelSubmit";
            
            #line default
            #line hidden
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // coverdoc() runs in the browser when the image is clicked, before the form posts back
            // to the server.
            @__ctrl.OnClientClick = "coverdoc()";
            
            #line default
            #line hidden
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // The leading ~ is resolved against the application root when the image URL is
            // rendered.
            @__ctrl.ImageUrl = "~/Images/CurWork/提交.gif";
            
            #line default
            #line hidden
            // On postback from this button, the base class's ParallelSubmit_Click runs on the
            // server.
            System.Web.UI.ImageClickEventHandler @__handler = new System.Web.UI.ImageClickEventHandler(this.ParallelSubmit_Click);
            
            #line 199 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.Click += @__handler;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the red label, stored in TipInfo and later added as Controls[2] of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            
            #line 200 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 200 "/CurWork/SelectHandler/ParallelActs2.aspx"
            this.TipInfo = @__ctrl;
            
            #line default
            #line hidden
            
            #line 200 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 200 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ID = "TipInfo";
            
            #line default
            #line hidden
            
            #line 200 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form, stored in form1, adds checkbox, button and label in that order, and
        /// hands drawing to __Renderform1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            this.form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__ctrl.ID = "form1";
            
            #line default
            #line hidden
            // Each child's position comes from the order of these additions: checkbox 0, button 1,
            // label 2, which are the indices __Renderform1 renders.
            global::System.Web.UI.WebControls.CheckBox @__ctrl2 = this.@__BuildControlchkSendSMS();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            global::System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControlParallelSubmit();
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            global::System.Web.UI.WebControls.Label @__ctrl4 = this.@__BuildControlTipInfo();
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // With this delegate set, the form's children appear only where __Renderform1 renders
            // them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's table body: a resource chunk starting at 11922 with length 297, the
        /// checkbox, then several base-class values, the submit button and the label, with the
        /// static markup between them written inline.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 11922, 297, true);
            
            #line 189 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // Controls[0] is the chkSendSMS checkbox.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"TableRow\">\r\n   " +
                    "             <td class=\"borderLinelight\" align=\"center\" valign=\"top\">\r\n             " +
                    "       ");
            
            #line 194 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // acthtml is written as-is without HTML encoding, so any markup it holds becomes part
            // of the page.
            @__w.Write(global::System.Convert.ToString(acthtml));
            
            #line default
            #line hidden
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"TableRowAlert\"" +
                    " style=\"display: ");
            
            #line 197 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // The value becomes the CSS display of the alert row; for example "none" hides the
            // row, including the tip and the process link.
            @__w.Write(global::System.Convert.ToString(submitTipsDisplay));
            
            #line default
            #line hidden
            @__w.Write("\">\r\n                <td>\r\n                    <div style=\"width: 100%; padding: 2p" +
                    "x; overflow: hidden; line-height: 16px;\">\r\n                        <strong>提示：</s" +
                    "trong>");
            
            #line 200 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // submitTips follows the bold label inside the alert row, written as-is.
            @__w.Write(global::System.Convert.ToString(submitTips));
            
            #line default
            #line hidden
            @__w.Write("\r\n                        <a href=\"javascript:ShowProcImg(");
            
            #line 201 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // procOID lands unquoted inside a script call, so it must render as a valid script
            // expression; for example 42 yields javascript:ShowProcImg(42).
            @__w.Write(global::System.Convert.ToString(procOID));
            
            #line default
            #line hidden
            @__w.Write(")\">点击此处</a>查看流程运行图示。\r\n                    </div>\r\n                </td>" +
                    "\r\n            </tr>\r\n            <tr class=\"TableRow\">\r\n                <td alig" +
                    "n=\"center\">\r\n                  ");
            
            #line 206 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // Controls[1] is the ParallelSubmit button, followed by a line break and then the
            // label.
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("<br />\r\n                  ");
            
            #line 207 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // Controls[2] is the TipInfo label.
            parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n    ");
        }
        
        /// <summary>
        /// Fills the page's own control collection with five children in order: opening html
        /// literal, head, body literal, form, closing literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(curwork_selecthandler_parallelacts2_aspx @__ctrl) {
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            // Runs before any control is created, so culture settings are already in place when
            // the tree is built.
            this.InitializeCulture();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 2 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            
            #line default
            #line hidden
            // The head is built with its own children and render delegate before it is attached to
            // the page.
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
            
            #line 7 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 24 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            
            #line default
            #line hidden
            // The form and its three child controls are fully built before being added.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
            
            #line 32 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 219 "/CurWork/SelectHandler/ParallelActs2.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Order matters: the string resource pointer is set before the tree is built and before
        /// any render method reads chunks from it; dependencies are added and input validation is
        /// turned on after the tree exists.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared resource loaded by the first constructor,
            // starting at offset 0, so the offsets in the render methods index into it.
            this.SetStringResourcePointer(global::ASP.curwork_selecthandler_parallelacts2_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.curwork_selecthandler_parallelacts2_aspx.@__fileDependencies);
            // Enables request validation, so Form, QueryString and Cookies are checked when read
            // and input that looks like markup raises HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same fixed value for every instance, identifying the page type rather than
        /// any single request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -37643981;
        }

        /// <summary>
        /// Hands the request to the base Page processing, which runs the page life cycle, including
        /// FrameworkInitialize above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
