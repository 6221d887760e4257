/*
 * Builds the fixed markup of the page that ends an online session and serves it as an HTTP
 * handler, while Page_Load in GetOnLineUser_DeleteOnlineUser does the actual work. The constructor
 * fills three static fields once per process: the page's string resource and a dependency list on
 * its .aspx and code-behind files. On each request FrameworkInitialize points the page at that
 * shared resource, assembles the control tree through the BuildControl methods and attaches the
 * dependencies. The tree is a doctype and html literal, a head holding only a title, and a body
 * whose empty form is stored in form1.
 */
namespace ASP {
    using System.Collections;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Modules;
    using System.Web.Profile;
    
    
    public class common_getonlineuser_deleteonlineuser_aspx : global::GetOnLineUser_DeleteOnlineUser, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor, so later instances reuse the stored
        /// resource and dependency list instead of rebuilding them.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependencies on the .aspx and .aspx.cs files, shared by all instances and
        /// attached to each one in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public common_getonlineuser_deleteonlineuser_aspx() {
            this.AppRelativeVirtualPath = "~/Common/GetOnLineUser/DeleteOnlineUser.aspx";
            // Only the first instance in the process reads the resource and builds the list; later
            // instances skip straight past this block.
            if ((global::ASP.common_getonlineuser_deleteonlineuser_aspx.__initialized == false)) {
                global::ASP.common_getonlineuser_deleteonlineuser_aspx.__stringResource = this.ReadStringResource();
                System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                arrayList.Add("~/Common/GetOnLineUser/DeleteOnlineUser.aspx");
                arrayList.Add("~/Common/GetOnLineUser/DeleteOnlineUser.aspx.cs");
                // ArrayList.ToArray(typeof(string)) returns a plain Array, hence the cast to the
                // string[] that GetWrappedFileDependencies takes.
                global::ASP.common_getonlineuser_deleteonlineuser_aspx.__fileDependencies = this.GetWrappedFileDependencies(((string[])(arrayList.ToArray(typeof(string)))));
                global::ASP.common_getonlineuser_deleteonlineuser_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stores the form in the inherited form1 field so the code-behind class can reach it.
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div>\r\n    \r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.common_getonlineuser_deleteonlineuser_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                        "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.or" +
                        "g/1999/xhtml\" >\r\n"));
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
            this.SetStringResourcePointer(global::ASP.common_getonlineuser_deleteonlineuser_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_getonlineuser_deleteonlineuser_aspx.__fileDependencies);
            // Turns on ASP.NET request validation, so suspicious form, query-string or cookie
            // input raises an error when the page first reads it.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance of this page type reports the same
            // value.
            return 783430533;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
