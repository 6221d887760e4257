using System;
using System.Data;
using System.Windows.Forms;
using norviNia.EProcess.Core;

namespace norviNia.EProcess.Editor.Forms
{
    /// <summary>
    /// 设置运行状态标识：所选环节的运行状态标识取业务的运行状态标识（ENG_BUSINESS.RUNSTFLAGS）之一，或清除。
    /// </summary>
    public class DlgSetActRunSTFlag : Form
    {
        private readonly ComboBox cbFlag = new ComboBox();
        private readonly long _flowOid;
        private readonly string[] _activityIds;

        public DlgSetActRunSTFlag(long bizOid, long flowOid, string[] activityIds)
        {
            _flowOid = flowOid;
            _activityIds = activityIds;
            Text = "设置运行状态标识";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(340, 80);
            Label label = new Label();
            label.Text = "运行状态标识";
            label.SetBounds(10, 14, 90, 20);
            cbFlag.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFlag.SetBounds(100, 10, 230, 20);
            // The blank first item clears the flag and is the fallback selection.
            cbFlag.Items.Add("");
            DataSet ds = ProcessItemInfo.IServer.GetDataSet("select runstflags from eng_business where oid = " + bizOid);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // RUNSTFLAGS is split on ';', with blanks dropped and entries trimmed. For
                // example, "a; b;;" gives "a" and "b".
                foreach (string flag in ds.Tables[0].Rows[0][0].ToString().Split(';'))
                {
                    if (flag.Trim() != "") cbFlag.Items.Add(flag.Trim());
                }
            }
            // The current flag comes from the first activity only, so activityIds must not be
            // empty. A null flag counts as blank.
            string current = ProcessItemInfo.IServer.getActRunningStateFlag(flowOid, activityIds[0]) ?? "";
            // A flag not in the list gives IndexOf -1, and Max turns that into the blank item.
            cbFlag.SelectedIndex = Math.Max(0, cbFlag.Items.IndexOf(current));
            Button ok = new Button();
            ok.Text = "确定";
            ok.SetBounds(174, 44, 75, 25);
            ok.Click += new EventHandler(ok_Click);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(255, 44, 75, 25);
            Controls.AddRange(new Control[] { label, cbFlag, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // Writes the same flag to every activity given. A blank choice clears it.
            ProcessItemInfo.IServer.setActRunningStateFlag(_flowOid, _activityIds, cbFlag.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
