/*
 * Loads a stored form's HTML and its serialized extension data (a FormExtHost) from the server
 * into the MainForm's design or preview editor, and runs a build-style check on the designed HTML.
 * It also saves the form, copies it over another form, opens a property dialog for the selected
 * element, and builds HTML snippets that the toolbar and the field tree drag into the editor. The
 * host held in _extHost is the state these methods share. Initial creates or deserializes it; the
 * check, save, overwrite, property dialogs and field binding all read or extend that same
 * instance. Initial must therefore run before the others, so that _extHost and _formoid are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using norviNia.EForm.Comm;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.ServerMeta;
using System.Text;
using norviNia.Studio.ModuleMeta;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using norviNia.EForm.Designer.ControlAttribute;
using mshtml;
using norviNia.EForm.Designer.Helper;
using System.Reflection;

namespace norviNia.EForm.Designer
{
    /// <summary>
    /// Works through the MainForm passed in, using its htmlEditor, htmlEditorPreView, tbBuild,
    /// fieldTreeView and toolStripCtrl members, and it makes every server call through the static
    /// MainForm.IServer.
    /// </summary>
    public class HtmlEditor
    {
        /// <summary>
        /// Owner form set by the constructor; no method checks it for null, so every member that
        /// touches it depends on a non-null parent.
        /// </summary>
        protected MainForm _parent;

        #region -->变量定义
        /// <summary>
        /// 当前文档对应的FormExtHost对象
        /// </summary>
        internal FormExtHost _extHost = null;
        /// <summary>
        /// 当前表单ID
        /// </summary>
        string _formoid = null;



        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent"></param>
        public HtmlEditor(MainForm parent)
        {
            // Only the parent is stored here; no document or host exists until Initial is called.
            this._parent = parent;
        }

        #region -->初始化信息与加载最初的HtmlCode

        /// <summary>
        /// 初始化信息
        /// </summary>
        /// <param name="formOID"></param>
        public void Initial(String formOID, bool canWrite)
        {
            try
            {
                // The fresh host replaces any earlier one before the OID is checked, so a call
                // with an empty OID still drops the previous form's control data.
                this._extHost = new FormExtHost();
                // Null and empty OIDs both stop here with a message, and _formoid then keeps its
                // previous value.
                if (formOID == string.Empty || formOID == null)
                {
                    Common.MessageShow("表单OID为空，不能加载！");
                    return;
                }
                this._formoid = formOID;
                // Exceptions rethrown by LoadDataObject end in the catch below as a message box
                // and never reach the caller.
                LoadDataObject(formOID, canWrite);
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }

        /// <summary>
        /// 初始化html信息
        /// </summary>
        /// <param name="formOID"></param>
        /// <returns></returns>
        private void LoadDataObject(string formOID, bool canWrite)
        {
            // Declared outside the try so that the finally block can close the stream if
            // deserializing throws.
            MemoryStream ms = null;
            try
            {
                // Only the first row of the result is used; a null or empty table leaves the
                // editor, the preview, the host and the field tree as they were.
                DataTable dt = MainForm.IServer.GetFormFields(formOID);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string formhtml = string.Empty;
                    // With an empty DEFINITION the template file goes straight into the main
                    // editor and formhtml stays empty, so the NewDocument and preview steps below
                    // are skipped for it.
                    if (dt.Rows[0]["DEFINITION"].ToString() == string.Empty)
                        this.LoadTempFile();
                    else
                        formhtml = dt.Rows[0]["DEFINITION"].ToString();
                    if (canWrite)
                    {
                        if (formhtml != string.Empty)
                        {
                            // SetImageIP walks the IMG elements of the loaded document, so it must
                            // run after NewDocument.
                            _parent.htmlEditor.NewDocument(formhtml);
                            SetImageIP(_parent.htmlEditor);
                        }
                    }
                    else
                    {
                        // In read-only mode this return also skips deserializing DATAOBJECT and
                        // rebuilding the field tree, so _extHost stays the empty host created in
                        // Initial.
                        if (_parent.htmlEditorPreView == null || formhtml == string.Empty) return;
                        SetPreView(_parent.htmlEditorPreView, formhtml);
                    }

                    string tablenames = string.Empty;

                    // A DBNull column gives an empty string from ToString, while a byte array does
                    // not, so this test checks that serialized host data is present.
                    if (dt.Rows[0]["DATAOBJECT"].ToString() != string.Empty)
                    {
                        // The column is cast to a byte array and copied through a MemoryStream
                        // into a new array of the same length before it is deserialized.
                        ms = new MemoryStream((byte[])dt.Rows[0]["DATAOBJECT"]);
                        String oldVersionStr = null;

                        byte[] bytes = new byte[ms.Length];
                        ms.Read(bytes, 0, (int)ms.Length);
                        // Deserialize returns the host that replaces the empty one from Initial.
                        this._extHost = this._extHost.Deserialize(bytes, out oldVersionStr);

                        ms.Close();
                        
                        // Names are joined with a trailing separator, e.g. tables A and B give
                        // "A|B|", which iniControlTree turns into a quoted SQL list.
                        foreach (string tableName in this._extHost.CtrlDataSourceList.TableNameList)
                        {
                            tablenames += tableName + "|";
                        }
                    }
                    // This runs even without DATAOBJECT; the empty string then becomes the list
                    // ('') in iniControlTree's query, and the tree is cleared before any rows are
                    // added.
                    this.iniControlTree(tablenames);//简陋字段树
                }
            }
            catch (System.Exception ex)
            {
                // Rethrows to Initial, which turns the exception into a message box.
                throw ex;
            }
            finally
            {
                // Closing again after the close inside the try does no harm for a MemoryStream;
                // this close matters when an exception is thrown before that point.
                if (ms != null) ms.Close();
            }

        }

        /// <summary>
        /// 加载具有框架的html代码
        /// </summary>
        private void LoadTempFile()
        {
            try
            {
                // The template path is the folder of this assembly plus the TempHtml app setting,
                // e.g. setting tmp.htm in folder dir gives dir\tmp.htm.
                DirectoryInfo dir = new FileInfo(this.GetType().Assembly.Location).Directory;
                string file = dir.FullName + "\\" + Common.Config(this.GetType()).AppSettings.Settings["TempHtml"].Value;

                FileInfo fi = new FileInfo(file);
                if (fi.Exists)
                {
                    // The template is decoded as GB2312, so the file must be stored in that
                    // encoding for its Chinese text to load correctly.
                    StreamReader sr = new StreamReader(File.OpenRead(file), System.Text.Encoding.GetEncoding("GB2312"));
                    // The template always goes into the main editor, even when LoadDataObject was
                    // called for read-only preview.
                    this._parent.htmlEditor.NewDocument(sr.ReadToEnd());
                    sr.Close();
                }
                else
                {
                    // A missing template only shows a message, and the editor keeps whatever it
                    // held before.
                    Common.MessageShow("不存在模板文件:" + file);
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }

        #endregion

        #region -->虚拟的编译处理
        /// <summary>
        /// 虚拟的编译处理
        /// </summary>
        public bool TranslateForm(HTMLEditor htmlEditor)
        {
            // isSuccess starts true and only error checks or an exception set it to false.
            // Warnings never change it.
            bool isSuccess = true;

            // The output box is emptied so each run's log starts fresh; every progress, error and
            // warning line below is appended to it.
            this._parent.tbBuild.Text = string.Empty;

            // These counters feed only the summary line at the end.
            int errCount = 0;
            int warningCount = 0;
            try
            {
                #region -->判断body对象
                // A body that holds only "&nbsp;" or "<P>&nbsp;</P>" counts as empty. In that case
                // the check returns success without writing a summary line.
                if (((IHTMLDocument2)htmlEditor.Document).body.innerHTML == "&nbsp;" || ((IHTMLDocument2)htmlEditor.Document).body.innerHTML == "<P>&nbsp;</P>")
                {
                    return true;
                }
                #endregion

                //判断是否删除控件
                FormAttribute.CheckDelCtrl(this._extHost, htmlEditor);
                //获取所有html标记
                IHTMLElement element;
                string id = string.Empty;
                int matchIndex;
                string htmlid = string.Empty;
                // Holds IDs already reported, so each duplicated ID is reported once; the
                // data-source check below clears and reuses it.
                List<string> checkedhtmlidlist = new List<string>();

                StringBuilder sb = new StringBuilder();
                // The whole serialized HTML is searched as text, because the element loop below
                // visits only the direct children of body.
                sb.Append(htmlEditor.DocumentHtml);

                #region -->查询控件ID是否重复
                //获得body
                IHTMLElement findbody = ((IHTMLDocument2)htmlEditor.Document).body;
                // children holds only the direct child elements of body, so nested controls take
                // part in this check only as text matches of a top-level element's ID.
                IHTMLElementCollection col = (IHTMLElementCollection)findbody.children;
                for (int i = 0; i < col.length; i++)
                {
                    element = (IHTMLElement)col.item(i, i);
                    if (element.id != null && element.id.Trim() != string.Empty)
                    {
                        if (!checkedhtmlidlist.Contains(element.id))
                        {
                            id = element.id.Trim();
                            if ((element.getAttribute("ControlDesc", 0) != null) && (element.getAttribute("ControlDesc", 0).ToString() != string.Empty))
                            {
                                this._parent.tbBuild.Text += "正在检查" + id + "【" + element.getAttribute("ControlDesc", 0).ToString() + "】控件名称是否重复。\r\n";
                            }
                            else
                            {
                                this._parent.tbBuild.Text += "正在检查" + id + "控件名称是否重复。\r\n";
                            }
                            // The search looks for the unquoted form id=X, and a second match
                            // followed by a space counts as a duplicate. Example: for abc, the
                            // text "id=abc ... id=abc name" matches twice and has a space after
                            // the second match, so an error is logged; a second match followed by
                            // '>' is not counted.
                            htmlid = "id=" + element.id.Trim();
                            matchIndex = sb.ToString().IndexOf(htmlid);
                            if (matchIndex >= 0)
                            {
                                matchIndex = sb.ToString().IndexOf(htmlid, matchIndex + htmlid.Length);
                                if (matchIndex >= 0)
                                {
                                    // This guards the Substring against reading past the end when
                                    // the second match ends the text.
                                    if (sb.Length > (matchIndex + htmlid.Length))
                                    {

                                        string nextChar = sb.ToString().Substring((matchIndex + htmlid.Length), 1);
                                        if (nextChar == " ")
                                        {
                                            if (!checkedhtmlidlist.Contains(id))
                                            {
                                                checkedhtmlidlist.Add(id);
                                                isSuccess = false;
                                                this._parent.tbBuild.Text += "╳ ☞ 错误！存在相同ID的表单控件,该重复的控件ID为" + id + "\r\n";
                                                errCount++;
                                            }
                                        }
                                    }
                                }
                            }
                            // Progress is scrolled into view and shown after each element instead
                            // of only at the end of the run.
                            this.BuildTextScrollToCaret();

                        }
                    }
                }
                #endregion

                #region -->控件数据源字段检查
                // The data-source and domain checks both need the host and run only when it is
                // set.
                if (_extHost != null)
                {
                    checkedhtmlidlist.Clear();
                    CtrlDataSourceItem item = null;
                    foreach (CtrlDataSourceItem checkitem in this._extHost.CtrlDataSourceList.CtrlDbSourceList)
                    {
                        // Only these five source types, including the value 11, take part in the
                        // field-clash check.
                        if (checkitem.DataSourceType == CtrlDataSourceType.TEXT_TableField
                           || checkitem.DataSourceType == CtrlDataSourceType.TEXTAREA_Worklist
                           || checkitem.DataSourceType == CtrlDataSourceType.SELECT_TableField
                           || checkitem.DataSourceType == CtrlDataSourceType.CHECKBOX_TableField
                           || checkitem.DataSourceType == (CtrlDataSourceType)11)
                        {
                            // Items without a control ID, table or field are skipped, as are items
                            // already reported as the other side of a clash, so the pair A/B is
                            // reported once, from A.
                            if (checkitem.HtmlControlID != null && !checkedhtmlidlist.Contains(checkitem.HtmlControlID)
                                 && checkitem.TableName != null && checkitem.TableName.Trim() != ""
                                 && checkitem.FieldName != null && checkitem.FieldName.Trim() != "")
                            {
                                if (checkitem.HtmlControlID != null)
                                {
                                    this._parent.tbBuild.Text += "正在检查" + checkitem.HtmlControlID + "【" + checkitem.FieldCNName + "】控件数据源设置。\r\n";
                                }

                                // Every item is compared, including checkitem itself; the
                                // self-match is ruled out by the differing-ID test further down.
                                for (int k = 0; k < this._extHost.CtrlDataSourceList.CtrlDbSourceList.Count; k++)
                                {
                                    item = this._extHost.CtrlDataSourceList.CtrlDbSourceList[k];
                                    if (item != null && item.TableName != null && item.TableName.Trim() != ""
                                           && item.FieldName != null && item.FieldName.Trim() != "")
                                    {
                                        // Table and field names are compared without regard to
                                        // case; only checkitem's field name is trimmed before the
                                        // comparison.
                                        if (checkitem.FieldName.Trim().ToLower() == item.FieldName.ToLower() && checkitem.TableName.ToLower() == item.TableName.ToLower())
                                        {
                                            // Two items clash when their types are equal, or when
                                            // one is TEXT or SELECT table-field and the other is
                                            // TEXTAREA worklist, CHECKBOX table-field or the value
                                            // 11. TEXT against SELECT on the same field does not
                                            // clash, and neither does TEXTAREA against CHECKBOX.
                                            if (checkitem.DataSourceType == item.DataSourceType
                                               || ((checkitem.DataSourceType == CtrlDataSourceType.TEXT_TableField ||
                                                   checkitem.DataSourceType == CtrlDataSourceType.SELECT_TableField) &&
                                                    (item.DataSourceType == CtrlDataSourceType.TEXTAREA_Worklist ||
                                                       item.DataSourceType == CtrlDataSourceType.CHECKBOX_TableField ||
                                                       item.DataSourceType == (CtrlDataSourceType)11)
                                               )
                                               ||
                                               ((item.DataSourceType == CtrlDataSourceType.TEXT_TableField ||
                                                item.DataSourceType == CtrlDataSourceType.SELECT_TableField) &&
                                                 (checkitem.DataSourceType == CtrlDataSourceType.TEXTAREA_Worklist ||
                                                    checkitem.DataSourceType == CtrlDataSourceType.CHECKBOX_TableField ||
                                                    checkitem.DataSourceType == (CtrlDataSourceType)11)
                                              )
                                              )
                                            {
                                                if (checkitem.HtmlControlID != null && item.HtmlControlID != null && checkitem.HtmlControlID != item.HtmlControlID)
                                                {
                                                    // Recording the other control stops the outer loop
                                                    // from reporting the same pair again when it reaches
                                                    // that control.
                                                    checkedhtmlidlist.Add(item.HtmlControlID);
                                                    this._parent.tbBuild.Text += "╳ ☞ 错误！ID为" + checkitem.HtmlControlID + "，中文名称为【" + checkitem.FieldCNName + "】的控件与ID为" 
                                                        + item.HtmlControlID + "，中文名称为【" + item.FieldCNName + "】的控件设置数据源字段一样。\r\n";
                                                    errCount++;
                                                    isSuccess = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                this.BuildTextScrollToCaret();
                            }
                        }
                    }
                #endregion

                    #region -->域名查询
                    //判断是否同时设置了多个同名域,这里的重名警告仅限于控件上

                    id = string.Empty;
                    // name holds the optional Chinese-name part of each listed control and is
                    // emptied after each use.
                    string name = string.Empty;

                    // A progress line is written for each domain, and a warning is added only when
                    // more than one control uses that domain.
                    foreach (DomainItem domain in this._extHost.DomainList.DomainInfoList)
                    {
                        this._parent.tbBuild.Text += "正在检查域名：" + domain.Name + "。\r\n";
                        if (domain.ControlInfoList.Count > 1)
                        {
                            foreach (string id1 in domain.ControlInfoList.Keys)
                            {
                                // Each control ID is looked up through IHTMLDocument3.all of the
                                // main editor's document; an ID that has no element is still
                                // listed, only without a Chinese name.
                                element = (IHTMLElement)((IHTMLDocument3)this._parent.htmlEditor.Document).all.item(id1, 0);
                                if (element != null && element.getAttribute("ControlDesc", 0) != null && element.getAttribute("ControlDesc", 0).ToString() != "")
                                {
                                    name = ",中文名称为【" + element.getAttribute("ControlDesc", 0).ToString() + "】的控件";
                                }
                                id += "ID为" + id1 + name + ",";
                                // Emptying name keeps a control without ControlDesc from showing
                                // the previous control's Chinese name.
                                name = string.Empty;
                            }
                            this._parent.tbBuild.Text += "☞ 警告：" + id.TrimEnd(',') + "同时设置了域名【" + domain.Name + "】。\r\n";
                            warningCount++;
                        }
                        this.BuildTextScrollToCaret();
                    }
                    #endregion
                }

                // Line breaks, spaces and "&nbsp;" are removed and the text is lower-cased first,
                // so "<TR> &nbsp; </TR>" is also found as "<tr></tr>".
                if (sb.ToString().ToLower().Replace("\r", "").Replace("\n", "").Replace(" ", "").Replace("&nbsp;", "").IndexOf("<tr></tr>") >= 0)
                {
                    this._parent.tbBuild.Text += "！☞ 警告！发现无效行标记：<TR></TR>，这通常是由于不规范的合并、撤销或重做操作引起的。\r\n";
                    // Warnings only raise the count in the summary and never fail the check.
                    warningCount++;
                }

                #region -->绑定字段存在性检查
                if (this._extHost != null)
                {
                    // Caches each table's empty result under its upper-cased name, so a table
                    // bound by several controls is queried once per run.
                    var tabledictionary = new Dictionary<string, DataTable>();
                    foreach (CtrlDataSourceItem checkitem in this._extHost.CtrlDataSourceList.CtrlDbSourceList)
                    {
                        if (checkitem.DataSourceType == CtrlDataSourceType.TEXT_TableField
                           || checkitem.DataSourceType == CtrlDataSourceType.TEXTAREA_Worklist
                           || checkitem.DataSourceType == CtrlDataSourceType.SELECT_TableField
                           || checkitem.DataSourceType == CtrlDataSourceType.CHECKBOX_TableField
                           || checkitem.DataSourceType == (CtrlDataSourceType)11)
                        {
                            // Only field names in table.field form are checked; the second
                            // dot-separated part is the column, e.g. T_A.COL1 gives COL1.
                            if (checkitem.TableName != null && checkitem.TableName.Trim() != ""
                                 && checkitem.FieldName != null && checkitem.FieldName.Trim() != ""
                                 && checkitem.FieldName.Trim().IndexOf(".") >= 0)
                            {
                                string tablename = checkitem.TableName.Trim().ToUpper();
                                string fieldname = checkitem.FieldName.Trim().Split('.')[1].Trim().ToUpper();
                                DataTable fs = null;
                                if (tabledictionary.ContainsKey(tablename))
                                {
                                    fs = tabledictionary[tablename];
                                }
                                else
                                {
                                    try
                                    {
                                        // The table name must contain only word characters, $, #
                                        // and dots before it is placed into the SQL text;
                                        // otherwise the exception below ends the run.
                                        if (!Regex.IsMatch(tablename, @"^[\w$#.]+$"))
                                            throw new Exception("非法的表名：" + tablename);
                                        // The condition 1=2 is never true, so no rows come back,
                                        // but the table's columns do, which is all this check
                                        // reads.
                                        fs = MainForm.IServer.ExecuteDataTable(string.Format("select * from {0} where 1=2", tablename));
                                    }
                                    catch (Exception bError)
                                    {
                                        // This exception is caught by the outer handler. The run
                                        // then stops with a message box and no summary line, and
                                        // false is returned.
                                        throw new Exception(string.Format("检查物理数据表异常：{0}", bError.Message));
                                    }
                                    tabledictionary[tablename] = fs;
                                }
                                bool isExist = false;
                                // Column names are upper-cased here, and the wanted field name was
                                // upper-cased above, so the match ignores case.
                                foreach (DataColumn fieldcol in fs.Columns)
                                {
                                    if (fieldcol.ColumnName.ToUpper() == fieldname)
                                    {
                                        isExist = true;
                                        break;
                                    }
                                }
                                if (!isExist)
                                {
                                    this._parent.tbBuild.Text += string.Format("╳ ☞ 错误！ID为{0}，中文名称为【{1}】的控件所绑定的字段【{2}.{3}】不存在。\r\n", checkitem.HtmlControlID, checkitem.FieldCNName, tablename, fieldname);
                                    errCount++;
                                    isSuccess = false;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region -->编译结果提示
                // A run with any error takes the failure line, e.g. 2 errors and 1 warning report
                // 2 and 1; a run without errors always reports 0 errors.
                if (isSuccess)
                {
                    this._parent.tbBuild.Text += "==========编译成功, 0 个错误, " + warningCount + " 个警告==========\r\n";
                }
                else
                {
                    this._parent.tbBuild.Text += "==========编译失败, " + errCount + " 个错误, " + warningCount + " 个警告==========\r\n";
                }
                this.BuildTextScrollToCaret();
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception ends the run with a message and returns false.
                isSuccess = false;
                Common.MessageShow(ex.Message + ex.Source);
            }
            return isSuccess;
        }

        /// <summary>
        /// Moves the caret to the end of tbBuild, scrolls to it, then calls Application.DoEvents so
        /// the box repaints during a long check; DoEvents also lets other queued UI events run in
        /// the middle of TranslateForm.
        /// </summary>
        private void BuildTextScrollToCaret()
        {
            this._parent.tbBuild.SelectionStart = this._parent.tbBuild.Text.Length;
            this._parent.tbBuild.SelectionLength = 0;
            this._parent.tbBuild.ScrollToCaret();
            Application.DoEvents();
        }

        #endregion

        #region -->html编辑器插入文本或空表单

        /// <summary>
        /// insertType 0 wraps the body in a form tag built from the Form setting when the document
        /// has no FORM element, and 1 inserts the DivMenu snippet at the start of form1; any other
        /// value does nothing.
        /// </summary>
        internal void InsertHtmlCode(int insertType, HTMLEditor htmlEditor)
        {
            string formhtml = string.Empty;
            string currhtml = string.Empty;

            switch (insertType)
            {
                //插入空表单
                case 0:
                    if (((IHTMLDocument3)htmlEditor.Document).getElementsByTagName("FORM").length == 0)
                    {
                        // The Form setting supplies only what sits between the angle brackets of
                        // the opening tag; the brackets are added here.
                        formhtml = "<" + Common.Config(this.GetType()).AppSettings.Settings["Form"].Value + ">";
                        currhtml = ((IHTMLDocument2)htmlEditor.Document).body.innerHTML + "";

                        // The editor's placeholder content for an empty body is dropped so that
                        // the new form starts with nothing inside it.
                        if (currhtml == "&nbsp;" || currhtml == "<P>&nbsp;</P>")
                        {
                            currhtml = "";
                        }

                        // A closing tag is appended only when the body text has none, in any
                        // letter case; the test compares the IndexOf result, written as text, with
                        // "-1".
                        string end = currhtml.ToLower().IndexOf("</form>").ToString() == "-1" ? "</form>" : "";
                        ((IHTMLDocument2)htmlEditor.Document).body.innerHTML = formhtml + currhtml + end;
                    }
                    break;
                //插入隐藏菜单
                case 1:
                    formhtml = Common.Config(this.GetType()).AppSettings.Settings["DivMenu"].Value;
                    // The setting is a format string whose {0} and {1} receive the opening '<' and
                    // the closing "></DIV>".
                    formhtml = string.Format(formhtml.Trim(), "<", "></DIV>");
                    InsertCtrlHtml(formhtml, htmlEditor);
                    break;
            }
        }

        private void InsertCtrlHtml(string ctrText, HTMLEditor htmlEditor)
        {
            // The snippet goes in front of the content of the first FORM whose id is form1 in any
            // case; without such a form nothing is inserted.
            IHTMLElementCollection coll = (IHTMLElementCollection)((IHTMLDocument3)htmlEditor.Document).all.tags("FORM");
            IHTMLElement ihtml;
            foreach (Object o in coll)
            {
                ihtml = (IHTMLElement)o;
                if (ihtml.id.ToLower() == "form1")
                {
                    ihtml.innerHTML = ctrText + ihtml.innerHTML;
                    break;
                }
            }
        }
        #endregion


        #region 面板事件

        /// <summary>
        /// 简陋字段树
        /// </summary>
        /// <param name="tableNames"></param>
        public void iniControlTree(String tableNames)
        {

            try
            {
                // Turns "A|B|" into the SQL list 'A','B','' and doubles any quote inside a name;
                // the trailing separator adds one empty name to the list.
                tableNames = "'" + tableNames.Replace("'", "''").Replace("|", "','") + "'";
                string sql;
                // _ecoDbType 1 joins strings with || and any other value uses +; both queries
                // build labels of the form NAME 【CNNAME】 for each table and column, keep only
                // columns whose COLEXP is null, and sort by table.
                if (this._parent._ecoDbType == 1)
                {
                    sql = @"select ENG_BIZTABLE.TABLENAME||' 【'||ENG_BIZTABLE.CNNAME||'】',ENG_BIZCOLUMN.COLUMNNAME||' 【'||ENG_BIZCOLUMN.CNNAME||'】' from ENG_BIZTABLE,ENG_BIZCOLUMN where ENG_BIZTABLE.TABLENAME=ENG_BIZCOLUMN.TABLENAME and ENG_BIZCOLUMN.TABLENAME in (" + tableNames + ") and ENG_BIZCOLUMN.COLEXP is null order by ENG_BIZCOLUMN.TABLENAME";

                }
                else
                {
                    sql = @"select ENG_BIZTABLE.TABLENAME + ' 【' + ENG_BIZTABLE.CNNAME + '】',ENG_BIZCOLUMN.COLUMNNAME + ' 【' + ENG_BIZCOLUMN.CNNAME + '】' from ENG_BIZTABLE,ENG_BIZCOLUMN where ENG_BIZTABLE.TABLENAME=ENG_BIZCOLUMN.TABLENAME and ENG_BIZCOLUMN.TABLENAME in (" + tableNames + ") and ENG_BIZCOLUMN.COLEXP is null order by ENG_BIZCOLUMN.TABLENAME";

                }

                DataTable dt = MainForm.IServer.ExecuteDataTable(sql);
                // The tree is cleared only after the query succeeds; if the query throws, the old
                // tree stays and a message is shown.
                _parent.fieldTreeView.Nodes.Clear();

                string tablename = null;
                TreeNode tabletn = null;
                // Rows come sorted by table, so a new table node starts whenever the label in
                // column 0 changes, and every row adds one field node. Example: rows T1/a, T1/b,
                // T2/c give T1 with a and b, then T2 with c.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (tablename == null)
                    {
                        tablename = dt.Rows[i][0].ToString();
                        tabletn = new TreeNode();
                        tabletn.Text = dt.Rows[i][0].ToString();
                        // Only the first table node gets image indexes 1 and 0; table nodes
                        // started later keep the tree's defaults.
                        tabletn.ImageIndex = 1;
                        tabletn.SelectedImageIndex = 0;
                        tabletn.Expand();
                        _parent.fieldTreeView.Nodes.Add(tabletn);
                        TreeNode fieldtn = new TreeNode();
                        fieldtn.Text = dt.Rows[i][1].ToString();
                        // A field node's Name holds its table's label, which treeViewDSItemDrag
                        // uses to tell field nodes (Name set) from table nodes (Name empty).
                        fieldtn.Name = dt.Rows[i][0].ToString();
                        fieldtn.ImageIndex = 7;
                        fieldtn.SelectedImageIndex = 8;
                        fieldtn.Expand();
                        tabletn.Nodes.Add(fieldtn);
                    }
                    else
                    {
                        if (tablename == dt.Rows[i][0].ToString())
                        {
                            TreeNode fieldtn = new TreeNode();
                            fieldtn.Text = dt.Rows[i][1].ToString();
                            fieldtn.Name = dt.Rows[i][0].ToString();
                            fieldtn.ImageIndex = 7;
                            fieldtn.SelectedImageIndex = 8;
                            fieldtn.Expand();
                            tabletn.Nodes.Add(fieldtn);
                        }
                        else if (tablename != dt.Rows[i][0].ToString())
                        {
                            tablename = dt.Rows[i][0].ToString();
                            tabletn = new TreeNode();
                            tabletn.Text = dt.Rows[i][0].ToString();
                            tabletn.Expand();
                            _parent.fieldTreeView.Nodes.Add(tabletn);
                            TreeNode fieldtn = new TreeNode();
                            fieldtn.Text = dt.Rows[i][1].ToString();
                            fieldtn.Name = dt.Rows[i][0].ToString();
                            fieldtn.ImageIndex = 7;
                            fieldtn.SelectedImageIndex = 8;
                            fieldtn.Expand();
                            tabletn.Nodes.Add(fieldtn);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }

        #endregion

        #region -->获取html图片URL

        /// <summary>
        /// 根据当前打开的文档设置图片路径为IP路径
        /// </summary>
        /// <param name="htmlEditor"></param>
        private void SetImageIP(HTMLEditor htmlEditor)
        {
            // A null editor is ignored; otherwise its current document is handed to resetImgsUrl.
            if (htmlEditor == null) return;
            resetImgsUrl((IHTMLDocument)htmlEditor.Document);

        }

        internal static void resetImgsUrl(IHTMLDocument doc)
        {
            IHTMLElementCollection col = (IHTMLElementCollection)((IHTMLDocument3)(HTMLDocument)doc).all.tags("IMG");
            string imgurl = string.Empty;
            string[] imgurls = null;
            string imgname = string.Empty;
            for (int i = 0; i < col.length; i++)
            {
                object imgurlobj = ((IHTMLElement)col.item(i, i)).getAttribute("src", 0);
                // A missing src can come back as null or as DBNull, and both are skipped.
                if (imgurlobj != null && imgurlobj != DBNull.Value)
                {
                    imgurl = imgurlobj.ToString();
                    if (imgurl != string.Empty)
                    {
                        // The scheme may appear anywhere in the value and in any case.
                        if ((imgurl.ToLower().IndexOf("http://") > -1 || imgurl.ToLower().IndexOf("https://") > -1))
                        {
                            imgurls = imgurl.Split('/');
                            if (imgurls.Length > 0)
                            {
                                imgname = imgurls[imgurls.Length - 1];
                                ((IHTMLElement)col.item(i, i)).setAttribute("src", MainForm.formImagesRootUrl + imgname, 0);
                            }
                        }
                    }
                }
            }

        }


        #endregion

        #region -->预览
        /// <summary>
        /// 设置预览控件的内容
        /// </summary>
        /// <param name="htmledit"></param>
        /// <param name="htmlCode"></param>
        public void SetPreView(HTMLEditor htmledit, string htmlCode)
        {
            // Does nothing for a null editor or empty HTML. Otherwise it loads the HTML with the
            // preview script, removes contentEditable from body, sets ReadOnly so the preview
            // cannot be edited, and then moves the image URLs.
            if (htmledit == null || htmlCode == string.Empty) return;
            htmledit.NewDocument(getECOFPreviewHtml(htmlCode));
            ((IHTMLDocument2)htmledit.Document).body.removeAttribute("contentEditable", 0);
            htmledit.ReadOnly = true;
            SetImageIP(htmledit);
        }

        public string getECOFPreviewHtml(string sourceHtml)
        {
            // Inserts a script that sets _fm_searchgrpinalldoc to 1 or 0 just before the first
            // </head> in any case, e.g. "<head></head>" gets the script between the two tags. With
            // no </head>, or with one at position 0, the HTML is returned unchanged.
            int ipos_head = sourceHtml.ToLower().IndexOf("</head>");
            if (ipos_head <= 0) return sourceHtml;
            string previewjs = string.Format("\r\n<script type=\"text/javascript\">var _fm_searchgrpinalldoc={0};</script>\r\n", searchGroupInAllDoc ? "1" : "0");
            return sourceHtml.Substring(0, ipos_head) + previewjs + sourceHtml.Substring(ipos_head);
        }

        #endregion


        #region -->设置表格头尾
        /// <summary>
        /// 设置表格头尾
        /// </summary>
        /// <param name="ele"></param>
        /// <param name="table"></param>
        public bool SetTableHeadAndTail(IHTMLElement ele, HTMLTable table, int optionType)
        {
            // head and tail come from the element's attributes and are 0 when absent or empty; a
            // value that is not an integer makes Int32.Parse throw, and nothing here catches it.
            int head = 0;
            int tail = 0;

            if ((ele.getAttribute("head", 0) != null) && ele.getAttribute("head", 0).ToString() != string.Empty)
            {
                head = Int32.Parse(ele.getAttribute("head", 0).ToString());
            }
            if ((ele.getAttribute("tail", 0) != null) && (ele.getAttribute("tail", 0).ToString() != string.Empty))
            {
                tail = Int32.Parse(ele.getAttribute("tail", 0).ToString());
            }
            int rowcount = table.rows.length;
            // Returns false when head and tail fill all rows but one or exceed the row count.
            // Example: 5 rows with head 2 and tail 2 give 2+2+1=5, so false; head 3 and tail 2
            // give 5, which is neither case, so true.
            if (head + tail + 1 == rowcount)
            {
                return false;
            }
            else if (head + tail > rowcount)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region -->"表单属性"

        /// <summary>
        /// 表单属性
        /// </summary>
        public void ToolStripMenuItemFormClick()
        {
            try
            {
                // The dialog receives the same _extHost instance that the save methods serialize.
                FormContainer container = new FormContainer(this._extHost, this._parent);
                container.StartPosition = FormStartPosition.CenterScreen;
                container.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }
        #endregion

        #region -->保存表单
        /// <summary>
        /// 保存表单
        /// </summary>
        /// <returns></returns>
        public string SaveToolStripMenuItemClick(HTMLEditor htmlEditor)
        {
            // Returns null on success and an error text otherwise; exceptions are logged to the
            // server where possible and also turned into text.
            try
            {
                // CheckDelCtrl runs on the host and the main editor before serializing, just as it
                // does at the start of TranslateForm.
                FormAttribute.CheckDelCtrl(this._extHost, this._parent.htmlEditor);

                byte[] formextbyte = null;
                string msg = string.Empty;
                // Saving goes ahead only when Serialize returns true and leaves its message empty;
                // otherwise that message is returned.
                if (_extHost.Serialize(out formextbyte, out msg) && msg == string.Empty)
                {

                    // The main editor's HTML, the host's table list and the serialized bytes are
                    // all stored under _formoid.
                    if (MainForm.IServer.SaveForm3(this._formoid, this._parent.htmlEditor.DocumentHtml, this._extHost.CtrlDataSourceList.TableNameList, formextbyte))
                    {
                        // The parent's record of the saved HTML is updated only after the server
                        // save succeeds.
                        _parent._selFormNodeHTML = _parent.htmlEditor.DocumentHtml;
                        string bt = "";
                        // The log's extra text is the selected tree node's name, used only when
                        // that node is this form; a Tag of another type is absorbed by the empty
                        // catch.
                        if (_parent._selFormNode != null && _parent._selFormNode.Tag != null)
                        {
                            try
                            {
                                NodeInfo nif = (NodeInfo)_parent._selFormNode.Tag;
                                if (nif.Oid.ToString() == _formoid)
                                {
                                    bt = nif.Name;
                                }
                            }
                            catch (Exception) { }
                        }
                        // long.Parse on Login throws for a non-numeric login; that exception lands
                        // in the catch below, so a save that already reached the server is
                        // reported as a failure.
                        MainForm.IServer.WriteOperatorLog("表单设计器", "ENG_FORMDEFINITION", "保存表单", "OID=" + _formoid.ToString(),bt, long.Parse(this._parent.Login), Common.GetHostIP());
                        return null;
                    }
                    else return string.Format("表单保存失败(MainForm.IServer.SaveForm3)：\r\n{0}", MainForm.IServer.LastError);
                }
                else return string.Format("表单保存失败(_extHost.Serialize)：\r\n{0}", msg);
            }
            catch (Exception ex)
            {
                // Logging the exception is guarded, so a failure while logging cannot replace the
                // message returned for the original error.
                try { MainForm.IServer.WriteException("表单设计器", ex.GetType().ToString(), ex.Message, long.Parse(this._parent.Login), Common.GetHostIP()); }
                catch (Exception) { }
                return string.Format("表单保存失败:\r\n{0}", ex.Message);
            }
        }

        /// <summary>
        /// 覆盖表单
        /// </summary>
        /// <param name="overWrittenOID"></param>
        /// <returns></returns>
        public string overWriteForm(long overWrittenOID)
        {
            // Copies the current form over another form and returns null, or the collected warning
            // text, when it succeeds. It returns "0" when the user cancels and an error text on
            // any other failure.
            try
            {
                DataTable dt = MainForm.IServer.GetFormFields(overWrittenOID.ToString());
                if (dt == null || dt.Rows.Count == 0) return "覆盖表单失败：未找到将要覆盖的表单。";
                DataRow r = dt.Rows[0];
                string err = "";
                string sourcename = r["NAME"].ToString();

                // A target without DATAOBJECT skips the comparison and is overwritten without
                // asking.
                if (r["DATAOBJECT"] != DBNull.Value)
                {
                    FormExtHost srcext = new FormExtHost();
                    err = "";
                    srcext = srcext.Deserialize((byte[])r["DATAOBJECT"], out err);
                    if (!string.IsNullOrEmpty(err)) return string.Format("覆盖表单失败(Deserialize)：\r\n{0}", err);
                    #region 判断将要被覆盖的表单的数据源设置与当前表单一致
                    bool isNotEqual = false;
                    // The comparison is one-way: a target table or prep domain missing from the
                    // current form counts as a difference, while extra entries in the current form
                    // do not.
                    foreach (string item in srcext.CtrlDataSourceList.TableNameList)
                    {
                        if (!_extHost.CtrlDataSourceList.TableNameList.Contains(item))
                        {
                            isNotEqual = true;
                            break;
                        }
                    }
                    if (!isNotEqual)
                    {
                        foreach (string item in srcext.DomainList.PrepDomainNameList)
                        {
                            if (!_extHost.DomainList.PrepDomainNameList.Contains(item))
                            {
                                isNotEqual = true;
                                break;
                            }
                        }
                    }
                    // Button2 makes No the default answer, so pressing Enter cancels the
                    // overwrite.
                    if (isNotEqual && MessageBox.Show(this._parent, "将要被覆盖的表单的数据源或域设置与当前表单的数据源或域设置不一致，继续覆盖吗？\r\n(若被覆盖的表单已在流程中绑定了，覆盖后该表单在流程中的相关设置也将与其不一致了)", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return "0";
                    }
                    #endregion
                }

                // Reads the current form's own definition row; its paper and margin settings are
                // copied to the target further down.
                dt = MainForm.IServer.GetFormDefData(string.Format("oid={0}", this._formoid));
                if (dt == null || dt.Rows.Count == 0) return "覆盖表单失败：当前设计版本可能已被其他用户删除。";
                r = dt.Rows[0];

                FormAttribute.CheckDelCtrl(this._extHost, this._parent.htmlEditor);
                byte[] formextbyte = null;
                err = "";
                if (_extHost.Serialize(out formextbyte, out err) && err == string.Empty)
                {
                    string formhtml = _parent.htmlEditor.DocumentHtml;
                    // The current form is saved first, and the target is written only when that
                    // save succeeds, so a failed first save leaves the target untouched.
                    if (MainForm.IServer.SaveForm3(this._formoid, formhtml, this._extHost.CtrlDataSourceList.TableNameList, formextbyte))
                    {
                        _parent._selFormNodeHTML = formhtml;
                        // The target receives exactly the HTML, table list and bytes that were
                        // just saved for the current form.
                        if (MainForm.IServer.SaveForm3(overWrittenOID.ToString(), formhtml, this._extHost.CtrlDataSourceList.TableNameList, formextbyte))
                        {
                            string bzmemo = "";
                            err = null;
                            try
                            {
                                string sql = "update eng_formdefinition set papertype={0},printderection={1},topmargin={2},bottommargin={3},leftmargin={4},rightmargin={5},paperwidth={6},paperheight={7} where oid={8}";
                                // Each value passes through getdbvalDec, so the SQL receives
                                // either a number with a dot decimal separator or null, e.g. a
                                // DBNull margin becomes null in the update.
                                sql = string.Format(sql, getdbvalDec(r["PAPERTYPE"]), getdbvalDec(r["PRINTDERECTION"]), getdbvalDec(r["TOPMARGIN"]), getdbvalDec(r["BOTTOMMARGIN"]), getdbvalDec(r["LEFTMARGIN"]), getdbvalDec(r["RIGHTMARGIN"]), getdbvalDec(r["PAPERWIDTH"]), getdbvalDec(r["PAPERHEIGHT"]), overWrittenOID);
                                MainForm.IServer.ExecuteNonQuery(sql);
                            }
                            catch (Exception ex)
                            {
                                err = "覆盖表单成功，但更新打印设置失败：\r\n" + ex.Message;
                                bzmemo += "更新打印设置失败";
                            }
                            // Re-initialization runs even when the print update failed; both
                            // failures are added to err instead of stopping the method.
                            try
                            {
                                GetInitialForm form = new GetInitialForm();
                                string formdataobject = form.GetInitialFormData(formhtml, sourcename, this._extHost);
                                MainForm.IServer.IniFormByOid(overWrittenOID.ToString(), formdataobject);
                            }
                            catch (Exception ex)
                            {
                                err += "\r\n覆盖表单成功，但重新初始化失败：\r\n" + ex.Message + "\r\n请尝试手工初始化(在左侧业务表单列表里选中对应的类别节点，再点击工具栏里的[初始化表单]按钮)。";
                                bzmemo += " 重新初始化失败";
                            }
                            // The log memo names the follow-up steps that failed and is empty when
                            // both of them succeeded.
                            MainForm.IServer.WriteOperatorLog("表单设计器", "ENG_FORMDEFINITION", "覆盖表单", string.Format("{0}覆盖{1}", _formoid, overWrittenOID), bzmemo, long.Parse(this._parent.Login), Common.GetHostIP());
                            return err;
                        }
                        else return string.Format("覆盖表单失败(MainForm.IServer.SaveForm3)：\r\n{0}", MainForm.IServer.LastError);
                    }
                    else return string.Format("表单保存失败(MainForm.IServer.SaveForm3)：\r\n{0}", MainForm.IServer.LastError);
                }
                else return string.Format("表单保存失败(_extHost.Serialize)：\r\n{0}", err);
            }
            catch (Exception ex)
            {
                try { MainForm.IServer.WriteException("表单设计器", ex.GetType().ToString(), "覆盖表单调用失败：\r\n" + ex.Message, long.Parse(this._parent.Login), Common.GetHostIP()); }
                catch (Exception) { }
                return string.Format("覆盖表单调用失败:\r\n{0}", ex.Message);
            }
        }

        /// <summary>
        /// Builds SQL literal text: null for null, empty or non-numeric input, otherwise the number
        /// in invariant form. The value is parsed in the current culture, e.g. DBNull gives null
        /// and 0.5 gives 0.5.
        /// </summary>
        private string getdbvalDec(object val)
        {
            if (val == null || val.ToString() == "") return "null";
            decimal number;
            if (!decimal.TryParse(val.ToString(), out number)) return "null";
            return number.ToString(CultureInfo.InvariantCulture);
        }

        #endregion


        #region -->控件属性

        /// <summary>
        /// 控件属性
        /// </summary>
        public void CtrlToolStripMenuItemClick(IHTMLElement ele)
        {
            // A null element means nothing is selected, so no dialog opens.
            if (ele == null)//无选定控件
            {
                return;
            }
            IHTMLInputElement en = null;
            try
            {
                // The tag name picks the property dialog, and tags not listed do nothing; INPUT
                // types other than TEXT and CHECKBOX show an unsupported message.
                switch (ele.tagName.ToUpper())
                {
                    //表单元素

                    case "INPUT":
                        en = (IHTMLInputElement)ele;
                        if (en.type.ToUpper() == "TEXT")
                        {
                            FormText fText = new FormText(ele, this._extHost, this._parent.htmlEditor);
                            fText.StartPosition = FormStartPosition.CenterScreen;
                            fText.ShowDialog();
                        }
                        else if (en.type.ToUpper() == "CHECKBOX")
                        {
                            // The checkbox dialog also receives searchGroupInAllDoc and opens
                            // without a StartPosition setting.
                            FormCheckBox fCheckBox = new FormCheckBox(ele, this._extHost, this._parent.htmlEditor, this.searchGroupInAllDoc);
                            fCheckBox.ShowDialog();
                        }
                        else
                            Common.MessageShow("不支持该控件。");
                        break;

                    case "TABLE":
                        FormTable fTable = new FormTable(ele, this._extHost, this._parent.htmlEditor);
                        fTable.StartPosition = FormStartPosition.CenterScreen;
                        fTable.ShowDialog();
                        break;
                    case "TD":
                        // TD elements are cast to IHTMLTableCell, because their dialog takes the
                        // cell interface and the host only.
                        IHTMLTableCell tableCell = (IHTMLTableCell)ele;
                        FormTableTd fTableTd = new FormTableTd(tableCell, this._extHost);
                        fTableTd.StartPosition = FormStartPosition.CenterScreen;
                        fTableTd.ShowDialog();
                        break;
                    case "TEXTAREA":
                        FormTextArea fTextArea = new FormTextArea(ele, this._extHost, this._parent.htmlEditor);
                        fTextArea.StartPosition = FormStartPosition.CenterScreen;
                        fTextArea.ShowDialog();
                        break;
                    case "IMG":
                        FormImage fImage = new FormImage(ele, this._extHost);
                        fImage.StartPosition = FormStartPosition.CenterScreen;
                        fImage.ShowDialog();
                        break;
                    case "SPAN":
                        FormLabel fLabel = new FormLabel(ele, this._extHost);
                        fLabel.StartPosition = FormStartPosition.CenterScreen;
                        fLabel.ShowDialog();
                        break;
                    case "SELECT":
                        FormSelect fSelect = new FormSelect(ele, this._extHost,this._parent.htmlEditor.Document, this._parent.htmlEditor);
                        fSelect.StartPosition = FormStartPosition.CenterScreen;
                        fSelect.ShowDialog();
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }

        #endregion

        #region -->拖拽
        /// <summary>
        /// 工具栏拖拽
        /// </summary>
        /// <param name="index"></param>
        public void ToolItemDrag(int index)
        {
            try
            {
                FormTableInsert fTable = null;

                // One time-based value fills both the id and the name slots of a snippet, e.g. for
                // index 2 the Text setting is formatted with '<', the value twice, '' and '>'.
                string randtime = Common.RandFromTime();
                string formhtml = string.Empty;
                // Indexes 6 and 7 open the table insertion dialog in modes 1 and 0 instead of
                // building a snippet, so formhtml stays empty for them, as it does for any
                // unlisted index.
                switch (index.ToString())
                {
                    case "2":
                        formhtml = Common.Config(this.GetType()).AppSettings.Settings["Text"].Value;
                        formhtml = string.Format(formhtml.Trim(), "<", randtime, randtime, "", ">");
                        break;
                    case "3":
                        formhtml = Common.Config(this.GetType()).AppSettings.Settings["TextArea"].Value;
                        formhtml = string.Format(formhtml.Trim(), "<textarea", randtime, randtime, ">", "</textarea>");
                        break;
                    case "7":
                        fTable = new FormTableInsert(this._parent.htmlEditor, 0);
                        fTable.StartPosition = FormStartPosition.CenterScreen;
                        fTable.ShowDialog();
                        break;
                    case "6":
                        fTable = new FormTableInsert(this._parent.htmlEditor, 1);
                        fTable.StartPosition = FormStartPosition.CenterScreen;
                        fTable.ShowDialog();
                        break;
                    case "1":
                        // Indexes 1, 4 and 5 draw a new time value instead of using the one taken
                        // above.
                        randtime = Common.RandFromTime();
                        formhtml = Common.Config(this.GetType()).AppSettings.Settings["Label"].Value;
                        formhtml = string.Format(formhtml.Trim(), "<", randtime, randtime, ">Label</span>");
                        break;
                    case "4":
                        randtime = Common.RandFromTime();
                        formhtml = Common.Config(this.GetType()).AppSettings.Settings["Img"].Value;
                        formhtml = string.Format(formhtml.Trim(), "<", randtime, randtime, ">");
                        break;
                    case "5":
                        randtime = Common.RandFromTime();
                        formhtml = Common.Config(this.GetType()).AppSettings.Settings["Select"].Value;
                        formhtml = string.Format(formhtml.Trim(), "<", randtime, randtime, ">", "</select>");
                        break;

                    case "10":
                        formhtml = Common.Config(this.GetType()).AppSettings.Settings["CheckBox"].Value;
                        // The CheckBox setting is not trimmed and gets three arguments: '<', the
                        // time value and '>'.
                        formhtml = string.Format(formhtml, "<", randtime , ">");
                        break;
                }

                // The drag starts for every index, including those that left formhtml empty.
                CtrlDoDragDrop(formhtml);

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }

        private void CtrlDoDragDrop(string strCtrText)
        {
            try
            {
                // The snippet travels as HTML-format data, and only the Copy effect is offered.
                DataObject dataObj = new DataObject();
                dataObj.SetData(DataFormats.Html, strCtrText);

                // The editor takes focus before the drag begins; DoDragDrop then blocks until the
                // drag ends and returns the effect applied.
                _parent.htmlEditor.Focus();
                DragDropEffects dragDropEffect = _parent.toolStripCtrl.DoDragDrop(dataObj, DragDropEffects.Copy);

                //从单击工具栏(非拖拽)后焦点会停留在工具栏上影响ctrlc，故主动设置焦点到非工具栏的控件
                if (dragDropEffect == DragDropEffects.None) _parent.toolStripCtrl.Focus();
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }


        /// <summary>
        /// 属性栏拖拽
        /// </summary>
        public void treeViewDSItemDrag(TreeNode node, int ctrlType)
        {
            try
            {
                // A null node ends the drag with nothing built or bound.
                if (node == null) return;

                string fieldname = string.Empty;
                string desc = string.Empty;
                string strCtrText = string.Empty;
                string[] CtrlParame = null;

                // A field node (Name holds the table label) makes one control, and a table node
                // (Name empty, Text is the table label) makes one control per child field. In both
                // cases fieldname is the table part of the label, e.g. "T_A 【Orders】" gives T_A
                // and desc Orders.
                if (node.Text != string.Empty && node.Name != string.Empty)
                {
                    fieldname = GetFiledName(node.Name);
                    desc = GetDesc(node.Name);
                    strCtrText = SetDragItem(node, 1, out CtrlParame, fieldname, desc, ctrlType);
                }
                if (node.Text != string.Empty && node.Name == string.Empty)
                {
                    fieldname = GetFiledName(node.Text);
                    desc = GetDesc(node.Text);
                    strCtrText = SetDragItem(node, node.Nodes.Count, out CtrlParame, fieldname, desc, ctrlType);
                }

                this.CtrlDoDragDrop(strCtrText);

                // Bindings are added after the drag returns, whatever its result, and the table
                // name is passed as the binding's table.
                this.BindFields(fieldname, CtrlParame);

                CtrlParame = null;//清空
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }

        private void BindFields(string tablename, string[] CtrlParame)
        {
            // CtrlParame holds triples of control ID, Chinese label and table.field name; each
            // triple becomes one TEXT_TableField item, e.g. six entries give two items, and fewer
            // than three entries add nothing.
            if (CtrlParame == null || CtrlParame.Length < 3) return;
            int j = 0;
            for (int i = 0; i < CtrlParame.Length / 3; i++)
            {
                CtrlDataSourceItem pException = new CtrlDataSourceItem();
                pException.DataSourceType = CtrlDataSourceType.TEXT_TableField;
                pException.HtmlControlID = CtrlParame[j];
                pException.FieldCNName = CtrlParame[j + 1];
                pException.FieldName = CtrlParame[j + 2];
                pException.TableName = tablename;
                this._extHost.CtrlDataSourceList.CtrlDbSourceList.Add(pException);

                j = j + 3;
            }
        }

        /// <summary>
        /// Returns the trimmed text before the first 【, e.g. "COL1 【Name】" gives COL1; text without
        /// 【 makes Substring throw.
        /// </summary>
        private string GetFiledName(string field)
        {
            string info = string.Empty;
            if (field == string.Empty) return info;
            info = field.Substring(0, field.IndexOf("【"));
            return info.Trim();
        }

        /// <summary>
        /// Returns the trimmed text between the first 【 and the first 】, e.g. "COL1 【Name】" gives
        /// Name.
        /// </summary>
        private string GetDesc(string field)
        {
            string info = string.Empty;
            if (field == string.Empty) return info;
            info = field.Substring(field.IndexOf("【") + 1, field.IndexOf("】") - (field.IndexOf("【") + 1));
            return info.Trim();
        }

        /// <summary>
        /// Builds one snippet per row and fills CtrlParame with rows*3 entries; here tableName and
        /// tableCnnName receive the table's name and its Chinese label.
        /// </summary>
        private string SetDragItem(TreeNode node, int rows, out string[] CtrlParame, string tableName, string tableCnnName, int ctrlType)
        {
            CtrlParame = null;
            string textVal = Common.Config(this.GetType()).AppSettings.Settings["TextWithVal"].Value.Trim();

            string textValArea = Common.Config(this.GetType()).AppSettings.Settings["TextAreaWithVal"].Value.Trim();
            string dragSelect = Common.Config(this.GetType()).AppSettings.Settings["DragSelect"].Value.Trim();
            string dragCheckBox = Common.Config(this.GetType()).AppSettings.Settings["DragCheckBox"].Value.Trim();
            long rand = 0;
            string strCtrText = string.Empty;
            string descRemoveHTML = string.Empty;
            int j = 0;
            // rows 0, as for a table node with no fields, gives an empty array and an empty
            // snippet.
            CtrlParame = new string[rows * 3];
            for (int i = 0; i < rows; j = j + 3, i++)
            {
                // RandFromTime must return digits for long.Parse; adding i keeps IDs within a
                // batch apart even if the time value repeats, e.g. base 1000 gives 1000, 1001,
                // 1002.
                rand = long.Parse(Common.RandFromTime()) + i;

                CtrlParame[j] = rand.ToString();
                string desc = node.Nodes.Count == 0 ? this.GetDesc(node.Text) : this.GetDesc(node.Nodes[i].Text);
                // The label joins the table's and the field's Chinese names, e.g. Orders.Amount,
                // and the stored field joins table and column, e.g. T_A.AMT.
                CtrlParame[j + 1] = tableCnnName + "." + desc;
                if (node.Nodes.Count == 0)
                {
                    descRemoveHTML = this.GetFiledName(node.Text);
                }
                else
                {
                    descRemoveHTML = this.GetFiledName(node.Nodes[i].Text);
                }
                CtrlParame[j + 2] = tableName + "." + descRemoveHTML;
                // descRemoveHTML is reused here: it now holds the label with <, >, double quotes
                // and single quotes removed, so it can sit inside the HTML snippet.
                descRemoveHTML = CtrlParame[j + 1].Replace("<", "").Replace(">", "").Replace("\"", "").Replace("'", "");
                // ctrlType 3 uses the DragCheckBox template, 2 DragSelect, 1 TextAreaWithVal, and
                // any other value TextWithVal.
                switch (ctrlType)
                {
                    case 3:
                        strCtrText += String.Format(dragCheckBox, rand, descRemoveHTML);//显示字段描述
                        break;
                    case 2:
                        strCtrText += String.Format(dragSelect, rand, descRemoveHTML);//显示字段描述
                        break;
                    case 1:
                        strCtrText += String.Format(textValArea, "<textarea", rand, rand, ">", "</textarea>", desc.Replace("<", "").Replace(">", "").Replace("\"", "").Replace("'", ""), descRemoveHTML);//显示字段描述
                        break;
                    default:
                        strCtrText += String.Format(textVal, "<", rand, rand, "", ">", desc.Replace("<", "").Replace(">", "").Replace("\"", "").Replace("'", ""));//显示字段描述
                        break;
                }

            }
            return strCtrText;
        }
        #endregion

        /// <summary>
        /// Asks the parent's module callback for the ECOF.SearchGroupNameInAllHtmlDoc setting,
        /// passing false and true as extra arguments. It returns false when there is no callback,
        /// when the result is not a bool, or when the call throws.
        /// </summary>
        public bool searchGroupInAllDoc
        {
            get
            {
                try
                {
                    if (_parent.moduleCallBack != null)
                        return
                            (bool)
                                _parent.moduleCallBack(this, null, "parseecosconfigbool",
                                                       new object[] { "ECOF.SearchGroupNameInAllHtmlDoc", false, true });
                }
                catch
                {
                }
                return false;
            }
        }
    }
}
