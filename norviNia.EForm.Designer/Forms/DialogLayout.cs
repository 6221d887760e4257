using System.Drawing;
using System.Windows.Forms;

namespace norviNia.EForm.Designer.Forms
{
    /// <summary>
    /// 简单对话框的布局：一行一个“标签 + 输入控件”，底部为确定、取消按钮
    /// </summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// The starting height of 20 becomes the top margin above the first row.
        /// </summary>
        internal static void Begin(Form form, string title)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(380, 20);
        }

        /// <summary>
        /// Rows stack downward: each row starts at the current client height, which then grows by
        /// the control height plus 8. For example, a 20-high control at top 20 makes the height 48,
        /// where the next row starts.
        /// </summary>
        internal static T Row<T>(Form form, string label, T control) where T : Control
        {
            int top = form.ClientSize.Height;
            // The 3-pixel offset lines the label text up with the control.
            form.Controls.Add(new Label { Text = label, Left = 10, Top = top + 3, Width = 100 });
            control.Left = 115;
            control.Top = top;
            control.Width = 250;
            form.Controls.Add(control);
            form.ClientSize = new Size(form.ClientSize.Width, top + control.Height + 8);
            return control;
        }

        /// <summary>
        /// The OK button has no DialogResult, so its Click handler decides whether the dialog
        /// closes. Cancel closes through DialogResult.Cancel.
        /// </summary>
        internal static Button Buttons(Form form)
        {
            int top = form.ClientSize.Height + 6;
            Button ok = new Button { Text = "确定", Left = 200, Top = top, Width = 75 };
            Button cancel = new Button { Text = "取消", Left = 290, Top = top, Width = 75, DialogResult = DialogResult.Cancel };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(form.ClientSize.Width, top + 36);
            return ok;
        }
    }
}
