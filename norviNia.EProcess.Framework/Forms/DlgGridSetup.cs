using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Controls;

namespace norviNia.EProcess.Framework.Forms
{
	/// <summary>
	/// 网格设定：间距（毫米，不超过画布较短的一边）、网格线颜色、背景色和线型
	/// </summary>
	public class DlgGridSetup : Form
	{
		private NumericUpDown numInterval = new NumericUpDown();
		private WebColorComboBox clDdlLineColor = new WebColorComboBox();
		private WebColorComboBox clDdlBackColor = new WebColorComboBox();
		private DashStyleComboBox dashDdlPenStyle = new DashStyleComboBox();

		public DlgGridSetup(SizeF canvasSize)
		{
			this.Text = "网格设定";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(280, 170);

			numInterval.DecimalPlaces = 1;
			numInterval.Increment = 0.5M;
			numInterval.Minimum = 1M;
			// Maximum is the shorter canvas side, but never below the minimum of 1, so a tiny or
			// zero canvas still gives a valid range. For example, a 210×297 canvas allows 1 to
			// 210.
			numInterval.Maximum = Math.Max(1M, Convert.ToDecimal(Math.Min(canvasSize.Width, canvasSize.Height)));

			string[] captions = { "网格间距(毫米)", "网格线颜色", "背景色", "线型" };
			Control[] editors = { numInterval, clDdlLineColor, clDdlBackColor, dashDdlPenStyle };
			for (int i = 0; i < editors.Length; i++)
			{
				Label label = new Label();
				label.Text = captions[i];
				// Rows are 30 pixels apart. Labels sit 3 pixels lower than their editors so the
				// text lines up.
				label.SetBounds(12, 15 + i * 30, 100, 20);
				editors[i].SetBounds(115, 12 + i * 30, 150, 20);
				this.Controls.Add(label);
				this.Controls.Add(editors[i]);
			}

			Button btnOk = new Button();
			btnOk.Text = "确定";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(110, 135, 75, 25);
			Button btnCancel = new Button();
			btnCancel.Text = "取消";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(190, 135, 75, 25);
			this.Controls.Add(btnOk);
			this.Controls.Add(btnCancel);
			// Enter confirms and Escape cancels.
			this.AcceptButton = btnOk;
			this.CancelButton = btnCancel;
		}

		public float GridInterval
		{
			get { return Convert.ToSingle(numInterval.Value); }
			// NumericUpDown throws when Value is outside Minimum..Maximum, so the value is clamped
			// first. For example, 0.3 becomes 1, and 500 on a 210 canvas becomes 210. NaN or
			// infinity throws in Convert.ToDecimal, before clamping.
			set { numInterval.Value = Math.Min(numInterval.Maximum, Math.Max(numInterval.Minimum, Convert.ToDecimal(value))); }
		}

		public Color GridLineColor
		{
			get { return clDdlLineColor.SelectedColor; }
			set { clDdlLineColor.SelectedColor = value; }
		}

		public Color GridBackColor
		{
			get { return clDdlBackColor.SelectedColor; }
			set { clDdlBackColor.SelectedColor = value; }
		}

		public DashStyle GridPenStyle
		{
			get { return dashDdlPenStyle.SelectedDashStyle; }
			set { dashDdlPenStyle.SelectedDashStyle = value; }
		}
	}
}
