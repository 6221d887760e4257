using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using mshtml;
using norviNia.EForm.Comm;
using norviNia.EForm.Designer.Forms;
using norviNia.EForm.Designer.Helper;
using norviNia.EForm.HTMLControl;

namespace norviNia.EForm.Designer.ControlAttribute
{
    /// <summary>
    /// 控件属性窗口的最简形式：一行一个属性（控件的 HTML 属性或样式），绑定的数据表字段（表单数据源中的表的列，
    /// 同一字段已绑定到别的控件时不再绑定，控件保留原来的绑定）与数据域；“确定”写回控件
    /// </summary>
    public class FormControlInfo : FormAttribute
    {
        /// <summary>
        /// Each text box is paired with its attribute name and written back in Apply in the order
        /// added.
        /// </summary>
        private readonly List<KeyValuePair<TextBox, string>> _attributes = new List<KeyValuePair<TextBox, string>>();
        private readonly List<KeyValuePair<TextBox, string>> _styles = new List<KeyValuePair<TextBox, string>>();
        private ComboBox _field, _domain;
        private CtrlDataSourceType _sourceType;
        private HtmlControlType _domainType;

        protected FormControlInfo(string title, IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor)
        {
            Element = element;
            _exthost = extHost;
            _htmleditor = htmlEditor;
            DialogLayout.Begin(this, title);
            // The base constructor runs before the subclass adds its rows, so the id row is always
            // first.
            DialogLayout.Row(this, "控件编号：", new TextBox { Text = element.id, ReadOnly = true });
        }

        /// <summary>控件的一个 HTML 属性，留空时去掉该属性</summary>
        protected TextBox Attr(string label, string attribute)
        {
            object value = Element.getAttribute(attribute, 0);
            // A missing attribute shows as blank. If it is left blank, Apply removes the
            // attribute.
            TextBox box = DialogLayout.Row(this, label, new TextBox { Text = value == null ? "" : value.ToString() });
            _attributes.Add(new KeyValuePair<TextBox, string>(box, attribute));
            return box;
        }

        /// <summary>控件的一个样式，留空时去掉该样式</summary>
        protected TextBox Style(string label, string styleName)
        {
            object value = Element.style.getAttribute(styleName, 0);
            TextBox box = DialogLayout.Row(this, label, new TextBox { Text = value == null ? "" : value.ToString() });
            _styles.Add(new KeyValuePair<TextBox, string>(box, styleName));
            return box;
        }

