using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Common;

namespace norviNia.EProcess
{
	/// <summary>
	/// 设置办理时限（天、小时、分钟，全为 0 表示无时限）及是否只计工作日、工作时间；
	/// 确定后写回传入的时限设置。
	/// </summary>
	public class DlgLimitDate : Form
	{
		private NumericUpDown numDays = new NumericUpDown();
		private NumericUpDown numHours = new NumericUpDown();
		private NumericUpDown numMinutes = new NumericUpDown();
		private CheckBox chkWorkDay = new CheckBox();
		private CheckBox chkWorkTime = new CheckBox();
		private TimeLimitSettingClass _setting;

		public DlgLimitDate(TimeLimitSettingClass setting)
		{
			_setting = setting;
			this.Text = "办理时限";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 170);

			// Remainders always fit within 23 hours and 59 minutes. A stored length over 3650
			// days, or below zero, makes the Value assignments below throw
			// ArgumentOutOfRangeException.
			numDays.Maximum = 3650;
			numHours.Maximum = 23;
			numMinutes.Maximum = 59;
			long seconds = setting.tmLengthTotalSeconds;
			// Seconds under a minute are not shown. For example, 3,725 s shows 1 hour and 2
			// minutes, and OK then saves 3,720.
			numDays.Value = seconds / 86400;
			numHours.Value = seconds % 86400 / 3600;
			numMinutes.Value = seconds % 3600 / 60;
			chkWorkDay.Text = "只计工作日";
			chkWorkDay.Checked = setting.considerWorkDaySettings;
			chkWorkTime.Text = "只计工作时间";
			chkWorkTime.Checked = setting.considerWorkTimeSettings;

			string[] captions = { "天", "小时", "分钟" };
			NumericUpDown[] editors = { numDays, numHours, numMinutes };
			for (int i = 0; i < editors.Length; i++)
			{
				editors[i].SetBounds(12 + i * 95, 12, 55, 20);
				Label label = new Label();
				label.Text = captions[i];
				label.SetBounds(70 + i * 95, 15, 35, 20);
				this.Controls.Add(editors[i]);
				this.Controls.Add(label);
			}
			chkWorkDay.SetBounds(12, 50, 270, 20);
			chkWorkTime.SetBounds(12, 80, 270, 20);

			Button btnOk = new Button();
			btnOk.Text = "确定";
			btnOk.SetBounds(130, 135, 75, 25);
			// OK writes into the passed setting before closing, so Cancel leaves it unchanged.
			// tmLimitType and readOnlyAtRunTime are never touched.
			btnOk.Click += new EventHandler(btnOk_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(210, 135, 75, 25);
			this.Controls.AddRange(new Control[] { chkWorkDay, chkWorkTime, btnOk, btnCancel });
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Example: 1 day, 2 hours and 30 minutes gives 86,400 + 7,200 + 1,800 = 95,400 s. All
			// zeros stores 0, which means no limit.
			_setting.tmLengthTotalSeconds = (long)numDays.Value * 86400 + (long)numHours.Value * 3600 + (long)numMinutes.Value * 60;
			_setting.considerWorkDaySettings = chkWorkDay.Checked;
			_setting.considerWorkTimeSettings = chkWorkTime.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
