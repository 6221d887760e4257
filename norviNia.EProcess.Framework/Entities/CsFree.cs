/*
 * A freehand drawing entity built from a list of page-unit points, drawn as connected line
 * segments. With solid or hatch fill, the points are also filled as a polygon. The bounding
 * rectangle is recomputed from the points when the entity is built or moved, and it drives
 * rectangle picking. Selection handles sit only at the first and last points. The single special
 * operation sets isClosePath, which adds a segment from the last point back to the first. Points
 * and the close flag are serialized alongside the base entity data.
 */
namespace norviNia.EProcess.Framework.Entities
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;
    using System.Runtime.Serialization;

	using norviNia.EProcess.Framework.Utilities;

    [Serializable]
    public class CsFree : CsEntity
	{
        /// <summary>
        /// Boxed PointF values, in drawing order.
        /// </summary>
        protected ArrayList alPt;
        protected bool isClosePath;

        // constructor
        public CsFree()
		{
			alPt = new ArrayList();
		}
		public CsFree(ref CsFree free)
		{
			// Shares the same list object as the source, so changes to one entity's points show in
			// the other.
			alPt = free.alPt;			
		}
		public CsFree(ArrayList al) 
		{
			alPt = new ArrayList();

			PointF ptMax = PointF.Empty;
			PointF ptMin = PointF.Empty;
			PointF pt;

			// Seeding min and max from the first point keeps the bounds from always including the
			// origin; with no points the bounds stay empty.
			if (al.Count > 0) 
			{
				pt = (PointF)al[0];
				ptMin.X = ptMax.X = pt.X;
				ptMin.Y = ptMax.Y = pt.Y;
			}

			for (int i = 0; i < al.Count; i++) 
			{
				alPt.Add(al[i]);

				pt = (PointF)al[i];
				if (pt.X > ptMax.X) ptMax.X = pt.X;
				if (pt.Y > ptMax.Y) ptMax.Y = pt.Y;
				if (pt.X < ptMin.X) ptMin.X = pt.X;
				if (pt.Y < ptMin.Y) ptMin.Y = pt.Y;
			}

			boundRectangle.X = ptMin.X;
			boundRectangle.Y = ptMin.Y;
			boundRectangle.Width = ptMax.X - ptMin.X;
			boundRectangle.Height = ptMax.Y - ptMin.Y;
		}

        public void CleanUp() 
		{
			if (alPt != null) 
			{
				alPt.Clear();
			}
		}
        // So the de-serialize method can be called on this object
        protected CsFree(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Keys must match those written in GetObjectData.
            alPt = (ArrayList)info.GetValue("alPoint",typeof(ArrayList));
			isClosePath = (bool)info.GetValue("isclose", typeof(bool));
        }

        // So the serialize method can be called on this object
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // These are the local member variables
			info.AddValue("isclose", isClosePath);
            info.AddValue("alPoint",alPt);
        }

		public CsEntity entityCopy() 
		{
			// Only the points are passed, so the copy gets its own list and bounds, but no other
			// state from this entity.
			CsFree newEntity = new CsFree(this.alPt);

			return newEntity as CsEntity;
		}

        // draw
        public override void Draw(Graphics g)
        {
			PointF prevPnt = PointF.Empty;
			PointF pnt = PointF.Empty;

			// The polygon fill joins the last point to the first whatever isClosePath is set to.
			if (this.FillMode == EntityFillMode.Solid || this.FillMode == EntityFillMode.Hatch) 
			{
				PointF[] path = new PointF[alPt.Count];
				for (int i = 0; i < alPt.Count; i++) 
				{
					path[i] = (PointF)alPt[i];
				}
				if (this.FillMode == EntityFillMode.Solid) 
				{
                    g.FillPolygon(new SolidBrush(BackColor), path);
				}
				else 
				{
                    g.FillPolygon(new System.Drawing.Drawing2D.HatchBrush(HatchStyle, HatchColor, BackColor), path);
				}
			}

			for (int i = 0; i < alPt.Count; i++) 
			{
				if (i == 0) 
				{
					// At the first point, both ends are the same point, so the first DrawLine is
					// zero length.
					prevPnt = pnt = (PointF)alPt[i];
				}
				else 
				{
					pnt = (PointF)alPt[i];
				}
                g.DrawLine(pen, pnt, prevPnt);
                prevPnt = pnt;
			}

			if (alPt.Count > 1 && this.isClosePath) 
			{
				PointF pnt0 = (PointF)alPt[0];
				PointF pnt1 = (PointF)alPt[alPt.Count - 1];
                g.DrawLine(pen, pnt0, pnt1);
			}
		}

        // move
        public override void Move(float offsetX, float offsetY)
        {
			PointF ptMax = PointF.Empty;
			PointF ptMin = PointF.Empty;
			PointF pt;

			// Points (0,0) and (10,5) moved by (2,3) become (2,3) and (12,8), giving bounds X=2,
			// Y=3, W=10, H=5.
			if (alPt.Count > 0) 
			{
				pt = (PointF)alPt[0];
				ptMin.X = ptMax.X = pt.X + offsetX;
				ptMin.Y = ptMax.Y = pt.Y + offsetY;
			}

			for (int i = 0; i < alPt.Count; i++) 
			{
				PointF ptt = PointF.Empty;
				PointF ptOld = (PointF)alPt[i];
				ptt.X = ptOld.X + offsetX;
				ptt.Y = ptOld.Y + offsetY;

				if (ptt.X > ptMax.X) ptMax.X = ptt.X;
				if (ptt.Y > ptMax.Y) ptMax.Y = ptt.Y;
				if (ptt.X < ptMin.X) ptMin.X = ptt.X;
				if (ptt.Y < ptMin.Y) ptMin.Y = ptt.Y;

				// Replaces the boxed value in place, so the list keeps its order and count.
				alPt.RemoveAt(i);
				alPt.Insert(i, ptt);
			}

			boundRectangle.X = ptMin.X;
			boundRectangle.Y = ptMin.Y;
			boundRectangle.Width = ptMax.X - ptMin.X;
			boundRectangle.Height = ptMax.Y - ptMin.Y;
        }

        // picked
        public override bool Pickup(RectangleF rect)
        {
            // The whole bounding rectangle must lie inside the pick rectangle; partial overlap
            // does not count.
            return rect.Contains(boundRectangle);
        }
        public override bool Pickup(PointF point)
        {
			// Bounds are rebuilt from the current points rather than read from boundRectangle.
			PointF ptMax = PointF.Empty;
			PointF ptMin = PointF.Empty;
			PointF pt;

			if (alPt.Count > 0) 
			{
				pt = (PointF)alPt[0];
				ptMin.X = ptMax.X = pt.X;
				ptMin.Y = ptMax.Y = pt.Y;
			}
			else 
			{
				return false;
			}

			for (int i = 0; i < alPt.Count; i++) 
			{
				PointF ptt = PointF.Empty;
				ptt = (PointF)alPt[i];

				if (ptt.X > ptMax.X) ptMax.X = ptt.X;
				if (ptt.Y > ptMax.Y) ptMax.Y = ptt.Y;
				if (ptt.X < ptMin.X) ptMin.X = ptt.X;
				if (ptt.Y < ptMin.Y) ptMin.Y = ptt.Y;
			}

			RectangleF rect = new RectangleF(ptMin.X, ptMin.Y, ptMax.X - ptMin.X, ptMax.Y - ptMin.Y);
            return rect.Contains(point);
        }

		protected override void SetSelectionBlockRectangles(Graphics g) 
		{
			// With fewer than two points, both entries stay as empty default rectangles.
			selectionRects = new RectangleF[2];

			if (alPt.Count > 1) 
			{
				PointF pt0 = (PointF)alPt[0];
				PointF pt1 = (PointF)alPt[alPt.Count - 1];

				RectangleF rectPix = PageUnitConvert.PageToPixel(this.boundRectangle, g);
				Point ptTip0 = Point.Empty;
				ptTip0.X = PageUnitConvert.PageToPixelX(pt0.X, g);
				ptTip0.Y = PageUnitConvert.PageToPixelY(pt0.Y, g);

				Point ptTip1 = Point.Empty;
				ptTip1.X = PageUnitConvert.PageToPixelX(pt1.X, g);
				ptTip1.Y = PageUnitConvert.PageToPixelY(pt1.Y, g);

				// Each handle is 4x4 pixels centred on the end point, then converted back to page
				// units so it keeps a fixed size on screen.
				selectionRects[0] = PageUnitConvert.PixelToPage(new Rectangle(new Point(ptTip0.X - 2, ptTip0.Y - 2), new Size(4, 4)), g);
				selectionRects[1] = PageUnitConvert.PixelToPage(new Rectangle(new Point(ptTip1.X - 2, ptTip1.Y - 2), new Size(4, 4)), g);
			}
		}
        public override void DrawSelectionBlocks(Graphics g, bool isRef)
        {
			// Rebuilt on each draw so the handles follow the current points and graphics scaling.
			SetSelectionBlockRectangles(g);
			
			foreach (RectangleF rect in this.selectionRects) 
			{
				// A reference selection fills the handles; any other selection draws each one as
				// an outlined box with an X.
				if (isRef) 
				{
                    g.FillRectangle(new SolidBrush(SystemColors.Highlight),
						rect.X, rect.Y, rect.Width, rect.Height);
				}
				else 
				{
                    Pen penRef = new Pen(SystemColors.Highlight);
					penRef.Width = 1.0f / (g.DpiX);
                    g.DrawRectangle(penRef, rect.X, rect.Y, rect.Width, rect.Height);
					g.DrawLine(penRef, rect.Left, rect.Top, rect.Right, rect.Bottom);
					g.DrawLine(penRef, rect.Left, rect.Bottom, rect.Right, rect.Top);
				}
			}
        }

		public override Cursor TrySizing(PointF point) 
		{
			// Both paths set sizingEdge to -1 and return the default cursor, so the handles never
			// start a resize.
			if (selectionRects == null || selectionRects.GetLength(0) < 2) 
			{
				sizingEdge = -1;
				return Cursors.Default;
			}


			sizingEdge = -1;
			return Cursors.Default;
		}
		public override string[] GetSpecialOperations(float x, float y) 
		{
			string[] strs = new string[1];
			strs[0] = "闭合";

			return strs;
		}
        /// <summary>
        /// Only the string offered by GetSpecialOperations is handled; any other string returns
        /// false.
        /// </summary>
        public override bool DoSpecialWork(string s)
        {
			if (s == "闭合") 
			{
				isClosePath = true;
				return true;
			}

			return false;
        }

		/// <summary>
		/// The bounds come only from the points, so these overrides ignore requested sizes.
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

			
		public bool IsClosePoly 
		{
			get 
			{
				return isClosePath;
			}
			set 
			{
				isClosePath = value;
			}
		}

		// 点到点的距离
		private float Distance( float x1, float y1, float x2, float y2 )
		{
			// Rounded to two decimals: (0,0) to (1,1) gives 1.4142, returned as 1.41.
			float dDistance = (float)(Math.Sqrt((x1 - x2)*(x1 - x2) + (y1 - y2)*(y1 - y2))) ;
			return (float)Math.Round( dDistance,2 );
		}
		private float Distance(PointF pnt1, PointF pnt2 )
		{
			float dDistance = (float)(Math.Sqrt((pnt1.X - pnt2.X)*(pnt1.X - pnt2.X) + (pnt1.Y - pnt2.Y)*(pnt1.Y - pnt2.Y))) ;
			return (float)Math.Round( dDistance,2 );
		}
    }
}
