/*
 * Draws a text label inside its bounding rectangle, either wrapped at the font's own size or, with
 * auto-fit on, stretched by a scale transform so the whole text fills the rectangle. The
 * constructor sizes the first rectangle from the default text: CaculateText counts lines, and two
 * helpers count narrow and wide characters in the longest line. Draw recomputes the scale factors
 * on each auto-fit call and stores them in scaleWidth and scaleHeight, which are also serialized.
 * Text, font, colours, alignment and the auto-fit flag are edited through ShowPropertyDialog, and
 * the resize handles drive Inflate through sizingEdge.
 */
namespace norviNia.EProcess.Framework.Entities
{
    using System;
    using System.Drawing;
    using global::System.Drawing.Drawing2D;
    using global::System.IO;
    using global::System.Runtime.Serialization;
    using norviNia.EProcess.Framework.Forms;
    using System.Windows.Forms;

    /// <summary>
    /// CsLabel 的摘要说明。
    /// </summary>
    [Serializable]
    public class CsLabel : CsEntity
    {
        #region Instance field definition
        /// <summary>
        /// Largest byte count of a single line, set by CaculateText.
        /// </summary>
        private int oneRowCount;
        /// <summary>
        /// Number of lines in text; 0 for empty text, which makes an auto-fit Draw skip the text.
        /// </summary>
        private int rowCount;
        private string text = "标注";
        private Font font = new Font("Arial", 9);
        private SolidBrush brush = new SolidBrush(Color.Black);
        private StringFormat stringFormat = new StringFormat();
        /// <summary>
        /// Anchor point kept in step with the bounds corner by Move and MoveTo.
        /// </summary>
        private PointF textPoint = PointF.Empty;
        /// <summary>
        /// Ratio of bounds height to measured text height, rewritten on every auto-fit Draw.
        /// </summary>
        private float scaleHeight = 1.0F; //缩放因子
        private float scaleWidth = 1.0F;
        private bool _autoFitBoundRectangle = true;//自动调整范围矩形大小，以适应文本的尺寸
        #endregion

        #region 构造函数
        /// <summary>
        /// The default text is sized without a Graphics. The width is the longest line's narrow
        /// plus wide character count times the font size times 2, and the height is the font height
        /// times the line count; both are then multiplied by the same 0.26458 factor. With Arial 9
        /// and 3 counted characters the width is 3 × 9 × 2 × 0.26458 ≈ 14.29.
        /// </summary>
        public CsLabel(PointF point)
        {
            // Lines are centred horizontally; vertical alignment keeps the StringFormat default.
            this.stringFormat.Alignment = StringAlignment.Center;
            this.textPoint = point;
            this.CaculateText();
            float defaultLength;
            int OneRowCountCharacter = this.TextMaxLongCharacter();
            int OneRowCountChinese = this.TextMaxLongChinese();
            defaultLength = (OneRowCountCharacter + OneRowCountChinese) * font.Size * 2;//计算文本的长度
            float length = font.GetHeight() * 0.26458F * rowCount;
            float width = defaultLength * 0.26458F;
            this.boundRectangle = new RectangleF(this.textPoint.X,
                this.textPoint.Y,
                width,
                length);
        }
        #endregion


        #region 序列化后的反序列化
        /// <summary>
        /// Restores the saved values into the existing brush and StringFormat objects. rowCount and
        /// oneRowCount are not restored; Draw recomputes them.
        /// </summary>
        protected CsLabel(SerializationInfo info, StreamingContext context): base(info, context)
        {
            this.text = info.GetString("Text");
            this.font = (Font)info.GetValue("Font", typeof(Font));
            this.brush.Color = (Color)info.GetValue("TextForeColor", typeof(Color));
            this.stringFormat.Alignment = (StringAlignment)info.GetValue("alignMent", typeof(StringAlignment));
            this.textPoint = (PointF)info.GetValue("textpos", typeof(PointF));
            this.scaleWidth = (float)info.GetValue("scalex", typeof(float));
            this.scaleHeight = (float)info.GetValue("scaley", typeof(float));
            // A stream without the AutoFitBoundRectangle entry makes GetBoolean throw, and the
            // empty catch then keeps the default true.
            try
            {
                this._autoFitBoundRectangle = info.GetBoolean("AutoFitBoundRectangle");
            }
            catch { }
        }
        #endregion

