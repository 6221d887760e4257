/*
 * Edits, previews, deletes, versions and revises form definitions, and adds and loads business
 * tables, all driven by the node selected in the designer's form or table tree. Each action reads
 * the selected node's NodeInfo from its Tag, calls IServer to change the database, then patches
 * the tree in place instead of reloading it. Form actions depend on the shared _selFormNode, and
 * table actions on _selTableNode. After a change they refresh the button and tab state and write
 * an operator log entry. Most exceptions are caught and shown in a message box, so a failed step
 * leaves the later steps of that action undone.
 */
using norviNia.EForm.Comm;
using System.IO;
using System.Diagnostics;
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;
using System.Data;
using norviNia.EForm.Designer.ControlAttribute;
using norviNia.EForm.Designer.Helper;
using norviNia.Studio.ModuleMeta;
using Microsoft.Win32;
namespace norviNia.EForm.Designer
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        ///显示表单属性 
        /// </summary>
        private void ShowFormProp()
        {
            // Form properties open only while the first tab is selected. Any other tab index
            // returns without showing a dialog.
            if (tabCtrl.SelectedIndex > 0)
            {
                return;
            }
            if (_selFormNode == null)
            {
                return;
            }
            try
            {
                Forms.DlgBizForm frm = new Designer.Forms.DlgBizForm();
                // The casts run before the null checks below. A Tag that is not a NodeInfo throws
                // here, and the outer catch shows the message.
                NodeInfo formNode = (NodeInfo)_selFormNode.Tag;
                TreeNode parentNode = _selFormNode.Parent;
                if (parentNode == null)
                {
                    return;
                }
                NodeInfo parentInfo = (NodeInfo)parentNode.Tag;
                if (parentInfo == null)
                {
                    return;
                }
                if (formNode == null)
                {
                    return;
                }
                if (formNode.NodeType == Designer.Helper.TreeNodeType.Form)
                {
                    // The filter selects the form by its oid. Only Rows[0] is read after this, so
                    // any further rows are ignored.
                    string strwhere = "oid=" + formNode.Oid.ToString();
                    DataTable dtBizForm = IServer.GetFormDefData(strwhere);
                    if (dtBizForm == null || dtBizForm.Rows.Count == 0)
                    {
                        return;
                    }
                    // These columns are read with ToString, so a DBNull becomes an empty string
                    // rather than throwing.
                    frm.BizName = dtBizForm.Rows[0]["NAME"].ToString();
                    frm.BizCode = dtBizForm.Rows[0]["CODE"].ToString();
                    frm.BizAuthor = dtBizForm.Rows[0]["AUTHOR"].ToString();
                    frm.BizUserOid = dtBizForm.Rows[0]["CREATOROID"].ToString();
                    // CREATETIME is cast directly to DateTime. A DBNull here throws, and the outer
                    // catch reports it before any dialog appears.
                    frm.BizDate = ((DateTime)dtBizForm.Rows[0]["CREATETIME"]).ToString("yyyy-MM-dd HH:mm:ss");
                    // STATE "0" is shown as draft and "1" as published. Every other value,
                    // including empty, is shown as under revision.
                    frm.BizState = dtBizForm.Rows[0]["STATE"].ToString() == "0" ? "草稿" : dtBizForm.Rows[0]["STATE"].ToString() == "1" ? "已发布" : "修订中";
                    frm.BizDemo = dtBizForm.Rows[0]["MEMO"].ToString();

                    if (dtBizForm.Rows[0]["papertype"] != System.DBNull.Value)
                    {
                        // Input Page Type Struct Format = list[:list]
                        // Input List Struct Format = display|value

                        string strPageType = null;
                        try
                        {
                            // The PageType setting is read from the application config. A missing
                            // key throws when .Value is read, the warning is shown, and
                            // strPageType stays null.
                            strPageType = Common.Config(this.GetType()).AppSettings.Settings["PageType"].Value;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("参数[PageType]设置异常：\r\n" + ex.Message, "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // With no PageType setting the method returns here, so the properties
                        // dialog is never shown for a form that has a paper type stored.
                        if (strPageType == null || strPageType.Trim() == "")
                        {
                            return;
                        }

                        // Entries are split on ':' and then on '|' into display and value. For
                        // example, "Small|1:Large|2" with papertype 2 selects ("Large","2"). There
                        // is no break, so if values repeat the last match wins. If nothing
                        // matches, BizPaper keeps the dialog's own default.
                        foreach (string strAllPage in strPageType.Split(':'))
                        {
                            // Entries with fewer than two '|' parts are skipped.
                            string[] itemArray = strAllPage.Split('|');
                            if (itemArray.Length >= 2)
                            {
                                if (itemArray[1] == dtBizForm.Rows[0]["papertype"].ToString())
                                {
                                    frm.BizPaper = new DropDownListItem(itemArray[0], itemArray[1]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // "-1" marks an unset paper type. On save it turns back into a SQL null.
                        frm.BizPaper = new DropDownListItem("未设置", "-1");
                    }

                    //打印方向
                    if (dtBizForm.Rows[0]["printderection"] != System.DBNull.Value)
                    {
                        // int.Parse throws on a non-numeric value. The outer catch then stops the
                        // whole dialog.
                        frm.BizPrintDerection = int.Parse(dtBizForm.Rows[0]["printderection"].ToString());
                    }
                    else
                    {
                        //表示没有设置
                        frm.BizPrintDerection = -1;
                    }

                    //顶边距
                    if (dtBizForm.Rows[0]["topmargin"] != System.DBNull.Value)
                    {
                        frm.BizTopMargin = decimal.Parse(dtBizForm.Rows[0]["topmargin"].ToString());
                    }
                    else
                    {
                        // -1 is the unset marker for the top margin. The bottom, left and right
                        // margins have no else branch and keep whatever the dialog defaults to.
                        frm.BizTopMargin = -1;
                    }
                    frm.IsNew = false;

                    //底边距
                    if (dtBizForm.Rows[0]["bottommargin"] != System.DBNull.Value)
                    {
                        frm.BizBottomMargin = decimal.Parse(dtBizForm.Rows[0]["bottommargin"].ToString());
                    }
                    //左边距
                    if (dtBizForm.Rows[0]["leftmargin"] != System.DBNull.Value)
                    {
                        frm.BizLeftMargin = decimal.Parse(dtBizForm.Rows[0]["leftmargin"].ToString());
                    }
                    //右边距
                    if (dtBizForm.Rows[0]["rightmargin"] != System.DBNull.Value)
                    {
                        frm.BizRightMargin = decimal.Parse(dtBizForm.Rows[0]["rightmargin"].ToString());
                    }
                    //自定义单据纸张-宽
                    if (dtBizForm.Rows[0]["paperwidth"] != System.DBNull.Value)
                    {
                        frm.BizPageWidth = decimal.Parse(dtBizForm.Rows[0]["paperwidth"].ToString());
                    }
                    //自定义单据纸张-高
                    if (dtBizForm.Rows[0]["paperheight"] != System.DBNull.Value)
                    {
                        frm.BizPageHeight = decimal.Parse(dtBizForm.Rows[0]["paperheight"].ToString());
                    }

                    // A released form keeps its name, code, author and memo fixed. The fields are
                    // made read-only and greyed, and the save below skips them.
                    if (formNode.FormState == Designer.Helper.BizFormState.Release)
                    {
                        frm.tbName.ReadOnly = true;
                        frm.tbName.BackColor = Color.Silver;
                        frm.tbCode.ReadOnly = true;
                        frm.tbCode.BackColor = Color.Silver;
                        frm.tbAuthor.ReadOnly = true;
                        frm.tbAuthor.BackColor = Color.Silver;
                        frm.tbDemo.ReadOnly = true;
                        frm.tbDemo.BackColor = Color.Silver;
                    }
                    // The original name is kept so the tree text is rewritten only when the name
                    // really changes.
                    string strOldName = frm.BizName;
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string strName, strCode, strAuthor, strDate, Memo;

                        // Only forms that are not released update their descriptive fields. The
                        // print settings further down are saved for every state.
                        if (formNode.FormState != Designer.Helper.BizFormState.Release)
                        {
                            strName = frm.BizName;
                            strCode = frm.BizCode;
                            strAuthor = frm.BizAuthor;
                            strDate = frm.BizDate;
                            Memo = frm.BizDemo;
                            // Array positions follow what PRC_ENG_FORMDEFINITION_UPDATE expects: 0
                            // oid, 1 name, 2 code, 3 author, 4 creator oid, 5 date, 7 memo. Slot 6
                            // is left null.
                            string[] strNode = new string[8];
                            strNode[0] = formNode.Oid.ToString();
                            strNode[1] = strName;
                            strNode[2] = strCode;
                            strNode[3] = strAuthor;
                            strNode[4] = frm.BizUserOid;
                            strNode[5] = strDate;
                            strNode[7] = Memo;
                            IServer.PRC_ENG_FORMDEFINITION_UPDATE(strNode);
                            // The in-memory NodeInfo is updated too, so later actions see the new
                            // name and code without reloading the tree.
                            formNode.Name = strName;
                            formNode.Code = strCode;
                            // The comparison ignores case, so changing only letter case leaves the
                            // node text as it was. A non-empty version is shown in 【】 after the
                            // name, for example "Order【2】".
                            if (strName.ToLower() != strOldName.ToLower())
                            {
                                if (formNode.Version != null && formNode.Version != "")
                                {
                                    _selFormNode.Text = formNode.Name + "【" + formNode.Version + "】";
                                }
                                else
                                {
                                    _selFormNode.Text = formNode.Name;
                                }
                            }
                            if (tabCtrl.SelectedIndex == 0)
                            {
                                // The status bar shows the tree path of the form, which includes
                                // the new name if it was just changed.
                                toolStripSL1.Text = _selFormNode != null ? "当前打开表单：" + _selFormNode.FullPath : "";
                            }
                        }

                        //保存信息
                        string strPaperType = ((DropDownListItem)frm.BizPaper).IValue == "-1" ? "null" : ((DropDownListItem)frm.BizPaper).IValue;
                        // -1 from the dialog means unset. It becomes the literal text null, so the
                        // column is set to SQL NULL in the update.
                        string strPaperDerection = frm.BizPrintDerection != -1 ? frm.BizPrintDerection.ToString() : "null";
                        string strTopMargin = frm.BizTopMargin >= 0 ? frm.BizTopMargin.ToString() : "null";
                        string strBottomMargin = frm.BizTopMargin >= 0 ? frm.BizBottomMargin.ToString() : "null";
                        string strLeftMargin = frm.BizTopMargin >= 0 ? frm.BizLeftMargin.ToString() : "null";
                        string strRightMargin = frm.BizTopMargin >= 0 ? frm.BizRightMargin.ToString() : "null";
                        // Paper width and height are saved only when the selected paper value is
                        // "41". For any other paper they are set to null.
                        string strWidth = ((DropDownListItem)frm.BizPaper).IValue == "41" ? frm.BizPageWidth.ToString() : "null";
                        string strHeight = ((DropDownListItem)frm.BizPaper).IValue == "41" ? frm.BizPageHeight.ToString() : "null";

                        //执行
                        string strSQL = "update eng_formdefinition set papertype={0},printderection={1},topmargin={2},bottommargin={3},leftmargin={4},rightmargin={5},paperwidth={6},paperheight={7},state={9} where oid={8}";

                        // Argument {8} is the oid and {9} is the STATE read when the dialog
                        // opened, so the state column is written back with its earlier value.
                        strSQL = string.Format(strSQL, strPaperType, strPaperDerection, strTopMargin, strBottomMargin, strLeftMargin, strRightMargin, strWidth, strHeight, formNode.Oid, dtBizForm.Rows[0]["STATE"]);
                        IServer.ExecuteNonQuery(strSQL);
                        // long.Parse(_login) throws on a non-numeric login. By then the update has
                        // already run, and only the log entry and the outer message are affected.
                        IServer.WriteOperatorLog("表单设计器", "", "修改表单", "OID=" + formNode.Oid.ToString(), formNode.Name, long.Parse(_login), _machineIp);
                    }
                }
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message);
            }
        }

        /// <summary>
        /// Builds a print preview for the selected form. A released form takes its HTML from the
        /// preview editor, or from stored initialized data when the source echo flag is set. A form
        /// that is not released requires the preview tab to be active. The form's stored data
        /// object and print settings are then merged into the HTML and written to a temporary file
        /// for the print dialog.
        /// </summary>
        private void ShowPrintView()
        {
            //是否外接Office打印控件
            bool bPrintView = false;

            //为真的话显示Html源码
            bool bEchoHtmlSource = false;

            // Unlike ShowFormProp, this does not check which tab is selected. It relies only on
            // the selected form node.
            if (_selFormNode == null)
            {
                return;
            }

            try
            {
                NodeInfo formNode = (NodeInfo)_selFormNode.Tag;
                TreeNode parentNode = _selFormNode.Parent;
                if (parentNode == null)
                {
                    return;
                }
                NodeInfo parentInfo = (NodeInfo)parentNode.Tag;
                if (parentInfo == null)
                {
                    return;
                }
                if (formNode == null)
                {
                    return;
                }
                if (formNode.NodeType == Designer.Helper.TreeNodeType.Form)
                {
                    //读取HTML数据
                    string strDataSource = null;
                    string strContent = null;
                    string strPrintParam = "";
                    if (formNode.FormState == Designer.Helper.BizFormState.Release)
                    {
                        // With source echo on, the released form's stored initializeddata column
                        // is shown. A missing row, a non-positive oid or a query error is turned
                        // into message text in place of the HTML.
                        if (bEchoHtmlSource)
                        {
                            try
                            {
                                if (formNode.Oid > 0)
                                {
                                    DataTable dt = IServer.ExecuteDataTable(string.Format("select initializeddata from eng_formdefinition where oid = {0}", formNode.Oid));
                                    if (dt.Rows.Count == 0)
                                    {
                                        strDataSource = "找不到表单" + formNode.Oid.ToString() + "。";
                                    }

                                    else
                                    {
                                        strDataSource = dt.Rows[0][0].ToString();
                                    }
                                }
                                else
                                {
                                    strDataSource = "无表单OID。";
                                }
                            }
                            catch (Exception er)
                            {
                                strDataSource = er.Message;
                            }
                        }
                        else
                        {
                            strDataSource = htmlEditorPreView.DocumentHtml;
                        }
                    }
                    else
                    {
                        // Source echo is cleared for forms that are not released, so only a
                        // released form can reach the source dialog that way.
                        bEchoHtmlSource = false;
                        // Tab index 1 of tabContainer is the preview page. Its HTML is the source
                        // for forms that are not released.
                        if (tabContainer.SelectedIndex == 1)
                        {
                            strDataSource = htmlEditorPreView.DocumentHtml;
                        }
                        else
                        {
                            if (bPrintView)
                            {
                                if (tabContainer.SelectedIndex == 0)
                                {
                                    strDataSource = htmlEditor.DocumentHtml;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                // If neither the preview tab nor the external print view applies,
                                // the user is asked to open the preview tab first, and nothing is
                                // printed.
                                MessageBox.Show("请先进入预览Tab页，再进行打印预览。", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                    }


                    if (bPrintView || bEchoHtmlSource)
                    {
                        string TitleText;
                        if (formNode.FormState == Designer.Helper.BizFormState.Release)
                        {
                            // The title of a released form adds its version in 【】.
                            TitleText = string.Format("{0}【{1}】", formNode.Name, formNode.Version);
                        }
                        else
                        {
                            TitleText = formNode.Name;
                        }

                        // The source dialog gets the oid, title, HTML, whether the form is
                        // released, the echo flag, and this form as its owner.
                        Forms.DlgHtmlSource frm = new Designer.Forms.DlgHtmlSource(formNode.Oid, TitleText, strDataSource, formNode.FormState == Designer.Helper.BizFormState.Release, bEchoHtmlSource, this);

                        frm.ShowDialog();
                        if (frm.HasSavedBack)
                        {
                            // _forceReload is raised only for the duration of the simulated tree
                            // double-click that reloads the form. The finally block resets it even
                            // if the reload throws.
                            _forceReload = true;
                            try
                            {
                                //重装载表单
                                this.formTreeView_DoubleClick(null, EventArgs.Empty);
                            }
                            catch (Exception err)
                            {
                                throw err;
                            }
                            finally
                            {
                                _forceReload = false;
                            }
                        }
                        return;
                    }

                    // long.MinValue is the value this code treats as "no form". It returns before
                    // any registry or server work.
                    if (formNode.Oid == long.MinValue || formNode.Oid.ToString().Trim() == "")
                    {
                        System.Windows.Forms.MessageBox.Show("请正确选择表单", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    //检查是否安装监装控间
                    string connectionString = GetRegSubKeyValueString(Microsoft.Win32.Registry.ClassesRoot, "OfficeFramer.FramerControl\\CLSID", "");
                    // A missing registry value comes back as null. It is mapped to "" so the
                    // case-insensitive compare below simply fails instead of throwing.
                    connectionString = connectionString == null ? "" : connectionString;
                    // The default value of the CLSID key under ClassesRoot must equal this fixed
                    // GUID, ignoring case. Otherwise the preview stops and offers a download page.
                    if (string.Compare(connectionString, "{82323931-7060-423B-9D06-AD1700706F1E}", true) != 0)
                    {
                        if (System.Windows.Forms.MessageBox.Show(this, "尚未安装华启 Office 控件，无法打印预览。\r\n现在去下载安装吗？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            try
                            {
                                string url = string.Format("{0}/docxs/cabdemo.aspx", ecoWebRootUrl);
                                // The download page is opened with the shell's default handler.
                                // Any failure to start it is ignored, and the method returns
                                // either way.
                                Process.Start(url);
                            }
                            catch
                            { }
                        }
                        return;
                    }

                    //初始化数据
                    System.Data.DataTable formDefinition = IServer.GetFormFields(formNode.Oid.ToString());
                    if (formDefinition != null && formDefinition.Rows.Count > 0)
                    {
                        norviNia.EForm.Comm.FormExtHost host = new norviNia.EForm.Comm.FormExtHost();
                        // DATAOBJECT must hold a byte array, or the cast throws. It is
                        // deserialized into a FormExtHost, which replaces the empty host created
                        // above.
                        if (formDefinition.Rows[0]["DATAOBJECT"] != System.DBNull.Value)
                        {
                            System.IO.MemoryStream stream = new System.IO.MemoryStream((byte[])formDefinition.Rows[0]["DATAOBJECT"]);

                            string originalString = null;
                            byte[] wBytes = new byte[stream.Length];
                            stream.Read(wBytes, 0, (int)stream.Length);
                            host = host.Deserialize(wBytes, out originalString);
                            stream.Close();
                        }
                        // strPrintParam becomes eight colon-separated fields: paper type,
                        // direction, top, bottom, left and right margins, width and height. Each
                        // DBNull becomes the text null, for example "1:0:10:10:15:15:null:null".
                        if (formDefinition.Rows[0]["papertype"] != System.DBNull.Value)
                        {
                            strPrintParam = formDefinition.Rows[0]["papertype"].ToString();
                        }
                        else
                        {
                            strPrintParam = "null";
                        }
                        if (formDefinition.Rows[0]["printderection"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["printderection"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }
                        if (formDefinition.Rows[0]["topmargin"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["topmargin"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }
                        if (formDefinition.Rows[0]["bottommargin"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["bottommargin"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }
                        if (formDefinition.Rows[0]["leftmargin"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["leftmargin"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }
                        if (formDefinition.Rows[0]["rightmargin"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["rightmargin"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }

                        if (formDefinition.Rows[0]["paperwidth"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["paperwidth"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }

                        if (formDefinition.Rows[0]["paperheight"] != System.DBNull.Value)
                        {
                            strPrintParam = strPrintParam + ":" + formDefinition.Rows[0]["paperheight"].ToString();
                        }
                        else
                        {
                            strPrintParam = strPrintParam + ":null";
                        }


                        //对表单进行初始化
                        norviNia.EForm.Designer.ControlAttribute.GetInitialForm gif = new norviNia.EForm.Designer.ControlAttribute.GetInitialForm();
                        // The selected HTML, the form name and the deserialized host go into
                        // GetInitialFormData, which yields the HTML that is printed.
                        strContent = gif.GetInitialFormData(strDataSource, formDefinition.Rows[0]["NAME"].ToString(), host, true);
                    }


                    // A null result from the archive step is replaced by "", so the temporary file
                    // is always written, even if it is empty.
                    strContent = Common.GetArchivesData(strContent) ?? "";


                    //将初始化的数据写到一临时HTM文件中
                    System.IO.StreamWriter sw = null;
                    // The file name in the temp folder is fixed. Each preview overwrites it
                    // (append is false) and writes UTF-8.
                    string filename = System.IO.Path.GetTempPath().TrimEnd(new char[] { '\\' }) + @"\ecofprintview.htm";
                    sw = new System.IO.StreamWriter(filename, false, System.Text.Encoding.UTF8);
                    sw.Write(strContent);
                    sw.Close();


                    //表单打印预览模块
                    Forms.FormPrint printForm = new Designer.Forms.FormPrint(formNode.Oid, formNode.Name, long.Parse(_login), _machineIp);
                    printForm.FileName = filename;
                    printForm.PrintParam = strPrintParam;
                    // The dialog is modal, so the file stays in place until printing or preview is
                    // finished.
                    printForm.ShowDialog();

                    //删除临时HTM文件
                    try
                    {
                        // Deletion errors, such as the file still being locked, are ignored. The
                        // file is then left in the temp folder.
                        System.IO.File.Delete(filename);
                    }
                    catch
                    { }
                }
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message);
            }
        }

        #region 删除表单
        /// <summary>
        /// Deletes the selected form after the user confirms. The confirmation shows the version in
        /// 【】 when there is one.
        /// </summary>
        private void DelForm()
        {
            try
            {
                if (_selFormNode == null)
                {
                    return;
                }
                TreeNode parentNode = _selFormNode.Parent;
                if (parentNode == null)
                {
                    return;
                }
                // formInfo is not checked for null. A node without a NodeInfo throws at
                // formInfo.Name, and the catch shows the error.
                NodeInfo formInfo = (NodeInfo)_selFormNode.Tag;
                if (MessageBox.Show("确认删除表单：" + formInfo.Name + (formInfo.Version == null || formInfo.Version == "" ? "吗？" : "【" + formInfo.Version + "】吗？"), "确认信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //执行
                    IServer.DelFromFormDef(formInfo.Oid.ToString());

                    // The tree node is removed only after the server delete returns. If the delete
                    // throws, the tree stays unchanged.
                    parentNode.Nodes.Remove(_selFormNode);
                    // The selection and the cached HTML are cleared before the refresh calls, so
                    // the buttons and tabs are refreshed as if no form were selected.
                    _selFormNode = null;
                    _selFormNodeHTML = null;
                    htmlEditor.IsMakingTDSameWidth = false;
                    RefreshButtonState();
                    RefreshTabState();
                    IServer.WriteOperatorLog("表单设计器", "", "删除表单", "OID=" + formInfo.Oid.ToString(), formInfo.Name, long.Parse(_login), _machineIp);
                }
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message);
            }
        }
        #endregion
    
        #region 初始化新发行的表单内容
        /// <summary>
        /// Returns null on success and the exception message on failure. Callers must treat any
        /// non-null result as an error text.
        /// </summary>
        private string IniFormByOid(string oid)
        {
            string formdata = null;
            try
            {
                GetInitialForm gif = new Designer.ControlAttribute.GetInitialForm();
                // Convert.ToInt64 throws on a non-numeric oid. That is caught and returned as the
                // message.
                formdata = gif.GetInitialFormData(Convert.ToInt64(oid));

                IServer.IniFormByOid(oid, formdata);
            }
            catch (Exception er)
            {
                return er.Message;
            }
            return null;
        }
        #endregion

        #region 发布新版本
        /// <summary>
        /// Publishes a new version of a released form. The server creates a new record, its content
        /// is initialized, and a sibling tree node is added for it. Calls on forms that are not
        /// released return at once.
        /// </summary>
        private void NewVersionForm()
        {
            if (_selFormNode == null)
            {
                return;
            }
            NodeInfo formInfo = (NodeInfo)_selFormNode.Tag;
            if (formInfo.FormState != Designer.Helper.BizFormState.Release)
            {
                return;
            }
            try
            {
                string strOldVersion = formInfo.Version;
                // A null version is shown in the dialog as an empty string.
                if (strOldVersion == null)
                {
                    strOldVersion = "";
                }
                Forms.DlgFormVersion dlg = new Designer.Forms.DlgFormVersion();
                dlg.Version = strOldVersion;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    long lngNewOid = IServer.ReleaseForm(formInfo.Oid, formInfo.Name, dlg.Version);

                    // long.MinValue from ReleaseForm means no record was created. The method
                    // returns without a message.
                    if (lngNewOid == long.MinValue)
                    {
                        return;
                    }
                    NodeInfo newNodeInfo = new NodeInfo();
                    newNodeInfo.Name = formInfo.Name;
                    newNodeInfo.FormState = Designer.Helper.BizFormState.Release;
                    newNodeInfo.NodeType = Designer.Helper.TreeNodeType.Form;
                    // The new node takes the version entered in the dialog, and the tree
                    // text uses that same value.
                    newNodeInfo.Version = dlg.Version;
                    newNodeInfo.Code = formInfo.Code;
                    newNodeInfo.Oid = lngNewOid;

                    //执行初始化形式
                    string strReturn = IniFormByOid(lngNewOid.ToString());
                    if (strReturn != null)
                    {
                        Common.MessageShow(strReturn);
                        return;
                    }

                    //更新左侧数颗
                    TreeNode subChildNode = new TreeNode();
                    subChildNode.Text = formInfo.Name + "【" + dlg.Version + "】";
                    subChildNode.Tag = newNodeInfo;
                    // Image indices 2 and 4 are the normal and selected icons used for released
                    // form nodes here.
                    subChildNode.ImageIndex = 2;
                    subChildNode.SelectedImageIndex = 4;
                    // The new version is added under the same parent as the selected form, so it
                    // sits beside the versions already there.
                    _selFormNode.Parent.Nodes.Add(subChildNode);

                    // The preview is rebuilt from the current editor HTML and locked as read-only.
                    htmlEditorPreView.NewDocument(_htmleditor.getECOFPreviewHtml(htmlEditor.DocumentHtml));
                    htmlEditorPreView.ReadOnly = true;
                    RefreshTabState();
                    IServer.WriteOperatorLog("表单设计器", "", "发布新版本", "OID=" + newNodeInfo.Oid.ToString(), newNodeInfo.Name, long.Parse(_login), _machineIp);
                }
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message);
            }
        }
        #endregion

        #region 添加表


        /// <summary>
        /// Adds a business table under the selected catalog node. The configured BizTable prefix is
        /// joined to the name from the dialog and sent to the server in upper case. The name is
        /// also added to the shared table-name cache and then selected and loaded in the tree.
        /// </summary>
        private void AddTable()
        {
            if (tableTreeView.SelectedNode == null)
            {
                return;
            }
            NodeInfo bizTableInfo = (NodeInfo)tableTreeView.SelectedNode.Tag;
            if (bizTableInfo == null)
            {
                return;
            }
            try
            {
                // New tables can only be created under a business catalog node. Any other node
                // type gets an information message.
                if (bizTableInfo.NodeType == Designer.Helper.TreeNodeType.Bussiness)
                {
                    Forms.DlgTableProp dlg = new Designer.Forms.DlgTableProp();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // A missing BizTable setting throws here, before the server insert. For
                        // example, prefix "BIZ_" and name "orders" give "BIZ_orders", which is
                        // stored as "BIZ_ORDERS".
                        string BizTable = Common.Config(this.GetType()).AppSettings.Settings["BizTable"].Value.Trim();
                        string strTableName = BizTable + dlg.TableName.Trim();
                        //执行
                        IServer.InsertBiztable(strTableName.ToUpper(), dlg.TableCNName, bizTableInfo.Oid.ToString());
                        // The cached name table is upserted: a new row is added, or the Chinese
                        // name of an existing row is replaced, so it never holds the same name
                        // twice.
                        if (FormContainer.dtBizTableNames != null)
                        {
                            DataRow[] rows = FormContainer.dtBizTableNames.Select(string.Format("TABLENAME='{0}'", strTableName.ToUpper()));
                            if (rows.Length == 0)
                            {
                                DataRow row = FormContainer.dtBizTableNames.NewRow();
                                row["TABLENAME"] = strTableName.ToUpper();
                                row["CNNAME"] = dlg.TableCNName;
                                FormContainer.dtBizTableNames.Rows.Add(row);
                            }
                            else
                            {
                                rows[0]["CNNAME"] = dlg.TableCNName;
                            }
                        }
                        //刷新右侧业务树
                        bool isLoaded = bizTableInfo.IsLoadedChild;
                        tableTreeView.SelectedNode.Expand();
                        // With children already loaded, a node for the new table is added
                        // directly. The node text keeps the prefix plus the name as typed, not the
                        // upper-cased form.
                        if (isLoaded)
                        {
                            TreeNode subChildNode = new TreeNode();
                            NodeInfo bizTable = new NodeInfo();
                            bizTable.TableName = strTableName;
                            bizTable.Name = dlg.TableCNName;
                            bizTable.NodeType = Designer.Helper.TreeNodeType.Table;
                            subChildNode.Tag = bizTable;
                            subChildNode.Text = strTableName + "【" + dlg.TableCNName + "】";
                            subChildNode.ImageIndex = 7;
                            subChildNode.SelectedImageIndex = 8;
                            int iIndex = tableTreeView.SelectedNode.Nodes.Add(subChildNode);
                            _selTableNode = tableTreeView.SelectedNode.Nodes[iIndex];
                        }
                        else
                        {
                            // Otherwise the new table is looked for among the children present
                            // after Expand, comparing trimmed upper-case names. If none match,
                            // _selTableNode keeps its previous value.
                            foreach (TreeNode node in tableTreeView.SelectedNode.Nodes)
                            {
                                if (((NodeInfo)node.Tag).TableName.ToUpper().Trim() == strTableName.ToUpper().Trim())
                                {
                                    _selTableNode = node;
                                    break;
                                }
                            }
                        }
                        tableTreeView.SelectedNode = _selTableNode;
                        _selTableNode.Expand();
                        // The node that was just selected is loaded through LoadTable, which also
                        // refreshes the tab and table button state.
                        LoadTable();
                        RefreshButtonState();
                        RefreshTabState();
                        IServer.WriteOperatorLog("表单设计器", strTableName, "添加数据表", "", dlg.TableCNName, long.Parse(_login), _machineIp);
                    }
                }
                else
                {
                    MessageBox.Show("只有选择业务树目录,才能进行新增表操作", "表单设计器", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception er)
            {
                string message = er.Message;
                // Oracle ORA-00001 and primary or unique key violation texts, in Chinese and
                // English, are matched in lower case. A hint is then added that table names are
                // globally unique and the clash may be in another category.
                if (message.ToLower().IndexOf("ora-00001") >= 0
                    || message.ToLower().IndexOf("违反了 primary key 约束") >= 0
                    || message.ToLower().IndexOf("violation of primary key constraint") >= 0
                    || message.ToLower().IndexOf("违反了 unique key 约束") >= 0
                    || message.ToLower().IndexOf("violation of unique key constraint") >= 0
                    )
                {
                    message += "\r\n\r\n(请检查是否已经存在同名的数据表)\r\n(数据表名称要求是全局唯一的，同名的数据表可能位于其它分类中)";
                }
                Common.MessageShow(message);
            }
        }

        #endregion

        #region 加载表
        /// <summary>
        /// Loads the selected table node into the table editor, passing its table name, its display
        /// name and the oid of its parent catalog.
        /// </summary>
        private void LoadTable()
        {
            if (_selTableNode == null)
            {
                return;
            }
            NodeInfo bizTableInfo = (NodeInfo)_selTableNode.Tag;
            TreeNode parentNode = _selTableNode.Parent;
            if (bizTableInfo == null)
            {
                return;
            }
            // The parent node is used without a null check. A table node at the tree root throws
            // here.
            NodeInfo bizInfo = (NodeInfo)parentNode.Tag;
            if (bizTableInfo.NodeType == Designer.Helper.TreeNodeType.Table)
            {
                LoadTable(bizTableInfo.TableName, bizTableInfo.Name, bizInfo.Oid.ToString());
                // The first container tab is selected only when at least one tab exists, so an
                // empty tab control is not given index 0.
                if (tabContainer.TabCount > 0)
                {
                    tabContainer.SelectedIndex = 0;
                }
            }
            // The tab state and table button state are refreshed even when the node is not a table
            // and nothing was loaded.
            RefreshTabState();
            RefreshTableButtonState();
        }


        private void LoadTable(string tableNameEn, string tableNameCn, string catalogOid)
        {
            try
            {
                // Any error from the table editor is shown instead of being passed to the caller.
                _tableeditor.iniData(tableNameEn,tableNameCn,catalogOid);
            }
            catch (Exception er)
            {
                Common.MessageShow(er.Message);
            }
        }
        #endregion

        #region 修订修改表单
        /// <summary>
        /// Starts a revision of a released form. The server copies the record, the original is
        /// marked as under revision, and a node for the copy is added and opened in the editor.
        /// Forms that are not released are ignored.
        /// </summary>
        private void ModForm()
        {
            try
            {
                if (_selFormNode == null)
                {
                    return;
                }
                
                NodeInfo formInfo = (NodeInfo)_selFormNode.Tag;
                
                if (formInfo == null)
                {
                    return;
                }
                TreeNode parentNode = _selFormNode.Parent;
                // parentInfo is read from the parent without a null check, so a form node at the
                // root throws into the catch below.
                NodeInfo parentInfo = (NodeInfo)parentNode.Tag;

                if (formInfo.FormState == Designer.Helper.BizFormState.Release)
                {
                    if (MessageBox.Show("确认要修订表单：" + formInfo.Name + (formInfo.Version == null ? "" : "【" + formInfo.Version + "】吗？"), "表单设计器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // RevisionForm returns the oid of the copied record, or long.MinValue when
                        // the copy failed.
                        long lngNewOid = IServer.RevisionForm(formInfo.Oid.ToString());

                        if (lngNewOid == long.MinValue)
                        {
                            Common.MessageShow("启动修订失败，未能复制记录。");
                            return;
                        }

                        //将被修订的版本标记为"修订中"
                        IServer.UPDATEFormDef(Login, formInfo.Oid.ToString());
                        IServer.UPDATEFormDef1(formInfo.Name, formInfo.Version + "修订中");

                        //更新左侧
                        NodeInfo newNodeInfo = formInfo.Clone();
                        newNodeInfo.Version = newNodeInfo.Version + "修订中";
                        // When the form sits directly under a business catalog, the revision node
                        // is nested under the form node itself rather than added beside it.
                        if (formInfo.NodeType == Designer.Helper.TreeNodeType.Form && parentInfo.NodeType == Designer.Helper.TreeNodeType.Bussiness)
                        {
                            parentNode = _selFormNode;
                            SetSameNameNode(_selFormNode);
                        }
                        newNodeInfo.FormState = Designer.Helper.BizFormState.Revision;
                        newNodeInfo.Oid = lngNewOid;
                        TreeNode subChildNode = new TreeNode();                        
                        if (subChildNode.Text.IndexOf(newNodeInfo.Name) < 0)//之前已有同名修订中的文件
                        {
                            // Replace removes the suffix added just above, so version "2" gives
                            // the node text "【2】修订中".
                            subChildNode.Text = "【" + newNodeInfo.Version.Replace("修订中", "") + "】修订中";
                        }
                        else //现阶段首次加入修订中的文件
                        {
                            subChildNode.Text = newNodeInfo.Name+"【" + newNodeInfo.Version.Replace("修订中", "") + "】修订中";
                        }                        
                        subChildNode.Tag = newNodeInfo;
                        // Image index 9 is used for both the normal and selected icon of a
                        // revision node.
                        subChildNode.ImageIndex = 9;
                        subChildNode.SelectedImageIndex = 9;
                        
                        int iIndex = -1;
                        if (parentNode != null)
                        {
                            iIndex = parentNode.Nodes.Add(subChildNode);
                        }
                        if (iIndex >= 0)
                        {
                            // The new node becomes the selected form before LoadForm runs, so the
                            // revision copy is the form that is loaded.
                            _selFormNode = parentNode.Nodes[iIndex];
                            LoadForm();
                            // The editor HTML is stored right after loading, as the baseline for
                            // the revision copy.
                            _selFormNodeHTML = htmlEditor.DocumentHtml;
                            formTreeView.SelectedNode = _selFormNode;
                            htmlEditor.IsMakingTDSameWidth = false;
                            RefreshButtonState();
                            _selFormNode.Expand();
                        }

                        try
                        {
                            // A logging failure is ignored, so it cannot show an error after the
                            // revision has already succeeded.
                            IServer.WriteOperatorLog("表单设计器", "", "修订表单", "OID=" + newNodeInfo.Oid.ToString(), newNodeInfo.Name, long.Parse(_login), _machineIp);
                        }
                        catch
                        { }
                    }
                }
            }
            catch (Exception er)
            {
                string message = er.Message;
                // The same duplicate-key messages as in AddTable are matched. Here the hint says
                // the form may already be under revision.
                if (message.ToLower().IndexOf("ora-00001") >= 0
                    || message.ToLower().IndexOf("违反了 primary key 约束") >= 0
                    || message.ToLower().IndexOf("violation of primary key constraint") >= 0
                    || message.ToLower().IndexOf("违反了 unique key 约束") >= 0
                    || message.ToLower().IndexOf("violation of unique key constraint") >= 0
                    )
                {
                    message += "\r\n\r\n(请检查该表单是否已在修订中)";
                }
                Common.MessageShow(message);
            }
        }
        

        #endregion

        #region 显示表属性
        private void ShowTableProp()
        {
        }
        #endregion
    }
}
