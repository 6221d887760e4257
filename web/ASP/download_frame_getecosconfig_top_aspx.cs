namespace ASP {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.WapTemplateClassGenerator", "4.0.0.0")]
    [System.Web.UI.PageVirtualPathAttribute("~/DownLoad.aspx")]
    public class download_aspx : global::DownLoad, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public download_aspx() {
            this.AppRelativeVirtualPath = "~/DownLoad.aspx";
            if ((global::ASP.download_aspx.@__initialized == false)) {
                global::ASP.download_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/DownLoad.aspx";
                dependencies[1] = "~/DownLoad.aspx.cs";
                global::ASP.download_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.download_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("ECOS下载-【协作门户】"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;

            @__ctrl.ID = "Head1";


            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;

            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;

            @__ctrl.ID = "form1";

            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));

            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 2383, 795, false);
            @__w.Write(this.ecosver);
            @__w.Write(".zip\" >norviNia Studio ");
            @__w.Write(this.ecosver);
            @__w.Write(" Setup</a><img alt=\"\" border=\"0\" src=\"Images/download.gif\" />\r\n                  " +
                    "");
            @__w.Write(this.setupsz);
            @__w.Write("\r\n                  （含主程序及所有模块）\r\n              </td>\r\n            </tr>\r\n          " +
                    "  <tr>\r\n              <td style=\"font-size: 10pt;\">\r\n                  <a target=\"_blank" +
                    "\" href=\"DownLoad/ECOSMiniSetup_");
            @__w.Write(this.ecosver);
            @__w.Write(".zip\" >norviNia Studio ");
            @__w.Write(this.ecosver);
            @__w.Write(" Mini-Setup</a><img alt=\"\" border=\"0\" src=\"Images/download.gif\" />\r\n                  " +
                    "");
            @__w.Write(this.minisetupsz);
            @__w.Write("\r\n                  （仅主程序，相关模块按需自动加载）\r\n              </td>\r\n            </tr>\r\n           " +
                    " ");
            if ((this.netsp2sz != "")) {
                @__w.Write("\r\n            <tr>\r\n              <td style=\"font-size: 10pt;\">\r\n                <a target=\"_bl" +
                        "ank\" href=\"DownLoad/NetFx20SP2_x86.exe\">.NET Framework 2.0</a>");
                @__w.Write(this.netsp2sz);
                @__w.Write("(本地下载)\r\n              </td>\r\n            </tr>\r\n            ");
            }
            this.WriteUTF8ResourceString(@__w, 3178, 303, false);
            if ((this.xpie8sz != "")) {
                @__w.Write("\r\n            <tr>\r\n              <td style=\"font-size: 10pt;\">\r\n                <a target=\"_bl" +
                        "ank\" href=\"DownLoad/IE8-WindowsXP-x86-CHS.exe\">用于 Windows XP 的 Internet Explorer 8.0</a>");
                @__w.Write(this.xpie8sz);
                @__w.Write("\r\n              </td>\r\n            </tr>\r\n            ");
            }
            @__w.Write("\r\n        </table>\r\n    </div>\r\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.download_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));

            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;

            @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));

            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;

            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.download_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.download_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 305058662;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.WapTemplateClassGenerator", "4.0.0.0")]
    [System.Web.UI.PageVirtualPathAttribute("~/Frame.aspx")]
    public class frame_aspx : global::Frame, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public frame_aspx() {
            this.AppRelativeVirtualPath = "~/Frame.aspx";
            if ((global::ASP.frame_aspx.@__initialized == false)) {
                global::ASP.frame_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Frame.aspx";
                dependencies[1] = "~/Frame.aspx.cs";
                global::ASP.frame_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.frame_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("主框架"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");


            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;

            @__ctrl2 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script type=\"text/javascript\">\r\n    if(top.location==win" +
                        "dow.location){var ilgname=\"ilg\"+new Date().getTime();window.name=ilgname;window." +
                        "open(\"about:blank\",ilgname,\"\",true);}\r\n    </script>\r\n"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.frame_aspx @__ctrl) {
            this.InitializeCulture();

            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;

            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://ww" +
                    "w.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.or" +
                    "g/1999/xhtml\" >\r\n");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n      <frameset id=\"thisFrame\" cols=\"140,*\" frameborder=\"0\" framespacing=\"0\" " +
                    "bordercolor=\"#2C73AB\" >\r\n\t\t<frame id=\"LeftFrame\" name=\"LeftFrame\" src=\'Menu.aspx?F" +
                    "lag=");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Convert.ToString(this.flag)));
            @__w.Write("\' scrolling=\"auto\">\r\n\t\t<frame id=\"MainFrame\" name=\"MainFrame\" src=\"");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Convert.ToString(this.mainURL)));
            @__w.Write("\" scrolling=\"auto\" frameborder=\"0\" style=\"border:solid 0px #ACACAC;\">\r\n\t  </frameset>" +
                    "\r\n</html>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.frame_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.frame_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 417586486;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.WapTemplateClassGenerator", "4.0.0.0")]
    [System.Web.UI.PageVirtualPathAttribute("~/getecosconfig.aspx")]
    public class getecosconfig_aspx : global::getecosconfig, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public getecosconfig_aspx() {
            this.AppRelativeVirtualPath = "~/getecosconfig.aspx";
            if ((global::ASP.getecosconfig_aspx.@__initialized == false)) {
                global::ASP.getecosconfig_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/getecosconfig.aspx";
                dependencies[1] = "~/getecosconfig.aspx.cs";
                global::ASP.getecosconfig_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.getecosconfig_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");


            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;

            @__ctrl2 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;

            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div>\r\n    \r\n    </div>\r\n    "));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.getecosconfig_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://ww" +
                        "w.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.or" +
                        "g/1999/xhtml\" >\r\n"));

            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;

            @__ctrl2 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl2);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));

            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;

            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.getecosconfig_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.getecosconfig_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 783430533;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Compilation.WapTemplateClassGenerator", "4.0.0.0")]
    [System.Web.UI.PageVirtualPathAttribute("~/Top.aspx")]
    public class top_aspx : global::Top, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public top_aspx() {
            this.AppRelativeVirtualPath = "~/Top.aspx";
            if ((global::ASP.top_aspx.@__initialized == false)) {
                global::ASP.top_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Top.aspx";
                dependencies[1] = "~/Top.aspx.cs";
                global::ASP.top_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.top_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("顶部"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;

            @__ctrl.ID = "Head1";


            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;

            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));

            return @__ctrl;
        }

        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 40408, 1669, false);
            @__w.Write(this.InCustomBrowse);
            @__w.Write("\' != \'1\')\r\n            top.navigate(\'");
            @__w.Write(this.rootUrl);
            @__w.Write("\');\r\n        else\r\n            top.navigate(\'Login.aspx\');\r\n    }\r\n    function " +
                    "ShowDownLoad()\r\n    {\r\n        if(\'");
            @__w.Write(this.InCustomBrowse);
            this.WriteUTF8ResourceString(@__w, 42077, 1228, false);
            @__w.Write(global::NewAssistant.n_isInECOS);
            @__w.Write("\" == \"1\")\r\n            url += \'?ecoswinstate=1\';\r\n        window.open(url, \'_bla" +
                    "nk\');\r\n    }\r\n    function openworkui(assignOID, procOID)\r\n    {\r\n        if (assi" +
                    "gnOID > 0)\r\n            wkcomm_showwkui(assignOID, \'wkitem\', 0, ");
            @__w.Write(global::NewAssistant.n_isInECOS);
            @__w.Write(");\r\n        else if (procOID > 0)\r\n            wkcomm_showprocui(procOID, \'wkse" +
                    "arch\', 0, ");
            @__w.Write(global::NewAssistant.n_isInECOS);
            this.WriteUTF8ResourceString(@__w, 43305, 1115, true);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidTimerInterval() {
            System.Web.UI.WebControls.HiddenField @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hidTimerInterval = @__ctrl;

            @__ctrl.ID = "hidTimerInterval";

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlTips() {
            System.Web.UI.WebControls.Label @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Tips = @__ctrl;

            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));

            @__ctrl.ID = "Tips";

            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.Font.Bold = true;

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefFrame() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefFrame = @__ctrl;

            @__ctrl.ID = "hrefFrame";

            @__ctrl.HRef = "Frame.aspx?tryuh=1";

            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/日常办公.gif\" border=\"0\" onclick=\"tdclick(\'td1\');\"/>"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefConsignReg() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefConsignReg = @__ctrl;

            @__ctrl.ID = "hrefConsignReg";

            @__ctrl.HRef = "ConsignReg/Index.aspx";

            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/委托办理.gif\" border=\"0\"  onclick=\"tdclick(\'td2\');\" />"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefMon() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefMon = @__ctrl;

            @__ctrl.ID = "hrefMon";

            @__ctrl.HRef = "WorkMonitoring/Index.aspx";

            @__ctrl.Visible = false;

            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/流转监控.gif\" border=\"0\" onclick=\"tdclick(\'td3\');\" />"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefTotal() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefTotal = @__ctrl;

            @__ctrl.ID = "hrefTotal";

            @__ctrl.HRef = "WorkInfoTotal/Index.aspx";

            @__ctrl.Visible = false;

            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/工作统计.gif\" border=\"0\" onclick=\"tdclick(\'td4\');\" />"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefArc() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefArc = @__ctrl;

            @__ctrl.ID = "hrefArc";

            @__ctrl.HRef = "Archives/Index.aspx";

            @__ctrl.Target = "MiddleFrame";

            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/归档检索.gif\" border=\"0\" onclick=\"tdclick(\'td6\');\" />"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefBizData() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefBizData = @__ctrl;

            @__ctrl.ID = "hrefBizData";

            @__ctrl.HRef = "biz/xbizdataindex.aspx";

            @__ctrl.Target = "MiddleFrame";

            @__ctrl.Visible = true;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/bizdata.gif\" border=\"0\" onclick=\"tdclick(\'td10\');\" />"));

            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;

            @__ctrl.ID = "form1";


            System.Web.UI.WebControls.HiddenField @__ctrl2;

            @__ctrl2 = this.@__BuildControlhidTimerInterval();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);

            System.Web.UI.WebControls.Label @__ctrl3;

            @__ctrl3 = this.@__BuildControlTips();
            @__parser.AddParsedSubObject(@__ctrl3);

            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl4;

            @__ctrl4 = this.@__BuildControlhrefFrame();
            @__parser.AddParsedSubObject(@__ctrl4);

            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl5;

            @__ctrl5 = this.@__BuildControlhrefConsignReg();
            @__parser.AddParsedSubObject(@__ctrl5);

            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl6;

            @__ctrl6 = this.@__BuildControlhrefMon();
            @__parser.AddParsedSubObject(@__ctrl6);

            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl7;

            @__ctrl7 = this.@__BuildControlhrefTotal();
            @__parser.AddParsedSubObject(@__ctrl7);

            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl8;

            @__ctrl8 = this.@__BuildControlhrefArc();
            @__parser.AddParsedSubObject(@__ctrl8);

            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl9;

            @__ctrl9 = this.@__BuildControlhrefBizData();
            @__parser.AddParsedSubObject(@__ctrl9);

            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));

            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 44420, 725, false);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 45145, 308, true);
            @__w.Write(this.InCustomBrowse);
            this.WriteUTF8ResourceString(@__w, 45453, 1329, false);
            if (this.hasMIS) {
                @__w.Write("\r\n                                            <a href=\"mis/data/def.aspx\" target=\"MiddleFrame" +
                        "\"><img src=\"Images/Topmenu/");
                @__w.Write(global::NewAssistant.misModuleName);
                @__w.Write(".gif\"\r\n                                                border=\"0px\" /></a> \r\n                        " +
                        "                ");
            }
            else {
                @__w.Write("\r\n                                            <a href=\"javascript:refresh();\">\r\n            " +
                        "                                            <img src=\"Images/Topmenu/刷新.gif\" bord" +
                        "er=\"0px\" /></a>\r\n                                        ");
            }
            @__w.Write(" \r\n                                                    <a style=\"display: ");
            @__w.Write(this.lockhlDisplay);
            @__w.Write("\" href=\"javascript:onlocking();\">\r\n                                             " +
                    "           <img src=\"Images/Topmenu/锁定系统.gif\" border=\"0px\" /></a> &nbsp;<a href=\"#" +
                    "\" onclick=\"javascript:if(\'");
            @__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(global::System.Web.HttpUtility.JavaScriptStringEncode(global::System.Convert.ToString(this.GetParaValue("Incustombrowse")))));
            this.WriteUTF8ResourceString(@__w, 46782, 1017, false);
            @__w.Write(this.getDisplayAttr(this.hrefFrame.Visible));
            @__w.Write("\" align=\"center\"  id=\"td1\" background=\"Images/Topmenu/titbk.jpg\" onmousemove=\"td" +
                    "mouseover(this);\" onmouseout=\"tdmouseout(this);\">");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(this.getDisplayAttr(this.hrefConsignReg.Visible));
            @__w.Write("\" align=\"center\"  id=\"td2\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseo" +
                    "ut(this);\">");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(this.getDisplayAttr(this.hrefMon.Visible));
            @__w.Write("\" align=\"center\"  id=\"td3\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseo" +
                    "ut(this);\">");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(this.getDisplayAttr(this.hrefTotal.Visible));
            @__w.Write("\" align=\"center\"  id=\"td4\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseo" +
                    "ut(this);\">");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(this.flowhlDisplay);
            this.WriteUTF8ResourceString(@__w, 47799, 292, true);
            @__w.Write(this.getDisplayAttr(this.hrefArc.Visible));
            @__w.Write("\" align=\"center\"  id=\"td6\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseo" +
                    "ut(this);\">");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(this.getDisplayAttr(this.hrefBizData.Visible));
            @__w.Write("\" align=\"center\"  id=\"td10\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmous" +
                    "eout(this);\">");
            parameterContainer.Controls[7].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 48091, 926, false);
            @__w.Write(this.toptitletdbkurl);
            @__w.Write(")\";\r\n        document.all.toprighttd.style.backgroundImage = \"url(");
            @__w.Write(this.toprighttdbkurl);
            @__w.Write(")\";\r\n        }\r\n        catch (e) { }\r\n        </script>\r\n\r\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.top_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://ww" +
                        "w.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.or" +
                        "g/1999/xhtml\">\r\n"));

            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;

            @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));

            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;

            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.top_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.top_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -681641185;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
