/*
 * Builds the server control tree for the CurWork smain page and writes its HTML. The page shows a
 * work assignment and its process: urgency choices, step and deadline links, a subject box,
 * catalog lists and rows for submitters, current handler, receivers and closing user. The
 * constructor fills three static fields once, and FrameworkInitialize points each instance at the
 * shared string resource and builds the tree from head and form builders. The render delegates
 * then write literal markup, resource slices and page fields around child controls they reach by
 * position. The order in which __BuildControlform1 adds children therefore fixes the indices used
 * in __Renderform1.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// curwork_smain_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class curwork_smain_aspx : global::CurWork_smain, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call once the two statics below are filled; later instances
        /// see true and reuse them. Being static, the three fields are shared by every instance of
        /// this page type.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds what ReadStringResource returns; FrameworkInitialize hands it to
        /// SetStringResourcePointer so every WriteUTF8ResourceString call in the render methods can
        /// copy slices out of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the page file and its code file, returned by GetWrappedFileDependencies
        /// and attached to each instance in FrameworkInitialize, so the framework can track changes
        /// to those two files.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initialize Control
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public curwork_smain_aspx() {
            // Set before the static check so every instance, not only the first, carries its own
            // app-relative path.
            this.AppRelativeVirtualPath = "~/CurWork/smain.aspx";
            // The static setup runs only while the flag is false; FrameworkInitialize reads both
            // statics, so this block has to finish before any instance builds its tree.
            if ((global::ASP.curwork_smain_aspx.@__initialized == false)) {
                global::ASP.curwork_smain_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // The dependency list has exactly two entries, the markup file and its code file;
                // tracking another file means growing this array and adding an entry.
                dependencies = new string[2];
                dependencies[0] = "~/CurWork/smain.aspx";
                dependencies[1] = "~/CurWork/smain.aspx.cs";
                global::ASP.curwork_smain_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Raising the flag last means an exception earlier in the block leaves it false,
                // so the next instance attempts the setup again.
                global::ASP.curwork_smain_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Builds the title element; its content comes from a render delegate, not a child control,
        /// so the title text is whatever pageTitle holds when the head renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control3));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes pageTitle unchanged as the title text; a null value writes nothing and leaves the
        /// title empty.
        /// </summary>
        private void @__Render__control3(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 10 ""
            @__w.Write(pageTitle);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the stylesheet link, with type and rel set as plain attributes through
        /// IAttributeAccessor rather than as control properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlLink();
            
            #line 11 ""
            // The path climbs one folder out of CurWork, so moving the page to a different folder
            // depth would break this link.
            @__ctrl.Href = "../css/grid.css";
            
            #line default
            #line hidden
            
            #line 11 ""
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            
            #line default
            #line hidden
            
            #line 11 ""
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head with the title as child 0 and the stylesheet link as child 1;
        /// __Render__control2 reaches them by those indices, so inserting another child ahead of
        /// them changes what it renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The string passed in is the tag name the head renders with.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adding through the parser accessor appends to the head's Controls, so the title gets
            // index 0 because it is added first.
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Replacing normal child rendering with a delegate lets the head interleave its two
            // children with literal markup and the long inline script instead of writing them back
            // to back.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head contents in a fixed order: the title, a base element sending link
        /// targets to the same frame, the stylesheet link, then a script assembled from resource
        /// slices with page field values spliced in between them.
        /// </summary>
        private void @__Render__control2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n    <base target=\"_self\" />\r\n    ");
            parameterContainer.Controls[1].RenderControl(@__w);
            // Each WriteUTF8ResourceString call copies a slice of the shared string resource
            // starting at the given offset for the given length, and the last flag says whether
            // that slice is ASCII only. The slices lie back to back: 59525 + 1115 = 60640, which
            // is where the next slice starts, so their order here has to follow the resource.
            base.WriteUTF8ResourceString(@__w, 59525, 1115, true);
            @__w.Write(hasuikey);
            @__w.Write("\", 10);\r\n    var isLoginFromExtLinks = parseInt(\"");
            // Like most values that follow, isLoginFromExtLinks is written inside parseInt("...",
            // 10), so the browser gets a number: a rendered 1 becomes 1, while an empty string
            // becomes NaN, which compares false against any number.
            @__w.Write(isLoginFromExtLinks);
            // Four script globals are set to fixed starting values, and then a condition tests
            // whether the window has neither dialog arguments nor an opener; the quoted string
            // that the condition opens at the end is filled by the value written next.
            @__w.Write("\", 10);\r\n    var trydelonline = true;\r\n    var openerWindow = null;\r\n    va" +
                    "r openerUrl = null;\r\n    var dialogArg = null;\r\n    if(window.dialogArgum" +
                    "ents==null&&window.opener==null&&\"");
            // The static n_isInECOS value is written as text inside that quoted string, so the
            // script compares its string form, not a boolean.
            @__w.Write(global::NewAssistant.n_isInECOS);
            base.WriteUTF8ResourceString(@__w, 60640, 601, true);
            // assignOID becomes a script number here and is also spliced, as text, into the key
            // names tryrmvss builds further down.
            @__w.Write(assignOID);
            @__w.Write("\", 10);\r\n    var procOID = parseInt(\"");
            // procOID, bizOID and bizDefOID follow the same pattern, each becoming a script number
            // of the same name parsed with radix 10.
            @__w.Write(procOID);
            @__w.Write("\", 10);\r\n    var bizOID = parseInt(\"");
            @__w.Write(bizOID);
            @__w.Write("\", 10);\r\n    var bizDefOID = parseInt(\"");
            @__w.Write(bizDefOID);
            @__w.Write("\", 10);\r\n    var multiPerformers = parseInt(\"");
            // multiPerformers, isDraft and opinionNullable stay plain numbers rather than
            // booleans, so script code can test them against values other than 0 and 1.
            @__w.Write(multiPerformers);
            @__w.Write("\", 10);\r\n    var isDraft = parseInt(\"");
            @__w.Write(isDraft);
            @__w.Write("\", 10);\r\n    var opinionNullable = parseInt(\"");
            @__w.Write(opinionNullable);
            // The two delay values and the three evaluation values below are each parsed
            // separately; an empty rendering of any of them yields NaN rather than 0.
            @__w.Write("\", 10);\r\n    var isProcDelayed = parseInt(\"");
            @__w.Write(isProcDelayed);
            @__w.Write("\", 10);\r\n    var isActDelayed = parseInt(\"");
            @__w.Write(isActDelayed);
            @__w.Write("\", 10);\r\n    var needEval = parseInt(\"");
            @__w.Write(needEval);
            @__w.Write("\", 10);\r\n    var forceEval = parseInt(\"");
            @__w.Write(forceEval);
            @__w.Write("\", 10);\r\n    var hasEvaledAllForced = parseInt(\"");
            @__w.Write(hasEvaledAllForced);
            @__w.Write("\", 10);\r\n    var haseditxforms = parseInt(\"");
            // haseditxforms and haseditoldforms are compared with == 1 straight after parsing, so
            // only a rendered 1 makes them true; 0, 2 or an empty value all give false.
            @__w.Write(haseditxforms);
            @__w.Write("\", 10) == 1;\r\n    var haseditoldforms = parseInt(\"");
            @__w.Write(haseditoldforms);
            @__w.Write("\", 10) == 1;\r\n    var oldformautosavemodeS = parseInt(\"");
            // The two autosave modes stay numeric; the closing text for the second one is part of
            // the next resource slice.
            @__w.Write(oldformautosavemodeS);
            @__w.Write("\", 10);\r\n    var oldformautosavemodeB = parseInt(\"");
            @__w.Write(oldformautosavemodeB);
            // Slices flagged false here and below are not ASCII only.
            base.WriteUTF8ResourceString(@__w, 61241, 4474, false);
            // defaulttab is placed between two slices, so its quoting comes entirely from the text
            // those slices put around it.
            @__w.Write(defaulttab);
            base.WriteUTF8ResourceString(@__w, 65715, 280, true);
            // closeconfirmmsg goes out between slices as well; its delimiters belong to the
            // surrounding resource text.
            @__w.Write(closeconfirmmsg);
            base.WriteUTF8ResourceString(@__w, 65995, 1682, false);
            // urlQuery appears twice in the script, once after each of two slices; both places
            // receive the same text.
            @__w.Write(urlQuery);
            base.WriteUTF8ResourceString(@__w, 67677, 525, true);
            @__w.Write(urlQuery);
            base.WriteUTF8ResourceString(@__w, 68202, 7421, false);
            // sskeyoid and the source query value become two arguments separated by the literal
            // text "', '", so each lands in its own single-quoted string.
            @__w.Write(sskeyoid);
            @__w.Write("', '");
            // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
            // value stays inside its single-quoted literal; a missing source parameter is null and
            // encodes to an empty string.
            @__w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(Request.QueryString["source"]));
            base.WriteUTF8ResourceString(@__w, 75623, 1074, true);
            // endeditoldformoidargs ends a url that the following text sends through sendrequest2;
            // the same value is reused three more times inside tryrmvss.
            @__w.Write(endeditoldformoidargs);
            // rmvsskeys is declared as an empty string, and tryrmvss adds the agent-user key to it
            // when removeagentuser is set. Example: with rmvsskeys empty and assignOID 42 the keys
            // become wkitemagentuser42; with rmvsskeys set to a they become a;wkitemagentuser42.
            @__w.Write("\";\r\n        sendrequest2(url);\r\n    }\r\n    var rmvsskeys = \"\";\r\n    function t" +
                    "ryrmvss()\r\n    {\r\n        var rmvkeys=rmvsskeys;\r\n        if(removeagentuser){\r\n" +
                    "            if(rmvkeys==\'\')\r\n                rmvkeys=\'wkitemagentuser");
            @__w.Write(assignOID);
            @__w.Write("\';\r\n            else\r\n                rmvkeys+=\';wkitemagentuser");
            @__w.Write(assignOID);
            // The early return compares the server-rendered endeditoldformoidargs with an empty
            // string in the script, so whether it can fire is fixed at render time: a non-empty
            // value means the function always goes on to build a request.
            @__w.Write("\';\r\n        }\r\n        if (rmvkeys == \"\" && \"");
            @__w.Write(endeditoldformoidargs);
            // With no keys to remove, the request to ../asyncutl/utl.aspx only asks to end form
            // edits (cmd=fmendedit); the ts value is the current time in milliseconds, so each
            // request url differs.
            @__w.Write("\" == \"\")\r\n            return;\r\n        var _ts=new Date().getTime();\r\n        va" +
                    "r url;\r\n        if(rmvkeys == \"\")\r\n        {\r\n            url=\"../asyncutl/utl" +
                    ".aspx?ts=\"+_ts+\"&cmd=fmendedit&endeditfms=");
            @__w.Write(endeditoldformoidargs);
            // Otherwise the request uses cmd=rmvss, passes the keys through replaceQueryValues as
            // sk, and still carries the edit list, so one request does both jobs.
            @__w.Write("\";\r\n        }\r\n        else\r\n        {\r\n            url=\"../asyncutl/utl.aspx?c" +
                    "md=rmvss&sk=\"+replaceQueryValues(rmvkeys)+\"&ts=\"+_ts+\"&endeditfms=");
            @__w.Write(endeditoldformoidargs);
            base.WriteUTF8ResourceString(@__w, 76697, 2349, false);
            // nwkimp is the last page value in the head script; everything after it comes from the
            // final slice.
            @__w.Write(nwkimp);
            base.WriteUTF8ResourceString(@__w, 79046, 3405, false);
        }
        
        /// <summary>
        /// Builds the first urgency link, child 0 of the form, rendered in the urgency row whose
        /// display style comes from sui_proctrdisplay.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControlsui_lnkWorkImportance() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 38 ""
            // The page field points at this instance, so the page's code can change the link's
            // text, URL and visibility through sui_lnkWorkImportance.
            this.sui_lnkWorkImportance = @__ctrl;
            
            #line default
            #line hidden
            
            #line 38 ""
            // Applying the skin before the properties below are set means those explicit values
            // win over any skin value for the same property.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 38 ""
            @__ctrl.ID = "sui_lnkWorkImportance";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line hidden
            // The literal HyperLink becomes the link's starting content; anything the page's code
            // sets later replaces it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("HyperLink"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the tips link, child 1 of the form, written inside an element whose class comes
        /// from lnkTipsBKColorCss.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkTips() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 50 ""
            this.lnkTips = @__ctrl;
            
            #line default
            #line hidden
            
            #line 50 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 50 ""
            @__ctrl.ID = "lnkTips";
            
            #line default
            #line hidden
            
            #line 50 ""
            // Font size is fixed at 10 point, the same size the subject box uses.
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(10D, System.Web.UI.WebControls.UnitType.Point));
            
            #line default
            #line hidden
            
            #line 50 ""
            // While Visible stays false the link remains in the tree but writes no markup, so its
            // cell renders empty until the page's code shows it.
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// First urgency option: value 0, preselected, text 一般 (ordinary). The three options run 0,
        /// 1, 2 in rising urgency.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 56 ""
            @__ctrl.Value = "0";
            
            #line default
            #line hidden
            
            #line 56 ""
            @__ctrl.Selected = true;
            
            #line default
            #line hidden
            
            #line 56 ""
            @__ctrl.Text = "一般";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Option value 1, text 紧急 (urgent); it is not preselected, so 0 stays the default unless
        /// the page's code changes the selection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 57 ""
            @__ctrl.Value = "1";
            
            #line default
            #line hidden
            
            #line 57 ""
            @__ctrl.Text = "紧急";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Option value 2, text 非常紧急 (very urgent), the last of the three.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 58 ""
            @__ctrl.Value = "2";
            
            #line default
            #line hidden
            
            #line 58 ""
            @__ctrl.Text = "非常紧急";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the three options to the collection it receives, in display order 0, 1, 2; it
        /// creates no collection of its own, so calling it twice on the same list would duplicate
        /// every option.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            global::System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Builds the editable urgency dropdown, child 2 of the form, rendered beside the second
        /// urgency link in the row governed by sui_assigntrdisplay.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlWorkImportance() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            
            #line 55 ""
            this.ddlWorkImportance = @__ctrl;
            
            #line default
            #line hidden
            
            #line 55 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 55 ""
            @__ctrl.ID = "ddlWorkImportance";
            
            #line default
            #line hidden
            // Options are added through the dropdown's own Items after its ID is set, so the list
            // owns them from the start.
            this.@__BuildControl__control5(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second urgency link, child 3, written straight after the dropdown in the same
        /// cell and starting with the same placeholder text as the first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControlsui_lnkWorkImportance2() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 59 ""
            this.sui_lnkWorkImportance2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 59 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 59 ""
            @__ctrl.ID = "sui_lnkWorkImportance2";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("HyperLink"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the current-step link, child 4, shown in the 所处环节 (current step) cell; no text or
        /// URL is set here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkActName() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 71 ""
            this.lnkActName = @__ctrl;
            
            #line default
            #line hidden
            
            #line 71 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 71 ""
            @__ctrl.ID = "lnkActName";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the time-limit link, child 5, which shares the 办理时限 (time limit) cell with the
        /// delay-reason link and its hidden flag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkActLimitDate() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 72 ""
            this.lnkActLimitDate = @__ctrl;
            
            #line default
            #line hidden
            
            #line 72 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 72 ""
            @__ctrl.ID = "lnkActLimitDate";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the delay-reason link, child 6; hdHasDelayReason, child 7, is written straight
        /// after it in the same cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkDelayReason() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 73 ""
            this.lnkDelayReason = @__ctrl;
            
            #line default
            #line hidden
            
            #line 73 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 73 ""
            @__ctrl.ID = "lnkDelayReason";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field paired with the delay-reason link; its value travels with the
        /// form post. Unlike the visible controls it gets no skin call.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlhdHasDelayReason() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
            #line 74 ""
            this.hdHasDelayReason = @__ctrl;
            
            #line default
            #line hidden
            
            #line 74 ""
            @__ctrl.ID = "hdHasDelayReason";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the opinion link, child 8, in the 处理意见 (opinion) cell next to hdHasOpinion, child
        /// 9.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkPerformerOpinion() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 76 ""
            this.lnkPerformerOpinion = @__ctrl;
            
            #line default
            #line hidden
            
            #line 76 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 76 ""
            @__ctrl.ID = "lnkPerformerOpinion";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field paired with the opinion link; its value round-trips with the
        /// form post.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlhdHasOpinion() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
            #line 77 ""
            this.hdHasOpinion = @__ctrl;
            
            #line default
            #line hidden
            
            #line 77 ""
            @__ctrl.ID = "hdHasOpinion";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the subject text box, child 10, styled with the inputbox class, a 10 point font
        /// and the full width of its container.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControltxtSubject() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line 82 ""
            this.txtSubject = @__ctrl;
            
            #line default
            #line hidden
            
            #line 82 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 82 ""
            @__ctrl.ID = "txtSubject";
            
            #line default
            #line hidden
            
            #line 82 ""
            @__ctrl.CssClass = "inputbox";
            
            #line default
            #line hidden
            
            #line 82 ""
            @__ctrl.Font.Size = new System.Web.UI.WebControls.FontUnit(new System.Web.UI.WebControls.Unit(10D, System.Web.UI.WebControls.UnitType.Point));
            
            #line default
            #line hidden
            
            #line 82 ""
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the modification-info link, child 11, written straight after the subject box and
        /// hidden until the page's code shows it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkModInfos() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 89 ""
            this.lnkModInfos = @__ctrl;
            
            #line default
            #line hidden
            
            #line 89 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 89 ""
            @__ctrl.ID = "lnkModInfos";
            
            #line default
            #line hidden
            
            #line 89 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the process-tree link, child 12, with class proctreelnk; it starts hidden and its
        /// cell's display style comes from proctreedisplay, so both have to allow it for the link
        /// to appear.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkProcTree() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 92 ""
            this.lnkProcTree = @__ctrl;
            
            #line default
            #line hidden
            
            #line 92 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 92 ""
            @__ctrl.ID = "lnkProcTree";
            
            #line default
            #line hidden
            
            #line 92 ""
            @__ctrl.CssClass = "proctreelnk";
            
            #line default
            #line hidden
            
            #line 92 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the flow-name label, child 13, the first of five controls written together in the
        /// flow row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbFlowName() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 98 ""
            this.lbFlowName = @__ctrl;
            
            #line default
            #line hidden
            
            #line 98 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 98 ""
            @__ctrl.ID = "lbFlowName";
            
            #line default
            #line hidden
            
            #line 98 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the opening importance-level label, child 14, text (重要性级别： (importance level:).
        /// This label, lbImpLevel and lbImpLevelR start hidden, while ddlImpLevel between them does
        /// not, so the dropdown can appear without its brackets.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbImpLevelL() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 100 ""
            this.lbImpLevelL = @__ctrl;
            
            #line default
            #line hidden
            
            #line 100 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 100 ""
            @__ctrl.ID = "lbImpLevelL";
            
            #line default
            #line hidden
            
            #line 100 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            
            #line 100 ""
            @__ctrl.Text = "(重要性级别：";
            
            #line default
            #line hidden
            
            #line 100 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the read-only importance label, child 15, written between the opening bracket
        /// label and the importance dropdown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbImpLevel() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 101 ""
            this.lbImpLevel = @__ctrl;
            
            #line default
            #line hidden
            
            #line 101 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 101 ""
            @__ctrl.ID = "lbImpLevel";
            
            #line default
            #line hidden
            
            #line 101 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            
            #line 101 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// The only option defined for ddlImpLevel: empty value, preselected, text (未设置) (not set).
        /// Reading the selection while nothing else is chosen gives an empty string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 106 ""
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 106 ""
            @__ctrl.Selected = true;
            
            #line default
            #line hidden
            
            #line 106 ""
            @__ctrl.Text = "(未设置)";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds that single placeholder option to the list it receives.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the importance dropdown, child 16; unlike the labels around it no Visible setting
        /// is made, so it renders unless the page's code hides it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlImpLevel() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            
            #line 102 ""
            this.ddlImpLevel = @__ctrl;
            
            #line default
            #line hidden
            
            #line 102 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 102 ""
            @__ctrl.ID = "ddlImpLevel";
            
            #line default
            #line hidden
            this.@__BuildControl__control9(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the closing bracket label, child 17, text ), hidden by default like the opening
        /// one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbImpLevelR() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 107 ""
            this.lbImpLevelR = @__ctrl;
            
            #line default
            #line hidden
            
            #line 107 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 107 ""
            @__ctrl.ID = "lbImpLevelR";
            
            #line default
            #line hidden
            
            #line 107 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            
            #line 107 ""
            @__ctrl.Text = ")";
            
            #line default
            #line hidden
            
            #line 107 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the archive catalog dropdown, child 18, hidden by default; it and
        /// lbArchiveCatalog, child 19, are written at the end of the flow row cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlArchiveCatalog() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            
            #line 109 ""
            this.ddlArchiveCatalog = @__ctrl;
            
            #line default
            #line hidden
            
            #line 109 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 109 ""
            @__ctrl.ID = "ddlArchiveCatalog";
            
            #line default
            #line hidden
            
            #line 109 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the archive catalog label, child 19, also hidden by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbArchiveCatalog() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 110 ""
            this.lbArchiveCatalog = @__ctrl;
            
            #line default
            #line hidden
            
            #line 110 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 110 ""
            @__ctrl.ID = "lbArchiveCatalog";
            
            #line default
            #line hidden
            
            #line 110 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            
            #line 110 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the department catalog dropdown, child 20, shown in the 所属分类 (category) cell with
        /// lbDeptBizCatalog, child 21; both start hidden.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlddlDeptBizCatalog() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            
            #line 112 ""
            this.ddlDeptBizCatalog = @__ctrl;
            
            #line default
            #line hidden
            
            #line 112 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 112 ""
            @__ctrl.ID = "ddlDeptBizCatalog";
            
            #line default
            #line hidden
            
            #line 112 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the department catalog label, child 21, the last control in the category cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbDeptBizCatalog() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 113 ""
            this.lbDeptBizCatalog = @__ctrl;
            
            #line default
            #line hidden
            
            #line 113 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 113 ""
            @__ctrl.ID = "lbDeptBizCatalog";
            
            #line default
            #line hidden
            
            #line 113 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            
            #line 113 ""
            @__ctrl.Visible = false;
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the initiator label, child 22, in the 发起人 (initiator) cell; this row is written
        /// on every request whatever uitype is.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbStartUser() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 119 ""
            this.lbStartUser = @__ctrl;
            
            #line default
            #line hidden
            
            #line 119 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 119 ""
            @__ctrl.ID = "lbStartUser";
            
            #line default
            #line hidden
            
            #line 119 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the start-time label, child 23, in the 发起时间 (start time) cell of the same row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbStartTime() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 120 ""
            this.lbStartTime = @__ctrl;
            
            #line default
            #line hidden
            
            #line 120 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 120 ""
            @__ctrl.ID = "lbStartTime";
            
            #line default
            #line hidden
            
            #line 120 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the submitter link, child 24. A javascript: url makes a click navigate nowhere,
        /// and the tooltip reads "click to view the submitters and their opinions". It is written
        /// only for WkTask pages with at least one FromPerformer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkFromPerformers() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 122 ""
            this.lnkFromPerformers = @__ctrl;
            
            #line default
            #line hidden
            
            #line 122 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 122 ""
            @__ctrl.ID = "lnkFromPerformers";
            
            #line default
            #line hidden
            
            #line 122 ""
            @__ctrl.NavigateUrl = "javascript:";
            
            #line default
            #line hidden
            
            #line 122 ""
            @__ctrl.ToolTip = "点击查看呈送人及其处理意见";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field written beside the submitter link, child 25, under the same
        /// condition.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlhdFromPerformers() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
            #line 124 ""
            this.hdFromPerformers = @__ctrl;
            
            #line default
            #line hidden
            
            #line 124 ""
            @__ctrl.ID = "hdFromPerformers";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the entry-time label, child 26, shown under 呈送时间 (submission time).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbEnterTime() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 126 ""
            this.lbEnterTime = @__ctrl;
            
            #line default
            #line hidden
            
            #line 126 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 126 ""
            @__ctrl.ID = "lbEnterTime";
            
            #line default
            #line hidden
            
            #line 126 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the current-handler label, child 27, under 当前处理人 (current handler); the 处理人意见
        /// (handler opinion) cell in the same row is written empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbPerformer() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 127 ""
            this.lbPerformer = @__ctrl;
            
            #line default
            #line hidden
            
            #line 127 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 127 ""
            @__ctrl.ID = "lbPerformer";
            
            #line default
            #line hidden
            
            #line 127 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the receiver link, child 28, again with a javascript: url; the tooltip reads
        /// "click to view the recipients". It is written only for WkTask pages in one of six
        /// closing-type states with at least one ToPerformer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HyperLink @__BuildControllnkToPerformers() {
            global::System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HyperLink();
            
            #line 128 ""
            this.lnkToPerformers = @__ctrl;
            
            #line default
            #line hidden
            
            #line 128 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 128 ""
            @__ctrl.ID = "lnkToPerformers";
            
            #line default
            #line hidden
            
            #line 128 ""
            @__ctrl.NavigateUrl = "javascript:";
            
            #line default
            #line hidden
            
            #line 128 ""
            @__ctrl.ToolTip = "点击查看接收人";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the hidden field written beside the receiver link, child 29.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlhdToPerformers() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
            #line 130 ""
            this.hdToPerformers = @__ctrl;
            
            #line default
            #line hidden
            
            #line 130 ""
            @__ctrl.ID = "hdToPerformers";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the leave-time label, child 30; its heading comes from toPerformersLabelText, not
        /// a fixed string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbLeaveTime() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 132 ""
            this.lbLeaveTime = @__ctrl;
            
            #line default
            #line hidden
            
            #line 132 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 132 ""
            @__ctrl.ID = "lbLeaveTime";
            
            #line default
            #line hidden
            
            #line 132 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the end-user label, child 31, under 结束人 (closed by), written only when uitype is
        /// ProcClosed and the process is Finished.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbEndUser() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 136 ""
            this.lbEndUser = @__ctrl;
            
            #line default
            #line hidden
            
            #line 136 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 136 ""
            @__ctrl.ID = "lbEndUser";
            
            #line default
            #line hidden
            
            #line 136 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the end-time label, child 32, under 结束时间 (end time), under the same condition as
        /// the end-user label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControllbEndTime() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            
            #line 137 ""
            this.lbEndTime = @__ctrl;
            
            #line default
            #line hidden
            
            #line 137 ""
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 137 ""
            @__ctrl.ID = "lbEndTime";
            
            #line default
            #line hidden
            
            #line 137 ""
            @__ctrl.CssClass = "wktdContentSpan";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and adds the 33 controls above in a fixed order; __Renderform1 reaches
        /// them only by position, so the Nth child added here is Controls[N-1] there. For example
        /// lnkToPerformers is the 29th added and is rendered as Controls[28]. Inserting or
        /// reordering a control here without shifting every index there puts the wrong control in a
        /// cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line 36 ""
            this.form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 36 ""
            @__ctrl.ID = "form1";
            
            #line default
            #line hidden
            global::System.Web.UI.WebControls.HyperLink @__ctrl2;
            @__ctrl2 = this.@__BuildControlsui_lnkWorkImportance();
            // One parser accessor is reused for every child; each AddParsedSubObject appends to
            // the form's Controls, so call order equals index order.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line hidden
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.WebControls.HyperLink @__ctrl3;
            @__ctrl3 = this.@__BuildControllnkTips();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.DropDownList @__ctrl4;
            @__ctrl4 = this.@__BuildControlddlWorkImportance();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.HyperLink @__ctrl5;
            @__ctrl5 = this.@__BuildControlsui_lnkWorkImportance2();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.HyperLink @__ctrl6;
            @__ctrl6 = this.@__BuildControllnkActName();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.HyperLink @__ctrl7;
            @__ctrl7 = this.@__BuildControllnkActLimitDate();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.HyperLink @__ctrl8;
            @__ctrl8 = this.@__BuildControllnkDelayReason();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.HiddenField @__ctrl9;
            @__ctrl9 = this.@__BuildControlhdHasDelayReason();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.WebControls.HyperLink @__ctrl10;
            @__ctrl10 = this.@__BuildControllnkPerformerOpinion();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.WebControls.HiddenField @__ctrl11;
            @__ctrl11 = this.@__BuildControlhdHasOpinion();
            @__parser.AddParsedSubObject(@__ctrl11);
            global::System.Web.UI.WebControls.TextBox @__ctrl12;
            @__ctrl12 = this.@__BuildControltxtSubject();
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.WebControls.HyperLink @__ctrl13;
            @__ctrl13 = this.@__BuildControllnkModInfos();
            @__parser.AddParsedSubObject(@__ctrl13);
            global::System.Web.UI.WebControls.HyperLink @__ctrl14;
            @__ctrl14 = this.@__BuildControllnkProcTree();
            @__parser.AddParsedSubObject(@__ctrl14);
            global::System.Web.UI.WebControls.Label @__ctrl15;
            @__ctrl15 = this.@__BuildControllbFlowName();
            @__parser.AddParsedSubObject(@__ctrl15);
            global::System.Web.UI.WebControls.Label @__ctrl16;
            @__ctrl16 = this.@__BuildControllbImpLevelL();
            @__parser.AddParsedSubObject(@__ctrl16);
            global::System.Web.UI.WebControls.Label @__ctrl17;
            @__ctrl17 = this.@__BuildControllbImpLevel();
            @__parser.AddParsedSubObject(@__ctrl17);
            global::System.Web.UI.WebControls.DropDownList @__ctrl18;
            @__ctrl18 = this.@__BuildControlddlImpLevel();
            @__parser.AddParsedSubObject(@__ctrl18);
            global::System.Web.UI.WebControls.Label @__ctrl19;
            @__ctrl19 = this.@__BuildControllbImpLevelR();
            @__parser.AddParsedSubObject(@__ctrl19);
            global::System.Web.UI.WebControls.DropDownList @__ctrl20;
            @__ctrl20 = this.@__BuildControlddlArchiveCatalog();
            @__parser.AddParsedSubObject(@__ctrl20);
            global::System.Web.UI.WebControls.Label @__ctrl21;
            @__ctrl21 = this.@__BuildControllbArchiveCatalog();
            @__parser.AddParsedSubObject(@__ctrl21);
            global::System.Web.UI.WebControls.DropDownList @__ctrl22;
            @__ctrl22 = this.@__BuildControlddlDeptBizCatalog();
            @__parser.AddParsedSubObject(@__ctrl22);
            global::System.Web.UI.WebControls.Label @__ctrl23;
            @__ctrl23 = this.@__BuildControllbDeptBizCatalog();
            @__parser.AddParsedSubObject(@__ctrl23);
            global::System.Web.UI.WebControls.Label @__ctrl24;
            @__ctrl24 = this.@__BuildControllbStartUser();
            @__parser.AddParsedSubObject(@__ctrl24);
            global::System.Web.UI.WebControls.Label @__ctrl25;
            @__ctrl25 = this.@__BuildControllbStartTime();
            @__parser.AddParsedSubObject(@__ctrl25);
            global::System.Web.UI.WebControls.HyperLink @__ctrl26;
            @__ctrl26 = this.@__BuildControllnkFromPerformers();
            @__parser.AddParsedSubObject(@__ctrl26);
            global::System.Web.UI.WebControls.HiddenField @__ctrl27;
            @__ctrl27 = this.@__BuildControlhdFromPerformers();
            @__parser.AddParsedSubObject(@__ctrl27);
            global::System.Web.UI.WebControls.Label @__ctrl28;
            @__ctrl28 = this.@__BuildControllbEnterTime();
            @__parser.AddParsedSubObject(@__ctrl28);
            global::System.Web.UI.WebControls.Label @__ctrl29;
            @__ctrl29 = this.@__BuildControllbPerformer();
            @__parser.AddParsedSubObject(@__ctrl29);
            global::System.Web.UI.WebControls.HyperLink @__ctrl30;
            @__ctrl30 = this.@__BuildControllnkToPerformers();
            @__parser.AddParsedSubObject(@__ctrl30);
            global::System.Web.UI.WebControls.HiddenField @__ctrl31;
            @__ctrl31 = this.@__BuildControlhdToPerformers();
            @__parser.AddParsedSubObject(@__ctrl31);
            global::System.Web.UI.WebControls.Label @__ctrl32;
            @__ctrl32 = this.@__BuildControllbLeaveTime();
            @__parser.AddParsedSubObject(@__ctrl32);
            global::System.Web.UI.WebControls.Label @__ctrl33;
            @__ctrl33 = this.@__BuildControllbEndUser();
            @__parser.AddParsedSubObject(@__ctrl33);
            global::System.Web.UI.WebControls.Label @__ctrl34;
            @__ctrl34 = this.@__BuildControllbEndTime();
            @__parser.AddParsedSubObject(@__ctrl34);
            // With a render delegate set, the form writes children only where __Renderform1 asks
            // for them; a child never named there would produce no markup.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body: a zero-size hidden object element, the someMayChanged hidden
        /// input, a hidden iframe, then a table of labelled rows. Rows are hidden in two ways: CSS
        /// display values from fields such as sui_assigntrdisplay, which still send the markup, and
        /// server-side if blocks near the end, which leave it out.
        /// </summary>
        private void @__Renderform1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    <object id=\"webCtrl\" name=\"webCtrl\" height=\"0\" width=\"0\" style=\"displ" +
                    "ay: none;\" classid=\"CLSID:8856F961-340A-11D0-A96B-00C04FD705A2\"></object>\r\n    <input" +
                    " id=\"someMayChanged\" name=\"someMayChanged\" type=\"hidden\" value=\"");
            // someMayChanged becomes the value of a plain hidden input rather than a server
            // control, so no control on this page holds its posted value.
            @__w.Write(someMayChanged);
            @__w.Write("\" />\r\n    <div style=\"display: none;\">\r\n        <iframe id=\"utilfrm\" name=\"util" +
                    "frm\" style=\"display: none;\" src=\"");
            // utilfrmurl becomes the src of the hidden utilfrm iframe.
            @__w.Write(utilfrmurl);
            base.WriteUTF8ResourceString(@__w, 82451, 323, true);
            // sui_proctrdisplay is written into a style display value, so a value such as none
            // hides the urgency row in the browser while its controls still render.
            @__w.Write(sui_proctrdisplay);
            @__w.Write("\">\r\n            <td class=\"wktdLeft\" style=\"width: 200px; height: 25px;\" align=" +
                    "\"right\">\r\n                紧急程度：\r\n            </td>\r\n            <td class" +
                    "=\"wktdContent\" style=\"height: 25px;\">\r\n                ");
            parameterContainer.Controls[0].RenderControl(@__w);
            base.WriteUTF8ResourceString(@__w, 82774, 325, true);
            // The text written straight after lnkTipsBKColorCss closes the attribute it sits in,
            // so the field supplies only the attribute's content.
            @__w.Write(lnkTipsBKColorCss);
            @__w.Write(" \">\r\n                ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr style=\"display: ");
            // sui_actiontrdisplay governs the row whose iframe loads actionpageurl.
            @__w.Write(sui_actiontrdisplay);
            base.WriteUTF8ResourceString(@__w, 83099, 281, true);
            // actionpageurl becomes the src of an iframe filling its cell, with no frame border
            // and scrolling off.
            @__w.Write(actionpageurl);
            @__w.Write("\" frameborder=\"0\" height=\"100%\" width=\"100%\" scrolling=\"no\"></iframe>\r\n            </td>\r\n        </tr>\r\n        <tr style=\"display: ");
            // sui_assigntrdisplay is written into two rows, so the urgency/step row and the
            // time-limit/opinion row always show or hide together.
            @__w.Write(sui_assigntrdisplay);
            @__w.Write("\">\r\n            <td class=\"wktdLeft\" style=\"width: 200px; height: 25px;\" align=" +
                    "\"right\">\r\n                紧急程度：\r\n            </td>\r\n            <td class" +
                    "=\"wktdContent\" style=\"height: 25px;\">\r\n                ");
            parameterContainer.Controls[2].RenderControl(@__w);
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 200px; " +
                    "height: 25px;\" align=\"right\">\r\n                所处环节：\r\n            </td>\r" +
                    "\n            <td class=\"wktdContentRight\" style=\"width: 300px; height: 25px;\">" +
                    "\r\n                ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr style=\"display: ");
            @__w.Write(sui_assigntrdisplay);
            @__w.Write("\">\r\n            <td class=\"wktdLeft\" style=\"width: 200px; height: 25px;\" align=" +
                    "\"right\">\r\n                办理时限：\r\n            </td>\r\n            <td class" +
                    "=\"wktdContent\" style=\"height: 25px;\">\r\n                ");
            // The time-limit cell holds three controls in a row: the limit link, the delay-reason
            // link and its hidden flag.
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n     " +
                    "           ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 200px; " +
                    "height: 25px;\" align=\"right\">\r\n                处理意见：\r\n            </td>\r" +
                    "\n            <td class=\"wktdContentRight\" style=\"width: 300px; height: 25px;\">" +
                    "\r\n                ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[9].RenderControl(@__w);
            base.WriteUTF8ResourceString(@__w, 83380, 747, false);
            // tabsHtml is written unchanged between two resource slices.
            @__w.Write(tabsHtml);
            base.WriteUTF8ResourceString(@__w, 84127, 1530, false);
            @__w.Write(sui_traceurl);
            base.WriteUTF8ResourceString(@__w, 85657, 1542, false);
            // The quote written straight after wkimpTitle closes the attribute it sits in.
            @__w.Write(wkimpTitle);
            @__w.Write("\">\r\n                            ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n                            ");
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td style=\"width: 180px;" +
                    " padding-left: 2px; display: ");
            // wkimpEditDisplay sets the display of the cell holding the 工作紧急程度 (work urgency)
            // heading.
            @__w.Write(wkimpEditDisplay);
            @__w.Write("\">\r\n                            <span>工作紧急程度：</span>                        </td>" +
                    "\r\n                        <td style=\"width: 100px; display: ");
            // proctreedisplay sets the display of the cell around lnkProcTree.
            @__w.Write(proctreedisplay);
            @__w.Write("\">\r\n                            ");
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td id=\"actionTD_old\" sty" +
                    "le=\'width: ");
            // The width of actionTD_old comes from the mainactionwidth app setting; if the key is
            // missing AppSettings returns null, nothing is written, and the style ends up as
            // width: with no value.
            @__w.Write(global::System.Configuration.ConfigurationManager.AppSettings["mainactionwidth"]);
            base.WriteUTF8ResourceString(@__w, 87199, 368, false);
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[14].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[15].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[17].RenderControl(@__w);
            // The two archive controls follow the slice, then the category heading and the
            // department controls end the row.
            base.WriteUTF8ResourceString(@__w, 87567, 273, false);
            parameterContainer.Controls[18].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[19].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 2" +
                    "5px;\" align=\"right\">\r\n                所属分类：\r\n            </td>\r\n            <td" +
                    " class=\"wktdContentRight\">\r\n                ");
            parameterContainer.Controls[20].RenderControl(@__w);
            @__w.Write("\r\n                ");
            parameterContainer.Controls[21].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        \r\n        ");
            // This slice is sent only for WkTask pages; any other uitype skips it entirely.
            if ((uitype == global::WkUIType.WkTask)) {
                base.WriteUTF8ResourceString(@__w, 87840, 490, false);
            }
            // The initiator row sits outside every condition, so it appears for every uitype.
            @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height: 25p" +
                    "x;\" align=\"right\">\r\n                发起人：\r\n            </td>\r\n            <td c" +
                    "lass=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n                ");
            parameterContainer.Controls[22].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height" +
                    ": 25px;\" align=\"right\">\r\n                发起时间：\r\n            </td>\r\n          " +
                    "  <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n                ");
            parameterContainer.Controls[23].RenderControl(@__w);
            @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            // All three rows in this block need uitype WkTask, and only inside it is wkItem read,
            // so other page types never touch wkItem; a WkTask page with no wkItem set would throw
            // here.
            if ((uitype == global::WkUIType.WkTask)) {
                // The cast to CollectionBase is needed to reach Count; a FromPerformers object not
                // derived from CollectionBase would throw InvalidCastException. With zero
                // submitters the whole row, controls 24 to 26, is left out.
                if ((((System.Collections.CollectionBase)(wkItem.FromPerformers)).Count > 0)) {
                    @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height" +
                            ": 25px;\" align=\"right\">\r\n                呈送人：\r\n            </td>\r\n " +
                            "           <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">" +
                            "\r\n                ");
                    parameterContainer.Controls[24].RenderControl(@__w);
                    @__w.Write("\r\n                ");
                    parameterContainer.Controls[25].RenderControl(@__w);
                    @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; h" +
                            "eight: 25px;\" align=\"right\">\r\n                呈送时间：\r\n            </" +
                            "td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n   " +
                            "             ");
                    parameterContainer.Controls[26].RenderControl(@__w);
                    @__w.Write("\r\n        </td>\r\n        </tr>\r\n        ");
                }
                // The current-handler row shows for any uisource other than wkitem, and for wkitem
                // only in Pending, RecycleBinned or Draft state. Example: uisource wkitem with
                // state Completed skips it, while a null uisource, which does not equal wkitem,
                // shows it.
                if (((uisource != "wkitem") 
                            || ((uisource == "wkitem") 
                            && ((wkItem.State == norviNia.Core.Meta.AssignmentState.Pending) 
                            || ((wkItem.State == norviNia.Core.Meta.AssignmentState.RecycleBinned) 
                            || (wkItem.State == norviNia.Core.Meta.AssignmentState.Draft)))))) {
                    @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; h" +
                            "eight: 25px;\" align=\"right\">\r\n                当前处理人：\r\n            " +
                            "</td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; height: " +
                            "25px;\">\r\n                ");
                    parameterContainer.Controls[27].RenderControl(@__w);
                    @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; h" +
                            "eight: 25px;\" align=\"right\">\r\n                处理人意见：\r\n            </" +
                            "td>\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n   " +
                            "         </td>\r\n        </tr>\r\n        ");
                }
                // The receiver row needs one of six states and at least one ToPerformer. Draft
                // also passes the current-handler test, so a draft can show both rows, while
                // Pending and RecycleBinned never show this one.
                if (((wkItem.State == norviNia.Core.Meta.AssignmentState.Completed) 
                            || ((wkItem.State == norviNia.Core.Meta.AssignmentState.Suspended) 
                            || ((wkItem.State == norviNia.Core.Meta.AssignmentState.Canceled) 
                            || ((wkItem.State == norviNia.Core.Meta.AssignmentState.Aborted) 
                            || ((wkItem.State == norviNia.Core.Meta.AssignmentState.Terminated) 
                            || (wkItem.State == norviNia.Core.Meta.AssignmentState.Draft))))))) {
                    if ((((System.Collections.CollectionBase)(wkItem.ToPerformers)).Count > 0)) {
                        @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%;" +
                                " height: 25px;\" align=\"right\">\r\n                接收人：\r\n          " +
                                "  </td>\r\n            <td class=\"wktdContent\" style=\"width: 30%; he" +
                                "ight: 25px;\">\r\n                ");
                        parameterContainer.Controls[28].RenderControl(@__w);
                        @__w.Write("\r\n                ");
                        parameterContainer.Controls[29].RenderControl(@__w);
                        @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%" +
                                "; height: 25px;\" align=\"right\">\r\n                ");
                        // The heading for the leave-time cell is whatever toPerformersLabelText
                        // holds, so the same row can carry different labels.
                        @__w.Write(toPerformersLabelText);
                        @__w.Write("\r\n            </td>\r\n            <td class=\"wktdContentRight\" style=\"h" +
                                "eight: 25px;\">\r\n                ");
                        parameterContainer.Controls[30].RenderControl(@__w);
                        @__w.Write("\r\n        </td>\r\n        </tr>\r\n        ");
                    }
                }
            }
            // The closing row depends on the process, not the work item: uitype must be ProcClosed
            // and procItem.State Finished. Because && short-circuits, procItem is read only on
            // ProcClosed pages, and since uitype holds one value this row never appears together
            // with the WkTask rows.
            if (((uitype == global::WkUIType.ProcClosed) 
                        && (procItem.State == norviNia.Core.Meta.ProcessState.Finished))) {
                @__w.Write("\r\n        <tr>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; height" +
                        ": 25px;\" align=\"right\">\r\n                结束人：\r\n            </td>\r\n     " +
                        "       <td class=\"wktdContent\" style=\"width: 30%; height: 25px;\">\r\n    " +
                        "            ");
                parameterContainer.Controls[31].RenderControl(@__w);
                @__w.Write("\r\n            </td>\r\n            <td class=\"wktdLeft\" style=\"width: 13%; h" +
                        "eight: 25px;\" align=\"right\">\r\n                结束时间：\r\n            </td>" +
                        "\r\n            <td class=\"wktdContentRight\" style=\"height: 25px;\">\r\n           " +
                        "     ");
                parameterContainer.Controls[32].RenderControl(@__w);
                @__w.Write("\r\n            </td>\r\n        </tr>\r\n        ");
            }
            @__w.Write("\r\n        </table>\r\n    </div>\r\n    ");
        }
        
        /// <summary>
        /// Builds the page's top-level children in document order: the html opener, the head, the
        /// body opener, the form and the closing markup. The body's onbeforeunload runs
        /// confirmclosing and onunload runs onmainunload, so script functions by those names have
        /// to exist on the page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.curwork_smain_aspx @__ctrl) {
            // Runs first so the request culture is in place before any part of the tree exists.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body scroll=\"no\" onbeforeunload=\"confirmclosing()\" onunload=\"onmainunlo" +
                        "ad()\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            // The closing literal holds an empty script element placed after the body.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n<script type=\"text/javascript\">\r\n</script>\r\n</html>\r\n"));
        }
        
        #pragma warning disable 1591
        
        /// <summary>
        /// The steps run in a fixed order: the base call, then the resource pointer so the slices
        /// read by the render methods resolve, then the tree, then the file dependencies. It relies
        /// on the constructor having already filled both statics.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.curwork_smain_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.curwork_smain_aspx.@__fileDependencies);
        }
        
        #pragma warning restore 1591

        /// <summary>
        /// Returns the same constant for every instance; the framework uses it as this page type's
        /// hash code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1622555878;
        }
        
        /// <summary>
        /// Passes the context straight to the base page, whose request pipeline builds, processes
        /// and renders the page through the methods above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
