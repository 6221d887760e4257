using System.Collections.Generic;
using System.Windows.Forms;
using norviNia.EProcess.Core.Common;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 批量设置域属性：为所选环节的只读、读、写数据域各选一个来源环节（可不选）。
    /// </summary>
    public class DlgActivityProps : Form
    {
        private readonly ComboBox cbReadOnly = new ComboBox();
        private readonly ComboBox cbRead = new ComboBox();
        private readonly ComboBox cbWrite = new ComboBox();

        public DlgActivityProps()
        {
            Text = "批量设置域属性";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 150);
            string[] labels = { "只读域来自", "读域来自", "写域来自" };
            ComboBox[] boxes = { cbReadOnly, cbRead, cbWrite };
            for (int i = 0; i < 3; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(10, 14 + i * 30, 90, 20);
                boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                boxes[i].SetBounds(100, 10 + i * 30, 250, 20);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            Button ok = new Button();
            ok.Text = "确定";
            // OK closes without checks, since every choice, including <无>, is valid.
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(194, 112, 75, 25);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(275, 112, 75, 25);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>可作来源的环节：ID → 名称</summary>
        public IDictionary<string, string> ComboBoxItems
        {
            set
            {
                // Each list is cleared and rebuilt, so setting this again does not duplicate
                // entries.
                foreach (ComboBox box in new ComboBox[] { cbReadOnly, cbRead, cbWrite })
                {
                    box.Items.Clear();
                    // The first item, <无>, carries "" as its ID. It is also the initial selection.
                    box.Items.Add(new CsListItem("<无>", ""));
                    foreach (KeyValuePair<string, string> item in value)
                    {
                        // Shows the name and carries the ID. Items follow the dictionary's
                        // enumeration order.
                        box.Items.Add(new CsListItem(item.Value, item.Key));
                    }
                    box.SelectedIndex = 0;
                }
            }
        }

        public string ActivityReadOnlyID
        {
            get { return SelectedID(cbReadOnly); }
        }

        public string ActivityReadID
        {
            get { return SelectedID(cbRead); }
        }

        public string ActivityWriteID
        {
            get { return SelectedID(cbWrite); }
        }

        private static string SelectedID(ComboBox box)
        {
            // Returns "" both for <无> and when no items were ever set.
            return box.SelectedItem == null ? "" : ((CsListItem)box.SelectedItem).Value.ToString();
        }
    }
}
