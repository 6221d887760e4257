#pragma warning disable 1591

namespace ASP {
    
    public class consignreg_consignregsign_aspx : global::ConsignReg_ConsignRegSign, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;

        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public consignreg_consignregsign_aspx() {
            this.AppRelativeVirtualPath = "~/ConsignReg/ConsignRegSign.aspx";
            if ((@__initialized == false)) {
                @__stringResource = this.ReadStringResource();
                string[] __dependencies = new string[2];
                __dependencies[0] = "~/ConsignReg/ConsignRegSign.aspx";
                __dependencies[1] = "~/ConsignReg/ConsignRegSign.aspx.cs";
                @__fileDependencies = this.GetWrappedFileDependencies(__dependencies);
                @__initialized = true;
            }
        }

        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            
            #line 2 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("委托登记页"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            
            #line 1 "..\..\ConsignReg\ConsignRegSign.aspx"
                                          
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(16929, 792, false));
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            System.Web.UI.ScriptManager @__ctrl;
            
            #line 6 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.ScriptManager();
            
            #line default
            #line hidden
            this.ScriptManager1 = @__ctrl;
            
            #line 6 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "ScriptManager1";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            this.Panel1 = @__ctrl;
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Panel1";
            
            #line default
            #line hidden
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "SearchPanel";
            
            #line default
            #line hidden
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ToolTip = "单击显示/隐藏...";
            
            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17721, 666, false));
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLab_UserCNName() {
            System.Web.UI.WebControls.Label @__ctrl;
            
            #line 12 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            this.Lab_UserCNName = @__ctrl;
            
            #line 12 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 12 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Lab_UserCNName";
            
            #line default
            #line hidden
            
            #line 12 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(128D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlDlist_Post() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            
            #line 15 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            
            #line default
            #line hidden
            this.Dlist_Post = @__ctrl;
            
            #line 15 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 15 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Dlist_Post";
            
            #line default
            #line hidden
            
            #line 15 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "TEXT";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControlLinkBtn_SelectConsignUser() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            
            #line default
            #line hidden
            this.LinkBtn_SelectConsignUser = @__ctrl;
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "LinkBtn_SelectConsignUser";
            
            #line default
            #line hidden
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(96D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "selectLink";
            
            #line default
            #line hidden
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.OnClientClick = "OpenUserModelDialogs()";
            
            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("选择受托人"));
            
            #line default
            #line hidden
            
            #line 19 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Click += new System.EventHandler(this.LinkBtn_SelectConsignUser_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxt_ShowUserName() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            this.Txt_ShowUserName = @__ctrl;
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Txt_ShowUserName";
            
            #line default
            #line hidden
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(120D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "TEXT";
            
            #line default
            #line hidden
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Attributes.Add("autocomplete", "off");
            
            #line default
            #line hidden
            
            #line 21 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Enabled = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlTxt_Reason() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            this.Txt_Reason = @__ctrl;
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Txt_Reason";
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(48D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "TEXT";
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Attributes.Add("autocomplete", "off");
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(437D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Point));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();

            
            #line 28 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Value = "1";
            
            #line default
            #line hidden
            
            #line 28 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Text = "立即更新当前所有待签收工作";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();

            
            #line 29 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Value = "2";
            
            #line default
            #line hidden
            
            #line 29 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Text = "立即更新当前所有在办工作";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl1);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.ListItem @__ctrl2 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl2);
        }
        
        #line hidden
        
        #line 27 "..\..\ConsignReg\ConsignRegSign.aspx"
        
        #line default
        #line hidden
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxList @__BuildControlCBoxList_Engine() {
            System.Web.UI.WebControls.CheckBoxList @__ctrl;
            
            #line 27 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            
            #line default
            #line hidden
            this.CBoxList_Engine = @__ctrl;
            
            #line 27 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 27 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "CBoxList_Engine";
            
            #line default
            #line hidden
            this.@__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlLab_ErrMsg() {
            System.Web.UI.WebControls.Label @__ctrl;
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            this.Lab_ErrMsg = @__ctrl;
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Lab_ErrMsg";
            
            #line default
            #line hidden
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlBtn_Submit() {
            System.Web.UI.WebControls.Button @__ctrl;
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line default
            #line hidden
            this.Btn_Submit = @__ctrl;
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Btn_Submit";
            
            #line default
            #line hidden
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "ButtonCss";
            
            #line default
            #line hidden
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Text = "提  交";
            
            #line default
            #line hidden
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(24D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Click += new System.EventHandler(this.Btn_Submit_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel2() {
            System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 37 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            this.Panel2 = @__ctrl;
            
            #line 37 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 37 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Panel2";
            
            #line default
            #line hidden
            
            #line 37 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
            
            #line 37 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(283D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(18387, 801, false));
            @__parser.AddParsedSubObject(this.@__BuildControlLab_UserCNName());
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19188, 373, false));
            @__parser.AddParsedSubObject(this.@__BuildControlDlist_Post());
            
            #line 14 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("</td>\r\n                        </tr>\r\n                        <tr width=\"60%\" class=\"" +
                        "TableRowAlert\">\r\n                            <td width=\"15%\" align=\"right\" style" +
                        "=\"height: 25px\">\r\n                                "));
            
            #line default
            #line hidden
            
            #line 18 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlLinkBtn_SelectConsignUser());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            </td>\r\n                             <td style=\"widt" +
                        "h: 45%; height: 25px;\" align=\"left\">\r\n                                 "));
            
            #line default
            #line hidden
            
            #line 22 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlTxt_ShowUserName());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19561, 470, false));
            
            #line 24 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlTxt_Reason());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(20031, 662, false));
            
            #line 27 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlCBoxList_Engine());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(20693, 490, true));
            
            #line 32 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlLab_ErrMsg());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </td>\r\n                                        <td" +
                        " align=\"right\">\r\n                                            "));
            
            #line default
            #line hidden
            
            #line 35 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlBtn_Submit());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(21183, 653, true));
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.CollapsiblePanelExtender @__BuildControlCollapsiblePanelExtender2() {
            AjaxControlToolkit.CollapsiblePanelExtender @__ctrl;
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new AjaxControlToolkit.CollapsiblePanelExtender();
            
            #line default
            #line hidden
            this.CollapsiblePanelExtender2 = @__ctrl;
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "CollapsiblePanelExtender2";
            
            #line default
            #line hidden
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TargetControlID = "Panel4";
            
            #line default
            #line hidden
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ExpandControlID = "Panel3";
            
            #line default
            #line hidden
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CollapseControlID = "Panel3";
            
            #line default
            #line hidden
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Collapsed = true;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel3() {
            System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            this.Panel3 = @__ctrl;
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Panel3";
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "SearchPanel";
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(30D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ToolTip = "单击显示/隐藏...";
            
            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(21836, 686, false));
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 58 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            <span class=\"GVEmptyTemplate\">当前没有任何被拒绝或" +
                        "已提交的委托申请</span>\r\n                        "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 70 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "GVAlertRow";
            
            #line default
            #line hidden
            
            #line 70 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Wrap = true;
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 64 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            
            #line default
            #line hidden
            
            #line 64 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Font.Bold = false;
            
            #line default
            #line hidden
            
            #line 64 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 66 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "GVRow";
            
            #line default
            #line hidden
            
            #line 66 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            
            #line default
            #line hidden
            
            #line 66 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 65 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "GVHeader1";
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 62 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            
            #line default
            #line hidden
            
            #line 62 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
            
            #line default
            #line hidden
            
            #line 62 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "GVEmptyRow";
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.BoundField @__BuildControl__control14() {
            System.Web.UI.WebControls.BoundField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.BoundField();

            
            #line 75 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.DataField = "0ID";
            
            #line default
            #line hidden
            
            #line 75 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "记录编号";
            
            #line default
            #line hidden
            
            #line 75 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control17() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            
            #line 80 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 80 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 80 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "CBox_Select";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control16(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 79 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
            
            #line 80 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControl__control17());
            
            #line default
            #line hidden
            
            #line 80 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 82 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(5D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control15() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line 78 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control16), null);
            
            #line default
            #line hidden
            
            #line 78 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "<input name=\"chkAll\" type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll()\" value=\"ch" +
                "eckbox\">";
            
            #line default
            #line hidden
            this.@__BuildControl__control18(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control21() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();

            
            #line 86 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 86 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 86 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Label1";
            
            #line default
            #line hidden
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control21);
            return @__ctrl;
        }
        
        public void @__DataBinding__control21(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));

            // Databinding expression: CNUserPostName
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CNUserPostName"), global::System.Globalization.CultureInfo.CurrentCulture);
            
            @__ctrl.Text = System.Convert.ToString(this.CutString(this.Eval("CNUserPostName").ToString(), 20), global::System.Globalization.CultureInfo.CurrentCulture);
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 85 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
            
            #line 86 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControl__control21());
            
            #line default
            #line hidden
            
            #line 86 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 88 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control19() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line 84 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control20), null);
            
            #line default
            #line hidden
            
            #line 84 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "委托岗位";
            
            #line default
            #line hidden
            this.@__BuildControl__control22(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control25() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();

            
            #line 92 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 92 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 92 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Label2";
            
            #line default
            #line hidden
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control25);
            return @__ctrl;
        }
        
        public void @__DataBinding__control25(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));

            // Databinding expression: CREATEDATE
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("CREATEDATE"), global::System.Globalization.CultureInfo.CurrentCulture);
            
            @__ctrl.Text = System.Convert.ToString(this.Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}"), global::System.Globalization.CultureInfo.CurrentCulture);
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control24(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 91 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
            
            #line 92 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControl__control25());
            
            #line default
            #line hidden
            
            #line 92 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control26(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 94 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(15D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control23() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line 90 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control24), null);
            
            #line default
            #line hidden
            
            #line 90 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "申请日期";
            
            #line default
            #line hidden
            this.@__BuildControl__control26(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control29() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();

            
            #line 98 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 98 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 98 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Label3";
            
            #line default
            #line hidden
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control29);
            return @__ctrl;
        }
        
        public void @__DataBinding__control29(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));

            // Databinding expression: REASON
            @__ctrl.ToolTip = System.Convert.ToString(this.Eval("REASON"), global::System.Globalization.CultureInfo.CurrentCulture);
            
            @__ctrl.Text = System.Convert.ToString(this.CutString(this.Eval("REASON").ToString(), 36), global::System.Globalization.CultureInfo.CurrentCulture);
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control28(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 97 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
            
            #line 98 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControl__control29());
            
            #line default
            #line hidden
            
            #line 98 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control30(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 100 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(42D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control27() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line 96 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control28), null);
            
            #line default
            #line hidden
            
            #line 96 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "委托事由";
            
            #line default
            #line hidden
            this.@__BuildControl__control30(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control33() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();

            
            #line 104 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 104 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 104 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Label4";
            
            #line default
            #line hidden
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control33);
            return @__ctrl;
        }
        
        public void @__DataBinding__control33(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));

            @__ctrl.Text = System.Convert.ToString(this.TurnState(this.Eval("STATE")), global::System.Globalization.CultureInfo.CurrentCulture);
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control32(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 103 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
            
            #line 104 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControl__control33());
            
            #line default
            #line hidden
            
            #line 104 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control34(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 106 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control31() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line 102 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control32), null);
            
            #line default
            #line hidden
            
            #line 102 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "当前状态";
            
            #line default
            #line hidden
            this.@__BuildControl__control34(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control37() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();

            
            #line 110 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TemplateControl = this;
            
            #line default
            #line hidden
            
            #line 110 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 110 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Label5";
            
            #line default
            #line hidden
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control37);
            return @__ctrl;
        }
        
        public void @__DataBinding__control37(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.IDataItemContainer Container = ((System.Web.UI.IDataItemContainer)(@__ctrl.BindingContainer));

            // Databinding expression: CNReplaceName
            @__ctrl.Text = System.Convert.ToString(this.Eval("CNReplaceName"), global::System.Globalization.CultureInfo.CurrentCulture);
            
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control36(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 109 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                    "));
            
            #line default
            #line hidden
            
            #line 110 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControl__control37());
            
            #line default
            #line hidden
            
            #line 110 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control38(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            
            #line 112 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TemplateField @__BuildControl__control35() {
            System.Web.UI.WebControls.TemplateField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TemplateField();
            
            #line 108 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control36), null);
            
            #line default
            #line hidden
            
            #line 108 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.HeaderText = "受托人";
            
            #line default
            #line hidden
            this.@__BuildControl__control38(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.BoundField @__ctrl1 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl1);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl2);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.TemplateField @__ctrl3 = this.@__BuildControl__control19();
            @__ctrl.Add(@__ctrl3);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.TemplateField @__ctrl4 = this.@__BuildControl__control23();
            @__ctrl.Add(@__ctrl4);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.TemplateField @__ctrl5 = this.@__BuildControl__control27();
            @__ctrl.Add(@__ctrl5);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.TemplateField @__ctrl6 = this.@__BuildControl__control31();
            @__ctrl.Add(@__ctrl6);
            
            #line default
            #line hidden
            System.Web.UI.WebControls.TemplateField @__ctrl7 = this.@__BuildControl__control35();
            @__ctrl.Add(@__ctrl7);
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control39(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            
            #line 71 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.FirstPageText = "第一页";
            
            #line default
            #line hidden
            
            #line 71 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.LastPageText = "最后一页";
            
            #line default
            #line hidden
            
            #line 71 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Mode = System.Web.UI.WebControls.PagerButtons.NextPreviousFirstLast;
            
            #line default
            #line hidden
            
            #line 71 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.NextPageText = "下一页";
            
            #line default
            #line hidden
            
            #line 71 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.PreviousPageText = "上一页";
            
            #line default
            #line hidden
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.GridView @__BuildControlGvRefuse() {
            System.Web.UI.WebControls.GridView @__ctrl;
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.GridView();
            
            #line default
            #line hidden
            this.GvRefuse = @__ctrl;
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control7));
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "GvRefuse";
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "GVBody";
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.AllowSorting = true;
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.DataKeyNames = new string[]
                    {
                        "OID",
                        "STATE",
                        "replaceuseroid"};
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CellSpacing = 1;
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CellPadding = 3;
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.AutoGenerateColumns = false;
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.PageSize = 5;
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.AllowPaging = true;
            
            #line default
            #line hidden
            this.@__BuildControl__control8(@__ctrl.AlternatingRowStyle);
            this.@__BuildControl__control9(@__ctrl.FooterStyle);
            this.@__BuildControl__control10(@__ctrl.RowStyle);
            this.@__BuildControl__control11(@__ctrl.HeaderStyle);
            this.@__BuildControl__control12(@__ctrl.EmptyDataRowStyle);
            this.@__BuildControl__control13(@__ctrl.Columns);
            this.@__BuildControl__control39(@__ctrl.PagerSettings);
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.GvRefuse_PageIndexChanging);
            @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.GvRefuse_RowDataBound);
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlBtn_Cancle() {
            System.Web.UI.WebControls.Button @__ctrl;
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Button();
            
            #line default
            #line hidden
            this.Btn_Cancle = @__ctrl;
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Btn_Cancle";
            
            #line default
            #line hidden
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CssClass = "ButtonCss";
            
            #line default
            #line hidden
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Text = "删  除";
            
            #line default
            #line hidden
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.OnClientClick = "return CheckSelected(\'删除\')";
            
            #line default
            #line hidden
            
            #line 117 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Click += new System.EventHandler(this.Btn_Cancle_Click);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel4() {
            System.Web.UI.WebControls.Panel @__ctrl;
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.Panel();
            
            #line default
            #line hidden
            this.Panel4 = @__ctrl;
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "Panel4";
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(230D, System.Web.UI.WebControls.UnitType.Pixel);
            
            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(22522, 357, true));
            @__parser.AddParsedSubObject(this.@__BuildControlGvRefuse());
            
            #line 68 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n                <div style=\"float:left;width:100%;ma" +
                        "rgin-top:5px;margin-left:10px;\" align=\"right\">\r\n                    "));
            
            #line default
            #line hidden
            
            #line 116 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlBtn_Cancle());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(22879, 427, true));
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private AjaxControlToolkit.CollapsiblePanelExtender @__BuildControlCollapsiblePanelExtender1() {
            AjaxControlToolkit.CollapsiblePanelExtender @__ctrl;
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new AjaxControlToolkit.CollapsiblePanelExtender();
            
            #line default
            #line hidden
            this.CollapsiblePanelExtender1 = @__ctrl;
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "CollapsiblePanelExtender1";
            
            #line default
            #line hidden
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.TargetControlID = "Panel2";
            
            #line default
            #line hidden
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ExpandControlID = "Panel1";
            
            #line default
            #line hidden
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.CollapseControlID = "Panel1";
            
            #line default
            #line hidden
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.Collapsed = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidSelectValue() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            
            #line 125 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            
            #line default
            #line hidden
            this.hidSelectValue = @__ctrl;
            
            #line 125 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "hidSelectValue";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidSelcetText() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            
            #line 126 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            
            #line default
            #line hidden
            this.hidSelcetText = @__ctrl;
            
            #line 126 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "hidSelcetText";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidDepOID() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            
            #line 127 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            
            #line default
            #line hidden
            this.hidDepOID = @__ctrl;
            
            #line 127 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "hidDepOID";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidErrorUserOID() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            
            #line 128 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            
            #line default
            #line hidden
            this.hidErrorUserOID = @__ctrl;
            
            #line 128 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "hidErrorUserOID";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 4 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            this.form1 = @__ctrl;
            
            #line 4 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__ctrl.ID = "form1";
            
            #line default
            #line hidden

            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor) @__ctrl;

            
            #line 4 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 6 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlScriptManager1());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(23306, 340, false));
            
            #line 9 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlPanel1());
            
            #line default
            #line hidden
            
            #line 10 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 37 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlPanel2());
            
            #line default
            #line hidden
            
            #line 38 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            "));
            
            #line default
            #line hidden
            
            #line 49 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlCollapsiblePanelExtender2());
            
            #line default
            #line hidden
            
            #line 50 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 53 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlPanel3());
            
            #line default
            #line hidden
            
            #line 54 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 57 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlPanel4());
            
            #line default
            #line hidden
            
            #line 58 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            
            #line default
            #line hidden
            
            #line 121 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlCollapsiblePanelExtender1());
            
            #line default
            #line hidden
            
            #line 122 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        &nbsp;\r\n    \r\n    \r\n    "));
            
            #line default
            #line hidden
            
            #line 125 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlhidSelectValue());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n　  "));
            
            #line 126 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlhidSelcetText());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n　  "));
            
            #line 127 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlhidDepOID());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n　  "));
            
            #line 128 "..\..\ConsignReg\ConsignRegSign.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlhidErrorUserOID());
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n　  <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCs" +
                        "s(\"../\",\"Main.css\");\r\n        </script>\r\n    "));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(consignreg_consignregsign_aspx @__ctrl) {
            this.InitializeCulture();


            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3." +
                        "org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/19" +
                        "99/xhtml\" >\r\n"));
            
            #line 1 "..\..\ConsignReg\ConsignRegSign.aspx"
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            
            #line 4 "..\..\ConsignReg\ConsignRegSign.aspx"
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        #line hidden

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1584158658;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
