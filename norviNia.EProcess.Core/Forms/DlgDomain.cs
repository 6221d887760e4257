using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace norviNia.EProcess.Core.Forms
{
	/// <summary>
	/// 选择表单的数据域：列出表单的全部数据域，勾选的为选中的。
	/// </summary>
	public class DlgDomain : Form
	{
		private CheckedListBox lstDomain = new CheckedListBox();

		public DlgDomain()
		{
			this.Text = "选择数据域";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 320);

			// One click toggles the check instead of first selecting the item.
			lstDomain.CheckOnClick = true;
			lstDomain.SetBounds(12, 12, 276, 260);
			Button btnOk = new Button();
			btnOk.Text = "确定";
			// The buttons' DialogResult closes the dialog without a handler.
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(130, 285, 75, 25);
			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(210, 285, 75, 25);
			this.Controls.AddRange(new Control[] { lstDomain, btnOk, btnCancel });
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}

		/// <summary>数据域名称及是否选中</summary>
		public IDictionary<string, bool> SetDomainList
		{
			set
			{
				lstDomain.Items.Clear();
				// Items appear in the dictionary's enumeration order. Clearing first makes each
				// assignment replace the list.
				foreach (KeyValuePair<string, bool> domain in value)
					lstDomain.Items.Add(domain.Key, domain.Value);
			}
		}

		/// <summary>选中的数据域名称</summary>
		public IList<string> SelDomainList
		{
			get
			{
				List<string> list = new List<string>();
				foreach (object item in lstDomain.CheckedItems)
					list.Add((string)item);
				return list;
			}
		}
	}
}
