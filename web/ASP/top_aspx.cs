/*
 * Builds two ASP.NET page handlers in code: top_aspx for ~/Top.aspx on base class Top, and
 * chgpass_aspx for ~/ChgPass.aspx on base class ChgPass. Each constructor fills per-type static
 * fields once, a string resource and wrapped file dependencies, and FrameworkInitialize then
 * points the page at that resource, builds the control tree, registers the dependencies and turns
 * on request validation. In top_aspx the head and form get render delegates that interleave slices
 * of the string resource with values from Top, emitting client script and a menu table and
 * rendering child controls by index. chgpass_aspx renders its head and an empty form in the
 * default way.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Handler for ~/Top.aspx; fields such as Head1, hrefFrame, rootUrl, usertip and hasMIS are
    /// inherited from Top, and this class only fills and renders them.
    /// </summary>
    public class top_aspx : global::Top, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guard for the static block in the constructor, so the string resource and dependency
        /// list are read once per type rather than once per request instance.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle returned by ReadStringResource; every WriteUTF8ResourceString call in the render
        /// delegates reads a slice of it, which works only after FrameworkInitialize registers it
        /// with SetStringResourcePointer.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two dependency paths, built once and added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public top_aspx() {
            this.AppRelativeVirtualPath = "~/Top.aspx";
            // Runs only while the flag is still false; later instances reuse the stored statics.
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
        
        /// <summary>
        /// Builds the title element whose only child is a literal; the head builder adds it as the
        /// head's first child, which __RenderHead1 renders as Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("顶部"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the head, stores it in Head1 so code in Top can reach it, adds the title, and
        /// hands rendering to __RenderHead1 so the head's output becomes the title followed by the
        /// script text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            // Without this delegate only the title would render; the delegate receives this head
            // as parameterContainer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the title, then alternates resource slices with server values to form a script
        /// block. Each WriteUTF8ResourceString takes an offset and a byte count, and the slices are
        /// contiguous: 10448 + 1735 = 12183, 12183 + 1228 = 13411, 13411 + 935 = 14346, and 14346 +
        /// 552 = 14898, where __Renderform1 continues. Reordering these writes would splice markup
        /// in the wrong places.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 10448, 1735, false);
            // InCustomBrowse is written as is between the script's quotes; when it equals 1 the
            // script navigates the top window to Login.aspx, and otherwise to rootUrl.
            @__w.Write(this.InCustomBrowse);
            @__w.Write("\' != \'1\')\r\n            top.navigate(\'");
            @__w.Write(rootUrl);
            @__w.Write("\');\r\n        else\r\n            top.navigate(\'Login.aspx\');\r\n    }\r\n    function Show" +
                    "DownLoad()\r\n    {\r\n        if(\'");
            @__w.Write(this.InCustomBrowse);
            this.WriteUTF8ResourceString(@__w, 12183, 1228, false);
            // When NewAssistant.n_isInECOS is written as 1, the script appends ?ecoswinstate=1 to
            // url before opening it in a new window.
            @__w.Write(global::NewAssistant.n_isInECOS);
            @__w.Write("\" == \"1\")\r\n            url += \'?ecoswinstate=1\';\r\n        window.open(url, \'_bla" +
                    "nk\');\r\n    }\r\n    function openworkui(assignOID, procOID)\r\n    {\r\n        if (assi" +
                    "gnOID > 0)\r\n            wkcomm_showwkui(assignOID, \'wkitem\', 0, ");
            // The same flag is passed as the fourth argument to wkcomm_showwkui; openworkui uses
            // assignOID when it is above 0 and only then falls back to procOID.
            @__w.Write(global::NewAssistant.n_isInECOS);
            @__w.Write(");\r\n        else if (procOID > 0)\r\n            wkcomm_showprocui(procOID, \'wkse" +
                    "arch\', 0, ");
            @__w.Write(global::NewAssistant.n_isInECOS);
            this.WriteUTF8ResourceString(@__w, 13411, 935, true);
            // The script picks tjUrlCtrl or tjUrl, appends _a1ts set to the current time so each
            // request URL differs, loads it into MiddleFrame and marks cell td4.
            @__w.Write(tjUrlCtrl);
            @__w.Write("\';\r\n        else\r\n            url=\'");
            @__w.Write(tjUrl);
            @__w.Write("\';\r\n        top.document.all.MiddleFrame.src=url+\'?_a1ts=\'+new Date().getTime();\r\n  " +
                    "      tdclick(\'td4\');\r\n    }\r\n    function onsjtjclk()\r\n    {\r\n        var url;" +
                    "\r\n        if(event.ctrlKey)\r\n            url=\'");
            // Holding Ctrl while clicking selects sjtjUrlCtrl; otherwise sjtjUrl. The rest of
            // onsjtjclk comes from the last head slice.
            @__w.Write(sjtjUrlCtrl);
            @__w.Write("\';\r\n        else\r\n            url=\'");
            @__w.Write(sjtjUrl);
            this.WriteUTF8ResourceString(@__w, 14346, 552, true);
        }
        
        /// <summary>
        /// Built with only an ID; as the form's first child it is Controls[0] in __Renderform1 and
        /// is written before the first form slice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidTimerInterval() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hidTimerInterval = @__ctrl;
            @__ctrl.ID = "hidTimerInterval";
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads Frame.aspx?tryuh=1 into the MiddleFrame frame; its image calls tdclick('td1').
        /// This anchor is Controls[1] of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefFrame() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefFrame = @__ctrl;
            @__ctrl.ID = "hrefFrame";
            @__ctrl.HRef = "Frame.aspx?tryuh=1";
            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/日常办公.gif\" border=\"0\" onclick=\"tdclick(\'td1\');\"/>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Loads ConsignReg/Index.aspx into MiddleFrame and calls tdclick('td2'); it is Controls[2]
        /// of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefConsignReg() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefConsignReg = @__ctrl;
            @__ctrl.ID = "hrefConsignReg";
            @__ctrl.HRef = "ConsignReg/Index.aspx";
            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/委托办理.gif\" border=\"0\"  onclick=\"tdclick(\'td2\');\" />"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts hidden; Top may switch Visible on. Its Visible flag also feeds the display style
        /// of cell td3, and it is Controls[3].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefMon() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefMon = @__ctrl;
            @__ctrl.ID = "hrefMon";
            @__ctrl.HRef = "WorkMonitoring/Index.aspx";
            @__ctrl.Visible = false;
            @__ctrl.Target = "MiddleFrame";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/流转监控.gif\" border=\"0\" onclick=\"tdclick(\'td3\');\" />"));
            return @__ctrl;
        }
        
        /// <summary>
        /// The href is javascript:, so clicking the link itself does not navigate; the image's
        /// ontjclk sets MiddleFrame's src instead. Starts hidden and is Controls[4].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefTotal() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefTotal = @__ctrl;
            @__ctrl.ID = "hrefTotal";
            @__ctrl.HRef = "javascript:";
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/工作统计.gif\" border=\"0\" onclick=\"ontjclk();\" />"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts hidden, loads Archives/Index.aspx into MiddleFrame and marks td6; it is
        /// Controls[5].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefArc() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefArc = @__ctrl;
            @__ctrl.ID = "hrefArc";
            @__ctrl.HRef = "Archives/Index.aspx";
            @__ctrl.Target = "MiddleFrame";
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/归档检索.gif\" border=\"0\" onclick=\"tdclick(\'td6\');\" />"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts visible; like hrefTotal it navigates through script, here onsjtjclk, and it is
        /// Controls[6].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControlhrefBizData() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.hrefBizData = @__ctrl;
            @__ctrl.ID = "hrefBizData";
            @__ctrl.HRef = "javascript:";
            @__ctrl.Visible = true;
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<img src=\"Images/Topmenu/" +
                        "bizdata.gif\" border=\"0\" onclick=\"onsjtjclk();\" />"));
            return @__ctrl;
        }
        
        /// <summary>
        /// The order children are added here fixes the indices 0 to 6 that __Renderform1 uses;
        /// adding, removing or reordering a child shifts those indices and renders controls into
        /// the wrong cells.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.HiddenField @__ctrl2;
            @__ctrl2 = this.@__BuildControlhidTimerInterval();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl3;
            @__ctrl3 = this.@__BuildControlhrefFrame();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl4;
            @__ctrl4 = this.@__BuildControlhrefConsignReg();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl5;
            @__ctrl5 = this.@__BuildControlhrefMon();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl6;
            @__ctrl6 = this.@__BuildControlhrefTotal();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl7;
            @__ctrl7 = this.@__BuildControlhrefArc();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl8;
            @__ctrl8 = this.@__BuildControlhrefBizData();
            @__parser.AddParsedSubObject(@__ctrl8);
            // The delegate replaces default child rendering, so each child appears only where
            // __Renderform1 calls RenderControl on it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the hidden field, then the user tip, a browser check script, the MIS or refresh
        /// link, the lock link, the menu cells with each anchor, and a script setting background
        /// images. Resource slices continue from offset 14898 in the same contiguous order, for
        /// example 14898 + 743 = 15641.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 14898, 743, false);
            @__w.Write(usertip);
            @__w.Write("</span>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <script type=\"text/j" +
                    "avascript\">\r\n    if (br_is_ie)\r\n    {\r\n        if (gte_ie7 == false && \'");
            @__w.Write(this.InCustomBrowse);
            this.WriteUTF8ResourceString(@__w, 15641, 1336, false);
            // With hasMIS true a link to mis/data/def.aspx shows an image named by
            // NewAssistant.misModuleName plus .gif; otherwise a link calling refresh() is written.
            if (hasMIS) {
                @__w.Write("\r\n                                            <a href=\"mis/data/def.aspx\" targ" +
                        "et=\"MiddleFrame\"><img src=\"Images/Topmenu/");
                @__w.Write(global::NewAssistant.misModuleName);
                @__w.Write(".gif\"\r\n                                                border=\"0px\" /></a> &nbs" +
                        "p;\r\n                                        ");
            }
            else {
                @__w.Write("\r\n                                            <a href=\"javascript:refresh();\">\r" +
                        "\n                                                        <img src=\"Images/Topmenu/" +
                        "刷新.gif\" border=\"0px\" /></a> &nbsp;\r\n                                        ");
            }
            @__w.Write(" \r\n                                                    <a style=\"display: ");
            // lockhlDisplay becomes the CSS display value of the lock link, so Top can hide it
            // without removing it.
            @__w.Write(lockhlDisplay);
            @__w.Write("\" href=\"javascript:onlocking();\">\r\n                                                  " +
                    "      <img src=\"Images/Topmenu/锁定系统.gif\" border=\"0px\" /></a> &nbsp;<a href=\"#\" onclick=\"j" +
                    "avascript:if(\'");
            // Convert.ToString turns a null parameter into an empty string. The value is
            // JavaScript-string encoded because it sits inside a quoted script literal, then
            // HTML-attribute encoded because that script sits in an onclick attribute; the inner
            // context is encoded first.
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.GetParaValue("Incustombrowse")))));
            this.WriteUTF8ResourceString(@__w, 16977, 1017, false);
            // Each cell's display style is derived from the same Visible flag as the anchor inside
            // it, and an invisible anchor renders nothing, so a hidden link leaves no visible
            // cell.
            @__w.Write(getDisplayAttr(hrefFrame.Visible));
            @__w.Write("\" align=\"center\"  id=\"td1\" background=\"Images/Topmenu/titbk.jpg\" onmousemove=\"tdmou" +
                    "seover(this);\" onmouseout=\"tdmouseout(this);\">");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(getDisplayAttr(hrefConsignReg.Visible));
            @__w.Write("\" align=\"center\"  id=\"td2\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseout(t" +
                    "his);\">");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(getDisplayAttr(hrefMon.Visible));
            @__w.Write("\" align=\"center\"  id=\"td3\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseout(t" +
                    "his);\">");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(getDisplayAttr(hrefTotal.Visible));
            @__w.Write("\" align=\"center\"  id=\"td4\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseout(t" +
                    "his);\">");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            // No anchor control sits between td4 and td6; this cell's display comes from
            // flowhlDisplay rather than a Visible flag.
            @__w.Write(flowhlDisplay);
            this.WriteUTF8ResourceString(@__w, 17994, 292, true);
            @__w.Write(getDisplayAttr(hrefArc.Visible));
            @__w.Write("\" align=\"center\"  id=\"td6\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseout(t" +
                    "his);\">");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("</td>\r\n                            <td style=\"width: 100px; display: ");
            @__w.Write(getDisplayAttr(hrefBizData.Visible));
            @__w.Write("\" align=\"center\"  id=\"td10\" onmousemove=\"tdmouseover(this);\" onmouseout=\"tdmouseo" +
                    "ut(this);\">");
            parameterContainer.Controls[6].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 18286, 916, false);
            // Both URLs are placed inside url(...) in a script wrapped in try and catch, so a
            // script error there is swallowed on the client.
            @__w.Write(toptitletdbkurl);
            @__w.Write(")\";\r\n        document.all.toprighttd.style.backgroundImage = \"url(");
            @__w.Write(toprighttdbkurl);
            @__w.Write(")\";\r\n        }\r\n        catch (e) { }\r\n        </script>\r\n\r\n    ");
        }
        
        /// <summary>
        /// Calls InitializeCulture first, then adds children in document order: doctype and html
        /// literal, head, body literal, form, closing literal; the page renders them in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.top_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                        "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/19" +
                        "99/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The resource pointer is set before the tree is built so the render delegates can read
        /// their slices later; ValidateInput makes request collections validated when they are
        /// read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.top_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.top_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1508589058;
        }
        
        /// <summary>
        /// Hands the request to the base page processing unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Handler for ~/ChgPass.aspx; it follows the same once-per-type static setup as top_aspx but
    /// installs no render delegates, so children render in the default way.
    /// </summary>
    public class chgpass_aspx : global::ChgPass, System.Web.IHttpHandler {
        
        /// <summary>
        /// Same once-per-type guard as in top_aspx, kept separately for this class.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public chgpass_aspx() {
            this.AppRelativeVirtualPath = "~/ChgPass.aspx";
            if ((global::ASP.chgpass_aspx.@__initialized == false)) {
                global::ASP.chgpass_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/ChgPass.aspx";
                dependencies[1] = "~/chgpass.aspx.cs";
                global::ASP.chgpass_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.chgpass_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title whose only child is a literal; it becomes the head's only child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// This head gets no ID and is not stored in a field, unlike Head1 in top_aspx.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Stores the form in form1; its only child is a literal empty div, so it holds no server
        /// controls and any behaviour must come from ChgPass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div>\r\n    \r\n    </div>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the doctype literal, head, body literal, form and closing literal in document order
        /// after InitializeCulture.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.chgpass_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                        "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/" +
                        "1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Same order as in top_aspx: base setup, string resource pointer, tree, dependencies, then
        /// input validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.chgpass_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.chgpass_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 783430533;
        }
        
        /// <summary>
        /// Hands the request to the base page processing unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
