/*
 * Builds the markup of the online-user frame page and serves it as an HTTP handler, with an empty
 * Page_Load inherited from Common_GetOnLineUser_Frame. The constructor fills the static string
 * resource and the dependency list on Frame.aspx and its code-behind once per process.
 * FrameworkInitialize sets the resource pointer, builds the tree and attaches the dependencies on
 * each request. The tree is a doctype and html literal, a head kept in Head1, and one
 * resource-based literal covering everything after the head.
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
    
    
    public class common_getonlineuser_frame_aspx : global::Common_GetOnLineUser_Frame, System.Web.IHttpHandler {
        
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public common_getonlineuser_frame_aspx() {
            this.AppRelativeVirtualPath = "~/Common/GetOnLineUser/Frame.aspx";
            // Only the first instance reads the resource and builds the dependency list; later
            // ones reuse the static values.
            if ((global::ASP.common_getonlineuser_frame_aspx.__initialized == false)) {
                global::ASP.common_getonlineuser_frame_aspx.__stringResource = this.ReadStringResource();
                System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                arrayList.Add("~/Common/GetOnLineUser/Frame.aspx");
                arrayList.Add("~/Common/GetOnLineUser/Frame.aspx.cs");
                global::ASP.common_getonlineuser_frame_aspx.__fileDependencies = this.GetWrappedFileDependencies(((string[])(arrayList.ToArray(typeof(string)))));
                global::ASP.common_getonlineuser_frame_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("在线用户"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            // Keeps the head in the inherited Head1 field.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.common_getonlineuser_frame_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www" +
                        ".w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.or" +
                        "g/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Everything after the head is 295 characters read from offset 0 of the string
            // resource, with true flagging the segment as ASCII only; it needs the pointer set in
            // FrameworkInitialize first.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 295, true));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before BuildControlTree, since the tree's last literal reads from this
            // resource.
            this.SetStringResourcePointer(global::ASP.common_getonlineuser_frame_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_getonlineuser_frame_aspx.__fileDependencies);
            // Turns on request validation, so suspicious input raises an error when first read.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant shared by every instance of this page type.
            return 1238305174;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
