/*
 * Dialog for editing a label, an HTML span element on the designed form. On load, the span's text,
 * alignment, colour and position flag are read into the dialog's controls, and its domain is
 * picked from the host's domain lists. On confirm, those values are written back onto the element,
 * its domain is recorded, and the dialog closes. Element, _exthost and IHSpan come from the
 * two-argument constructor, and the load handlers read all three.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using mshtml;
using norviNia.EForm.Comm;

namespace norviNia.EForm.Designer.ControlAttribute
{
    public partial class FormLabel : FormAttribute
    {
        /// <summary>
        /// Same element as Element, cast to a span, so that style.textAlign and innerText can be
        /// read and written.
        /// </summary>
        private HTMLSpanElement IHSpan;
        /// <summary>
        /// FormLabel
        /// </summary>
        public FormLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// FormLabel
        /// </summary>
        /// <param name="Ele"></param>
        /// <param name="ExtHost"></param>
        public FormLabel(IHTMLElement Ele, FormExtHost ExtHost)
        {
            InitializeComponent();
            this.Element = Ele;
            this._exthost = ExtHost;
            // The cast fails if the element given is not a span.
            IHSpan = (HTMLSpanElement)Ele;
        }
        /// <summary>
        /// cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// confirm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            ConfirmOption();
        }
        /// <summary>
        /// confirm
        /// </summary>
        private void ConfirmOption()
        {
            try
            {
                // Alignment is written only when a row is selected; choosing the first row, 默认,
                // writes an empty string to textAlign.
                if (combLevel.SelectedItem != null)
                {
                    this.IHSpan.style.textAlign = combLevel.SelectedValue.ToString();
                }
                IHSpan.innerText = this.txtTitle.Text.Trim();
                // An empty selected text leaves the element's existing colour as it is.
                if (this.colorComboBoxColor.SelectedText != string.Empty)
                {
                    this.Element.style.color = this.colorComboBoxColor.SelectedText;
                }                
                SetPosition(Element, chkAbsolute);

                WriteDataObject();

                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception is shown as a message, and Close is skipped, so the dialog stays
                // open with the user's edits.
                Common.MessageShow(ex.Message + ex.Source);
            }
        }
        /// <summary>
        /// WriteDataObject
        /// </summary>
        private void WriteDataObject()
        {
            // Passes the domain combo, the Label control type and the element to the shared helper
            // that records which domain the element belongs to.
            Common.SetDomain(_exthost, comboBox_area, HtmlControlType.Label, Element);
        }
        /// <summary>
        /// 初始化属性
        /// </summary>
        /// <param name="Element"></param>
        private void DisposalControlsAttribute(IHTMLElement Element)
        {
            try
            {
                this.txtTitle.Text = Element.innerText;           
                // BindCombox runs only when the span has a non-empty textAlign; otherwise the
                // alignment combo is left as loaded.
                if (this.IHSpan.style != null && this.IHSpan.style.textAlign != null && this.IHSpan.style.textAlign != string.Empty)
                {
                    BindCombox(combLevel);
                }
                if (this.Element.style.color != null)
                {
                    System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
                    // The CSS colour string is parsed by ColorConverter and then matched by name
                    // against the colour combo's items; for example "Red" matches the item named
                    // Red. A colour with no matching item leaves the selection unchanged, and a
                    // string the converter cannot parse ends up in the catch block.
                    Color vc = (Color)colorConverter.ConvertFromString((this.Element.style.color).ToString());
                    for (int i = 0; i <= this.colorComboBoxColor.Items.Count - 1; i++)
                    {
                        if (vc.Name.Trim() == this.colorComboBoxColor.Items[i].Name.Trim())
                        {
                            this.colorComboBoxColor.SelectedIndex = i;
                            break;
                        }
                    }
                }
                // Any non-null position value ticks the box, not only "absolute".
                if (this.Element.style.position != null)
                {
                    this.chkAbsolute.Checked = true;
                }
                else
                {
                    this.chkAbsolute.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Common.MessageShow(ex.Message + ex.Source);
            }
        }
        /// <summary>
        /// load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormLabel_Load(object sender, EventArgs e)
        {
            // Order matters: combLevel must be bound before DisposalControlsAttribute, because
            // BindCombox searches its rows.
            combLevelLoad();
            DisposalControlsAttribute(Element);
            BindData();
        }
        /// <summary>
        /// bind
        /// </summary>
        private void BindData()
        {
            //add domain
            if (!comboBox_area.Items.Contains(string.Empty))
            {
                // On a fresh form the list is empty, so the blank entry becomes index 0 and the
                // SelectedIndex = 0 below means "no domain".
                comboBox_area.Items.Add(string.Empty);
            }
            foreach (string str in _exthost.DomainList.PrepDomainNameList)
            {
                if (str != string.Empty && !comboBox_area.Items.Contains(str))
                {
                    comboBox_area.Items.Add(str);
                }
            }
            comboBox_area.SelectedIndex = 0;
            foreach (DomainItem di in _exthost.DomainList.DomainInfoList)
            {
                // The first domain whose control list holds this element's id wins; an element
                // with no id keeps the blank entry.
                if (Element.id != null && di.ControlInfoList.ContainsKey(Element.id))
                {
                    comboBox_area.SelectedItem = di.Name;
                    break;
                }
            }
        }
        /// <summary>
        /// Level load
        /// </summary>
        private void combLevelLoad()
        {
            System.Data.DataTable dt = null;
            dt = ComLoad();
            // Adds four empty rows, indices 0 to 3, which are filled in below.
            for (int i = 0; i <= 3; i++)
            {
                dt.Rows.Add(dt.NewRow());
            }
            dt.Rows[0][0] = "默认";
            dt.Rows[0][1] = "";
            dt.Rows[1][0] = "左对齐";
            dt.Rows[1][1] = "left";
            dt.Rows[2][0] = "右对齐";
            dt.Rows[2][1] = "right";
            dt.Rows[3][0] = "居中";
            dt.Rows[3][1] = "center";
            // The Display column supplies the visible Chinese labels, and AlignValue is the CSS
            // value that ConfirmOption reads through SelectedValue.
            combLevel.DataSource = dt;
            combLevel.DisplayMember = "Display";
            combLevel.ValueMember = "AlignValue";
        }
        /// <summary>
        /// load table
        /// </summary>
        /// <returns></returns>
        private System.Data.DataTable ComLoad()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add(new System.Data.DataColumn("Display", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("AlignValue", typeof(string)));
            return dt;
        }
        /// <summary>
        /// bind
        /// </summary>
        /// <param name="comb"></param>
        private void BindCombox(ComboBox comb)
        {
            int i = 0;
            for (i = 0; i <= comb.Items.Count - 1; i++)
            {
                // Compares against column 1 (AlignValue), case-sensitively: a textAlign of "
                // center " trims to "center" and selects row 3, while "CENTER" matches nothing.
                if (this.IHSpan.style.textAlign.Trim() == ((System.Data.DataRowView)(comb.Items[i])).Row.ItemArray[1].ToString())
                {
                    break;
                }
            }
            // When no row matched, i equals Count, so it falls back to row 0, the default entry.
            if (i >= comb.Items.Count)
            {
                i = 0;
            }
            comb.SelectedIndex = i;
        }
    }
}
