/*
 * Shows a form's stored HTML in a syntax-highlighted text editor next to a rendered preview, with
 * find-next, highlight-all and a jump from a clicked preview element to its source text. The text
 * editor is built in the constructor, filled and locked on Load, and shared by every search
 * helper, which read its Text and move its caret and selection. The first click on btnSave reloads
 * the stored column from the database and unlocks the editor. From then on the button's caption
 * acts as the edit-mode flag that the key handler, the tab handler and the second click test. The
 * second click writes the text back and closes the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using mshtml;

namespace norviNia.EForm.Designer.Forms
{
    public partial class DlgHtmlSource : Form
    {
        /// <summary>
        /// Created in code rather than by the designer, so it exists only after the constructor has
        /// run; every search, highlight and save path reads and writes its Text.
        /// </summary>
        private ICSharpCode.TextEditor.TextEditorControl txtCtrl;
        /// <summary>
        /// Database key of the form; edit mode can be entered only when it is above zero, and it
        /// selects the row that is read and written.
        /// </summary>
        private long _formOID;
        /// <summary>
        /// Text shown at load and used for the preview until edit mode starts; never null, because
        /// the constructor maps null to "".
        /// </summary>
        private string _htmlSource;
        /// <summary>
        /// Together with _isInitializedData this picks which stored column is reloaded and saved
        /// and which confirmation texts appear.
        /// </summary>
        private bool _isReleased;
        private bool _isInitializedData;
        private MainForm _mainForm;
        /// <summary>
        /// Set only after saveCLOB returns without throwing, just before the dialog closes.
        /// </summary>
        private bool _hasSavedBack;
        /// <summary>
        /// Keeps the read-only preview from being rebuilt on every switch to the preview tab.
        /// </summary>
        private bool _htmlEditorInitialized;

        /// <summary>
        /// The window title gets formNameVer and a released or unreleased suffix, and the first
        /// tab's caption names which data it shows.
        /// </summary>
        public DlgHtmlSource(long formOID, string formNameVer, string htmlSource, bool isReleased, bool isInitializedData, MainForm mainForm)
        {
            InitializeComponent();

            this._mainForm = mainForm;

            // Built after InitializeComponent, because tabPageHtml must already exist to host it.
            this.txtCtrl = new ICSharpCode.TextEditor.TextEditorControl();
            this.tabPageHtml.Controls.Add((Control)txtCtrl);
            this.txtCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCtrl.Name = "txtCtrl";
            // Hooked on the inner text area rather than the control, so F3 and Ctrl+U are seen
            // while typing in the editor.
            this.txtCtrl.ActiveTextAreaControl.TextArea.KeyDown += new KeyEventHandler(this.TextArea_KeyDown);

            this._formOID = formOID;
            this._htmlSource = htmlSource == null ? "" : htmlSource;
            this._isReleased = isReleased;
            this._isInitializedData = isInitializedData;
            this.Text = this.Text + "-" + formNameVer;

            if (_isReleased)
                this.Text += "(已发布)";
            else
                this.Text += "(未发布)";

            if (_isInitializedData)
                this.tabPageHtml.Text = "Initialized Data";
            else
                this.tabPageHtml.Text = "Definition Data";
        }

        /// <summary>
        /// Starts the editor read-only with the original source; only the first btnSave click lifts
        /// the lock.
        /// </summary>
        private void DlgHtmlSource_Load(object sender, EventArgs e)
        {
            try
            {
                this.txtCtrl.ConvertTabsToSpaces = true;
                this.txtCtrl.TextEditorProperties.Font = new System.Drawing.Font("宋体", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0x86);
                this.txtCtrl.SetHighlighting("HTML");
                this.txtCtrl.IsReadOnly = true;
                this.txtCtrl.Text = this._htmlSource;

                this.htmlEditor.ReadOnly = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #region TextArea_KeyDown

        /// <summary>
        /// Ctrl+F3 searches for the current selection and plain F3 repeats the txtSearch text.
        /// Ctrl+U lowercases and Ctrl+Shift+U uppercases the selection, but only in edit mode.
        /// </summary>
        private void TextArea_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3:
                    if (e.Modifiers == Keys.Control)//以选中的文本查找下一个
                    {
                        string selText = this.txtCtrl.ActiveTextAreaControl.SelectionManager.SelectedText == null ? "" : this.txtCtrl.ActiveTextAreaControl.SelectionManager.SelectedText;
                        if (selText == "")
                            break;

                        this.txtSearch.Text = "";
                        // Multi-line or tabbed selections are still searched, but they are not
                        // copied into the single-line search box, which is left empty instead.
                        if (selText.IndexOf("\r") < 0 && selText.IndexOf("\n") < 0 && selText.IndexOf("\t") < 0)
                            this.txtSearch.Text = selText;

                        // The returned offset is unused; success shows only as the new selection,
                        // and failure shows no message here.
                        int offset = this.searchNext(selText, this.txtCtrl.ActiveTextAreaControl.Caret.Offset, this.chkMatchCase.Checked);
                    }
                    else if (e.Modifiers == System.Windows.Forms.Keys.None) //下一个
                    {
                        if (this.txtSearch.Text == "")
                            break;

                        int offset = this.searchNext(this.txtSearch.Text, this.txtCtrl.ActiveTextAreaControl.Caret.Offset, this.chkMatchCase.Checked);
                    }
                    break;

                case Keys.U://转换成小写或大写
                    // Case changes are allowed only after the caption has switched to edit mode,
                    // that is, while the editor is writable.
                    if (this.btnSave.Text != "保存修改")
                        break;
                    if ((e.Modifiers & Keys.Alt) == Keys.Alt)// ALT键 会与重复字符冲突
                        break;
                    // With Alt already excluded, this lets through exactly Ctrl or Ctrl+Shift; any
                    // other combination, such as Shift alone, leaves the key untouched.
                    if (e.Modifiers != Keys.Control && ((e.Modifiers & Keys.Control) == 0 || (e.Modifiers & Keys.Shift) == 0))//按住Ctrl或Ctrl+Shift都可以
                        break;

                    try
                    {
                        string selText = this.txtCtrl.ActiveTextAreaControl.SelectionManager.SelectedText == null ? "" : this.txtCtrl.ActiveTextAreaControl.SelectionManager.SelectedText;
                        if (selText == "")
                            break;
                        if (e.Modifiers == System.Windows.Forms.Keys.Control)
                            selText = selText.ToLowerInvariant();
                        else
                            selText = selText.ToUpperInvariant();

                        // Grouping the replace and reselect lets a single undo restore the
                        // original casing.
                        this.txtCtrl.Document.UndoStack.StartUndoGroup();
                        try
                        {
                            // Only the first selection range is restored; the replacement text
                            // goes wherever InsertString puts it.
                            ISelection sel = this.txtCtrl.ActiveTextAreaControl.SelectionManager.SelectionCollection[0];
                            TextLocation selStart = sel.StartPosition;
                            TextLocation selEnd = sel.EndPosition;
                            this.txtCtrl.ActiveTextAreaControl.TextArea.InsertString(selText);
                            // Reselects the same start and end so that repeated presses keep
                            // acting on the same text.
                            this.txtCtrl.ActiveTextAreaControl.SelectionManager.SetSelection(selStart, selEnd);
                            this.txtCtrl.ActiveTextAreaControl.Caret.Position = selStart;
                            // The caret is set to the start and then to the end, so it finishes
                            // after the converted text.
                            this.txtCtrl.ActiveTextAreaControl.Caret.Position = selEnd;
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            this.txtCtrl.Document.UndoStack.EndUndoGroup();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;
            }
        }

        #endregion

        private void panel1_DoubleClick(object sender, EventArgs e)
        {
        }

        #region searchNext

        /// <summary>
        /// Holding Ctrl while clicking moves focus into the editor after a hit, so F3 can continue
        /// from there.
        /// </summary>
        private void btnSearchNext_Click(object sender, EventArgs e)
        {
            try
            {
                bool isContinueInSource = (System.Windows.Forms.Control.ModifierKeys == Keys.Control);

                if (this.txtSearch.Text == "")
                {
                    MessageBox.Show("请输入要查找的字符串。", "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtSearch.Focus();
                    return;
                }

                // Starts at the caret, which a previous hit left at the end of its match, so
                // repeated clicks walk forward through the text.
                int offset = this.searchNext(this.txtSearch.Text, this.txtCtrl.ActiveTextAreaControl.Caret.Offset, this.chkMatchCase.Checked);
                if (offset < 0)
                    MessageBox.Show(String.Format("未找到指定的字符串：\r\n{0}", this.txtSearch.Text), "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else if (isContinueInSource)
                    this.txtCtrl.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //匹配字符串后会选中，startOffset是选择的字符串的起始位置
        private int searchNext(string searchstr, int startOffset, bool matchCase)
        {
            // Returns the match offset or -1, selecting the match and leaving the caret at its
            // end. The old selection is cleared first, even when nothing is found.
            this.txtCtrl.ActiveTextAreaControl.SelectionManager.ClearSelection();
            // A caret at the very end of the text (startOffset equal to Length) returns -1 here,
            // before the wrap-around below can run.
            if (String.IsNullOrEmpty(searchstr) || startOffset < 0 || this.txtCtrl.Text.Length == 0 || startOffset >= this.txtCtrl.Text.Length)
                return -1;

            int offset = -1;
            if (matchCase)
            {
                //从startOffset位置开始，寻找下一个
                offset = this.txtCtrl.Text.IndexOf(searchstr, startOffset);
            }
            else
            {
                offset = this.txtCtrl.Text.IndexOf(searchstr, startOffset, StringComparison.InvariantCultureIgnoreCase);
            }
            // Wrap-around: when nothing follows startOffset, the search restarts at 0. With one
            // match in the text, it is found again each time.
            if (offset < 0 && startOffset > 0)//从头开始找
            {
                if (matchCase)
                    offset = this.txtCtrl.Text.IndexOf(searchstr);
                else
                    offset = this.txtCtrl.Text.IndexOf(searchstr, StringComparison.InvariantCultureIgnoreCase);
            }

            // Example: a match at offset 40 for "abc" selects 40 to 43 and moves the caret to 43,
            // so the next call starts at 43.
            if (offset >= 0)
            {
                TextLocation sLoc = this.txtCtrl.Document.OffsetToPosition(offset);
                TextLocation eLoc = this.txtCtrl.Document.OffsetToPosition(offset + searchstr.Length);

                this.txtCtrl.ActiveTextAreaControl.SelectionManager.SetSelection(sLoc, eLoc);

                // Setting the start and then the end makes the view scroll to show both ends, and
                // the end position is what remains.
                this.txtCtrl.ActiveTextAreaControl.Caret.Position = sLoc;
                this.txtCtrl.ActiveTextAreaControl.Caret.Position = eLoc;
            }

            return offset;
        }

        #endregion
        #region searchAndHighlightAll

        /// <summary>
        /// With an empty search box this only clears the existing highlights; otherwise it marks
        /// every match and reports how many there are.
        /// </summary>
        private void btnSearchAndHighlightAll_Click(object sender, EventArgs e)
        {
            try
            {
                this.txtCtrl.ActiveTextAreaControl.SelectionManager.ClearSelection();
                // Old markers go first, so each run shows only the current term's matches.
                this.txtCtrl.Document.MarkerStrategy.ClearMarkers();

                if (this.txtSearch.Text == "")
                {
                    this.txtCtrl.Invalidate(true);
                    return;
                }

                string searchStr = this.txtSearch.Text;
                int firstPos;
                if (this.chkMatchCase.Checked)
                {
                    firstPos = this.txtCtrl.Text.IndexOf(searchStr);
                }
                else
                {
                    firstPos = this.txtCtrl.Text.IndexOf(searchStr, StringComparison.InvariantCultureIgnoreCase);
                }

                if (firstPos < 0)//没有找到
                {
                    MessageBox.Show(String.Format("未找到指定的字符串：\r\n{0}", this.txtSearch.Text), "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtCtrl.Invalidate(true);
                    return;
                }

                // The first match is marked apart from the loop so that its offset can place the
                // caret at the end.
                TextMarker marker = new TextMarker(firstPos, searchStr.Length, TextMarkerType.SolidBlock, System.Drawing.Color.Yellow, System.Drawing.Color.Black);
                this.txtCtrl.Document.MarkerStrategy.AddMarker(marker);

                // Matches are counted without overlap. For example, "aa" in "aaaa" marks offsets 0
                // and 2, and count ends at 2.
                int offset = firstPos;
                int count = 1;
                while (offset >= 0)
                {
                    // Jumping past the match means the end check below also ends the loop when a
                    // match sits at the very end.
                    offset += searchStr.Length;
                    if (offset >= this.txtCtrl.Text.Length)
                        break;
                    if (this.chkMatchCase.Checked)
                    {
                        offset = this.txtCtrl.Text.IndexOf(searchStr, offset);
                    }
                    else
                    {
                        offset = this.txtCtrl.Text.IndexOf(searchStr, offset, StringComparison.InvariantCultureIgnoreCase);
                    }
                    if (offset >= 0)
                    {
                        marker = new TextMarker(offset, searchStr.Length, TextMarkerType.SolidBlock, System.Drawing.Color.Yellow, System.Drawing.Color.Black);
                        this.txtCtrl.Document.MarkerStrategy.AddMarker(marker);
                        count++;
                    }
                }

                MessageBox.Show(String.Format("共找到 {0} 处指定的字符串：\r\n{1}", count, this.txtSearch.Text), "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // Moving to the end and then back to the start scrolls the first match into view.
                // The caret ends at its start, so the next find-next hits that match again.
                this.txtCtrl.ActiveTextAreaControl.Caret.Position = this.txtCtrl.Document.OffsetToPosition(firstPos + searchStr.Length);
                this.txtCtrl.ActiveTextAreaControl.Caret.Position = this.txtCtrl.Document.OffsetToPosition(firstPos);
                this.txtCtrl.Invalidate(true);
                this.txtCtrl.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
        #region 定位到当前元素

        /// <summary>
        /// Maps the element clicked in the preview (or the document's active element) to its text
        /// in the Html tab, marks its opening "&lt;tag", and warns when the match is not unique.
        /// </summary>
        private void btnSearchElement_Click(object sender, EventArgs e)
        {
            try
            {
                // Switching tabs fires tabControl1_SelectedIndexChanged, which enables the search
                // controls again for the Html tab.
                this.tabControl1.SelectedIndex = 0;

                int offset = 0;
                int endoffset = 0;
                string tag = null;
                bool moreThan1 = false;
                string dupId = null;
                HTMLDocument htmdocument = this.htmlEditor.Document;
                if (htmdocument != null)
                {
                    // LastClickedElement is reset on each switch to the preview, so without a
                    // click since then the active element is used.
                    IHTMLElement curEle = this.htmlEditor.LastClickedElement;
                    if (curEle == null)
                        curEle = ((DispHTMLDocument)htmdocument).activeElement;
                    if (curEle != null)
                    {
                        // Elements with any other tag leave offset and endoffset at 0, and the
                        // caret simply goes to the start of the text.
                        if (curEle.tagName == "INPUT" || curEle.tagName == "TEXTAREA" || curEle.tagName == "SELECT" || curEle.tagName == "SPAN"
                            || curEle.tagName == "TD" || curEle.tagName == "DIV" || curEle.tagName == "IMG")
                        {
                            if (String.IsNullOrEmpty(curEle.id))
                            {
                                // Without an id, the element's whole outerHTML, trimmed of outer
                                // line breaks, is searched for case-insensitively; it is found
                                // only where the source text matches the serialized markup.
                                string keyStr = curEle.outerHTML.TrimStart(new char[] { '\r', '\n' }).TrimEnd(new char[] { '\r', '\n' });

                                offset = this.txtCtrl.Text.IndexOf(keyStr, StringComparison.InvariantCultureIgnoreCase);
                                if (offset >= 0)
                                {
                                    // A second copy of the same markup after the first match sets
                                    // moreThan1; dupId stays null on this path, so no duplicate-id
                                    // note is shown.
                                    moreThan1 = ((offset + keyStr.Length) < this.txtCtrl.Text.Length)
                                        && this.txtCtrl.Text.IndexOf(keyStr, (offset + keyStr.Length), StringComparison.InvariantCultureIgnoreCase) > 0;

                                    endoffset = offset + keyStr.Length;

                                    // Looks forward from the match for the first opening tag of
                                    // the same name. The resulting offset points just past "<"
                                    // plus the tag name.
                                    int tagOffset = searchTag(curEle.tagName, offset, false, out tag);
                                    if (tagOffset >= 0)
                                        offset = tagOffset + tag.Length - 1;
                                }
                            }
                            else
                            {
                                string idStr;
                                // searchId returns the offset of the id attribute text, which
                                // begins at the space before "id", and through idStr the exact
                                // pattern it matched.
                                offset = this.searchId(curEle.id, 0, out idStr);
                                if (offset >= 0)
                                {
                                    // A second search from the end of the first match tells
                                    // whether the id occurs again. searchId sets dupId to null on
                                    // a miss, so dupId is non-null only when the id repeats.
                                    moreThan1 = (this.searchId(curEle.id, offset + idStr.Length, out dupId) >= 0);
                                    if (moreThan1)
                                        dupId = curEle.id;
                                    endoffset = offset + idStr.Length;
                                }

                                // An id match at offset 0 cannot have an opening tag before it, so
                                // the backward tag search is skipped.
                                if (offset > 0)
                                {
                                    int tagOffset = this.searchTag(curEle.tagName, offset, true, out tag);//找ID前面最近的前面那个开始标记
                                    if (tagOffset >= 0)
                                    {
                                        // Example for <INPUT id=a1 ...> at offset 100: the id is
                                        // found at 106 as " id=a1 " (7 characters), so endoffset
                                        // is 113. The tag search returns 100 with "<INPUT " (7),
                                        // endoffset becomes 113 + 6 = 119, and offset becomes 106.
                                        endoffset += offset - tagOffset;
                                        offset = tagOffset + tag.Length - 1;
                                    }
                                }
                            }
                        }
                    }
                }

                // When nothing matched, the caret goes to the start of the text instead of to a
                // negative offset.
                if (offset < 0)
                    offset = 0;

                this.txtCtrl.ActiveTextAreaControl.SelectionManager.ClearSelection();

                // The caret visits the end of the match before the start, so the view scrolls to
                // show both.
                if (endoffset > 0)
                {
                    if (endoffset > this.txtCtrl.Text.Length)
                        endoffset = this.txtCtrl.Text.Length;
                    this.txtCtrl.ActiveTextAreaControl.Caret.Position = this.txtCtrl.Document.OffsetToPosition(endoffset);
                }

                // This guard keeps markerOffset non-negative. The marker covers only "<" plus the tag
                // name.
                if (tag != null
                    && offset >= (tag.Length - 1))//确认定位到开始标记
                {
                    int markerOffset = offset - (tag.Length - 1);
                    this.txtCtrl.ActiveTextAreaControl.Caret.Position = this.txtCtrl.Document.OffsetToPosition(markerOffset);
                    // No second marker is added when the strategy already reports one at this
                    // offset, so repeated clicks do not stack highlights.
                    if (!this.txtCtrl.Document.MarkerStrategy.ContainsMarker(markerOffset))
                    {
                        TextMarker marker = new TextMarker(markerOffset, tag.Length - 1, TextMarkerType.SolidBlock, System.Drawing.Color.Yellow, System.Drawing.Color.Black);
                        this.txtCtrl.Document.MarkerStrategy.AddMarker(marker);
                        this.txtCtrl.Invalidate(true);
                    }
                }

                // Leaves the caret just past "<" plus the tag name, or at 0 when nothing was
                // located.
                this.txtCtrl.ActiveTextAreaControl.Caret.Position = this.txtCtrl.Document.OffsetToPosition(offset);

                if (moreThan1)
                {
                    string tipStr = "找到与当前元素匹配的文本多于1处，已定位到了第1处。";
                    if (dupId != null)
                        tipStr += String.Format("\r\n(多个元素使用了相同的ID【{0}】！)", dupId);

                    MessageBox.Show(tipStr, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // Places a duplicated id in an empty search box so that highlight-all can show
                    // all of its uses at once.
                    if (dupId != null && this.txtSearch.Text.Trim() == "")
                        this.txtSearch.Text = dupId;
                }

                this.txtCtrl.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns where an opening tag starts, or -1. Each pattern it reports is "&lt;", the tag
        /// name and one more character, so tagPre.Length is always tagName.Length + 2. Callers rely
        /// on this when they compute tagOffset + tag.Length - 1 and a marker length of tag.Length -
        /// 1.
        /// </summary>
        private int searchTag(string tagName, int start, bool searchPrevious, out string tagPre)
        {
            tagPre = null;
            // An empty text, an empty tag name or a start outside the text gives -1 with tagPre
            // null.
            if (String.IsNullOrEmpty(this.txtCtrl.Text) || String.IsNullOrEmpty(tagName) || start < 0 || start >= this.txtCtrl.Text.Length)
                return -1;

            int offset = -1;
            // The backward search looks only in the text before start, so the tag found is the
            // last one that begins before the id match.
            if (searchPrevious)
            {
                tagPre = String.Format("<{0}", tagName);
                offset = this.txtCtrl.Text.Substring(0, start).LastIndexOf(tagPre, StringComparison.InvariantCultureIgnoreCase);
                tagPre = String.Format("<{0} ", tagName);
                if (offset < 0)
                {
                    tagPre = String.Format("<{0} ", tagName);
                    offset = this.txtCtrl.Text.Substring(0, start).LastIndexOf(tagPre, StringComparison.InvariantCultureIgnoreCase);
                }
            }
            else//从前往后查第一个开始标记
            {
                // Forward patterns are tried in a fixed order ("<TAG>", then "<TAG/>", then "<TAG
                // "). The first pattern with any match wins, even if a later pattern matches
                // earlier in the text.
                tagPre = String.Format("<{0}>", tagName);
                offset = this.txtCtrl.Text.IndexOf(tagPre, start, StringComparison.InvariantCultureIgnoreCase);
                if (offset < 0)
                {
                    tagPre = String.Format("<{0}/>", tagName);
                    offset = this.txtCtrl.Text.IndexOf(tagPre, start, StringComparison.InvariantCultureIgnoreCase);
                    tagPre = String.Format("<{0}/", tagName);
                }
                if (offset < 0)
                {
                    tagPre = String.Format("<{0} ", tagName);
                    offset = this.txtCtrl.Text.IndexOf(tagPre, start, StringComparison.InvariantCultureIgnoreCase);
                }
            }

            // On failure callers see tag as null, and btnSearchElement_Click then adds no marker.
            if (offset < 0)
                tagPre = null;
            return offset;
        }

        /// <summary>
        /// Tries nine forms of the id attribute: unquoted, double-quoted and single-quoted, each
        /// followed by a space, "&gt;" or "/&gt;". Every form needs a space before "id".
        /// </summary>
        private int searchId(string id, int start, out string idStr)
        {
            idStr = null;
            if (String.IsNullOrEmpty(this.txtCtrl.Text) || String.IsNullOrEmpty(id) || start < 0 || start >= this.txtCtrl.Text.Length)
                return -1;

            int offset = -1;
            // The first form that matches anywhere is returned, not the earliest match among all
            // forms; idStr reports which form it was so that callers can skip past it.
            idStr = String.Format(" id={0} ", id);
            offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);

            if (offset < 0)
            {
                idStr = String.Format(" id={0}>", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id={0}/>", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id=\"{0}\" ", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id=\"{0}\">", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id=\"{0}\"/>", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id='{0}' ", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id='{0}'>", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }
            if (offset < 0)
            {
                idStr = String.Format(" id='{0}'/>", id);
                offset = this.txtCtrl.Text.IndexOf(idStr, start, StringComparison.InvariantCultureIgnoreCase);
            }

            // A miss gives null through the out parameter, which btnSearchElement_Click uses to
            // keep dupId null.
            if (offset < 0)
                idStr = null;
            return offset;
        }

        #endregion

        /// <summary>
        /// True only when the text was written back successfully before the dialog closed.
        /// </summary>
        public bool HasSavedBack
        {
            get { return this._hasSavedBack; }
        }

        #region 保存修改

        /// <summary>
        /// Works in two steps keyed on the caption: the first click reloads the stored text and
        /// unlocks the editor, and a click in edit mode writes the text back after two
        /// confirmations.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_mainForm.isUILocked())
            {
                MessageBox.Show("系统已锁定，请解锁系统后再操作。", "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The first click never saves: every branch inside this block ends in return.
            if (this.btnSave.Text != "保存修改")
            {
                if (this._formOID > 0)
                {
                    try
                    {
                        // The warning appears only for unreleased forms; released forms go
                        // straight to the reload.
                        if (!this._isReleased && MessageBox.Show("要准备手工修改HTML，请确保在打开本对话框之前，已经点击工具栏上的保存按钮保存过。\r\n若没有或不确定，先关闭本窗口，保存一下，然后再重新打开本窗口继续操作。\r\n继续吗？"
                            , "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;

                        this.txtCtrl.ActiveTextAreaControl.SelectionManager.ClearSelection();
                        this.txtCtrl.Document.MarkerStrategy.ClearMarkers();
                        // Highlights and text are cleared before the query. If the query fails,
                        // the editor keeps the empty text and stays read-only, because the caption
                        // is not changed.
                        this.txtCtrl.Text = "";
                        // Released forms read the initialized data or the definition, according to
                        // _isInitializedData, while unreleased forms always read the definition.
                        string sql = " select ";
                        if (this._isReleased)
                        {
                            if (this._isInitializedData)
                                sql += "INITIALIZEDDATA";
                            else
                                sql += "DEFINITION";
                        }
                        else
                        {
                            sql += "DEFINITION";
                        }
                        sql += String.Format(" from ENG_FORMDEFINITION where oid = {0}", this._formOID);
                        System.Data.DataTable tbCLOBData = MainForm.IServer.ExecuteDataTable(sql);
                        if (tbCLOBData.Rows.Count == 0)
                            throw new Exception(String.Format("找不到表单 {0}。", this._formOID));
                        // Edits start from the database copy rather than from the text passed in
                        // at construction.
                        this.txtCtrl.Text = tbCLOBData.Rows[0][0].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("从数据库获取数据失败：\r\n" + ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // From here on the caption marks edit mode for TextArea_KeyDown,
                    // tabControl1_SelectedIndexChanged and the next click on this button.
                    this.btnSave.Text = "保存修改";
                    this.txtCtrl.IsReadOnly = false;
                }
                else
                    MessageBox.Show("表单内容尚未加载。", "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            #region Text回写到数据库
            string msg;
            if (this._isReleased)
            {
                if (this._isInitializedData)
                    msg = "确认要保存已发布表单的 表单初始化HTML 吗？";
                else
                    msg = "确认要保存已发布表单的 表单定义HTML 吗？";
            }
            else
            {
                msg = "确认要保存此表单的 表单定义HTML 吗？\r\n(要确保在打开本对话框之前，已经点击工具栏上的保存按钮保存过)";
            }
            // Two confirmations are needed in a row, and a No at either one cancels without any
            // change.
            if (MessageBox.Show(msg, "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;
            msg = "再次" + msg;
            if (MessageBox.Show(msg, "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;

            try
            {
                // The flag argument is true only for the initialized data of a released form,
                // matching the column that was read during the first click.
                MainForm.IServer.saveCLOB(this._formOID, this.txtCtrl.Text, this._isReleased && this._isInitializedData);
                msg = "保存成功，该表单将被重新加载。";
                if (this._isReleased && !this._isInitializedData)
                    msg += "\r\n需要重新初始化才能生效(在左侧业务表单列表里选中对应的类别节点，再点击工具栏里的[初始化表单]按钮)。";
                MessageBox.Show(msg, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Set only after a successful save; a failed save returns above and leaves the dialog
            // open in edit mode.
            _hasSavedBack = true;
            this.Close();
            #endregion
        }

        #endregion

        /// <summary>
        /// Tab 0 (Html) enables the text-search controls and tab 1 (Preview) enables
        /// locate-element; switching to the preview also (re)loads the rendered document.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lbSearch.Enabled = (this.tabControl1.SelectedIndex == 0);
            this.txtSearch.Enabled = (this.tabControl1.SelectedIndex == 0);
            this.chkMatchCase.Enabled = (this.tabControl1.SelectedIndex == 0);
            this.btnSearchNext.Enabled = (this.tabControl1.SelectedIndex == 0);
            this.btnSearchAndHighlightAll.Enabled = (this.tabControl1.SelectedIndex == 0);

            this.btnSearchElement.Enabled = (this.tabControl1.SelectedIndex == 1);

            if (this.tabControl1.SelectedIndex == 0)
                return;

            try
            {
                // Cleared so that locate-element does not use an element from a document that is
                // about to be replaced.
                this.htmlEditor.LastClickedElement = null;
                // In edit mode each visit re-renders the current editor text, so unsaved edits
                // show up; otherwise the original source is loaded only once.
                if (this.btnSave.Text == "保存修改")
                    this.htmlEditor.NewDocument(this.txtCtrl.Text);
                else if (!this._htmlEditorInitialized)
                {
                    this.htmlEditor.NewDocument(this._htmlSource);
                    this._htmlEditorInitialized = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
