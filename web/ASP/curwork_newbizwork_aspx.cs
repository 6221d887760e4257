/*
 * Builds the server control tree for a form page and renders it by mixing fixed markup, slices of
 * one shared string resource and the page's own controls. The constructor loads the string
 * resource and the file dependency list into static fields once per process. FrameworkInitialize
 * hands them to each page instance before the tree is built. BuildControlTree assembles the head
 * and the form, and the form holds two panels. The render delegates write each container's
 * children by index, so the order in which children are added must match the indexes used when
 * rendering. Panel1's delegate picks which rows to emit from BizCharacter and allowSecretBiz.
 */
namespace ASP {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page handler class. It inherits its control fields, event handlers and values such as
    /// BizCharacter, selNodeID and InCustomBrowse from CurWork_NewBizWork, and adds only the tree
    /// building and rendering.
    /// </summary>
    public class curwork_newbizwork_aspx : global::CurWork_NewBizWork, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true once the first instance has filled the two static fields below. Later
        /// instances check it and skip that work.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the string resource returned by ReadStringResource. Every WriteUTF8ResourceString
        /// and CreateResourceBasedLiteralControl call reads markup from it by offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Holds the wrapped dependency list for the page file and its code file.
        /// FrameworkInitialize attaches it to each instance.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the page's app-relative path on every instance. The static resource and dependency
        /// setup runs only while __initialized is false, so normally once, and later instances
        /// share what it stored.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public curwork_newbizwork_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/CurWork/NewBizWork.aspx";
            if ((ASP.curwork_newbizwork_aspx.@__initialized == false)) {
                // The resource has to be in place before any instance runs FrameworkInitialize,
                // which points the page at it with SetStringResourcePointer.
                ASP.curwork_newbizwork_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/CurWork/NewBizWork.aspx";
                dependencies[1] = "~/CurWork/NewBizWork.aspx.cs";
                // The list holds exactly two entries, the page markup file and its code-behind
                // file.
                ASP.curwork_newbizwork_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.curwork_newbizwork_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Builds the title element, whose only child is one literal text control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("发起工作"));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the stylesheet link. Href is relative, so from a page under CurWork it resolves
        /// to the Css folder one level up.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            @__ctrl.Href = "../Css/Main.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }

