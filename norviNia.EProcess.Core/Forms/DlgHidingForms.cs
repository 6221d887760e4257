using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Core.WfActivityModel;
using norviNia.EProcess.Core.WfProcessModel;

namespace norviNia.EProcess.Core.Forms
{
	/// <summary>
	/// 选择在活动中隐藏的流程表单；活动的 hidingFormOIDs 记为以逗号分隔的表单 OID，无则为 null。
	/// </summary>
	public class DlgHidingForms : Form
	{
		private CheckedListBox lstForms = new CheckedListBox();
		/// <summary>
		/// Index i in lstForms.Items is the form formOids[i]. Both lists must be filled together
		/// and in the same order.
		/// </summary>
		private List<long> formOids = new List<long>();
		private ActivityItem _activityItem;

		public DlgHidingForms(ActivityItem activityItem)
		{
			_activityItem = activityItem;
			this.Text = "隐藏表单";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 320);

			List<string> hidden = new List<string>((activityItem.hidingFormOIDs ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
			foreach (ProcessFormItem form in ProcessItemInfo.ProcessDefItem.FormList)
			{
				formOids.Add(form.OID);
				// Matching compares the OID's decimal text, so a stored "12, 34" leaves form 34
				// unchecked.
				lstForms.Items.Add(form.BussinessName, hidden.Contains(form.OID.ToString()));
			}
			lstForms.CheckOnClick = true;
			lstForms.SetBounds(12, 12, 276, 260);

			Button btnOk = new Button();
			btnOk.Text = "确定";
			btnOk.SetBounds(130, 285, 75, 25);
			// OK has no DialogResult. The handler writes back before closing, so Cancel leaves
			// hidingFormOIDs unchanged.
			btnOk.Click += new EventHandler(btnOk_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(210, 285, 75, 25);
			this.Controls.AddRange(new Control[] { lstForms, btnOk, btnCancel });
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			List<string> hidden = new List<string>();
			foreach (int index in lstForms.CheckedIndices)
				hidden.Add(formOids[index].ToString());
			// When nothing is checked the field is set to null, not an empty string.
			_activityItem.hidingFormOIDs = hidden.Count > 0 ? string.Join(",", hidden.ToArray()) : null;
			this.DialogResult = DialogResult.OK;
		}
	}
}
