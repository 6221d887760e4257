/*
 * These partial MainForm commands edit the form being designed through mshtml. They read
 * this.htmlEditor.Document, the binding list _htmleditor._extHost.CtrlDataSourceList and the
 * domain list _extHost.DomainList. The text-value commands run in two passes. The first pass fills
 * controls found through bindings or domains and records their IDs, and the second sweeps every
 * text INPUT and TEXTAREA while skipping the recorded IDs. autoSetCtrlDomains compares bound
 * fields' Chinese names with the prepared domain names and writes each match through
 * resetCtrlDomain. The table-border commands take the border kind from the clicked menu item's
 * Name and its style from its Tag, then pass each cell to setElementBorders. Exceptions inside the
 * try blocks are reported through Common.MessageShow and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using mshtml;
using norviNia.EForm.Designer.Helper;
using norviNia.EForm.Comm;

namespace norviNia.EForm.Designer
{
    /// <summary>
    /// 主窗体类
    /// </summary>
    public partial class MainForm
    {
        #region 文本框控件操作

        /// <summary>
        /// 设置所有输入框的文本值为中文名称
        /// </summary>
        private void setAllTxtCtrlValToCNNames()
        {
            try
            {
                // The binding list is read from _extHost, so without an editor or host the command
                // returns before any prompt is shown.
                if (this._htmleditor == null || this._htmleditor._extHost == null)
                {
                    return;
                }
                DialogResult result = MessageBox.Show(this, "所有输入框的文本值将被置为各自的中文名称，继续吗？\r\n(注：没有设置中文名称的输入框的值将被置为空白)", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // The box offers only Yes and No, so any answer except No goes on to change the
                // document.
                if (result == DialogResult.No)
                {
                    return;
                }

                IHTMLElement el;
                //记录已处理的控件ID
                List<string> lstAllreadySetIDs = new List<string>();

                //先根据字段绑定设置
                foreach (CtrlDataSourceItem item in this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList)
                {
                    // A binding with no HTML control ID cannot be found in the document, so it
                    // cannot be filled.
                    if (string.IsNullOrEmpty(item.HtmlControlID))
                    {
                        continue;
                    }
                    // getElementById returns null when no element has this ID, for example after a
                    // bound control was deleted from the page; the check below skips such stale
                    // bindings.
                    el = (IHTMLElement)((DispHTMLDocument)(this.htmlEditor.Document)).getElementById(item.HtmlControlID);
                    if (el == null || el.tagName == null)
                    {
                        continue;
                    }
                    // Tag and type names are upper-cased, so the comparison does not depend on how
                    // mshtml cases them.
                    if (el.tagName.ToUpper() == "TEXTAREA")//文本域
                    {
                        // The ID is recorded only for the two text kinds. A bound SELECT or
                        // checkbox is not recorded, but the sweep below never touches those kinds
                        // anyway.
                        lstAllreadySetIDs.Add(item.HtmlControlID);
                        // A TEXTAREA shows its content through innerText, while a text INPUT uses
                        // value. Appending "" turns a null FieldCNName into an empty string.
                        el.innerText = item.FieldCNName + "";
                    }
                    else if (el.tagName.ToUpper() == "INPUT" && ((IHTMLInputElement)el).type != null && ((IHTMLInputElement)el).type.ToUpper() == "TEXT")//文本输入框
                    {
                        lstAllreadySetIDs.Add(item.HtmlControlID);
                        ((IHTMLInputElement)el).value = item.FieldCNName + "";
                    }
                }

                // Second pass: it visits every INPUT in the document, including those with no
                // binding.
                IHTMLElementCollection ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("INPUT");
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        IHTMLInputElement iel = (IHTMLInputElement)el;
                        // Checkboxes, hidden fields, buttons and any input with no type are left
                        // untouched; only type "text" is filled.
                        if (iel.type == null || iel.type.ToUpper() != "TEXT")//跳过非文本输入框
                        {
                            continue;
                        }
                        // An element with no id can never be in the list, so it always gets its
                        // ControlDesc value.
                        if (!string.IsNullOrEmpty(el.id) && lstAllreadySetIDs.Contains(el.id))
                        {
                            continue;
                        }
                        object obj = el.getAttribute("ControlDesc", 0);
                        // When the ControlDesc attribute is missing, getAttribute gives null and
                        // the field is blanked, which is the "no Chinese name means blank" case
                        // the prompt warns about.
                        iel.value = (obj == null ? "" : obj.ToString());
                    }
                }

                // TEXTAREA elements have no type attribute, so this pass needs no type filter and
                // applies only the ID skip.
                ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("TEXTAREA");//文本域
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(el.id) && lstAllreadySetIDs.Contains(el.id))
                        {
                            continue;
                        }
                        object obj = el.getAttribute("ControlDesc", 0);
                        el.innerText = (obj == null ? "" : obj.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// 设置所有输入框的文本值为域名称
        /// </summary>
        private void setAllTxtCtrlValToDomainNames()
        {
            try
            {
                // Same host requirement as the Chinese-name command, because the domain list is
                // read from _extHost.
                if (this._htmleditor == null || this._htmleditor._extHost == null)
                {
                    return;
                }
                DialogResult result = MessageBox.Show(this, "所有输入框的文本值将被置为各自的域名称，继续吗？\r\n(注：没有设置域名的输入框的值将被置为空白)", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }

                IHTMLElement el;
                //记录已处理的控件ID
                List<string> lstAllreadySetIDs = new List<string>();

                //先根据域设置
                foreach (DomainItem domain in this._htmleditor._extHost.DomainList.DomainInfoList)
                {
                    // The keys of ControlInfoList are HTML control IDs. If one ID appears under
                    // several domains, the domain visited last writes the final text, and the ID
                    // is simply added to the list again.
                    foreach (string id in domain.ControlInfoList.Keys)
                    {
                        el = (IHTMLElement)((DispHTMLDocument)(this.htmlEditor.Document)).getElementById(id);
                        if (el == null || el.tagName == null)
                        {
                            continue;
                        }
                        if (el.tagName.ToUpper() == "TEXTAREA")//文本域
                        {
                            lstAllreadySetIDs.Add(id);
                            // An unnamed domain (null Name) yields an empty string here rather
                            // than an exception.
                            el.innerText = domain.Name + "";
                        }
                        else if (el.tagName.ToUpper() == "INPUT" && ((IHTMLInputElement)el).type != null && ((IHTMLInputElement)el).type.ToUpper() == "TEXT")//文本输入框
                        {
                            lstAllreadySetIDs.Add(id);
                            ((IHTMLInputElement)el).value = domain.Name + "";
                        }
                    }
                }

                IHTMLElementCollection ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("INPUT");
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        IHTMLInputElement iel = (IHTMLInputElement)el;
                        if (iel.type == null || iel.type.ToUpper() != "TEXT")//跳过非文本输入框
                        {
                            continue;
                        }
                        // Controls that belong to no domain are blanked, not given a description,
                        // unlike the Chinese-name variant.
                        if (!string.IsNullOrEmpty(el.id) && lstAllreadySetIDs.Contains(el.id))
                        {
                            continue;
                        }
                        iel.value = "";
                    }
                }

                ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("TEXTAREA");//文本域
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(el.id) && lstAllreadySetIDs.Contains(el.id))
                        {
                            continue;
                        }
                        el.innerText = "";
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// 清除所有输入框的文本
        /// </summary>
        private void clearAllTxtCtrlVals()
        {
            try
            {
                // Only the document is used, so unlike the two commands above, no _extHost check
                // is needed before the prompt.
                DialogResult result = MessageBox.Show(this, "所有输入框的文本值将被清除，继续吗？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }

                IHTMLElement el;
                // Clears every text INPUT and every TEXTAREA, whether or not it is bound or
                // belongs to a domain.
                IHTMLElementCollection ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("INPUT");
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        IHTMLInputElement iel = (IHTMLInputElement)el;
                        if (iel.type == null || iel.type.ToUpper() != "TEXT")//跳过非文本输入框
                        {
                            continue;
                        }
                        iel.value = "";
                    }
                }

                ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("TEXTAREA");//文本域
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        el.innerText = "";
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        #endregion

        #region 控件域操作

        /// <summary>
        /// 自动根据绑定设置自动匹配并设置绑定了数据字段的控件的域
        /// </summary>
        private void autoSetCtrlDomains()
        {
            // Declared outside the try so the catch can still report how many controls were
            // changed before the failure.
            int gotCount = 0;
            try
            {
                if (this._htmleditor == null || this._htmleditor._extHost == null)
                {
                    return;
                }
                // Matching needs candidate names, so the command stops early with a message when
                // no domain names have been prepared.
                if (this._htmleditor._extHost.DomainList.PrepDomainNameList.Count == 0)
                {
                    Common.MessageShow("未找到可用域名。请打开表单设计属性添加域名。");
                    return;
                }
                if (this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList.Count == 0)
                {
                    Common.MessageShow("未找到任何数据绑定设置。");
                    return;
                }
                DialogResult result = MessageBox.Show(this, "将要自动设置已绑定了数据字段的控件的域名。\r\n系统将把已绑定的字段的中文名称与已添加的域名称进行比对匹配。\r\n继续吗？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }

                DataTable dt = null;
                // The table of field metadata is loaded only when bindings name tables. Without
                // it, tbcnname and colcnname stay empty and only the binding's own FieldCNName is
                // used for matching.
                if (this._htmleditor._extHost.CtrlDataSourceList.TableNameList.Count > 0)
                {
                    dt = getUsedDataTableAndColInfos();
                    if (dt == null)
                    {
                        // A null result ends the command quietly. An empty table ends it with a
                        // warning.
                        return;
                    }
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("获取数据源字段信息失败：\r\n未找到数据源字段。", "表单设计器提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                string msg = "";

                IHTMLElement el;
                HtmlControlType controlType;
                bool isGetType;
                bool isGotSame;
                string cnname, tbname, colname, tbcnname, colcnname;
                DataRow[] rows;
                foreach (CtrlDataSourceItem item in this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList)
                {
                    if (string.IsNullOrEmpty(item.HtmlControlID))
                    {
                        continue;
                    }
                    el = (IHTMLElement)((DispHTMLDocument)(this.htmlEditor.Document)).getElementById(item.HtmlControlID);
                    if (el == null || el.tagName == null)
                    {
                        continue;
                    }
                    // Text is only a starting value. isGetType decides whether the element is a
                    // kind this command handles: SELECT maps to Select, TEXTAREA to Memo, text
                    // INPUT to Text and checkbox INPUT to CheckBox, and every other kind is
                    // skipped.
                    controlType = HtmlControlType.Text;
                    isGetType = false;
                    if (el.tagName.ToUpper() == "SELECT")
                    {
                        controlType = HtmlControlType.Select;
                        isGetType = true;
                    }
                    else if (el.tagName.ToUpper() == "TEXTAREA")
                    {
                        controlType = HtmlControlType.Memo;
                        isGetType = true;
                    }
                    else if (el.tagName.ToUpper() == "INPUT" && ((IHTMLInputElement)el).type != null)
                    {
                        if (((IHTMLInputElement)el).type.ToUpper() == "TEXT")
                        {
                            controlType = HtmlControlType.Text;
                            isGetType = true;
                        }
                        else if (((IHTMLInputElement)el).type.ToUpper() == "CHECKBOX")
                        {
                            controlType = HtmlControlType.CheckBox;
                            isGetType = true;
                        }
                    }
                    if (!isGetType)
                    {
                        continue;
                    }

                    cnname = item.FieldCNName + "";
                    // Table and field names are upper-cased before the lookup.
                    tbname = (item.TableName == null ? "" : item.TableName.ToUpper());
                    colname = (item.FieldName == null ? "" : item.FieldName.ToUpper());
                    // A qualified field name keeps only the part after its first dot. For example,
                    // "orders.amount" becomes "ORDERS.AMOUNT" and then "AMOUNT", and "A.B.C"
                    // becomes "B". A leading dot (index 0) is not split.
                    if (colname.IndexOf(".") > 0)
                    {
                        colname = colname.Split('.')[1];
                    }

                    tbcnname = "";
                    colcnname = "";
                    if (dt != null)
                    {
                        // Single quotes are doubled so that a name containing a quote still forms
                        // a valid DataTable.Select filter. Whether the match ignores case follows
                        // dt.CaseSensitive.
                        rows = dt.Select(string.Format("tbname='{0}' and colname='{1}'", tbname.Replace("'", "''"), colname.Replace("'", "''")));
                        if (rows.Length > 0)
                        {
                            // Only the first matching row is used if the metadata holds
                            // duplicates.
                            tbcnname = rows[0]["tbcnname"].ToString();
                            colcnname = rows[0]["colcnname"].ToString();
                        }
                    }

                    //开始匹配
                    foreach (string domName in this._htmleditor._extHost.DomainList.PrepDomainNameList)
                    {
                        // Each domain name is tested with up to three rules in order, all ignoring
                        // case. The first rule compares the whole domain name with "table CN
                        // name.column CN name"; for example, domain "Order.Amount" matches
                        // tbcnname "Order" with colcnname "Amount".
                        isGotSame = false;
                        if (tbcnname != "" && colcnname != "" && domName.ToUpper() == string.Format("{0}.{1}", tbcnname.ToUpper(), colcnname.ToUpper()))
                        {
                            isGotSame = true;
                        }
                        // Second rule: the part of the domain name after its dot (or the whole
                        // name when it has no dot) is compared with the column's Chinese name. For
                        // example, domain "Order.Amount" matches colcnname "Amount" even when the
                        // table names differ.
                        if (!isGotSame && colcnname != "")
                        {
                            string domTmp = domName;
                            if (domTmp.IndexOf(".") > 0)
                            {
                                domTmp = domTmp.Split('.')[1];
                            }
                            isGotSame = (domTmp.ToUpper() == colcnname.ToUpper());
                        }
                        // Third rule: the domain name is compared with the binding's FieldCNName.
                        // If that fails and only the Chinese name is qualified, the domain name is
                        // compared with the part of the Chinese name after its dot.
                        if (!isGotSame && cnname != "")
                        {
                            isGotSame = (domName.ToUpper() == cnname.ToUpper());
                            if (!isGotSame && domName.IndexOf(".") < 0 && cnname.IndexOf(".") > 0)
                            {
                                isGotSame = (domName.ToUpper() == cnname.Split('.')[1].ToUpper());
                            }
                        }
                        //匹配一个即继续下一个控件
                        if (isGotSame)
                        {
                            // The break below means the first matching domain in
                            // PrepDomainNameList wins, so the order of that list decides ties.
                            resetCtrlDomain(el, controlType, domName);

                            // Entries are laid out two per line: a line break goes in before the
                            // 3rd, 5th and later entries, when gotCount is 2, 4 and so on.
                            if (gotCount > 0 && gotCount % 2 == 0)
                            {
                                msg += "\r\n";
                            }
                            // Only the first 40 matches are described in the message, but gotCount
                            // keeps counting all of them.
                            if (gotCount < 40)
                            {
                                // When the binding has no Chinese name, the control's ID is shown
                                // instead.
                                msg += string.Format("控件【{0}】->域【{1}】 ", (cnname == "" ? item.HtmlControlID : cnname), domName);
                            }
                            else if (msg.EndsWith("..."))
                            {
                                msg += "...等等";
                            }
                            gotCount++;

                            break;
                        }
                    }
                }

                string s = string.Format("共有 {0} 个控件的域名已被设置或更改", gotCount);
                if (gotCount > 0)
                {
                    s += "：\r\n" + msg + "\r\n请确认。";
                }
                else
                {
                    s += "。";
                }

                Common.MessageShow(s);
            }
            catch (Exception ex)
            {
                // Changes already made by resetCtrlDomain are not rolled back, so the error
                // message also reports how many controls were changed.
                string s = "出现错误：" + ex.Message;
                if (gotCount > 0)
                {
                    s += string.Format("\r\n(但 {0} 个控件的域名已被设置或更改)", gotCount);
                }
                Common.MessageShow(s);
            }
        }

        /// <summary>
        /// 自动将字段名称填入与已绑定了数据字段的控件对应的左侧单元格
        /// </summary>
        private void autoAppendCtrlFieldNameToLeftTD()
        {
            try
            {
                if (this._htmleditor == null || this._htmleditor._extHost == null)
                {
                    return;
                }
                // Both bindings and table names are required here, because the label text is
                // looked up in the field metadata table.
                if (this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList.Count == 0 || this._htmleditor._extHost.CtrlDataSourceList.TableNameList.Count == 0)
                {
                    Common.MessageShow("未找到任何数据绑定设置。");
                    return;
                }

                DataTable dt = getUsedDataTableAndColInfos();
                if (dt == null)
                {
                    return;
                }
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("获取数据源字段信息失败：\r\n未找到数据源字段。", "表单设计器提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result = MessageBox.Show(this, "将要把已绑定了数据字段的控件对应的字段名称自动填入其左侧的单元格中(如果其位于表格中的话)，并将单元格设置为靠右对齐。\r\n继续吗？\r\n(提示：按住 Ctrl 键将会填入冒号；按住 Shift 键将先清除单元格文本)", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                // Control.ModifierKeys is read after the confirmation box closes, so it reflects
                // the keys held when the user answered. Ctrl alone means append a colon, and Shift
                // alone means replace the text.
                bool isOrderSet = (Control.ModifierKeys == Keys.Control);
                bool isReplace = (Control.ModifierKeys == Keys.Shift);
                // With both Ctrl and Shift held, the exact-equality checks above fail, so both
                // flags are set here instead.
                if ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0)
                {
                    isOrderSet = true;
                    isReplace = true;
                }

                IHTMLElement el;
                IHTMLTableRow tr;
                IHTMLTableCell td;
                string tbname, colname, cnname;
                DataRow[] rows;
                foreach (CtrlDataSourceItem item in this._htmleditor._extHost.CtrlDataSourceList.CtrlDbSourceList)
                {
                    if (string.IsNullOrEmpty(item.HtmlControlID))
                    {
                        continue;
                    }
                    // Without a table and field name there is nothing to look up, so the binding
                    // is skipped.
                    if (string.IsNullOrEmpty(item.TableName) || string.IsNullOrEmpty(item.FieldName))
                    {
                        continue;
                    }
                    el = (IHTMLElement)((DispHTMLDocument)(this.htmlEditor.Document)).getElementById(item.HtmlControlID);
                    // Only a control that sits directly inside a TD is handled. A control wrapped
                    // in another element, or placed outside a table, is skipped.
                    if (el == null || el.parentElement == null || el.parentElement.tagName == null)
                    {
                        continue;
                    }
                    if (el.parentElement.tagName.ToUpper() != "TD")
                    {
                        continue;
                    }
                    td = (IHTMLTableCell)el.parentElement;
                    // cellIndex 0 is the first cell of its row, so there is no cell to its left to
                    // take the label.
                    if (td.cellIndex < 1)
                    {
                        continue;
                    }
                    try
                    {
                        // The left cell is the previous entry in the row's cells collection. The
                        // inner try makes a failed cast skip only this control instead of ending
                        // the whole command.
                        tr = (IHTMLTableRow)((IHTMLElement)td).parentElement;
                        el = (IHTMLElement)tr.cells.item(td.cellIndex - 1, 0);
                        td = (IHTMLTableCell)el;
                    }
                    catch
                    {
                        continue;
                    }
                    // Right alignment is set as soon as the left cell is found, before any name is
                    // chosen.
                    td.align = "right";

                    tbname = item.TableName.ToUpper();
                    colname = item.FieldName.ToUpper();
                    if (colname.IndexOf(".") > 0)
                    {
                        colname = colname.Split('.')[1];
                    }
                    cnname = "";
                    rows = dt.Select(string.Format("tbname='{0}' and colname='{1}'", tbname.Replace("'", "''"), colname.Replace("'", "''")));
                    if (rows.Length > 0)
                    {
                        cnname = rows[0]["colcnname"].ToString();
                    }
                    // When no metadata row gives a Chinese name, the upper-cased FieldName is
                    // used. Unlike the lookup key, it keeps any table prefix, so "orders.amount"
                    // becomes "ORDERS.AMOUNT".
                    if (cnname == "")
                    {
                        cnname = item.FieldName.ToUpper();
                    }
                    if (isOrderSet)
                    {
                        // The full-width colon is used, matching the Chinese labels.
                        cnname += "：";
                    }
                    if (isReplace)
                    {
                        el.innerText = cnname;
                    }
                    else
                    {
                        // Appending keeps any text already in the cell, so running the command
                        // again without Shift adds the name a second time.
                        el.innerText = el.innerText + cnname;
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// 重设控件域
        /// </summary>
        /// <param name="el"></param>
        /// <param name="controlType"></param>
        /// <param name="domainName"></param>
        private void resetCtrlDomain(IHTMLElement el, HtmlControlType controlType, string domainName)
        {
            // Appending "" makes a null domain name empty, and trimming makes a blank name count
            // as clearing.
            domainName = domainName + "";
            domainName = domainName.Trim();
            if (domainName == "")//清除
            {
                // Domains to delete are collected first and removed after the loop, so
                // DomainInfoList is not changed while it is being enumerated. Any domain left with
                // no controls is dropped, including one that was already empty.
                List<DomainItem> delList = new List<DomainItem>();
                foreach (DomainItem item in this._htmleditor._extHost.DomainList.DomainInfoList)
                {
                    if (item.ControlInfoList.ContainsKey(el.id))
                    {
                        item.ControlInfoList.Remove(el.id);
                    }
                    if (item.ControlInfoList.Count == 0)
                    {
                        delList.Add(item);
                    }
                }
                foreach (DomainItem item in delList)
                {
                    this._htmleditor._extHost.DomainList.DomainInfoList.Remove(item);
                }
                return;
            }

            //设置新的
            bool isEd = false;
            // Only the first domain that holds this control ID is looked at. If its trimmed name
            // already equals the new one (ignoring case), nothing changes; otherwise the control
            // is moved to the new name through SetDomain.
            foreach (DomainItem item in this._htmleditor._extHost.DomainList.DomainInfoList)
            {
                if (item.ControlInfoList.ContainsKey(el.id))
                {
                    if (item.Name.Trim().ToUpper() != domainName.ToUpper())
                    {
                        item.ControlInfoList.Remove(el.id);
                        this._htmleditor._extHost.DomainList.SetDomain(domainName, el.id, controlType);
                    }
                    isEd = true;
                    break;
                }
            }
            // A control that belongs to no domain yet is added under the new name.
            if (!isEd)
            {
                this._htmleditor._extHost.DomainList.SetDomain(domainName, el.id, controlType);
            }
        }
        #endregion

        #region HTML操作
        /// <summary>
        /// 设置所有电子表单应用的输入框风格
        /// </summary>
        /// <param name="borderStyle"></param>
        private void setAllTxtCtrlBorders(string borderStyle)
        {
            // Every text INPUT and every TEXTAREA gets the same border style from
            // FormAttribute.setTextCtrlBorders. There is no confirmation and no check of binding.
            try
            {
                IHTMLElement el;
                IHTMLElementCollection ctls;
                ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("INPUT");
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        IHTMLInputElement iel = (IHTMLInputElement)el;
                        if (iel.type == null || iel.type.ToUpper() != "TEXT")//跳过非文本输入框
                        {
                            continue;
                        }
                        Designer.ControlAttribute.FormAttribute.setTextCtrlBorders(el.style, borderStyle);
                    }
                }

                ctls = (IHTMLElementCollection)((DispHTMLDocument)(this.htmlEditor.Document)).all.tags("TEXTAREA");//文本域
                if (ctls != null)
                {
                    for (int i = 0; i < ctls.length; i++)
                    {
                        el = (IHTMLElement)ctls.item(i, 0);
                        if (el == null)
                        {
                            continue;
                        }
                        Designer.ControlAttribute.FormAttribute.setTextCtrlBorders(el.style, borderStyle);
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// ECO表格补丁设置单元格边框
        /// </summary>
        /// <param name="miItem">菜单</param>
        /// <param name="borderWidth">宽度</param>
        private void setAllTDBordersInHtmlTable(ToolStripItem miItem, int borderWidth)
        {
            try
            {
                // The target is the table that contains the currently selected element
                // _ctrlobject. With no enclosing table, nothing happens.
                IHTMLElement tbEle = Common.getParentHtmlTable(this._ctrlobject);
                if (tbEle == null)
                {
                    return;
                }
                string mitmp = miItem.Name;
                // The border kind is the second underscore-separated part of the menu item's Name,
                // so a name such as "mi_Left" gives Left and later parts are ignored. A part that
                // is not an ECOHtmlElementBorderIndex name makes Enum.Parse throw, and the catch
                // below reports it.
                string[] arr = mitmp.Split('_');
                if (arr.Length < 2)
                {
                    return;
                }
                ECOHtmlElementBorderIndex witch = (ECOHtmlElementBorderIndex)Enum.Parse(typeof(ECOHtmlElementBorderIndex), arr[1]);
                if (witch == ECOHtmlElementBorderIndex.RemoveAll)
                {
                    DialogResult result = MessageBox.Show(this, "确定要将当前表格的所有单元格的边框设置移除吗（即置为未设置状态）？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // The Tag supplies the border style in lower case. A menu item with no Tag passes
                // an empty style.
                string borderStyle = (miItem.Tag == null ? "" : miItem.Tag.ToString().ToLower());
                int i, j;
                IHTMLTableRow tr;
                var tb = (HTMLTable)tbEle;
                IHTMLElement el;
                // A cell that spans rows belongs to a single row's cells collection, so every cell
                // is visited exactly once.
                for (i = 0; i < tb.rows.length; i++)
                {
                    tr = (IHTMLTableRow)tb.rows.item(i, 0);
                    for (j = 0; j < tr.cells.length; j++)
                    {
                        el = (IHTMLElement)tr.cells.item(j, 0);
                        setElementBorders(el, witch, borderStyle, borderWidth);
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// ECO表格补丁设置列左侧或右侧单元格边框
        /// </summary>
        /// <param name="miItem">菜单</param>
        /// <param name="witch">左或右</param>
        /// <param name="borderWidth">宽度</param>
        private void setLeftOrRightTDBordersInHtmlTable(ToolStripItem miItem, ECOHtmlElementBorderIndex witch, int borderWidth)
        {
            try
            {
                IHTMLElement tbEle = Common.getParentHtmlTable(this._ctrlobject);
                if (tbEle == null)
                {
                    return;
                }
                string borderStyle = (miItem.Tag == null ? "" : miItem.Tag.ToString().ToLower());
                var tb = (HTMLTable)tbEle;
                IHTMLTableRow tr;
                IHTMLElement el;
                // The counter is advanced inside the loop. When the edge cell spans rows, the rows
                // it covers are skipped, because in those rows the first or last cell in the
                // collection is not at the table's edge. For example, a left cell with rowSpan 3
                // on row 0 moves i to 3.
                for (int i = 0; i < tb.rows.length; )
                {
                    tr = (IHTMLTableRow)tb.rows.item(i, 0);
                    el = null;
                    if (witch == ECOHtmlElementBorderIndex.Left)
                    {
                        el = (IHTMLElement)tr.cells.item(0, 0);
                    }
                    else if (witch == ECOHtmlElementBorderIndex.Right)
                    {
                        el = (IHTMLElement)tr.cells.item(tr.cells.length - 1, 0);
                    }
                    // Values of witch other than Left and Right leave el null, so the loop just
                    // steps one row at a time and changes nothing.
                    if (el != null)
                    {
                        setElementBorders(el, witch, borderStyle, borderWidth);
                        if (((HTMLTableCell)el).rowSpan > 1)
                        {
                            i += ((HTMLTableCell)el).rowSpan;
                        }
                        else
                        {
                            i += 1;
                        }
                    }
                    else
                    {
                        i += 1;
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// ECO表格补丁设置行单元格边框
        /// </summary>
        /// <param name="miItem">菜单</param>
        /// <param name="borderWidth">宽度</param>
        private void setAllTDBordersInTR(ToolStripItem miItem, int borderWidth)
        {
            try
            {
                IHTMLElement el = this._ctrlobject;
                if (el == null || el.parentElement == null)
                {
                    return;
                }
                // _ctrlobject may be the cell itself or an element directly inside a cell. In the
                // second case the code moves up one level. Anything nested deeper returns without
                // changes.
                if (el.parentElement.tagName.ToUpper() != "TR")
                {
                    if (el.parentElement.parentElement != null && el.parentElement.parentElement.tagName.ToUpper() == "TR")
                    {
                        el = el.parentElement;
                    }
                    else
                    {
                        return;
                    }
                }

                IHTMLTableRow tr = (IHTMLTableRow)el.parentElement;
                string mitmp = miItem.Name;
                string[] arr = mitmp.Split('_');
                if (arr.Length < 2)
                {
                    return;
                }
                ECOHtmlElementBorderIndex witch = (ECOHtmlElementBorderIndex)Enum.Parse(typeof(ECOHtmlElementBorderIndex), arr[1]);
                // Only RemoveAll asks for confirmation; the other border kinds apply at once.
                if (witch == ECOHtmlElementBorderIndex.RemoveAll)
                {
                    DialogResult result = MessageBox.Show(this, "确定要将当前单元格所在行里的所有单元格的边框设置移除吗（即置为未设置状态）？", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                string borderStyle = (miItem.Tag == null ? "" : miItem.Tag.ToString().ToLower());
                for (int i = 0; i < tr.cells.length; i++)
                {
                    el = (IHTMLElement)tr.cells.item(i, 0);
                    setElementBorders(el, witch, borderStyle, borderWidth);
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// 由于指针用的是单实线，所以双点划型点划型处理为相应的线宽
        /// </summary>
        /// <param name="w">原宽度</param>
        /// <returns>双线宽度</returns>
        private int getDoubleStyleBorderWidth(int w)
        {
            // For widths 2 to 4, the fixed cases equal the default formula 3w−1 (2 gives 5, 3
            // gives 8, 4 gives 11). Only width 1 differs, giving 3 instead of 2.
            switch (w)
            {
                case 1://1x2+1
                    return 3;
                case 2://2x2+1
                    return 5;
                case 3://3x2+2
                    return 8;
                case 4://4x2+3
                    return 11;
                default:
                    // Any other width uses 3w−1, so 5 gives 14 and 0 gives -1.
                    return w * 2 + (w - 1);
            }
        }
        #endregion

        /// <summary>
        /// 覆盖现有表单
        /// </summary>
        private void overWriteForm()
        {
            if (this._selFormNode == null)
            {
                return;
            }
            // The node's Tag is cast to NodeInfo directly, outside any try block. Only nodes of
            // type Form go on to open the overwrite dialog.
            NodeInfo nif = (NodeInfo)this._selFormNode.Tag;
            if (nif.NodeType != TreeNodeType.Form)
            {
                return;
            }
            // The dialog receives the selected form's name and version along with the editor, and
            // it is shown modally.
            var frm = new Forms.DlgSelOverWrittenForm(this, this._htmleditor, nif.Name, nif.Version);
            frm.ShowDialog();
        }

        /// <summary>
        /// 重置当前表格所有列的宽度
        /// </summary>
        private void clearAllTDWidthInHtmlTable()
        {
            try
            {
                IHTMLElement tbEle = Common.getParentHtmlTable(this._ctrlobject);
                if (tbEle == null)
                {
                    return;
                }
                // MessageBoxDefaultButton.Button2 makes No the default, so pressing Enter cancels
                // the reset.
                DialogResult result = MessageBox.Show(this, "确定要重置当前表格所有列的宽度吗？\r\n(即置为未设置状态。重置后需要重新调整各列宽度)", "表单设计器", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    return;
                }

                var tb = (HTMLTable)tbEle;
                IHTMLTableRow tr;
                IHTMLElement tc;
                for (int i = 0; i < tb.rows.length; i++)
                {
                    tr = (IHTMLTableRow)tb.rows.item(i, 0);
                    for (int j = 0; j < tr.cells.length; j++)
                    {
                        tc = (IHTMLElement)tr.cells.item(j, 0);
                        // A width can be set both as an attribute and as an inline style, so both
                        // are removed to leave the column width truly unset.
                        tc.removeAttribute("width", 0);
                        tc.style.removeAttribute("width", 0);
                    }
                }

            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message);
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        private void Copy()
        {
            // Copy, Cut, Paste and Delete each pass straight through to the matching text command
            // on htmlEditor.
            this.htmlEditor.TextCopy();
        }

        /// <summary>
        /// 剪切
        /// </summary>
        private void Cut()
        {
            this.htmlEditor.TextCut();
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        private void Paste()
        {
            this.htmlEditor.TextPaste();
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void Delete()
        {
            this.htmlEditor.TextDelete();
        }

        /// <summary>
        /// 弹出控件属性
        /// </summary>
        private void CtrlProp()
        {
            // Opens the property handler of _htmleditor for the currently selected element
            // _ctrlobject.
            this._htmleditor.CtrlToolStripMenuItemClick(this._ctrlobject);
        }

        /// <summary>
        /// 弹出窗体属性
        /// </summary>
        private void TableProp()
        {
            // Form-level properties need no selected element, so nothing is passed.
            this._htmleditor.ToolStripMenuItemFormClick();
        }
    }
}
