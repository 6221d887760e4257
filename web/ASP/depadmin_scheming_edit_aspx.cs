/*
 * Builds the control tree and writes the HTML for a form that edits one scheduled task, with four
 * groups of settings. The groups are a flow and user list, a date, time and recurrence rule,
 * automatic drafting details, and advance and delayed message texts. The constructor reads a
 * string resource and a file-dependency list once into static fields. FrameworkInitialize points
 * the page at that resource and calls __BuildControlTree, which calls the head and form builders.
 * Each builder creates its child controls in a fixed order, assigns them to the base page's fields
 * and wires their events to handlers on the base class. Two render delegates, one for the head and
 * one for panelTimes, interleave literal markup with children picked by position, so the order of
 * the builder calls fixes those positions.
 */
namespace ASP {
    
    
    /// <summary>
    /// Page type served for requests to ~/DepAdmin/scheming/edit.aspx. It inherits the fields,
    /// values (deptOID, deptName, bizOID, taskOID, monthSettingsDisplay) and event handlers it uses
    /// from DepAdmin_scheming_edit. It adds only control construction and rendering on top of them.
    /// </summary>
    public class depadmin_scheming_edit_aspx : global::DepAdmin_scheming_edit, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has filled __stringResource and __fileDependencies.
        /// Every later instance in the process skips that work and reuses the two static values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle returned by ReadStringResource. FrameworkInitialize hands it to
        /// SetStringResourcePointer. Every offset and length passed to WriteUTF8ResourceString and
        /// CreateResourceBasedLiteralControl below is a position inside this one resource.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the four dependency paths listed in the constructor. It is built once
        /// and added to each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Sets the page's app-relative path on every instance. Only the first instance loads the
        /// shared resource and dependency list into the statics, and later instances read them from
        /// there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public depadmin_scheming_edit_aspx() {
            string[] dependencies;
            // Assigned before the static check, so every instance carries its path, not just the
            // first one.
            this.AppRelativeVirtualPath = "~/DepAdmin/scheming/edit.aspx";
            // Only the first construction in the process gets past this test. After that the
            // statics already hold the resource and dependencies.
            if ((global::ASP.depadmin_scheming_edit_aspx.@__initialized == false)) {
                global::ASP.depadmin_scheming_edit_aspx.@__stringResource = this.ReadStringResource();
                // Four entries: the page markup and its code file, plus the calendar user
                // control's markup and code file. The time panel embeds two instances of that
                // control, txtStartDate and txtEndDate.
                dependencies = new string[4];
                dependencies[0] = "~/DepAdmin/scheming/edit.aspx";
                dependencies[1] = "~/DepAdmin/scheming/edit.aspx.cs";
                dependencies[2] = "~/Common/UserControl/AspnetCalendar.ascx";
                dependencies[3] = "~/Common/UserControl/AspnetCalendar.ascx.cs";
                global::ASP.depadmin_scheming_edit_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both statics are assigned, so the flag is raised only once the
                // shared values have been stored.
                global::ASP.depadmin_scheming_edit_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the page title element with its fixed text as a single literal child. It is
        /// added first to the head and so sits at index 0 of the head's Controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("无标题页"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the head's stylesheet link to edit.css. It is added second to the head, at index
        /// 1, which __Render__control2 relies on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            // Relative href, so the stylesheet is looked up in the same folder as the page,
            // ~/DepAdmin/scheming/edit.css.
            @__ctrl.Href = "./edit.css";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head container with the title at index 0 and the stylesheet link at index 1.
        /// It then replaces normal child rendering with __Render__control2, which writes script
        /// tags between and after those two children.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            // With the delegate set, the head no longer renders its Controls in sequence. Only
            // what __Render__control2 writes reaches the output, so a child added here without a
            // matching RenderControl call in that method would not appear.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the head contents. Literal pieces, slices of the string resource and encoded
        /// server values are joined in order into the inline script block. deptOID, deptName,
        /// bizOID and taskOID are each passed through __JsEncode before being written, so they land
        /// inside quoted JavaScript literals.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Index 0 is the title, because __BuildControl__control2 adds it before the link.
            parameterContainer.Controls[0].RenderControl(__w);
            // The script paths climb two folders from the page location. From
            // /DepAdmin/scheming/edit.aspx, ../../js/util.js resolves to /js/util.js, and the same
            // holds for Calendar.js.
            __w.Write("\r\n    <script language=\"javascript\" type=\"text/javascript\" src=\"../../js/util.js\"></s" +
                    "cript>\r\n    <script language=\"javascript\" type=\"text/javascript\" src=\"../../js/Calenda" +
                    "r.js\"></script>\r\n    ");
            // Index 1 is the stylesheet link. Swapping the two AddParsedSubObject calls in the
            // head builder would swap what these two index lookups render.
            parameterContainer.Controls[1].RenderControl(__w);
            // Starts the client function returntolist, which sends the browser to list.aspx with d
            // and n query values built from deptOID and deptName. For deptOID 12 and deptName A"B
            // the emitted statement begins window.location = "list.aspx?d=" + "12" + "&n=" +
            // "A\"B", and the rest of the statement continues from the resource slice after it.
            __w.Write("\r\n    <script type=\"text/javascript\">\r\n    function returntolist()\r\n    {\r\n        " +
                    "window.location = \"list.aspx?d=\" + \"");
            // deptOID is encoded before being placed inside the double-quoted literal opened on
            // the previous write.
            __w.Write(@__JsEncode(deptOID));
            __w.Write("\" + \"&n=\" + \"");
            // deptName goes through the same encoding, so a quote or backslash in the name does
            // not end the JavaScript string early.
            __w.Write(@__JsEncode(deptName));
            // Writes 2269 bytes starting at offset 440 of the resource. The slices are contiguous:
            // 440+2269 gives 2709, the next offset, and 2709+1117 gives 3826. The boolean is the
            // slice's ASCII-only flag. Changing any offset or length here means changing the rest
            // of the chain and the resource to match.
            this.WriteUTF8ResourceString(__w, 440, 2269, true);
            __w.Write(@__JsEncode(deptOID));
            // Slice 2709 to 3826, written between two encoded copies of deptOID.
            this.WriteUTF8ResourceString(__w, 2709, 1117, true);
            __w.Write(@__JsEncode(deptOID));
            // Slice 3826 to 4581 (3826+755), followed by deptOID and then the seloid query pair.
            this.WriteUTF8ResourceString(__w, 3826, 755, true);
            __w.Write(@__JsEncode(deptOID));
            // Joins a seloid value to the string being built, and the encoded bizOID follows it.
            __w.Write("\" + \'&seloid=\' + \"");
            __w.Write(@__JsEncode(bizOID));
            // Slice 4581 to 5932 (4581+1351), passed false for the ASCII-only flag, unlike the
            // three slices before it.
            this.WriteUTF8ResourceString(__w, 4581, 1351, false);
            __w.Write(@__JsEncode(taskOID));
            // Slice 5932 to 7738 (5932+1806). The encoded taskOID written next is closed by the
            // literal that compares it with "0".
            this.WriteUTF8ResourceString(__w, 5932, 1806, false);
            __w.Write(@__JsEncode(taskOID));
            // The emitted test compares the encoded taskOID text with "0" and returns false when
            // they match, so no dialog opens for a task id of 0. For any other value, for example
            // 57, the script calls window.showModalDialog('./uf.aspx?o=57' and goes on from there.
            __w.Write("\" == \"0\")\r\n            return false;\r\n        var ret = window.showModalDialog(\'." +
                    "/uf.aspx?o=");
            __w.Write(@__JsEncode(taskOID));
            // Slice 7738 to 8039 (7738+301), between two encoded taskOID values.
            this.WriteUTF8ResourceString(__w, 7738, 301, true);
            __w.Write(@__JsEncode(taskOID));
            // Slice 8039 to 8491 (8039+452), ASCII-only flag false.
            this.WriteUTF8ResourceString(__w, 8039, 452, false);
            __w.Write(@__JsEncode(taskOID));
            // Last head slice, 8491 to 9677 (8491+1186). panelUsersAndFlow continues the resource
            // at offset 9677.
            this.WriteUTF8ResourceString(__w, 8491, 1186, false);
        }
        
