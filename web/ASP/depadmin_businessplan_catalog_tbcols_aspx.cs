/*
 * Serves the field-information page for the table named by `xbizName` by building its control tree
 * and writing its markup. The constructor loads the page's string resource and file dependencies
 * into static fields once per type. `FrameworkInitialize` then points the instance at that
 * resource, builds the tree and attaches the dependencies. The tree is literal HTML, a head
 * holding a title and a stylesheet link, and a form holding two link buttons. The head and form
 * render delegates interleave slices of the string resource with these child controls and with the
 * inherited `xbizName`, `cnname` and `dsHtmlString` values. Button clicks post back to the
 * inherited `lnkbtnAddCalc_Click` and `lnkbtnReset_Click` handlers.
 */
namespace ASP {
    #line 1 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx" 
    using System;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    #line 2 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
    using System.Data.SqlClient;
    using norviNia.Core.Model;
    using norviNia.Core.Utility;
    using norviNia.Core;
    
    #line default
    #line hidden
    
    #line 1 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    
    #line default
    #line hidden
    public class depadmin_businessplan_catalog_tbcols_aspx : global::DepAdmin_BusinessPlan_Catalog_tbcols, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first instance has loaded the shared resource and dependency list, so later
        /// instances skip that work.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Read once by the constructor and shared by all instances; `FrameworkInitialize` points
        /// each page at it with offset 0, and every `WriteUTF8ResourceString` call writes a slice
        /// of it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped dependency list on the markup file and its code file, attached to every instance
        /// in `FrameworkInitialize`.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// The virtual path is set on every instance, but the static resource and dependencies are
        /// filled only while `__initialized` is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_businessplan_catalog_tbcols_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx";
            if ((global::ASP.depadmin_businessplan_catalog_tbcols_aspx.@__initialized == false)) {
                global::ASP.depadmin_businessplan_catalog_tbcols_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx";
                dependencies[1] = "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx.cs";
                global::ASP.depadmin_businessplan_catalog_tbcols_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after both static fields are assigned.
                global::ASP.depadmin_businessplan_catalog_tbcols_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the page title whose only child is the literal text "字段信息".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("字段信息"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet link; the href climbs three folders from the page's own folder,
        /// and `type` and `rel` are set as plain attributes through `IAttributeAccessor`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();

            #line 13 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.Href = "../../../Css/grid.css";

            #line default
            #line hidden
            System.Web.UI.IAttributeAccessor @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));

            @__attrAccessor.SetAttribute("type", "text/css");
            @__attrAccessor.SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head with the title added first and the link second; `__Render__control2`
        /// relies on that order, reading them as `Controls[0]` and `Controls[1]`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");

            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control3();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(@__ctrl2);

            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control4();

            #line 13 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);

            #line default
            #line hidden
            // The delegate replaces the head's default rendering of its children, so only what
            // `__Render__control2` writes is output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));

            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the title, a `&lt;base target="_self"&gt;` element and the stylesheet link, then
        /// three resource slices separated by two HTML-encoded copies of `xbizName`. The slices run
        /// back to back: 31274 + 1744 = 33018, 33018 + 310 = 33328, and 33328 + 1592 = 34920, where
        /// the form's first slice begins.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

            #line 11 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            ((System.Web.UI.Control)(parameterContainer.Controls[0])).RenderControl(@__w);
            @__w.Write("\r\n    <base target=\"_self\" />\r\n    ");

            #line default
            #line hidden
            #line 13 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            ((System.Web.UI.Control)(parameterContainer.Controls[1])).RenderControl(@__w);

            #line default
            #line hidden
            // Arguments are writer, offset, byte length and the ASCII-only flag of the shared
            // resource.
            this.WriteUTF8ResourceString(@__w, 31274, 1744, false);

