/*
 * A combo box that lists every HatchStyle name and owner-draws each entry as a hatched swatch
 * followed by its name. The constructor fills the fixed name list and records its length. Drawing
 * and the SelectedHatchStyle property both turn the stored string back into a HatchStyle with a
 * case-insensitive Enum.Parse, so every entry must be a valid member name. On focus, any items
 * beyond the recorded length are removed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace norviNia.EProcess.Framework.Controls
{
	public class HatchStyleComboBox : OwnerDrawComboBoxBase
	{
		/// <summary>
		/// Item count right after InitializeItems; OnGotFocus trims the list back to this length.
		/// </summary>
		private int itemCount;
		/// <summary>
		/// Swatch width in pixels at the left of each item.
		/// </summary>
		private int styleWidth = 30;

		public HatchStyleComboBox() : base()
		{
			InitializeItems();
			itemCount = Items.Count;
			DropDownWidth = 200;
		}

		private void InitializeItems()
		{
			// Clearing first keeps the list at exactly these names, however many items were there
			// before.
			this.Items.Clear();

			this.Items.AddRange(
				new object[] { 
								 "BackwardDiagonal",
								 "Cross",
								 "DarkDownwardDiagonal",
								 "DarkHorizontal",
								 "DarkUpwardDiagonal",
								 "DarkVertical",
								 "DashedDownwardDiagonal",
								 "DashedHorizontal",
								 "DashedUpwardDiagonal",
								 "DashedVertical",
								 "DiagonalBrick",
								 "DiagonalCross",
								 "Divot",
								 "DottedDiamond",
								 "DottedGrid",
								 "ForwardDiagonal",
								 "Horizontal",
								 "HorizontalBrick",
								 "LargeCheckerBoard",
								 "LargeConfetti",
								 "LargeGrid",
								 "LightDownwardDiagonal",
								 "LightHorizontal",
								 "LightUpwardDiagonal",
								 "LightVertical",
								 "Max",
								 "Min",
								 "NarrowHorizontal",
								 "NarrowVertical",
								 "OutlinedDiamond",
								 "Percent05",
								 "Percent10",
								 "Percent20",
								 "Percent25",
								 "Percent30",
								 "Percent40",
								 "Percent50",
								 "Percent60",
								 "Percent70",
								 "Percent75",
								 "Percent80",
								 "Percent90",
								 "Plaid",
								 "Shingle",
								 "SmallCheckerBoard",
								 "SmallConfetti",
								 "SmallGrid",
								 "SolidDiamond",
								 "Sphere",
								 "Trellis",
								 "Vertical",
								 "Wave",
								 "Weave",
								 "WideDownwardDiagonal",
								 "WideUpwardDiagonal",
								 "ZigZag",
							 });
		}

		protected override void DrawComboItem(Rectangle drawingBound, bool highlight, DrawItemEventArgs e)
		{
			base.DrawComboItem (drawingBound, highlight, e);

			// Guards against the -1 index passed when there is no item to draw.
			if ( e.Index < 0 || e.Index >= this.Items.Count )
				return;
			Graphics g = e.Graphics;
			string name = (string)this.Items[e.Index];
			HatchStyle style = (HatchStyle)Enum.Parse(typeof(HatchStyle), name, true);

			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Near;
			stringFormat.LineAlignment = StringAlignment.Center;

			// With drawingBound X=2 and Width=150, the swatch covers X 2 to 32 and the text starts
			// at X=36 with Width 116.
			Rectangle styleRect = drawingBound; 
			Rectangle textRect = drawingBound;
			styleRect.Width = styleWidth;
			textRect.X += styleWidth + 4;
			textRect.Width -= styleWidth + 4;

			// When disabled, Gray is used, or Silver if the back color is Gray, so the swatch
			// border and text stay distinct from the background.
			Color colorFore = highlight ? this.selectionForeColor : this.ForeColor;
			if ( !this.Enabled )
			{
				Color colorBack = this.BackColor;
				colorFore = (colorBack.ToArgb() == Color.Gray.ToArgb()) ? Color.Silver : Color.Gray; 
			}
			// While enabled, the hatch lines always use ForeColor, even on a highlighted item;
			// only the border and text take the selection color.
			g.FillRectangle(new HatchBrush(style, this.Enabled ? this.ForeColor : colorFore, this.BackColor), styleRect);
			g.DrawRectangle(new Pen(colorFore), styleRect);
			g.DrawString(name, this.Font, new SolidBrush(colorFore), textRect, stringFormat);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			if (Items.Count > itemCount) 
			{
				// Removes from the end so the remaining indexes do not shift during the loop.
				for (int i = Items.Count - 1; i >= itemCount; i -- )
					Items.RemoveAt(i);
			}

			base.OnGotFocus(e);
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(170, 22);
			}
		}

		public HatchStyle SelectedHatchStyle 
		{
			get 
			{
				if ( this.SelectedIndex >= 0 )
					return (HatchStyle)Enum.Parse(typeof(HatchStyle), (string)Items[SelectedIndex], true);
				// BackwardDiagonal is returned when nothing is selected.
				return HatchStyle.BackwardDiagonal;
			}
			set
			{
				// If the name is not in the list, IndexOf gives -1, which clears the selection.
				SelectedIndex = Items.IndexOf(value.ToString());
			}
		}
	}
}
