/*
 * Builds the control tree for the post list page ~/Common/DepManage/ShowPost.aspx on top of
 * DepManage_ShowPost, filling its Head1, lblNavigate, btnReturn, CtrlGrid and form1 fields.
 * FrameworkInitialize sets the shared string resource pointer and then lays out head and form in
 * document order. The head embeds a script block read from that resource. The form holds a caption
 * label, a return button and a paged, sortable GridView with six declared columns. One column is a
 * template whose text comes from GetFullDepOrWorkGroup at bind time. Row binding, paging and the
 * return click all go to handlers in the base class.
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
    /// Handles requests through the Page pipeline, which calls FrameworkInitialize before Page
    /// events run.
    /// </summary>
    public class common_depmanage_showpost_aspx : global::DepManage_ShowPost, System.Web.IHttpHandler {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_depmanage_showpost_aspx() {
            this.AppRelativeVirtualPath = "~/Common/DepManage/ShowPost.aspx";
            // Static state is shared by every instance: the first one loads the resource and the
            // dependencies, and the flag is set only after both loads succeed.
            if ((global::ASP.common_depmanage_showpost_aspx.@__initialized == false)) {
                global::ASP.common_depmanage_showpost_aspx.@__stringResource = this.ReadStringResource();
                // Besides its markup and code-behind, this page also lists ~/JS/GridControl.js as
                // a file dependency.
                global::ASP.common_depmanage_showpost_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Common/DepManage/ShowPost.aspx",
                        "~/Common/DepManage/ShowPost.aspx.cs",
                        "~/JS/GridControl.js"});
                global::ASP.common_depmanage_showpost_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("业务规划业务信息"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../CSS/Main.css";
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
            // The script body is a slice of the string resource at a fixed offset and length. The
            // literals before and after it open and close the script tag, so all three must stay
            // together and in this order.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n    <script language=\"javascript\">\r\n    "));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(23237, 1319, false));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </script>\r\n\r\n"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label __BuildControllblNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNavigate";
            // The default caption, 90% wide, sits in the same table row as the return button cell
            // on its right.
            @__ctrl.Text = "机构管理";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Text = "返 　回";
            // An ordinary submit button, so a click posts back and runs btnReturn_Click in the
            // base class.
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control4(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The GridView shows this red message instead of rows when the bound source has no
            // rows.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            <span style=\"color: #ff3333\">该机构下暂无岗位 </span>\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control5(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.ColorTranslator.FromHtml("#F7F7F7");
            __ctrl.Wrap = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control6(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.ColorTranslator.FromHtml("#E7E7E7");
            __ctrl.Font.Bold = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control7(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.Color.White;
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control8(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.ColorTranslator.FromHtml("#E7E7E7");
            __ctrl.BorderColor = System.Drawing.Color.White;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control9(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.BackColor = System.Drawing.ColorTranslator.FromHtml("#E8F4FF");
            __ctrl.Font.Bold = true;
            __ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control11() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            // Each BoundField names a column of the data source: Name, BasicName, LevelName,
            // SuperPostName and UserNamecn. If a named column is missing from the bound data,
            // binding throws.
            @__ctrl.DataField = "Name";
            @__ctrl.HeaderText = "岗位名称";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control12() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "BasicName";
            @__ctrl.HeaderText = "基础岗位";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control13() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "LevelName";
            @__ctrl.HeaderText = "岗位级别";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control14() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "SuperPostName";
            @__ctrl.HeaderText = "直属上级";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl __BuildControl__control17() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            // Holds two static strings and one data-bound slot, and renders them as static 0,
            // bound 0, static 1. The cell is therefore whitespace around the department text.
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                ");
            @__ctrl.SetStaticString(1, "\r\n                                ");
            // The handler runs once per row when that row's template content is bound.
            @__ctrl.DataBinding += new System.EventHandler(this.__DataBind__control17);
            return @__ctrl;
        }
        
        public void __DataBind__control17(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));
            // Takes DepartmentOid from the row's data item, turns it into text and parses it as a
            // long before calling GetFullDepOrWorkGroup. For example, 42 becomes "42", then 42L. A
            // DBNull value becomes an empty string, which long.Parse rejects with FormatException.
            // A value outside the long range throws OverflowException.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.GetFullDepOrWorkGroup(long.Parse(this.Eval("DepartmentOid").ToString())), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control16(System.Web.UI.Control __ctrl) {
            // Runs each time the template is instantiated, so every row's cell gets its own
            // literal and its own DataBinding handler.
            System.Web.UI.DataBoundLiteralControl __ctrl1 = this.__BuildControl__control17();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control18(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            // The department column takes 20% of the grid width and does not wrap.
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Percentage);
            __ctrl.Wrap = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField __BuildControl__control15() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            // The item template is built per row by __BuildControl__control16. The extract method
            // is null, so no values are read back from the template.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control16), null);
            @__ctrl.HeaderText = "所属部门";
            this.__BuildControl__control18(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField __BuildControl__control19() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.HeaderText = "创建人";
            @__ctrl.DataField = "UserNamecn";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control10(System.Web.UI.WebControls.DataControlFieldCollection __ctrl) {
            // Columns appear in the order they are added: Name, BasicName, LevelName,
            // SuperPostName, the department template, then UserNamecn. Reordering these calls
            // reorders the grid.
            System.Web.UI.WebControls.BoundField __ctrl1 = this.__BuildControl__control11();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.BoundField __ctrl2 = this.__BuildControl__control12();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.BoundField __ctrl3 = this.__BuildControl__control13();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.BoundField __ctrl4 = this.__BuildControl__control14();
            __ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.TemplateField __ctrl5 = this.__BuildControl__control15();
            __ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.BoundField __ctrl6 = this.__BuildControl__control19();
            __ctrl.Add(__ctrl6);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControl__control20(System.Web.UI.WebControls.PagerSettings __ctrl) {
            __ctrl.FirstPageText = "第一页";
            __ctrl.LastPageText = "最后页";
            // Shows first, previous, next and last links with the custom texts below, but no
            // numbered page links.
            __ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            __ctrl.NextPageText = "下一页";
            __ctrl.PreviousPageText = "上一页";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView __BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The empty-data template is built from __BuildControl__control4 when the grid has no
            // rows to show.
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control4));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.AllowSorting = true;
            // Automatic columns are off, so only the six columns from __BuildControl__control10
            // are shown, whatever other fields the source carries.
            @__ctrl.AutoGenerateColumns = false;
            // The gray grid background shows through the 1-pixel CellSpacing between the white and
            // light gray cells, and these gaps act as the cell borders.
            @__ctrl.BackColor = System.Drawing.ColorTranslator.FromHtml("#C5C5C5");
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CellPadding = 3;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CssClass = "margin-5";
            // Each row's OID value is kept in DataKeys, so the bound data must have an OID column.
            // Handlers can read the key by row index.
            @__ctrl.DataKeyNames = new string[] {
                    "OID"};
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(96D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.AllowPaging = true;
            // With paging on, 20 rows show per page. For example, 45 rows give three pages of 20,
            // 20 and 5.
            @__ctrl.PageSize = 20;
            // Alternating rows are light gray and wrap. The footer and pager use #E7E7E7, ordinary
            // rows are white and centered, and the header is #E8F4FF, bold, with the GVHeader
            // class.
            this.__BuildControl__control5(@__ctrl.AlternatingRowStyle);
            this.__BuildControl__control6(@__ctrl.FooterStyle);
            this.__BuildControl__control7(@__ctrl.RowStyle);
            this.__BuildControl__control8(@__ctrl.PagerStyle);
            this.__BuildControl__control9(@__ctrl.HeaderStyle);
            this.__BuildControl__control10(@__ctrl.Columns);
            this.__BuildControl__control20(@__ctrl.PagerSettings);
            // RowDataBound fires for each row after its cells, including the template, are bound.
            // PageIndexChanging fires when a pager link is clicked.
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.CtrlGrid_PageIndexChanging);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The opening form markup is a slice of the string resource, so it depends on the
            // resource pointer set in FrameworkInitialize.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(24556, 1092, false));
            System.Web.UI.WebControls.Label __ctrl2 = this.__BuildControllblNavigate();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                <td align=\"right\">\r\n                    "));
            System.Web.UI.WebControls.Button __ctrl3 = this.__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(__ctrl3);
            // The grid sits inside a centered table 98% wide. The grid itself is 96% of that cell.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"98%\" align=\"center\" class=\"tableborder\">\r\n            <tr>\r\n                <td valign=\"top\">\r\n                    "));
            System.Web.UI.WebControls.GridView __ctrl4 = this.__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(common_depmanage_showpost_aspx __ctrl) {
            // Culture is set up before any child control exists.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                        "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/" +
                        "1999/xhtml\">\r\n"));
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
            // Must precede __BuildControlTree, because both the head script and the form's opening
            // markup are read through this pointer.
            this.SetStringResourcePointer(global::ASP.common_depmanage_showpost_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_depmanage_showpost_aspx.@__fileDependencies);
            // Enables request validation, so posted form, query string and cookie values are
            // checked for markup-like content when first read.
            this.Request.ValidateInput();
        }
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value for this page type, the same for every instance.
            return 731312545;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds nothing; the base Page runs the lifecycle.
            base.ProcessRequest(context);
        }
    }
}
