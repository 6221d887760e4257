/*
 * Builds and renders the control tree for the actual-post edit page on top of the ActualPost_Edit
 * base class. The base class supplies the fields this code assigns, the values it writes (Depoid,
 * actualPostName, ParentCation) and the click handlers it attaches. The first instance constructed
 * loads a string resource and a file-dependency list into static fields, and every later instance
 * reuses them. For each request, FrameworkInitialize points the page at that resource, builds the
 * head and form subtrees through one builder method per control, registers the file dependencies
 * and turns on request validation. The head and form are rendered by delegates that mix fixed
 * markup slices, inline strings and base-class values with child controls picked by position. The
 * order in which children are added and the indices used to render them must therefore stay in
 * step.
 */
namespace ASP {
    #line 1 "Edit.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 2 "Edit.aspx"
    
    #line default
    #line hidden
    
    #line 3 "Edit.aspx"
    using norviNia.Core;
    
    #line default
    #line hidden
    using norviNia.EConsole.Entity;
    
    #line 4 "Edit.aspx"
    
    #line default
    #line hidden
    
    #line 6 "Edit.aspx"
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebParts;
    using System.Web.UI.HtmlControls;
    
    #line 10 "Edit.aspx"
    using norviNia.EConsole.Common;
    
    #line default
    #line hidden
    using System.Diagnostics;
    
    #line 23 "Edit.aspx"
    using System.Data.SqlClient;
    
    #line default
    #line hidden
    using System.Web.SessionState;
    using System.Web.Configuration;
    using System.Web.Profile;
    using System.ComponentModel;
    using System.Drawing;
    
    
    #line 1 "Edit.aspx"
    // Page handler for ~/DepAdmin/ActualPost/Edit.aspx. It derives from ActualPost_Edit and
    // implements IHttpHandler, so the runtime hands requests for that path to an instance's
    // ProcessRequest.
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    
    #line default
    #line hidden
    public class depadmin_actualpost_edit_aspx : global::ActualPost_Edit, System.Web.IHttpHandler {
        
        #line hidden
        
        /// <summary>
        /// Set to true by the first constructor run. While it is false, the constructor loads the
        /// two shared fields below. Because it is static, the loading happens once per application
        /// domain rather than once per request.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the page's string resource returned by ReadStringResource. FrameworkInitialize
        /// passes it to SetStringResourcePointer, so every WriteUTF8ResourceString call in the
        /// render methods reads a slice of this one block.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped list of the page file and its code-behind file. Each request registers it
        /// through AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public depadmin_actualpost_edit_aspx() {
            this.AppRelativeVirtualPath = "~/DepAdmin/ActualPost/Edit.aspx";
            if ((global::ASP.depadmin_actualpost_edit_aspx.@__initialized == false)) {
                // The offsets and lengths used by the render delegates index into this resource,
                // so it has to be loaded before any instance renders.
                global::ASP.depadmin_actualpost_edit_aspx.@__stringResource = this.ReadStringResource();
                // Both paths are app-relative, in the same form as AppRelativeVirtualPath above.
                global::ASP.depadmin_actualpost_edit_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/DepAdmin/ActualPost/Edit.aspx",
                            "~/DepAdmin/ActualPost/Edit.aspx.cs"});
                // The flag is raised only after both static fields are assigned, so a later
                // constructor that sees true finds them filled.
                global::ASP.depadmin_actualpost_edit_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Builds the page title control. Its only child is a literal with the text "Untitled
        /// page", added through IParserAccessor the same way parsed markup content is added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;

            #line 4 "Edit.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();

            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the stylesheet link. The relative Href resolves two folders up from the page's
        /// folder: from ~/DepAdmin/ActualPost/ it reaches ~/Css/Main.css.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;

            #line 5 "Edit.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();

            #line default
            #line hidden

            #line 5 "Edit.aspx"
            // HtmlLink exposes only Href as a property, so type and rel are set below as plain
            // attributes through IAttributeAccessor.
            @__ctrl.Href = "../../Css/Main.css";

            #line default
            #line hidden