            #line 80 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(xbizName));

            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 33018, 310, true);

            #line 129 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(xbizName));

            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 33328, 1592, false);
        }
        
        /// <summary>
        /// Builds the "添加计算字段" button. The field is assigned before the skin is applied and the ID
        /// is set. The client `onclick` returns the result of `onaddcalc()`, so a false result
        /// stops the postback; otherwise the server `Click` runs `lnkbtnAddCalc_Click`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllnkbtnAddCalc() {
            System.Web.UI.WebControls.LinkButton @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.LinkButton();

            #line 161 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            this.lnkbtnAddCalc = @__ctrl;

            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);

            #line 161 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.ID = "lnkbtnAddCalc";

            #line default
            #line hidden

            #line 160 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.OnClientClick = "return onaddcalc()";

            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("添加计算字段"));

            #line 161 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.Click += new System.EventHandler(this.lnkbtnAddCalc_Click);

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the "同步" button with the same pattern: `onresetcols()` must not return false for
        /// the postback to reach `lnkbtnReset_Click`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllnkbtnReset() {
            System.Web.UI.WebControls.LinkButton @__ctrl;

            @__ctrl = new System.Web.UI.WebControls.LinkButton();

            #line 164 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            this.lnkbtnReset = @__ctrl;

            #line default
            #line hidden
            @__ctrl.ApplyStyleSheetSkin(this);

            #line 164 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.ID = "lnkbtnReset";

            #line default
            #line hidden

            #line 163 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.OnClientClick = "return onresetcols()";

            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("同步"));

            #line 164 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.Click += new System.EventHandler(this.lnkbtnReset_Click);

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds the add-calc button before the sync button; `__Renderform1`
        /// depends on that order to place them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            #line 153 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            this.form1 = @__ctrl;

            #line default
            #line hidden

            #line 148 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__ctrl.ID = "form1";

            #line default
            #line hidden
            // Both buttons are built and added as children before the render delegate is set, so
            // they exist when the form renders.
            System.Web.UI.WebControls.LinkButton @__ctrl2 = this.@__BuildControllnkbtnAddCalc();

            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(@__ctrl2);

            System.Web.UI.WebControls.LinkButton @__ctrl3 = this.@__BuildControllnkbtnReset();

            #line 162 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);

            #line default
            #line hidden
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));

            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a resource slice, then a header reading `cnname(xbizName)` with only `xbizName`
        /// encoded, then the two buttons on the right, then `dsHtmlString` inside a scrolling div,
        /// then the closing table markup.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 34920, 473, true);

            #line 172 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__w.Write(cnname);

            #line default
            #line hidden
            @__w.Write("(");

            #line 172 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(xbizName));

            #line default
            #line hidden
            @__w.Write(")\r\n                </div>\r\n                <div style=\"float: right; font-size: 10pt; padding-right: 5px; overflow: hidden;\">\r\n                    ");

            #line 177 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            ((System.Web.UI.Control)(parameterContainer.Controls[0])).RenderControl(@__w);

            #line default
            #line hidden
            @__w.Write("\r\n                    ");

            #line 178 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            ((System.Web.UI.Control)(parameterContainer.Controls[1])).RenderControl(@__w);

            #line default
            #line hidden
            // `dsHtmlString` is written as-is, so whatever markup it holds becomes part of the
            // page.
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n                <div style=\"width: 100%; height: 100%; padding: 5px; overflow: auto;\">\r\n                    ");

            #line 186 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__w.Write(dsHtmlString);

            #line default
            #line hidden
            @__w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
        
        /// <summary>
        /// Calls `InitializeCulture` before any control is created. Children are added as literal
        /// opening HTML, head, body-opening literal, form, and closing literal; the page has no
        /// render delegate, so they render in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.depadmin_businessplan_catalog_tbcols_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            #line 4 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControl__control2();

            #line 11 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);

            #line default
            #line hidden

            #line 14 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();

            #line 153 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);

            #line default
            #line hidden

            #line 188 "~/DepAdmin/BusinessPlan/Catalog/tbcols.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));

            #line default
            #line hidden
        }
        
        /// <summary>
        /// The resource pointer must be set before the tree is built, because the render delegates
        /// write slices of it. Dependencies are attached after the tree exists.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.depadmin_businessplan_catalog_tbcols_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_businessplan_catalog_tbcols_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -165253991;
        }
        
        /// <summary>
        /// Forwards the request unchanged to the base page's processing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
