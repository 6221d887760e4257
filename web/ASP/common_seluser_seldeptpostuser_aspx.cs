#pragma warning disable 1591

namespace ASP {
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    
    #line default
    #line hidden
    
    #line 2 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using norviNia.Core;
    
    #line default
    #line hidden
    
    #line 3 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using norviNia.Core.Utilities;
    
    #line default
    #line hidden
    using System.Web.SessionState;

    
    #line 9 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
    using _Scripts;

    
    #line default
    #line hidden
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.PageBuildProvider", "4.0.0.0")]
    [System.Web.UI.PageParserFilterAttribute(VirtualPaths="/Common/seluser/seldeptpostuser.aspx")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class common_seluser_seldeptpostuser_aspx : global::Common_seluser_seldeptpostuser, System.Web.IHttpHandler {
        
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_seluser_seldeptpostuser_aspx() {
            this.AppRelativeVirtualPath = "~/Common/seluser/seldeptpostuser.aspx";
            if ((common_seluser_seldeptpostuser_aspx.@__initialized == false)) {
                common_seluser_seldeptpostuser_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Common/seluser/seldeptpostuser.aspx";
                dependencies[1] = "~/Common/seluser/seldeptpostuser.aspx.cs";
                common_seluser_seldeptpostuser_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                common_seluser_seldeptpostuser_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 6 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("从机构中选择人员"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            
            #line 7 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.Href = "../../css/grid.css";
            
            #line default
            #line hidden
            
            #line 7 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            #line hidden
            
            #line 7 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 6 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            
            #line 7 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 6 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    <base target=\"_self\" />\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line 8 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.WriteUTF8ResourceString(@__w, 0, 691, true);
            
            #line default
            #line hidden
            
            #line 14 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(_skpre);
            
            #line default
            #line hidden
            @__w.Write("\";\r\n    var noempty = parseInt('");
            
            #line 16 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(noempty);
            
            #line default
            #line hidden
            @__w.Write("', 10);\r\n    var multisel = parseInt('");
            
            #line 18 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(multisel);
            
            #line default
            #line hidden
            @__w.Write("', 10);\r\n    var seluserstr = '");
            
            #line 19 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                           @__w.Write(HttpUtility.JavaScriptStringEncode(Request.QueryString["selusers"]));
            
            #line default
            #line hidden
            
            #line 20 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.WriteUTF8ResourceString(@__w, 691, 2135, false);
            
            #line default
            #line hidden
            
            #line 23 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                                                     @__w.Write(HttpUtility.JavaScriptStringEncode(Request.QueryString["noself"]));
            
            #line default
            #line hidden
            
            #line 24 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.WriteUTF8ResourceString(@__w, 2826, 5232, false);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnClearSel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.btnClearSel = @__ctrl;
            
            #line default
            #line hidden
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ID = "btnClearSel";
            
            #line default
            #line hidden
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.OnClientClick = "return onclear();";
            
            #line default
            #line hidden
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.CssClass = "imgbtn";
            
            #line default
            #line hidden
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.Text = "清除选择";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.btnOK = @__ctrl;
            
            #line default
            #line hidden
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ID = "btnOK";
            
            #line default
            #line hidden
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.OnClientClick = "return onok();";
            
            #line default
            #line hidden
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.CssClass = "imgbtn";
            
            #line default
            #line hidden
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.Text = "确 定";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnCancel() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.btnCancel = @__ctrl;
            
            #line default
            #line hidden
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ID = "btnCancel";
            
            #line default
            #line hidden
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.OnClientClick = "return oncancel();";
            
            #line default
            #line hidden
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.CssClass = "imgbtn";
            
            #line default
            #line hidden
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.Text = "取 消";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 89 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 89 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.ID = "form1";
            
            #line default
            #line hidden
            System.Web.UI.WebControls.Button @__ctrl1 = this.@__BuildControlbtnClearSel();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 103 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlbtnOK();
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlbtnCancel();
            
            #line 105 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 89 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 90 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.WriteUTF8ResourceString(@__w, 8058, 957, false);
            
            #line default
            #line hidden
            
            #line 95 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(frmselusers_display);
            
            #line default
            #line hidden
            @__w.Write(";\">\r\n            <td colspan=\"2\" style=\"border-top: solid 1px #67ABE6;\">\r\n                <iframe id=\"frmselusers\" name=\"frmselusers\" src='selusers.aspx?_sk=");
            
            #line 97 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(_skpre);
            
            #line default
            #line hidden
            @__w.Write("' frameborder=\"0\" height=\"100%\" width=\"100%\" scrolling=\"no\"></iframe>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td colspan=\"2\" style=\"height: 30px; border-top: solid 1px #67ABE6;\" align=\"center\">\r\n                ");
            
            #line 104 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                 parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                ");
            
            #line 106 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                 parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n                ");
            
            #line 108 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                 parameterContainer.Controls[2].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(common_seluser_seldeptpostuser_aspx @__ctrl) {
            
            #line 1 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 6 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            
            #line 35 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 4 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");
            
            #line 33 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                 parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n<body scroll=\"no\" onunload=\"cleanselobjects()\">\r\n    ");
            
            #line 36 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
                 parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            @__w.Write("\r\n</body>\r\n<script type=\"text/javascript\">\r\ndocument.all.frmdepttree.src = 'depttree.aspx?root=");
            
            #line 44 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(HttpUtility.JavaScriptStringEncode(Request.QueryString["rootdept"]));
            
            #line default
            #line hidden
            @__w.Write("&_sk=");
            
            #line 46 "I:\Projects\norviNia-Framework\norviNia\Common\seluser\seldeptpostuser.aspx"
             @__w.Write(_skpre);
            
            #line default
            #line hidden
            @__w.Write("&seloid='+_initseldeptoid;\r\n</script>\r\n</html>\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(common_seluser_seldeptpostuser_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(common_seluser_seldeptpostuser_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1097584498;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
