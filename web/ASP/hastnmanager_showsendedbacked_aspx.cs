/*
 * Builds the server control tree for the ~/HastnManager/ShowSendedBacked.aspx page and serves it
 * as an HTTP handler on top of the HastnManager_ShowSendedBacked base class. The constructor sets
 * the page path and, once per type, loads a shared string resource and a file dependency list into
 * static fields. FrameworkInitialize then points the page at that resource and calls
 * __BuildControlTree, which nests the head, the form, two panels and their labels and read-only
 * text boxes. It also registers the dependencies and turns on request validation. Each builder
 * stores its control in the matching base-class field, so the base class code reaches those
 * controls through its own fields.
 */
namespace ASP {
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
    using System.Drawing;


    /// <summary>
    /// Page class for one path. The base class supplies the fields that each builder assigns, and
    /// IHttpHandler lets the runtime hand requests for the page to ProcessRequest.
    /// </summary>
    public class hastnmanager_showsendedbacked_aspx : global::HastnManager_ShowSendedBacked, IHttpHandler {
        
        /// <summary>
        /// Set to true after the first constructor run. The three static fields are shared by every
        /// instance, so later pages skip reloading the resource and the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource. The resource-based literal controls read their markup
        /// from it by offset and length once FrameworkInitialize registers it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two file paths the page depends on, handed to
        /// AddWrappedFileDependencies for each instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hastnmanager_showsendedbacked_aspx() {
            string[] dependencies;
            // Set for every instance, before the static check, so each page knows its
            // application-relative path even when the static setup was already done.
            this.AppRelativeVirtualPath = "~/HastnManager/ShowSendedBacked.aspx";
            // Only the first instance runs this block. The flag is set last, so it becomes true
            // only after both static fields hold values.
            if ((global::ASP.hastnmanager_showsendedbacked_aspx.@__initialized == false)) {
                // ReadStringResource is called once. Its result is kept statically and reused by
                // all instances through SetStringResourcePointer.
                global::ASP.hastnmanager_showsendedbacked_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                // The markup file and its code file are the two entries, so the page is tied to
                // changes in either one.
                dependencies[0] = "~/HastnManager/ShowSendedBacked.aspx";
                dependencies[1] = "~/HastnManager/ShowSendedBacked.aspx.cs";
                global::ASP.hastnmanager_showsendedbacked_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hastnmanager_showsendedbacked_aspx.@__initialized = true;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("已发督办回执信息页"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            // Assigned to the base-class field before its ID and children are set, so Head1 refers
            // to this exact control once the tree exists.
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    \r\n    <script src=\"../Js/Common.js\" type=\"text/javascript\"></script>\r\n    " +
                        "<base target=\"_self\"></base>\r\n"));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.ScriptManager @__BuildControlScriptManager1() {
            global::System.Web.UI.ScriptManager @__ctrl;
            @__ctrl = new global::System.Web.UI.ScriptManager();
            this.ScriptManager1 = @__ctrl;
            @__ctrl.ID = "ScriptManager1";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.Panel1 = @__ctrl;
            // The theme skin is applied first, so the CssClass, width and height set on the
            // following lines override any values the skin supplies.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel1";
            @__ctrl.CssClass = "SearchPanelNoCursor";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(30, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            // Takes the resource slice at offset 17471 with length 701. The next slice used, in
            // Panel2, begins at 17471 + 701 = 18172, so the slices sit end to end in the resource.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17471, 701, false));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_UserCNName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_UserCNName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_UserCNName";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(183, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_UserOID() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_UserOID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_UserOID";
            @__ctrl.ForeColor = System.Drawing.Color.Purple;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(97, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_RecordOID() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_RecordOID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_RecordOID";
            @__ctrl.ForeColor = System.Drawing.Color.Purple;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(97, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_AcceptUserName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_AcceptUserName = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_AcceptUserName";
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_AcceptOID() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_AcceptOID = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_AcceptOID";
            @__ctrl.ForeColor = System.Drawing.Color.Purple;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_Title() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_Title = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_Title";
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlTxt_Content() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.Txt_Content = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Txt_Content";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(48, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(347, System.Web.UI.WebControls.UnitType.Pixel);
            // With ReadOnly set, the server ignores any posted value for Text on postback. The
            // content shown can only come from server code.
            @__ctrl.ReadOnly = true;
            global::System.Web.UI.WebControls.FontInfo @__fontInfo = @__ctrl.Font;
            string[] @__tmp = new string[1];
            @__tmp[0] = "宋体";
            // Font.Names takes an array. A one-item array makes 宋体 the only family, with no
            // fallback listed.
            @__fontInfo.Names = @__tmp;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_SendDate() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_SendDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_SendDate";
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_BackDate() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_BackDate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_BackDate";
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlTxt_LastReason() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.Txt_LastReason = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Txt_LastReason";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(48, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(349, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ReadOnly = true;
            global::System.Web.UI.WebControls.FontInfo @__fontInfo = @__ctrl.Font;
            string[] @__tmp = new string[1];
            @__tmp[0] = "宋体";
            @__fontInfo.Names = @__tmp;
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(9, System.Web.UI.WebControls.UnitType.Point));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlLab_ErrMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.Lab_ErrMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Lab_ErrMsg";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(273, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Visible = false;
            @__ctrl.ForeColor = System.Drawing.Color.Maroon;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Panel @__BuildControlPanel2() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.Panel2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel2";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(360, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(18172, 1057, false));
            // Each child is built and then added right away, so its place among the literal slices
            // fixes where it renders.
            global::System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControlLab_UserCNName();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                 "));
            global::System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControlLab_UserOID();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                 "));
            global::System.Web.UI.WebControls.Label @__ctrl3 = this.@__BuildControlLab_RecordOID();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19229, 355, false));
            global::System.Web.UI.WebControls.Label @__ctrl4 = this.@__BuildControlLab_AcceptUserName();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                 "));
            global::System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControlLab_AcceptOID();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19584, 350, false));
            global::System.Web.UI.WebControls.Label @__ctrl6 = this.@__BuildControlLab_Title();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(19934, 369, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControlTxt_Content();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(20303, 321, false));
            global::System.Web.UI.WebControls.Label @__ctrl8 = this.@__BuildControlLab_SendDate();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(20624, 638, false));
            global::System.Web.UI.WebControls.Label @__ctrl9 = this.@__BuildControlLab_BackDate();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(21262, 319, false));
            global::System.Web.UI.WebControls.TextBox @__ctrl10 = this.@__BuildControlTxt_LastReason();
            @__parser.AddParsedSubObject(@__ctrl10);
            // The third argument is the library's ASCII-only flag for a slice. It is true here and
            // for the panel's last slice, and false for the earlier ones.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(21581, 424, true));
            global::System.Web.UI.WebControls.Label @__ctrl11 = this.@__BuildControlLab_ErrMsg();
            @__parser.AddParsedSubObject(@__ctrl11);
            // Last slice in the panel. It ends at 22005 + 836 = 22841, which is where the form's
            // slice begins.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(22005, 836, true));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.ScriptManager @__ctrl1 = this.@__BuildControlScriptManager1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // This slice begins at 22841, right after Panel2's last slice, even though it renders
            // before Panel1. Resource order and page order therefore differ.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(22841, 346, false));
            global::System.Web.UI.WebControls.Panel @__ctrl2 = this.@__BuildControlPanel1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    \r\n    "));
            global::System.Web.UI.WebControls.Panel @__ctrl3 = this.@__BuildControlPanel2();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The inline script runs after both panels are in the page and calls LoadCss with a
            // relative prefix and a file name. LoadCss must already be defined by a script loaded
            // earlier, such as the head's Common.js include.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n            LoadCs" +
                        "s(\"../\",\"Main.css\");\r\n        </script>\r\n    "));
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.hastnmanager_showsendedbacked_aspx @__ctrl) {
            // Culture is set before any control is created, so culture-dependent work during
            // building sees the request's culture.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www" +
                        ".w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w" +
                        "3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closing literal. It must stay last so the body and html close after the form.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before building the tree, because the resource-based literal controls read
            // their slices through this pointer.
            this.SetStringResourcePointer(global::ASP.hastnmanager_showsendedbacked_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers, for this instance, the dependency list that the first constructor run
            // prepared.
            this.AddWrappedFileDependencies(global::ASP.hastnmanager_showsendedbacked_aspx.@__fileDependencies);
            // Turns on request validation for this page. Values read later from form fields, the
            // query string or cookies are checked, and input that looks like markup makes that
            // read throw an exception.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -664388369;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
