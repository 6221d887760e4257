/*
 * Keeps a curve as an ordered list of boxed PointF values and draws it with GDI+ cardinal splines:
 * closed when the fill mode is Solid or Hatch, open otherwise, all with one shared tension.
 * Construction from a list, Move and Inflate each rescan the points to rebuild boundRectangle from
 * the smallest and largest X and Y. Editing runs in a fixed order. SetSelectionBlockRectangles
 * builds one small handle per point, TrySizing stores the index of the handle under the cursor in
 * sizingEdge, and Inflate then drags that point. GetSpecialOperations and DoSpecialWork share
 * selectedEntityPoint in the same way, to offer and then remove one control point.
 */
namespace norviNia.EProcess.Framework.Entities
{
    using System;
    using System.Collections;
    using System.Drawing;
    using global::System.Drawing.Drawing2D;
    using global::System.Runtime.Serialization;
    using System.Windows.Forms;
    using norviNia.EProcess.Framework.Utilities;

    /// <summary>
    /// CsCurve 的摘要说明。
    /// </summary>
    [Serializable]
    public class CsCurve : CsEntity
    {
        #region Instance field definition
        /// <summary>
        /// Control points as boxed PointF values; every reader casts them back to PointF, so an
        /// element of any other type makes that cast throw InvalidCastException.
        /// </summary>
        protected ArrayList alPt;
        /// <summary>
        /// Tension handed to DrawCurve, DrawClosedCurve and FillClosedCurve; 0 gives straight
        /// segments between points and larger values bend the curve more.
        /// </summary>
        protected float tension = 0.5F;
        /// <summary>
        /// Index of the point found under the cursor by GetSpecialOperations and consumed by
        /// DoSpecialWork; -1 means none. It is not written by GetObjectData.
        /// </summary>
        private int selectedEntityPoint = -1;
        #endregion

        #region Methods

        #region Construction
        /// <summary>
        /// Starts with an empty point list, so Draw paints nothing and Pickup(PointF) returns false
        /// until points are added.
        /// </summary>
        public CsCurve()
        {
            this.alPt = new ArrayList();
        }

        /// <summary>
        /// Takes over the other curve's list object itself rather than a copy, so later edits to
        /// the points through either curve are seen by both; tension and bounds are not taken over.
        /// </summary>
        public CsCurve(ref CsCurve curve)
        {
            this.alPt = curve.alPt;
        }

        /// <summary>
        /// Copies each element into a fresh list and computes the bounding box in the same pass.
        /// For (1,5),(4,2),(3,7) the result is X=1, Y=2, Width=3, Height=5; an empty list leaves
        /// all four at 0.
        /// </summary>
        public CsCurve(ArrayList al)
        {
            this.alPt = new ArrayList();
            PointF maxPt = PointF.Empty;
            PointF minPt = PointF.Empty;
            if (al.Count > 0)
            {
                // Seeding min and max from the first point rather than from zero keeps the origin
                // out of the comparison, so points far from (0,0) still get a tight box.
                PointF firstPt = (PointF)al[0];
                maxPt.X = minPt.X = firstPt.X;
                maxPt.Y = minPt.Y = firstPt.Y;
            }
            for (int i = 0; i < al.Count; i++)
            {
                this.alPt.Add(al[i]);
                PointF pt = (PointF)al[i];
                if (pt.X > maxPt.X) maxPt.X = pt.X;
                if (pt.Y > maxPt.Y) maxPt.Y = pt.Y;
                if (pt.X < minPt.X) minPt.X = pt.X;
                if (pt.Y < minPt.Y) minPt.Y = pt.Y;
            }
            this.boundRectangle.X = minPt.X;
            this.boundRectangle.Y = minPt.Y;
            this.boundRectangle.Width = maxPt.X - minPt.X;
            this.boundRectangle.Height = maxPt.Y - minPt.Y;
        }

        /// <summary>
        /// Empties the point list in place; a list shared through the ref constructor is emptied
        /// for both curves. boundRectangle keeps its old values.
        /// </summary>
        public void CleanUp()
        {
            if (this.alPt != null)
            {
                this.alPt.Clear();
            }
        }
        #endregion

        #region 序列化后的反序列化
        /// <summary>
        /// Reads back the two values written by GetObjectData; the key names must match on both
        /// sides, otherwise GetValue throws SerializationException.
        /// </summary>
        protected CsCurve(SerializationInfo info, StreamingContext context): base(info, context)
        {
            this.alPt = (ArrayList)info.GetValue("alPoint", typeof(ArrayList));
            this.tension = (float)info.GetValue("curveTension", typeof(float));
        }
        #endregion