            #line 5 "Edit.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");

            #line default
            #line hidden

            #line 5 "Edit.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head element, stores it in Head1 and adds the title and then the link as
        /// children. __RenderHead1 reads those two children as Controls[0] and Controls[1], so
        /// their order here matters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            
            #line 3 "Edit.aspx"
            this.Head1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 3 "Edit.aspx"
            @__ctrl.ID = "Head1";
            
            #line default
            #line hidden

            // The title is added first, which makes it index 0 for the head's render delegate.
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            #line 3 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);

            #line default
            #line hidden

            System.Web.UI.HtmlControls.HtmlLink @__ctrl2 = this.@__BuildControl__control3();

            #line 3 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);

            #line default
            #line hidden

            #line 3 "Edit.aspx"
            // Once a render delegate is set, the head's children are not rendered by the default
            // child walk. __RenderHead1 decides what is written and in what order.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderHead1));

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head's inner markup in this order: the title and the stylesheet link, the
        /// first 4291 bytes of the resource, the base-class value Depoid, and then 800 bytes
        /// starting at offset 4291.
        /// </summary>
        private void @__RenderHead1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

            #line 3 "Edit.aspx"
            parameterContainer.Controls[0].RenderControl(@__w);

            #line default
            #line hidden

            #line 3 "Edit.aspx"
            parameterContainer.Controls[1].RenderControl(@__w);

            #line default
            #line hidden

            #line 3 "Edit.aspx"
            // Resource slices are laid end to end. Offset 0 with length 4291 ends where the next
            // slice starts, and 4291 plus 800 gives 5091, the offset where the form renderer
            // continues.
            this.WriteUTF8ResourceString(@__w, 0, 4291, false);

            #line default
            #line hidden
            
            #line 38 "Edit.aspx"
            // Depoid comes from the base class. Its text form is written directly into the head
            // markup between the two resource slices.
            @__w.Write(Depoid);

            #line default
            #line hidden
            
            #line 38 "Edit.aspx"
            this.WriteUTF8ResourceString(@__w, 4291, 800, false);

            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the code text box and stores it in txtCode. The skin is applied before the other
        /// properties, so the ID, class, width, tooltip and MaxLength set afterwards override any
        /// skin values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtCode() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 86 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 86 "Edit.aspx"
            this.txtCode = @__ctrl;

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            // Applying the page's stylesheet skin before the explicit settings is what lets those
            // settings win. The same order is repeated in every text box, button, check box and
            // label builder below.
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            @__ctrl.ID = "txtCode";

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            @__ctrl.ReadOnly = false;

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            @__ctrl.CssClass = "TEXT";

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            @__ctrl.ToolTip = "文本，长度30字符";

            #line default
            #line hidden

            #line 86 "Edit.aspx"
            @__ctrl.MaxLength = 60;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the single-line name box stored in txtName, 200 pixels wide, using the same
        /// skin-then-properties order as the code box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtName() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 94 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 94 "Edit.aspx"
            this.txtName = @__ctrl;

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.ID = "txtName";

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.ReadOnly = false;

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.CssClass = "TEXT";

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.ToolTip = "文本，长度60字符";

            #line default
            #line hidden