        /// <summary>
        /// Builds the head element with the title as child 0 and the stylesheet link as child 1.
        /// The custom render delegate is set last, and it depends on that child order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // From here on, the head renders through __Render__control2 instead of writing its
            // children in the default way.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head's content. It renders the title and link first, then three resource
        /// slices with NewAssistant.nEnableAllCovering written between the first and second slices
        /// and between the second and third. Indexes 0 and 1 depend on the order used in
        /// __BuildControl__control2.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 47291, 1179, false);
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            this.WriteUTF8ResourceString(@__w, 48470, 2737, false);
            @__w.Write(global::NewAssistant.nEnableAllCovering);
            this.WriteUTF8ResourceString(@__w, 51207, 383, true);
        }

        /// <summary>
        /// Builds ddlPost and stores it in the inherited field before anything else happens, so
        /// event handlers can reach it. ApplyStyleSheetSkin runs before the other properties are
        /// set, so any value set after it takes precedence over the skin's.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlPost() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlPost = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlPost";
            // With AutoPostBack, changing the selection submits the form at once, and
            // ddlPost_SelectedIndexChanged runs on the server during that postback.
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlPost_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field txtDeptByPost carries a value through postbacks without showing it. This
        /// file only assigns its ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControltxtDeptByPost() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.txtDeptByPost = @__ctrl;
            @__ctrl.ID = "txtDeptByPost";
            return @__ctrl;
        }
        
        /// <summary>
        /// First radio item, with value "1". It is preselected, so a newly built list starts with
        /// this choice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Selected = true;
            @__ctrl.Text = "固定流程";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second radio item, with value "2". It is not preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "自由流程";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills a list item collection with the two items above, in order, so index 0 has value
        /// "1" and index 1 has value "2".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
        }

        /// <summary>
        /// Builds rblBizCharacter as a horizontal flow of radio buttons. Selecting another option
        /// posts back at once and raises rblBizCharacter_SelectedIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControlrblBizCharacter() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.rblBizCharacter = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "rblBizCharacter";
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal;
            @__ctrl.RepeatLayout = System.Web.UI.WebControls.RepeatLayout.Flow;
            @__ctrl.AutoPostBack = true;
            // The items are added before the event handler is attached. Only user-driven changes
            // on postback fire the handler.
            this.@__BuildControl__control5(@__ctrl.Items);
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.rblBizCharacter_SelectedIndexChanged);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDeptCatalog() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlDeptCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Selecting an entry runs the client function showmemo with the new selectedIndex,
            // without posting back. The inline float style places the list beside whatever follows
            // it.
            @__ctrl.ID = "ddlDeptCatalog";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "showmemo(this.selectedIndex)");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " float:left;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListBox @__BuildControlliMemo() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.liMemo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // The liMemo list box is rendered with display:none, so it is in the markup but hidden
            // until client script changes that.
            @__ctrl.ID = "liMemo";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none");
            return @__ctrl;
        }
        
        /// <summary>
        /// div1 is an HTML div with a small top padding. Panel1's render delegate writes it as
        /// child 5, together with the department catalog list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControldiv1() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.div1 = @__ctrl;
            @__ctrl.ID = "div1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "padding-top:5px");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds ddlArchivesCatalog with only an ID and the skin. No postback or event handler is
        /// attached, so its selection is only read when another control submits the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlArchivesCatalog() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.ddlArchivesCatalog = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ddlArchivesCatalog";
            return @__ctrl;
        }

        /// <summary>
        /// Gives the tree's selected node the CSS class treeSelectedNode.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.TreeNodeStyle @__ctrl) {
            @__ctrl.CssClass = "treeSelectedNode";
        }

        /// <summary>
        /// Builds theTree. ExpandDepth 0 renders the nodes collapsed, so the user has to expand a
        /// node to see its children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TreeView @__BuildControltheTree() {
            System.Web.UI.WebControls.TreeView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TreeView();
            this.theTree = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "theTree";
            @__ctrl.ExpandDepth = 0;
            this.@__BuildControl__control8(@__ctrl.SelectedNodeStyle);
            return @__ctrl;
        }

        /// <summary>
        /// Label cell of the secrecy row. It is right aligned, takes 15% of the width and contains
        /// only a literal text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control10() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Align = "right";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 15%; height: 20px;");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                保密"));
            return @__ctrl;
        }
        
        /// <summary>
        /// rblSecrecyLevel is a single CheckBox, not a list, so server code reads one checked state
        /// from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlrblSecrecyLevel() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.rblSecrecyLevel = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "rblSecrecyLevel";
            return @__ctrl;
        }
        
        /// <summary>
        /// Value cell of the secrecy row, 85% wide. It wraps the secrecy check box between two
        /// whitespace literals, which makes the check box the cell's second child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control11() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Align = "left";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85%; height: 20px;");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                "));
            System.Web.UI.WebControls.CheckBox @__ctrl1 = this.@__BuildControlrblSecrecyLevel();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                             "));
            return @__ctrl;
        }

        /// <summary>
        /// Adds the label cell, then the value cell, so the row renders them left to right.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl2 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl2);
        }

        /// <summary>
        /// Builds trSecrecyLevel as a server-side table row. Panel1's render delegate writes the
        /// whole row as child 8, or leaves it out, depending on allowSecretBiz and BizCharacter.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControltrSecrecyLevel() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.trSecrecyLevel = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TableRowAlert");
            @__ctrl.ID = "trSecrecyLevel";
            this.@__BuildControl__control9(@__ctrl.Cells);
            return @__ctrl;
        }
        
        /// <summary>
        /// txtSuperiorName is a plain HTML text input marked readonly, so the user cannot type into
        /// it. The hidden fields txtSuperiorOID and txtSuperiorPostOID that follow it hold values
        /// that travel with it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSuperiorName() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.txtSuperiorName = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "txtSuperiorName";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "TEXT");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 80px");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field txtSuperiorOID, rendered together with txtSuperiorName when BizCharacter is
        /// "11".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControltxtSuperiorOID() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.txtSuperiorOID = @__ctrl;
            @__ctrl.ID = "txtSuperiorOID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden field txtSuperiorPostOID, the third control in the same conditional block as
        /// txtSuperiorName.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControltxtSuperiorPostOID() {
            System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HiddenField();
            this.txtSuperiorPostOID = @__ctrl;
            @__ctrl.ID = "txtSuperiorPostOID";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the subject text box at 80% width. MaxLength 40 limits typing in the browser
        /// only. Server code that needs the limit has to check the length itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSubject() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSubject = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtSubject";
            @__ctrl.CssClass = "TEXT";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Percentage);
            // The onkeydown script sets form1.txtFlag.value to 0 on every keystroke. It finds the
            // flag by the form ID form1 and the input ID txtFlag, so renaming either one breaks
            // the script.
            @__ctrl.MaxLength = 40;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeydown", "form1.txtFlag.value=0;");
            return @__ctrl;
        }
        
        /// <summary>
        /// txtFlag is a hidden HTML input. The subject box's key handler clears it, and its value
        /// posts back with the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltxtFlag() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtFlag = @__ctrl;
            @__ctrl.ID = "txtFlag";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            return @__ctrl;
        }
        
        /// <summary>
        /// btnSave is the forward button in Panel1. It runs the client function CheckData first and
        /// posts back to btnSave_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSave = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSave";
            @__ctrl.Text = " 下一步 ";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(52D, System.Web.UI.WebControls.UnitType.Pixel);
            // Because of the return, a false result from CheckData cancels the submit, so
            // btnSave_Click runs only after the client check passes.
            @__ctrl.OnClientClick = "return CheckData(this);";
            @__ctrl.Click += new System.EventHandler(this.btnSave_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// btnBack has no server Click handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnBack() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnBack = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnBack";
            @__ctrl.Text = "返  回";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(52D, System.Web.UI.WebControls.UnitType.Pixel);
            // The script navigates to WorkDraft.aspx and returns false, so the button never
            // submits the form.
            @__ctrl.OnClientClick = "window.location.href=\'WorkDraft.aspx\';return false;";
            return @__ctrl;
        }
        
        /// <summary>
        /// TipInfo is a red label at 80% width, rendered last in Panel1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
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
        /// Builds Panel1 and adds 17 children whose order sets their indexes: 0 ddlPost, 1
        /// txtDeptByPost, 2 rblBizCharacter, 3 ddlDeptCatalog, 4 liMemo, 5 div1, 6
        /// ddlArchivesCatalog, 7 theTree, 8 trSecrecyLevel, 9 to 11 the superior fields, 12
        /// txtSubject, 13 txtFlag, 14 btnSave, 15 btnBack, 16 TipInfo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel1() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel1";
            // Inserting, removing or reordering any AddParsedSubObject call below shifts the
            // indexes that __RenderPanel1 uses, so that method has to change with it.
            System.Web.UI.WebControls.DropDownList @__ctrl1 = this.@__BuildControlddlPost();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.HiddenField @__ctrl2 = this.@__BuildControltxtDeptByPost();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.RadioButtonList @__ctrl3 = this.@__BuildControlrblBizCharacter();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.DropDownList @__ctrl4 = this.@__BuildControlddlDeptCatalog();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.ListBox @__ctrl5 = this.@__BuildControlliMemo();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl6 = this.@__BuildControldiv1();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.DropDownList @__ctrl7 = this.@__BuildControlddlArchivesCatalog();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TreeView @__ctrl8 = this.@__BuildControltheTree();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl9 = this.@__BuildControltrSecrecyLevel();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl10 = this.@__BuildControltxtSuperiorName();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.HiddenField @__ctrl11 = this.@__BuildControltxtSuperiorOID();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.HiddenField @__ctrl12 = this.@__BuildControltxtSuperiorPostOID();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.TextBox @__ctrl13 = this.@__BuildControltxtSubject();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl14 = this.@__BuildControltxtFlag();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.Button @__ctrl15 = this.@__BuildControlbtnSave();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.Button @__ctrl16 = this.@__BuildControlbtnBack();
            @__parser.AddParsedSubObject(@__ctrl16);
            System.Web.UI.WebControls.Label @__ctrl17 = this.@__BuildControlTipInfo();
            @__parser.AddParsedSubObject(@__ctrl17);
            // Panel1 renders through __RenderPanel1, which writes only some children. Children it
            // skips stay in the control tree but produce no markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderPanel1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes Panel1's markup by interleaving resource slices and literal row endings with
        /// children picked by index. Four conditions decide which optional rows appear.
        /// </summary>
        private void @__RenderPanel1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 51590, 778, false);
            // ddlPost, txtDeptByPost and rblBizCharacter are written every time.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                                ");
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 52368, 361, false);
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n                            </td>\r\n                        </tr>\r\n                        ");
            // The department catalog row, holding ddlDeptCatalog, liMemo and div1, appears only
            // when BizCharacter is "2" or "3". For example, "2" writes it and "1" skips it.
            if (((this.BizCharacter == "2") 
                        || (this.BizCharacter == "3"))) {
                this.WriteUTF8ResourceString(@__w, 52729, 329, false);
                parameterContainer.Controls[3].RenderControl(@__w);
                @__w.Write("\r\n                                ");
                parameterContainer.Controls[4].RenderControl(@__w);
                this.WriteUTF8ResourceString(@__w, 53058, 368, false);
                parameterContainer.Controls[5].RenderControl(@__w);
                @__w.Write("\r\n                            </td>\r\n                        </tr>\r\n                        ");
            }
            // The ddlArchivesCatalog row is written every time, whatever BizCharacter is.
            this.WriteUTF8ResourceString(@__w, 53426, 303, false);
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("                            \r\n                            </td>\r\n                        </tr>\r\n                        ");
            // The tree row appears only when BizCharacter is "1" or "4", so it never appears
            // together with the department catalog row from the block above.
            if (((this.BizCharacter == "1") 
                        || (this.BizCharacter == "4"))) {
                this.WriteUTF8ResourceString(@__w, 53729, 414, false);
                parameterContainer.Controls[7].RenderControl(@__w);
                @__w.Write("\r\n                                </div>\r\n                            </td>\r\n                        </tr>  \r\n                        ");
            }
            // Both conditions must hold. With allowSecretBiz 1 and BizCharacter "2", the secrecy
            // row is written. With BizCharacter "3", or with allowSecretBiz 0, it is left out.
            if (((this.allowSecretBiz == 1) 
                        && (this.BizCharacter != "3"))) {
                parameterContainer.Controls[8].RenderControl(@__w);
                @__w.Write(" \r\n                        ");
            }
            // The superior row, with the readonly name and its two hidden fields, appears only
            // when BizCharacter is exactly "11". A value such as "1" does not match.
            if ((this.BizCharacter == "11")) {
                this.WriteUTF8ResourceString(@__w, 54143, 385, false);
                parameterContainer.Controls[9].RenderControl(@__w);
                @__w.Write("\r\n                                ");
                parameterContainer.Controls[10].RenderControl(@__w);
                @__w.Write("\r\n                                ");
                parameterContainer.Controls[11].RenderControl(@__w);
                @__w.Write("\r\n                            </td>\r\n                        </tr> \r\n                        ");
            }
            // The rest is written every time: subject box, flag, save and back buttons, then the
            // tip label. The final literal closes the row and the enclosing tables.
            this.WriteUTF8ResourceString(@__w, 54528, 295, false);
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n                                ");
            parameterContainer.Controls[13].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 54823, 360, true);
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                                &nbsp;\r\n                                ");
            parameterContainer.Controls[15].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 55183, 332, false);
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("&nbsp;</td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n        </table>        \r\n        ");
        }
        
        /// <summary>
        /// Builds CkbForm with a transparent background. Its items are not set here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxList @__BuildControlCkbForm() {
            System.Web.UI.WebControls.CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            this.CkbForm = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CkbForm";
            @__ctrl.BackColor = System.Drawing.Color.Transparent;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds CkbCertificate. Like CkbForm, it starts with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBoxList @__BuildControlCkbCertificate() {
            System.Web.UI.WebControls.CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            this.CkbCertificate = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "CkbCertificate";
            return @__ctrl;
        }
        
        /// <summary>
        /// btnPrv has no client script, so clicking it submits the form and runs btnPrv_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnPrv() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnPrv = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnPrv";
            @__ctrl.Text = "返  回";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(52D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Click += new System.EventHandler(this.btnPrv_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// btnSubmit is the forward button in Panel2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSubmit() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnSubmit = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnSubmit";
            @__ctrl.Text = " 下一步 ";
            @__ctrl.CssClass = "ButtonCss";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(52D, System.Web.UI.WebControls.UnitType.Pixel);
            // The client call has no return, so whatever onformseled returns, the form is still
            // submitted and btnSubmit_Click runs.
            @__ctrl.OnClientClick = "onformseled(this)";
            @__ctrl.Click += new System.EventHandler(this.btnSubmit_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// TipInfo1 is a red label at 90% width, Panel2's counterpart of TipInfo.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.TipInfo1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "TipInfo1";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(90D, System.Web.UI.WebControls.UnitType.Percentage);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Panel2 without a render delegate. Its markup is held in literal controls made
        /// from resource slices and mixed in with its children, so it renders in default child
        /// order and no index mapping applies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Panel @__BuildControlPanel2() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Panel2";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // CreateResourceBasedLiteralControl reads the shared resource at build time, which is
            // why FrameworkInitialize has to set the resource pointer before the tree is built.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(55515, 834, false));
            System.Web.UI.WebControls.CheckBoxList @__ctrl1 = this.@__BuildControlCkbForm();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(56349, 376, false));
            System.Web.UI.WebControls.CheckBoxList @__ctrl2 = this.@__BuildControlCkbCertificate();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Markup before the buttons, then btnPrv, a non-breaking-space separator and
            // btnSubmit, in that order.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(56725, 404, true));
            System.Web.UI.WebControls.Button @__ctrl3 = this.@__BuildControlbtnPrv();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \r\n                                &nbsp;\r\n                                "));
            System.Web.UI.WebControls.Button @__ctrl4 = this.@__BuildControlbtnSubmit();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(57129, 330, false));
            System.Web.UI.WebControls.Label @__ctrl5 = this.@__BuildControlTipInfo1();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;</td>\r\n                        </tr>\r\n                    </table>   \r\n                </td>\r\n            </tr>\r\n        </table>             \r\n        "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1 with Panel1 as child 0 and Panel2 as child 1. The render delegate depends
        /// on that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.WebControls.Panel @__ctrl1 = this.@__BuildControlPanel1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Panel @__ctrl2 = this.@__BuildControlPanel2();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The form's own delegate writes extra hidden inputs before the panels.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes three hidden inputs whose values come from selNodeID, selBizOID and selBizCatOID.
        /// They post back with the form under the names txtSelNodeID, txtSelBizOID and
        /// txtSelBizCatOID. After a resource slice, it renders Panel1 and then Panel2.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <input id=\"txtSelNodeID\" name=\"txtSelNodeID\" type=\"hidden\" value=\"");
            @__w.Write(this.selNodeID);
            @__w.Write("\" />\r\n        <input id=\"txtSelBizOID\" name=\"txtSelBizOID\" type=\"hidden\" value=\"");
            @__w.Write(this.selBizOID);
            @__w.Write("\" />\r\n        <input id=\"txtSelBizCatOID\" name=\"txtSelBizCatOID\" type=\"hidden\" value=\"");
            @__w.Write(this.selBizCatOID);
            this.WriteUTF8ResourceString(@__w, 57459, 484, false);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n        </div>\r\n        ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n    ");
        }

        /// <summary>
        /// Builds the page's whole tree: it sets up the culture, adds the head as child 0 and the
        /// form as child 1, then installs the page-level render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(curwork_newbizwork_aspx @__ctrl) {
            // The culture is initialized before any child control is created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The page renders through __Render__control1, which writes the html wrapper around
            // these two children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the root html element, the head as child 0, the body with the form as child 1,
        /// then two resource slices with InCustomBrowse written between them.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n<body >\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 57943, 418, true);
            @__w.Write(this.InCustomBrowse);
            this.WriteUTF8ResourceString(@__w, 58361, 299, true);
        }
        
        /// <summary>
        /// Prepares each page instance. The order matters: resource pointer, then control tree,
        /// then file dependencies, then input validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // This must run before the tree is built, because Panel2's literals are created from
            // the resource during the build and every render delegate reads it later.
            this.SetStringResourcePointer(ASP.curwork_newbizwork_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.curwork_newbizwork_aspx.@__fileDependencies);
            // Turns on request validation for this page, so the request's form, query string and
            // cookie values are checked for dangerous markup when they are read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed integer used as the page type's hash code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -53164150;
        }
        
        /// <summary>
        /// Passes straight to the base page's request processing, which runs the page life cycle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    
    
    /// <summary>
    /// A factory with one static method per page class. Each method creates a new instance of that
    /// page and returns it typed as object.
    /// </summary>
    internal class FastObjectFactory_app_web_1z_kd2au {
        
        /// <summary>
        /// The private constructor means the class cannot be created from outside. Only its static
        /// methods are used.
        /// </summary>
        private FastObjectFactory_app_web_1z_kd2au() {
        }
        
        /// <summary>
        /// Each Create method returns a new page instance on every call. None of them caches or
        /// reuses an instance.
        /// </summary>
        private static object Create_ASP_curwork_finishwk_aspx() {
            return new ASP.curwork_finishwk_aspx();
        }
        
        private static object Create_ASP_curwork_imgdeal_aspx() {
            return new ASP.curwork_imgdeal_aspx();
        }
        
        private static object Create_ASP_curwork_main_aspx() {
            return new ASP.curwork_main_aspx();
        }
        
        private static object Create_ASP_curwork_wktrace_aspx() {
            return new ASP.curwork_wktrace_aspx();
        }
        
        private static object Create_ASP_curwork_subproccfm_aspx() {
            return new ASP.curwork_subproccfm_aspx();
        }
        
        private static object Create_ASP_curwork_attches_aspx() {
            return new ASP.curwork_attches_aspx();
        }
        
        private static object Create_ASP_curwork_newgobackfreework_aspx() {
            return new ASP.curwork_newgobackfreework_aspx();
        }
        
        private static object Create_ASP_curwork_acceptedwork_aspx() {
            return new ASP.curwork_acceptedwork_aspx();
        }
        
        private static object Create_ASP_curwork_subproclist_aspx() {
            return new ASP.curwork_subproclist_aspx();
        }
        
        private static object Create_ASP_curwork_getdoc_aspx() {
            return new ASP.curwork_getdoc_aspx();
        }
        
        private static object Create_ASP_curwork_newbizwork_aspx() {
            return new ASP.curwork_newbizwork_aspx();
        }
        
        private static object Create_ASP_curwork_opinion_aspx() {
            return new ASP.curwork_opinion_aspx();
        }
        
        private static object Create_ASP_curwork_oldformsave_aspx() {
            return new ASP.curwork_oldformsave_aspx();
        }
        
        private static object Create_ASP_curwork_smain_aspx() {
            return new ASP.curwork_smain_aspx();
        }
        
        private static object Create_ASP_curwork_oldformprtcnt_aspx() {
            return new ASP.curwork_oldformprtcnt_aspx();
        }
        
        private static object Create_ASP_curwork_showedittxt_aspx() {
            return new ASP.curwork_showedittxt_aspx();
        }
    }
}
