/*
 * Handles several parts of the flow-properties dialog: it moves checked business tables down in
 * their order, manages attachment templates stored on the server under _bizDefOID, formats file
 * sizes, builds a placeholder menu for the subject format, and sorts form items by OrderID. The
 * attachment list box shows each name, with a read-only suffix appended when needed. Every
 * attachment handler strips that suffix before calling ProcessItemInfo.IServer and updates the
 * list entries itself to match. The handlers refuse to work while _bizDefOID still holds
 * Int64.MinValue or Int64.MaxValue, and they show any exception in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using norviNia.EProcess.Common;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.WfProcessModel;
using norviNia.EProcess.Editor.Common;
using CsListItem = norviNia.EProcess.Core.Common.CsListItem;

namespace norviNia.EProcess.Editor.Forms
{
    public partial class DlgFlowProp : Form
    {
        #region Handler
        /// <summary>
        /// Moves each checked business table one place down in InputBizTables and records it in
        /// InputBizTablesChecked. Example: with items A, B, C and A and C checked, C is at the
        /// bottom and stays, bottom becomes 1, B is unchecked, and A at index 0 is reinserted at 1,
        /// giving B, A, C.
        /// </summary>
        private void butBizTableDown_Click(object sender, EventArgs e)
        {
            // Nothing moves unless at least one item is checked; the scan stops at the first
            // checked item.
            bool isHaveChoose = false;
            for (int i = 0; i < cbBizTable.Items.Count; i++)
            {
                if (cbBizTable.GetItemChecked(i))
                {
                    isHaveChoose = true;
                    break;
                }
            }
            if (!isHaveChoose)
            {
                MessageBox.Show("请先选中需下移项。");
                return;
            }

            // Items are walked bottom to top and each checked one is reinserted at i + 1, so a
            // checked item below has already moved before the one above it.
            int bottom = cbBizTable.Items.Count - 1;
            for (int i = cbBizTable.Items.Count - 1; i >= 0; i--)
            {
                if (cbBizTable.GetItemChecked(i))
                {
                    CsListItem item = (CsListItem)cbBizTable.Items[i];
                    // The last item, and checked items directly above it, cannot move further
                    // down, so they are only kept in the checked set.
                    if (i == bottom)//选中最后一个项
                    {
                        bottom--;
                        if (!InputBizTablesChecked.Contains(item.Value.ToString()))
                        {
                            InputBizTablesChecked.Add(item.Value.ToString());
                        }
                    }
                    else
                    {
                        // Removing the value and inserting it at i + 1 swaps it with its lower
                        // neighbour. The index i from the list box is used directly as the
                        // position in InputBizTables.
                        InputBizTables.Remove(item.Value.ToString());
                        InputBizTables.Insert(i + 1, item.Value.ToString());

                        // The Contains test keeps each value only once in InputBizTablesChecked.
                        if (!InputBizTablesChecked.Contains(item.Value.ToString()))
                        {
                            InputBizTablesChecked.Add(item.Value.ToString());
                        }

                    }
                }
            }
            // cbBizTable itself is not changed inside the loop, so its indices and checked states
            // stay those from before the click; the list is redrawn only here, once all moves are
            // done.
            InitBizTableName();

        }
        #endregion

        #region 附件支持

        /// <summary>
        /// Loads the attachment rows for the current business definition and shows each file name.
        /// The list is cleared only when rows come back, so a null DataSet or an empty table leaves
        /// the existing entries as they are. A non-numeric ISREADONLY throws, and the exception
        /// ends up in the message box.
        /// </summary>
        private void InitAttachFiles()
        {
            try
            {
                
                DataSet ds = new DataSet();
                string sqlText = string.Format("select * from ENG_BUSINESSDEFATTACH where bizdefoid={0}",_bizDefOID);

                ds = ProcessItemInfo.IServer.GetDataSet(sqlText);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    lbAttachList.Items.Clear();
                    String fileName = "";
                    bool isReadOnly = false;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                       fileName = dr["FILENAME"].ToString();
                       // Only the value 1 counts as read-only; 0 or any other integer shows the
                       // plain name.
                       isReadOnly = (int.Parse(dr["ISREADONLY"].ToString()) == 1) ? true : false;

                        if (isReadOnly)
                        {
                            // The suffix is the only read-only marker the other handlers see; they
                            // remove it to get the name sent to the server.
                            lbAttachList.Items.Add(fileName + "【只读】");
                        }
                        else
                        {
                            lbAttachList.Items.Add(fileName);
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }

        }

        /// <summary>
        /// 选择要上传的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butSelFile_Click(object sender, EventArgs e)
        {
            // Lets the user pick a file, then fills tbAttachFile with the full path and
            // tbAttachName with the file name minus disallowed characters.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
                // The limit is in kilobytes: with _maxAttachFileLenKB = 2048, files larger than
                // 2,097,152 bytes are refused. The text boxes keep their earlier values in that
                // case, because they are cleared only after this check.
                if (fileInfo.Length > _maxAttachFileLenKB * 1024)
                {
                    MessageBox.Show("文件过大。");
                    return;
                }

                //容器文件名
                tbAttachFile.Text = "";
                tbAttachName.Text = "";
                // Measured on the full path: i <= 0 means there is no dot at all or only a dot at
                // index 0. Both text boxes are already empty when this returns.
                int i = openFileDialog1.FileName.LastIndexOf(".");
                if (i <= 0)
                {
                    MessageBox.Show("文件没有扩展名。");
                    return;
                }



                //本地文件名
                string invalidSet = @"`~!@#$%^&*()-+=|\{}[]:;""'<>,.?/ ";
                string validSet = @"@[]()-_.";//合法字符
                tbAttachFile.Text = openFileDialog1.FileName;
                if (!String.IsNullOrEmpty(openFileDialog1.FileName))
                {
                    // Takes the part after the last backslash; with none, ss is -1 and the whole
                    // string is used. Example: "C:\d\a.txt" has length 10 and its last backslash
                    // at 4, so len is 5 and alias is "a.txt".
                    int ss = openFileDialog1.FileName.LastIndexOf("\\");
                    int len = openFileDialog1.FileName.Length - ss - 1;

                    String alias = openFileDialog1.FileName.Substring(ss + 1, len);
                    String name = "";
                    if (!String.IsNullOrEmpty(alias))
                    {
                        for (int j = 0; j < alias.Length; j++)
                        {
                            char c = alias[j];
                            if ((validSet.IndexOf(c) < 0) && (invalidSet.IndexOf(c) >= 0))
                            {
                                continue;
                            }
                            name += c;
                        }


                    }
                    tbAttachName.Text = name;
                }
            }
        }

        /// <summary>
        /// Uploads the chosen file under the name in tbAttachName together with the read-only flag.
        /// The list entry is added and both boxes are cleared only after AddAttach returns without
        /// throwing.
        /// </summary>
        private void butAttachUp_Click(object sender, EventArgs e)
        {

            try
            {
                // Int64.MinValue and Int64.MaxValue mark a definition that has no id yet, and
                // every attachment handler checks for them first.
                if (_bizDefOID == Int64.MinValue || _bizDefOID == Int64.MaxValue)
                {
                    MessageBox.Show("流程在建立之前不能上传附件模板。", "流程编辑器提示");
                    return;
                }

                string attachname = "";
                if (String.IsNullOrEmpty(tbAttachName.Text) || String.IsNullOrEmpty(tbAttachFile.Text))
                {
                    MessageBox.Show("请选择附件模板文件。", "流程编辑器提示");
                    return;
                }
                attachname = tbAttachName.Text;


                //上传
                byte[] content;

                // The file is read again from its path at upload time. The size check in the
                // file-selection handler applied to the file as it was when it was picked.
                content = File.ReadAllBytes(tbAttachFile.Text);


                // The key stored on the server is the name in tbAttachName, not the local file
                // name.
                ProcessItemInfo.IServer.AddAttach(_bizDefOID, attachname, cbAttachRead.Checked, content,false);


                if (cbAttachRead.Checked)
                {
                    lbAttachList.Items.Add(attachname + "【只读】");
                }
                else
                {
                    lbAttachList.Items.Add(attachname);
                }


                tbAttachName.Text = "";
                tbAttachFile.Text = "";
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }
        }

        /// <summary>
        /// Saves one selected attachment to disk. No selection returns silently and more than one
        /// is refused. The content is fetched before the save dialog opens, and cancelling the
        /// dialog discards it.
        /// </summary>
        private void butAttachDown_Click(object sender, EventArgs e)
        {

            try
            {
                if (_bizDefOID == Int64.MinValue || _bizDefOID == Int64.MaxValue)
                {
                    MessageBox.Show("流程在建立之前不能下载附件模板。", "流程编辑器提示");
                    return;
                }




                if (lbAttachList.SelectedItems.Count == 0)
                {
                    return;
                }
                if (lbAttachList.SelectedItems.Count > 1)
                {
                    MessageBox.Show("下载不允许多选。", "流程编辑器提示");
                    return;
                }

                // SelectedItem gives the display text; Replace removes every occurrence of the
                // suffix to recover the stored name.
                string attachname = lbAttachList.SelectedItem.ToString();
                if (attachname.IndexOf("【只读】") >= 0)
                {
                    attachname = attachname.Replace("【只读】", "");
                }

                byte[] content;
                content = ProcessItemInfo.IServer.GetAttachContent(_bizDefOID, attachname);

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.FileName = attachname;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllBytes(saveFileDialog1.FileName, content);
                }

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Deletes the selected attachments after a Yes answer.
        /// </summary>
        private void butAttachDel_Click(object sender, EventArgs e)
        {

            try
            {
                if (_bizDefOID == Int64.MinValue || _bizDefOID == Int64.MaxValue)
                {
                    MessageBox.Show("流程在建立之前不能操作附件模板。", "流程编辑器提示");
                    return;
                }




                if (lbAttachList.SelectedItems.Count == 0)
                {
                    return;
                }

                if (MessageBox.Show("确认删除选中的附件？", "流程编辑器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }


                List<string> attachNames = new List<string>();
                // The loop runs from last to first so that RemoveAt(i) does not shift indices
                // still to be visited.
                for (int i = lbAttachList.Items.Count - 1; i >= 0; i--)
                {
                    if (lbAttachList.GetSelected(i))
                    {
                        string attachname = lbAttachList.Items[i].ToString();
                        if (attachname.IndexOf("【只读】") >= 0)
                        {
                            attachname = attachname.Replace("【只读】", "");
                        }
                        attachNames.Add(attachname);
                        lbAttachList.Items.RemoveAt(i);
                    }
                }
                
                // All names go to the server in one call, collected bottom to top.
                ProcessItemInfo.IServer.RemoveAttachs(_bizDefOID, attachNames.ToArray());

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// After confirmation, removes every attachment of the definition on the server and empties
        /// the list only if that call did not throw.
        /// </summary>
        private void butAttachClear_Click(object sender, EventArgs e)
        {

            try
            {

                if (_bizDefOID == Int64.MinValue || _bizDefOID == Int64.MaxValue)
                {
                    MessageBox.Show("流程在建立之前不能操作附件模板。", "流程编辑器提示");
                    return;
                }

                if (MessageBox.Show("确认清空附件？", "流程编辑器提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }


                ProcessItemInfo.IServer.RemoveAllAttachs(_bizDefOID);
                lbAttachList.Items.Clear();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }

        }

        /// <summary>
        /// Marks the selected attachments read-only on the server. Entries without the suffix are
        /// removed and reinserted with it at the same index, so their position stays the same.
        /// Entries that already have it are only stripped to get their name.
        /// </summary>
        private void butAttachSetRead_Click(object sender, EventArgs e)
        {
            try
            {
                if (_bizDefOID == Int64.MinValue || _bizDefOID == Int64.MaxValue)
                {
                    MessageBox.Show("流程在建立之前不能操作附件模板。", "流程编辑器提示");
                    return;
                }



                if (lbAttachList.SelectedItems.Count == 0)
                {
                    return;
                }

                List<string> attachNames = new List<string>();
                for (int i = lbAttachList.Items.Count - 1; i >= 0; i--)
                {
                    if (lbAttachList.GetSelected(i))
                    {
                        string attachname = lbAttachList.Items[i].ToString();
                        if (attachname.IndexOf("【只读】") >= 0)
                        {
                            attachname = attachname.Replace("【只读】", "");
                        }
                        else
                        {
                            lbAttachList.Items.RemoveAt(i);
                            lbAttachList.Items.Insert(i, attachname + "【只读】");
                        }
                        attachNames.Add(attachname);
                    }
                }

                // Every selected name is sent with true, including names that were already
                // read-only.
                ProcessItemInfo.IServer.SetAttachsReadOnly(_bizDefOID, attachNames.ToArray(),true);

               

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }
        }
        /// <summary>
        /// Mirror of the read-only handler. A suffixed entry is replaced at the same index by its
        /// plain name, and all selected names are sent with false.
        /// </summary>
        private void butAttachSetWrite_Click(object sender, EventArgs e)
        {
            try
            {

                if (_bizDefOID == Int64.MinValue || _bizDefOID == Int64.MaxValue)
                {
                    MessageBox.Show("流程在建立之前不能操作附件模板。", "流程编辑器提示");
                    return;
                }

                if (lbAttachList.SelectedItems.Count == 0)
                {
                    return;
                }


                List<string> attachNames = new List<string>();
                for (int i = lbAttachList.Items.Count - 1; i >= 0; i--)
                {
                    if (lbAttachList.GetSelected(i))
                    {
                        string attachname = lbAttachList.Items[i].ToString();
                        if (attachname.IndexOf("【只读】") >= 0)
                        {
                            attachname = attachname.Replace("【只读】", "");
                            lbAttachList.Items.RemoveAt(i);
                            lbAttachList.Items.Insert(i, attachname);
                        }


                        attachNames.Add(attachname);
                    }
                }



                ProcessItemInfo.IServer.SetAttachsReadOnly(_bizDefOID, attachNames.ToArray(), false);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "流程编辑器提示");
            }
        }

        #endregion


        /// <summary>
        ///根据文件大小确定显示方式
        /// </summary>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public string FormatFileSizeInKB(long fileSize)
        {
            // Returns bytes below 1024 and otherwise whole kilobytes, truncated. Zero needs its
            // own branch because "#,###" formats 0 as an empty string. Examples: 512 gives "512B",
            // 1536 gives "1KB", and 1,048,576 gives "1,024KB".
            if (fileSize == 0)
            {
                return "0";
            }
            if (fileSize < 1024)
            {
                return string.Format("{0}B", fileSize.ToString("#,###"));
            }
            else
            {
                long fileSizeInKB = fileSize / 1024;
                return string.Format("{0}KB", fileSizeInKB.ToString("#,###"));
            }
        }
        public string FormatFileSizeInMB(long fileSize)
        {
            // Below 1,048,576 bytes this delegates to the kilobyte formatter; otherwise it shows
            // truncated whole megabytes, e.g. 5,500,000 gives 5 and "5MB".
            if (fileSize < 1048576)
            {
                return FormatFileSizeInKB(fileSize);
            }
            else
            {
                long fileSizeInMB = fileSize / 1048576;
                return string.Format("{0}MB", fileSizeInMB.ToString("#,###"));
            }
        }
        #region 流程标题格式设置
        /// <summary>
        /// Rebuilds the context menu each time: four fixed placeholders, plus one submenu per
        /// business table listing its columns with isbuildincol=0. If the server call fails, no
        /// further tables are added, but the menu still opens with the entries added before the
        /// failure.
        /// </summary>
        private void btnAppendFmt_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Items.Clear();
            ToolStripMenuItem mi = new ToolStripMenuItem();
            mi.Text = "工作主题";
            mi.Tag = "{SUBJECT}";
            mi.Click += new EventHandler(mi_subjectFormat_Click);
            contextMenuStrip1.Items.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Text = "业务名称";
            mi.Tag = "{BIZNAME}";
            mi.Click += new EventHandler(mi_subjectFormat_Click);
            contextMenuStrip1.Items.Add(mi);
            mi = new ToolStripMenuItem();
            mi.Text = "业务别名";
            mi.Tag = "{BIZALIAS}";
            mi.Click += new EventHandler(mi_subjectFormat_Click);
            contextMenuStrip1.Items.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Text = "流程版本";
            mi.Tag = "{BIZVER}";
            mi.Click += new EventHandler(mi_subjectFormat_Click);
            contextMenuStrip1.Items.Add(mi);
            try
            {
                foreach (CsListItem item in cbBizTable.Items)
                {
                    mi = new ToolStripMenuItem();
                    mi.Text = string.Format("【{0}】", item.Name);

                    DataSet ds = ProcessItemInfo.IServer.getBizColDic(item.Value.ToString());
                    DataView dv = ds.Tables[0].DefaultView;
                    dv.RowFilter = "isbuildincol=0";
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Column names are upper-cased in the tag, while the menu text uses the
                        // CNNAME value as it is.
                        string col = dv[i]["COLUMNNAME"].ToString().ToUpper();
                        string colAlias = dv[i]["CNNAME"].ToString();
                        ToolStripMenuItem subItem = new ToolStripMenuItem();
                        subItem.Text = colAlias;
                        // The doubled braces produce literal braces: table value "T1" and column
                        // "amount" give "{T1.AMOUNT}".
                        subItem.Tag = String.Format("{{{0}.{1}}}", item.Value, col);
                        subItem.Click += new EventHandler(mi_subjectFormat_Click);
                        mi.DropDownItems.Add(subItem);
                    }
                    contextMenuStrip1.Items.Add(mi);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show("获取对应业务表的数据项失败：\r\n" + ex.Message, "流程编辑器提示");
            }
            contextMenuStrip1.Show(btnAppendFmt, 2, 22);
        }

        /// <summary>
        /// Appends the clicked item's Tag to the end of the subject format text, not at the caret.
        /// The table parent items have no Tag, so clicking them adds nothing.
        /// </summary>
        void mi_subjectFormat_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            if (mi.Tag != null)
            {
                txtSubjectFormat.Text += mi.Tag.ToString();
            }
        }
        #endregion


        #region  按orderid排序
        /// <summary>
        /// Comparison for sorting by OrderID in ascending order; the sign of the difference
        /// decides. Example: OrderIDs 3 and 7 give -4, so the item with 3 comes first.
        /// </summary>
        private static int ProcessFormItemComparer(ProcessFormItem o1, ProcessFormItem o2)
        {
            return o1.OrderID - o2.OrderID;
        }
        /// <summary>
        /// Same OrderID ordering for ProcessXFormItem.
        /// </summary>
        private static int XFormItemComparer(ProcessXFormItem o1, ProcessXFormItem o2)
        {
            return o1.OrderID - o2.OrderID;
        }
        #endregion
    }
}
