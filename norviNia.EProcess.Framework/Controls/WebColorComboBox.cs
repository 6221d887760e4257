using System;
using System.Drawing;
using System.Windows.Forms;

namespace norviNia.EProcess.Framework.Controls
{
	/// <summary>
	/// Lists the named web colours (Transparent first) and draws a swatch beside each name.
	/// </summary>
	public class WebColorComboBox : OwnerDrawComboBoxBase
	{
		public WebColorComboBox() : base()
		{
			this.Items.Add(Color.Transparent.Name);
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				Color color = Color.FromKnownColor(known);
				if (!color.IsSystemColor && color != Color.Transparent)
					this.Items.Add(color.Name);
			}
		}

		protected override void DrawComboItem(Rectangle drawingBound, bool highlight, DrawItemEventArgs e)
		{
			base.DrawComboItem(drawingBound, highlight, e);
			Graphics g = e.Graphics;
			Color color = ColorOf((string)this.Items[e.Index]);
			Rectangle swatch = new Rectangle(drawingBound.X, drawingBound.Y, 24, drawingBound.Height);
			g.FillRectangle(new SolidBrush(color), swatch);
			g.DrawRectangle(Pens.Black, swatch);
			Color textColor = highlight ? this.selectionForeColor : this.ForeColor;
			g.DrawString(color.Name, this.Font, new SolidBrush(textColor), drawingBound.X + 28, drawingBound.Y);
		}

		private static Color ColorOf(string name)
		{
			Color color = Color.FromName(name);
			return color.IsKnownColor ? color : Color.FromArgb(Convert.ToInt32(name, 16));
		}

		/// <summary>
		/// Transparent when nothing is selected. Setting a colour that is no named web colour
		/// adds it to the list under its ARGB name.
		/// </summary>
		public Color SelectedColor
		{
			get
			{
				if (this.SelectedIndex < 0)
					return Color.Transparent;
				return ColorOf((string)this.Items[this.SelectedIndex]);
			}
			set
			{
				string name = value.IsKnownColor || value.IsNamedColor ? value.Name : value.ToArgb().ToString("x8");
				int index = this.Items.IndexOf(name);
				if (index < 0)
					index = this.Items.Add(name);
				this.SelectedIndex = index;
			}
		}
	}
}
