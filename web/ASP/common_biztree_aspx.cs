namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class common_biztree_aspx : global::common_biztree, System.Web.IHttpHandler {
        
        private static bool __initialized = false;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        public common_biztree_aspx() {
            this.AppRelativeVirtualPath = "~/common/biztree.aspx";
            if ((global::ASP.common_biztree_aspx.__initialized == false)) {
                global::ASP.common_biztree_aspx.__stringResource = this.ReadStringResource();
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/common/biztree.aspx";
                fileDependencies[1] = "~/common/biztree.aspx.cs";
                global::ASP.common_biztree_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.common_biztree_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("查看业务树"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        private void @__Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 18535, 282, true);
            parameterContainer.Controls[1].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 18817, 1925, true);
            if (global::NewAssistant.newui) {
                __w.Write("\r\n        var ret = wkcomm_showprocui(procOID, \'biztree\', 0 /* 业务信息始终在新窗口中" +
                        "查看 */, ");
                __w.Write(global::NewAssistant.n_isInECOS);
                __w.Write(");\r\n        ");
            }
            else {
                this.WriteUTF8ResourceString(__w, 20742, 338, true);
            }
            __w.Write("\r\n    }\r\n    function showtrace2(procOID)\r\n    {\r\n        ");
            if (global::NewAssistant.newui) {
                __w.Write("\r\n        var ret = wkcomm_showprocui(procOID, \'biztree\', 0 /* 业务信息始终在新窗口中" +
                        "查看 */, ");
                __w.Write(global::NewAssistant.n_isInECOS);
                __w.Write(");\r\n        ");
            }
            else {
                __w.Write("\r\n        window.showModalDialog(\'../CurWork/TraceEntryList.aspx?proc=\'+procOID, \'\'," +
                        " \'status:no;center=yes;dialogwidth:1000px;dialogHeight:500px;scroll:yes;help:no" +
                        ";\');\r\n        ");
            }
            this.WriteUTF8ResourceString(__w, 21080, 1304, false);
            __w.Write(global::NewAssistant.nEnableAllCovering);
            __w.Write("\" == \"1\")\r\n            coverDocBody2(\"../\");\r\n        form1.fieldCmd.value = cmd;\r\n   " +
                    "     form1.fieldArg.value = arg;\r\n        form1.parentoid.value = parentoid;\r\n     " +
                    "   form1.submit();\r\n    }\r\n    function onmodechkclick()\r\n    {\r\n        if (\"");
            __w.Write(this.chkHasSubOnlyDisplay);
            this.WriteUTF8ResourceString(__w, 22384, 566, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlhidReason() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidReason = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidReason";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSubject() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSubject = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtSubject";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(300D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.MaxLength = 40;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "-1";
            @__ctrl.Text = "全部";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "2";
            @__ctrl.Text = "运行中";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "已暂停";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "10";
            @__ctrl.Text = "已结束";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "14";
            @__ctrl.Text = "被中止";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private void @__BuildControl__control5(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl4);
            System.Web.UI.WebControls.ListItem @__ctrl5 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl5);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrdlistStates() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rdlistStates = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "rdlistStates";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Flow;
            @__ctrl.CssClass = "chkorrdbox";
            this.@__BuildControl__control5(@__ctrl.Items);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSearch";
            @__ctrl.Text = " 查 询 ";
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.Click += new System.EventHandler(this.btnSearch_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtStartDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtStartDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtStartDate";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "inputbox";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtEndDate() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtEndDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtEndDate";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.CssClass = "inputbox";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkUseSubMode() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkUseSubMode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkUseSubMode";
            @__ctrl.CssClass = "chkorrdbox";
            @__ctrl.Checked = true;
            @__ctrl.Text = "使用上下游方式浏览";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.Label @__BuildControllbPageTip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbPageTip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbPageTip";
            @__ctrl.Text = "第0页 / 共0页";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnFirstPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnFirstPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnFirstPage";
            @__ctrl.CommandArgument = "first";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/frist.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnPriorPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnPriorPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnPriorPage";
            @__ctrl.CommandArgument = "previous";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pageup.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnNextPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnNextPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnNextPage";
            @__ctrl.CommandArgument = "next";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/pagedown.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnLastPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnLastPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnLastPage";
            @__ctrl.CommandArgument = "last";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/end.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtGoToPage() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtGoToPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtGoToPage";
            @__ctrl.CssClass = "inputbox";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.WebControls.ImageButton @__BuildControlimgbtnGotoPage() {
            System.Web.UI.WebControls.ImageButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ImageButton();
            this.imgbtnGotoPage = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "imgbtnGotoPage";
            @__ctrl.CommandArgument = "goto";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("align", "absmiddle");
            @__ctrl.ImageUrl = "~/Images/pager/submit.gif";
            @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnPageButton_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlhidPageCount() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidPageCount = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidPageCount";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlhidPageNumber() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.hidPageNumber = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "hidPageNumber";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl1 = this.@__BuildControlhidReason();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtSubject();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.RadioButtonList @__ctrl3 = this.@__BuildControlrdlistStates();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlbtnSearch();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControltxtStartDate();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtEndDate();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.CheckBox @__ctrl7 = this.@__BuildControlchkUseSubMode();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Label @__ctrl8 = this.@__BuildControllbPageTip();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.ImageButton @__ctrl9 = this.@__BuildControlimgbtnFirstPage();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.ImageButton @__ctrl10 = this.@__BuildControlimgbtnPriorPage();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.ImageButton @__ctrl11 = this.@__BuildControlimgbtnNextPage();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.ImageButton @__ctrl12 = this.@__BuildControlimgbtnLastPage();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.TextBox @__ctrl13 = this.@__BuildControltxtGoToPage();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.ImageButton @__ctrl14 = this.@__BuildControlimgbtnGotoPage();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl15 = this.@__BuildControlhidPageCount();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl16 = this.@__BuildControlhidPageNumber();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 22950, 264, true);
            parameterContainer.Controls[0].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 23214, 1270, false);
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n                                        ");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\r\n                                        ");
            parameterContainer.Controls[3].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 24484, 278, false);
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("\r\n                                        <span>到：</span>");
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n                                        ");
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\r\n                                        <span id=\"chkspanHasSubOnly\" class=\"chkorrd" +
                    "box\" style=\"display: ");
            __w.Write(this.chkHasSubOnlyDisplay);
            this.WriteUTF8ResourceString(__w, 24762, 601, false);
            __w.Write(this.dsHtmlString);
            __w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n  " +
                    "          <td style=\"height: 35px;\" align=\"center\">\r\n                <div style" +
                    "=\"height: 100%; overflow: hidden; font-size: 9pt; padding: 8px;\">\r\n             " +
                    "       ");
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("\r\n                    ");
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("&nbsp;\r\n                    ");
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("&nbsp;\r\n                    ");
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("&nbsp;\r\n                    ");
            parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("\r\n                    &nbsp;跳到第");
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("页");
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("\r\n                    ");
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("\r\n                    ");
            parameterContainer.Controls[15].RenderControl(__w);
            __w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n  " +
                    "  ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        private void @__BuildControlTree(global::ASP.common_biztree_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            ((System.Web.UI.Control)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n<body scroll=\"no\">\r\n    ");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n    <script type=\"text/javascript\">\r\n    if (\"");
            __w.Write(this.chkHasSubOnlyDisplay);
            __w.Write("\" != \"none\")\r\n    {\r\n        onmodechkclick();\r\n        document.all.chkHasSub" +
                    "Only.checked = \"");
            __w.Write(this.hasSubOnly);
            __w.Write("\" == \"1\";\r\n    }\r\n    </script>\r\n</body>\r\n</html>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.common_biztree_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.common_biztree_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        public override int GetTypeHashCode() {
            return -92520182;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ASP.NETWebFormsGenerator", "2.0.0.0")]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