        #region 序列化时信息的保存
        /// <summary>
        /// Saves the base state first, then the points and tension under the keys the deserializing
        /// constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("alPoint", this.alPt);
            info.AddValue("curveTension", this.tension);
        }
        #endregion

        #region 克隆fResource实体
        /// <summary>
        /// Builds a CsFree from the current point list; it is declared as a plain method, not an
        /// override, and returns the base type CsEntity.
        /// </summary>
        public CsEntity entityCopy()
        {
            CsFree free = new CsFree(this.alPt);
            return free;
        }
        #endregion

        #region 绘画
        public override void Draw(Graphics g)
        {
            PointF firstPt = PointF.Empty;
            PointF lastPt = PointF.Empty;
            // The boxed points are copied into an array because the Graphics curve methods take
            // PointF[].
            PointF[] pts = new PointF[this.alPt.Count];
            for (int i = 0; i < this.alPt.Count; i++)
            {
                pts[i] = (PointF)this.alPt[i];
            }
            // The solid and hatch modes draw a closed curve through the points, and only when there
            // are at least 3 points. Every other mode
            // draws an open curve, and only when there are at least 2 points.
            if (this.FillMode == EntityFillMode.Solid || this.FillMode == EntityFillMode.Hatch)
            {
                if (this.alPt.Count < 3)
                {
                    return;
                }
                if (this.FillMode == EntityFillMode.Solid)
                {
                    // Alternate fill leaves regions where a self-crossing closed curve overlaps
                    // itself an even number of times unfilled; the outline is drawn after the fill
                    // so the fill does not cover it.
                    g.FillClosedCurve(new SolidBrush(BackColor), pts, System.Drawing.Drawing2D.FillMode.Alternate, this.tension);
                    g.DrawClosedCurve(this.pen, pts, this.tension, System.Drawing.Drawing2D.FillMode.Alternate);

                }
                else
                {
                    // Hatch lines are drawn in HatchColor over a BackColor background.
                    g.FillClosedCurve(new HatchBrush(this.HatchStyle,
                        this.HatchColor,
                        this.BackColor), pts, System.Drawing.Drawing2D.FillMode.Alternate, this.tension);
                    g.DrawClosedCurve(this.pen, pts, this.tension, System.Drawing.Drawing2D.FillMode.Alternate);
                }

            }
            else
            {
                if (this.alPt.Count > 1)
                {
                    g.DrawCurve(this.pen, pts, this.tension);
                }
            }
        }
        #endregion

        #region 移动
        /// <summary>
        /// Shifts every point by the offset and rebuilds the bounds from the shifted points in one
        /// pass. Moving (0,0),(2,3) by (5,1) gives (5,1),(7,4) and bounds X=5, Y=1, Width=2,
        /// Height=3.
        /// </summary>
        public override void Move(float offsetX, float offsetY)
        {
            PointF maxPt = PointF.Empty;
            PointF minPt = PointF.Empty;
            if (this.alPt.Count > 0)
            {
                PointF firstPt = (PointF)this.alPt[0];
                maxPt.X = minPt.X = firstPt.X + offsetX;
                maxPt.Y = minPt.Y = firstPt.Y + offsetY;
            }
            for (int i = 0; i < this.alPt.Count; i++)
            {
                PointF pt = PointF.Empty;
                PointF point = (PointF)this.alPt[i];
                pt.X = point.X + offsetX;
                pt.Y = point.Y + offsetY;
                if (pt.X > maxPt.X) maxPt.X = pt.X;
                if (pt.Y > maxPt.Y) maxPt.Y = pt.Y;
                if (pt.X < minPt.X) minPt.X = pt.X;
                if (pt.Y < minPt.Y) minPt.Y = pt.Y;
                // The list holds boxed copies, so the shifted struct has to replace the element;
                // changing only the unboxed local would leave the list unchanged.
                this.alPt.RemoveAt(i);
                this.alPt.Insert(i, pt);
            }
            this.boundRectangle.X = minPt.X;
            this.boundRectangle.Y = minPt.Y;
            this.boundRectangle.Width = maxPt.X - minPt.X;
            this.boundRectangle.Height = maxPt.Y - minPt.Y;
        }
        #endregion

