/*
 * Builds and renders the page at ~/custbiz/list.aspx: a head with a title, three stylesheet links
 * and script tags, and a form of filter controls, search and new buttons, and a process list
 * control. The constructor reads a string resource and a file dependency list once and keeps them
 * in static fields. FrameworkInitialize then points the page at that resource, builds the control
 * tree and registers the dependencies, in that order. Large literal markup is written as offset
 * and length slices of the resource, and these slices run back to back from the head into the
 * form. Control events go to handlers inherited from custbiz_list.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using norviNia.Utility;
    
    using System.Web.SessionState;
    
    /// <summary>
    /// Page type for the list view; it derives from custbiz_list, whose fields (rdStates, calStart,
    /// btnSearch and the rest) are filled in by the builder methods below, and it serves requests
    /// itself as an IHttpHandler.
    /// </summary>
    public class custbiz_list_aspx : custbiz_list, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor; once it is true, later instances
        /// reuse the stored resource and dependencies instead of reading them again.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Opaque handle to the page's string resource, passed to SetStringResourcePointer in
        /// FrameworkInitialize; every offset given to WriteUTF8ResourceString and
        /// CreateResourceBasedLiteralControl indexes into it.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the markup file and its code-behind, built once and added
        /// again to each page instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public custbiz_list_aspx() {
            // Set on every instance, unlike the static state below, which is only filled while
            // __initialized is false.
            this.AppRelativeVirtualPath = "~/custbiz/list.aspx";
            if ((global::ASP.custbiz_list_aspx.__initialized == false)) {
                global::ASP.custbiz_list_aspx.__stringResource = this.ReadStringResource();
                // Exactly two dependencies: the markup file and its code-behind source.
                string[] dependencies = new String[2];
                dependencies[0] = "~/custbiz/list.aspx";
                dependencies[1] = "~/custbiz/list.aspx.cs";
                global::ASP.custbiz_list_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both static values are stored, so a later instance never finds
                // the flag true with those fields unset.
                global::ASP.custbiz_list_aspx.__initialized = true;
            }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("custbz list"));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "../Css/grid.css";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "custbiz.css";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlLink __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            __ctrl.Href = "../common/msrmenu.css";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("rel", "stylesheet");
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink __ctrl2 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink __ctrl3 = this.__BuildControl__control5();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlLink __ctrl4 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__ctrl4);
            // With a render delegate set, the head renders only through __Render__control2, which
            // addresses children by index; reordering or removing an addition above shifts or
            // breaks that output.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the head contents: title and the first two stylesheets, three script tags,
        /// msrmenu.css, then three resource slices with reassignRootDeptOID and
        /// NewAssistant.n_isInECOS written between them. The slices are contiguous: 0+285=285,
        /// 285+1827=2112, 2112+1693=3805, where the form's first slice starts.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(__w);
            parameterContainer.Controls[1].RenderControl(__w);
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write(@"
    <script src=""../Js/util.js"" type=""text/javascript""></script>
    <script type=""text/javascript"" src=""../JS/xmlhttp.js""></script>
    <script src=""../curwork/wkcomm.js"" type=""text/javascript""></script>
    ");
            // msrmenu.css is written after the script tags, not in the order of the other links.
            parameterContainer.Controls[3].RenderControl(__w);
            // The last argument tells the writer whether the slice is ASCII-only; the three slices
            // pass true, false, true.
            this.WriteUTF8ResourceString(__w, 0, 285, true);
            // Written directly into the output between two resource slices, so it lands inside
            // whatever markup those slices form.
            __w.Write(this.reassignRootDeptOID);
            this.WriteUTF8ResourceString(__w, 285, 1827, false);
            __w.Write(NewAssistant.n_isInECOS);
            this.WriteUTF8ResourceString(__w, 2112, 1693, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control8() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Selected = true;
            __ctrl.Value = "0";
            __ctrl.Text = "全部";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control9() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Value = "1";
            __ctrl.Text = "运行中";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control10() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Value = "2";
            __ctrl.Text = "已暂停";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control7(System.Web.UI.WebControls.ListItemCollection __ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control8();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control9();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control10();
            __ctrl.Add(__ctrl3);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButtonList __BuildControlrdStates() {
            System.Web.UI.WebControls.RadioButtonList __ctrl;
            __ctrl = new System.Web.UI.WebControls.RadioButtonList();
            // Stored in the inherited field before any settings, so page code reads the same
            // instance that the form renders.
            this.rdStates = __ctrl;
            // The skin is applied before the explicit settings below, so ID, layout and items set
            // here take precedence over skin values.
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "rdStates";
            __ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            __ctrl.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Flow;
            this.__BuildControl__control7(__ctrl.Items);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private MSPractice.Web.UI.WebControls.MspCalendar __BuildControlcalStart() {
            MSPractice.Web.UI.WebControls.MspCalendar __ctrl;
            __ctrl = new MSPractice.Web.UI.WebControls.MspCalendar();
            this.calStart = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "calStart";
            __ctrl.AutoPosition = true;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private MSPractice.Web.UI.WebControls.MspCalendar __BuildControlcalEnd() {
            MSPractice.Web.UI.WebControls.MspCalendar __ctrl;
            __ctrl = new MSPractice.Web.UI.WebControls.MspCalendar();
            this.calEnd = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "calEnd";
            __ctrl.AutoPosition = true;
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control12() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Value = "-1";
            __ctrl.Selected = true;
            __ctrl.Text = "全部";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control13() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Value = "0";
            __ctrl.Text = "一般";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control14() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Value = "1";
            __ctrl.Text = "紧急";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control15() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Value = "2";
            __ctrl.Text = "非常紧急";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control11(System.Web.UI.WebControls.ListItemCollection __ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control12();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control13();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control14();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control15();
            __ctrl.Add(__ctrl4);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList __BuildControlddlWorkImportance() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlWorkImportance = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ddlWorkImportance";
            // Fixes the drop-down font at 9 points, as ddlBizCols does below.
            __ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            this.__BuildControl__control11(__ctrl.Items);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnSearch() {
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            this.btnSearch = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "btnSearch";
            __ctrl.CssClass = "imgbtn";
            __ctrl.Text = "查 询";
            __ctrl.Click += new System.EventHandler(this.btnSearch_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnNew() {
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            this.btnNew = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "btnNew";
            __ctrl.CssClass = "imgbtn";
            __ctrl.Text = "新 建";
            __ctrl.Click += new System.EventHandler(this.btnNew_Click);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList __BuildControlddlBizCols() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlBizCols = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "ddlBizCols";
            __ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            return __ctrl;
        }
        
        /// <summary>
        /// Free-text search box styled with the inputbox CSS class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtSearchText() {
            System.Web.UI.WebControls.TextBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSearchText = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "txtSearchText";
            __ctrl.CssClass = "inputbox";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlchkMine() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            this.chkMine = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            __ctrl.ID = "chkMine";
            __ctrl.Text = "只列出我待办的";
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private Controls.CustBizProcessListControl __BuildControlbzProcListCtrl() {
            Controls.CustBizProcessListControl __ctrl;
            __ctrl = new Controls.CustBizProcessListControl();
            this.bzProcListCtrl = __ctrl;
            __ctrl.ID = "bzProcListCtrl";
            __ctrl.UISource = "qksearch";
            __ctrl.PagerClick += new System.EventHandler(this.bzProcListCtrl_PagerClick);
            __ctrl.Export += new System.EventHandler(this.bzProcListCtrl_Export);
            __ctrl.Changed += new System.EventHandler(this.bzProcListCtrl_Changed);
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = __ctrl;
            __ctrl.ID = "form1";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Resource slices in the form continue from the head: 3805+1419=5224, 5224+389=5613,
            // 5613+325=5938, 5938+470=6408.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(3805, 1419, true));
            System.Web.UI.WebControls.RadioButtonList __ctrl1 = this.__BuildControlrdStates();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            &nbsp;&nbsp;发起日起从：\r\n                                        </div>\r\n                                        <div style=\"float: left; font-size: 9pt;\">\r\n                                            "));
            MSPractice.Web.UI.WebControls.MspCalendar __ctrl2 = this.__BuildControlcalStart();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5224, 389, false));
            MSPractice.Web.UI.WebControls.MspCalendar __ctrl3 = this.__BuildControlcalEnd();
            __parser.AddParsedSubObject(__ctrl3);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        </div>\r\n                                        <div style=\"float: left; font-size: 9pt;\">\r\n                                            &nbsp;&nbsp;紧急程度："));
            System.Web.UI.WebControls.DropDownList __ctrl4 = this.__BuildControlddlWorkImportance();
            __parser.AddParsedSubObject(__ctrl4);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            &nbsp;"));
            System.Web.UI.WebControls.Button __ctrl5 = this.__BuildControlbtnSearch();
            __parser.AddParsedSubObject(__ctrl5);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                            &nbsp;"));
            System.Web.UI.WebControls.Button __ctrl6 = this.__BuildControlbtnNew();
            __parser.AddParsedSubObject(__ctrl6);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5613, 325, false));
            System.Web.UI.WebControls.DropDownList __ctrl7 = this.__BuildControlddlBizCols();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.TextBox __ctrl8 = this.__BuildControltxtSearchText();
            __parser.AddParsedSubObject(__ctrl8);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                        "));
            System.Web.UI.WebControls.CheckBox __ctrl9 = this.__BuildControlchkMine();
            __parser.AddParsedSubObject(__ctrl9);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(5938, 470, true));
            Controls.CustBizProcessListControl __ctrl10 = this.__BuildControlbzProcListCtrl();
            __parser.AddParsedSubObject(__ctrl10);
            // The closing markup calls layoutDivs() after all form content, so the browser has
            // already parsed every element before the script runs.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <script type=\"text/javascript\">layoutDivs();</script>\r\n    "));
            return __ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(custbiz_list_aspx __ctrl) {
            // Culture is set before any control is created, so controls built below see the
            // request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.custbiz_list_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.custbiz_list_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed value returned for every instance of this page type.
            return 2013351820;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
