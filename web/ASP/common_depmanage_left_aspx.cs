/*
 * Builds the control tree for the department tree page ~/Common/DepManage/left.aspx on top of
 * DepManage_left, and fills that class's Head1, txtFindValue, btnFind, CtrlTree and form1 fields.
 * FrameworkInitialize first points the page at the shared string resource. It then calls
 * __BuildControlTree, which lays out html, head and form in document order. Each builder method
 * creates one control, sets its properties and returns it so the parent can add it. The form holds
 * a search box, an image button wired to btnFind_Click and the TreeView that DepManage_left fills
 * on first load. Static fields hold the string resource and the file dependency list: the first
 * instance loads them and every later instance reuses them.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    /// <summary>
    /// Handles requests as an IHttpHandler through the Page pipeline, which calls
    /// FrameworkInitialize before any lifecycle event such as Page_Load.
    /// </summary>
    public class common_depmanage_left_aspx : global::DepManage_left, System.Web.IHttpHandler {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_depmanage_left_aspx() {
            this.AppRelativeVirtualPath = "~/Common/DepManage/left.aspx";
            // Only the first instance loads the resource and wraps the dependency list. The flag
            // is set last, so if either load throws, the flag stays false and the next instance
            // tries again.
            if ((global::ASP.common_depmanage_left_aspx.@__initialized == false)) {
                global::ASP.common_depmanage_left_aspx.@__stringResource = this.ReadStringResource();
                // The page depends on its markup and code-behind files. FrameworkInitialize
                // registers this shared list on each instance.
                global::ASP.common_depmanage_left_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Common/DepManage/left.aspx",
                        "~/Common/DepManage/left.aspx.cs"});
                global::ASP.common_depmanage_left_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("组织机构树"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // The relative href resolves from the page's own folder, two levels up into the Css
            // folder.
            @__ctrl.Href = "../../Css/Tree.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl2 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink __ctrl3 = this.__BuildControl__control3();
            @__parser.AddParsedSubObject(__ctrl3);
            // Defines String.prototype.Trim in the head. btnFind's client click calls
            // txtFindValue.value.Trim(), so that check needs this script to have run first.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script language=\"javascript\">\r\n        String.prototype.Trim = function(){return this.replace(/^\\s+|\\s+$/g,\"\");}    //trim函数(去除空格)\r\n    </script>\r\n"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtFindValue() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtFindValue = @__ctrl;
            // The theme skin is applied before the properties below, so the explicit width and CSS
            // class win over any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtFindValue";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(150D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "TEXT";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton __BuildControlbtnFind() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.btnFind = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnFind";
            // Returning false for a blank trimmed value cancels the postback, so a script-enabled
            // browser never runs btnFind_Click for an empty or whitespace-only search.
            @__ctrl.OnClientClick = "javascript:return txtFindValue.value.Trim()!=\'\'";
            @__ctrl.ImageUrl = "~/Images/Search/s_seach.gif";
            @__ctrl.ImageAlign = System.Web.UI.WebControls.ImageAlign.AbsMiddle;
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnFind_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control4(System.Web.UI.WebControls.TreeNodeStyle __ctrl) {
            __ctrl.CssClass = "TreeSelect";
            __ctrl.Font.Bold = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control5(System.Web.UI.WebControls.TreeNodeStyle __ctrl) {
            __ctrl.ImageUrl = "~/Images/Treetop/Dep.gif";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TreeView __BuildControlCtrlTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            this.CtrlTree = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlTree";
            @__ctrl.ShowLines = true;
            // The selected node gets the TreeSelect class and bold text, and nodes default to the
            // Dep.gif image. A node that sets its own ImageUrl, as DepManage_left does for
            // workgroups, shows that image instead.
            this.__BuildControl__control4(@__ctrl.SelectedNodeStyle);
            this.__BuildControl__control5(@__ctrl.NodeStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The opening form markup is a slice of the shared string resource at a fixed offset
            // and length, so it depends on SetStringResourcePointer having run.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(25648, 396, false));
            System.Web.UI.WebControls.TextBox __ctrl2 = this.__BuildControltxtFindValue();
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.ImageButton __ctrl3 = this.__BuildControlbtnFind();
            @__parser.AddParsedSubObject(__ctrl3);
            // Closes the search cell and opens a scrollable div that wraps the TreeView, so a deep
            // tree scrolls inside the frame instead of stretching the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td va" +
                        "lign=\"top\">\r\n                    <div id=\"Tree\" style=\"height: 100%; margin-left: " +
                        "0px; overflow: auto;\">\r\n                        "));
            System.Web.UI.WebControls.TreeView __ctrl4 = this.__BuildControlCtrlTree();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </tab" +
                        "le>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(common_depmanage_left_aspx __ctrl) {
            // Culture is set up before any child control is created.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl2 = this.__BuildControlHead1();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl3 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before __BuildControlTree, because CreateResourceBasedLiteralControl reads
            // through this pointer while the form is built.
            this.SetStringResourcePointer(global::ASP.common_depmanage_left_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_depmanage_left_aspx.@__fileDependencies);
            // Turns on request validation: form, query string and cookie values are checked for
            // markup-like content when code first reads them. This includes txtFindValue.Text on a
            // search postback.
            this.Request.ValidateInput();
        }
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value for this page type, returned the same for every instance.
            return 903105107;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
