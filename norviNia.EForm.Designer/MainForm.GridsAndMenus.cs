/*
 * Event handlers and helpers for MainForm: editing the font of an element in the HTML designer,
 * reacting to tab switches, wiring the field and index grids to _tableeditor, repairing the
 * designer's HTML, and running the form and table tree context menus. Most context-menu items are
 * forwarded to toolbar buttons through GetEquivalentToolbarButton, and their Enabled state is
 * copied from those buttons just before each menu opens. After the HTML is repaired, the cached
 * selection fields (_ctrlobject, _ctrlDownTable, _ctrlDownTd, _isTable, _isCell) are cleared and
 * the button state is refreshed. getUsedDataTableAndColInfos builds a quoted table-name list and
 * passes it to getDataTableAndColInfos, which queries table and column metadata through IServer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EForm.Comm;
using norviNia.EForm.ServerMeta;
using norviNia.EForm.Designer.Helper;
using System.Data.Common;
using mshtml;
using ICSharpCode.TextEditor.Document;

namespace norviNia.EForm.Designer
{
    /// <summary>
    /// 表单
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// With Ctrl held, this clears the element's inline font styling. Otherwise it seeds
        /// fontDialogForm from the element's inline style and writes the chosen font back. A null
        /// element or style only shows a message.
        /// </summary>
        private void SetFont(mshtml.IHTMLElement el, bool ctrlKeyPressed)
        {
            contextMenuStripHtmlShow.Hide();
            if (el != null && el.style != null)
            {
                if (ctrlKeyPressed)
                {
                    if (el.tagName != null)
                    {
                        // Only a TABLE gets a confirmation prompt; for any other tag s stays empty
                        // and the font settings are removed without asking.
                        string s = "";
                        if (el.tagName.ToUpper() == "TABLE")
                        {
                            s = "表格";
                        }
                        if (s != "")
                        {
                            DialogResult res = MessageBox.Show(this, "确定要移除 " + s + " 的字体设置吗？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == DialogResult.No) { return; }
                        }
                    }
                    // Exceptions are swallowed, so any attributes removed before a failure stay
                    // removed.
                    try
                    {
                        el.style.removeAttribute("fontFamily", 0);
                        el.style.removeAttribute("fontSize", 0);
                        el.style.removeAttribute("textDecoration", 0);
                        el.style.removeAttribute("fontWeight", 0);
                        el.style.removeAttribute("fontStyle", 0);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        // These defaults apply when the inline style does not give a family or a
                        // usable size.
                        string family = "宋体";
                        float size = 9;
                        FontStyle fs = FontStyle.Regular;

                        if (!string.IsNullOrEmpty(el.style.fontFamily)) family = el.style.fontFamily;
                        if (el.style.fontSize != null)
                        {
                            string fps = el.style.fontSize.ToString();
                            // The two trims strip a "pt" or "px" suffix without converting units:
                            // "12pt" gives "12", and "14px" gives "14" (the first trim stops at
                            // 'x'), so 14px is read as 14 points. A value like "small" fails to
                            // parse.
                            string fps1 = fps.TrimEnd(new char[] { 'p', 't' }).TrimEnd(new char[] { 'p', 'x' });
                            // A failed TryParse leaves size at 0, and a negative value is also
                            // possible, so both fall back to 9.
                            float.TryParse(fps1, out size);
                            if (size <= 0) size = 9;
                        }
                        // Only the literal word "bold" is recognised; a numeric weight such as
                        // "700" leaves the font regular.
                        if (el.style.fontWeight != null && el.style.fontWeight.Trim().ToLower() == "bold")
                            fs |= FontStyle.Bold;
                        if (el.style.fontStyle != null && el.style.fontStyle.Trim().ToLower() == "italic")
                            fs |= FontStyle.Italic;
                        if (el.style.textDecorationUnderline)
                            fs |= FontStyle.Underline;
                        if (el.style.textDecorationLineThrough)
                            fs |= FontStyle.Strikeout;

                        // If building the Font throws for any reason, the catch below opens the
                        // dialog with the default font.
                        fontDialogForm.Font = new Font(family, size, fs, GraphicsUnit.Point);
                    }
                    catch
                    {
                        fontDialogForm.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point);
                    }

                    // On OK, every font-related style is reset first, so a decoration or weight
                    // missing from the new font does not survive from the old style.
                    if (fontDialogForm.ShowDialog() == DialogResult.OK)
                    {
                        el.style.fontFamily = fontDialogForm.Font.Name;
                        // The size is written back in points, which matches the suffix parsing
                        // above.
                        el.style.fontSize = fontDialogForm.Font.Size.ToString() + "pt";
                        el.style.fontWeight = null;
                        el.style.fontStyle = null;
                        el.style.textDecorationUnderline = false;
                        el.style.textDecorationLineThrough = false;
                        el.style.textDecoration = null;
                        // FontStyle.ToString() gives comma-separated flag names such as "Bold,
                        // Italic", so each flag is detected by a substring search on the lowered
                        // text.
                        if (fontDialogForm.Font.Style.ToString().ToLower().Trim() != string.Empty)
                        {
                            if (fontDialogForm.Font.Style.ToString().ToLower().Trim().IndexOf("bold") != -1)
                            {
                                el.style.fontWeight = "bold";
                            }
                            if (fontDialogForm.Font.Style.ToString().ToLower().Trim().IndexOf("italic") != -1)
                            {
                                el.style.fontStyle = "italic";
                            }
                            if (fontDialogForm.Font.Style.ToString().ToLower().Trim().IndexOf("underline") != -1)
                            {
                                el.style.textDecorationUnderline = true;
                            }
                            else
                            {
                                el.style.textDecorationUnderline = false;

                            }
                            if (fontDialogForm.Font.Style.ToString().ToLower().Trim().IndexOf("strikeout") != -1)
                            {
                                el.style.textDecorationLineThrough = true;
                            }
                            else
                            {
                                el.style.textDecorationLineThrough = false;

                            }
                        }
                        // When neither decoration flag produced a textDecoration value, "none" is
                        // written explicitly instead of leaving it empty.
                        if (string.IsNullOrEmpty(el.style.textDecoration))
                            el.style.textDecoration = "none";
                    }
                }
            }
            else
            {
                MessageBox.Show("该位置无法设置字体。", "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 选项卡切换的时候对table和form分别进行处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabContainer_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Any tab switch ends the equal-width cell mode.
            htmlEditor.IsMakingTDSameWidth = false;
            // Index 1 of tabCtrl is the table-editing page. The second column of dgIndexName is
            // hidden there whenever the grid has more than one column.
            if (tabCtrl.SelectedIndex == 1)
            {
                //table editor
                _tableeditor.tabControl1SelectedIndexChanged();
                if (dgIndexName.Columns.Count > 1)
                {
                    dgIndexName.Columns[1].Visible = false;
                }
            }
            else if (tabCtrl.SelectedIndex == 0 || tabCtrl.SelectedIndex == 2)
            {
                // The preview is rebuilt from the current designer HTML only when tabContainer is
                // on its second page. With a single page, the preview is regenerated through
                // getECOFPreviewHtml and set to read-only.
                if (tabContainer.TabPages.Count > 1 && tabContainer.SelectedIndex == 1)
                {
                    _htmleditor.SetPreView(htmlEditorPreView, htmlEditor.DocumentHtml);
                }
                if (tabContainer.TabPages.Count == 1)
                {
                    htmlEditorPreView.NewDocument(_htmleditor.getECOFPreviewHtml(htmlEditor.DocumentHtml));
                    htmlEditorPreView.ReadOnly = true;
                }

            }
            // Both button groups are refreshed whichever page is active.
            RefreshButtonState();
            RefreshTableButtonState();
        }
        private void ToolStripMenuItemDelField_Click(object sender, EventArgs e)
        {
            _tableeditor.ToolStripMenuItemDelFieldClick();
        }
        private void dgFieldInfo_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Starting any cell edit enables Apply, even if the value ends up unchanged.
            toolApply.Enabled = true;


        }
        private void dgFieldInfo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //去掉列头和列定义的所有空格
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                // Leading and trailing spaces are trimmed from columns 0 and 1 before CheckFields
                // runs, so validation sees the trimmed values.
                DataGridViewCell dvCell = dgFieldInfo.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (dvCell.Value != null)
                {
                    dvCell.Value = dvCell.Value.ToString().Trim();
                }
            }

            _tableeditor.CheckFields(e, dgFieldInfo);

        }

        private void dgFieldInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            toolApply.Enabled = true;

        }
        private void dgFieldInfo_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The last row gets no delete menu.
            if (e.RowIndex + 1 == dgFieldInfo.RowCount)
            {
                return;
            }
            // The menu stays assigned after this; no MouseLeave reset for dgFieldInfo appears
            // here.
            dgFieldInfo.ContextMenuStrip = menuStripDelField;
        }
        private void dgFieldInfo_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // New rows default column 5 to true. If the grid has fewer than six columns, the
                // exception is ignored.
                e.Row.Cells[5].Value = true;
            }
            catch
            {
            }
        }
        private void ToolStripMenuItemDelUniqueName_Click(object sender, EventArgs e)
        {
            _tableeditor.ToolStripMenuItemDelUniqueNameClick(dgIndexDefined, dgIndexName);
        }
        private void dgIndexName_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgIndexName_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _tableeditor.dvUniqeNameCellEndEdit(e,dgIndexName);
        }
        private void dgIndexName_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void dgIndexName_MouseLeave(object sender, EventArgs e)
        {
            // Clearing the menu on leave means it only appears after a later row-header click.
            dgIndexName.ContextMenuStrip = null;
        }

        private void dgIndexName_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a row hands both index grids to _tableeditor, so the selected index name
            // drives what dgIndexDefined shows.
            _tableeditor.dvUniqeNameCellClick(dgIndexDefined, dgIndexName, e);
        }
        private void dgIndexName_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex + 1 == dgIndexName.RowCount)
            {
                return;
            }
            // Like the other grids, the last row never gets the delete menu.
            dgIndexName.ContextMenuStrip = menuStripDelUniqueName;
        }
        private void ToolStripMenuItemDelUniqueField_Click(object sender, EventArgs e)
        {
            _tableeditor.ToolStripMenuItemDelUniqueFieldClick(dgIndexDefined, dgIndexName);
        }
        private void dgIndexDefined_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _tableeditor.dvUniqeFieldCellEndEdit(e);
        }
        private void dgIndexDefined_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgIndexDefined_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        private void dgIndexDefined_MouseLeave(object sender, EventArgs e)
        {
            dgIndexDefined.ContextMenuStrip = null;
        }
        private void dgIndexDefined_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex + 1 == dgIndexDefined.RowCount)
            {
                return;
            }
            else
            {
                // Read-only rows never receive the delete menu.
                if (!dgIndexDefined.Rows[e.RowIndex].ReadOnly)
                {
                    dgIndexDefined.ContextMenuStrip = menuStripDelUniqueField;
                }
                
            }
        }
        /// <summary>
        /// Plain accessor for the _login field.
        /// </summary>
        public string Login
        {
            set { _login = value; }
            get { return _login; }
        }
        /// <summary>
        /// 检查并重新加载 HTML 源并修复错误语法
        /// </summary>
        internal void tryCheckAndReloadHTMLSource()
        {
            // The DOM is normalised step by step, html is re-read after each change, and the
            // document is reloaded once at the end only if some step set needFixHtml.
            try
            {
                string html = htmlEditor.DocumentHtml;
                bool needFixHtml = false;

                mshtml.IHTMLElementCollection ecol;
                mshtml.IHTMLElement body = ((mshtml.DispHTMLDocument)htmlEditor.Document).body;
                mshtml.IHTMLElement el;

                if (body.children != null)
                {
                    ecol = (mshtml.IHTMLElementCollection)body.children;
                    // When the only body child is a P, the body is replaced with its inner HTML,
                    // so the wrapper P disappears. A lone "&nbsp;" becomes empty.
                    if (ecol.length == 1)
                    {
                        el = (mshtml.IHTMLElement)ecol.item(0, 0);
                        if (el.tagName != null && el.tagName.ToUpper() == "P")
                        {
                            //移除不必要的 P 标记
                            string new_html = el.innerHTML + "";
                            // The same lone-"&nbsp;" rule is applied here as in the body case.
                            if (new_html == "&nbsp;") new_html = "";
                            ((mshtml.DispHTMLDocument)htmlEditor.Document).body.innerHTML = new_html;
                            html = htmlEditor.DocumentHtml;
                            needFixHtml = true;
                        }
                        else if (el.tagName != null &&
                            el.tagName.ToUpper() == "FORM" &&
                            el.children != null)
                        {
                            //当form外没有任何未知html时
                            mshtml.IHTMLElement frmEL = el;
                            // Nested case: the body holds only a FORM, and that FORM holds only a
                            // P, which is unwrapped into the form itself.
                            ecol = (mshtml.IHTMLElementCollection)frmEL.children;
                            if (ecol.length == 1)
                            {
                                el = (mshtml.IHTMLElement)ecol.item(0, 0);
                                if (el.tagName != null && el.tagName.ToUpper() == "P")
                                {
                                    //移除不必要的 P 标记
                                    string new_html = el.innerHTML + "";
                                    if (new_html == "&nbsp;") new_html = "";
                                    frmEL.innerHTML = new_html;
                                    html = htmlEditor.DocumentHtml;
                                    needFixHtml = true;
                                }
                            }
                        }
                    }
                    else if (ecol.length > 1)
                    {
                        //当form外有其他未知html内容时，将不正确的内容添加至form内
                        mshtml.IHTMLElement frmEL = null;
                        // frmIndex records where the kept FORM sat and decides whether the form
                        // content goes before or after the other HTML.
                        int frmIndex = -1;
                        string beforeHtml = "";
                        // All non-FORM siblings are collected in document order. If several FORMs
                        // exist, the last one wins, and the contents of the earlier FORMs are
                        // collected with the sibling HTML.
                        for (int i = 0; i < ecol.length; i++)
                        {
                            el = (mshtml.IHTMLElement)ecol.item(i, 0);
                            if (el.tagName != null && el.tagName.ToUpper() == "FORM")
                            {
                                if (frmEL != null)
                                {
                                    beforeHtml += frmEL.innerHTML + "";
                                }
                                frmEL = el;
                                frmIndex = i;
                            }
                            else
                            {
                                beforeHtml += el.outerHTML;
                            }
                        }
                        if (frmEL != null)
                        {
                            string orgHtml = frmEL.innerHTML + "";
                            // Example: body children [DIV, FORM] give frmIndex 1, so the result is
                            // the DIV's outerHTML followed by the form content. [FORM, DIV] give
                            // frmIndex 0, so the form content comes first. A form holding only ""
                            // or "&nbsp;" contributes nothing.
                            if (orgHtml != "" && orgHtml != "&nbsp;")
                            {
                                if (frmIndex > 0)
                                {
                                    //将 form 外的其他内容放到 form 内容之后
                                    beforeHtml += orgHtml;
                                }
                                else
                                {
                                    //将 form 外的其他内容放到 form 内容之前
                                    beforeHtml = orgHtml + beforeHtml;
                                }
                            }
                            ((mshtml.DispHTMLDocument)htmlEditor.Document).body.innerHTML = beforeHtml;
                            // After the body is rewritten, the FORM elements are gone from the
                            // DOM, and InsertHtmlCode(0, htmlEditor) is called on the new body,
                            // the same call used below when no FORM exists.
                            _htmleditor.InsertHtmlCode(0, htmlEditor);
                            html = htmlEditor.DocumentHtml;
                            needFixHtml = true;
                        }
                    }
                }//body.children != null

                //还未找到表单起始标记
                if (((mshtml.DispHTMLDocument)htmlEditor.Document).getElementsByTagName("FORM").length == 0)
                {
                    // Runs whenever the document still has no FORM element, including after the
                    // repairs above.
                    _htmleditor.InsertHtmlCode(0, htmlEditor);
                    html = htmlEditor.DocumentHtml;
                    needFixHtml = true;
                }
                // SPAN and LABEL elements whose trimmed innerText is empty or null are removed;
                // one flag covers both tags.
                bool needDelSpans = false;
                ecol = (mshtml.IHTMLElementCollection)((mshtml.DispHTMLDocument)htmlEditor.Document).all.tags("SPAN");
                for (int i = 0; i < ecol.length; i++)
                {
                    mshtml.IHTMLElement elspan = (mshtml.IHTMLElement)ecol.item(i, 0);
                    if (elspan.innerText == null || elspan.innerText.Trim() == "")
                    {
                        Common.removeElement(elspan);
                        needDelSpans = true;
                    }
                }
                ecol = (mshtml.IHTMLElementCollection)((mshtml.DispHTMLDocument)htmlEditor.Document).all.tags("LABEL");
                for (int i = 0; i < ecol.length; i++)
                {
                    mshtml.IHTMLElement label = (mshtml.IHTMLElement)ecol.item(i, 0);
                    if (label.innerText == null || label.innerText.Trim() == "")
                    {
                        Common.removeElement(label);
                        needDelSpans = true;
                    }
                }

                if (needDelSpans)
                {
                    html = htmlEditor.DocumentHtml;
                    needFixHtml = true;
                }

                // This is a case-sensitive text match on the serialised HTML, and the user is
                // asked before it is removed.
                if (html.IndexOf("<TR></TR>") >=0)
                {
                    if (MessageBox.Show("发现无效行标记：<TR></TR>，是否移除？", "表单设计器提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        html = html.Replace("<TR></TR>", "");
                        needFixHtml = true;
                    }
                }

                if (needFixHtml)
                {
                    // The repaired HTML replaces the document, and the preview is updated from the
                    // same text.
                    htmlEditor.NewDocument(html);
                    _htmleditor.SetPreView(htmlEditorPreView, html);
                    // The cached element references are cleared because they point into the
                    // replaced document, and the button state is refreshed to match.
                    _ctrlobject = null;
                    _ctrlDownTable = null;
                    _ctrlDownTd = null;
                    _isTable = false;
                    _isCell = false;
                    RefreshButtonState();
                    Common.MessageShow("HTML 源中发现无效或不规范标记，已为您修正。");
                }
            }
            catch (Exception err)
            {
                // Any exception is reported to the user, and DOM changes already made stay in the
                // editor.
                Common.MessageShow("检查 HTML 源时出错：\r\n" + err.Message);
            }
        }

        /// <summary>
        /// 检查表单是否被锁定
        /// </summary>
        /// <returns></returns>
        internal bool isUILocked()
        {
            try
            {
                // The host callback is asked with the "checklocked" command; only a non-null
                // result that unboxes to true counts as locked.
                if (moduleCallBack != null)
                {
                    object o = moduleCallBack(this, null, "checklocked");
                    // A non-bool result makes the cast throw, which is caught, so the method
                    // returns false.
                    if (o != null && (bool)o)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// 获取当前正在编辑的表单名及版本
        /// </summary>
        /// <returns></returns>
        private string getCurrentFormNameAndVer()
        {
            try
            {
                // Example: Name "A" with Version "2" gives "A【2】"; with an empty Version it gives
                // "A". A null node, a null Tag, or a Tag that is not a NodeInfo gives "".
                if (_selFormNode == null || _selFormNode.Tag == null)
                {
                    return "";
                }
                NodeInfo ni = (NodeInfo)_selFormNode.Tag;
                if (string.IsNullOrEmpty(ni.Version))
                {
                    return ni.Name ?? "";
                }
                return string.Format("{0}【{1}】", ni.Name, ni.Version);
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// 节点选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fieldTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshButtonState();
        }

        //以下4个函数是表单、表的右键菜单
        /// 每个菜单的单击都转发到工具栏上对应的按钮上
        private void contextMenuForm_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Separators and other non-menu items are ignored.
            if (!(e.ClickedItem is ToolStripMenuItem)) return;
            if (e.ClickedItem.Name == "formMISave")
            {
                // Save is routed to the main toolbar's toolSaveDb, not to formToolStrip.
                mainToolStrip_ItemClicked(mainToolStrip, new ToolStripItemClickedEventArgs(toolSaveDb));
                return;
            }
            if (e.ClickedItem.Name == "formMIMoveToSelNode")
            {
                //移到所选节点（即夹着的那个）
                if (_selFormNode != null)
                {
                    try
                    {
                        // This moves the tree selection back to _selFormNode, and any exception
                        // from the selection change is ignored.
                        formTreeView.SelectedNode = _selFormNode;
                    }
                    catch
                    {
                    }
                }
                return;
            }
            htmlEditor.IsMakingTDSameWidth = false;
            // Other items go through GetEquivalentToolbarButton, and items with no mapped button
            // do nothing.
            ToolStripItem buttonEquiv = GetEquivalentToolbarButton((ToolStripMenuItem)e.ClickedItem);
            if (buttonEquiv != null)
            {
                ToolStripItemClickedEventArgs clickArgs = new ToolStripItemClickedEventArgs(buttonEquiv);
                this.formToolStrip_ItemClicked(formToolStrip, clickArgs);
            }

        }

        /// 在表单右键菜单开启之前，将按钮的Enabled状态反映到菜单项中
        private void contextMenuForm_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each menu item's Enabled state is copied from its toolbar button right before the
            // menu shows, so the menu matches the toolbar.
            for (int i = 0; i < contextMenuForm.Items.Count; i++)
            {
                if (contextMenuForm.Items[i] is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = (contextMenuForm.Items[i] as ToolStripMenuItem);
                    if (mi.Name == "formMISave")
                    {
                        mi.Enabled = toolSaveDb.Enabled;
                    }
                    else if (mi.Name == "formMIMoveToSelNode")
                    {
                        //移到所添加（不是改名lol）的节点
                        mi.Enabled = formTreeView.Nodes.Count > 0 && _selFormNode != null && _selFormNode != formTreeView.SelectedNode;
                    }
                    else
                    {
                        ToolStripItem buttonEquiv = GetEquivalentToolbarButton(mi);
                        // Items with no mapped button are disabled.
                        mi.Enabled = (buttonEquiv != null && buttonEquiv.Enabled);
                    }
                }
            }
        }

        /// 外部表的操作
        private void contextMenuTable_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (!(e.ClickedItem is ToolStripMenuItem)) return;
            if (e.ClickedItem.Name == "tableMIMoveToSelNode")
            {
                //移到所选节点（即夹着的那个）
                if (_selTableNode != null)
                {
                    try
                    {
                        tableTreeView.SelectedNode = _selTableNode;
                    }
                    catch
                    {
                    }
                }
                return;
            }
            // Table items are also dispatched to formToolStrip_ItemClicked. Of the mapped names,
            // only tableMINew belongs to this menu, and it maps to toolNew.
            ToolStripItem buttonEquiv = GetEquivalentToolbarButton((ToolStripMenuItem)e.ClickedItem);
            if (buttonEquiv != null)
            {
                ToolStripItemClickedEventArgs clickArgs = new ToolStripItemClickedEventArgs(buttonEquiv);
                this.formToolStrip_ItemClicked(formToolStrip, clickArgs);
            }
        }

        /// <summary>
        /// tableTreeView右键菜单开启之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuTable_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            for (int i = 0; i < contextMenuTable.Items.Count; i++)
            {
                if (contextMenuTable.Items[i] is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = (contextMenuTable.Items[i] as ToolStripMenuItem);

                    if (mi.Name == "tableMIMoveToSelNode")
                    {
                        //移到所添加（不是改名lol）的节点
                        mi.Enabled = tableTreeView.Nodes.Count > 0 && _selTableNode != null && _selTableNode != tableTreeView.SelectedNode;
                    }
                    else
                    {
                        ToolStripItem buttonEquiv = GetEquivalentToolbarButton(mi);
                        mi.Enabled = (buttonEquiv != null && buttonEquiv.Enabled);
                    }



                }
            }
        }

        /// <summary>
        /// Maps a menu item name to its toolbar button. tableMINew and formMINew share toolNew, and
        /// any other name returns null.
        /// </summary>
        private ToolStripItem GetEquivalentToolbarButton(ToolStripMenuItem mi)
        {
            switch (mi.Name)
            {
                case "tableMINew":
                case "formMINew":
                    return toolNew;
                case "formMIProperties":
                    return toolProp;
                case "formMIPrintPreview":
                    return toolPrintView;
                case "formMIRelease":
                    return toolRelease;
                case "formMIRevision":
                    return toolModForm;
                case "formMIDelete":
                    return toolDel;
                default:
                    return null;
            }
        }
        private void formTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu opens on any right-button release over the tree, whether or not a node is
            // under the cursor, and is placed at the mouse location.
            if(e.Button  == MouseButtons.Right){
                //在鼠标位置开启表单树的右键菜单
                contextMenuForm.Show(formTreeView, e.Location);
            }
        }
        private void tableTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //在鼠标位置开启表树的右键菜单
                contextMenuTable.Show(tableTreeView, e.Location);
            }
        }
        #region 一些真的没什么用的东西
        /// <summary>
        /// Returns the named value under rootKey\subKey. A missing key or any exception gives null,
        /// and the subkey is closed in finally either way.
        /// </summary>
        private object GetRegSubKeyValue(Microsoft.Win32.RegistryKey rootKey, string subKey, string name)
        {
            Microsoft.Win32.RegistryKey regK = null;
            try
            {
                regK = rootKey.OpenSubKey(subKey);
                if (regK != null)
                    return regK.GetValue(name);
            }
            catch { }
            finally
            {
                if (regK != null) regK.Close();
            }
            return null;
        }
        private string GetRegSubKeyValueString(Microsoft.Win32.RegistryKey rootKey, string subKey, string name)
        {
            object o = GetRegSubKeyValue(rootKey, subKey, name);
            if (o != null)
            {
                // Non-string values are returned as their ToString() text.
                return o.ToString();
            }
            return null;
        }
        /// <summary>
        /// All applies to all four sides; RemoveAll clears every side's style and width and ignores
        /// the other arguments.
        /// </summary>
        internal enum ECOHtmlElementBorderIndex { All = 0, Top = 1, Left = 2, Bottom = 3, Right = 4, RemoveAll = 5 }
        private void setElementBorders(mshtml.IHTMLElement el
            , ECOHtmlElementBorderIndex witch
            , string style
            , int width)
        {
            // RemoveAll returns early, before style or width are looked at.
            if (witch == ECOHtmlElementBorderIndex.RemoveAll)
            {
                el.style.borderTopStyle = "";
                el.style.borderTopWidth = "";
                el.style.borderLeftStyle = "";
                el.style.borderLeftWidth = "";
                el.style.borderBottomStyle = "";
                el.style.borderBottomWidth = "";
                el.style.borderRightStyle = "";
                el.style.borderRightWidth = "";
                return;
            }

            if (style == "double")
            {
                // For "double", the width is first passed through getDoubleStyleBorderWidth and
                // the result is used as the px value.
                width = getDoubleStyleBorderWidth(width);
            }

            // Null or "remove" becomes an empty style, and each side touched then also gets an
            // empty width.
            if (style == null || style == "remove") style = "";

            // Example: style "solid" with width 2 gives "2px". Style "none" gives an empty width,
            // but "none" is still written as the side's style.
            string _width = getBorderWidth(width, style);
            if (witch == ECOHtmlElementBorderIndex.All || witch == ECOHtmlElementBorderIndex.Top)
            {
                el.style.borderTopStyle = style;
                el.style.borderTopWidth = (style==""?"":_width);
            }
            if (witch == ECOHtmlElementBorderIndex.All || witch == ECOHtmlElementBorderIndex.Left)
            {
                el.style.borderLeftStyle = style;
                el.style.borderLeftWidth = (style == "" ? "" : _width);
            }
            if (witch == ECOHtmlElementBorderIndex.All || witch == ECOHtmlElementBorderIndex.Bottom)
            {
                el.style.borderBottomStyle = style;
                el.style.borderBottomWidth = (style == "" ? "" : _width);
            }
            if (witch == ECOHtmlElementBorderIndex.All || witch == ECOHtmlElementBorderIndex.Right)
            {
                el.style.borderRightStyle = style;
                el.style.borderRightWidth = (style == "" ? "" : _width);
            }
        }
        private string getBorderWidth(int width, string borderStyle)
        {
            // Empty and "none" styles carry no width, and any other style gets the width in px.
            if (string.IsNullOrEmpty(borderStyle) || borderStyle == "none") return "";
            return (width.ToString() + "px");
        }
        #endregion

        /// <summary>
        /// 取得trackInfo里的记录对应的所有表信息和字段信息。
        /// </summary>
        /// <returns></returns>
        internal System.Data.DataTable getUsedDataTableAndColInfos()
        {
            string sql = "";
            // Builds a SQL IN-list with single quotes doubled. For example, names A and O'B give
            // "'A', 'O''B'". A null name becomes ''.
            foreach (string s in _htmleditor._extHost.CtrlDataSourceList.TableNameList)
            {
                string name = (s ?? "").Replace("'", "''");
                if (sql == "")
                {
                    sql = ("'" + name + "'");
                }
                else
                {
                    sql += (", '" + name + "'");
                }
            }
            if (sql == "")
            {
                // An empty list returns null without running a query.
                return null;
            }
            return getDataTableAndColInfos(sql);
        }

        internal System.Data.DataTable getDataTableAndColInfos(string tableNames)
        {
            try
            {
                // A single bare name with no quote or comma gets wrapped, so "T1" becomes "'T1'".
                // A list that is already quoted is passed through unchanged.
                if (tableNames.IndexOf("'") < 0 && tableNames.IndexOf(",") < 0)
                {
                    tableNames = String.Format("'{0}'", tableNames);
                }
                // Returns upper-cased table and column names with their CNNAME captions, keeps
                // only columns whose COLEXP is null, and orders by table then column.
                System.Data.DataTable dt = IServer.ExecuteDataTable(string.Format(@"select upper(a.TABLENAME) as TBNAME, b.CNNAME as TBCNNAME, upper(a.COLUMNNAME) as COLNAME, a.CNNAME as COLCNNAME from ENG_BIZCOLUMN a, eng_biztable b where a.TABLENAME = b.TABLENAME and a.TABLENAME in ({0}) and a.COLEXP is null  order by a.TABLENAME, a.COLUMNNAME",
                    tableNames));
                return dt;
            }
            catch (System.Exception e)
            {
                // On failure the error is shown to the user and null is returned, the same as the
                // empty-list case in the caller.
                Common.MessageShow("获取数据源字段信息失败：\r\n" + e.Message);
            }
            return null;
        }
    }//MainForm

}//namespace
