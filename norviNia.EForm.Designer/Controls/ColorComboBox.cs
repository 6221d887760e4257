/*
 * Provides a drop-down list for picking a color, where each row shows a filled swatch followed by
 * a text form of that color. Setting ColorType swaps in a new color collection, and the Items
 * setter keeps that collection while copying each color's name into the base list. OnDrawItem
 * rebuilds each row's color from that stored name. The text that is drawn, and the text returned
 * by Text and SelectedText, comes from GetSelText according to ViewType. The constructor fixes
 * owner drawing and the list-only style, and a font-change handler re-applies the automatic item
 * height.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace norviNia.EForm.Designer.Controls
{
    [ToolboxBitmap(typeof(ColorComboBox), "ColorComboBox.bmp")]
    public class ColorComboBox : ComboBox
    {
        /// <summary>
        /// Swatch geometry in pixels: the swatch starts 5 px from the left edge and 1 px below the
        /// row top, and is 17 px wide.
        /// </summary>
        const int RECTCOLOR_LEFT = 5;
        const int RECTCOLOR_TOP = 1;
        const int RECTCOLOR_WIDTH = 17;

        const int RECTTEXT_MARGIN = 3;
        /// <summary>
        /// Text starts after the swatch plus the margin, so 5 + 17 + 3 = 25 px from the left edge.
        /// </summary>
        const int RECTTEXT_LEFT = RECTCOLOR_LEFT + RECTCOLOR_WIDTH + RECTTEXT_MARGIN;

        private ColorComboBoxColorTypes _ColorType;
        private ColorComboBoxViewTypes _ViewType;
        private ColorCollection _ColorCollection = new ColorCollection(); // 顏色集合
        private bool _AutoItemHeight = true;


        public ColorComboBox()
            : base()
        {
            // Owner drawing lets OnDrawItem paint the swatches, and the list-only style keeps the
            // user from typing text that is not in the collection.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FontChanged += new EventHandler(this_FontChanged);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides the base property: the getter always reports OwnerDrawFixed and the setter ignores
        /// its value, so neither the designer nor code can switch off custom drawing.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public new DrawMode DrawMode
        {
            get
            {
                return System.Windows.Forms.DrawMode.OwnerDrawFixed;
            }
            set
            {
                base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public new int ItemHeight
        {
            get
            {
                return base.ItemHeight;
            }
            set
            {
                // While AutoItemHeight is true, the assigned value is discarded and the height is
                // recomputed as font height plus 2; for example, a 13 px font gives 15 px rows.
                if (AutoItemHeight)
                {
                    base.ItemHeight = FontHeight + 2;
                }
                else
                {
                    base.ItemHeight = value;
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public bool AutoItemHeight
        {
            get
            {
                return _AutoItemHeight;
            }
            set
            {
                // Turning this off keeps the current height until ItemHeight is set, while turning
                // it on recomputes the height at once.
                _AutoItemHeight = value;
                if (_AutoItemHeight)
                {
                    //Use Font.Height+2 as ItemHeight
                    base.ItemHeight = FontHeight + 2;
                }
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public ColorComboBoxViewTypes ViewType
        {
            get
            {
                return _ViewType;
            }
            set
            {
                _ViewType = value;
                // Repaints so the rows pick up the new text format.
                this.Refresh();
            }
        }

        [RefreshProperties(RefreshProperties.All)]
        public ColorComboBoxColorTypes ColorType
        {
            get
            {
                return _ColorType;
            }
            set
            {
                _ColorType = value;
                // Each recognised type replaces Items with a new collection and redraws the first
                // row. Any other value only updates the field and leaves the current items in
                // place.
                if (_ColorType == ColorComboBoxColorTypes.System)
                {
                    Items = new SystemColorCollection();
                    this.RefreshItem(0);
                }
                else if (_ColorType == ColorComboBoxColorTypes.Web)
                {
                    Items = new WebColorCollection();
                    this.RefreshItem(0);
                }
                else if (_ColorType == ColorComboBoxColorTypes.All)
                {
                    Items = new AllColorCollection();
                    this.RefreshItem(0);
                }
            }
        }

        public ColorCollection WebColors { get; } = new ColorCollection();
        public ColorCollection AllColors { get; } = new ColorCollection();

        [RefreshProperties(RefreshProperties.All)]
        public new ColorCollection Items
        {
            get
            {
                return _ColorCollection;
            }
            set
            {
                // Assigning null or the same instance does nothing. Otherwise the base list is
                // refilled with names so that index i there matches index i in the collection,
                // which SelectedColor and OnDrawItem depend on. Selection then resets to the first
                // item.
                if ((_ColorCollection != value) && (value != null))
                {
                    base.Items.Clear();
                    _ColorCollection = value;
                    foreach (Color Color in value)
                    {
                        base.Items.Add(Color.Name);
                    }

                    this.SelectedIndex = 0;
                    this.Refresh();
                }
            }
        }

        public new string SelectedText
        {
            get
            {
                // Returns the selected color formatted by ViewType, or an empty string when
                // nothing is selected, instead of the base control's text; Text below behaves the
                // same way.
                if (this.SelectedIndex != -1)
                {
                    return GetSelText(Items[this.SelectedIndex]);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public new string Text
        {
            get
            {
                if (this.SelectedIndex != -1)
                {
                    return GetSelText(Items[this.SelectedIndex]);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Reading maps SelectedIndex into the collection and gives Color.Empty when nothing is
        /// selected. Writing selects the color only if the collection contains it; otherwise the
        /// selection is left unchanged.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                if (this.SelectedIndex != -1)
                {
                    return Items[this.SelectedIndex];
                }
                else
                {
                    return Color.Empty;
                }
            }
            set
            {
                if (Items.Contains(value))
                {
                    int TempIndex = Items.IndexOf(value);
                    this.SelectedIndex = TempIndex;
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Graphics Graph = e.Graphics;
            Color CurColor = Color.Empty;

            const int RECTCOLOR_WIDTH = 17;
            const int RECTCOLOR_LEFT = 5;
            const int RECTTEXT_MARGIN = 3;
            const int RECTTEXT_LEFT = RECTCOLOR_LEFT + RECTCOLOR_WIDTH + RECTTEXT_MARGIN;


            // The background is painted when the state is exactly Selected or exactly None, or
            // whenever the control has focus. Combined states such as Selected with Focus are
            // painted only through the Focused check.
            if ((e.State == DrawItemState.Selected) || (e.State == DrawItemState.None) || this.Focused)
            {
                e.DrawBackground();
            }

            // Index -1 is the closed edit area, which has no item of its own: it shows the
            // selected color, or BackColor when nothing is selected.
            if (e.Index == -1)
            {
                CurColor = (this.SelectedIndex < 0) ? this.BackColor : SelectedColor;
            }
            else
            {
                // The row color is rebuilt with Color.FromName from the name stored in the base
                // list.
                CurColor = Color.FromName((string)base.Items[e.Index]);
            }


            // The swatch height is ItemHeight - 3, so a 15 px row gets a 12 px swatch starting 1
            // px down, and the black outline is drawn over the same rectangle.
            Graph.FillRectangle(new SolidBrush(CurColor), RECTCOLOR_LEFT, e.Bounds.Top + RECTCOLOR_TOP, RECTCOLOR_WIDTH, ItemHeight - 3);
            Graph.DrawRectangle(Pens.Black, RECTCOLOR_LEFT, e.Bounds.Top + RECTCOLOR_TOP, RECTCOLOR_WIDTH, ItemHeight - 3);


            string Str = GetSelText(CurColor);

            StringFormat strFormat = new StringFormat();
            strFormat.FormatFlags = StringFormatFlags.NoWrap;
            SizeF sz = new SizeF(100, 200);
            // The measured height centers the text vertically: top = Bounds.Top + Bounds.Height/2
            // - Hei/2. For example, a 15 px row with 13 px text gives an offset of 7 - 6 = 1.
            int Hei = (int)Graph.MeasureString(Str, e.Font, sz, strFormat).Height;

            // In the open list, the text uses the event's ForeColor, which reflects highlighting.
            // When the list is closed and unfocused it uses the control's ForeColor, and when
            // closed and focused it uses the event color and adds a focus rectangle.
            if (this.DroppedDown == true)
            {
                Graph.DrawString(Str, e.Font, new SolidBrush(e.ForeColor), new Rectangle(RECTTEXT_LEFT, e.Bounds.Height / 2 - Hei / 2 + e.Bounds.Top,
                    e.Bounds.Width - RECTTEXT_LEFT, ItemHeight + e.Bounds.Top), strFormat);
            }
            else
            {
                if (this.Focused == false)
                {
                    Graph.DrawString(Str, e.Font, new SolidBrush(this.ForeColor), new Rectangle(RECTTEXT_LEFT, e.Bounds.Height / 2 - Hei / 2 + e.Bounds.Top,
                        e.Bounds.Width - RECTTEXT_LEFT, ItemHeight + e.Bounds.Top), strFormat);
                }
                else
                {
                    Graph.DrawString(Str, e.Font, new SolidBrush(e.ForeColor), new Rectangle(RECTTEXT_LEFT, e.Bounds.Height / 2 - Hei / 2 + e.Bounds.Top,
                        e.Bounds.Width - RECTTEXT_LEFT, ItemHeight + e.Bounds.Top), strFormat);
                    e.DrawFocusRectangle();
                }
            }
            base.OnDrawItem(e);
        }

        protected override void OnDropDownStyleChanged(EventArgs e)
        {
            // Any other style is forced back to DropDownList. This raises the event once more, and
            // the check then fails, so it stops there.
            if (DropDownStyle != ComboBoxStyle.DropDownList)
            {
                DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        private string GetSelText(Color Color)
        {
            string Col;
            // For red (255, 0, 0), RGB gives "255;0;0" and HTML gives "#FF0000". Web uses
            // ColorTranslator.ToHtml, which returns the name for known colors. An unrecognised
            // view type yields an empty string.
            switch (ViewType)
            {
                case ColorComboBoxViewTypes.Name:
                    Col = Color.Name;
                    break;
                case ColorComboBoxViewTypes.Web:
                    Col = ColorTranslator.ToHtml(Color);
                    break;
                case ColorComboBoxViewTypes.RGB:
                    Col = Color.R + ";" + Color.G + ";" + Color.B;
                    break;
                case ColorComboBoxViewTypes.HTML:
                    Col = "#" +
                        Color.R.ToString("X2") +
                        Color.G.ToString("X2") +
                        Color.B.ToString("X2");
                    break;
                default:
                    Col = "";
                    break;
            }
            return Col;
        }

        private void this_FontChanged(object sender, EventArgs e)
        {
            // The self-assignment runs the AutoItemHeight setter, so the row height follows the
            // new font whenever automatic sizing is on.
            AutoItemHeight = AutoItemHeight;
        }
    }
}