        #region 序列化时信息的很保存
        /// <summary>
        /// Only the brush colour and the alignment are saved, not the brush or StringFormat
        /// objects; the key names must match the deserializing constructor.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Text", this.text);
            info.AddValue("Font", this.font);
            info.AddValue("TextForeColor", this.brush.Color);
            info.AddValue("alignMent", this.stringFormat.Alignment);
            info.AddValue("textpos", this.textPoint);
            info.AddValue("scalex", this.scaleWidth);
            info.AddValue("scaley", this.scaleHeight);
            info.AddValue("AutoFitBoundRectangle", this._autoFitBoundRectangle);
        }
        #endregion

        #region 绘画
        public override void Draw(Graphics g)
        {
            // The background fills the whole bounds first, so the label shows as a BackColor block
            // even when there is no text to draw.
            g.FillRectangle(new SolidBrush(BackColor), this.boundRectangle.X,
                this.boundRectangle.Y,
                this.boundRectangle.Width,
                this.boundRectangle.Height);
            if (!this._autoFitBoundRectangle)
            {
                // Without auto-fit the text is wrapped inside the bounds at the font's own size.
                g.DrawString(this.text, font, brush, boundRectangle, stringFormat);
                return;
            }
            #region 调整文本大小，以适应Bound Rectangle

            // The line count is refreshed on every draw because SetText can change the text after
            // construction.
            this.CaculateText();
            if (this.rowCount == 0) return;

            // Natural size of the text in the current page unit; the bounds divided by this size
            // give the scale factors.
            SizeF size = g.MeasureString(this.text, this.font);
            float totalHeight = size.Height;
            float totalWidth = size.Width;
            this.scaleHeight = this.boundRectangle.Height / totalHeight;
            this.scaleWidth = this.boundRectangle.Width / totalWidth;
            // These offsets keep the bounds' top-left corner fixed under scaling: the translation
            // is applied after the scale, so a coordinate X maps to X·s + (X − X·s) = X. For X=10,
            // Width=40 and a measured width of 20, s=2 and the offset is −10, so 10 stays at 10
            // and the 20-wide layout box is drawn 40 wide.
            float x = this.boundRectangle.X - this.boundRectangle.X * scaleWidth;
            float y = this.boundRectangle.Y - this.boundRectangle.Y * scaleHeight;

            ///////////////////////////////////////////////
            // 绘制文本
            GraphicsContainer container = g.BeginContainer();
            // The page unit and transforms set inside the container are temporary; EndContainer
            // restores the caller's Graphics state.
            g.PageUnit = GraphicsUnit.Millimeter;
            g.TranslateTransform(x, y);
            g.ScaleTransform(scaleWidth, scaleHeight);
            RectangleF rect = RectangleF.Empty;
            rect.X = this.boundRectangle.X;
            rect.Y = this.boundRectangle.Y;
            // Dividing by the scale returns the layout box to the measured text size, which the
            // transform then stretches to fill the bounds.
            rect.Width = this.boundRectangle.Width / this.scaleWidth;
            rect.Height = this.boundRectangle.Height / this.scaleHeight;
            g.DrawString(this.text, font, brush, rect, stringFormat);
            g.EndContainer(container);

            #endregion
        }
        #endregion

        #region 移动
        /// <summary>
        /// Moves the anchor point and the bounds corner by the same offset so they stay together.
        /// </summary>
        public override void Move(float offsetX, float offsetY)
        {
            this.textPoint.X += offsetX;
            this.textPoint.Y += offsetY;
            this.boundRectangle.X += offsetX;
            this.boundRectangle.Y += offsetY;
        }
        #endregion

        #region 移动到
        public override void MoveTo(float x, float y)
        {
            this.textPoint.X = x;
            this.textPoint.Y = y;
            this.boundRectangle.X = x;
            this.boundRectangle.Y = y;
        }
        #endregion

        #region 缩放
        /// <summary>
        /// Moves the edges that belong to the handle in sizingEdge, through the base X, Y, Width
        /// and Height properties. Judged by effect: 0 is the top-left corner, 1 the top, 2 the
        /// top-right, 3 the left, 4 the right, 5 the bottom-left, 6 the bottom and 7 the
        /// bottom-right. Moving a top or left edge shifts Y or X and shrinks Height or Width by the
        /// same amount, so the opposite edge stays put. Any other value, including -1, changes
        /// nothing.
        /// </summary>
        public override RectangleF Inflate(float x, float y)
        {
            System.Drawing.RectangleF previewRect = this.boundRectangle;
            switch (this.sizingEdge)
            {
                case 0:
                    this.X += x;
                    this.Y += y;
                    this.Width -= x;
                    this.Height -= y;
                    // textPoint is adjusted only in cases 0, 1 and 2; the other cases leave it
                    // where it is.
                    this.textPoint.X += x;
                    this.textPoint.Y += y;
                    break;
                case 1:
                    this.Y += y;
                    this.Height -= y;
                    this.textPoint.Y += y;
                    break;
                case 2:
                    this.Width += x;
                    this.Y += y;
                    this.Height -= y;
                    this.textPoint.X += x;
                    break;
                case 3:
                    this.X += x;
                    this.Width -= x;
                    break;
                case 4:
                    this.Width += x;
                    break;
                case 5:
                    this.X += x;
                    this.Width -= x;
                    this.Height += y;
                    break;
                case 6:
                    this.Height += y;
                    break;
                case 7:
                    this.Width += x;
                    this.Height += y;
                    break;
            }

            // A result under 2 units wide or high is undone, and the return value is always the
            // bounds from before the call.
            if (this.boundRectangle.Width < 2 || this.boundRectangle.Height < 2)
            {
                this.boundRectangle = previewRect;
            }

            return previewRect;
        }
        #endregion

