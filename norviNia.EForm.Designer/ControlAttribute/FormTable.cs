/*
 * Edits the properties of an HTML table inside the form designer through the mshtml interfaces. On
 * load, it fills the alignment list and the four border-style lists, copies the element's current
 * attributes and inline styles into the controls, then fills the domain list. On confirm, it
 * writes the control values back onto the same element, sets its domain through Common.SetDomain,
 * and closes. The head and tail row spinners check each increase against the table's row count,
 * using the last accepted value kept in a field. Exceptions in loading and confirming are shown
 * through Common.MessageShow instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using mshtml;
using norviNia.EForm.Designer;
using norviNia.EForm.Comm;
using norviNia.EForm.HTMLControl;

namespace norviNia.EForm.Designer.ControlAttribute
{
    /// <summary>
    /// 表格的属性
    /// </summary>
    public partial class FormTable : FormAttribute
    {
        /// <summary>
        /// Typed view of the same object as Element; the constructor sets it and ConfirmOption
        /// casts it again from Element.
        /// </summary>
        private IHTMLTable IhTable;
        private HTMLEditor _htmledit;
        /// <summary>
        /// Last accepted tail row count; it starts at 1 to match the spinner's initial Value, so
        /// the first change is compared against that.
        /// </summary>
        private int lastTailRow = 1;
        /// <summary>
        /// Last accepted head row count, kept for the same reason as lastTailRow.
        /// </summary>
        private int lastHeadRow = 1;
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public FormTable()
        {
            // This constructor leaves Element, the ext host and IhTable unset, so the reading done
            // on Load has no table to work on.
            InitializeComponent();
        }
        /// <summary>
        /// 输入构造函数
        /// </summary>
        /// <param name="Ele">元素</param>
        /// <param name="ExtHost">扩展接口对象</param>
        /// <param name="htmlddit">容器控件</param>
        public FormTable(IHTMLElement Ele, FormExtHost ExtHost, HTMLEditor htmlddit)
        {
            InitializeComponent();
            this.Element = Ele;
            this._exthost = ExtHost;
            this._htmledit = htmlddit;
            // The cast assumes the element is a table; any other element type throws here, before
            // the dialog is shown.
            IhTable = (IHTMLTable)Ele;
        }

        #region 事件
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Writes every setting back and closes the dialog; on an exception the dialog stays
            // open with the message shown.
            ConfirmOption();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// 设置表格之后如果是确定那么执行的方法
        /// </summary>
        private void ConfirmOption()
        {
            // Writes proceed one at a time, so an exception part-way leaves the earlier properties
            // already changed on the element.
            try
            {
                //获取表格对象
                IhTable = (IHTMLTable)(this.Element);
                //对齐方式
                if (this.combApeak.SelectedItem != null)
                {
                    // SelectedValue comes from the AlignValue column built in combApeakLoad, so
                    // the default row writes an empty align.
                    IhTable.align = this.combApeak.SelectedValue.ToString();
                }
                //单元格之间的填充
                IhTable.cellPadding = this.numCellpadding.Value;
                //单元格之间的距离
                IhTable.cellSpacing = this.numCellspacing.Value;
                //设置表格的边框
                if (null != numBorder.Value.ToString())
                {
                    IhTable.border = this.numBorder.Value;
                }
                //设置表格的背景颜色
                if (null != txtBgcolor.Text && txtBgcolor.Text.ToString() != string.Empty)
                {
                    // A blank colour text leaves the table's existing bgColor in place rather than
                    // clearing it.
                    IhTable.bgColor = txtBgcolor.Text;
                }

                //设置表格边框的样式
                string leftBorderStyle = lstvBordLeft.SelectedItems.Count > 0 ? lstvBordLeft.SelectedItems[0].SubItems[1].Text : "";
                // The CSS keyword is taken from the second column of the selected item, for
                // example "dashed"; with nothing selected, an empty style clears the side's style.
                this.Element.style.borderLeftStyle = leftBorderStyle;
                // Width follows style: "none" or no style gives an empty width, so a cleared side
                // loses both values together.
                this.Element.style.borderLeftWidth = getBorderWidth(this.borderLeft, leftBorderStyle);

                string rightBorderStyle = lstvBordRight.SelectedItems.Count > 0 ? lstvBordRight.SelectedItems[0].SubItems[1].Text : "";
                this.Element.style.borderRightStyle = rightBorderStyle;
                this.Element.style.borderRightWidth = getBorderWidth(this.borderRight, rightBorderStyle);

                string topBorderStyle = lstvBordTop.SelectedItems.Count > 0 ? lstvBordTop.SelectedItems[0].SubItems[1].Text : "";
                this.Element.style.borderTopStyle = topBorderStyle;
                this.Element.style.borderTopWidth = getBorderWidth(this.borderTop, topBorderStyle);

                string bottomBorderStyle = lstvBordBottom.SelectedItems.Count > 0 ? lstvBordBottom.SelectedItems[0].SubItems[1].Text : "";
                this.Element.style.borderBottomStyle = bottomBorderStyle;
                this.Element.style.borderBottomWidth = getBorderWidth(this.borderBottom, bottomBorderStyle);

                //设置字体的颜色
                if (null != colorComboBoxColor.SelectedText)
                {
                    // The font colour is written from the combo's SelectedText, and an empty
                    // string is written in the else branch.
                    Element.style.color = colorComboBoxColor.SelectedText;
                }
                else
                {
                    Element.style.color = "";
                }
                //设置绝对定位
                SetPosition(Element, chkAbsolute);

                // Each side's colour is overwritten only when its trimmed text is non-empty;
                // otherwise the element keeps whatever colour it already had.
                if (colorCobLeft.SelectedText.Trim() != string.Empty && colorCobLeft.SelectedText.Trim() != null)
                {
                    Element.style.borderLeftColor = colorCobLeft.SelectedText.Trim();
                }
                if (colorCobRight.SelectedText.Trim() != string.Empty && colorCobRight.SelectedText.Trim() != null)
                {
                    Element.style.borderRightColor = colorCobRight.SelectedText.Trim();
                }
                if (colorCobTop.SelectedText.Trim() != string.Empty && colorCobTop.SelectedText.Trim() != null)
                {
                    Element.style.borderTopColor = colorCobTop.SelectedText.Trim();
                }
                if (colorCobBottm.SelectedText.Trim() != string.Empty && colorCobBottm.SelectedText.Trim() != null)
                {
                    Element.style.borderBottomColor = colorCobBottm.SelectedText.Trim();
                } 

                //自定义属性
                if (numHeadRow.Enabled)
                {
                    //整个表格的头部分行数
                    Element.setAttribute("head", numHeadRow.Value, 0);
                }
                // Like head above, tail and AddRows are written only while their spinners are
                // enabled, which load allows only when the attribute already existed, so these
                // attributes are never created here.
                if (numTailRow.Enabled)
                {
                    //整个表格的尾部分行数
                    Element.setAttribute("tail", numTailRow.Value, 0);
                }
                if (numForRow.Enabled)
                {
                    //循环行数
                    Element.setAttribute("AddRows", numForRow.Value, 0);
                }

                //绑定域到控件
                WriteDataObject();

                // Closing happens only after every write and the domain binding succeed.
                this.Close();
            }
            catch (Exception err)
            {
                Common.MessageShow(err.Message + err.Source);
            }
        }

        private string getBorderWidth(NumericUpDown numCtrl, string borderStyle)
        {
            // Example: a side with style "dashed" and spinner value 2 gets "2px", while "none" or
            // no selection gets an empty width.
            if (string.IsNullOrEmpty(borderStyle) || borderStyle == "none")
            {
                return "";
            }

            return numCtrl.Value.ToString() + "px";
        }

        /// <summary>
        /// 写入域对象
        /// </summary>
        private void WriteDataObject()
        {
            // The domain chosen in comboBox_area is passed to Common.SetDomain together with this
            // table element and its control type.
            Common.SetDomain(_exthost, comboBox_area, HtmlControlType.HTMLTable, Element);
        }

        /// <summary>
        /// 边框样式的处理
        /// </summary>
        /// <param name="borderStyle">样式</param>
        /// <returns>返回边框样式</returns>
        private string GetBorderStyle(string borderStyle)
        {
            // A null style becomes "solid" when the overall border is above zero, and an empty
            // style always becomes "solid".
            if (int.Parse(numBorder.Value.ToString()) > 0 && borderStyle == null)
            {
                borderStyle = "solid";
            }
            if (borderStyle == string.Empty || borderStyle == "")
            {
                borderStyle = "solid";
            }
            return borderStyle;
        }

        /// <summary>
        /// 在数字改变之后的反应
        /// </summary>
        /// <param name="ele">元素</param>
        /// <param name="BorderValue">边框值</param>
        private void SetBorderStyle(IHTMLElement ele, int BorderValue)
        {
            //改边框
            if (BorderValue == 0)
            {
                // With a zero border, each side shorthand that is set is cleared, and sides
                // already empty are left untouched.
                if (ele.style.borderRight != "")
                {
                    ele.style.borderRight = "";
                }
                if (ele.style.borderTop != "")
                {
                    ele.style.borderTop = "";
                }
                if (ele.style.borderLeft != "")
                {
                    ele.style.borderLeft = "";
                }
                if (ele.style.borderBottom != "")
                {
                    ele.style.borderBottom = "";
                }
            }
            else//加边框
            {
                // With a non-zero border, only sides that already have a shorthand are replaced
                // with a 1px solid black border; empty sides stay empty.
                if (ele.style.borderRight != "")
                {
                    ele.style.borderRight = "#000 1px solid";
                }
                if (ele.style.borderTop != "")
                {
                    ele.style.borderTop = "#000 1px solid";
                }
                if (ele.style.borderLeft != "")
                {
                    ele.style.borderLeft = "#000 1px solid";
                }
                if (ele.style.borderBottom != "")
                {
                    ele.style.borderBottom = "#000 1px solid";
                }
            }
        }

        /// <summary>
        /// 载入对齐方式下拉框
        /// </summary>
        private void combApeakLoad()
        {
            DataTable dt = null;
            dt = this.ComLoad();
            // Four empty rows are added first so that the indexed assignments below have rows to
            // fill.
            for (int i = 0; i <= 3; i++)
            {
                dt.Rows.Add(dt.NewRow());
            }
            // Row 0 carries an empty value, which DisposalControlsAttribute also uses as the
            // fallback when the table's align matches no row.
            dt.Rows[0][0] = "默认";
            dt.Rows[0][1] = "";
            dt.Rows[1][0] = "左对齐";//设置表格左居中 
            dt.Rows[1][1] = "left";//设置表格左居中       
            dt.Rows[2][0] = "右对齐";//设置表格右居中
            dt.Rows[2][1] = "right";//设置表格右居中

            dt.Rows[3][0] = "居中";
            dt.Rows[3][1] = "center";
            // DataSource is bound before DisplayMember and ValueMember are named; the column names
            // must match those created in ComLoad.
            this.combApeak.DataSource = dt;
            this.combApeak.DisplayMember = "Display";
            this.combApeak.ValueMember = "AlignValue";
        }
        /// <summary>
        /// 创建下拉框中的表格
        /// </summary>
        /// <returns>返回一个数据表</returns>
        private DataTable ComLoad()
        {
            // Column 0 holds the text shown to the user and column 1 holds the align value written
            // to the table.
            DataTable dtAlign = new DataTable();
            dtAlign.Columns.Add(new DataColumn("Display", typeof(string)));
            dtAlign.Columns.Add(new DataColumn("AlignValue", typeof(string)));
            return dtAlign;
        }
        /// <summary>
        /// 表格属性的事件代理
        /// 包括：窗体装载
        /// </summary>
        /// <param name="sender">代理器</param>
        /// <param name="e">事件参数</param>
        private void FormTable_Load(object sender, EventArgs e)
        {
            try
            {
                // The lists must be filled before DisposalControlsAttribute runs, because that
                // method selects entries by scanning their items.
                this.combApeakLoad();
                this.lstvBordLoad(lstvBordLeft);
                this.lstvBordLoad(lstvBordRight);
                this.lstvBordLoad(lstvBordTop);
                this.lstvBordLoad(lstvBordBottom);
                this.DisposalControlsAttribute(IhTable);
            }
            catch (Exception err)
            {
                Common.MessageShow(err.Message + err.Source);
            }
        }

        private void DisposalControlsAttribute(IHTMLTable IhTable)
        {
            try
            {
                #region 读取表格属性

                //设置表格的左右居中
                if (IhTable.align != null)
                {
                    // A linear scan compares the trimmed align with column 1 of each row; when
                    // nothing matches, sonum ends equal to Count.
                    int sonum = 0;
                    for (sonum = 0; sonum <= this.combApeak.Items.Count - 1; sonum++)
                    {
                        if (IhTable.align.Trim() == ((DataRowView)this.combApeak.Items[sonum]).Row.ItemArray[1].ToString())
                        {
                            break;
                        }
                    }
                    // Example: an align of "justify" matches none of the four rows, so sonum
                    // becomes 4 here and is reset to the default row 0.
                    if (sonum >= this.combApeak.Items.Count)
                    {
                        sonum = 0;
                    }
                    this.combApeak.SelectedIndex = sonum;
                }
                //设置单元格之间的填充
                if (IhTable.cellPadding != null && IhTable.cellPadding.ToString() != string.Empty)
                {
                    // int.Parse throws on non-integer text such as a percentage; the catch below
                    // then reports it, and the remaining controls keep their defaults.
                    this.numCellpadding.Value = int.Parse(IhTable.cellPadding.ToString());
                }
                //设置单元格之间的距离
                if (IhTable.cellSpacing != null && IhTable.cellSpacing.ToString() != string.Empty)
                {
                    this.numCellspacing.Value = int.Parse(IhTable.cellSpacing.ToString());
                }
                //设置表格的边框
                if (IhTable.border != null)
                {
                    this.numBorder.Value = int.Parse(IhTable.border.ToString());
                }

                //设置表格背景颜色
                if (IhTable.bgColor != null)
                {
                    ColorConverter cc = new ColorConverter();
                    // A colour string that ColorConverter cannot parse throws here; a parsed
                    // colour is matched to a combo item by its Name, and no match leaves the
                    // selection unchanged.
                    Color SelectedCor = (System.Drawing.Color)cc.ConvertFromString(IhTable.bgColor.ToString());
                    for (int i = 0; i <= this.txtBgcolor.Items.Count - 1; i++)
                    {
                        if (SelectedCor.Name.Trim() == this.txtBgcolor.Items[i].Name.Trim())
                        {
                            this.txtBgcolor.SelectedIndex = i;
                            break;
                            
                        }
                    }
                }

                //设置表格边框的样式
                SetBorder(Element.style.borderLeftStyle, lstvBordLeft);
                SetBorder(Element.style.borderRightStyle, lstvBordRight);
                SetBorder(Element.style.borderBottomStyle, lstvBordBottom);
                SetBorder(Element.style.borderTopStyle, lstvBordTop);
           
                //设置字体颜色
                if (Element.style.color != null)
                {
                    ColorConverter cc = new ColorConverter();
                    Color SelectedCor = (System.Drawing.Color)cc.ConvertFromString(Element.style.color.ToString());
                    for (int i = 0; i <= this.colorComboBoxColor.Items.Count - 1; i++)
                    {
                        if (SelectedCor.Name.Trim() == this.colorComboBoxColor.Items[i].Name.Trim())
                        {
                            this.colorComboBoxColor.SelectedIndex = i;
                            break;
                        }
                    }
                }
                //绝对定位
                if (Element.style.position != null)
                {
                    // Any non-null position value ticks the box, whatever the value is.
                    chkAbsolute.Checked = true;
                }
                else
                {
                    chkAbsolute.Checked = false;
                }

                // The colour and the pixel width of each side are restored by SetBorderColor,
                // which catches its own errors so that one bad side does not stop the others.
                SetBorderColor(Element.style.borderLeftColor, Element.style.borderLeftWidth, colorCobLeft, borderLeft);
                SetBorderColor(Element.style.borderRightColor, Element.style.borderRightWidth, colorCobRight, borderRight);
                SetBorderColor(Element.style.borderTopColor, Element.style.borderTopWidth, colorCobTop, borderTop);
                SetBorderColor(Element.style.borderBottomColor, Element.style.borderBottomWidth, colorCobBottm, borderBottom);

                #endregion

                //自定义属性
                int intHead = 0, intTail = 0, intAddrow = 0;
                // The attribute values are parsed once here; the checks below only decide whether
                // each spinner is filled or disabled.
                GetTableHeadAndTail(out intHead, out intTail, out intAddrow);
                if (Element.getAttribute("head", 0) != null && Element.getAttribute("head", 0) != DBNull.Value)
                {
                    //整个表格的头部分行数
                    numHeadRow.Value = intHead;
                }
                else
                {
                    // Setting a spinner's Value during load also runs its ValueChanged check.
                    // Disabling the spinner here makes ConfirmOption skip the attribute.
                    numHeadRow.Enabled = false;
                }

                if (Element.getAttribute("tail", 0) != null && Element.getAttribute("tail", 0) != DBNull.Value)
                {
                    //整个表格的尾部分行数
                    numTailRow.Value = intTail;
                }
                else
                {
                    numTailRow.Enabled = false;
                }

                if (Element.getAttribute("AddRows", 0) != null && Element.getAttribute("AddRows", 0) != DBNull.Value) 
                {
                    //循环行数
                    numForRow.Value = intAddrow;
                }
                else
                {
                    numForRow.Enabled = false;
                }

                // The domain list is filled last, after all table properties have been read.
                BindDataObject();
            }
            catch (Exception err)
            {
                Common.MessageShow(err.Message + err.Source);
            }
        }

        /// <summary>
        /// 获取表格头与表格尾的行数
        /// </summary>
        /// <param name="head">表格头</param>
        /// <param name="tail">表格尾</param>
        /// <param name="addrow">循环行数</param>
        private void GetTableHeadAndTail(out int head, out int tail, out int addrow)
        {
            head = 0;
            tail = 0;
            addrow = 0;
            // A missing or empty attribute leaves its count at 0; a non-integer value makes
            // int.Parse throw to the caller.
            if (Element.getAttribute("head", 0) != null && Element.getAttribute("head", 0).ToString() != string.Empty)
            {
                head = int.Parse(Element.getAttribute("head", 0).ToString());
            }
            if (Element.getAttribute("tail", 0) != null && Element.getAttribute("tail", 0).ToString() != string.Empty)
            {
                tail = int.Parse(Element.getAttribute("tail", 0).ToString());
            }
            if (Element.getAttribute("AddRows", 0) != null && Element.getAttribute("AddRows", 0).ToString() != string.Empty)
            {
                addrow = int.Parse(Element.getAttribute("AddRows", 0).ToString());
            }
        }

        private void SetBorder(string borderStyle, ListView lv)
        {
            // A missing style leaves the list with no selection, which ConfirmOption then writes
            // back as an empty style.
            if (null == borderStyle || borderStyle == string.Empty)
            {
                return;
            }
            int sonum = 0;
            foreach (ListViewItem item in lv.Items)
            {
                // The first column, the display name, is compared case-insensitively with the name
                // FormTableTd.GetBorderStyleName returns for the CSS style.
                if (item.SubItems[0].Text.Trim().ToUpper() == FormTableTd.GetBorderStyleName(borderStyle).Trim().ToUpper())
                {
                    lv.Focus();
                    lv.Items[sonum].Selected = true;
                    break;
                }
                sonum++;
            }
        }

        private void SetBorderColor(object borderColor, object borderWidth, norviNia.EForm.Designer.Controls.ColorComboBox colorComBox, NumericUpDown NupDown)
        {
            try
            {
                // A colour whose Name matches no combo item leaves the combo unchanged.
                if (borderColor != null && borderColor.ToString() != string.Empty)
                {
                    ColorConverter cc = new ColorConverter();
                    Color SelectedCor = (System.Drawing.Color)cc.ConvertFromString(borderColor.ToString());
                    for (int i = 0; i <= colorComBox.Items.Count - 1; i++)
                    {
                        if (colorComBox.Items[i].Name.Trim() == SelectedCor.Name.Trim())
                        {
                            colorComBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
                if (borderWidth != null && borderWidth.ToString() != string.Empty)
                {
                    // The last two characters are dropped to strip a unit, so "3px" gives 3; a
                    // value like "1.5px" fails IsNumber and is skipped, and one shorter than two
                    // characters makes Substring throw into the catch.
                    if (IsNumber(borderWidth.ToString().Trim().Substring(0, borderWidth.ToString().Trim().Length - 2)))
                    {
                        NupDown.Value = decimal.Parse(borderWidth.ToString().Trim().Substring(0, borderWidth.ToString().Trim().Length - 2));
                    }
                }
            }
            catch (Exception err)
            {
                Common.MessageShow(err.Message + err.Source);
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindDataObject()
        {
            // A blank entry is added once, and SelectedIndex 0 below points at it only when the
            // combo started empty.
            if (!this.comboBox_area.Items.Contains(""))
            {
                this.comboBox_area.Items.Add("");
            }
            foreach (String str in this._exthost.DomainList.PrepDomainNameList)
            {

                if (str != string.Empty && this.comboBox_area.Items.Contains(str) == false)
                {
                    this.comboBox_area.Items.Add(str);
                }
            }
            // Index 0 is the default, and is replaced by the first domain whose control list
            // contains this element's id.
            this.comboBox_area.SelectedIndex = 0;

            foreach (DomainItem item in this._exthost.DomainList.DomainInfoList)
            {
                // The lookup is by Element.id, so elements with the same id resolve to the same
                // domain.
                if (item.ControlInfoList.ContainsKey(Element.id))
                {
                    this.comboBox_area.SelectedItem = item.Name;
                    break;
                }
            }
        }

        /// <summary>
        /// 数字类型的字符串验证
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>返回是否数字</returns>
        public static bool IsNumber(string str)
        {
            bool IsNum = false;
            try
            {
                // Only whole integers count: "12" gives true, while "1.5", empty text or a null
                // string give false through the swallowed exception.
                int.Parse(str.Trim());
                IsNum = true;
            }
            catch { }
            return IsNum;
        }
        /// <summary>
        /// 载入表格边框
        /// </summary>
        /// <param name="lstvBord"></param>
        private void lstvBordLoad(ListView lstvBord)
        {
            lstvBord.View = System.Windows.Forms.View.Details;
            // Column 0 is the name matched by SetBorder, and column 1 is the CSS keyword written
            // by ConfirmOption; the two uses depend on this column order.
            lstvBord.Items.Add(new ListViewItem(new string[] { "实线", "solid" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "虚线", "dotted" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "破折线", "dashed" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "双线", "double" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "槽线", "groove" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "脊线", "ridge" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "内嵌", "inset" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "突起", "outset" }));
            lstvBord.Items.Add(new ListViewItem(new string[] { "无", "none" }));
        }

        private void numBorder_ValueChanged(object sender, EventArgs e)
        {
            // Only positive values are copied to the four side spinners, so setting the overall
            // border to 0 leaves their values as they were.
            if (int.Parse(numBorder.Value.ToString()) > 0)
            {
                borderLeft.Value = numBorder.Value;
                borderRight.Value = numBorder.Value;
                borderBottom.Value = numBorder.Value;
                borderTop.Value = numBorder.Value;
            }
        }

        private void numTailRow_ValueChanged(object sender, EventArgs e)
        {
            int intHead = 0, intTail = 0, intAddrow = 0;
            GetTableHeadAndTail(out intHead, out intTail, out intAddrow);
            // The last accepted value is kept in a field, because Text may already show the new
            // value when it was typed in.
            int intOldValue = lastTailRow;
            int intNewValue = int.Parse(numTailRow.Value.ToString());
            // The other count comes from the element's stored head attribute, not from the head
            // spinner. Example: in 5 rows with head 2, raising tail from 2 to 3 gives 3+2=5, which
            // is not below 5, so it is rejected.
            if ((intNewValue > intOldValue) && (intNewValue + intHead >= IhTable.rows.length))
            {
                MessageBox.Show("设置的表格头和表格尾大于表格总行数,不能设置表格尾.", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Restoring the value runs this handler again; the new value then equals the old
                // one, so it passes and is recorded.
                numTailRow.Value = intOldValue;
            }
            // Decreases are always accepted and recorded, so only increases are checked.
            lastTailRow = (int)numTailRow.Value;
        }

        private void numHeadRow_ValueChanged(object sender, EventArgs e)
        {
            int intHead = 0, intTail = 0, intAddrow = 0;
            GetTableHeadAndTail(out intHead, out intTail, out intAddrow);
            int intOldValue = lastHeadRow;
            int intNewValue = int.Parse(numHeadRow.Value.ToString());
            // This is the mirror of the tail check: the stored tail attribute plus the new head
            // count must stay below the table's row count.
            if ((intNewValue > intOldValue) && (intNewValue + intTail >= IhTable.rows.length))
            {
                MessageBox.Show("设置的表格头和表格尾大于表格总行数,不能设置表格头.", "表单设计器提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                numHeadRow.Value = intOldValue;
            }
            lastHeadRow = (int)numHeadRow.Value;
        }

        private void btnClearBorderSettings_Click(object sender, EventArgs e)
        {
            // Clearing the selections makes ConfirmOption write empty styles and widths for all
            // four sides; the colours and width spinners are left untouched.
            lstvBordLeft.SelectedItems.Clear();
            lstvBordRight.SelectedItems.Clear();
            lstvBordTop.SelectedItems.Clear();
            lstvBordBottom.SelectedItems.Clear();
        }
    }
}
