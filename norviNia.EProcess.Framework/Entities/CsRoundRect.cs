/*
 * Models a rectangle with rounded corners and an optional label, drawn with GDI+ and stored
 * through custom serialization. The corner radii are not edited directly. A ninth selection handle
 * (offsetPoint) sits in the bottom-right quarter, and its distance from the bottom-right corner
 * becomes the horizontal and vertical radius. TrySizing records which handle lies under the
 * pointer in sizingEdge, and Inflate uses that index to resize the bounds or move the radius
 * handle. The bound setters rescale the handle's distance from the corner as the size changes, so
 * the rounding follows the shape.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace norviNia.EProcess.Framework.Entities
{
    /// <summary>
    /// Pen, fill and colour settings, selectionRects and sizingEdge are inherited; this class adds
    /// the corner radii, the radius handle and the label, and fills in the selection handles.
    /// </summary>
    [Serializable()]
    public class CsRoundRect : CsEntity
    {
        /// <summary>
        /// Corner radius along x, so each corner ellipse is twice this wide. SetOffsetPoint sets it
        /// from the handle, and a zero in either radius makes DrawEllipticRtn fall back to a plain
        /// rectangle.
        /// </summary>
        float roundWidth = 1.0F;
        float roundHeight = 1.0F;

        /// <summary>
        /// Radius handle in page units. The radii equal the bottom-right corner minus this point,
        /// so Move and MoveTo shift it with the bounds to keep the radii unchanged.
        /// </summary>
        private PointF offsetPoint = PointF.Empty;

        private string text = "";
        private Font font = new Font("Arial", 9);
        private SolidBrush brush = new SolidBrush(Color.Black);
        /// <summary>
        /// The public constructors centre the label both ways; the deserialization constructor
        /// restores the saved alignments instead.
        /// </summary>
        private StringFormat stringFormat = new StringFormat();
        public CsRoundRect()
        {
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
        }
        /// <summary>
        /// Places the handle from the default radius of 1, near the bottom-right corner; the ref
        /// rectangle is only read. Example: rect (0,0,40,20) gives a handle at (40.04, 19).
        /// </summary>
        public CsRoundRect(ref RectangleF rect)
        {
            boundRectangle = rect;
            offsetPoint.X = rect.X + rect.Width - roundWidth + 1.04F;
            offsetPoint.Y = rect.Y + rect.Height - roundHeight;
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
        }

        public CsRoundRect(RectangleF rect)
        {
            boundRectangle = rect;
            offsetPoint.X = rect.X + rect.Width - roundWidth + 1.04F;
            offsetPoint.Y = rect.Y + rect.Height - roundHeight;
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Field initializers run before this body, so brush and stringFormat already exist and
        /// only their colour and alignments are overwritten. Each key must match the name written
        /// in GetObjectData.
        /// </summary>
        protected CsRoundRect(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            roundWidth = (float)info.GetValue("roundwidth", typeof(float));
            roundHeight = (float)info.GetValue("roundheight", typeof(float));
            offsetPoint = (PointF)info.GetValue("offsetP", typeof(PointF));

            text = info.GetString("Text");
            font = (Font)info.GetValue("Font", typeof(Font));
            brush.Color = (Color)info.GetValue("TextForeColor", typeof(Color));
            stringFormat.Alignment = (StringAlignment)info.GetValue("alignMent", typeof(StringAlignment));
            stringFormat.LineAlignment = (StringAlignment)info.GetValue("valignMent", typeof(StringAlignment));
        }
        /// <summary>
        /// Writes the brush colour and the two alignments rather than the brush and StringFormat
        /// objects; the deserialization constructor applies these values to the objects its
        /// initializers create.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("roundwidth", roundWidth);
            info.AddValue("roundheight", roundHeight);
            info.AddValue("offsetP", offsetPoint);

            info.AddValue("Text",text);
            info.AddValue("Font",font);
            info.AddValue("TextForeColor",brush.Color);
            info.AddValue("alignMent", stringFormat.Alignment);
            info.AddValue("valignMent", stringFormat.LineAlignment);
        }

        /// <summary>
        /// The copy carries only the bounds. Its handle is recomputed from the default radius, and
        /// its text, font and styles start at their defaults.
        /// </summary>
        public CsEntity RectCopy()
        {
			CsRoundRect tempEntity = new CsRoundRect(this.boundRectangle);
            return tempEntity;
        }

        public PointF GetLeftTopPt()
        {
            return new PointF(boundRectangle.X, boundRectangle.Y);
        }
        public PointF GetRightBottomPt()
        {
            return new PointF(boundRectangle.X + boundRectangle.Width, boundRectangle.Y + boundRectangle.Height);
        }

        /// <summary>
        /// The shape is painted first, so the label, laid out inside the bounds by stringFormat,
        /// appears over the fill.
        /// </summary>
        public override void Draw(Graphics g)
        {
            DrawEllipticRtn(g);
            g.DrawString(text, font, brush, boundRectangle, stringFormat);
        }

        /// <summary>
        /// Builds the outline from four quarter-ellipse arcs joined by four straight lines. It
        /// fills the same area with four corner ellipses plus five rectangles: four edge strips and
        /// a centre. Example: bounds (0,0,40,20) with radii 5 and 4 give 10x8 corner ellipses at
        /// (0,0), (0,12), (30,0) and (30,12), a top strip (5,0,30,4), 5x12 side strips and a centre
        /// (5,4,30,12).
        /// </summary>
        private void DrawEllipticRtn(Graphics g)
        {
            float left = this.boundRectangle.X;
            float top = this.boundRectangle.Y;
            float x = this.boundRectangle.X;

            float widthMy = this.boundRectangle.Width;
            float heightMy = this.boundRectangle.Height;


            // Zero-sized bounds draw nothing here; Draw still draws the label.
            if(widthMy==0||heightMy==0)
            {
                return;
            }

            // A zero radius on either axis leaves no curve to draw, so the plain bounds are
            // outlined and the base drawing runs instead of the arcs.
            if ((roundWidth == 0) || (roundHeight == 0))
            {
                g.DrawRectangle(pen, boundRectangle.X, boundRectangle.Y, boundRectangle.Width, boundRectangle.Height);
                base.Draw(g);
                return;
            }
            // Each corner box is twice the radius on each axis and sits flush in its corner, so
            // one quarter of its ellipse forms the rounded corner.
            RectangleF LeftTopRect = RectangleF.Empty;
            RectangleF LeftBottomRect = RectangleF.Empty;
            RectangleF RightTopRect = RectangleF.Empty;
            RectangleF RightBottomRect = RectangleF.Empty;

            LeftTopRect.X = left;
            LeftTopRect.Y = top;

            LeftBottomRect.X = left;
            LeftBottomRect.Y = top + heightMy - roundHeight * 2;

            RightTopRect.X = x + widthMy - roundWidth * 2;
            RightTopRect.Y = top;

            RightBottomRect.X = x + widthMy - roundWidth * 2;
            RightBottomRect.Y = top + heightMy - roundHeight * 2;

            RightBottomRect.Width =
            RightTopRect.Width =
            LeftBottomRect.Width =
            LeftTopRect.Width = roundWidth * 2;


            RightBottomRect.Height =
            RightTopRect.Height =
            LeftBottomRect.Height =
            LeftTopRect.Height = roundHeight * 2;

            // Only Solid and Hatch fill the shape. Any other fill mode leaves the interior
            // untouched and draws just the outline. Each fill call creates its own brush.
            if (this.FillMode == EntityFillMode.Solid || this.FillMode == EntityFillMode.Hatch)
            {
                if (this.FillMode == EntityFillMode.Solid)
                {
                    g.FillEllipse(new SolidBrush(this.BackColor), LeftTopRect);
                    g.FillEllipse(new SolidBrush(this.BackColor), LeftBottomRect);
                    g.FillEllipse(new SolidBrush(this.BackColor), RightTopRect);
                    g.FillEllipse(new SolidBrush(this.BackColor), RightBottomRect);
                }
                else
                {
                    g.FillEllipse(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), LeftTopRect);
                    g.FillEllipse(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), LeftBottomRect);
                    g.FillEllipse(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), RightTopRect);
                    g.FillEllipse(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), RightBottomRect);
                }

                RectangleF TopMidRect = RectangleF.Empty;
                RectangleF LeftMidRect = RectangleF.Empty;
                RectangleF BottomMidRect = RectangleF.Empty;
                RectangleF RightMidRect = RectangleF.Empty;
                RectangleF CenterMidRect = RectangleF.Empty;
                // The edge strips get a size only when both radii are positive, otherwise they
                // stay empty; the centre rectangle is sized in every case.
                if (this.roundWidth > 0 && this.roundHeight > 0)
                {
                    TopMidRect.X = this.boundRectangle.X + this.roundWidth;
                    TopMidRect.Y = this.boundRectangle.Y;
                    TopMidRect.Height = roundHeight;
                    TopMidRect.Width = this.boundRectangle.Width - 2 * roundWidth;

                    RightMidRect.X = this.boundRectangle.X + this.boundRectangle.Width - roundWidth;
                    RightMidRect.Y = this.boundRectangle.Y + roundHeight;
                    RightMidRect.Height = this.boundRectangle.Height - 2 * roundHeight;
                    RightMidRect.Width = roundWidth;

                    BottomMidRect.X = this.boundRectangle.X + roundWidth;
                    BottomMidRect.Y = this.boundRectangle.Y + this.boundRectangle.Height - roundHeight;
                    BottomMidRect.Height = roundHeight;
                    BottomMidRect.Width = this.boundRectangle.Width - 2 * roundWidth;

                    LeftMidRect.X = this.boundRectangle.X;
                    LeftMidRect.Y = this.boundRectangle.Y + roundHeight;
                    LeftMidRect.Height = this.boundRectangle.Height - 2 * roundHeight;
                    LeftMidRect.Width = roundWidth;
                }

                // The centre spans between the inner edges of the corner boxes. Together with the
                // strips and corner ellipses, it covers the rounded area without gaps.
                CenterMidRect.X = this.boundRectangle.X + roundWidth;
                CenterMidRect.Y = this.boundRectangle.Y + roundHeight;
                CenterMidRect.Height = this.boundRectangle.Height - 2 * roundHeight;
                CenterMidRect.Width = this.boundRectangle.Width - 2 * roundWidth;

                if (this.FillMode == EntityFillMode.Solid)
                {
                    g.FillRectangle(new SolidBrush(this.BackColor), TopMidRect);
                    g.FillRectangle(new SolidBrush(this.BackColor), RightMidRect);
                    g.FillRectangle(new SolidBrush(this.BackColor), BottomMidRect);
                    g.FillRectangle(new SolidBrush(this.BackColor), LeftMidRect);
                    g.FillRectangle(new SolidBrush(this.BackColor), CenterMidRect);
                }
                else
                {
                    g.FillRectangle(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), TopMidRect);
                    g.FillRectangle(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), RightMidRect);
                    g.FillRectangle(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), BottomMidRect);
                    g.FillRectangle(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), LeftMidRect);
                    g.FillRectangle(new HatchBrush(this.HatchStyle, this.HatchColor, this.BackColor), CenterMidRect);
                }
            }

            // GDI+ measures angles clockwise from the positive x-axis, so each arc is the quarter
            // facing its corner: 180-270 top-left, 270-360 top-right, 0-90 bottom-right, 90-180
            // bottom-left.
            g.DrawArc(pen, LeftTopRect.X, LeftTopRect.Y, roundWidth * 2, roundHeight * 2, 180, 90);
            g.DrawArc(pen, RightTopRect.X, RightTopRect.Y, roundWidth * 2, roundHeight * 2, 270, 90);
            g.DrawArc(pen, RightBottomRect.X, RightBottomRect.Y, roundWidth * 2, roundHeight * 2, 0, 90);
            g.DrawArc(pen, LeftBottomRect.X, LeftBottomRect.Y, roundWidth * 2, roundHeight * 2, 90, 90);

            // Each line joins two arc ends. With the example bounds above, the top edge runs from
            // (5,0) to (35,0) and the right edge from (40,4) to (40,16).
            g.DrawLine(pen, LeftTopRect.X + roundWidth, LeftTopRect.Y, RightTopRect.X + roundWidth, RightTopRect.Y);
            g.DrawLine(pen, LeftTopRect.X, LeftTopRect.Y + roundHeight, LeftBottomRect.X, LeftBottomRect.Y + roundHeight);
            g.DrawLine(pen, LeftBottomRect.X + roundWidth, LeftBottomRect.Y + 2 * roundHeight, RightBottomRect.X + roundWidth, RightBottomRect.Y + 2 * roundHeight);
            g.DrawLine(pen, RightTopRect.X + 2 * roundWidth, RightTopRect.Y + roundHeight, RightBottomRect.X + 2 * roundWidth, RightBottomRect.Y + roundHeight);
        }

        /// <summary>
        /// Shifts the bounds and the handle by the same offset, so the radii stay as they were.
        /// </summary>
        public override void Move(float offsetX, float offsetY)
        {
            boundRectangle.X += offsetX;
            boundRectangle.Y += offsetY;
            offsetPoint.X += offsetX;
            offsetPoint.Y += offsetY;
        }
        /// <summary>
        /// Turns the target top-left into a delta and applies it to the handle, so the handle keeps
        /// its place relative to the bounds.
        /// </summary>
        public override void MoveTo(float x, float y)
        {
            float dx = x - boundRectangle.X;
            float dy = y - boundRectangle.Y;

            offsetPoint.X += dx;
            offsetPoint.Y += dy;

            boundRectangle.X = x;
            boundRectangle.Y = y;
        }
        /// <summary>
        /// Builds eight resize boxes, 4x4 pixels each and centred on the corners and edge
        /// midpoints, then converts them back to page units so their pixel size does not depend on
        /// the page scale of g. Index 8 is the radius handle. The array has ten slots, and slot 9
        /// is left as an empty rectangle.
        /// </summary>
        protected override void SetSelectionBlockRectangles(Graphics g)
        {
            selectionRects = new RectangleF[10];
            Rectangle rect;
            rect = Utilities.PageUnitConvert.PageToPixel(boundRectangle, g);

            selectionRects[0] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left - 2, rect.Top - 2), new Size(4, 4)), g);
            selectionRects[1] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left + rect.Width / 2 - 2, rect.Top - 2), new Size(4, 4)), g);
            selectionRects[2] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Right - 2, rect.Top - 2), new Size(4, 4)), g);
            selectionRects[3] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left - 2, rect.Top + rect.Height / 2 - 2), new Size(4, 4)), g);
            selectionRects[4] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Right - 2, rect.Top + rect.Height / 2 - 2), new Size(4, 4)), g);
            selectionRects[5] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left - 2, rect.Bottom - 2), new Size(4, 4)), g);
            selectionRects[6] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Left + rect.Width / 2 - 2, rect.Bottom - 2), new Size(4, 4)), g);
            selectionRects[7] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(rect.Right - 2, rect.Bottom - 2), new Size(4, 4)), g);

            Point pt = Point.Empty;
            pt.X = Utilities.PageUnitConvert.PageToPixelX(offsetPoint.X, g);
            pt.Y = Utilities.PageUnitConvert.PageToPixelY(offsetPoint.Y, g);

            selectionRects[8] = Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(pt.X - 2, pt.Y - 2), new Size(4, 4)), g);            
            
        }
        /// <summary>
        /// Recomputes the boxes first, so the hit rectangles TrySizing uses match what was last
        /// drawn. With isRef the boxes are filled; otherwise they are outlined with a pen 1/DpiX
        /// wide.
        /// </summary>
        public override void DrawSelectionBlocks(Graphics g, bool isRef)
        {
            SetSelectionBlockRectangles(g);
 
            foreach (RectangleF rect in selectionRects)
            {
                if (isRef)
                {
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight), rect.X, rect.Y, rect.Width, rect.Height);
                }
                else
                {
                    g.DrawRectangle(new Pen(SystemColors.Highlight, 1.0f / g.DpiX), rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
        }
     
        /// <summary>
        /// If selectionRects is null or shorter than nine, the result is the default cursor with
        /// sizingEdge -1. Otherwise handles are tested in index order and the first box containing
        /// the point wins, so where the radius handle overlaps a corner box, resizing from that
        /// corner takes precedence.
        /// </summary>
        public override Cursor TrySizing(PointF point)
        {
            if (selectionRects == null || selectionRects.GetLength(0) < 9)
            {
                sizingEdge = -1;
                return Cursors.Default;
            }
            else
            {
                if (selectionRects[0].Contains(point))
                {
                    sizingEdge = 0;
                    return Cursors.SizeNWSE;
                }
                else if (selectionRects[1].Contains(point))
                {
                    sizingEdge = 1;
                    return Cursors.SizeNS;
                }
                else if (selectionRects[2].Contains(point))
                {
                    sizingEdge = 2;
                    return Cursors.SizeNESW;
                }
                else if (selectionRects[3].Contains(point))
                {
                    sizingEdge = 3;
                    return Cursors.SizeWE;
                }
                else if (selectionRects[4].Contains(point))
                {
                    sizingEdge = 4;
                    return Cursors.SizeWE;
                }
                else if (selectionRects[5].Contains(point))
                {
                    sizingEdge = 5;
                    return Cursors.SizeNESW;
                }
                else if (selectionRects[6].Contains(point))
                {
                    sizingEdge = 6;
                    return Cursors.SizeNS;
                }
                else if (selectionRects[7].Contains(point))
                {
                    sizingEdge = 7;
                    return Cursors.SizeNWSE;
                }
                else if (selectionRects[8].Contains(point))
                {
                    sizingEdge = 8;
                    return Cursors.SizeAll;
                }
                else
                {
                    sizingEdge = -1;
                    return Cursors.Default;
                }
            }
        }
     
        /// <summary>
        /// Applies the pointer delta to the edges named by sizingEdge. Left or top handles move
        /// that edge and shrink the size by the same amount, keeping the opposite edge in place;
        /// right or bottom handles only grow the size. Every branch ends in SetOffsetPoint, which
        /// clamps the handle and recomputes the radii; case 8 moves only the handle. The value
        /// returned is the rectangle from before the call, whether or not the change was kept.
        /// </summary>
        public override RectangleF Inflate(float x, float y)
        {
            RectangleF oldRect = boundRectangle;
            switch (sizingEdge)
            {
                case 0:
                    X += x;
                    Y += y;
                    Width -= x;
                    Height -= y;
                    SetOffsetPoint(x, y);
                    break;
                case 1:
                    Y += y;
                    Height -= y;
                    SetOffsetPoint(x, y);
                    break;
                case 2:
                    Width += x;
                    Y += y;
                    Height -= y;
                    offsetPoint.Y += y;
                    // The Width and Height setters already keep the handle's distance from the
                    // right and bottom edges in proportion. The X and Y setters do not move it, so
                    // it is moved here with the left or top edge only, and SetOffsetPoint just
                    // clamps it. Cases 4 to 7 behave the same way.
                    SetOffsetPoint(0, 0);
                    break;
                case 3:
                    X += x;
                    Width -= x;
                    SetOffsetPoint(x, y);
                    break;
                case 4:
                    Width += x;
                    SetOffsetPoint(0, 0);
                    break;
                case 5:
                    X += x;
                    Width -= x;
                    Height += y;
                    offsetPoint.X += x;
                    SetOffsetPoint(0, 0);
                    break;
                case 6:
                    Height += y;
                    SetOffsetPoint(0, 0);
                    break;
                case 7:
                    Width += x;
                    Height += y;
                    SetOffsetPoint(0, 0);
                    break;
                case 8:
                    SetOffsetPoint(x, y);
                    break;
                default:
                    break;
            }

            // A result under 2 units wide or high restores the old bounds. Example: a width of 3
            // dragged by -1.5 from the right becomes 1.5 and is reverted.
            if ((boundRectangle.Width < 2.0f) || (boundRectangle.Height < 2.0f))
            {
                boundRectangle = oldRect;                
            }

            return oldRect;
        }

        /// <summary>
        /// Scales the handle's distance from the bottom-right corner by the size ratio, so the
        /// rounding keeps its proportion. For example, a width of 40 to 80 with the handle 5 from
        /// the right leaves it 10 from the right. With an old width or height of zero, the handle
        /// is placed the current radius in from that edge instead.
        /// </summary>
        protected override void SetBoundRect(RectangleF rect)
        {
            // Distances are measured from the right and bottom edges because the radii are defined
            // from that corner.
            float oldOffX = boundRectangle.Right - offsetPoint.X;
            float oldOffY = boundRectangle.Bottom - offsetPoint.Y;

            float oldWidth = boundRectangle.Width;
            float oldHeight = boundRectangle.Height;

            boundRectangle = rect;

            float nWidth = rect.Width;
            float nHeight = rect.Height;

            offsetPoint.X = rect.Right - ScaledOffset(oldOffX, nWidth, oldWidth, roundWidth);
            offsetPoint.Y = rect.Bottom - ScaledOffset(oldOffY, nHeight, oldHeight, roundHeight);
        }
        /// <summary>
        /// Same proportional rule as SetBoundRect, for a width change. X stays, so the right edge
        /// moves; the vertical ratio is 1, leaving the handle's distance from the bottom unchanged.
        /// </summary>
        protected override void SetBoundWidth(float width)
        {
            float oldOffX = boundRectangle.Right - offsetPoint.X;
            float oldOffY = boundRectangle.Bottom - offsetPoint.Y;

            float oldWidth = boundRectangle.Width;
            float oldHeight = boundRectangle.Height;

            boundRectangle.Width = width;

            float nWidth = boundRectangle.Width;
            float nHeight = boundRectangle.Height;

            offsetPoint.X = boundRectangle.Right - ScaledOffset(oldOffX, nWidth, oldWidth, roundWidth);
            offsetPoint.Y = boundRectangle.Bottom - ScaledOffset(oldOffY, nHeight, oldHeight, roundHeight);
        }
        /// <summary>
        /// Mirror of SetBoundWidth. Y stays, so the bottom edge moves, and the horizontal ratio is
        /// 1, leaving the handle's distance from the right unchanged.
        /// </summary>
        protected override void SetBoundHeight(float height)
        {
            float oldOffX = boundRectangle.Right - offsetPoint.X;
            float oldOffY = boundRectangle.Bottom - offsetPoint.Y;

            float oldWidth = boundRectangle.Width;
            float oldHeight = boundRectangle.Height;

            boundRectangle.Height = height;

            float nWidth = boundRectangle.Width;
            float nHeight = boundRectangle.Height;

            offsetPoint.X = boundRectangle.Right - ScaledOffset(oldOffX, nWidth, oldWidth, roundWidth);
            offsetPoint.Y = boundRectangle.Bottom - ScaledOffset(oldOffY, nHeight, oldHeight, roundHeight);
        }

        /// <summary>
        /// A zero old size would divide by zero, so the current radius becomes the new distance.
        /// Otherwise the distance scales linearly, for example 6 * (30 / 60) = 3.
        /// </summary>
        private static float ScaledOffset(float oldOff, float newSize, float oldSize, float round)
        {
            return oldSize == 0 ? round : oldOff * (newSize / oldSize);
        }

        /// <summary>
        /// Moves the handle by (x, y), then clamps it to the bottom-right quarter: at least 1.04
        /// past the centre, and pulled back to 1.04 inside any edge it passes. The radii are then
        /// its distance from the bottom-right corner. Example: bounds (0,0,40,20) have centre
        /// (20,10). A handle dragged to (10,5) is clamped to (21.04,11.04), giving radii 18.96 and
        /// 8.96. Dragged to (45,25), it becomes (38.96,18.96), giving radii 1.04.
        /// </summary>
        private void SetOffsetPoint(float x, float y)
        {
            PointF center = PointF.Empty;
            PointF max = PointF.Empty;

            center.X = boundRectangle.X + boundRectangle.Width / 2;
            center.Y = boundRectangle.Y + boundRectangle.Height / 2;

            max.X = boundRectangle.X + boundRectangle.Width;
            max.Y = boundRectangle.Y + boundRectangle.Height;

            offsetPoint.X += x;
            offsetPoint.Y += y;
            if (offsetPoint.X < center.X)
            {
                offsetPoint.X = center.X + 1.04F;
            }
            if (offsetPoint.Y < center.Y)
            {
                offsetPoint.Y = center.Y + 1.04F;
            }
            if (offsetPoint.X > max.X)
            {
                offsetPoint.X = max.X - 1.04F;
            }
            if (offsetPoint.Y > max.Y)
            {
                offsetPoint.Y = max.Y - 1.04F;
            }

            this.roundWidth = max.X - this.offsetPoint.X;
            this.roundHeight = max.Y - this.offsetPoint.Y;
            // The radii are taken before this nudge. A handle exactly on the corner therefore
            // yields zero radii and a plain rectangle in Draw, while the handle itself moves 1.04
            // left so it stays off the corner.
            if (max.X == offsetPoint.X && max.Y == offsetPoint.Y)
            {
                offsetPoint.X -= 1.04F;
            }
        }

        /// <summary>
        /// Loads the label and entity style into the dialog and writes them back only on OK. The
        /// dialog's result is returned either way.
        /// </summary>
        public override DialogResult ShowPropertyDialog()
        {
            Forms.DlgEntityProps dlg = new norviNia.EProcess.Framework.Forms.DlgEntityProps();

            dlg.LabelText = this.text;
            dlg.LabelFont = font;
            dlg.LabelForeColor = this.brush.Color;
            dlg.LabelAlignMent = this.stringFormat.Alignment;
            dlg.LabelValignMent = this.stringFormat.LineAlignment;

            dlg.EntityForeColor = this.ForeColor;
            dlg.EntityPenStyle = this.PenDashStyle;
            dlg.EntityPenWidth = this.PenWidth;
            dlg.EntityEntityFillMode = this.FillMode;
            dlg.EntityBackColor = this.BackColor;
            dlg.EntityHatchStyle = this.HatchStyle;
            dlg.EntityHatchForeColor = this.HatchColor;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.brush.Color = dlg.LabelForeColor;
                this.stringFormat.Alignment = dlg.LabelAlignMent;
                this.stringFormat.LineAlignment = dlg.LabelValignMent;
                // The font is assigned here as well because SetText returns early on blank text,
                // which would otherwise drop a font change.
                this.font = dlg.LabelFont;
                Graphics g = Graphics.FromHwnd(dlg.Handle);
                g.PageUnit = GraphicsUnit.Millimeter;
                SetText(dlg.LabelText, dlg.LabelFont, g);

                this.ForeColor = (Color)dlg.EntityForeColor;
                this.PenDashStyle = (DashStyle)dlg.EntityPenStyle;
                this.PenWidth = (float)dlg.EntityPenWidth;
                this.FillMode = (EntityFillMode)dlg.EntityEntityFillMode;
                this.BackColor = (Color)dlg.EntityBackColor;
                this.HatchStyle = (HatchStyle)dlg.EntityHatchStyle;
                this.HatchColor = (Color)dlg.EntityHatchForeColor;
            }
            return dlg.DialogResult;
        }

        /*-----------------------------------------------------------------
         * 功能：为图元设置文本
         *----------------------------------------------------------------*/
        public void SetText(string s, Font f, Graphics g)
        {
            // Empty or whitespace-only text is ignored, so the existing text and font are kept; a
            // null string throws on Trim.
            if (s.Trim() == "")
            {
                return;
            }
            this.text = s;
            this.font = f;
        }
        /// <summary>
        /// Text and Font are read-only here; they change through SetText or the property dialog.
        /// </summary>
        public string Text
        {
            get { return this.text; }
        }
        public Font Font
        {
            get { return font; }
        }
        /// <summary>
        /// The label colour lives in the brush that Draw uses, so a new value shows on the next
        /// paint.
        /// </summary>
        public System.Drawing.Color TextForeColor
        {
            get { return this.brush.Color; }
            set { this.brush.Color = value; }
        }

        /// <summary>
        /// Covers horizontal alignment only; vertical alignment changes through the property dialog
        /// or deserialization.
        /// </summary>
        public StringAlignment StringAlignment
        {
            get { return stringFormat.Alignment; }
            set { stringFormat.Alignment = value; }
        }
    }
}
