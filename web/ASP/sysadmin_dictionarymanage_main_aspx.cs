/*
 * Builds and renders the dictionary-management page as a server control tree on top of the
 * DictionaryManage_Main base class, filling that class's fields (Head1, CtrlGrid, ddlEvalTS and
 * the others) and wiring its event handlers to the controls. FrameworkInitialize drives the build:
 * it points the page at a shared string resource, builds the head and form subtrees in a fixed
 * order, then registers file dependencies and turns on request validation. At render time the head
 * and form use their own render methods. These mix slices of the string resource, literal markup
 * and the base-class values evalTotalScore and tipstring with child controls picked by index, so
 * the order in which the build methods add children must match the indexes used when rendering. A
 * small factory class creates new page instances. Warning 1591, about public members without XML
 * documentation, is turned off for the whole file and restored at its end.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///sysadmin_dictionarymanage_main_aspx 的类
    ///</summary>
    public class sysadmin_dictionarymanage_main_aspx : global::DictionaryManage_Main, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once a constructor has loaded the shared string resource and dependency
        /// list; instances created after that skip the loading and reuse the two static values
        /// below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Page text read by ReadStringResource; FrameworkInitialize passes it to
        /// SetStringResourcePointer, and both render methods copy byte ranges out of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the three files this page depends on; FrameworkInitialize adds it to
        /// each instance's dependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path on every instance, but loads the resource and builds the
        /// dependency list only while __initialized is still false, so later instances share what
        /// the first one stored.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public sysadmin_dictionarymanage_main_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/SysAdmin/DictionaryManage/Main.aspx";
            if ((global::ASP.sysadmin_dictionarymanage_main_aspx.@__initialized == false)) {
                global::ASP.sysadmin_dictionarymanage_main_aspx.@__stringResource = this.ReadStringResource();
                // The dependencies are the page markup, its code-behind file and the grid script;
                // GetWrappedFileDependencies wraps this path array into the form that
                // AddWrappedFileDependencies accepts later.
                dependencies = new string[3];
                dependencies[0] = "~/SysAdmin/DictionaryManage/Main.aspx";
                dependencies[1] = "~/SysAdmin/DictionaryManage/Main.aspx.cs";
                dependencies[2] = "~/JS/GridControl.js";
                global::ASP.sysadmin_dictionarymanage_main_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.sysadmin_dictionarymanage_main_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the title element holding the literal page title; it is added first, so it
        /// becomes child 0 of the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("系统码表管理"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the stylesheet link. The relative href is resolved from the page folder
        /// ~/SysAdmin/DictionaryManage/, so "../../CSS/Main.css" points to ~/CSS/Main.css. The link
        /// becomes child 1 of the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../CSS/Main.css";
            @__ctrl.Attributes["rel"] = "stylesheet";
            @__ctrl.Attributes["type"] = "text/css";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head, stores it in the base-class field Head1 and adds the title and then the
        /// link. It installs __RenderHead1, so the head renders through that method instead of only
        /// rendering its children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.@__BuildControl__control2();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.@__BuildControl__control3();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the two head children by index, then an inline script built from two adjacent
        /// resource slices (offset 0, length 1319, then offset 1319, length 391) and literal text.
        /// The script compares evalTotalScore with the drop-down value. When they are equal it
        /// shows an alert and returns false; otherwise it asks for confirmation and returns true
        /// only if the user accepts.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n    ");
            this.WriteUTF8ResourceString(@__w, 0, 1319, false);
            this.WriteUTF8ResourceString(@__w, 1319, 391, true);
            // evalTotalScore is written three times as it stands: once into the quoted comparison
            // and once into each of the two message texts, so all three places show the same
            // value.
            @__w.Write(evalTotalScore);
            @__w.Write("\'==document.all.ddlEvalTS.value)\r\n\t    {\r\n\t        alert(\'目前已是 ");
            @__w.Write(evalTotalScore);
            @__w.Write("分制。\');\r\n\t        return false;\r\n\t    }\r\n\t    if (!confirm(\'确定要由 ");
            @__w.Write(evalTotalScore);
            @__w.Write("分制 改为 \'+document.all.ddlEvalTS.value+\'分制 吗？\\r\\n请确保没有其他用户已登录，并谨慎更改。\'))\r\n\t        return false;\r\n\t    return true;\r\n\t}\r\n    </script>\r\n\r\n");
        }
        
        /// <summary>
        /// Title label. Like every web control built here, it applies the stylesheet skin before
        /// setting its own properties, so the values set below override the skin.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlLabel1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.Label1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Label1";
            @__ctrl.Text = "系统码表管理";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(28);
            return @__ctrl;
        }
        
        /// <summary>
        /// Navigation label, 90 percent wide, with fixed initial text; it becomes child 1 of the
        /// form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNavigate";
            @__ctrl.Text = "码表管理";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(90);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the score-scale controls. It starts hidden, so it renders nothing until its
        /// Visible property is set to true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbEvalTS() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbEvalTS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbEvalTS";
            @__ctrl.Visible = false;
            @__ctrl.Text = "评分总分为：";
            return @__ctrl;
        }
        
        /// <summary>
        /// The three items give scales of 100, 10 and 1, in that order. When no item has been
        /// selected, a drop-down list shows the first one, so 100 is the value the head script
        /// compares against by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "100";
            @__ctrl.Text = "100分制";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "10";
            @__ctrl.Text = "10分制";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "1分制";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the scale items to the collection passed in, in the fixed order 100, 10, 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.@__BuildControl__control5();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.@__BuildControl__control6();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.@__BuildControl__control7();
            @__ctrl.Add(__ctrl3);
        }
        
        /// <summary>
        /// Score-scale drop-down, hidden at first. The head script reads its value through
        /// document.all.ddlEvalTS, so the script only finds an element to read while this control
        /// is rendered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlEvalTS() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlEvalTS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlEvalTS";
            @__ctrl.Visible = false;
            this.@__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Button that submits the scale change. OnClientClick returns the script's result, so a
        /// false result stops the postback and btnEvalTS_Click is not raised.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnEvalTS() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnEvalTS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnEvalTS";
            @__ctrl.Visible = false;
            @__ctrl.OnClientClick = "return onmodevalts()";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "修 改";
            @__ctrl.Click += new System.EventHandler(this.btnEvalTS_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Alternating rows get a light grey background, with wrapping turned on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            @__ctrl.Wrap = true;
        }
        
        /// <summary>
        /// Footer row: same grey as the pager, normal weight, centered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            @__ctrl.Font.Bold = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Ordinary rows are white and centered, so they alternate with the light grey rows set
        /// above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Pager row: grey background with a white border color.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
            @__ctrl.BorderColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Header row: pale blue, bold and centered, with the GVHeader CSS class added on top.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.CssClass = "GVHeader";
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// The pager shows first, previous, next and last links, with the captions set here instead
        /// of the default symbols.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control14(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            @__ctrl.FirstPageText = "第一页";
            @__ctrl.LastPageText = "最后页";
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PreviousPageText = "上一页";
        }
        
        /// <summary>
        /// Builds the data grid: 96 percent wide, 20 rows a page, paging and sorting on, a footer
        /// row, and only declared columns, none generated from the data. Each style helper is
        /// applied to its own sub-style. Every grid event is then routed to a base-class handler,
        /// and those handlers carry out paging, sorting, editing and deleting.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.CtrlGrid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CtrlGrid";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(96);
            @__ctrl.AllowSorting = true;
            @__ctrl.CellSpacing = 1;
            @__ctrl.CellPadding = 2;
            @__ctrl.BorderWidth = System.Web.UI.WebControls.Unit.Pixel(0);
            // Cell spacing is 1 and the border width is 0, so this grey table background shows
            // through the one-pixel gaps as lines between the white and light grey cells.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.AllowPaging = true;
            @__ctrl.ShowFooter = true;
            @__ctrl.PageSize = 20;
            this.@__BuildControl__control8(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control9(@__ctrl.FooterStyle);
            this.@__BuildControl__control10(@__ctrl.RowStyle);
            this.@__BuildControl__control11(@__ctrl.PagerStyle);
            this.@__BuildControl__control12(@__ctrl.HeaderStyle);
            this.@__BuildControl__control13(@__ctrl.EditRowStyle);
            this.@__BuildControl__control14(@__ctrl.PagerSettings);
            @__ctrl.RowCancelingEdit += new System.Web.UI.WebControls.GridViewCancelEditEventHandler(this.CtrlGrid_RowCancelingEdit);
            @__ctrl.RowEditing += new System.Web.UI.WebControls.GridViewEditEventHandler(this.CtrlGrid_RowEditing);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
            @__ctrl.RowDeleting += new System.Web.UI.WebControls.GridViewDeleteEventHandler(this.CtrlGrid_RowDeleting);
            @__ctrl.RowUpdating += new System.Web.UI.WebControls.GridViewUpdateEventHandler(this.CtrlGrid_RowUpdating);
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.CtrlGrid_PageIndexChanging);
            @__ctrl.Sorting += new System.Web.UI.WebControls.GridViewSortEventHandler(this.CtrlGrid_Sorting);
            return @__ctrl;
        }
        
        /// <summary>
        /// Red message label, 90 percent wide, with no text at build time.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Percentage(90);
            return @__ctrl;
        }
        
        /// <summary>
        /// Add button set to zero pixels wide but still visible, so it is rendered in the form and
        /// can still post back and raise btnAdd_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAdd() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.Text = "添加";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.Click += new System.EventHandler(this.btnAdd_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Clear button built the same way as btnAdd: zero pixels wide, still rendered, and wired
        /// to btnClear_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnClear() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnClear = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnClear";
            @__ctrl.Text = "清空";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(0);
            @__ctrl.Click += new System.EventHandler(this.btnClear_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds its nine children. Their order sets indexes 0 to 8 used by
        /// __Renderform1: Label1, lblNavigate, lbEvalTS, ddlEvalTS, btnEvalTS, CtrlGrid, TipInfo,
        /// btnAdd, btnClear. Adding, removing or moving a child here shifts what each index
        /// renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Label __ctrl1 = this.@__BuildControlLabel1();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Label __ctrl2 = this.@__BuildControllblNavigate();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.Label __ctrl3 = this.@__BuildControllbEvalTS();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.DropDownList __ctrl4 = this.@__BuildControlddlEvalTS();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.Button __ctrl5 = this.@__BuildControlbtnEvalTS();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.GridView __ctrl6 = this.@__BuildControlCtrlGrid();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.Label __ctrl7 = this.@__BuildControlTipInfo();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.Button __ctrl8 = this.@__BuildControlbtnAdd();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl8);
            System.Web.UI.WebControls.Button __ctrl9 = this.@__BuildControlbtnClear();
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(__ctrl9);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lays the form out as a table. Its resource slices continue from offset 1710, where the
        /// head script ended (0+1319+391). Each slice starts where the previous one stopped:
        /// 1710+394=2104 and 2104+611=2715. The children are written between the slices by index.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 1710, 394, true);
            parameterContainer.Controls[0].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 2104, 611, true);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 2715, 425, true);
            // tipstring is written straight into the markup, ahead of the three score-scale
            // controls at indexes 2 to 4.
            @__w.Write(tipstring);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[2].RenderControl(@__w);
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            // Grid, message label and the two buttons share the next table cell, in index order 5
            // to 8.
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\" align=\"center\">\r\n                    ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        /// <summary>
        /// Assembles the whole page in document order: doctype and html opening literal, head, body
        /// opening, form, then the closing markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.sysadmin_dictionarymanage_main_aspx @__ctrl) {
            // Runs before any control is created, so culture-dependent settings already apply to
            // the controls built below.
            this.InitializeCulture();
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                    "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org" +
                    "/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.@__BuildControlHead1();
            @__ctrl.AddParsedSubObject(__ctrl1);
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.@__BuildControlform1();
            @__ctrl.AddParsedSubObject(__ctrl2);
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters here. The resource pointer must be set before anything renders from it,
        /// the control tree is built next, then the dependencies are added. ValidateInput turns on
        /// checking of request input, which then takes place when that input is read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.sysadmin_dictionarymanage_main_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.sysadmin_dictionarymanage_main_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that identifies this page type to the page framework.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1958837262;
        }
        
        /// <summary>
        /// Handles the request entirely through the base page pipeline.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    /// <summary>
    /// Its private constructor means the class is never instantiated; the static method returns a
    /// new page object on each call.
    /// </summary>
    class FastObjectFactory_app_web_wayvynrh {
        private FastObjectFactory_app_web_wayvynrh() {
        }

        private static object Create_ASP_sysadmin_dictionarymanage_main_aspx() {
            ASP.sysadmin_dictionarymanage_main_aspx result = new ASP.sysadmin_dictionarymanage_main_aspx();
            return result;
        }
    }
}

#pragma warning restore 1591