        #region 设置字型
        private void SetStringFont(Graphics g)
        {
        }
        #endregion

        #region 得到属性 修改属性
        /// <summary>
        /// Copies the current settings into the dialog and, on OK, copies them back. Colours,
        /// alignment and the auto-fit flag are applied directly, while text and font go through
        /// SetText, so a blank text in the dialog keeps both the old text and the old font. The
        /// dialog's own result is returned either way.
        /// </summary>
        public override DialogResult ShowPropertyDialog()
        {
            DlgEntityProps dlgLabelProp = new DlgEntityProps();
            dlgLabelProp.LabelText = this.text;
            dlgLabelProp.LabelFont = this.font;
            dlgLabelProp.LabelForeColor = this.brush.Color;
            dlgLabelProp.LabelBackColor = this.BackColor;
            dlgLabelProp.LabelAlignMent = this.stringFormat.Alignment;
            dlgLabelProp.AutoFitBoundRectangle = this._autoFitBoundRectangle;
            if (dlgLabelProp.ShowDialog() == DialogResult.OK)
            {
                this.brush.Color = dlgLabelProp.LabelForeColor;
                this.stringFormat.Alignment = dlgLabelProp.LabelAlignMent;
                this.BackColor = (Color)dlgLabelProp.LabelBackColor;
                this._autoFitBoundRectangle = dlgLabelProp.AutoFitBoundRectangle;
                Graphics gg = Graphics.FromHwnd(dlgLabelProp.Handle);
                gg.PageUnit = GraphicsUnit.Millimeter;
                this.SetText(dlgLabelProp.LabelText, dlgLabelProp.LabelFont, gg);
            }
            return dlgLabelProp.DialogResult;
        }
        /// <summary>
        /// Unlike a curve, a label's bounds can be set directly; an auto-fit Draw then fits the
        /// text to the new rectangle.
        /// </summary>
        protected override void SetBoundRect(RectangleF rect)
        {
            this.boundRectangle = rect;
        }

        protected override void SetBoundWidth(float width)
        {
            this.boundRectangle.Width = width;
        }

        protected override void SetBoundHeight(float height)
        {
            this.boundRectangle.Height = height;
        }
        #endregion