            #line 94 "Edit.aspx"
            @__ctrl.MaxLength = 60;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the multi-line box stored in txtRes, 400 by 160 pixels, using the same skin-first
        /// order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtRes() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 96 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 96 "Edit.aspx"
            this.txtRes = @__ctrl;

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.ID = "txtRes";

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.ReadOnly = false;

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.CssClass = "textarea";

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(400, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.ToolTip = "文本，长度4000字符";

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.MaxLength = 60;

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            // MultiLine mode renders this box as a textarea element instead of a single-line
            // input.
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(160, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 96 "Edit.aspx"
            // View state is off for this box, so after a postback its Text holds what the browser
            // posted rather than a saved copy.
            @__ctrl.EnableViewState = false;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the anchor stored in link1. Its href calls the client-side function SelDep with
        /// the string "selTxtParentoid", which is the ID of the text box built two methods later.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlAnchor @__BuildControllink1() {
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl;

            #line 98 "Edit.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlAnchor();

            #line default
            #line hidden
            
            #line 98 "Edit.aspx"
            this.link1 = @__ctrl;

            #line default
            #line hidden

            #line 98 "Edit.aspx"
            @__ctrl.HRef = "javascript:SelDep(\'selTxtParentoid\')";

            #line default
            #line hidden

            #line 98 "Edit.aspx"
            @__ctrl.ID = "link1";

            #line default
            #line hidden

            #line 98 "Edit.aspx"
            // The anchor's inner text comes from __Renderlink1 rather than from child controls, so
            // it follows whatever ParentCation holds at render time.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderlink1));

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes ParentCation from the base class, followed by a colon, as the anchor text. The
        /// form renderer places this anchor in a label cell, so the text serves as the row label.
        /// </summary>
        private void @__Renderlink1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 98 "Edit.aspx"
            @__w.Write(ParentCation);

            #line default
            #line hidden
            
            #line 98 "Edit.aspx"
            @__w.Write(":");

            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the parent text box stored in selTxtParentoid, 200 pixels wide with class TEXT.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlselTxtParentoid() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 99 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 99 "Edit.aspx"
            this.selTxtParentoid = @__ctrl;

            #line default
            #line hidden

            #line 99 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 99 "Edit.aspx"
            @__ctrl.ID = "selTxtParentoid";

            #line default
            #line hidden

            #line 99 "Edit.aspx"
            @__ctrl.CssClass = "TEXT";

            #line default
            #line hidden

            #line 99 "Edit.aspx"
            // Browsers do not submit disabled inputs, so this box displays a value but posts none
            // back. The hidden field built next is posted normally.
            @__ctrl.Enabled = false;

            #line default
            #line hidden

            #line 99 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field stored in selTxtParentoidValue. Only its ID is set here, so any
        /// value it carries is assigned elsewhere.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlselTxtParentoidValue() {
            System.Web.UI.WebControls.HiddenField @__ctrl;

            #line 100 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();

            #line default
            #line hidden
            
            #line 100 "Edit.aspx"
            this.selTxtParentoidValue = @__ctrl;

            #line default
            #line hidden

            #line 100 "Edit.aspx"
            @__ctrl.ID = "selTxtParentoidValue";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the superior-post box stored in txtSuperior. It is disabled after the other
        /// properties are set, so browsers show it but do not post its text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSuperior() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 101 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 101 "Edit.aspx"
            this.txtSuperior = @__ctrl;

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.ID = "txtSuperior";

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.ReadOnly = false;

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.CssClass = "TEXT";

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.ToolTip = "文本，长度60字符";

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.MaxLength = 60;

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            @__ctrl.Enabled = false;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the link button stored in lkResetSup. Its literal child supplies the link text
        /// "Clear superior post", and a click posts back and runs lkResetSup_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllkResetSup() {
            System.Web.UI.WebControls.LinkButton @__ctrl;

            #line 105 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.LinkButton();

            #line default
            #line hidden
            
            #line 105 "Edit.aspx"
            this.lkResetSup = @__ctrl;

            #line default
            #line hidden

            #line 105 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 105 "Edit.aspx"
            @__ctrl.ID = "lkResetSup";

            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 105 "Edit.aspx"
            // As a child literal, the text becomes the content of the rendered link.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("清除上级岗位"));

            #line default
            #line hidden

            #line 105 "Edit.aspx"
            // The handler is attached while the tree is built, which is before postback events are
            // raised. A click on this link therefore reaches lkResetSup_Click in the same request.
            @__ctrl.Click += new System.EventHandler(this.lkResetSup_Click);

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field stored in hidSuperior. It is posted with the form even though
        /// the disabled txtSuperior box next to it is not.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidSuperior() {
            System.Web.UI.WebControls.HiddenField @__ctrl;

            #line 107 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();

            #line default
            #line hidden
            
            #line 107 "Edit.aspx"
            this.hidSuperior = @__ctrl;

            #line default
            #line hidden

            #line 107 "Edit.aspx"
            @__ctrl.ID = "hidSuperior";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the underlying-post box stored in txtUnderlyingPost, 200 pixels wide and disabled
        /// like the superior box. Its paired hidden field is hidUnderlyingPost.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtUnderlyingPost() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 108 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 108 "Edit.aspx"
            this.txtUnderlyingPost = @__ctrl;

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.ID = "txtUnderlyingPost";

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.ReadOnly = false;

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.CssClass = "TEXT";

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(200, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.ToolTip = "文本，长度60字符";

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.MaxLength = 60;

            #line default
            #line hidden

            #line 108 "Edit.aspx"
            @__ctrl.Enabled = false;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field stored in hidUnderlyingPost. Only its ID is set, so its value is
        /// assigned elsewhere.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.HiddenField @__BuildControlhidUnderlyingPost() {
            System.Web.UI.WebControls.HiddenField @__ctrl;

            #line 110 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.HiddenField();

            #line default
            #line hidden
            
            #line 110 "Edit.aspx"
            this.hidUnderlyingPost = @__ctrl;

            #line default
            #line hidden

            #line 110 "Edit.aspx"
            @__ctrl.ID = "hidUnderlyingPost";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the check box stored in chkAssignFirstUser, labeled "On-duty users first". The
        /// form renderer writes the same phrase as the row label in front of it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkAssignFirstUser() {
            System.Web.UI.WebControls.CheckBox @__ctrl;

            #line 116 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.CheckBox();

            #line default
            #line hidden
            
            #line 116 "Edit.aspx"
            this.chkAssignFirstUser = @__ctrl;

            #line default
            #line hidden

            #line 116 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 116 "Edit.aspx"
            @__ctrl.ID = "chkAssignFirstUser";

            #line default
            #line hidden

            #line 116 "Edit.aspx"
            @__ctrl.Text = "在岗用户优先";

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the multi-line memo box stored in txtMemo, 400 pixels wide, with a MaxLength of
        /// 200 and a tooltip giving a 200-character text length.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtMemo() {
            System.Web.UI.WebControls.TextBox @__ctrl;

            #line 119 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.TextBox();

            #line default
            #line hidden
            
            #line 119 "Edit.aspx"
            this.txtMemo = @__ctrl;

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.ID = "txtMemo";

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.ReadOnly = false;

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.CssClass = "textarea";

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(400, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.ToolTip = "文本，长度200字符";

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.MaxLength = 200;

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Update button stored in btnUpdate, 60 by 22 pixels with class ButtonCss.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnUpdate() {
            System.Web.UI.WebControls.Button @__ctrl;

            #line 125 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.Button();

            #line default
            #line hidden
            
            #line 125 "Edit.aspx"
            this.btnUpdate = @__ctrl;

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            @__ctrl.ID = "btnUpdate";

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            @__ctrl.Text = "更新";

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            @__ctrl.CssClass = "ButtonCss";

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            // The client script runs before the submit. If CheckData returns false, the browser
            // cancels the postback and btnUpdate_Click is never reached.
            @__ctrl.OnClientClick = "javascript:return CheckData()";

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(22, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 125 "Edit.aspx"
            // The base-class handler runs on a postback raised by this button, which happens only
            // after the client check allowed the submit.
            @__ctrl.Click += new System.EventHandler(this.btnUpdate_Click);

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Return button stored in btnReturn, the same size as Update. It has no client
        /// script, so every click posts back directly to btnReturn_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnReturn() {
            System.Web.UI.WebControls.Button @__ctrl;

            #line 126 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.Button();

            #line default
            #line hidden
            
            #line 126 "Edit.aspx"
            this.btnReturn = @__ctrl;

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.ID = "btnReturn";

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.Text = "返回";

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.CssClass = "ButtonCss";

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(22, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60, System.Web.UI.WebControls.UnitType.Pixel);

            #line default
            #line hidden

            #line 126 "Edit.aspx"
            @__ctrl.Click += new System.EventHandler(this.btnReturn_Click);

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the label stored in TipInfo, 80 percent as wide as its container and drawn in
        /// red. The form renderer puts it in the last table row, under the operation-hint label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlTipInfo() {
            System.Web.UI.WebControls.Label @__ctrl;

            #line 132 "Edit.aspx"
            @__ctrl = new System.Web.UI.WebControls.Label();

            #line default
            #line hidden
            
            #line 132 "Edit.aspx"
            this.TipInfo = @__ctrl;

            #line default
            #line hidden

            #line 132 "Edit.aspx"
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            #line default
            #line hidden

            #line 132 "Edit.aspx"
            @__ctrl.ID = "TipInfo";

            #line default
            #line hidden

            #line 132 "Edit.aspx"
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(80, System.Web.UI.WebControls.UnitType.Percentage);

            #line default
            #line hidden

            #line 132 "Edit.aspx"
            @__ctrl.ForeColor = System.Drawing.Color.Red;

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form stored in form1 and adds its sixteen server controls in a fixed order.
        /// __Renderform1 renders them as Controls[0] through Controls[15], so inserting, removing
        /// or moving a child here shifts every later index there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            #line 77 "Edit.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            #line default
            #line hidden
            
            #line 77 "Edit.aspx"
            this.form1 = @__ctrl;

            #line default
            #line hidden

            #line 77 "Edit.aspx"
            @__ctrl.ID = "form1";

            #line default
            #line hidden

            // txtCode becomes index 0 of the form's child list.
            System.Web.UI.WebControls.TextBox @__ctrl1 = this.@__BuildControltxtCode();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);

            #line default
            #line hidden

            System.Web.UI.WebControls.TextBox @__ctrl2 = this.@__BuildControltxtName();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);

            #line default
            #line hidden

            System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControltxtRes();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);

            #line default
            #line hidden

            // link1 becomes index 3, ahead of the parent box (4) and its hidden field (5).
            System.Web.UI.HtmlControls.HtmlAnchor @__ctrl4 = this.@__BuildControllink1();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl4);

            #line default
            #line hidden

            System.Web.UI.WebControls.TextBox @__ctrl5 = this.@__BuildControlselTxtParentoid();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl5);

            #line default
            #line hidden

            System.Web.UI.WebControls.HiddenField @__ctrl6 = this.@__BuildControlselTxtParentoidValue();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl6);

