using System;
using System.Windows.Forms;

namespace norviNia.EForm.Designer.Controls
{
    /// <summary>
    /// 选择新表格的行数与列数；确定或取消后隐藏
    /// </summary>
    public class TablePicker : Form
    {
        private readonly NumericUpDown _rows = new NumericUpDown { Minimum = 1, Maximum = 99, Value = 2, Left = 60, Top = 8, Width = 60 };
        private readonly NumericUpDown _cols = new NumericUpDown { Minimum = 1, Maximum = 99, Value = 2, Left = 60, Top = 36, Width = 60 };
        /// <summary>
        /// Starts true, so any close other than the OK button reads as cancelled; only the OK
        /// handler clears it.
        /// </summary>
        private bool _cancel = true;

        public TablePicker()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With Manual placement the form opens at whatever Location is set before showing, not
            // centred.
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            Text = "插入表格";
            ClientSize = new System.Drawing.Size(200, 100);
            Controls.Add(new Label { Text = "行数：", Left = 8, Top = 10, Width = 50 });
            Controls.Add(new Label { Text = "列数：", Left = 8, Top = 38, Width = 50 });
            Controls.Add(_rows);
            Controls.Add(_cols);
            Button ok = new Button { Text = "确定", Left = 20, Top = 68, Width = 70 };
            Button cancel = new Button { Text = "取消", Left = 110, Top = 68, Width = 70 };
            // Hide rather than Close keeps the form and its values readable after the click.
            ok.Click += (s, e) => { _cancel = false; Hide(); };
            cancel.Click += (s, e) => Hide();
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        public bool Cancel { get { return _cancel; } }
        public int SelectedRows { get { return (int)_rows.Value; } }
        public int SelectedColumns { get { return (int)_cols.Value; } }
    }
}
