namespace ASP
{
  using System;
  using System.Data.SqlClient;
  using System.Drawing;
  using System.Web;
  using System.Web.Security;
  using System.Web.SessionState;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using System.Web.UI.HtmlControls;
  using System.Data.OleDb;
  using System.Data.Common;
  using System.Web.Routing;
  
  public class curwork_selecthandler_specifiedpostselectsingle_aspx : global::CurWork_SelectHandler_SpecifiedPostSelectSingle, System.Web.IHttpHandler {
      
      private static bool @__initialized;
      
      private static object @__stringResource;

      private static object @__fileDependencies;
      
      [System.Diagnostics.DebuggerNonUserCode()]
      public curwork_selecthandler_specifiedpostselectsingle_aspx() {
          string[] dependencies;
          ((System.Web.UI.TemplateControl)(this)).AppRelativeVirtualPath = "~/CurWork/SelectHandler/SpecifiedPostSelectSingle.aspx";
          if ((global::ASP.curwork_selecthandler_specifiedpostselectsingle_aspx.@__initialized == false)) {
              global::ASP.curwork_selecthandler_specifiedpostselectsingle_aspx.@__stringResource = ((System.Web.UI.TemplateControl)(this)).ReadStringResource();
              dependencies = new string [2];
              dependencies[0] = "~/CurWork/SelectHandler/SpecifiedPostSelectSingle.aspx";
              dependencies[1] = "~/CurWork/SelectHandler/SpecifiedPostSelectSingle.aspx.cs";
              global::ASP.curwork_selecthandler_specifiedpostselectsingle_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
              global::ASP.curwork_selecthandler_specifiedpostselectsingle_aspx.@__initialized = true;
          }
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
          System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
          @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("从指定岗位中选取处理人"));
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
          System.Web.UI.HtmlControls.HtmlLink @__ctrl;
          @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
          @__ctrl.Href = "../../CSS/Main.css";
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
          System.Web.UI.HtmlControls.HtmlHead @__ctrl;
          @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
          this.Head1 = @__ctrl;
          @__ctrl.ID = "Head1";
          System.Web.UI.HtmlControls.HtmlTitle @__ctrl2 = this.@__BuildControl__control2();
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(@__ctrl2);
          System.Web.UI.HtmlControls.HtmlLink @__ctrl3 = this.@__BuildControl__control3();
          @__parser.AddParsedSubObject(@__ctrl3);
          @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHead1));
          return @__ctrl;
      }
      
      private void __RenderHead1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
          parameterContainer.Controls[0].RenderControl(__w);
          parameterContainer.Controls[1].RenderControl(__w);
          this.WriteUTF8ResourceString(__w, 11737, 319, true);
          
        __w.Write(insbfrm);
        
          this.WriteUTF8ResourceString(__w, 12056, 909, true);
          __w.Write(global::NewAssistant.nEnableAllCovering);
          __w.Write("\" == \"1\")\r\n                coverDocBody2(\"../../\");\r\n        }\r\n    </scr" +
                  "ipt>\r\n");
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.HyperLink @__BuildControlhlActivityName() {
          System.Web.UI.WebControls.HyperLink @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.HyperLink();
          this.hlActivityName = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "hlActivityName";
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitDate() {
          System.Web.UI.WebControls.TextBox @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.TextBox();
          this.txtLimitDate = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "txtLimitDate";
          @__ctrl.CssClass = "TEXT";
          @__ctrl.Width = new System.Web.UI.WebControls.Unit(70, System.Web.UI.WebControls.UnitType.Pixel);
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "return false;");
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onClick", "ShowDateControl(this);");
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitHour() {
          System.Web.UI.WebControls.TextBox @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.TextBox();
          this.txtLimitHour = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "txtLimitHour";
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "IsNumeric(false,2,0)");
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "checkHour(23)");
          @__ctrl.CssClass = "TEXT";
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 20px");
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.Label @__BuildControllbLimitHour() {
          System.Web.UI.WebControls.Label @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.Label();
          this.lbLimitHour = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "lbLimitHour";
          @__ctrl.Text = "时";
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.TextBox @__BuildControltxtLimitMinute() {
          System.Web.UI.WebControls.TextBox @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.TextBox();
          this.txtLimitMinute = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "txtLimitMinute";
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "IsNumeric(false,2,0)");
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "checkMinute(59)");
          @__ctrl.CssClass = "TEXT";
          ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 20px");
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.Label @__BuildControllbLimitMinute() {
          System.Web.UI.WebControls.Label @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.Label();
          this.lbLimitMinute = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "lbLimitMinute";
          @__ctrl.Text = "分";
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.CheckBox @__BuildControlcbSMC() {
          System.Web.UI.WebControls.CheckBox @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.CheckBox();
          this.cbSMC = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "cbSMC";
          @__ctrl.Text = "发送手机短信提醒";
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendEmail() {
          System.Web.UI.WebControls.CheckBox @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.CheckBox();
          this.chkSendEmail = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "chkSendEmail";
          @__ctrl.Text = "发送Email提醒";
          @__ctrl.Checked = true;
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.Button @__BuildControlbtnSelOnJobUsers() {
          System.Web.UI.WebControls.Button @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.Button();
          this.btnSelOnJobUsers = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "btnSelOnJobUsers";
          @__ctrl.Text = "选中全部用户";
          @__ctrl.ToolTip = "若用户有多个岗位，只会被选取一次";
          @__ctrl.CssClass = "ButtonCss";
          @__ctrl.Click += new System.EventHandler(this.btnSelOnJobUsers_Click);
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control4(System.Web.UI.Control @__ctrl) {
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                <span class=\"GVEmptyTemplate\">无岗位用户</span>\r\n         " +
                          "                   "));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.Wrap = true;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(153)), ((int)(204)), ((int)(204)));
          @__ctrl.Font.Bold = false;
          @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(153)));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control7(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.CssClass = "GVRow";
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control8(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(232)), ((int)(244)), ((int)(255)));
          @__ctrl.BorderColor = System.Drawing.Color.White;
          @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(51)), ((int)(153)));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.CssClass = "GVHeader";
          @__ctrl.Font.Bold = true;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
          @__ctrl.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
          @__ctrl.CssClass = "GVEmptyRow";
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.DataBoundLiteralControl @__BuildControl__control14() {
          System.Web.UI.DataBoundLiteralControl @__ctrl;
          @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
          @__ctrl.TemplateControl = this;
          @__ctrl.SetStaticString(0, "\r\n                                        ");
          @__ctrl.SetStaticString(1, "\r\n                                    ");
          @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control14);
          return @__ctrl;
      }
      
      public void @__DataBind__control14(object sender, System.EventArgs e) {
          System.Web.UI.DataBoundLiteralControl Container;
          System.Web.UI.IDataItemContainer target;
          Container = ((System.Web.UI.DataBoundLiteralControl)(sender));
          target = ((System.Web.UI.IDataItemContainer)(Container.BindingContainer));
          Container.SetDataBoundString(0, System.Convert.ToString(this.GetDeptUpByPost(((long)(target.DataItem))), System.Globalization.CultureInfo.CurrentCulture));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control13(System.Web.UI.Control @__ctrl) {
          System.Web.UI.DataBoundLiteralControl @__ctrl2 = this.@__BuildControl__control14();
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(@__ctrl2);
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control15(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.Width = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Percentage);
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.TemplateField @__BuildControl__control12() {
          System.Web.UI.WebControls.TemplateField @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.TemplateField();
          @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control13), null);
          @__ctrl.HeaderText = "部门";
          this.@__BuildControl__control15(@__ctrl.ItemStyle);
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.DataBoundLiteralControl @__BuildControl__control18() {
          System.Web.UI.DataBoundLiteralControl @__ctrl;
          @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
          @__ctrl.TemplateControl = this;
          @__ctrl.SetStaticString(0, "\r\n                                        ");
          @__ctrl.SetStaticString(1, "\r\n                                    ");
          @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control18);
          return @__ctrl;
      }
      
      public void @__DataBind__control18(object sender, System.EventArgs e) {
          System.Web.UI.DataBoundLiteralControl Container;
          System.Web.UI.IDataItemContainer target;
          Container = ((System.Web.UI.DataBoundLiteralControl)(sender));
          target = ((System.Web.UI.IDataItemContainer)(Container.BindingContainer));
          Container.SetDataBoundString(0, System.Convert.ToString(this.GetPostNameByOID(((long)(target.DataItem))), System.Globalization.CultureInfo.CurrentCulture));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control17(System.Web.UI.Control @__ctrl) {
          System.Web.UI.DataBoundLiteralControl @__ctrl2 = this.@__BuildControl__control18();
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(@__ctrl2);
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control19(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.Width = new System.Web.UI.WebControls.Unit(20, System.Web.UI.WebControls.UnitType.Percentage);
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.TemplateField @__BuildControl__control16() {
          System.Web.UI.WebControls.TemplateField @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.TemplateField();
          @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control17), null);
          @__ctrl.HeaderText = "岗位";
          this.@__BuildControl__control19(@__ctrl.ItemStyle);
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.CheckBoxList @__BuildControl__control22() {
          System.Web.UI.WebControls.CheckBoxList @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
          @__ctrl.TemplateControl = this;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "cbluser";
          @__ctrl.Visible = false;
          @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control21(System.Web.UI.Control @__ctrl) {
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
          System.Web.UI.WebControls.CheckBoxList @__ctrl2 = this.@__BuildControl__control22();
          @__parser.AddParsedSubObject(@__ctrl2);
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("                                         \r\n                                   " +
                          " "));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control23(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
          @__ctrl.Width = new System.Web.UI.WebControls.Unit(50, System.Web.UI.WebControls.UnitType.Percentage);
          @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.TemplateField @__BuildControl__control20() {
          System.Web.UI.WebControls.TemplateField @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.TemplateField();
          @__ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control21), null);
          @__ctrl.HeaderText = "用户";
          this.@__BuildControl__control23(@__ctrl.ItemStyle);
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControl__control11(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
          System.Web.UI.WebControls.TemplateField @__ctrl2 = this.@__BuildControl__control12();
          @__ctrl.Add(@__ctrl2);
          System.Web.UI.WebControls.TemplateField @__ctrl3 = this.@__BuildControl__control16();
          @__ctrl.Add(@__ctrl3);
          System.Web.UI.WebControls.TemplateField @__ctrl4 = this.@__BuildControl__control20();
          @__ctrl.Add(@__ctrl4);
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.GridView @__BuildControlCtrlGrid() {
          System.Web.UI.WebControls.GridView @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.GridView();
          this.CtrlGrid = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.EmptyDataTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control4));
          @__ctrl.ID = "CtrlGrid";
          @__ctrl.AutoGenerateColumns = false;
          @__ctrl.CssClass = "GVBody";
          @__ctrl.BorderWidth = new System.Web.UI.WebControls.Unit(0, System.Web.UI.WebControls.UnitType.Pixel);
          @__ctrl.CellPadding = 3;
          @__ctrl.CellSpacing = 1;
          @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
          this.@__BuildControl__control5(@__ctrl.AlternatingRowStyle);
          this.@__BuildControl__control6(@__ctrl.FooterStyle);
          this.@__BuildControl__control7(@__ctrl.RowStyle);
          this.@__BuildControl__control8(@__ctrl.PagerStyle);
          this.@__BuildControl__control9(@__ctrl.HeaderStyle);
          this.@__BuildControl__control10(@__ctrl.EmptyDataRowStyle);
          this.@__BuildControl__control11(@__ctrl.Columns);
          @__ctrl.RowDataBound += new System.Web.UI.WebControls.GridViewRowEventHandler(this.CtrlGrid_RowDataBound);
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.ImageButton @__BuildControlbtnSubmit() {
          System.Web.UI.WebControls.ImageButton @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.ImageButton();
          this.btnSubmit = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "btnSubmit";
          @__ctrl.OnClientClick = "coverdoc()";
          @__ctrl.ImageUrl = "~/Images/CurWork/提交.gif";
          @__ctrl.Click += new System.Web.UI.ImageClickEventHandler(this.btnSubmit_Click);
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.ImageButton @__BuildControlbtnClose() {
          System.Web.UI.WebControls.ImageButton @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.ImageButton();
          this.btnClose = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "btnClose";
          @__ctrl.ImageUrl = "~/Images/CurWork/关闭2.gif";
          @__ctrl.OnClientClick = "window.close();";
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
          System.Web.UI.WebControls.Label @__ctrl;
          @__ctrl = new System.Web.UI.WebControls.Label();
          this.TipInfo = @__ctrl;
          @__ctrl.ApplyStyleSheetSkin(this);
          @__ctrl.ID = "TipInfo";
          @__ctrl.ForeColor = System.Drawing.Color.Red;
          return @__ctrl;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
          System.Web.UI.HtmlControls.HtmlForm @__ctrl;
          @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
          this.form1 = @__ctrl;
          @__ctrl.ID = "form1";
          System.Web.UI.WebControls.HyperLink @__ctrl2 = this.@__BuildControlhlActivityName();
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(@__ctrl2);
          System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControltxtLimitDate();
          @__parser.AddParsedSubObject(@__ctrl3);
          System.Web.UI.WebControls.TextBox @__ctrl4 = this.@__BuildControltxtLimitHour();
          @__parser.AddParsedSubObject(@__ctrl4);
          System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllbLimitHour();
          @__parser.AddParsedSubObject(@__ctrl5);
          System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtLimitMinute();
          @__parser.AddParsedSubObject(@__ctrl6);
          System.Web.UI.WebControls.Label @__ctrl7 = this.@__BuildControllbLimitMinute();
          @__parser.AddParsedSubObject(@__ctrl7);
          System.Web.UI.WebControls.CheckBox @__ctrl8 = this.@__BuildControlcbSMC();
          @__parser.AddParsedSubObject(@__ctrl8);
          System.Web.UI.WebControls.CheckBox @__ctrl9 = this.@__BuildControlchkSendEmail();
          @__parser.AddParsedSubObject(@__ctrl9);
          System.Web.UI.WebControls.Button @__ctrl10 = this.@__BuildControlbtnSelOnJobUsers();
          @__parser.AddParsedSubObject(@__ctrl10);
          System.Web.UI.WebControls.GridView @__ctrl11 = this.@__BuildControlCtrlGrid();
          @__parser.AddParsedSubObject(@__ctrl11);
          System.Web.UI.WebControls.ImageButton @__ctrl12 = this.@__BuildControlbtnSubmit();
          @__parser.AddParsedSubObject(@__ctrl12);
          System.Web.UI.WebControls.ImageButton @__ctrl13 = this.@__BuildControlbtnClose();
          @__parser.AddParsedSubObject(@__ctrl13);
          System.Web.UI.WebControls.Label @__ctrl14 = this.@__BuildControlTipInfo();
          @__parser.AddParsedSubObject(@__ctrl14);
          @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
          return @__ctrl;
      }
      
      private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
          __w.Write("\r\n    <table class=\"TableBody\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" s" +
                  "tyle=\"width: 100%; height: 100%\">\r\n        <tr style=\"display: ");
          __w.Write(this.actDisplay);
          __w.Write("\">\r\n            <td class=\"TableRowAlert\" style=\"height: 25px; padding-left: " +
                  "2px; padding-top: 5px;\">\r\n                <strong>下一步处理环节：</strong>\r\n" +
                  "                ");
          parameterContainer.Controls[0].RenderControl(__w);
          __w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
          if (this.issubmit) {
              this.WriteUTF8ResourceString(__w, 12965, 550, false);
              parameterContainer.Controls[1].RenderControl(__w);
              __w.Write("\r\n                            ");
              parameterContainer.Controls[2].RenderControl(__w);
              parameterContainer.Controls[3].RenderControl(__w);
              parameterContainer.Controls[4].RenderControl(__w);
              parameterContainer.Controls[5].RenderControl(__w);
              __w.Write("\r\n                     " +
                      "   </td>\r\n                        <td style=\"width: 40%;\" align=\"" +
                      "right\">\r\n                            ");
              parameterContainer.Controls[6].RenderControl(__w);
              __w.Write("\r\n                            ");
              parameterContainer.Controls[7].RenderControl(__w);
              __w.Write("                               \r\n            " +
                      "            </td>\r\n                    </tr>\r\n                </tabl" +
                      "e>\r\n            </td>\r\n        </tr>\r\n        ");
          }
          this.WriteUTF8ResourceString(__w, 13515, 310, false);
          parameterContainer.Controls[8].RenderControl(__w);
          this.WriteUTF8ResourceString(__w, 13825, 296, true);
          parameterContainer.Controls[9].RenderControl(__w);
          __w.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr class=" +
                  "\"TableRowAlert\">\r\n            <td align=\"center\" style=\"height: 25px; paddi" +
                  "ng-top: 10px;\">\r\n                ");
          parameterContainer.Controls[10].RenderControl(__w);
          __w.Write("\r\n                ");
          parameterContainer.Controls[11].RenderControl(__w);
          __w.Write("            \r\n            </td>\r\n        </tr>\r\n        <tr class=\"TableRow\">\r" +
                  "\n            <td style=\"height: 20px; padding-left: 2px;\" align=\"center\">\r\n   " +
                  "             ");
          parameterContainer.Controls[12].RenderControl(__w);
          __w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      private void @__BuildControlTree(curwork_selecthandler_specifiedpostselectsingle_aspx @__ctrl) {
          this.InitializeCulture();
          System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
          System.Web.UI.HtmlControls.HtmlHead @__ctrl2 = this.@__BuildControlHead1();
          @__parser.AddParsedSubObject(@__ctrl2);
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
          System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlform1();
          @__parser.AddParsedSubObject(@__ctrl3);
          @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      protected override void FrameworkInitialize() {
          base.FrameworkInitialize();
          this.SetStringResourcePointer(global::ASP.curwork_selecthandler_specifiedpostselectsingle_aspx.@__stringResource, 0);
          this.@__BuildControlTree(this);
          this.AddWrappedFileDependencies(global::ASP.curwork_selecthandler_specifiedpostselectsingle_aspx.@__fileDependencies);
          this.Request.ValidateInput();
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      public override int GetTypeHashCode() {
          return 2088553420;
      }
      
      [System.Diagnostics.DebuggerNonUserCode()]
      public override void ProcessRequest(System.Web.HttpContext context) {
          base.ProcessRequest(context);
      }
  }
}
