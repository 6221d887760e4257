/*
 * Builds and renders the page that lists the users assigned to a post. The constructor runs once
 * per request. On the first instance only, it reads a shared string resource and a list of file
 * dependencies into static fields. FrameworkInitialize then points the page at that resource,
 * builds the control tree, registers the dependencies and turns on request validation. The tree
 * holds a head with a title, stylesheet and script blocks, and a form with two buttons and a
 * GridView whose events go to handlers inherited from ActualPost_ShowUser. The form is drawn by a
 * custom render method that mixes resource text with the page's postName, userCount and PostOID
 * values. The factory class in __ASP holds static methods that each create a new page instance
 * through its parameterless constructor.
 */
namespace ASP {
    using System;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class depadmin_actualpost_showuser_aspx : global::ActualPost_ShowUser, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true only after both static fields below are filled, so later instances skip the
        /// resource read and the dependency lookup.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// One resource object shared by all instances; each offset and length pair passed to
        /// CreateResourceBasedLiteralControl and WriteUTF8ResourceString is resolved against it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the three dependency paths, kept so that each instance can register the
        /// same list in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public depadmin_actualpost_showuser_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/DepAdmin/ActualPost/ShowUser.aspx";
            if ((global::ASP.depadmin_actualpost_showuser_aspx.@__initialized == false)) {
                global::ASP.depadmin_actualpost_showuser_aspx.@__stringResource = this.ReadStringResource();
                // The page's markup file, its code-behind file and the grid script it includes; a
                // change to any of them is tracked as a dependency of this page.
                dependencies = new string[3];
                dependencies[0] = "~/DepAdmin/ActualPost/ShowUser.aspx";
                dependencies[1] = "~/DepAdmin/ActualPost/ShowUser.aspx.cs";
                dependencies[2] = "~/JS/GridControl.js";
                global::ASP.depadmin_actualpost_showuser_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.depadmin_actualpost_showuser_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("业务规划业务信息"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n    "));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(27929, 1319, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(29248, 1242, false));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnDelete() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDelete = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDelete";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.OnClientClick = "javascript:return CheckNo();";
            @__ctrl.Text = "删除用户";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(60);
            @__ctrl.Click += new System.EventHandler(this.btnDelete_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "返回";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(70);
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            <span style=\"color: #ff3333\">该岗位下尚无人员</span>\r\n                        "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(247)), ((int)(247)), ((int)(247)));
            @__ctrl.Wrap = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.Font.Bold = false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(231)), ((int)(231)), ((int)(231)));
            @__ctrl.BorderColor = System.Drawing.Color.White;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(232)), ((int)(244)), ((int)(255)));
            @__ctrl.Font.Bold = true;
            @__ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control13() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CheckBox_Sel";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.CheckBox @__ctrl2 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(10);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control11() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control12), null);
            @__ctrl.HeaderText = "<input name=\"chkAll\" type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll()\" value=\"checkbox\">";
            this.@__BuildControl__control14(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control15() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "loginId";
            @__ctrl.HeaderText = "登录ID";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control16() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();
            @__ctrl.DataField = "Namecn";
            @__ctrl.HeaderText = "用户中文名";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control19() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Label1";
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control19);
            return @__ctrl;
        }
        
        /// <summary>
        /// Reads departmentOid from the current row with Eval and parses it as a long. It passes
        /// that long to GetFullDepOrWorkGroup and uses the result as both the tooltip and the text,
        /// calling it once for each. If the field is null, Eval's value turns into an empty string
        /// and long.Parse throws FormatException, which stops data binding.
        /// </summary>
        public void @__DataBinding__control19(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label Label1;
            System.Web.UI.IDataItemContainer Container;
            Label1 = ((System.Web.UI.WebControls.Label)(sender));
            Container = ((System.Web.UI.IDataItemContainer)(Label1.BindingContainer));
            Label1.ToolTip = System.Convert.ToString(this.GetFullDepOrWorkGroup(long.Parse(base.Eval("departmentOid").ToString())), System.Globalization.CultureInfo.CurrentCulture);
            Label1.Text = System.Convert.ToString(this.GetFullDepOrWorkGroup(long.Parse(base.Eval("departmentOid").ToString())), System.Globalization.CultureInfo.CurrentCulture);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(50);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control17() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control18), null);
            @__ctrl.HeaderText = "所属部门";
            this.@__BuildControl__control20(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control23() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnUp";
            @__ctrl.CommandName = "UP";
            @__ctrl.ImageUrl = "~/Images/arrowup.gif";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control24() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDown";
            @__ctrl.CommandName = "DOWN";
            @__ctrl.ImageUrl = "~/Images/arrowdown.gif";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl2 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;\r\n                                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl3 = this.@__BuildControl__control24();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControl__control26() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSortAll";
            @__ctrl.Font.Overline = false;
            @__ctrl.Font.Strikeout = false;
            @__ctrl.Font.Underline = true;
            @__ctrl.ToolTip = "点击初始化用户优先级";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("用户优先级"));
            @__ctrl.Click += new System.EventHandler(this.btnSortAll_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control25(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.LinkButton @__ctrl2 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control21() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22), null);
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control25));
            @__ctrl.HeaderText = "用户优先级";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ImageButton @__BuildControl__control29() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ImageButton1";
            @__ctrl.CausesValidation = false;
            @__ctrl.CommandName = "Delete";
            @__ctrl.ImageUrl = "~/Images/delet.gif";
            @__ctrl.OnClientClick = "javascript:return confirm(\'您确认要删除吗?\');";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            System.Web.UI.WebControls.ImageButton @__ctrl2 = this.@__BuildControl__control29();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control30(System.Web.UI.WebControls.Style @__ctrl) {
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.Dotted;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control27() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control28), null);
            @__ctrl.ShowHeader = false;
            @__ctrl.HeaderText = "删除";
            this.@__BuildControl__control30(@__ctrl.ControlStyle);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.BoundField @__ctrl3 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.BoundField @__ctrl4 = this.@__BuildControl__control16();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.TemplateField @__ctrl5 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl5);
            System.Web.UI.WebControls.TemplateField @__ctrl6 = this.@__BuildControl__control21();
            @__ctrl.Add(@__ctrl6);
            System.Web.UI.WebControls.TemplateField @__ctrl7 = this.@__BuildControl__control27();
            @__ctrl.Add(@__ctrl7);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control31(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control32(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control4));
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(96);
            @__ctrl.AllowPaging = false;
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(197)), ((int)(197)), ((int)(197)));
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.CellPadding = 3;
            @__ctrl.CellSpacing = 1;
            string[] @__dataKeys;
            @__dataKeys = new string[2];
            @__dataKeys[0] = "USEROID";
            @__dataKeys[1] = "POSTOID";
            @__ctrl.DataKeyNames = @__dataKeys;
            @__ctrl.AllowSorting = true;
            @__ctrl.PageSize = 15;
            @__ctrl.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            this.@__BuildControl__control5(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control6(@__ctrl.FooterStyle);
            this.@__BuildControl__control7(@__ctrl.RowStyle);
            this.@__BuildControl__control8(@__ctrl.PagerStyle);
            this.@__BuildControl__control9(@__ctrl.HeaderStyle);
            this.@__BuildControl__control10(@__ctrl.Columns);
            this.@__BuildControl__control31(@__ctrl.PagerSettings);
            this.@__BuildControl__control32(@__ctrl.EmptyDataRowStyle);
            @__ctrl.RowCommand += new System.Web.UI.WebControls.GridViewCommandEventHandler(this.CtrlGrid_RowCommand);
            @__ctrl.RowCreated += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowCreated);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            @__ctrl.RowDeleting += new System.Web.UI.WebControls.GridViewDeleteEventHandler(this.CtrlGrid_RowDeleting);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlbtnDelete();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.GridView @__ctrl4 = this.@__BuildControlCtrlGrid();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body. It starts with resource text at 30490 = 29248 + 1242, right after
        /// the head's script blocks. Then come postName, userCount and PostOID mixed into inline
        /// HTML, then the two buttons. Next is the resource span at 31630 = 30490 + 1140, and the
        /// grid comes last. Each child is drawn by its index in parameterContainer.Controls.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 30490, 1140, false);
            @__w.Write(this.postName);
            @__w.Write("】(共");
            @__w.Write(this.userCount);
            @__w.Write("位用户)\r\n                </td>\r\n                <td align=\"right\" style=\"height: 24px\">\r\n                    <input id=\"btnAdd\" class=\"ButtonCss\" type=\"button\" value=\"新添用户\" onclick=\"javascript:AddUser_onclick(");
            @__w.Write(this.PostOID);
            @__w.Write(")\" />\r\n                    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 31630, 278, true);
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.depadmin_actualpost_showuser_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.depadmin_actualpost_showuser_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_actualpost_showuser_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1311830709;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_nsmkuhpc {
        
        private FastObjectFactory_app_web_nsmkuhpc() {
        }
        
        private static object Create_ASP_depadmin_actualpost_edit_aspx() {
            return new global::ASP.depadmin_actualpost_edit_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_byrights_aspx() {
            return new global::ASP.depadmin_actualpost_byrights_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_left_aspx() {
            return new global::ASP.depadmin_actualpost_left_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_modifyorder_aspx() {
            return new global::ASP.depadmin_actualpost_modifyorder_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_index_aspx() {
            return new global::ASP.depadmin_actualpost_index_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_add1_aspx() {
            return new global::ASP.depadmin_actualpost_add1_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_main_aspx() {
            return new global::ASP.depadmin_actualpost_main_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_adddown_aspx() {
            return new global::ASP.depadmin_actualpost_adddown_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_right_aspx() {
            return new global::ASP.depadmin_actualpost_right_aspx();
        }
        
        private static object Create_ASP_depadmin_actualpost_showuser_aspx() {
            return new global::ASP.depadmin_actualpost_showuser_aspx();
        }
    }
}
