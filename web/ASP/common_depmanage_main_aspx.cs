/*
 * Builds and renders the department-management page at ~/Common/DepManage/Main.aspx as a subclass
 * of DepManage_Main, which supplies the control fields, the click handlers and the subdep,
 * subpost, subuser and subgroup values used during rendering. When the runtime calls
 * FrameworkInitialize, the shared string resource is attached first. __BuildControlTree then
 * assembles the head and the form from the per-control builder methods, and each builder also
 * stores its control in the matching base-class field. Rendering of the form's contents is handed
 * to __Renderform1, which interleaves resource text and literal markup with the form's children by
 * position, so builder order and render indices must stay in step. Static fields filled by the
 * first constructed instance are reused by every later instance.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Configuration;
    using System.Web.Hosting;
    using System.Web.Management;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page already serves requests through its own IHttpHandler implementation, and ProcessRequest
    /// below only forwards to it, so all request handling, events and rendering come from the base
    /// classes plus the builders in this class.
    /// </summary>
    public class common_depmanage_main_aspx : global::DepManage_Main, System.Web.IHttpHandler {
        
        /// <summary>
        /// Starts false and is set true at the end of the first constructor run. While it is false,
        /// each new instance rereads __stringResource and rebuilds __fileDependencies. Once it is
        /// true, every instance reuses the stored values.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Opaque handle returned by ReadStringResource and passed to SetStringResourcePointer at
        /// offset 0. Every offset and length pair given to CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString indexes into this one resource. Changing the resource layout
        /// therefore means changing all of those pairs together.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the three-file list built in the constructor. It is added to each
        /// instance in FrameworkInitialize, so the runtime associates those files with this page.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// A new instance serves each request. The virtual path is assigned on every instance
        /// because it is per-object state, while the static setup runs only until __initialized
        /// becomes true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public common_depmanage_main_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Common/DepManage/Main.aspx";
            if ((common_depmanage_main_aspx.__initialized == false)) {
                // The resource must be read before any control tree is built. FrameworkInitialize
                // points the page at it before __BuildControlTree calls
                // CreateResourceBasedLiteralControl, which reads from it by offset.
                common_depmanage_main_aspx.__stringResource = this.ReadStringResource();
                // The dependency set has exactly three entries: the markup file, its code-behind
                // and the department script. The array size must grow if an entry is added.
                dependencies = new string[3];
                dependencies[0] = "~/Common/DepManage/Main.aspx";
                dependencies[1] = "~/Common/DepManage/Main.aspx.cs";
                dependencies[2] = "~/JS/ENG_DEPARTMENT.js";
                common_depmanage_main_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after both statics are assigned, so it never turns true
                // while either of them is still unset.
                common_depmanage_main_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the page title, whose only child is one fixed literal. __BuildControlHead1 adds
        /// it as the first child of the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet link. The Href is relative to the page's folder, so from
        /// ~/Common/DepManage/Main.aspx the two ".." steps climb to the application root and load
        /// ~/Css/Main.css. A page moved to a different folder depth would need a different relative
        /// path. The type and rel attributes are set as plain attributes through
        /// IAttributeAccessor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head and stores it in Head1. Children are added in document order: the title,
        /// the stylesheet link, a literal that opens a script element, then two stretches of the
        /// string resource addressed by offset and length. Only the second stretch is flagged
        /// ASCII-only, so the first may contain non-ASCII text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlTitle __ctrl2;
            __ctrl2 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlLink __ctrl3;
            __ctrl3 = this.__BuildControl__control3();
            @__parser.AddParsedSubObject(__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n    <script language=\"javascript\" type=\"text/javascript\">\r\n       "));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(7763, 4209, false));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(11972, 828, true));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the navigation label holding a fixed section caption. ApplyStyleSheetSkin runs
        /// before the property assignments, so ID, Text and any other property set afterwards
        /// override values from a stylesheet-theme skin. Every builder below that calls
        /// ApplyStyleSheetSkin keeps this order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControllblNavigate() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNavigate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNavigate";
            @__ctrl.Text = "机构管理";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the add-child-department button, stores it in btnAddSubDept and wires its Click
        /// to btnAddSubDept_Click. That handler runs on the postback this button triggers. The
        /// toolbar builders through btnShowUser follow the same pattern and share the
        /// ButtonCssTopMuch class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnAddSubDept() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAddSubDept = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddSubDept";
            @__ctrl.Text = "添加下级机构";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Click += new System.EventHandler(this.btnAddSubDept_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Add-sibling-department button. Same shape as the one above, with its Click routed to
        /// btnAddSameLevelDep_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnAddSameLevelDep() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAddSameLevelDep = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddSameLevelDep";
            @__ctrl.Text = "添加同级机构";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Click += new System.EventHandler(this.btnAddSameLevelDep_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the delete button. Its client handler shows a confirm dialog and returns the
        /// user's answer. A false return cancels the submit, so btnDelete_Click runs on the server
        /// only after the user confirms.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnDelete() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnDelete = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnDelete";
            @__ctrl.Text = "删除当前机构";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.OnClientClick = "javascript:return confirm(\'您确认要删除吗?\');";
            @__ctrl.Click += new System.EventHandler(this.btnDelete_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Toolbar button for reordering subordinate departments, with its Click routed to
        /// btnModifyOrder_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnModifyOrder() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnModifyOrder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnModifyOrder";
            @__ctrl.Text = "调整下属机构顺序";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Click += new System.EventHandler(this.btnModifyOrder_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Toolbar button for adding a work group, with its Click routed to btnAddWorkGroup_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnAddWorkGroup() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnAddWorkGroup = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnAddWorkGroup";
            @__ctrl.Text = "添加工作组";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Click += new System.EventHandler(this.btnAddWorkGroup_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Toolbar button for viewing posts, with its Click routed to btnShowPost_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnShowPost() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnShowPost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnShowPost";
            @__ctrl.Text = "查看岗位";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Click += new System.EventHandler(this.btnShowPost_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Last toolbar button, for viewing users, with its Click routed to btnShowUser_Click. It
        /// becomes child 7 of the form, the last one __Renderform1 writes before switching to
        /// resource text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnShowUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnShowUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnShowUser";
            @__ctrl.Text = "查看用户";
            @__ctrl.CssClass = "ButtonCssTopMuch";
            @__ctrl.Click += new System.EventHandler(this.btnShowUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the code box. MaxLength 30 is rendered as the input's maxlength attribute, so the
        /// browser stops input at 30 characters; the server still receives whatever is posted. The
        /// tooltip text repeats the limit. All single-line fields share the TEXT class and a
        /// 395-pixel width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtCode() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtCode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtCode";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度30字符";
            @__ctrl.MaxLength = 30;
            return @__ctrl;
        }
        
        /// <summary>
        /// Short-name box limited to 64 characters. __Renderform1 writes a red asterisk right after
        /// it (child 9), marking it as required on screen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtShortname() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtShortname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtShortname";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度64字符";
            @__ctrl.MaxLength = 64;
            return @__ctrl;
        }
        
        /// <summary>
        /// Long-name box limited to 200 characters. It is child 10, also followed by a red asterisk
        /// in __Renderform1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtLongname() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtLongname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtLongname";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the anchor whose href calls the client function SelDep with the string
        /// 'selTxtParentoid'. That string must equal the rendered id of the parent box. It does,
        /// because no naming container between the page and the box prefixes its ID, so renaming
        /// the box's ID requires the same change here. The anchor's visible text is a fixed blue
        /// span.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlAnchor __BuildControllink1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();
            this.link1 = @__ctrl;
            @__ctrl.HRef = "javascript:SelDep(\'selTxtParentoid\')";
            @__ctrl.ID = "link1";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<span style=\"color: blue\"\r\n                        id=\"SPAN1\">所属机构:</span>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the parent-department display box, read-only and filled grey (RGB 224, 224, 224).
        /// A ReadOnly TextBox does not load its posted value on postback, so text placed into it on
        /// the client does not reach the server through this control. The hidden
        /// selTxtParentoidValue field that follows is posted and loaded like any other field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlselTxtParentoid() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.selTxtParentoid = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "selTxtParentoid";
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            @__ctrl.CssClass = "TEXT";
            @__ctrl.ReadOnly = true;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field rendered beside the parent box. It has no initial Value here, and whatever
        /// value it holds round-trips through each postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlselTxtParentoidValue() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.selTxtParentoidValue = @__ctrl;
            @__ctrl.ID = "selTxtParentoidValue";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field for the current department. It starts empty and keeps any value set on it
        /// across postbacks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HiddenField __BuildControlhidCurDepoid() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.hidCurDepoid = @__ctrl;
            @__ctrl.ID = "hidCurDepoid";
            return @__ctrl;
        }
        
        /// <summary>
        /// Each of the list-item builders here sets only Text. With Value left unset,
        /// ListItem.Value returns Text, so for example choosing the first entry makes
        /// drpType.SelectedValue equal to its label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "分公司";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "公司机关处室";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "机关附属单位";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "采油厂";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "采气厂";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "公司相关单位";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "科室";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "作业区";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control13() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "其它";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the nine type entries in a fixed order into the collection passed in. With no
        /// explicit selection, a DropDownList selects index 0, so the first entry is what the user
        /// sees and what posts back by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControl__control4(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1;
            __ctrl1 = this.__BuildControl__control5();
            @__ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2;
            __ctrl2 = this.__BuildControl__control6();
            @__ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3;
            __ctrl3 = this.__BuildControl__control7();
            @__ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4;
            __ctrl4 = this.__BuildControl__control8();
            @__ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5;
            __ctrl5 = this.__BuildControl__control9();
            @__ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.ListItem __ctrl6;
            __ctrl6 = this.__BuildControl__control10();
            @__ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.ListItem __ctrl7;
            __ctrl7 = this.__BuildControl__control11();
            @__ctrl.Add(__ctrl7);
            System.Web.UI.WebControls.ListItem __ctrl8;
            __ctrl8 = this.__BuildControl__control12();
            @__ctrl.Add(__ctrl8);
            System.Web.UI.WebControls.ListItem __ctrl9;
            __ctrl9 = this.__BuildControl__control13();
            @__ctrl.Add(__ctrl9);
        }
        
        /// <summary>
        /// Builds the type list, stores it in drpType, applies styling, then fills Items through
        /// __BuildControl__control4. It is the only list control on the form and becomes child 15.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList __BuildControldrpType() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.drpType = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "drpType";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            this.__BuildControl__control4(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Address box limited to 200 characters. It is child 16 and is rendered under its own
        /// label row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtAddress() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtAddress = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtAddress";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            return @__ctrl;
        }
        
        /// <summary>
        /// Postal-code box limited to 6 characters, both by maxlength and by the tooltip text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtZip() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtZip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtZip";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度6字符";
            @__ctrl.MaxLength = 6;
            return @__ctrl;
        }
        
        /// <summary>
        /// Contact box limited to 100 characters, child 18 of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtContact() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtContact = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtContact";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度100字符";
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Memo field, rendered as a multi-line textarea because of TextMode. It uses the
        /// "textarea" CSS class instead of TEXT but keeps the same 395-pixel width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControltxtMemo() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtMemo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtMemo";
            @__ctrl.ReadOnly = false;
            @__ctrl.CssClass = "textarea";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(395D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ToolTip = "文本，长度200字符";
            @__ctrl.MaxLength = 200;
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the update button. Its client handler returns CheckData's result, and a false
        /// result stops the submit, so btnUpdate_Click runs only after the client check passes. It
        /// uses ButtonCss with a fixed 60×22 pixel size, unlike the toolbar buttons.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnUpdate() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnUpdate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnUpdate";
            @__ctrl.Text = "更 新";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.OnClientClick = "javascript:return CheckData()";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(22D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.btnUpdate_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the red message label at 80 percent width and stores it in TipInfo. It has no
        /// initial text, so it renders empty until the base class assigns one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label __BuildControlTipInfo() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.TipInfo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1 and adds exactly 22 children. Because the form renders through a delegate,
        /// the markup between fields is not added as literal controls, and each child's position
        /// here is the index __Renderform1 uses. The positions are: 0 label, 1–7 toolbar buttons,
        /// 8–10 code and name boxes, 11 anchor, 12 parent box, 13–14 hidden fields, 15 type list,
        /// 16–19 address, zip, contact and memo, 20 update button, 21 tip label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Pressing Enter in a field of this form acts as a click on btnUpdate, so it goes
            // through the same client check and the btnUpdate_Click handler.
            @__ctrl.DefaultButton = "btnUpdate";
            System.Web.UI.WebControls.Label __ctrl1;
            __ctrl1 = this.__BuildControllblNavigate();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Button __ctrl2;
            __ctrl2 = this.__BuildControlbtnAddSubDept();
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.Button __ctrl3;
            __ctrl3 = this.__BuildControlbtnAddSameLevelDep();
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlbtnDelete();
            @__parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.Button __ctrl5;
            __ctrl5 = this.__BuildControlbtnModifyOrder();
            @__parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.Button __ctrl6;
            __ctrl6 = this.__BuildControlbtnAddWorkGroup();
            @__parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.Button __ctrl7;
            __ctrl7 = this.__BuildControlbtnShowPost();
            @__parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.WebControls.Button __ctrl8;
            __ctrl8 = this.__BuildControlbtnShowUser();
            @__parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.WebControls.TextBox __ctrl9;
            __ctrl9 = this.__BuildControltxtCode();
            @__parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.TextBox __ctrl10;
            __ctrl10 = this.__BuildControltxtShortname();
            @__parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.WebControls.TextBox __ctrl11;
            __ctrl11 = this.__BuildControltxtLongname();
            @__parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.HtmlControls.HtmlAnchor __ctrl12;
            __ctrl12 = this.__BuildControllink1();
            @__parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.WebControls.TextBox __ctrl13;
            __ctrl13 = this.__BuildControlselTxtParentoid();
            @__parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.WebControls.HiddenField __ctrl14;
            __ctrl14 = this.__BuildControlselTxtParentoidValue();
            @__parser.AddParsedSubObject(__ctrl14);
            System.Web.UI.WebControls.HiddenField __ctrl15;
            __ctrl15 = this.__BuildControlhidCurDepoid();
            @__parser.AddParsedSubObject(__ctrl15);
            System.Web.UI.WebControls.DropDownList __ctrl16;
            __ctrl16 = this.__BuildControldrpType();
            @__parser.AddParsedSubObject(__ctrl16);
            System.Web.UI.WebControls.TextBox __ctrl17;
            __ctrl17 = this.__BuildControltxtAddress();
            @__parser.AddParsedSubObject(__ctrl17);
            System.Web.UI.WebControls.TextBox __ctrl18;
            __ctrl18 = this.__BuildControltxtZip();
            @__parser.AddParsedSubObject(__ctrl18);
            System.Web.UI.WebControls.TextBox __ctrl19;
            __ctrl19 = this.__BuildControltxtContact();
            @__parser.AddParsedSubObject(__ctrl19);
            System.Web.UI.WebControls.TextBox __ctrl20;
            __ctrl20 = this.__BuildControltxtMemo();
            @__parser.AddParsedSubObject(__ctrl20);
            System.Web.UI.WebControls.Button __ctrl21;
            __ctrl21 = this.__BuildControlbtnUpdate();
            @__parser.AddParsedSubObject(__ctrl21);
            System.Web.UI.WebControls.Label __ctrl22;
            __ctrl22 = this.__BuildControlTipInfo();
            @__parser.AddParsedSubObject(__ctrl22);
            // The delegate replaces the form's normal child rendering. A control added above but
            // not indexed in __Renderform1 therefore never appears in the output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner HTML: resource text and literal table markup, with children
        /// fetched by index from parameterContainer, which is form1. Inserting, removing or
        /// reordering a child in __BuildControlform1 shifts every later index and places controls
        /// in the wrong table cells. An index past the last child throws.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The first resource stretch comes before the navigation label. All seven toolbar
            // buttons (1–7) are then written back to back inside one right-aligned cell.
            this.WriteUTF8ResourceString(@__w, 12800, 1052, false);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n                <td align=\"right\">\r\n                    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            parameterContainer.Controls[2].RenderControl(@__w);
            parameterContainer.Controls[3].RenderControl(@__w);
            parameterContainer.Controls[4].RenderControl(@__w);
            parameterContainer.Controls[5].RenderControl(@__w);
            parameterContainer.Controls[6].RenderControl(@__w);
            parameterContainer.Controls[7].RenderControl(@__w);
            // Resource text sits between the toolbar and the code box (child 8), so the table row
            // that holds the code field starts inside the resource.
            this.WriteUTF8ResourceString(@__w, 13852, 370, false);
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    部门简称:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[9].RenderControl(@__w);
            // The red asterisk markup directly after the short-name box is the only required
            // marker for that field; the long-name row below repeats the same markup.
            @__w.Write("<span style=\"color: #ff3333\">*</span></td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    部门全称:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[10].RenderControl(@__w);
            // The label cell for the parent-department row carries the anchor (child 11), so
            // clicking the caption opens the selector.
            @__w.Write("<span style=\"color: #ff3333\">*</span>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\" id=\"TD1\">\r\n                    ");
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[12].RenderControl(@__w);
            // The parent box and both hidden fields (12, 13, 14) share one cell, separated only by
            // whitespace literals.
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("\r\n                    ");
            parameterContainer.Controls[14].RenderControl(@__w);
            // A resource stretch separates the hidden fields from the type list. The row that
            // holds drpType opens inside that stretch.
            this.WriteUTF8ResourceString(@__w, 14222, 274, false);
            parameterContainer.Controls[15].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    地址:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    邮编:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[17].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    联系方式:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[18].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td width=\"20%\" align=\"right\">\r\n                    备注:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[19].RenderControl(@__w);
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td width=\"20%\" align=\"right\">\r\n                </td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            // The update button (20) sits alone in the right cell of a row whose left cell is
            // empty.
            parameterContainer.Controls[20].RenderControl(@__w);
            @__w.Write("</td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td align=\"right\">\r\n                    操作提示:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");
            parameterContainer.Controls[21].RenderControl(@__w);
            // The tail alternates resource text with the base-class values subdep, subpost,
            // subuser and subgroup. HtmlTextWriter.Write writes them as-is, without HTML encoding.
            // They are read while rendering, so they must be assigned before the render phase.
            this.WriteUTF8ResourceString(@__w, 14496, 885, false);
            @__w.Write(subdep);
            this.WriteUTF8ResourceString(@__w, 15381, 513, false);
            @__w.Write(subpost);
            this.WriteUTF8ResourceString(@__w, 15894, 513, false);
            @__w.Write(subuser);
            this.WriteUTF8ResourceString(@__w, 16407, 548, false);
            @__w.Write(subgroup);
            // Closes the nested table and the outer table. No child control is written after
            // TipInfo (21).
            @__w.Write("\r\n                                </font>个\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        /// <summary>
        /// Builds the whole tree on the page itself: an html-opening literal, the head, a
        /// body-opening literal, the form, and a closing resource stretch flagged ASCII-only.
        /// InitializeCulture runs first, so culture settings are in place before any control is
        /// created.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(common_depmanage_main_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1;
            __ctrl1 = this.__BuildControlHead1();
            @__parser.AddParsedSubObject(__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl2);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(16955, 345, true));
        }
        
        /// <summary>
        /// The order matters. The base setup runs first, then the string-resource pointer that the
        /// tree build needs for its resource literals, then the tree itself, then the file
        /// dependencies. Request.ValidateInput turns on validation, so later reads of form,
        /// query-string or cookie values that look like markup throw
        /// HttpRequestValidationException.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(common_depmanage_main_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(common_depmanage_main_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant, so every instance of this page type reports the same hash to the
        /// runtime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1165683799;
        }
        
        /// <summary>
        /// Forwards straight to Page.ProcessRequest, which calls FrameworkInitialize and then runs
        /// the page's life cycle, including the click handlers and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
