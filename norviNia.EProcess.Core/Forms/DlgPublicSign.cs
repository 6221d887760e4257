using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace norviNia.EProcess.Core.Forms
{
	/// <summary>
	/// 选择或输入表单的自定义标签。列表为已用过的标签；输入的新标签记入其中，供以后选择。
	/// </summary>
	public class DlgPublicSign : Form
	{
		private ComboBox cbSign = new ComboBox();
		private Dictionary<string, string> _signs;

		public DlgPublicSign(Dictionary<string, string> signs, string sign)
		{
			_signs = signs;
			this.Text = "自定义标签";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 80);

			Label label = new Label();
			label.Text = "标签";
			label.SetBounds(12, 15, 60, 20);
			cbSign.DropDownStyle = ComboBoxStyle.DropDown;
			foreach (string key in signs.Keys)
				cbSign.Items.Add(key);
			// Sets Text rather than SelectedItem, so a tag that is not in the list still shows as
			// given.
			cbSign.Text = sign;
			cbSign.SetBounds(75, 12, 210, 20);

			Button btnOk = new Button();
			btnOk.Text = "确定";
			btnOk.SetBounds(130, 45, 75, 25);
			btnOk.Click += new EventHandler(btnOk_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(210, 45, 75, 25);
			this.Controls.AddRange(new Control[] { label, cbSign, btnOk, btnCancel });
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			string sign = CommonSign;
			// The tag is added to the caller's own dictionary, with the trimmed tag as both key
			// and value. An empty tag is never recorded. A known tag is skipped, because Add would
			// throw on a duplicate key.
			if (sign != "" && !_signs.ContainsKey(sign))
				_signs.Add(sign, sign);
			this.DialogResult = DialogResult.OK;
		}

		public string CommonSign
		{
			get { return cbSign.Text.Trim(); }
		}
	}
}