        /// <summary>绑定字段：表单数据源中各表的列（“表.列 【中文名称】”），第一项为不绑定</summary>
        protected void Binding(CtrlDataSourceType sourceType)
        {
            _sourceType = sourceType;
            // DropDownList allows only listed fields. The first item's empty value means
            // "unbound".
            _field = DialogLayout.Row(this, "绑定字段：", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _field.Items.Add(new DropDownListItem("", ""));
            _field.SelectedIndex = 0;
            // With no tables, only the unbound item is offered.
            if (_exthost == null || _exthost.CtrlDataSourceList.TableNameList.Count == 0) return;
            StringBuilder tables = new StringBuilder();
            foreach (string table in _exthost.CtrlDataSourceList.TableNameList)
            {
                // Names become quoted literals with single quotes doubled: A and O'B give
                // 'A','O''B'.
                tables.Append(tables.Length == 0 ? "" : ",").Append("'").Append(table.Replace("'", "''")).Append("'");
            }
            // Columns with a colexp are left out.
            DataTable dt = MainForm.IServer.ExecuteDataTable("select t.tablename, t.cnname, c.columnname, c.cnname from eng_biztable t, eng_bizcolumn c where t.tablename = c.tablename and c.tablename in (" + tables + ") and c.colexp is null order by t.tablename, c.orderid");
            string bound = "";
            foreach (CtrlDataSourceItem item in _exthost.CtrlDataSourceList.CtrlDbSourceList)
            {
                // If several bindings exist for this control, the last one with a field wins.
                if (item.HtmlControlID == Element.id && item.FieldName != null) bound = item.FieldName;
            }
            foreach (DataRow r in dt.Rows)
            {
                // The value is "TABLE.COLUMN". The text adds the Chinese names in 【】, which
                // WriteBinding parses back.
                string field = r[0] + "." + r[2];
                int i = _field.Items.Add(new DropDownListItem(field + " 【" + r[1] + "." + r[3] + "】", field));
                // If the bound field is no longer listed, the blank item stays selected, and OK
                // would then drop the binding.
                if (field == bound) _field.SelectedIndex = i;
            }
        }

        /// <summary>数据域：已有的域名，第一项为不属于任何域</summary>
        protected void Domain(HtmlControlType domainType)
        {
            _domainType = domainType;
            // Editable, so a new domain name can be typed; Common.SetDomain then creates it.
            _domain = DialogLayout.Row(this, "数据域：", new ComboBox());
            _domain.Items.Add(string.Empty);
            foreach (string name in _exthost.DomainList.PrepDomainNameList)
            {
                // Blank and repeated prepared names are skipped.
                if (name != string.Empty && !_domain.Items.Contains(name)) _domain.Items.Add(name);
            }
            _domain.SelectedIndex = 0;
            foreach (DomainItem di in _exthost.DomainList.DomainInfoList)
            {
                if (Element.id != null && di.ControlInfoList.ContainsKey(Element.id))
                {
                    // Setting Text shows the domain even when its name is not in the list.
                    _domain.Text = di.Name;
                    break;
                }
            }
        }

        /// <summary>确定、取消按钮</summary>
        protected void Finish()
        {
            DialogLayout.Buttons(this).Click += (s, e) =>
            {
                try
                {
                    // The dialog closes only when Apply returns true. An exception is shown and
                    // keeps it open.
                    if (Apply())
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                catch (Exception ex)
                {
                    Common.MessageShow(ex.Message + ex.Source);
                }
            };
        }

        /// <summary>写回属性、样式、绑定字段与数据域；字段已绑定到别的控件时提示并不关闭</summary>
        protected virtual bool Apply()
        {
            // The binding is written first, so a conflict leaves attributes, styles and domain
            // unchanged.
            if (_field != null && !WriteBinding()) return false;
            foreach (KeyValuePair<TextBox, string> a in _attributes)
            {
                // Values are trimmed; blank removes the attribute.
                if (a.Key.Text.Trim() == "") Element.removeAttribute(a.Value, 0);
                else Element.setAttribute(a.Value, a.Key.Text.Trim(), 0);
            }
            foreach (KeyValuePair<TextBox, string> a in _styles)
            {
                if (a.Key.Text.Trim() == "") Element.style.removeAttribute(a.Value, 0);
                else Element.style.setAttribute(a.Value, a.Key.Text.Trim(), 0);
            }
            if (_domain != null) Common.SetDomain(_exthost, _domain, _domainType, Element);
            return true;
        }

        private bool WriteBinding()
        {
            string field = ((DropDownListItem)_field.SelectedItem).IValue;
            List<CtrlDataSourceItem> own = new List<CtrlDataSourceItem>();
            // Iterates a copy because items are removed from the original inside the loop.
            foreach (CtrlDataSourceItem item in _exthost.CtrlDataSourceList.Clone())
            {
                // All existing bindings of this control are removed first, so the check below does
                // not count the control's own binding.
                if (item.HtmlControlID == Element.id) { own.Add(item); _exthost.CtrlDataSourceList.DeleteCtrlDataSource(item); }
            }
            // Blank choice: the control is left unbound.
            if (field == "") return true;
            string text = _field.Text;
            // From "T_A.NAME 【表A.名称】": TableName is "T_A", the text before the first '.';
            // FieldCNName is "表A.名称".
            CtrlDataSourceItem bind = new CtrlDataSourceItem
            {
                DataSourceType = _sourceType,
                HtmlControlID = Element.id,
                TableName = field.Substring(0, field.IndexOf('.')),
                FieldName = field,
                FieldCNName = text.Substring(text.IndexOf('【') + 1).TrimEnd('】')
            };
            string setControlName;
            // When IsAlreadySetDBField returns true, the old bindings are put back and the dialog
            // stays open.
            if (IsAlreadySetDBField(_htmleditor, _exthost, bind, out setControlName))
            {
                // Restored bindings go to the end of the list, not back to their old positions.
                foreach (CtrlDataSourceItem item in own) _exthost.CtrlDataSourceList.CtrlDbSourceList.Add(item);
                WriteDataObjectShowMessage(setControlName, field);
                return false;
            }
            _exthost.CtrlDataSourceList.CtrlDbSourceList.Add(bind);
            return true;
        }
    }

    public class FormText : FormControlInfo
    {
        public FormText(IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor) : base("控件属性-单行文本", element, extHost, htmlEditor)
        {
            // Rows appear in call order. Apply only writes the binding or domain when Binding or
            // Domain was called, so Finish comes after them.
            Attr("默认值：", "value");
            Attr("最大长度：", "maxLength");
            Style("宽度：", "width");
            Binding(CtrlDataSourceType.TEXT_TableField);
            Domain(HtmlControlType.Text);
            Finish();
        }
    }

    public class FormTextArea : FormControlInfo
    {
        public FormTextArea(IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor) : base("控件属性-多行文本", element, extHost, htmlEditor)
        {
            Attr("行数：", "rows");
            Style("宽度：", "width");
            Style("高度：", "height");
            Binding(CtrlDataSourceType.TextArea);
            Domain(HtmlControlType.Memo);
            Finish();
        }
    }

    public class FormCheckBox : FormControlInfo
    {
        public FormCheckBox(IHTMLElement element, FormExtHost extHost, HTMLEditor htmlEditor, bool searchGroupInAllDoc) : base("控件属性-复选框", element, extHost, htmlEditor)
        {
            Attr("选中时的值：", "value");
            Attr("说明：", "ControlDesc");
            Binding(CtrlDataSourceType.CheckBox);
            Domain(HtmlControlType.CheckBox);
            Finish();
        }
    }

    public class FormSelect : FormControlInfo
    {
        private readonly TextBox _options;

        /// <summary>选项一行一个：“显示文字”或“显示文字|值”</summary>
        public FormSelect(IHTMLElement element, FormExtHost extHost, HTMLDocument document, HTMLEditor htmlEditor) : base("控件属性-下拉框", element, extHost, htmlEditor)
        {
            StringBuilder lines = new StringBuilder();
            // Only option children are read, one line each.
            foreach (object o in (IEnumerable)element.children)
            {
                IHTMLOptionElement option = o as IHTMLOptionElement;
                if (option == null) continue;
                lines.Append(option.text);
                // Text "Yes" with value "1" gives "Yes|1". A value equal to the text gives just
                // "Yes".
                if (option.value != null && option.value != option.text) lines.Append("|").Append(option.value);
                lines.Append("\r\n");
            }
            _options = DialogLayout.Row(this, "选项：", new TextBox { Multiline = true, Height = 80, ScrollBars = ScrollBars.Vertical, Text = lines.ToString() });
            Style("宽度：", "width");
            Binding(CtrlDataSourceType.Dropdown);
            Domain(HtmlControlType.Select);
            Finish();
        }

        protected override bool Apply()
        {
            // The base runs first, so a refused binding leaves the options unchanged.
            if (!base.Apply()) return false;
            StringBuilder html = new StringBuilder();
            foreach (string line in _options.Lines)
            {
                if (line.Trim() == "") continue;
                // Text before the first '|' is shown; the second part is the value. "A|1|x" gives
                // value "1"; "A" alone gives value "A".
                string[] parts = line.Split('|');
                // Double quotes are escaped in the value. In the text, only '<' is escaped.
                string value = (parts.Length > 1 ? parts[1] : parts[0]).Trim().Replace("\"", "&quot;");
                html.AppendFormat("<OPTION value=\"{0}\">{1}</OPTION>", value, parts[0].Trim().Replace("<", "&lt;"));
            }
            // All options are replaced; blank lines are skipped and the selected option is not
            // kept.
            Element.innerHTML = html.ToString();
            return true;
        }
    }

    public class FormImage : FormControlInfo
    {
        /// <summary>
        /// No Binding or Domain, so Apply leaves bindings and domains alone.
        /// </summary>
        public FormImage(IHTMLElement element, FormExtHost extHost) : base("控件属性-图片", element, extHost, null)
        {
            Attr("图片地址：", "src");
            Attr("说明文字：", "alt");
            Style("宽度：", "width");
            Style("高度：", "height");
            Finish();
        }
    }

    public class FormTableTd : FormControlInfo
    {
        public FormTableTd(IHTMLTableCell cell, FormExtHost extHost) : base("单元格属性", (IHTMLElement)cell, extHost, null)
        {
            Attr("宽度：", "width");
            Attr("高度：", "height");
            Attr("水平对齐：", "align");
            Attr("垂直对齐：", "vAlign");
            Attr("背景色：", "bgColor");
            Finish();
        }

        /// <summary>
        /// 边框样式的中文名称，如 solid 为“实线”；不认识的样式原样返回
        /// </summary>
        public static string GetBorderStyleName(string borderStyle)
        {
            // Throws on null. Matching is trimmed and case-insensitive; unknown styles come back
            // untrimmed.
            switch (borderStyle.Trim().ToLower())
            {
                case "solid": return "实线";
                case "dotted": return "虚线";
                case "dashed": return "破折线";
                case "double": return "双线";
                case "groove": return "槽线";
                case "ridge": return "脊线";
                case "inset": return "内嵌";
                case "outset": return "突起";
                case "none": return "无";
                default: return borderStyle;
            }
        }
    }
}
