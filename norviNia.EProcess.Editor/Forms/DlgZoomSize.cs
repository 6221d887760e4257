using System;
using System.Drawing;
using System.Windows.Forms;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 缩放到指定大小：图纸显示的宽与高（毫米）。
    /// </summary>
    public class DlgZoomSize : Form
    {
        private readonly NumericUpDown numWidth = new NumericUpDown();
        private readonly NumericUpDown numHeight = new NumericUpDown();

        public DlgZoomSize()
        {
            Text = "缩放到指定大小";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 110);
            Label lw = new Label();
            lw.Text = "宽(毫米)";
            lw.SetBounds(10, 14, 70, 20);
            numWidth.SetBounds(90, 10, 150, 20);
            Label lh = new Label();
            lh.Text = "高(毫米)";
            lh.SetBounds(10, 44, 70, 20);
            numHeight.SetBounds(90, 40, 150, 20);
            foreach (NumericUpDown num in new NumericUpDown[] { numWidth, numHeight })
            {
                // Both sizes range from 10 to 100000 mm, with one decimal place.
                num.Minimum = 10;
                num.Maximum = 100000;
                num.DecimalPlaces = 1;
            }
            Button ok = new Button();
            ok.Text = "确定";
            // OK closes without checks; the up-down controls already hold values in range.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(94, 74, 75, 25);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(175, 74, 75, 25);
            Controls.AddRange(new Control[] { lw, numWidth, lh, numHeight, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public SizeF ZoomSize
        {
            get { return new SizeF((float)numWidth.Value, (float)numHeight.Value); }
            set
            {
                // Clamped because assigning NumericUpDown.Value outside Minimum–Maximum throws.
                // For example, a width of 5 becomes 10 and 200000 becomes 100000.
                numWidth.Value = Math.Min(numWidth.Maximum, Math.Max(numWidth.Minimum, (decimal)value.Width));
                numHeight.Value = Math.Min(numHeight.Maximum, Math.Max(numHeight.Minimum, (decimal)value.Height));
            }
        }
    }
}
