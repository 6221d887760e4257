/*
 * Builds and renders the custbizdata/st.aspx statistics page. The head's render delegate writes
 * the title, a stylesheet and an inline script. The form holds year and month lists, two
 * calendars, a column list, a search box and three buttons. The constructor loads the static
 * string resource and file dependencies once, and FrameworkInitialize uses them for each instance.
 * Both render methods interleave resource text, literal strings and base-class values such as
 * tempOID, stm, etm, tbName and dsHtmlString, and they render children by index, so their order
 * must match the order in which the build methods add those children. btnOK and btnSave have
 * server Click handlers; btnDownload's client script cancels its own postback.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// custbizdata_st_aspx 的源代码
    /// </summary>
    public class custbizdata_st_aspx : global::custbizdata_st, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first instance fills the two static fields below; later instances skip
        /// loading them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read once per type. The head and form render methods copy slices of it
        /// to the output, so it must be pointed at before rendering.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped paths of the markup and code file, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initialize 方法
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public custbizdata_st_aspx() {
            // Set on every construction; only the block below is guarded by the static flag.
            this.AppRelativeVirtualPath = "~/custbizdata/st.aspx";
            if ((global::ASP.custbizdata_st_aspx.@__initialized == false)) {
                global::ASP.custbizdata_st_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/custbizdata/st.aspx";
                dependencies[1] = "~/custbizdata/st.aspx.cs";
                global::ASP.custbizdata_st_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.custbizdata_st_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("执行统计"));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // With a render delegate set, the head's output comes from __Render__control2 rather
            // than default child rendering, so its children appear only where that method renders
            // them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        private void @__Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Index 0 is the title and index 1 the stylesheet link, matching the add order above;
            // inserting a child before them would shift both indices.
            parameterContainer.Controls[0].RenderControl(__w);
            parameterContainer.Controls[1].RenderControl(__w);
            this.WriteUTF8ResourceString(@__w, 0, 291, true);
      // Writes NewAssistant.nEnableAllCovering inside a quoted script comparison; when it equals
      // "1", the script function ending here calls coverDocBody2("../") and then returns true.
      __w.Write(global::NewAssistant.nEnableAllCovering);
      // ondl builds the download URL from three page values and appends &utf8=1 when Alt is held;
      // it returns false, which cancels the download button's postback.
      __w.Write("\" == \"1\")\r\n                coverDocBody2(\"../\");\r\n            return true;\r\n        }\r\n        function ondl(){\r\n            var altpressed = false;\r\n            if (event)\r\n                altpressed = event.altKey;\r\n            var url=\'dlst.aspx?o=");
 // Example: with tempOID 7, ticks 100 and dlTitle a, url becomes
 // dlst.aspx?o=7&ticks=100&dltitle=a, gains &utf8=1 if Alt is down, and the utilfrm frame is then
 // loaded from apptstourl(url).
 __w.Write(tempOID); 
      __w.Write("&ticks=");
 __w.Write(ticks); 
      __w.Write("&dltitle=");
 __w.Write(dlTitle); 
      __w.Write("\';\r\n            if (altpressed)\r\n                url += \'&utf8=1\';\r\n            document.all.utilfrm.src = apptstourl(url);\r\n            return false;\r\n        }\r\n        var stm=\'");
 // stm, etm and tbName are written as-is inside single-quoted script strings, and lstmoreFilter
 // inside a double-quoted one.
 __w.Write(stm); 
      __w.Write("\';\r\n        var etm=\'");
 __w.Write(etm); 
      __w.Write("\';\r\n        var tbname=\'");
 __w.Write(tbName); 
      __w.Write("\';\r\n        var lstmoreFilter=\"");
 __w.Write(lstmoreFilter); 
      // A second resource slice continues the inline script after lstmoreFilter, up to a
      // comparison that the value below completes.
      this.WriteUTF8ResourceString(@__w, 291, 963, false);
      // When NewAssistant.n_isInECOS is "1", &ecoswinstate=1 is appended to the URL, which then
      // opens in a new window.
      __w.Write(global::NewAssistant.n_isInECOS);
      __w.Write("\" == \"1\")\r\n                url += \'&ecoswinstate=1\';\r\n            window.open(url, \'_blank\');\r\n        }\r\n    </script>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbSelTip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbSelTip = @__ctrl;
            // Each control applies the theme skin before its own properties are set, so properties
            // set afterward win over skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbSelTip";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlYear() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlYear = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlYear";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlMonth() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlMonth = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlMonth";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private MSPractice.Web.UI.WebControls.MspCalendar @__BuildControlcalStart() {
            MSPractice.Web.UI.WebControls.MspCalendar @__ctrl;
            @__ctrl = new MSPractice.Web.UI.WebControls.MspCalendar();
            this.calStart = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "calStart";
            @__ctrl.AutoPosition = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbCal() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lbCal = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbCal";
            @__ctrl.Text = "至";
            // The 9-point font and the separator text are fixed here rather than in the skin.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Point));
            // lbCal starts hidden; while Visible is false, rendering it at index 4 writes nothing,
            // so the separator between the two calendars shows only if other code makes it
            // visible.
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private MSPractice.Web.UI.WebControls.MspCalendar @__BuildControlcalEnd() {
            MSPractice.Web.UI.WebControls.MspCalendar @__ctrl;
            @__ctrl = new MSPractice.Web.UI.WebControls.MspCalendar();
            this.calEnd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "calEnd";
            @__ctrl.AutoPosition = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlBizCols() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlBizCols = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlBizCols";
            // Same 9-point font as lbCal, applied after the skin.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9D, System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSearchText() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSearchText = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtSearchText";
            @__ctrl.CssClass = "inputbox";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.ID = "btnOK";
            @__ctrl.Text = "统 计";
            // onok must return true for the postback to reach btnOK_Click; a false return stops
            // the submit.
            @__ctrl.OnClientClick = "return onok()";
            @__ctrl.Click += new System.EventHandler(this.btnOK_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSave = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.ID = "btnSave";
            @__ctrl.Text = "保 存";
            // confirm returns false when the user cancels, which suppresses the postback to
            // btnSave_Click.
            @__ctrl.OnClientClick = "return confirm(\'确定要保存吗？\')";
            @__ctrl.Click += new System.EventHandler(this.btnSave_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnDownload() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDownload = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "imgbtn";
            @__ctrl.ID = "btnDownload";
            @__ctrl.Text = "下 载";
            // No server Click handler is attached, and ondl always returns false, so this button
            // never submits the form; the download goes through the utilfrm frame instead.
            @__ctrl.OnClientClick = "return ondl()";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Form children are added as indices 0 to 10: lbSelTip, ddlYear, ddlMonth, calStart,
            // lbCal, calEnd, ddlBizCols, txtSearchText, btnOK, btnSave, btnDownload. __Renderform1
            // depends on these positions.
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllbSelTip();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.DropDownList @__ctrl2 = this.@__BuildControlddlYear();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.DropDownList @__ctrl3 = this.@__BuildControlddlMonth();
            @__parser.AddParsedSubObject(@__ctrl3);
            MSPractice.Web.UI.WebControls.MspCalendar @__ctrl4 = this.@__BuildControlcalStart();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControllbCal();
            @__parser.AddParsedSubObject(@__ctrl5);
            MSPractice.Web.UI.WebControls.MspCalendar @__ctrl6 = this.@__BuildControlcalEnd();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.DropDownList @__ctrl7 = this.@__BuildControlddlBizCols();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TextBox @__ctrl8 = this.@__BuildControltxtSearchText();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.Button @__ctrl9 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.Button @__ctrl10 = this.@__BuildControlbtnSave();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.Button @__ctrl11 = this.@__BuildControlbtnDownload();
            @__parser.AddParsedSubObject(@__ctrl11);
            // From here on the form renders through __Renderform1, which writes the surrounding
            // markup and places each child by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Opening resource markup is written first; then lbSelTip (index 0) renders in its own
            // div.
            this.WriteUTF8ResourceString(@__w, 1254, 859, true);
            parameterContainer.Controls[0].RenderControl(__w);
   __w.Write("\r\n                                        </div>\r\n                                        <div style=\"float: left\">\r\n                                            ");
            // The year and month lists (indices 1 and 2) render back to back inside one floated
            // div.
            parameterContainer.Controls[1].RenderControl(__w);
            parameterContainer.Controls[2].RenderControl(__w);
      __w.Write("\r\n                                        </div>\r\n                                        <div style=\"float: left\">\r\n                                            ");
            // calStart, lbCal and calEnd (indices 3 to 5) each get their own floated div,
            // separated by the same literal.
            parameterContainer.Controls[3].RenderControl(__w);
      __w.Write("\r\n                                        </div>\r\n                                        <div style=\"float: left\">\r\n                                            ");
            parameterContainer.Controls[4].RenderControl(__w);
      __w.Write("\r\n                                        </div>\r\n                                        <div style=\"float: left\">\r\n                                            ");
            parameterContainer.Controls[5].RenderControl(__w);
            this.WriteUTF8ResourceString(@__w, 2113, 392, false);
            // The column list and search box (indices 6 and 7) render adjacent, and the three
            // buttons (8 to 10) follow, each preceded by a line break and indentation.
            parameterContainer.Controls[6].RenderControl(__w);
            parameterContainer.Controls[7].RenderControl(__w);
      __w.Write("\r\n                                            ");
            parameterContainer.Controls[8].RenderControl(__w);
      __w.Write("\r\n                                            ");
            parameterContainer.Controls[9].RenderControl(__w);
      __w.Write("\r\n                                            ");
            parameterContainer.Controls[10].RenderControl(__w);
            this.WriteUTF8ResourceString(@__w, 2505, 726, true);
      // Writes the base-class string dsHtmlString directly into the form between two resource
      // blocks, so its content is emitted as markup.
      __w.Write( dsHtmlString );
            this.WriteUTF8ResourceString(@__w, 3231, 388, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(custbizdata_st_aspx @__ctrl) {
            // Culture is set before any control is constructed, so the controls built below see
            // it.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must precede building and rendering, because the render methods write slices of this
            // resource starting at offset 0.
            this.SetStringResourcePointer(global::ASP.custbizdata_st_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.custbizdata_st_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a constant, so every instance of this page type reports the same hash.
            return -1646665738;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