        #region 移动到
        /// <summary>
        /// Translates all points by the distance from the current bounds corner to (x,y), so the
        /// corner lands on the target. Width and height stay as they were, since a pure shift keeps
        /// them. For a corner at X=5 and a target x=8, every point moves 3 to the right.
        /// </summary>
        public override void MoveTo(float x, float y)
        {
            float xOffset = x - this.boundRectangle.X;
            float yOffset = y - this.boundRectangle.Y;

            for (int i = 0; i < this.alPt.Count; i++)
            {
                PointF pt = PointF.Empty;
                PointF point = (PointF)this.alPt[i];
                pt.X = point.X + xOffset;
                pt.Y = point.Y + yOffset;
                this.alPt.RemoveAt(i);
                this.alPt.Insert(i, pt);
            }
            boundRectangle.X = x;
            boundRectangle.Y = y;
        }

        #endregion

        #region 点选
        /// <summary>
        /// Rubber-band selection: the curve counts as picked only when its whole bounding box lies
        /// inside the given rectangle, not when the two just overlap.
        /// </summary>
        public override Boolean Pickup(RectangleF rect)
        {
            return rect.Contains(this.boundRectangle);
        }

        /// <summary>
        /// Hit-tests against a bounding box freshly computed from the points rather than against
        /// the stored boundRectangle; an empty curve is never hit.
        /// </summary>
        public override Boolean Pickup(PointF point)
        {
            PointF maxPt = PointF.Empty;
            PointF minPt = PointF.Empty;
            if (this.alPt.Count > 0)
            {
                PointF firstPt = (PointF)this.alPt[0];
                maxPt.X = minPt.X = firstPt.X;
                maxPt.Y = minPt.Y = firstPt.Y;
            }
            else
                return false;
            for (int i = 0; i < this.alPt.Count; i++)
            {
                PointF pt = PointF.Empty;
                PointF point1 = (PointF)this.alPt[i];
                if (point1.X > maxPt.X) maxPt.X = point1.X;
                if (point1.Y > maxPt.Y) maxPt.Y = point1.Y;
                if (point1.X < minPt.X) minPt.X = point1.X;
                if (point1.Y < minPt.Y) minPt.Y = point1.Y;
            }
            RectangleF bRect = new RectangleF(minPt.X, minPt.Y, maxPt.X - minPt.X, maxPt.Y - minPt.Y);
            return bRect.Contains(point);
        }
        #endregion

        #region 缩放
        /// <summary>
        /// Drags the single point whose handle TrySizing stored in sizingEdge by (x,y), then
        /// rebuilds the bounds from all points. If the new bounds end up narrower or lower than 2
        /// units, the previous boundRectangle is put back. The return value is always the bounds as
        /// they were before the call.
        /// </summary>
        public override RectangleF Inflate(float x, float y)
        {
            RectangleF previewRect = this.boundRectangle;
            // -1 means no handle was hit, so no point moves and the bounds stay as they are.
            if (this.sizingEdge > -1)
            {
                PointF point = (PointF)this.alPt[this.sizingEdge];
                point.X += x;
                point.Y += y;

                // Same replace-by-index step as in Move, because the cast above yields a copy of
                // the boxed point.
                this.alPt.RemoveAt(this.sizingEdge);
                this.alPt.Insert(this.sizingEdge, point);

                PointF maxPt = PointF.Empty;
                PointF minPt = PointF.Empty;
                if (this.alPt.Count > 0)
                {
                    PointF firstPt = (PointF)this.alPt[0];
                    maxPt.X = minPt.X = firstPt.X;
                    maxPt.Y = minPt.Y = firstPt.Y;
                }
                for (int i = 0; i < this.alPt.Count; i++)
                {
                    PointF pt = (PointF)this.alPt[i];
                    if (pt.X > maxPt.X) maxPt.X = pt.X;
                    if (pt.Y > maxPt.Y) maxPt.Y = pt.Y;
                    if (pt.X < minPt.X) minPt.X = pt.X;
                    if (pt.Y < minPt.Y) minPt.Y = pt.Y;
                }

                this.boundRectangle.X = minPt.X;
                this.boundRectangle.Y = minPt.Y;
                this.boundRectangle.Width = maxPt.X - minPt.X;
                this.boundRectangle.Height = maxPt.Y - minPt.Y;
            }
            if (this.boundRectangle.Width < 2 || this.boundRectangle.Height < 2)
            {
                this.boundRectangle = previewRect;
            }
            return previewRect;
        }
        #endregion

