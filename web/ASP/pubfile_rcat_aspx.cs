/*
 * Builds the rename-directory dialog at ~/pubfile/rcat.aspx on top of pubfile_rcat. That class
 * supplies catOID, the control fields and btnOK_Click. Unlike the other two page classes here,
 * this one keeps no string resource. The head is written by the __Rendercontrol2 delegate, which
 * renders the title and stylesheet children and writes a confirmation script between and after
 * them. The form holds a read-only old-name box, an editable new-name box and OK and Cancel
 * buttons. OK calls the script's onok() first and posts back to btnOK_Click only if that returns
 * true.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// pubfile_rcat 的派生类。
    /// </summary>
    public class pubfile_rcat_aspx : global::pubfile_rcat, System.Web.IHttpHandler {
        
        /// <summary>
        /// Once true, later instances skip building the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Dependency object for rcat.aspx and its code-behind, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// 构造函数。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pubfile_rcat_aspx() {
            // Set on every instance; only the dependency setup is shared.
            this.AppRelativeVirtualPath = "~/pubfile/rcat.aspx";
            if ((global::ASP.pubfile_rcat_aspx.__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/pubfile/rcat.aspx";
                dependencies[1] = "~/pubfile/rcat.aspx.cs";
                global::ASP.pubfile_rcat_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.pubfile_rcat_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// __Rendercontrol2 方法。
        /// </summary>
        private void __Rendercontrol2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Controls[0] is the title and Controls[1] is the stylesheet link, in the order
            // __BuildControl__control2 added them. Changing that order would change what these
            // indexes render.
            parameterContainer.Controls[0].RenderControl(__w);
            // The base tag with target _self keeps the button postback inside the dialog window.
            __w.Write("\r\n    <base target=\"_self\" />\r\n    ");
            parameterContainer.Controls[1].RenderControl(__w);
            // Writes the script that defines onok(), which btnOK's OnClientClick returns. Its
            // result decides whether the click posts back.
            __w.Write("\r\n    <script src=\"../Js/util.js\" type=\"text/javascript\"></script>\r\n   " +
                    " <script type=\"text/javascript\">\r\n    function onok(){\r\n        var msg=\'确认重命" +
                    "名目录吗？\';\r\n        if(\'");
            // catOID and PublicFileRootOID are written inside single quotes, so the script
            // compares them as strings. For example, with catOID 5 and root 5, '5'=='5' is true,
            // and the prompt adds a note that renaming the root takes full effect for online users
            // only after they log in again.
            __w.Write(this.catOID);
            __w.Write("\'==\'");
            __w.Write(global::NewAssistant.PublicFileRootOID);
            __w.Write("\')msg+=\'\\r\\n注意：您正在修改根目录名称，当前在线用户要重新登录后才能完全生效。\';\r\n   " +
                    "     return confirm(msg);\r\n    }\r\n    </script>\r\n");
        }
        
        /// <summary>
        /// __BuildControltxtOldName 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtOldName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // Gives pubfile_rcat its txtOldName reference.
            this.txtOldName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtOldName";
            // Read-only because it only shows the current name; the new name is typed into
            // txtNewName.
            @__ctrl.ReadOnly = true;
            @__ctrl.CssClass = "inputTxtRw95p";
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControltxtNewName 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtNewName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNewName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNewName";
            // The width is set as a 95 percent Unit on the control itself, as well as through the
            // CSS class.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(95D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.CssClass = "inputbox";
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControlbtnOK 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Gives pubfile_rcat its btnOK reference.
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            @__ctrl.CssClass = "imgbtn";
            // Returning onok()'s result cancels the postback when the user declines the confirm,
            // so btnOK_Click runs only after confirmation.
            @__ctrl.OnClientClick = "return onok();";
            @__ctrl.Text = "确  定";
            // btnOK_Click is declared in pubfile_rcat. It runs on the postback that follows a
            // confirmed click.
            @__ctrl.Click += new System.EventHandler(this.btnOK_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControlbtnCancel 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            // Gives pubfile_rcat its btnCancel reference.
            this.btnCancel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnCancel";
            @__ctrl.CssClass = "imgbtn";
            // Closes the window on the client and returns false, so this button never posts back.
            // No server Click handler is attached to it.
            @__ctrl.OnClientClick = "window.close();return false;";
            @__ctrl.Text = "取  消";
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControlform1 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Gives the base class its form1 reference.
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The children go in render order: the old-name label and box, the new-name label and
            // box, then the two buttons in a centered div.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div style=\"width: 100%; padding-left: 5px; padding-top: 10px; font-size: 9p" +
                    "t;\">\r\n        旧名称：\r\n    </div>\r\n    <div style=\"width: 100%; height:" +
                    " 25px; padding-left: 5px; font-size: 9pt;\">\r\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.__BuildControltxtOldName();
            // The label above this box reads "old name".
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div style=\"width: 100%; padding-left: 5px; font-size" +
                    ": 9pt;\">\r\n        新名称：\r\n    </div>\r\n    <div style=\"width: 1" +
                    "00%; height: 25px; padding-left: 5px; font-size: 9pt;\">\r\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.__BuildControltxtNewName();
            // The label above this box reads "new name".
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div style=\"width: 100%; padding-top: 10px; text-a" +
                    "lign: center;\">\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.__BuildControlbtnCancel();
            // OK comes before Cancel, with a line break literal between them.
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControl__control2 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head gets only two real children, the title and the link; all other head markup
            // comes from the delegate.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // With a render delegate set, the head's children are not rendered on their own.
            // __Rendercontrol2 renders them by index and writes its own markup around them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendercontrol2));
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControl__control3 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Title text, meaning "Rename directory".
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("重命名目录"));
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControl__control4 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The path is relative to /pubfile/, reaching the sibling Css folder.
            @__ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// __BuildControlTree 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(pubfile_rcat_aspx __ctrl) {
            // Culture is set up before any child control is created.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The top-level children follow the same html, head, body and form order as the other
            // pages.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// FrameworkInitialize 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Only the tree and the dependencies are set up; this page has no string resource
            // pointer to set.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.pubfile_rcat_aspx.__fileDependencies);
        }
        
        /// <summary>
        /// GetTypeHashCode 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value that identifies this page type.
            return -128422929;
        }
        
        /// <summary>
        /// ProcessRequest 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the page life cycle, which includes FrameworkInitialize, pubfile_rcat's
            // handlers and the render delegate.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
