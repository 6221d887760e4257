/*
 * Builds the control tree of the department add page at ~/Common/DepManage/Add.aspx and serves it
 * as an HTTP handler on top of DepManage_Add. The first constructed instance reads the page's
 * string resource and wraps its file dependency list into static fields. Every instance then, in
 * FrameworkInitialize, points at that resource, builds the tree and attaches the dependencies.
 * Each builder method creates one control, stores it in the matching protected field of
 * DepManage_Add and sets its properties; for the two buttons it also wires Click to btnAdd_Click
 * or btnReturn_Click. The order of the AddParsedSubObject calls is the order in which the HTML
 * renders.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// common_depmanage_add_aspx 的类定义
    /// </summary>
    /// <remarks>
    /// 此类的所有实例都被描述为 Page 的派生类。 除非是在代码隐藏文件中，否则可以编辑此类。 通过在 ASP.NET 网页中添加或移除服务器控件，并且将其 runat 属性设置为 static，生成此类的其他部分。 有关更多信息，请访问 http://go.microsoft.com/fwlink/?LinkId=46990。
    /// </remarks>
    public class common_depmanage_add_aspx : global::DepManage_Add, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static guard shared by all instances. It is false until a constructor has filled
        /// __stringResource and __fileDependencies, then true so later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Page-wide string resource, read once. Each markup slice passed to
        /// CreateResourceBasedLiteralControl is an offset and length range into it, so
        /// SetStringResourcePointer must receive it before any builder method runs.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the three dependency paths. It is built once in the constructor and
        /// attached to every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public common_depmanage_add_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, so each page knows its own
            // virtual path even when the static setup is skipped.
            this.AppRelativeVirtualPath = "~/Common/DepManage/Add.aspx";
            if ((global::ASP.common_depmanage_add_aspx.@__initialized == false)) {
                global::ASP.common_depmanage_add_aspx.@__stringResource = this.ReadStringResource();
                // These are the markup, the code-behind and the script file the page depends on;
                // the array size of 3 must match the three entries filled below.
                dependencies = new string[3];
                dependencies[0] = "~/Common/DepManage/Add.aspx";
                dependencies[1] = "~/Common/DepManage/Add.aspx.cs";
                dependencies[2] = "~/JS/ENG_DEPARTMENT.js";
                global::ASP.common_depmanage_add_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both static fields are filled. If ReadStringResource or
                // GetWrappedFileDependencies throws, the flag stays false and the next instance
                // runs the setup again.
                global::ASP.common_depmanage_add_aspx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            // The browser resolves this against the page folder ~/Common/DepManage/: two levels up
            // and then into CSS gives ~/CSS/Main.css.
            @__ctrl.Href = "../../CSS/Main.css";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            // Assigned before the children are added, so code in DepManage_Add reaches this same
            // instance through Head1.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n       "));
            // The script body is the slice of 4209 characters starting at offset 1383 of the
            // page's string resource. Changing that markup changes these two numbers.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1383, 4209, false));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n    </script>\r\n\r\n"));
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnReturn = @__ctrl;
            // The skin is applied before the properties below, so the CssClass, text and size set
            // here override what a stylesheet theme's skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnReturn";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Text = "返 \u3000回";
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(22D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(60D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new global::System.EventHandler(this.btnReturn_Click);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControllblNavigate() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNavigate";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtCode() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtCode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtCode";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度30字符";
            @__ctrl.MaxLength = 30;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtShortname() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtShortname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtShortname";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度64字符";
            @__ctrl.MaxLength = 64;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtLongname() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtLongname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLongname";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlselTxtParentoid() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.selTxtParentoid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "selTxtParentoid";
            @__ctrl.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            @__ctrl.CssClass = "TEXT";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlselTxtParentoidValue() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            this.selTxtParentoidValue = @__ctrl;
            @__ctrl.ID = "selTxtParentoidValue";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "分公司";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "公司机关处室";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "机关附属单位";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "采油厂";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "采气厂";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "公司相关单位";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "科室";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "作业区";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control13() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "其它";
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl5 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl5);
            global::System.Web.UI.WebControls.ListItem @__ctrl6 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl6);
            global::System.Web.UI.WebControls.ListItem @__ctrl7 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl7);
            global::System.Web.UI.WebControls.ListItem @__ctrl8 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl8);
            global::System.Web.UI.WebControls.ListItem @__ctrl9 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl9);
            global::System.Web.UI.WebControls.ListItem @__ctrl10 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl10);
            global::System.Web.UI.WebControls.ListItem @__ctrl11 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl11);
            global::System.Web.UI.WebControls.ListItem @__ctrl12 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl12);
            global::System.Web.UI.WebControls.ListItem @__ctrl13 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl13);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControldrpType() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.drpType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "drpType";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            this.@__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtAddress() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtAddress";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtZip() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtZip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtZip";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度6字符";
            @__ctrl.MaxLength = 6;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtContact() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtContact = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtContact";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度100字符";
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtMemo() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.txtMemo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtMemo";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "textarea";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            @__ctrl.TextMode = global::System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnAdd() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnAdd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAdd";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.OnClientClick = "javascript:return CheckData()";
            @__ctrl.Height = new global::System.Web.UI.WebControls.Unit(22D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(60D, global::System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Text = "添 加";
            @__ctrl.Click += new global::System.EventHandler(this.btnAdd_Click);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo";
            @__ctrl.Width = new global::System.Web.UI.WebControls.Unit(80D, global::System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ForeColor = global::System.Drawing.Color.Red;
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Pressing Enter inside the form triggers btnAdd, and with it the CheckData() client
            // check.
            @__ctrl.DefaultButton = "btnAdd";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5592, 523, false));
            global::System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlbtnReturn();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6115, 624, true));
            global::System.Web.UI.WebControls.Label @__ctrl3 = this.@__BuildControllblNavigate();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(6739, 482, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl4 = this.@__BuildControltxtCode();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    部门简称:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControltxtShortname();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7221, 265, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtLongname();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7486, 277, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControlselTxtParentoid();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                    "));
            global::System.Web.UI.WebControls.HiddenField @__ctrl8 = this.@__BuildControlselTxtParentoidValue();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    类型:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.DropDownList @__ctrl9 = this.@__BuildControldrpType();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    地址:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.TextBox @__ctrl10 = this.@__BuildControltxtAddress();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    邮编:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.TextBox @__ctrl11 = this.@__BuildControltxtZip();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    联系方式:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.TextBox @__ctrl12 = this.@__BuildControltxtContact();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    备注:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.TextBox @__ctrl13 = this.@__BuildControltxtMemo();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                </td>\r\n                <td align=\"left\" style=\"width: 80%; text-align: left;\">\r\n                    "));
            global::System.Web.UI.WebControls.Button @__ctrl14 = this.@__BuildControlbtnAdd();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("&nbsp; &nbsp;&nbsp;</td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td align=\"right\">\r\n                    操作提示:</td>\r\n                <td align=\"left\" style=\"width: 80%\">\r\n                    "));
            global::System.Web.UI.WebControls.Label @__ctrl15 = this.@__BuildControlTipInfo();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</td>\r\n            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.common_depmanage_add_aspx @__ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3" +
                    ".org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1" +
                    "999/xhtml\">\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.common_depmanage_add_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_depmanage_add_aspx.@__fileDependencies);
            // Turns on request validation for this page, so request values that look like markup
            // raise an HttpRequestValidationException when read instead of reaching the handlers.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1375045068;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