        #region 设置拖拽块矩形

        /// <summary>
        /// Builds one handle per point in point order, so handle i matches alPt[i], as TrySizing,
        /// GetSpecialOperations and Inflate assume. Each handle is a 4 by 4 pixel square centred on
        /// the point, converted back to page units so its size is fixed in pixels: a point at pixel
        /// (100,50) gets the square from (98,48) to (102,52).
        /// </summary>
        protected override void SetSelectionBlockRectangles(Graphics g)
        {
            this.selectionRects = new RectangleF[this.alPt.Count];
            for (int i = 0; i < this.alPt.Count; i++)
            {
                PointF point = (PointF)this.alPt[i];
                RectangleF rect = PageUnitConvert.PageToPixel(boundRectangle, g);
                Point pt = Point.Empty;
                pt.X = PageUnitConvert.PageToPixelX(point.X, g);
                pt.Y = PageUnitConvert.PageToPixelY(point.Y, g);
                this.selectionRects[i] = PageUnitConvert.PixelToPage(new Rectangle(new Point(pt.X - 2, pt.Y - 2), new Size(4, 4)), g);
            }

        }
        #endregion

        #region 决定是否是拖拽块
        /// <summary>
        /// With fewer than two handles no point can be dragged. Otherwise the first handle
        /// containing the point wins: its index goes to sizingEdge for Inflate and the SizeAll
        /// cursor is returned. A miss resets sizingEdge to -1.
        /// </summary>
        public override System.Windows.Forms.Cursor TrySizing(PointF point)
        {
            if (null == this.selectionRects || this.selectionRects.GetLength(0) < 2)
            {
                this.sizingEdge = -1;
                return Cursors.Default;
            }
            else
            {
                for (int i = 0; i < this.selectionRects.GetLength(0); i++)
                {
                    if (this.selectionRects[i].Contains(point))
                    {
                        this.sizingEdge = i;
                        return Cursors.SizeAll;
                    }
                }
                this.sizingEdge = -1;
                return Cursors.Default;
            }
        }
        #endregion

        #region 得到特别的操作命令
        public override string[] GetSpecialOperations(float x, float y)
        {
            // Before any handles have been built, only the base operations are offered.
            if (null == this.selectionRects)
            {
                return base.GetSpecialOperations(x, y);
            }

            PointF pt = new PointF(x, y);
            this.selectedEntityPoint = -1;
            for (int i = 0; i < this.alPt.Count; i++)
            {
                if (this.selectionRects[i].Contains(pt))
                {
                    this.selectedEntityPoint = i;
                    break;
                }
            }

            // Point deletion is offered only when more than three points exist, so a deletion
            // always leaves at least three, enough for a filled closed curve.
            if (this.selectedEntityPoint >= 0 && this.alPt.Count > 3)
            {
                // This string must match the one DoSpecialWork compares against.
                string[] str = { "删除控制点" };
                return str;
            }

            return base.GetSpecialOperations(x, y);
        }
        #endregion

        #region 执行对特别操作
        /// <summary>
        /// 执行对特别操作
        /// </summary>
        /// <param name="s">操作字符串</param>
        /// <returns>是否操作成功</returns>
        public override bool DoSpecialWork(string s)
        {
            // Relies on GetSpecialOperations having just set selectedEntityPoint; with -1 still
            // stored, RemoveAt throws ArgumentOutOfRangeException.
            if (s == "删除控制点")
            {
                this.alPt.RemoveAt(this.selectedEntityPoint);
                this.selectedEntityPoint = -1;
                return true;
            }

            // Any other command clears the selection and reports that nothing was done.
            this.selectedEntityPoint = -1;
            return false;
        }
        #endregion

        #region 设置boundrect 的多个性质

        /// <summary>
        /// Left empty because the curve's bounds come only from its points; setting the rectangle,
        /// width or height from outside has no effect.
        /// </summary>
        protected override void SetBoundRect(RectangleF rect)
        {
        }

        protected override void SetBoundWidth(float width)
        {
        }

        protected override void SetBoundHeight(float height)
        {
        }
        #endregion

        #endregion

        #region Property definition
        /// <summary>
        /// Read by every Draw call, so a change shows on the next repaint; no range is enforced.
        /// </summary>
        public float Tension
        {
            get
            {
                return this.tension;
            }

            set
            {
                this.tension = value;
            }
        }
        #endregion
    }
}
