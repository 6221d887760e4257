using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Controls;

namespace norviNia.EProcess.Core.Forms
{
	/// <summary>
	/// 开始、结束节点的属性：编号（只读）、名称、流转模式和两种背景色（渐变）
	/// </summary>
	public class DlgStartEndProp : Form
	{
		private TextBox txtID = new TextBox();
		private TextBox txtName = new TextBox();
		private ComboBox cbPattern = new ComboBox();
		private WebColorComboBox clDdlBackColor1 = new WebColorComboBox();
		private WebColorComboBox clDdlBackColor2 = new WebColorComboBox();

		public DlgStartEndProp()
		{
			this.Text = "节点属性";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(300, 200);

			// The number is shown only; it is filled and read through ActivityID.
			txtID.ReadOnly = true;
			cbPattern.DropDownStyle = ComboBoxStyle.DropDownList;
			// The items are the enum values themselves. This lets ActivityPattern cast
			// SelectedItem straight back and select an item by value.
			cbPattern.Items.AddRange(new object[] { FlowPattern.Sequential, FlowPattern.Parallel, FlowPattern.SynchronousJoin, FlowPattern.SynchronousJoinParallel });

			string[] captions = { "编号", "名称", "流转模式", "背景色", "渐变色" };
			Control[] editors = { txtID, txtName, cbPattern, clDdlBackColor1, clDdlBackColor2 };
			for (int i = 0; i < editors.Length; i++)
			{
				Label label = new Label();
				label.Text = captions[i];
				// Row i sits at y = 15 + 30i and its editor 3 px higher, so the text lines up. For
				// example, row 2 has its label at 75 and its editor at 72.
				label.SetBounds(12, 15 + i * 30, 80, 20);
				editors[i].SetBounds(95, 12 + i * 30, 190, 20);
				this.Controls.Add(label);
				this.Controls.Add(editors[i]);
			}

			Button btnOk = new Button();
			btnOk.Text = "确定";
			btnOk.SetBounds(130, 165, 75, 25);
			btnOk.Click += new EventHandler(btnOk_Click);
			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(210, 165, 75, 25);
			this.Controls.Add(btnOk);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}

		/// <summary>名称不能为空</summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// A name of only spaces counts as empty. Returning without setting DialogResult keeps
			// the dialog open.
			if (txtName.Text.Trim() == "")
			{
				MessageBox.Show("请输入名称。", "流程编辑器提示");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		public string ActivityID
		{
			get { return txtID.Text; }
			set { txtID.Text = value; }
		}

		public string ActivityName
		{
			get { return txtName.Text.Trim(); }
			set { txtName.Text = value; }
		}

		public FlowPattern ActivityPattern
		{
			// With nothing selected, Sequential is returned.
			get { return cbPattern.SelectedItem == null ? FlowPattern.Sequential : (FlowPattern)cbPattern.SelectedItem; }
			set { cbPattern.SelectedItem = value; }
		}

		public Color ActivityBackColor1
		{
			get { return clDdlBackColor1.SelectedColor; }
			set { clDdlBackColor1.SelectedColor = value; }
		}

		public Color ActivityBackColor2
		{
			get { return clDdlBackColor2.SelectedColor; }
			set { clDdlBackColor2.SelectedColor = value; }
		}
	}
}