        /// <summary>
        /// Turns any value into text that can sit inside a JavaScript string literal.
        /// Convert.ToString maps null to an empty string and formats numbers, so 42 becomes "42".
        /// JavaScriptStringEncode is called without adding quotes, so the surrounding quotes must
        /// come from the markup; A"B\C becomes A\"B\\C.
        /// </summary>
        private static string @__JsEncode(object value) {
            return System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(value));
        }
        
        /// <summary>
        /// Creates the txtToDeptOIDs text box and stores it in the base page's field so server code
        /// can read it. It sits inside the hidden div of form1, so it is never shown but its value
        /// is still posted with the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtToDeptOIDs() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtToDeptOIDs = @__ctrl;
            // The theme skin is applied before any property is set here, so values set below, such
            // as IDs, text and widths, take precedence over the skin.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            // The ID is the name under which the posted value is matched back to this control on
            // postback.
            @__ctrl.ID = "txtToDeptOIDs";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second hidden text box, txtToUserOIDs, built the same way as txtToDeptOIDs and placed
        /// beside it in the hidden div.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtToUserOIDs() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtToUserOIDs = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtToUserOIDs";
            return @__ctrl;
        }
        
        /// <summary>
        /// Preview button. The client function confirmpreview runs first, and a false return stops
        /// the postback. Otherwise the click reaches btnPreview_Click on the base page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnPreview() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnPreview = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnPreview";
            // The text starts with "return", so the button's own postback script after it runs
            // only when confirmpreview returns true.
            @__ctrl.OnClientClick = "return confirmpreview()";
            @__ctrl.CssClass = "buttoncss";
            @__ctrl.Text = "预 览";
            // Parsed with the invariant culture, so "70px" reads the same whatever culture the
            // request runs under.
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("70px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Click += new System.EventHandler(this.btnPreview_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Save button, guarded by the client function confirmsave. A confirmed click posts back to
        /// btnSave_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnSave = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSave";
            @__ctrl.OnClientClick = "return confirmsave()";
            @__ctrl.CssClass = "buttoncss";
            @__ctrl.Text = "保 存";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("70px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Click += new System.EventHandler(this.btnSave_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Red label for messages shown next to the top buttons. Its text is empty each time the
        /// tree is built, so a message appears only when something sets it during the request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbError() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.@lbError = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbError";
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        /// <summary>
        /// Link button whose visible text is its single literal child. Clicking runs the client
        /// selbiz() first and posts back to lkbtnSelBiz_Click only when it returns true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.LinkButton @__BuildControllkbtnSelBiz() {
            System.Web.UI.WebControls.LinkButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.LinkButton();
            this.@lkbtnSelBiz = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lkbtnSelBiz";
            @__ctrl.OnClientClick = "return selbiz()";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The link's caption is added as a child literal, not through the Text property, so it
            // is rendered as the content between the anchor tags.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("点击选择流程："));
            @__ctrl.Click += new System.EventHandler(this.lkbtnSelBiz_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Read-only grey box that shows the chosen flow. ASP.NET does not load posted form data
        /// into a read-only TextBox's Text, so a value typed into it or put there by client script
        /// is not picked up on postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtBiz() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtBiz = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtBiz";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("280px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.ReadOnly = true;
            // ARGB built from 224, 224, 224 with full opacity, a light grey background that marks
            // the box as not editable.
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds a user to the task. The client addtaskuser() decides whether to post back, and the
        /// server side is btnAddUser_Click. The hidden txtUserToAdd input written just after the
        /// panel line is a plain HTML field, so server code can see it only through the posted form
        /// values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAddUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnAddUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnAddUser";
            @__ctrl.ToolTip = "添加用户";
            @__ctrl.OnClientClick = "return addtaskuser()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "+";
            @__ctrl.Click += new System.EventHandler(this.btnAddUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Removes a user, with the same pattern as the add button: client removetaskuser() first,
        /// then btnRemoveUser_Click on postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnRemoveUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnRemoveUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnRemoveUser";
            @__ctrl.ToolTip = "移除用户";
            @__ctrl.OnClientClick = "return removetaskuser()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "-";
            @__ctrl.Click += new System.EventHandler(this.btnRemoveUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// List of task users. It is built empty here, so its items come from whatever fills it
        /// during the request or from view state on postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistUsers() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.@listUsers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "listUsers";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("99%", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// First of two radio buttons sharing group rdsExecUserType. It is checked by default, so a
        /// fresh form starts with this option selected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdAnyUser() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdAnyUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdAnyUser";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "任一用户发起即可";
            // The shared group name makes the browser allow only one of rdAnyUser and rdAllUser to
            // be selected at a time.
            @__ctrl.GroupName = "rdsExecUserType";
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Second option in group rdsExecUserType. It is not checked by default, so selecting it is
        /// always a user change or a value set from code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdAllUser() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdAllUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdAllUser";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "所有用户都得发起";
            @__ctrl.GroupName = "rdsExecUserType";
            return @__ctrl;
        }
        
        /// <summary>
        /// State option with value "0" and the text for paused.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "暂停";
            return @__ctrl;
        }
        
        /// <summary>
        /// State option with value "1" and the text for enabled. It is marked selected, so a new
        /// form starts as enabled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Value = "1";
            @__ctrl.Text = "启用";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the state list in a fixed order, index 0 holding value "0" and index 1 holding
        /// value "1", so SelectedIndex and SelectedValue agree numerically.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// State drop-down. Its items are added through __BuildControl__control5 straight into its
        /// Items collection after the ID is set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlState() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlState = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlState";
            this.@__BuildControl__control5(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// SMS option, checked by default. On a postback the posted state replaces this default,
        /// and an unticked box posts nothing, which reads as false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendSMS() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.@chkSendSMS = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkSendSMS";
            @__ctrl.Text = "发送手机短信";
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Email option, unchecked by default and otherwise handled like the SMS option.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkSendEmail() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.@chkSendEmail = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkSendEmail";
            @__ctrl.Text = "发送Email";
            @__ctrl.Checked = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the basic settings group box. Its children are literals and controls added
        /// alternately and rendered in the same order, since no render delegate is set. The order
        /// of the AddParsedSubObject calls is therefore the order of the output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlpanelUsersAndFlow() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.@panelUsersAndFlow = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "panelUsersAndFlow";
            @__ctrl.CssClass = "panelDiv";
            @__ctrl.GroupingText = "基本设置";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("390px", global::System.Globalization.CultureInfo.InvariantCulture);
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opens the first panel line. The closing markup for this line comes later from the
            // resource slice, not from a literal here.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <div class=\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.LinkButton @__ctrl1;
            @__ctrl1 = this.@__BuildControllkbtnSelBiz();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtBiz();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Inserts resource bytes 9677 to 10006 (9677+329) as a literal between txtBiz and the
            // add-user button, continuing directly from the last head slice.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(9677, 329, false));
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnAddUser();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlbtnRemoveUser();
            @__parser.AddParsedSubObject(@__ctrl4);
            // Closes the flow line and starts the user list line, which includes the plain hidden
            // input txtUserToAdd used alongside the add and remove user buttons.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n                    " +
                        "<div class=\"panelLine\">\r\n                        <input id=\"txtUserToAdd\" name=" +
                        "\"txtUserToAdd\" type=\"hidden\" />\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl5;
            @__ctrl5 = this.@__BuildControllistUsers();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine\">\r\n     " +
                        "                   "));
            System.Web.UI.WebControls.RadioButton @__ctrl6;
            @__ctrl6 = this.@__BuildControlrdAnyUser();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.RadioButton @__ctrl7;
            @__ctrl7 = this.@__BuildControlrdAllUser();
            @__parser.AddParsedSubObject(@__ctrl7);
            // The line after the radio buttons floats the state label and drop-down to the left.
            // The next literal opens a right-floating div for the two notification check boxes.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                        "\">\r\n                        <div style=\"float: left;\">\r\n                            <sp" +
                        "an>状态：</span>\r\n                            "));
            System.Web.UI.WebControls.DropDownList @__ctrl8;
            @__ctrl8 = this.@__BuildControlddlState();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                        <div style=\"float: righ" +
                        "t;\">\r\n                            "));
            System.Web.UI.WebControls.CheckBox @__ctrl9;
            @__ctrl9 = this.@__BuildControlchkSendSMS();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                            "));
            System.Web.UI.WebControls.CheckBox @__ctrl10;
            @__ctrl10 = this.@__BuildControlchkSendEmail();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// First instance of the calendar user control, for the start date. It is added to
        /// panelTimes at index 0.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private common_usercontrol_aspnetcalendar_ascx @__BuildControltxtStartDate() {
            common_usercontrol_aspnetcalendar_ascx @__ctrl;
            @__ctrl = new common_usercontrol_aspnetcalendar_ascx();
            this.@txtStartDate = @__ctrl;
            // User controls are initialised against the page here instead of receiving a skin. The
            // ID and width are set only after that.
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "txtStartDate";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("65px", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Second calendar instance, for the end date, added to panelTimes at index 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private common_usercontrol_aspnetcalendar_ascx @__BuildControltxtEndDate() {
            common_usercontrol_aspnetcalendar_ascx @__ctrl;
            @__ctrl = new common_usercontrol_aspnetcalendar_ascx();
            this.@txtEndDate = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "txtEndDate";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("65px", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour drop-down, added at index 2 of panelTimes. It is built with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlHH() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlHH = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlHH";
            return @__ctrl;
        }
        
        /// <summary>
        /// Minute drop-down, added at index 3 of panelTimes. It is built with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlMin() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlMin = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlMin";
            return @__ctrl;
        }
        
        /// <summary>
        /// Daily recurrence option in group rdsTimeIntervalType, checked by default. Its client
        /// onclick passes 0 to setIntervalType; the weekly option passes 1 and the monthly option
        /// passes 2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdEveryDay() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdEveryDay = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdEveryDay";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "setIntervalType(0)");
            @__ctrl.Text = "每";
            @__ctrl.GroupName = "rdsTimeIntervalType";
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Count of days for the daily option, placed at index 5 right after rdEveryDay and
        /// followed by the label for days.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlEveryDayCount() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlEveryDayCount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlEveryDayCount";
            return @__ctrl;
        }
        
        /// <summary>
        /// Weekly recurrence option, same group as rdEveryDay, calling setIntervalType(1) on click.
        /// It sits at index 6.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdEveryWeek() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdEveryWeek = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdEveryWeek";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "setIntervalType(1)");
            @__ctrl.Text = "每";
            @__ctrl.GroupName = "rdsTimeIntervalType";
            return @__ctrl;
        }
        
        /// <summary>
        /// Count of weeks for the weekly option, at index 7, followed by the label for weeks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlEveryWeekCount() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlEveryWeekCount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlEveryWeekCount";
            return @__ctrl;
        }
        
        /// <summary>
        /// Monthly recurrence option, calling setIntervalType(2). It sits at index 8 and has no
        /// count list of its own; the month rows below hold its settings.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdEveryMonth() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdEveryMonth = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdEveryMonth";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "setIntervalType(2)");
            @__ctrl.Text = "每月";
            @__ctrl.GroupName = "rdsTimeIntervalType";
            return @__ctrl;
        }
        
        /// <summary>
        /// Option for moving the run past holidays, unchecked by default. It is rendered at index
        /// 9, on the same line as the three interval options.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkPassHoliday() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.@chkPassHoliday = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkPassHoliday";
            @__ctrl.Text = "遇节假日顺延";
            @__ctrl.Checked = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Check box list for choosing months, at index 10. It is built with no items, and six
        /// repeat columns lay out, for example, twelve items as two rows of six.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBoxList @__BuildControlchkListMonths() {
            System.Web.UI.WebControls.CheckBoxList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBoxList();
            this.@chkListMonths = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkListMonths";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.RepeatColumns = 6;
            return @__ctrl;
        }
        
        /// <summary>
        /// First way to pick the day in a month, a fixed day number, in group rdsMonthIntervalType.
        /// It is checked by default and calls setMonthDayType(0). It sits at index 11.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdDayInMonth() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdDayInMonth = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdDayInMonth";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "setMonthDayType(0)");
            @__ctrl.Text = "在每月的";
            @__ctrl.GroupName = "rdsMonthIntervalType";
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Day-of-month list at index 12, rendered before the label for the day number. It is built
        /// with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlDayOfMonth() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlDayOfMonth = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlDayOfMonth";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second way to pick the day in a month, by position of a weekday. It is in the same group
        /// as rdDayInMonth, calls setMonthDayType(1) and sits at index 13.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RadioButton @__BuildControlrdWeekInMonth() {
            System.Web.UI.WebControls.RadioButton @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButton();
            this.@rdWeekInMonth = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "rdWeekInMonth";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "setMonthDayType(1)");
            @__ctrl.Text = "在每月的";
            @__ctrl.GroupName = "rdsMonthIntervalType";
            return @__ctrl;
        }
        
        /// <summary>
        /// Position choice for the first occurrence, selected by default. No Value is set, so
        /// ListItem returns its Text as the value and the posted selected value is that text
        /// itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Selected = true;
            @__ctrl.Text = "第一个";
            return @__ctrl;
        }
        
        /// <summary>
        /// Position choice for the last occurrence. As with the first item, its value is its own
        /// text because no Value is set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Text = "最后一个";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the two position items in order, first at index 0 and last at index 1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control8(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl2);
        }
        
        /// <summary>
        /// Which-occurrence list at index 14, filled by __BuildControl__control8 with the two
        /// text-valued items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlMonthWhichWeek() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlMonthWhichWeek = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlMonthWhichWeek";
            this.@__BuildControl__control8(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Weekday list at index 15, the last child of panelTimes. It is built with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlMonthWeeks() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlMonthWeeks = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlMonthWeeks";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the task time group box. Unlike the other panels it receives only controls, 16 in
        /// all at indices 0 to 15, and no literals. All its static markup is written by
        /// __RenderpanelTimes, which looks children up by those indices.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlpanelTimes() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.@panelTimes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "panelTimes";
            @__ctrl.CssClass = "panelDiv";
            @__ctrl.GroupingText = "任务时间";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("390px", global::System.Globalization.CultureInfo.InvariantCulture);
            common_usercontrol_aspnetcalendar_ascx @__ctrl1;
            @__ctrl1 = this.@__BuildControltxtStartDate();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The start date calendar becomes index 0. Each later AddParsedSubObject call takes
            // the next index, so inserting or reordering a call here shifts every index used in
            // __RenderpanelTimes.
            @__parser.AddParsedSubObject(@__ctrl1);
            common_usercontrol_aspnetcalendar_ascx @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtEndDate();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.DropDownList @__ctrl3;
            @__ctrl3 = this.@__BuildControlddlHH();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.DropDownList @__ctrl4;
            @__ctrl4 = this.@__BuildControlddlMin();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.RadioButton @__ctrl5;
            @__ctrl5 = this.@__BuildControlrdEveryDay();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.DropDownList @__ctrl6;
            @__ctrl6 = this.@__BuildControlddlEveryDayCount();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.WebControls.RadioButton @__ctrl7;
            @__ctrl7 = this.@__BuildControlrdEveryWeek();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.DropDownList @__ctrl8;
            @__ctrl8 = this.@__BuildControlddlEveryWeekCount();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.RadioButton @__ctrl9;
            @__ctrl9 = this.@__BuildControlrdEveryMonth();
            @__parser.AddParsedSubObject(@__ctrl9);
            System.Web.UI.WebControls.CheckBox @__ctrl10;
            @__ctrl10 = this.@__BuildControlchkPassHoliday();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.CheckBoxList @__ctrl11;
            @__ctrl11 = this.@__BuildControlchkListMonths();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.RadioButton @__ctrl12;
            @__ctrl12 = this.@__BuildControlrdDayInMonth();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.DropDownList @__ctrl13;
            @__ctrl13 = this.@__BuildControlddlDayOfMonth();
            @__parser.AddParsedSubObject(@__ctrl13);
            System.Web.UI.WebControls.RadioButton @__ctrl14;
            @__ctrl14 = this.@__BuildControlrdWeekInMonth();
            @__parser.AddParsedSubObject(@__ctrl14);
            System.Web.UI.WebControls.DropDownList @__ctrl15;
            @__ctrl15 = this.@__BuildControlddlMonthWhichWeek();
            @__parser.AddParsedSubObject(@__ctrl15);
            System.Web.UI.WebControls.DropDownList @__ctrl16;
            @__ctrl16 = this.@__BuildControlddlMonthWeeks();
            @__parser.AddParsedSubObject(@__ctrl16);
            // From here on the panel renders only through __RenderpanelTimes, so a new child must
            // also get a RenderControl call there to appear.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderpanelTimes));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the time panel body. Labels and line divs go between children fetched by
        /// position: 0-1 are the date range, 2-3 hour and minute, 4-9 the interval options, 10 the
        /// months, and 11-15 the day-in-month choices. The two month-only rows take their display
        /// style from monthSettingsDisplay.
        /// </summary>
        private void @__RenderpanelTimes(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n                    <div class=\"panelLine\">\r\n                        <span>日期从" +
                    "</span>");
            // Index 0 is txtStartDate and index 1 is txtEndDate, written around the label for to.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("<span>到</span>");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("<span>，时间在</span>");
            // Indices 2 and 3 are ddlHH and ddlMin, followed by the text for "minutes, before".
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("<span>点</span>");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("<span>分之前，</span>\r\n                    </div>\r\n           " +
                    "         <div class=\"panelLine\">\r\n                        ");
            // Index 4 is rdEveryDay and index 5 is ddlEveryDayCount, written back to back so the
            // count sits right after the radio's label.
            parameterContainer.Controls[4].RenderControl(__w);
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("<span>天</span>\r\n                        <span>或</span>\r\n            " +
                    "            ");
            // Indices 6 and 7 are rdEveryWeek and ddlEveryWeekCount.
            parameterContainer.Controls[6].RenderControl(__w);
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("<span>周</span>\r\n                        <span>或</span>\r\n            " +
                    "            ");
            // Index 8 is rdEveryMonth and index 9 is chkPassHoliday, so the holiday option shares
            // the interval line.
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("\r\n                        ");
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                    "\" id=\"divEveryMonth1\" style=\"display: ");
            // monthSettingsDisplay is written as-is into the style attribute of divEveryMonth1.
            // The same value goes to divEveryMonth2 below, so both month rows always share one
            // display state.
            __w.Write(monthSettingsDisplay);
            __w.Write(";\">\r\n                        <span>在哪些月份：</span><br />\r\n                    " +
                    "    ");
            // Index 10 is chkListMonths, inside the first month-only row.
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                    "\" id=\"divEveryMonth2\" style=\"display: ");
            __w.Write(monthSettingsDisplay);
            __w.Write(";\">\r\n                        <span>在每月的哪天：</span><br />\r\n                    " +
                    "    ");
            // Indices 11 to 15 are rdDayInMonth, ddlDayOfMonth, rdWeekInMonth, ddlMonthWhichWeek
            // and ddlMonthWeeks, inside the second month-only row.
            parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("\r\n                        ");
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("\r\n                        <span>号</span><br />\r\n                        ");
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("\r\n                        ");
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("\r\n                        ");
            parameterContainer.Controls[15].RenderControl(__w);
            __w.Write("\r\n                    </div>\r\n                ");
        }
        
        /// <summary>
        /// Auto draft switch, checked by default. AutoPostBack makes each change submit the form
        /// immediately, and chkAutoDraft_CheckedChanged runs during that postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkAutoDraft() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.@chkAutoDraft = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkAutoDraft";
            @__ctrl.Text = "自动发起";
            @__ctrl.Checked = true;
            @__ctrl.AutoPostBack = true;
            @__ctrl.CheckedChanged += new System.EventHandler(this.chkAutoDraft_CheckedChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option with value "-1" and the text for default. It is selected, so a new
        /// form starts on the default level.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "-1";
            @__ctrl.Selected = true;
            @__ctrl.Text = "默认";
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option with value "0", the general level.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control13() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "一般";
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option with value "1", the urgent level.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control14() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Importance option with value "2", the very urgent level.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control15() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "非常紧急";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the four importance items in order, so index 0 holds value "-1", index 1 "0", index
        /// 2 "1" and index 3 "2". SelectedIndex is always one more than the numeric SelectedValue.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control12();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control14();
            @__ctrl.Add(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl4);
        }
        
        /// <summary>
        /// Work importance drop-down, filled with the four levels by __BuildControl__control11.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlWorkImportance() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlWorkImportance = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlWorkImportance";
            this.@__BuildControl__control11(@__ctrl.Items);
            return @__ctrl;
        }
        
        /// <summary>
        /// Test button, created disabled. A disabled button cannot raise btnTest_Click until it is
        /// enabled again during a request, and when enabled, the client ontest() still has to
        /// return true.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnTest() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnTest = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnTest";
            @__ctrl.OnClientClick = "return ontest()";
            @__ctrl.CssClass = "minibuttoncss2";
            @__ctrl.Text = "测试";
            @__ctrl.Enabled = false;
            @__ctrl.Click += new System.EventHandler(this.btnTest_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Mode switch for starting one item per recipient. It is unchecked by default, and with
        /// AutoPostBack each change posts back to chkMultiInstanceMode_CheckedChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlchkMultiInstanceMode() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.@chkMultiInstanceMode = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "chkMultiInstanceMode";
            @__ctrl.Text = "为每个接收人各发起一份业务";
            @__ctrl.AutoPostBack = true;
            @__ctrl.CheckedChanged += new System.EventHandler(this.chkMultiInstanceMode_CheckedChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Button for choosing receiving departments. It has only a client handler, onseldepts(),
        /// and no server Click handler is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSelToDepts() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnSelToDepts = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSelToDepts";
            @__ctrl.OnClientClick = "return onseldepts()";
            @__ctrl.CssClass = "minibuttoncss2";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("80px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "设置接收部门";
            return @__ctrl;
        }
        
        /// <summary>
        /// Button for choosing receiving users, with client handler onselusers() and no server
        /// Click handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnSelToUsers() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnSelToUsers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnSelToUsers";
            @__ctrl.OnClientClick = "return onselusers()";
            @__ctrl.CssClass = "minibuttoncss2";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("70px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "设置接收人";
            return @__ctrl;
        }
        
        /// <summary>
        /// Insert-format list for the subject text, built with no items. AutoPostBack means picking
        /// an entry posts back at once to ddlInsertFMTSubjectFormat_SelectedIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInsertFMTSubjectFormat() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInsertFMTSubjectFormat = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInsertFMTSubjectFormat";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlInsertFMTSubjectFormat_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Multi-line subject format box with no row count set, so its height comes from the
        /// browser or the stylesheet.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSubjectFormat() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtSubjectFormat = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtSubjectFormat";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("97%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Multi-line box of six rows for the work requirements text shown under its label.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDraftOpinion() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtDraftOpinion = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtDraftOpinion";
            @__ctrl.Rows = 6;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("97%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the attachment list, given directly as the label's text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllbAttach() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.@lbAttach = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbAttach";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "要自动上传的附件：";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds an attachment. The client addtaskattach() runs first, and btnAddAttach_Click runs
        /// on postback. The hidden txtAttachToAdd input sits in the panel line that holds
        /// listAttach.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAddAttach() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnAddAttach = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnAddAttach";
            @__ctrl.ToolTip = "添加附件";
            @__ctrl.OnClientClick = "return addtaskattach()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "+";
            @__ctrl.Click += new System.EventHandler(this.btnAddAttach_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Removes an attachment, through the client removetaskattach() and then
        /// btnRemoveAttach_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnRemoveAttach() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnRemoveAttach = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnRemoveAttach";
            @__ctrl.ToolTip = "移除附件";
            @__ctrl.OnClientClick = "return removetaskattach()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "-";
            @__ctrl.Click += new System.EventHandler(this.btnRemoveAttach_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Downloads an attachment, through the client dltaskattach() and then
        /// btnDownloadAttach_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnDownloadAttach() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnDownloadAttach = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnDownloadAttach";
            @__ctrl.ToolTip = "下载附件";
            @__ctrl.OnClientClick = "return dltaskattach()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "↓";
            @__ctrl.Click += new System.EventHandler(this.btnDownloadAttach_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Attachment list eight rows tall, built empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistAttach() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.@listAttach = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "listAttach";
            @__ctrl.Rows = 8;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("99%", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the auto-draft group box by adding literals and controls in output order, as
        /// panelUsersAndFlow does. One resource-based literal sits between the recipient buttons
        /// and the subject-format drop-down.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlpanelAutoDraft() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.@panelAutoDraft = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "panelAutoDraft";
            @__ctrl.CssClass = "panelDiv";
            @__ctrl.GroupingText = "自动发起";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("355px", global::System.Globalization.CultureInfo.InvariantCulture);
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <div class=\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl1;
            @__ctrl1 = this.@__BuildControlchkAutoDraft();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<span>，工作紧急程度：</span>"));
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlddlWorkImportance();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnTest();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Closes the importance line and opens the line that holds the multi-instance switch
            // and the two recipient buttons.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine\">" +
                        "\r\n                        "));
            System.Web.UI.WebControls.CheckBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlchkMultiInstanceMode();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.@__BuildControlbtnSelToDepts();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        "));
            System.Web.UI.WebControls.Button @__ctrl6;
            @__ctrl6 = this.@__BuildControlbtnSelToUsers();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Resource bytes 10006 to 10279 (10006+273), carrying on from the slice used in
            // panelUsersAndFlow.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(10006, 273, false));
            System.Web.UI.WebControls.DropDownList @__ctrl7;
            @__ctrl7 = this.@__BuildControlddlInsertFMTSubjectFormat();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n                 " +
                        "   <div class=\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControltxtSubjectFormat();
            @__parser.AddParsedSubObject(@__ctrl8);
            // Closes the subject line and adds a separate line holding only the work requirements
            // caption, floated left with padding above.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine\">\r\n " +
                        "                       <span style=\"float: left; padding-top: 5px;\">工作要求：" +
                        "</span>\r\n                    </div>\r\n                    <div class=" +
                        "\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtDraftOpinion();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                        "\">\r\n                        <div style=\"float: left; padding-top: 4px;\">\r\n      " +
                        "                      "));
            System.Web.UI.WebControls.Label @__ctrl10;
            @__ctrl10 = this.@__BuildControllbAttach();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                        <div style=\"float: rig" +
                        "ht\">\r\n                            "));
            System.Web.UI.WebControls.Button @__ctrl11;
            @__ctrl11 = this.@__BuildControlbtnAddAttach();
            @__parser.AddParsedSubObject(@__ctrl11);
            System.Web.UI.WebControls.Button @__ctrl12;
            @__ctrl12 = this.@__BuildControlbtnRemoveAttach();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.Button @__ctrl13;
            @__ctrl13 = this.@__BuildControlbtnDownloadAttach();
            @__parser.AddParsedSubObject(@__ctrl13);
            // Opens the attachment list line, which includes the plain hidden input txtAttachToAdd
            // and a bottom padding of 10px.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n                " +
                        "    <div class=\"panelLine\" style=\"padding-bottom: 10px;\">\r\n                        " +
                        "<input id=\"txtAttachToAdd\" name=\"txtAttachToAdd\" type=\"hidden\" />\r\n             " +
                        "           "));
            System.Web.UI.WebControls.ListBox @__ctrl14;
            @__ctrl14 = this.@__BuildControllistAttach();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Day count for the advance notice, first child after the opening label. It is built with
        /// no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInformDay() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInformDay = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInformDay";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hour count for the advance notice, built with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInformHour() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInformHour = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInformHour";
            return @__ctrl;
        }
        
        /// <summary>
        /// Minute count for the advance notice, built with no items.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInformMinute() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInformMinute = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInformMinute";
            return @__ctrl;
        }
        
        /// <summary>
        /// Insert-format list for the advance notice message text. It posts back on change to
        /// ddlInsertFMTInformIMContent_SelectedIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInsertFMTInformIMContent() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInsertFMTInformIMContent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInsertFMTInformIMContent";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlInsertFMTInformIMContent_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Generates the advance notice text. confirmgentxt is passed 0 here, 1 and 2 by the two
        /// delay-notice generate buttons, so one client function serves all three. A confirmed
        /// click posts back to btnGenInformIMContent_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnGenInformIMContent() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnGenInformIMContent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnGenInformIMContent";
            @__ctrl.OnClientClick = "return confirmgentxt(0)";
            @__ctrl.CssClass = "minibuttoncss2";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("55px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "自动生成";
            @__ctrl.Click += new System.EventHandler(this.btnGenInformIMContent_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Three-row multi-line box holding the advance notice message.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtInformIMContent() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtInformIMContent = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtInformIMContent";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Rows = 3;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("97%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Minimum gap between messages, in the minutes unit printed after it. Its default of 1440
        /// equals 24 × 60, one day. The client checkinterval() runs when the box loses focus.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtInformInterval() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtInformInterval = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtInformInterval";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onblur", "checkinterval()");
            @__ctrl.Text = "1440";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("60px", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the advance notice group box: the day, hour and minute lists, then a
        /// resource-based literal, the format list and generate button, the message box and the
        /// interval box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlpanelTip() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.@panelTip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "panelTip";
            @__ctrl.CssClass = "panelDiv";
            @__ctrl.GroupingText = "提前通知";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350px", global::System.Globalization.CultureInfo.InvariantCulture);
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <div class=\"panelLine\">\r\n                        <span>提前</span" +
                        ">"));
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControlddlInformDay();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.DropDownList @__ctrl2;
            @__ctrl2 = this.@__BuildControlddlInformHour();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.DropDownList @__ctrl3;
            @__ctrl3 = this.@__BuildControlddlInformMinute();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Resource bytes 10279 to 10576 (10279+297), the last slice used in the page,
            // following the auto-draft panel's slice.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(10279, 297, false));
            System.Web.UI.WebControls.DropDownList @__ctrl4;
            @__ctrl4 = this.@__BuildControlddlInsertFMTInformIMContent();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.@__BuildControlbtnGenInformIMContent();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n                    <" +
                        "div class=\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControltxtInformIMContent();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                        "\">\r\n                        <span>消息发送间隔大于</span>\r\n               " +
                        "         "));
            System.Web.UI.WebControls.TextBox @__ctrl7;
            @__ctrl7 = this.@__BuildControltxtInformInterval();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        <span>分钟</span>\r\n                    </div>" +
                        "\r\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Insert-format list for the delay message sent to the task's executor, posting back on
        /// change to ddlInsertFMTDelayIMContent1_SelectedIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInsertFMTDelayIMContent1() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInsertFMTDelayIMContent1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInsertFMTDelayIMContent1";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlInsertFMTDelayIMContent1_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Generate button for the first delay message. It calls confirmgentxt(1) before posting
        /// back to btnGenDelayIMContent1_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnGenDelayIMContent1() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnGenDelayIMContent1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnGenDelayIMContent1";
            @__ctrl.OnClientClick = "return confirmgentxt(1)";
            @__ctrl.CssClass = "minibuttoncss2";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("55px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "自动生成";
            @__ctrl.Click += new System.EventHandler(this.btnGenDelayIMContent1_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Three-row box for the first delay message text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDelayIMContent1() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtDelayIMContent1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtDelayIMContent1";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Rows = 3;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("97%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds another user to notify on delay. The client adddelayuser() gates the postback to
        /// btnAddDelayUser_Click, and the hidden txtDelayUserToAdd input sits on the list line
        /// below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnAddDelayUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnAddDelayUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnAddDelayUser";
            @__ctrl.ToolTip = "添加用户";
            @__ctrl.OnClientClick = "return adddelayuser()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "+";
            @__ctrl.Click += new System.EventHandler(this.btnAddDelayUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Removes a user to notify on delay, through the client removedelayuser() and then
        /// btnRemoveDelayUser_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnRemoveDelayUser() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnRemoveDelayUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnRemoveDelayUser";
            @__ctrl.ToolTip = "移除用户";
            @__ctrl.OnClientClick = "return removedelayuser()";
            @__ctrl.CssClass = "minibuttoncss";
            @__ctrl.Text = "-";
            @__ctrl.Click += new System.EventHandler(this.btnRemoveDelayUser_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// List of extra users to notify on delay, built empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ListBox @__BuildControllistDelayUsers() {
            System.Web.UI.WebControls.ListBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListBox();
            this.@listDelayUsers = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "listDelayUsers";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("99%", global::System.Globalization.CultureInfo.InvariantCulture);
            return @__ctrl;
        }
        
        /// <summary>
        /// Insert-format list for the delay message to the other users, posting back on change to
        /// ddlInsertFMTDelayIMContent2_SelectedIndexChanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.DropDownList @__BuildControlddlInsertFMTDelayIMContent2() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.@ddlInsertFMTDelayIMContent2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "ddlInsertFMTDelayIMContent2";
            @__ctrl.AutoPostBack = true;
            @__ctrl.SelectedIndexChanged += new System.EventHandler(this.ddlInsertFMTDelayIMContent2_SelectedIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Generate button for the second delay message. It calls confirmgentxt(2) before posting
        /// back to btnGenDelayIMContent2_Click.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnGenDelayIMContent2() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.@btnGenDelayIMContent2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnGenDelayIMContent2";
            @__ctrl.OnClientClick = "return confirmgentxt(2)";
            @__ctrl.CssClass = "minibuttoncss2";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("55px", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Text = "自动生成";
            @__ctrl.Click += new System.EventHandler(this.btnGenDelayIMContent2_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Three-row box for the second delay message text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDelayIMContent2() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.@txtDelayIMContent2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "txtDelayIMContent2";
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("9pt", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.Rows = 3;
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("97%", global::System.Globalization.CultureInfo.InvariantCulture);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the delay notice group box. It holds two message-format sections, one for the
        /// executor and one for other users, with the extra user list and its add and remove
        /// buttons between them, all rendered in the order added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Panel @__BuildControlpanelDelayTip() {
            System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Panel();
            this.@panelDelayTip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "panelDelayTip";
            @__ctrl.CssClass = "panelDiv";
            @__ctrl.GroupingText = "延时通知";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("350px", global::System.Globalization.CultureInfo.InvariantCulture);
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Opens the first line with the executor message caption floated left and a
            // right-floating div for the format list and generate button.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    <div class=\"panelLine\">\r\n                        <span style=" +
                        "\"float: left; padding-top: 4px;\">通知执行人消息内容格式：</span>\r\n        " +
                        "                <div style=\"float: right\">\r\n                            "));
            System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControlddlInsertFMTDelayIMContent1();
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Button @__ctrl2;
            @__ctrl2 = this.@__BuildControlbtnGenDelayIMContent1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n        " +
                        "            <div class=\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl3;
            @__ctrl3 = this.@__BuildControltxtDelayIMContent1();
            @__parser.AddParsedSubObject(@__ctrl3);
            // Closes the first message box line and opens the caption line for the other users,
            // with a right-floating div for the add and remove buttons.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                        "\">\r\n                        <span style=\"float: left; padding-top: 4px;\">要通知的" +
                        "其他用户：</span>\r\n                        <div style=\"float: right\">\r\n  " +
                        "                          "));
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlbtnAddDelayUser();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.Button @__ctrl5;
            @__ctrl5 = this.@__BuildControlbtnRemoveDelayUser();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n               " +
                        "     <div class=\"panelLine\">\r\n                        <input id=\"txtDelayUserToAdd" +
                        "\" name=\"txtDelayUserToAdd\" type=\"hidden\" />\r\n                        "));
            System.Web.UI.WebControls.ListBox @__ctrl6;
            @__ctrl6 = this.@__BuildControllistDelayUsers();
            @__parser.AddParsedSubObject(@__ctrl6);
            // Opens the caption line for the other users' message format, with the same
            // left-caption, right-controls layout as the first format line.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                    <div class=\"panelLine" +
                        "\">\r\n                        <span style=\"float: left; padding-top: 4px;\">通知其他用户消" +
                        "息内容格式：</span>\r\n                        <div style=\"float: right\">\r\n  " +
                        "                          "));
            System.Web.UI.WebControls.DropDownList @__ctrl7;
            @__ctrl7 = this.@__BuildControlddlInsertFMTDelayIMContent2();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlbtnGenDelayIMContent2();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                        </div>\r\n                    </div>\r\n        " +
                        "            <div class=\"panelLine\">\r\n                        "));
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControltxtDelayIMContent2();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                    </div>\r\n                "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form that holds every input. It contains a hidden clearlastdraft input and a
        /// hidden div with the two id text boxes. A centred row carries Preview, Save, a plain
        /// Return button and the error label. A three-column table follows: basic settings and
        /// times in the first column, auto draft in the second, and the two notice panels in the
        /// third.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.@form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // clearlastdraft is a plain hidden input, not a server control, so its value reaches
            // the server only through the raw posted form values.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <input id=\"clearlastdraft\" name=\"clearlastdraft\" type=\"hidden\" />\r" +
                        "\n    <div style=\"display: none;\">\r\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl1;
            @__ctrl1 = this.@__BuildControltxtToDeptOIDs();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtToUserOIDs();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <div style=\"width: 100%; height: 25px; text-align: c" +
                        "enter;\">\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl3;
            @__ctrl3 = this.@__BuildControlbtnPreview();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        "));
            System.Web.UI.WebControls.Button @__ctrl4;
            @__ctrl4 = this.@__BuildControlbtnSave();
            @__parser.AddParsedSubObject(@__ctrl4);
            // The Return button is plain HTML and calls the returntolist function emitted in the
            // head, so it navigates without posting back.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <input id=\"btnReturn\" type=\"button\" style=\"width: 70px;\" class" +
                        "=\"buttoncss\" value=\"返 回\" onclick=\"returntolist()\" />\r\n        "));
            System.Web.UI.WebControls.Label @__ctrl5;
            @__ctrl5 = this.@__BuildControllbError();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0" +
                        "\">\r\n        <tr>\r\n            <td valign=\"top\">\r\n                "));
            System.Web.UI.WebControls.Panel @__ctrl6;
            @__ctrl6 = this.@__BuildControlpanelUsersAndFlow();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Panel @__ctrl7;
            @__ctrl7 = this.@__BuildControlpanelTimes();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td valign=\"top\">\r\n                " +
                        ""));
            System.Web.UI.WebControls.Panel @__ctrl8;
            @__ctrl8 = this.@__BuildControlpanelAutoDraft();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td valign=\"top\">\r\n         " +
                        "       "));
            System.Web.UI.WebControls.Panel @__ctrl9;
            @__ctrl9 = this.@__BuildControlpanelTip();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Panel @__ctrl10;
            @__ctrl10 = this.@__BuildControlpanelDelayTip();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets page options and then adds, in output order, the doctype and html opening literal,
        /// the head, the body and form, and the closing markup. The page itself is the root and
        /// renders these children in sequence.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.depadmin_scheming_edit_aspx @__ctrl) {
            // Switched off before any child exists, so posted values and postback events are not
            // checked against what the page registered while rendering. A list control therefore
            // accepts a posted value even if it was not among the items rendered.
            @__ctrl.EnableEventValidation = false;
            // The culture hook runs before the children are built, so any culture it sets is
            // already in place while the tree is assembled.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www" +
                        ".w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www." +
                        "w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Closes the body, writes an empty script block after it, and closes the html element.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n<script type=\"text/javascript\">\r\n</script>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Sets up each new instance in a required order. The base setup runs first. The resource
        /// pointer is set next, because the tree built after it reads resource slices through
        /// CreateResourceBasedLiteralControl. The shared dependency list is added last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The shared resource is set with a starting offset of 0, so every offset used in the
            // builders and render methods counts from the start of that resource.
            this.SetStringResourcePointer(global::ASP.depadmin_scheming_edit_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.depadmin_scheming_edit_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed value for this page type instead of computing one, so every instance
        /// reports the same number.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1613183158;
        }
        
        /// <summary>
        /// Entry point as an HTTP handler. It adds nothing and passes the context straight to the
        /// base page's request processing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        #pragma warning restore 1591
    }
}