            #line default
            #line hidden

            System.Web.UI.WebControls.TextBox @__ctrl7 = this.@__BuildControltxtSuperior();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl7);

            #line default
            #line hidden

            // The link button becomes index 7, between the superior box (6) and its hidden field
            // (8).
            System.Web.UI.WebControls.LinkButton @__ctrl8 = this.@__BuildControllkResetSup();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl8);

            #line default
            #line hidden

            System.Web.UI.WebControls.HiddenField @__ctrl9 = this.@__BuildControlhidSuperior();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl9);

            #line default
            #line hidden

            System.Web.UI.WebControls.TextBox @__ctrl10 = this.@__BuildControltxtUnderlyingPost();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl10);

            #line default
            #line hidden

            System.Web.UI.WebControls.HiddenField @__ctrl11 = this.@__BuildControlhidUnderlyingPost();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl11);

            #line default
            #line hidden

            // The check box becomes index 11, followed by the memo box (12) and the two buttons
            // (13, 14).
            System.Web.UI.WebControls.CheckBox @__ctrl12 = this.@__BuildControlchkAssignFirstUser();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl12);

            #line default
            #line hidden

            System.Web.UI.WebControls.TextBox @__ctrl13 = this.@__BuildControltxtMemo();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl13);

            #line default
            #line hidden

            System.Web.UI.WebControls.Button @__ctrl14 = this.@__BuildControlbtnUpdate();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl14);

            #line default
            #line hidden

            System.Web.UI.WebControls.Button @__ctrl15 = this.@__BuildControlbtnReturn();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl15);

            #line default
            #line hidden

            // TipInfo becomes index 15, the last child, rendered at the end of the table.
            System.Web.UI.WebControls.Label @__ctrl16 = this.@__BuildControlTipInfo();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl16);

            #line default
            #line hidden

            #line 77 "Edit.aspx"
            // From here on, the form's inner markup comes from __Renderform1, which interleaves
            // fixed HTML with the children added above.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));

            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's table. Resource slices and inline row markup alternate with children
        /// taken by index, in the same order they were added in __BuildControlform1.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

            #line 77 "Edit.aspx"
            // Reading resumes at 5091, where the last head slice ended. 5091 plus 1134 is 6225,
            // where the slice after actualPostName starts, and each later slice starts at the
            // previous offset plus its length: 6225 + 476 = 6701, 6701 + 265 = 6966, 6966 + 288 =
            // 7254.
            this.WriteUTF8ResourceString(@__w, 5091, 1134, false);

            #line default
            #line hidden
            
            #line 82 "Edit.aspx"
            // actualPostName from the base class is written between the first two form slices.
            @__w.Write(actualPostName);

            #line default
            #line hidden
            
            #line 82 "Edit.aspx"
            this.WriteUTF8ResourceString(@__w, 6225, 476, false);

            #line default
            #line hidden

            #line 88 "Edit.aspx"
            // Controls[0] is txtCode.
            parameterContainer.Controls[0].RenderControl(@__w);

            #line default
            #line hidden
            
            #line 90 "Edit.aspx"
            @__w.Write("</td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    名称:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");

            #line default
            #line hidden

            #line 95 "Edit.aspx"
            // Controls[1] is txtName, rendered after the inline row label for "Name".
            parameterContainer.Controls[1].RenderControl(@__w);

            #line default
            #line hidden
            
            #line 95 "Edit.aspx"
            this.WriteUTF8ResourceString(@__w, 6701, 265, false);

            #line default
            #line hidden

            #line 97 "Edit.aspx"
            // Controls[2] is txtRes, the multi-line box.
            parameterContainer.Controls[2].RenderControl(@__w);

            #line default
            #line hidden
            
            #line 97 "Edit.aspx"
            @__w.Write("</td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    ");

            #line default
            #line hidden

            #line 101 "Edit.aspx"
            // Controls[3] is link1. It sits in the right-aligned label cell, so its ParentCation
            // text acts as the row label.
            parameterContainer.Controls[3].RenderControl(@__w);

            #line default
            #line hidden
            
            #line 101 "Edit.aspx"
            @__w.Write("</td>\r\n                <td align=\"left\" width=\"80%\">\r\n                    ");

            #line default
            #line hidden

            #line 103 "Edit.aspx"
            // Controls[4] and Controls[5], the disabled parent box and its hidden field, are
            // written back to back in one cell.
            parameterContainer.Controls[4].RenderControl(@__w);

            #line default
            #line hidden

            #line 104 "Edit.aspx"
            parameterContainer.Controls[5].RenderControl(@__w);
            
            #line 104 "Edit.aspx"
            this.WriteUTF8ResourceString(@__w, 6966, 288, false);

            #line default
            #line hidden

            #line 106 "Edit.aspx"
            // Controls[6] is txtSuperior.
            parameterContainer.Controls[6].RenderControl(@__w);

            #line default
            #line hidden
            
            #line 106 "Edit.aspx"
            @__w.Write("\r\n                    ");

            #line default
            #line hidden

            #line 109 "Edit.aspx"
            // Controls[7] is lkResetSup, followed by Controls[8], hidSuperior.
            parameterContainer.Controls[7].RenderControl(@__w);

            #line default
            #line hidden
            
            #line 109 "Edit.aspx"
            @__w.Write("\r\n                    ");

            #line default
            #line hidden

            #line 111 "Edit.aspx"
            parameterContainer.Controls[8].RenderControl(@__w);
            
            #line 111 "Edit.aspx"
            this.WriteUTF8ResourceString(@__w, 7254, 280, false);

            #line default
            #line hidden

            #line 113 "Edit.aspx"
            // Controls[9] is txtUnderlyingPost and Controls[10] is its hidden field.
            parameterContainer.Controls[9].RenderControl(@__w);
            
            #line 113 "Edit.aspx"
            @__w.Write("&nbsp;\r\n                    ");

            #line default
            #line hidden

            #line 114 "Edit.aspx"
            parameterContainer.Controls[10].RenderControl(@__w);
            
            #line 114 "Edit.aspx"
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    在岗用户优先:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");

            #line default
            #line hidden

            #line 119 "Edit.aspx"
            // Controls[11] is the check box, under the "On-duty users first" label.
            parameterContainer.Controls[11].RenderControl(@__w);
            
            #line 119 "Edit.aspx"
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    备注:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");

            #line default
            #line hidden

            #line 124 "Edit.aspx"
            // Controls[12] is txtMemo, under the "Remarks" label.
            parameterContainer.Controls[12].RenderControl(@__w);
            
            #line 124 "Edit.aspx"
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr class=\"altertdwhite\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                </td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");

            #line default
            #line hidden

            #line 128 "Edit.aspx"
            // Controls[13] and Controls[14] are the Update and Return buttons, separated by two
            // non-breaking spaces.
            parameterContainer.Controls[13].RenderControl(@__w);
            
            #line 128 "Edit.aspx"
            @__w.Write("\r\n                    &nbsp;&nbsp;\r\n                    ");

            #line default
            #line hidden

            #line 130 "Edit.aspx"
            parameterContainer.Controls[14].RenderControl(@__w);
            
            #line 130 "Edit.aspx"
            @__w.Write("</td>\r\n            </tr>\r\n            <tr class=\"altertd\">\r\n                <td align=\"right\" style=\"width: 20%\">\r\n                    操作提示:</td>\r\n                <td width=\"80%\" align=\"left\">\r\n                    ");

            #line default
            #line hidden

            #line 136 "Edit.aspx"
            // Controls[15] is TipInfo. The closing text ends the table but not the form, whose own
            // tags HtmlForm writes around this content.
            parameterContainer.Controls[15].RenderControl(@__w);
            
            #line 136 "Edit.aspx"
            @__w.Write("&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n    ");

            #line default
            #line hidden
        }
        
        /// <summary>
        /// Assembles the page's top-level children in document order: a literal with the doctype
        /// and opening html tag, the head, a literal opening the body, the form, and a closing
        /// literal. The page sets no render delegate of its own, so these children render in
        /// exactly this order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.depadmin_actualpost_edit_aspx @__ctrl) {
            // Runs the page's culture hook before any control is created.
            this.InitializeCulture();

            #line 77 "Edit.aspx"
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            #line default
            #line hidden
            
            #line 1 "Edit.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www" +
                        ".w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3." +
                        "org/1999/xhtml\">\r\n"));

            #line default
            #line hidden

            // Building the head also stores it in Head1, so the base class can reach it once the
            // tree exists.
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControlHead1();

            #line 33 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);

            #line default
            #line hidden
            
            #line 38 "Edit.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));

            #line default
            #line hidden

            // Building the form assigns every form field (txtCode through TipInfo) and attaches
            // the button handlers, so these exist before any postback processing.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();

            #line 77 "Edit.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);

            #line default
            #line hidden
            
            #line 139 "Edit.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));

            #line default
            #line hidden
        }
        
        /// <summary>
        /// Per-request setup that runs ahead of the lifecycle events. The resource pointer must be
        /// set before rendering, because every WriteUTF8ResourceString call reads from it. The tree
        /// is built here so that controls and their click handlers exist before post data and
        /// events are processed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Uses the static resource loaded by the first constructor, with offset 0 as the base
            // for all slice offsets.
            this.SetStringResourcePointer(global::ASP.depadmin_actualpost_edit_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the two page files held in the shared dependency list as dependencies of
            // this request's response.
            this.AddWrappedFileDependencies(global::ASP.depadmin_actualpost_edit_aspx.@__fileDependencies);
            // Turns on request validation for this request, so form, query string and cookie
            // values are checked when they are read later.
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Returns a fixed number, the same for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2020855767;
        }

        /// <summary>
        /// Hands the request straight to the base Page pipeline, which calls FrameworkInitialize
        /// and then runs the page lifecycle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
