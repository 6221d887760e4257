/*
 * A dialog for editing a drawing entity's pen, fill and label settings. The owner writes current
 * values through the public properties, shows the form, and reads the values back afterwards. The
 * entity properties are typed as Object so that null can mean "nothing chosen": the combo-backed
 * ones map null to SelectedIndex -1, and pen width maps it to a NumericUpDown minimum of 0. The
 * label properties and the change handlers all lead into PreviewText, which rebuilds the preview
 * label from the current text, font, color, fill and alignment. The font is kept in a field rather
 * than a control, so only LabelFont and the font button change it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Controls;

namespace norviNia.EProcess.Framework.Forms
{
    public partial class DlgEntityProps : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imgLineWidths;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Label lbFont;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox ddlColor;
        private System.Windows.Forms.ComboBox alignMentCombox;
        private System.Windows.Forms.Label lbPreview;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox vlignMentCombox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox ddlFillMode;
        private System.Windows.Forms.Label label4;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox clDdlHacthForeColor;
        private norviNia.EProcess.Framework.Controls.HatchStyleComboBox htDdlHatch;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox clDdlBackColor;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label lb2;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.GroupBox groupBox1;
        private norviNia.EProcess.Framework.Controls.DashStyleComboBox dashDdlPenStyle;
        private System.Windows.Forms.NumericUpDown numPenWidth;
        private norviNia.EProcess.Framework.Controls.WebColorComboBox clDdlPenColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage2;

        /// <summary>
        /// Current label font. It starts as Arial 9 and is replaced only by the LabelFont setter or
        /// by the font dialog.
        /// </summary>
        Font font = new Font("Arial", 9);
        public DlgEntityProps()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Copies every label setting into lbPreview. Repeating all of it on each call means any
        /// single handler can call this without knowing which setting changed.
        /// </summary>
        private void PreviewText()
        {
            lbPreview.Text = txtText.Text;
            lbPreview.Font = font;
            lbPreview.ForeColor = ddlColor.SelectedColor;
            // The background is applied only for Solid (index 1) or Hatch (index 2). With None or
            // no selection, the preview keeps whatever back color it already had.
            if (ddlFillMode.SelectedIndex > 0)
            {
                lbPreview.BackColor = clDdlBackColor.SelectedColor;
            }
            // The horizontal index picks the column (0 left, 1 right, 2 center) and the vertical
            // index picks the row (0 top, 1 bottom, anything else middle). For example, horizontal
            // 2 with vertical 1 gives BottomCenter. A horizontal index of -1 matches no case, so
            // TextAlign stays unchanged.
            int valigment = vlignMentCombox.SelectedIndex;
            switch (alignMentCombox.SelectedIndex)
            {
                case 0: //Left
                    if (valigment == 0) lbPreview.TextAlign = ContentAlignment.TopLeft;
                    else if (valigment == 1) lbPreview.TextAlign = ContentAlignment.BottomLeft;
                    else lbPreview.TextAlign = ContentAlignment.MiddleLeft;
                    break;
                case 1:
                    if (valigment == 0) lbPreview.TextAlign = ContentAlignment.TopRight;
                    else if (valigment == 1) lbPreview.TextAlign = ContentAlignment.BottomRight;
                    else lbPreview.TextAlign = ContentAlignment.MiddleRight;
                    break;

                case 2:
                    if (valigment == 0) lbPreview.TextAlign = ContentAlignment.TopCenter;
                    else if (valigment == 1) lbPreview.TextAlign = ContentAlignment.BottomCenter;
                    else lbPreview.TextAlign = ContentAlignment.MiddleCenter;

                    break;

            }
            // Shows the font as name and point size, e.g. "Arial,9" for the default font.
            lbFont.Text = font.Name + ",";
            lbFont.Text += font.SizeInPoints.ToString();

        }

        /// <summary>
        /// Index 0 is None, 1 is Solid and 2 is Hatch. Background color is enabled for 1 and 2,
        /// while the hatch style and hatch fore color are enabled only for 2. For example, choosing
        /// Solid enables lb1 and clDdlBackColor and disables the four hatch controls.
        /// </summary>
        private void ddlFillMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            lb1.Enabled = (ddlFillMode.SelectedIndex > 0);
            clDdlBackColor.Enabled = (ddlFillMode.SelectedIndex > 0);
            lb2.Enabled = (ddlFillMode.SelectedIndex == 2);
            htDdlHatch.Enabled = (ddlFillMode.SelectedIndex == 2);
            lb3.Enabled = (ddlFillMode.SelectedIndex == 2);
            clDdlHacthForeColor.Enabled = (ddlFillMode.SelectedIndex == 2);

        }

        /// <summary>
        /// A Minimum of 0 marks the width as unset (see EntityPenWidth). When the user focuses the
        /// box, raising the minimum to 0.26 turns it into a real value and starts it at 0.26.
        /// </summary>
        private void numPenWidth_Enter(object sender, EventArgs e)
        {
            if (numPenWidth.Minimum != Convert.ToDecimal(0.26))
            {

                numPenWidth.Minimum = Convert.ToDecimal(0.26);
                numPenWidth.Value = numPenWidth.Minimum;
            }
        }
        /// <summary>
        /// Pen color. When no item is selected the getter returns null, and a null value clears the
        /// selection.
        /// </summary>
        public Object EntityForeColor
        {
            get
            {
                if (clDdlPenColor.SelectedIndex >= 0) return clDdlPenColor.SelectedColor;
                else return null;
            }
            set
            {
                if (value == null) clDdlPenColor.SelectedIndex = -1;
                else clDdlPenColor.SelectedColor = (Color)value;
            }
        }

        /// <summary>
        /// Pen dash style, using the same null-means-unselected mapping as the pen color.
        /// </summary>
        public Object EntityPenStyle
        {
            get
            {
                if (dashDdlPenStyle.SelectedIndex >= 0) return dashDdlPenStyle.SelectedDashStyle;
                else return null;
            }
            set
            {
                if (value == null) dashDdlPenStyle.SelectedIndex = -1;
                else dashDdlPenStyle.SelectedDashStyle = (DashStyle)value;
            }
        }
        /// <summary>
        /// The width uses the Minimum as a flag instead of a selection index. The getter returns
        /// null unless the minimum is exactly 0.26; otherwise it returns the value converted to
        /// float.
        /// </summary>
        public Object EntityPenWidth
        {
            get
            {
                if (numPenWidth.Minimum != Convert.ToDecimal(0.26)) return null;
                else return Convert.ToSingle(numPenWidth.Value);
            }
            set
            {
                // Null drops the minimum to 0 and parks the value there. This is the state that
                // the getter and numPenWidth_Enter recognise as "no width".
                if (value == null)
                {
                    numPenWidth.Minimum = Convert.ToDecimal(0);
                    numPenWidth.Value = numPenWidth.Minimum;
                }
                else
                {
                    // Out-of-range input is clamped to the current minimum rather than rejected.
                    // For example, with Minimum 0.26 a value of 0.1 becomes 0.26, while 1.5 is
                    // kept if the Maximum allows it.
                    if (Convert.ToDecimal(value) >= numPenWidth.Minimum && Convert.ToDecimal(value) <= numPenWidth.Maximum)
                        numPenWidth.Value = Convert.ToDecimal(value);
                    else numPenWidth.Value = numPenWidth.Minimum;
                }
            }
        }
        /// <summary>
        /// Translates between ddlFillMode's index and EntityFillMode: 0 is None, 1 is Solid, 2 is
        /// Hatch, and -1 is null.
        /// </summary>
        public Object EntityEntityFillMode
        {
            get
            {
                switch (ddlFillMode.SelectedIndex)
                {
                    case 0: return EntityFillMode.None;
                    case 1: return EntityFillMode.Solid;
                    case 2: return EntityFillMode.Hatch;
                    default: return null;
                }
            }
            set
            {
                if (value == null) ddlFillMode.SelectedIndex = -1;
                else
                {

                    // A fill mode value other than these three leaves the current selection as it
                    // was.
                    switch ((EntityFillMode)value)
                    {
                        case EntityFillMode.None: ddlFillMode.SelectedIndex = 0; break;
                        case EntityFillMode.Solid: ddlFillMode.SelectedIndex = 1; break;
                        case EntityFillMode.Hatch: ddlFillMode.SelectedIndex = 2; break;
                    }
                }

            }
        }

        /// <summary>
        /// Fill background color. It reads the same combo as LabelBackColor but returns null when
        /// nothing is selected.
        /// </summary>
        public Object EntityBackColor
        {
            get
            {
                if (clDdlBackColor.SelectedIndex >= 0) return clDdlBackColor.SelectedColor;
                else return null;
            }
            set
            {
                if (value == null) clDdlBackColor.SelectedIndex = -1;
                else clDdlBackColor.SelectedColor = (Color)value;
            }
        }
        public Object EntityHatchStyle
        {
            get
            {
                if (htDdlHatch.SelectedIndex >= 0) return htDdlHatch.SelectedHatchStyle;
                else return null;
            }
            set
            {
                if (value == null) htDdlHatch.SelectedIndex = -1;
                else htDdlHatch.SelectedHatchStyle = (HatchStyle)value;
            }
        }
        /// <summary>
        /// Hatch fore color, with the same null-means-unselected mapping.
        /// </summary>
        public Object EntityHatchForeColor
        {
            get
            {
                if (clDdlHacthForeColor.SelectedIndex >= 0) return clDdlHacthForeColor.SelectedColor;
                else return null;
            }
            set
            {
                if (value == null) clDdlHacthForeColor.SelectedIndex = -1;
                else clDdlHacthForeColor.SelectedColor = (Color)value;
            }
        }

        public string LabelText
        {
            get { return txtText.Text; }
            // Setting the text refreshes the preview here, and the text box's TextChanged handler
            // also calls PreviewText.
            set
            {
                txtText.Text = value;
                PreviewText();
            }
        }
        public Font LabelFont
        {
            get { return font; }
            set
            {

                // The font label is written with Size here, while PreviewText writes it with
                // SizeInPoints. The call that follows overwrites this text.
                font = value;
                lbFont.Text = font.Name + "," + font.Size.ToString();
                PreviewText();

            }
        }
        public Color LabelForeColor
        {
            get { return ddlColor.SelectedColor; }
            set
            {
                ddlColor.SelectedColor = value;
                PreviewText();
            }
        }

        /// <summary>
        /// Shares clDdlBackColor with EntityBackColor. Unlike the other label setters, it does not
        /// refresh the preview.
        /// </summary>
        public Color LabelBackColor
        {
            get { return clDdlBackColor.SelectedColor; }
            set { clDdlBackColor.SelectedColor = value; }
        }

        public bool AutoFitBoundRectangle
        {
            get { return chkAutoFit.Checked; }
            set { chkAutoFit.Checked = value; }
        }

        public StringAlignment LabelAlignMent
        {
            get
            {
                // Besides returning the alignment, the getter resets the preview's TextAlign to
                // the middle row of the chosen column. An unselected combo reports Center.
                switch (alignMentCombox.SelectedIndex)
                {
                    case 0: lbPreview.TextAlign = ContentAlignment.MiddleLeft; return StringAlignment.Near;
                    case 1: lbPreview.TextAlign = ContentAlignment.MiddleRight; return StringAlignment.Far;
                    case 2: lbPreview.TextAlign = ContentAlignment.MiddleCenter; return StringAlignment.Center;
                    default: lbPreview.TextAlign = ContentAlignment.MiddleCenter; return StringAlignment.Center;
                }
            }
            set
            {
                // Far selects index 1 (right) and Near selects index 0 (left); any other value
                // selects index 2 (center).
                if (value == StringAlignment.Far) alignMentCombox.SelectedIndex = 1;
                else if (value == StringAlignment.Near) alignMentCombox.SelectedIndex = 0;
                else alignMentCombox.SelectedIndex = 2;
                PreviewText();
            }
        }
        public StringAlignment LabelValignMent
        {
            get
            {
                // Index 0 returns Near, 1 returns Far, and 2 or no selection returns Center.
                switch (vlignMentCombox.SelectedIndex)
                {
                    case 0: lbPreview.TextAlign = ContentAlignment.MiddleLeft; return StringAlignment.Near;
                    case 1: lbPreview.TextAlign = ContentAlignment.MiddleRight; return StringAlignment.Far;
                    case 2: lbPreview.TextAlign = ContentAlignment.MiddleCenter; return StringAlignment.Center;
                    default: lbPreview.TextAlign = ContentAlignment.MiddleCenter; return StringAlignment.Center;
                }
            }
            set
            {
                // Far selects index 1, which PreviewText shows as bottom; Near selects index 0
                // (top); anything else selects index 2 (middle).
                if (value == StringAlignment.Far) vlignMentCombox.SelectedIndex = 1;
                else if (value == StringAlignment.Near) vlignMentCombox.SelectedIndex = 0;
                else vlignMentCombox.SelectedIndex = 2;
                PreviewText();
            }
        }
        private void btnFont_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current font, and vector and vertical fonts are turned off.
            // The field is replaced only when the user confirms with OK, so Cancel keeps the
            // previous font.
            FontDialog fDlg = new System.Windows.Forms.FontDialog();
            fDlg.AllowVectorFonts = false;
            fDlg.AllowVerticalFonts = false;
            fDlg.Font = font;
            if (fDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                font = fDlg.Font;
                lbFont.Text = font.Name + "," + font.Size.ToString();
                PreviewText();
            }
        }
        private void txtText_TextChanged(object sender, EventArgs e)
        {
            PreviewText();
        }

        private void lbFont_TextChanged(object sender, EventArgs e)
        {
        }

        private void ddlColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreviewText();
        }

        private void alignMentCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreviewText();
        }

        private void vlignMentCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreviewText();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization, before the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