        #region 计算文本
        /// <summary>
        /// 计算文本有多少行和最大行的长度
        /// </summary>
        private void CaculateText()
        {
            // Line lengths are measured in bytes of Encoding.Default, so on a double-byte code
            // page a wide character counts twice. For "ab\ncde" in single-byte characters the
            // result is rowCount 2 and oneRowCount 3; empty text gives 0 and 0.
            this.oneRowCount = 0;
            if (this.text.Length > 0)
            {
                int totalRow = 0;
                StringReader strReader = new StringReader(this.text);
                string oneRow = "";
                // ReadLine returns null after the last line, which ends the loop; a trailing
                // newline does not add an empty line.
                while (oneRow != null)
                {
                    oneRow = strReader.ReadLine();
                    if (oneRow != null)
                    {
                        totalRow++;
                        int length = System.Text.Encoding.Default.GetByteCount(oneRow);//每行的长度
                        if (length > this.oneRowCount)
                        {
                            this.oneRowCount = length;
                        }
                    }
                }
                this.rowCount = totalRow;
                strReader.Close();
            }
            else
            {
                this.rowCount = 0;
                this.oneRowCount = 0;
            }
        }
        /// <summary>
        /// Finds the first line with the greatest byte count (later lines of equal length do not
        /// replace it), round-trips it through Encoding.Default and counts characters below 256.
        /// </summary>
        private int TextMaxLongCharacter()//多少个英文
        {
            int count = 0;
            if (this.text.Length == 0)
            {
                return count;
            }
            string strTemp = "";
            int oneRowCount = 0;
            if (this.text.Length > 0)
            {
                StringReader strReader = new StringReader(this.text);
                string oneRow = "";
                while (oneRow != null)
                {
                    oneRow = strReader.ReadLine();
                    if (oneRow != null)
                    {
                        int length = System.Text.Encoding.Default.GetByteCount(oneRow);//每行的长度
                        if (length > oneRowCount)
                        {
                            strTemp = oneRow;
                            oneRowCount = length;
                        }
                    }
                }
                strReader.Close();
            }
            byte[] sarr = System.Text.Encoding.Default.GetBytes(strTemp);
            char[] carr = System.Text.Encoding.Default.GetChars(sarr);
            foreach (char c in carr)
            {
                if (c < 256) count++;
            }
            return count;
        }
        /// <summary>
        /// Same longest-line search as TextMaxLongCharacter but counts characters above 255, so the
        /// two results add up to the character count of that line after the round trip.
        /// </summary>
        private int TextMaxLongChinese()//多少个汉字
        {
            int count = 0;
            if (this.text.Length == 0)
            {
                return count;
            }
            string strTemp = "";
            int oneRowCount = 0;
            if (this.text.Length > 0)
            {
                StringReader strReader = new StringReader(this.text);
                string oneRow = "";
                while (oneRow != null)
                {
                    oneRow = strReader.ReadLine();
                    if (oneRow != null)
                    {
                        int length = System.Text.Encoding.Default.GetByteCount(oneRow);//每行的长度
                        if (length > oneRowCount)
                        {
                            strTemp = oneRow;
                            oneRowCount = length;
                        }
                    }
                }
                strReader.Close();
            }
            byte[] sarr = System.Text.Encoding.Default.GetBytes(strTemp);
            char[] carr = System.Text.Encoding.Default.GetChars(sarr);
            foreach (char c in carr)
            {
                if (c > 255) count++;
            }
            return count;
        }
        /// <summary>
        /// Returns the line that the two counters above examine, picked by the same rule; empty
        /// text gives an empty string.
        /// </summary>
        private string TextMaxLongString()
        {
            if (this.text.Length == 0)
            {
                return "";
            }
            string strTemp = "";
            int oneRowCount = 0;
            if (this.text.Length > 0)
            {
                StringReader strReader = new StringReader(this.text);
                string oneRow = "";
                while (oneRow != null)
                {
                    oneRow = strReader.ReadLine();
                    if (oneRow != null)
                    {
                        int length = System.Text.Encoding.Default.GetByteCount(oneRow);//每行的长度
                        if (length > oneRowCount)
                        {
                            strTemp = oneRow;
                            oneRowCount = length;
                        }
                    }
                }
                strReader.Close();
            }
            return strTemp;
        }
        #endregion
        #region 设置文本
        /// <summary>
        /// 设置文本
        /// </summary>
        public void SetText(string s, Font f, Graphics g)
        {
            // Whitespace-only text is rejected, and the font is then not applied either; a null
            // string throws NullReferenceException from Trim.
            if (s.Trim() == "")
            {
                return;
            }
            this.text = s;
            this.font = f;
        }
        #endregion

        #region Property definition

        /// <summary>
        /// Read-only; text and font change only through SetText, which keeps blank text out of the
        /// label.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
        }

        public Font Font
        {
            get
            {
                return this.font;
            }
        }

        /// <summary>
        /// Backed by the brush Draw uses, so a change shows on the next repaint.
        /// </summary>
        public Color TextForeColor
        {
            get
            {
                return this.brush.Color;
            }
            set
            {
                this.brush.Color = value;
            }
        }

        /// <summary>
        /// An auto-fit Draw recomputes both scale values, and the other drawing path does not read
        /// them.
        /// </summary>
        public float ScaleX
        {
            get { return this.scaleWidth; }
            set { this.scaleWidth = value; }
        }

        public float ScaleY
        {
            get { return this.scaleHeight; }
            set { this.scaleHeight = value; }
        }

        /// <summary>
        /// Horizontal alignment of each line within the layout box.
        /// </summary>
        public StringAlignment StringAlignment
        {
            get { return this.stringFormat.Alignment; }
            set { this.stringFormat.Alignment = value; }
        }

        /// <summary>
        /// 自动调整范围矩形大小，以适应文本的尺寸
        /// </summary>
        public bool AutoFitBoundRectangle
        {
            get { return this._autoFitBoundRectangle; }
            set { this._autoFitBoundRectangle = value; }
        }
        #endregion
    }
}
