/*
 * Represents a connection between two activities in a process diagram as an ordered list of
 * points, from the start activity to the end activity. The constructors and Move, MoveTo, the
 * SetBound setters and Inflate all keep boundRectangle equal to the box around those points.
 * Drawing produces straight segments with an arrow head, an optional loop dot and a name label.
 * Editing follows a fixed order: SetSelectionBlockRectangles builds one handle per point, then
 * TrySizing or GetSpecialOperations picks a handle by index. Inflate or DoSpecialWork then changes
 * the point at that index. The points, the label font, the label colour and the text flags are
 * serialized.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using norviNia.EProcess.Core.Base;

namespace norviNia.EProcess.Core.Entities
{
	[Serializable]
	public class CsNavigation : CsFlowEntity
	{
		/// <summary>
		/// Boxed PointF values in page units, ordered from start to end; index 0 is checked against
		/// the start activity and the last index against the end activity.
		/// </summary>
		ArrayList alFlownLinePt;
	
		public string StartActivityID;
		public string EndActivityID;
		/// <summary>
		/// When true, Draw sets no arrow cap and draws no loop dot; this flag is not serialized.
		/// </summary>
		public bool IsPreview;

		private Font font = new Font("Arial", 9f);
		private SolidBrush brush = new SolidBrush(Color.Black);
		/// <summary>
		/// Defaults to right-to-left text; it is changed only by the property dialog or by
		/// deserialization.
		/// </summary>
		private StringFormatFlags formatFlag = StringFormatFlags.DirectionRightToLeft; 

		/// <summary>
		/// Index of the handle found by the last GetSpecialOperations call, or -1; DoSpecialWork
		/// reads it and then resets it to -1.
		/// </summary>
		private int selectedEntityPoint = -1;
		
		public CsNavigation() : base()
		{
			alFlownLinePt = new ArrayList();
            pen.Width =  0.52f;
            base.CsEtityType = Framework.EntityType.Navigation;
		}

		/// <summary>
		/// Reuses the other navigation's point list object instead of copying it, so later edits to
		/// the points show in both objects.
		/// </summary>
		public CsNavigation(ref CsNavigation free) : base()
		{
			alFlownLinePt = free.alFlownLinePt;
            pen.Width =  0.52f;
            base.CsEtityType = Framework.EntityType.Navigation;
		}

		/// <summary>
		/// Copies the given points, sets a royal blue pen and computes the bounding box from the
		/// smallest and largest X and Y. An empty list leaves the box at the origin with zero size.
		/// </summary>
		public CsNavigation(ArrayList al)
		{
			alFlownLinePt = new ArrayList();
			pen.Color = Color.RoyalBlue;
            PointF topRight = PointF.Empty;
            PointF bottomLeft = PointF.Empty;
            if (al.Count > 0)
            {
                PointF pnt = (PointF)al[0];
                bottomLeft.X = topRight.X = pnt.X;
                bottomLeft.Y = topRight.Y = pnt.Y;
            }
            for (int i = 0; i < al.Count; i++)
            {
                alFlownLinePt.Add(al[i]);
                PointF pnt = (PointF)al[i];
                if (pnt.X > topRight.X)
                {
                    topRight.X = pnt.X;
                }
                if (pnt.Y > topRight.Y)
                {
                    topRight.Y = pnt.Y;
                }
                if (pnt.X < bottomLeft.X)
                {
                    bottomLeft.X = pnt.X;
                }
                if (pnt.Y < bottomLeft.Y)
                {
                    bottomLeft.Y = pnt.Y;
                }
            }
            // For example, the points (5,8), (20,2) and (12,30) give X=5, Y=2, Width=15 and
            // Height=28.
            boundRectangle.X = bottomLeft.X;
            boundRectangle.Y = bottomLeft.Y;
            boundRectangle.Width = topRight.X - bottomLeft.X;
            boundRectangle.Height = topRight.Y - bottomLeft.Y;
            pen.Width =  0.52f;
            base.CsEtityType = Framework.EntityType.Navigation;
		}

		public void CleanUp()
		{
			if (alFlownLinePt != null)
			{
				alFlownLinePt.Clear();
			}
		}

		/// <summary>
		/// The copy gets only the points, through the list constructor, so it has a royal blue pen,
		/// the default font and colour, and no activity IDs.
		/// </summary>
		public Framework.CsEntity entityCopy()
		{
			CsNavigation r = new CsNavigation(alFlownLinePt);
			return r;
		}
		#region Serialize Handling
		/// <summary>
		/// Keys must match GetObjectData exactly; only the brush colour is restored, so the brush
		/// object itself is the one built by the field initializer.
		/// </summary>
		protected CsNavigation(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
			alFlownLinePt = (ArrayList)info.GetValue("alPoint", typeof(ArrayList));
			font = (Font)info.GetValue("Font", typeof(Font));
			brush.Color = (Color)info.GetValue("TextForeColor", typeof(Color));            
			formatFlag = (StringFormatFlags)info.GetValue("formatFlag", typeof(StringFormatFlags));
			StartActivityID = info.GetString("StartActivityID");
			EndActivityID = info.GetString("EndActivityID");
		}

		/// <summary>
		/// Writes the base data first, then the points, font, label colour, text flags and both
		/// activity IDs under the keys the deserializing constructor reads.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			
			info.AddValue("alPoint", alFlownLinePt);
			info.AddValue("Font", font);
			info.AddValue("TextForeColor", brush.Color);
			info.AddValue("formatFlag", formatFlag);
			info.AddValue("StartActivityID", StartActivityID);
			info.AddValue("EndActivityID", EndActivityID);
		}
		#endregion
		
		/// <summary>
		/// Draws nothing when there are fewer than two points; otherwise it draws the line, then
		/// the optional loop dot, then the name label.
		/// </summary>
		public override void Draw(Graphics g)
		{
			GraphicsPath path = new GraphicsPath();
			PointF[] pnts = new PointF[alFlownLinePt.Count];
			for(int i = 0; i < alFlownLinePt.Count; i++)
			{
				pnts[i] = (PointF)alFlownLinePt[i];
			}
			if (!IsPreview)
			{
				// The cap is eight times the pen width, about 4.16 at the default width of 0.52;
				// return navigations get an unfilled arrow head and all other kinds a filled one.
				AdjustableArrowCap bigArrow = null;
				if (ActivityItemInfo.ActivityNavigation == NavigationType.ReturnActivity)
				{
					bigArrow = new AdjustableArrowCap(pen.Width * 8, pen.Width * 8, false);
					pen.CustomEndCap = bigArrow;
				}
				else
				{
					bigArrow = new AdjustableArrowCap(pen.Width * 8, pen.Width * 8, true);
					pen.CustomEndCap = bigArrow;
				}
			}
			if (pnts.Length > 1)
			{
				// A tension of 0 makes DrawCurve join the points with straight segments instead of
				// a smooth spline.
				g.DrawCurve(pen, pnts, 0);

				// 绘制弯曲闭合线状物
				if (!IsPreview && ActivityItemInfo.LoopPathIntersectActivityIDs.Count > 0)
				{
					SolidBrush brush = new SolidBrush(pen.Color);	// the same color with paths
					// A disc in the line's own colour, with a diameter of four pen widths, centred
					// on the first point, marks a navigation that has loop-path intersections.
					RectangleF rect = new RectangleF(pnts[0].X - pen.Width * 2, pnts[0].Y - pen.Width * 2, pen.Width * 4, pen.Width * 4);
					g.FillEllipse(brush, rect);
					
					brush.Dispose();
					brush = null;
					rect = RectangleF.Empty;
				}

				StringFormat stringFormat=new StringFormat(formatFlag);
				int len = pnts.Length;
				// With three or more points the label starts at the second point; with exactly two
				// it starts at the midpoint of the segment.
				if (len > 2)
				{					
					PointF stringPoint = pnts[1];
					g.DrawString(this.ActivityItemInfo.Name, font, brush, stringPoint.X, stringPoint.Y, stringFormat);
				}
				else
				{
					// For example, (0,0) and (10,20) give dx=-5 and dy=-10, so the label is placed
					// at (5,10).
					float dx = (pnts[0].X - pnts[1].X)/2;
					float dy = (pnts[0].Y - pnts[1].Y)/2;
					PointF stringPoint = new PointF(pnts[0].X-dx, pnts[0].Y-dy);
					g.DrawString(this.ActivityItemInfo.Name, font, brush, stringPoint.X, stringPoint.Y, stringFormat);
				}
			}
			return;
		}

		/// <summary>
		/// The line is hit when the point lies less than 0.8 units from any segment, measured with
		/// PointLine; a single point or an empty list never hits.
		/// </summary>
		public override bool Pickup(PointF point)
		{
			for (int i = 0; i < alFlownLinePt.Count - 1; i++) 
			{
				PointF pnt1 = (PointF)alFlownLinePt[i];
				PointF pnt2 = (PointF)alFlownLinePt[i + 1];
				float dis = PointLine(point.X,point.Y, pnt1.X,pnt1.Y,pnt2.X,pnt2.Y);
				if (dis < 0.8f) 
				{
					return true;
				}
			}
			return false;
		}		

		protected override void SetSelectionBlockRectangles(Graphics g)
		{
			// Makes one handle per point, so TrySizing and GetSpecialOperations can index the
			// handles with point indexes until the points change again.
			selectionRects = new RectangleF[alFlownLinePt.Count];
			Framework.Utilities.PageUnitConvert.PageToPixel(boundRectangle, g);
			for (int i = 0; i < alFlownLinePt.Count; i++)
			{
				PointF pnt = (PointF)alFlownLinePt[i];
				Point p = Point.Empty;
				p.X = Framework.Utilities.PageUnitConvert.PageToPixelX(pnt.X, g);
				p.Y = Framework.Utilities.PageUnitConvert.PageToPixelY(pnt.Y, g);
				// Each handle is a 6 by 6 pixel square centred on its point, converted back to
				// page units, so it keeps the same size on screen at any zoom.
				selectionRects[i] = 
					Framework.Utilities.PageUnitConvert.PixelToPage(new Rectangle(new Point(p.X - 3, p.Y - 3), new Size(6, 6)), g);
			}
		}

		public override Cursor TrySizing(PointF point)
		{
			// Fewer than two handles means the handles have not been built for a real line, so no
			// point can be dragged.
			if (selectionRects == null || selectionRects.GetLength(0) < 2) 
			{
				sizingEdge = -1;
				return Cursors.Default;
			}
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				if (selectionRects[i].Contains(point)) 
				{
					sizingEdge = i;
					return Cursors.SizeAll;
				}
			}
			sizingEdge = -1;
			return Cursors.Default;
		}

		/// <summary>
		/// Moves the point at sizingEdge by (x, y) and returns the bounding box as it was before
		/// the move. When the move is refused, it returns the current box and changes nothing.
		/// </summary>
		public override RectangleF Inflate(float x, float y)
		{
			RectangleF tempBoundRect = boundRectangle;
			if (sizingEdge < 0 || sizingEdge > alFlownLinePt.Count - 1)
				return boundRectangle;
			PointF pnt = (PointF)alFlownLinePt[sizingEdge];
			PointF tempPoint = PointF.Empty;
			tempPoint.X = pnt.X + x;
			tempPoint.Y = pnt.Y + y;

			// The first point must stay inside the start activity's rectangle, padded by one unit
			// on each side. The check is skipped when no bounds callback is set or the callback
			// returns an empty rectangle.
			if (sizingEdge == 0)
			{
                RectangleF rect = RectangleF.Empty;
                if (GetNavRectangleBound != null)
                {
                    rect = GetNavRectangleBound(base.NavStartActivityID);
                }
				if (rect != RectangleF.Empty)
				{
					float l = rect.Left - 1f;
					float t = rect.Top - 1f;
					if (l < 0)
						l = 0;
					if (t < 0)
						t = 0;
					// For example, an activity at (10,10) with size 50×20 gives an allowed area
					// from (9,9) with size 52×22. A left edge of 0.5 is clamped to 0, but the
					// width is still 52.
					RectangleF realRect = new RectangleF(l, t, rect.Width + 2, rect.Height + 2);
					if (realRect != RectangleF.Empty && !realRect.Contains(tempPoint))
						return boundRectangle;
				}
			}
			
			// Applies the same padded check against the end activity. A one-point list runs both
			// checks on the same point.
			if (sizingEdge == alFlownLinePt.Count - 1)
			{
                RectangleF rect = RectangleF.Empty;
                if (GetNavRectangleBound != null)
                {
                    rect = GetNavRectangleBound(base.NavEndActivityID);
                }
                if (rect != RectangleF.Empty)
				{
					float l = rect.Left - 1f;
					float t = rect.Top - 1f;
					if (l < 0)
						l = 0;
					if (t < 0)
						t = 0;
					RectangleF realRect = new RectangleF(l, t, rect.Width + 2, rect.Height + 2);
					if (realRect != RectangleF.Empty && !realRect.Contains(tempPoint))
						return boundRectangle;
				}
			}
			// The point is replaced by removing it and inserting the new one, because PointF is a
			// value type stored boxed, so changing the unboxed copy would not change the list.
			alFlownLinePt.RemoveAt(sizingEdge);
			alFlownLinePt.Insert(sizingEdge, tempPoint);

            PointF topRight = PointF.Empty;
            PointF bottomLeft = PointF.Empty;
            if (alFlownLinePt.Count > 0)
            {
                PointF p = (PointF)alFlownLinePt[0];
                bottomLeft.X = topRight.X = p.X;
                bottomLeft.Y = topRight.Y = p.Y;
            }
            for (int i = 0; i < alFlownLinePt.Count; i++)
            {
                PointF p = (PointF)alFlownLinePt[i];
                if (p.X > topRight.X)
                {
                    topRight.X = p.X;
                }
                if (p.Y > topRight.Y)
                {
                    topRight.Y = p.Y;
                }
                if (p.X < bottomLeft.X)
                {
                    bottomLeft.X = p.X;
                }
                if (p.Y < bottomLeft.Y)
                {
                    bottomLeft.Y = p.Y;
                }
            }
            boundRectangle.X = bottomLeft.X;
            boundRectangle.Y = bottomLeft.Y;
            boundRectangle.Width = topRight.X - bottomLeft.X;
            boundRectangle.Height = topRight.Y - bottomLeft.Y;

			// If the new box is less than 2 units wide or high, the old box is kept but the point
			// stays moved; a perfectly horizontal or vertical line therefore always keeps its
			// previous box.
			if (boundRectangle.Width < 2f || boundRectangle.Height < 2f)
			{
				boundRectangle = tempBoundRect;
			}
			return tempBoundRect;
		}

		/// <summary>
		/// Finds the handle under (x, y) and offers the delete and add control point entries only
		/// for inner points; the first and last points stay tied to their activities.
		/// </summary>
		public override string[] GetSpecialOperations(float x, float y)
		{
			if (selectionRects == null)
			{
				return base.GetSpecialOperations(x, y);
			}

			PointF pntOri = new PointF(x,y);
			this.selectedEntityPoint = -1;
			for(int i = 0 ; i< this.alFlownLinePt.Count; i++)
			{
				if( this.selectionRects[i].Contains(pntOri) )
				{
					this.selectedEntityPoint = i;
					break;
				}
			}
			if( this.selectedEntityPoint > 0 
				&& selectedEntityPoint <this.alFlownLinePt.Count -1) 
			{
				string[] strMenu = new string[2];
				strMenu[0] = "删除控制点";
				strMenu[1] = "添加控制点";
				return strMenu;
			}
			return base.GetSpecialOperations (x, y);
		}
		
		/// <summary>
		/// Matches the exact menu strings returned by GetSpecialOperations, so the two must be
		/// changed together.
		/// </summary>
		public override bool DoSpecialWork(string s)
		{
			if(s == "删除控制点")
			{
				if( this.selectedEntityPoint >=0 || this.selectedEntityPoint < this.alFlownLinePt.Count )
				{
					this.alFlownLinePt.RemoveAt(this.selectedEntityPoint);
				}
				this.selectedEntityPoint = -1;
				return true;
			}
			else if( s== "添加控制点")
			{
				if( this.selectedEntityPoint >=0 || this.selectedEntityPoint < this.alFlownLinePt.Count )
				{
					PointF pntSelected = (PointF)this.alFlownLinePt[this.selectedEntityPoint];
					PointF pntInsert = new PointF(pntSelected.X , pntSelected.Y );
					// Inserts a duplicate of the selected point at the same index, so the new
					// point sits on top of the old one until it is dragged.
					this.alFlownLinePt.Insert(this.selectedEntityPoint,pntInsert);
					
					// Rebuilds the handle array so it keeps one handle per point: the selected
					// handle is doubled, and the later handles shift up by one.
					RectangleF[] newRects = new RectangleF[this.alFlownLinePt.Count];
					for(int i =0 ;i< newRects.Length; i++)
					{
						if( i < this.selectedEntityPoint)
							newRects[i] = this.selectionRects[i];
						if(i == this.selectedEntityPoint) 
						{
							newRects[i] = this.selectionRects[i];
							newRects[i + 1] = this.selectionRects[i];	// 移动点时会有矛盾的bug，因此多加该语句以修改
						}
						if(i > this.selectedEntityPoint)
							newRects[i] = this.selectionRects[i - 1];
					}
					this.selectionRects = newRects;
				}
				this.selectedEntityPoint = -1;
				return true;
			}

			this.selectedEntityPoint = -1;
			return false;
		}

		/// <summary>
		/// Shifts every point by the offset and recomputes the bounding box from the shifted
		/// points.
		/// </summary>
		public override void Move(float offsetX, float offsetY)
		{
			PointF topRight = PointF.Empty;
			PointF bottomLeft = PointF.Empty;
			PointF boundRectTopRight = PointF.Empty;
			if (alFlownLinePt.Count > 0) 
			{
				PointF pnt = (PointF)alFlownLinePt[0];
				bottomLeft.X = topRight.X = pnt.X + offsetX;
				bottomLeft.Y = topRight.Y = pnt.Y + offsetY;
				boundRectTopRight.X = bottomLeft.X;
				boundRectTopRight.Y = bottomLeft.Y;
			}
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				PointF pnt = (PointF)alFlownLinePt[i];
				pnt.X += offsetX;
				pnt.Y += offsetY;
				if (pnt.X > topRight.X) 
				{
					topRight.X = pnt.X;
				}
				if (pnt.Y > topRight.Y) 
				{
					topRight.Y = pnt.Y;
				}
				if (pnt.X < bottomLeft.X) 
				{
					bottomLeft.X = pnt.X;
				}
				if (pnt.Y < bottomLeft.Y) 
				{
					bottomLeft.Y = pnt.Y;
				}
				alFlownLinePt.RemoveAt(i);
				alFlownLinePt.Insert(i, pnt);
			}
			if (boundRectTopRight.X > topRight.X) 
			{
				topRight.X = boundRectTopRight.X;
			}
			if (boundRectTopRight.Y > topRight.Y) 
			{
				topRight.Y = boundRectTopRight.Y;
			}
			if (boundRectTopRight.X < bottomLeft.X) 
			{
				bottomLeft.X = boundRectTopRight.X;
			}
			if (boundRectTopRight.Y < bottomLeft.Y) 
			{
				bottomLeft.Y = boundRectTopRight.Y;
			}
			boundRectangle.X = bottomLeft.X;
			boundRectangle.Y = bottomLeft.Y;
			boundRectangle.Width = topRight.X - bottomLeft.X;
			boundRectangle.Height = topRight.Y - bottomLeft.Y;
		}


		/// <summary>
		/// Shifts only the first point and recomputes the bounding box from all points, so the rest
		/// of the line stays fixed.
		/// </summary>
		public void MoveFirstPoint(float offsetX, float offsetY)
		{
			PointF topRight = PointF.Empty;
			PointF bottomLeft = PointF.Empty;
			PointF boundRectTopRight = PointF.Empty;
			if (alFlownLinePt.Count > 0) 
			{
				PointF pnt = (PointF)alFlownLinePt[0];
				bottomLeft.X = topRight.X = pnt.X + offsetX;
				bottomLeft.Y = topRight.Y = pnt.Y + offsetY;
				boundRectTopRight.X = bottomLeft.X;
				boundRectTopRight.Y = bottomLeft.Y;
			}
			// 只移动第一个点
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				// 只移动第一个点
				PointF pnt = (PointF)alFlownLinePt[i];
				if( i == 0)
				{
					pnt.X += offsetX;
					pnt.Y += offsetY;
				}
				if (pnt.X > topRight.X) 
				{
					topRight.X = pnt.X;
				}
				if (pnt.Y > topRight.Y) 
				{
					topRight.Y = pnt.Y;
				}
				if (pnt.X < bottomLeft.X) 
				{
					bottomLeft.X = pnt.X;
				}
				if (pnt.Y < bottomLeft.Y) 
				{
					bottomLeft.Y = pnt.Y;
				}
				alFlownLinePt.RemoveAt(i);
				alFlownLinePt.Insert(i, pnt);
			}
			if (boundRectTopRight.X > topRight.X) 
			{
				topRight.X = boundRectTopRight.X;
			}
			if (boundRectTopRight.Y > topRight.Y) 
			{
				topRight.Y = boundRectTopRight.Y;
			}
			if (boundRectTopRight.X < bottomLeft.X) 
			{
				bottomLeft.X = boundRectTopRight.X;
			}
			if (boundRectTopRight.Y < bottomLeft.Y) 
			{
				bottomLeft.Y = boundRectTopRight.Y;
			}
			boundRectangle.X = bottomLeft.X;
			boundRectangle.Y = bottomLeft.Y;
			boundRectangle.Width = topRight.X - bottomLeft.X;
			boundRectangle.Height = topRight.Y - bottomLeft.Y;
		}

		/// <summary>
		/// Shifts only the last point; the bounding box is recomputed with the first point taken
		/// unshifted.
		/// </summary>
		public void MoveEndPoint(float offsetX, float offsetY)
		{
			PointF topRight = PointF.Empty;
			PointF bottomLeft = PointF.Empty;
			PointF boundRectTopRight = PointF.Empty;
			if (alFlownLinePt.Count > 0) 
			{
				PointF pnt = (PointF)alFlownLinePt[0];
				bottomLeft.X = topRight.X = pnt.X;
				bottomLeft.Y = topRight.Y = pnt.Y;
				boundRectTopRight.X = bottomLeft.X;
				boundRectTopRight.Y = bottomLeft.Y;
			}
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				PointF pnt = (PointF)alFlownLinePt[i];
				if( i == this.alFlownLinePt.Count-1)
				{
					pnt.X += offsetX;
					pnt.Y += offsetY;
				}
				if (pnt.X > topRight.X) 
				{
					topRight.X = pnt.X;
				}
				if (pnt.Y > topRight.Y) 
				{
					topRight.Y = pnt.Y;
				}
				if (pnt.X < bottomLeft.X) 
				{
					bottomLeft.X = pnt.X;
				}
				if (pnt.Y < bottomLeft.Y) 
				{
					bottomLeft.Y = pnt.Y;
				}
				alFlownLinePt.RemoveAt(i);
				alFlownLinePt.Insert(i, pnt);
			}
			if (boundRectTopRight.X > topRight.X) 
			{
				topRight.X = boundRectTopRight.X;
			}
			if (boundRectTopRight.Y > topRight.Y) 
			{
				topRight.Y = boundRectTopRight.Y;
			}
			if (boundRectTopRight.X < bottomLeft.X) 
			{
				bottomLeft.X = boundRectTopRight.X;
			}
			if (boundRectTopRight.Y < bottomLeft.Y) 
			{
				bottomLeft.Y = boundRectTopRight.Y;
			}
			boundRectangle.X = bottomLeft.X;
			boundRectangle.Y = bottomLeft.Y;
			boundRectangle.Width = topRight.X - bottomLeft.X;
			boundRectangle.Height = topRight.Y - bottomLeft.Y;
		}

		/// <summary>
		/// Translates the whole line so that the box's top-left corner lands on (x, y); for
		/// example, a box at X=10 moved to x=25 adds 15 to every X. Width and height are unchanged.
		/// </summary>
		public override void MoveTo(float x, float y)
		{
			PointF tempPoint = PointF.Empty;
			PointF boundRectTopRight = PointF.Empty;

			float offsetX = x - this.boundRectangle.X;
			float offsetY = y - this.boundRectangle.Y;
			
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				PointF pnt = (PointF)alFlownLinePt[i];
				pnt.X += offsetX;
				pnt.Y += offsetY;
				this.alFlownLinePt.RemoveAt(i);
				this.alFlownLinePt.Insert(i, pnt);
			}
			this.boundRectangle.X = x;
			this.boundRectangle.Y = y;
		}

		/// <summary>
		/// A rectangle selection picks the line only when it wholly contains the line's bounding
		/// box.
		/// </summary>
		public override bool Pickup(RectangleF rect)
		{
			return rect.Contains(boundRectangle);
		}
		
		/// <summary>
		/// Size setters do nothing, because the box is only ever derived from the points.
		/// </summary>
		protected override void SetBoundRect(RectangleF rect) {}
		protected override void SetBoundWidth(float width) {}
		protected override void SetBoundHeight(float height) {}
		/// <summary>
		/// Setting X translates every point horizontally by the difference, which keeps the box and
		/// the points consistent.
		/// </summary>
		protected override void SetBoundX(float x)
		{
			PointF tempPoint = PointF.Empty;
			float offsetX = x - boundRectangle.X;
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				PointF pnt = (PointF)alFlownLinePt[i];
				tempPoint.X = pnt.X + offsetX;
				tempPoint.Y = pnt.Y;
				alFlownLinePt.RemoveAt(i);
				alFlownLinePt.Insert(i, tempPoint);
			}
			boundRectangle.X = x;
		}

		protected override void SetBoundY(float y)
		{
			PointF tempPoint = PointF.Empty;
			float offsetY = y - boundRectangle.Y;
			for (int i = 0; i < alFlownLinePt.Count; i++) 
			{
				PointF pnt = (PointF)alFlownLinePt[i];
				tempPoint.X = pnt.X;
				tempPoint.Y = pnt.Y + offsetY;
				alFlownLinePt.RemoveAt(i);
				alFlownLinePt.Insert(i, tempPoint);
			}
			boundRectangle.Y = y;
		}

		/// <summary>
		/// Loads the dialog from the current style, label settings and activity IDs. The IDs are
		/// shown as the start and end names. Values are copied back only when the dialog returns
		/// OK.
		/// </summary>
		public override DialogResult ShowPropertyDialog()
		{
			Core.Forms.DlgNavProp dlg = new norviNia.EProcess.Core.Forms.DlgNavProp();
			dlg.ActivityName = this.ActivityItemInfo.Name;
			dlg.TextFont = this.font;
			dlg.TextForeColor = this.brush.Color;
			dlg.FormatFlag = formatFlag;
			dlg.EntityForeColor = this.ForeColor;
			dlg.EntityPenStyle = this.PenDashStyle;
			dlg.EntityPenWidth = this.PenWidth;
			if(this.StartActivityID != null)
				dlg.StartActivityName = this.StartActivityID;
			if(this.EndActivityID!=null)
				dlg.EndActivityName = this.EndActivityID;
			// The dialog edits a clone, so cancelling leaves this navigation's activity info
			// untouched.
			dlg.ActivityItemInfo = this.ActivityItemInfo.Clone();
			DialogResult dr = dlg.ShowDialog();
			if (dr == DialogResult.OK)
			{
				this.ForeColor = (Color)dlg.EntityForeColor;
				this.PenDashStyle= (DashStyle)dlg.EntityPenStyle;
				this.PenWidth = (float)dlg.EntityPenWidth;
				this.font = (Font)dlg.TextFont;
				this.brush.Color = (Color)dlg.TextForeColor;
				this.formatFlag = (StringFormatFlags)dlg.FormatFlag;
				this.ActivityItemInfo = dlg.ActivityItemInfo;
			}
			return dr;
		}

		private float Distance(float x1, float y1, float x2, float y2)  
		{  
			float d = (float)Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));    
			// Rounding to two decimals makes points closer than 0.005 count as a distance of zero
			// in PointLine.
			return (float)Math.Round(d,  2);   
		}     

		private float Distance(PointF pnt1, PointF pnt2)  
		{  
			float d = (float)Math.Sqrt((pnt1.X - pnt2.X) * (pnt1.X - pnt2.X) + (pnt1.Y - pnt2.Y) * (pnt1.Y - pnt2.Y));    
			return (float)Math.Round(d,  2);   
		}     

		/// <summary>
		/// Returns the distance from (xx,yy) to the segment (x1,y1)-(x2,y2). It works from the
		/// angle between the segment and the direction from the nearer end to the point, and
		/// returns 0 when the point coincides with an end.
		/// </summary>
		private float PointLine(float xx,float  yy,float  x1,float  y1,  float x2,  float y2)  
		{  
			float r1 = Distance(x1, y1, xx, yy);  
			if(r1 == 0)  
				return 0.0000f;  
			float r2 = Distance(x2, y2, xx, yy);  
			if(r2 == 0) 
				return 0.0000f;  
			float len = Distance(x1, y1, x2, y2);  
			if(len == 0)  
				return r1;  
			float r;  
			// The angles are measured from the nearer end. For example, for the segment
			// (0,0)-(10,0) and the point (3,4), r1=5 and r2≈8.06, so this branch runs with r=0.
			if(r1 < r2)  
			{  
				if (y1 == y2)   
				{  
					if (x1 < x2) r = 0;  
					else r = (float)Math.PI;  
				}  
				else  
				{
					r = (float)Math.Acos((double)((x2 - x1) / len)); 
					if (y1 > y2) r = (float)(2 * Math.PI - r);  
 				}
				// Continuing the example, a=acos(3/5)≈0.927. That is below π/2, so the result is
				// 5·sin(0.927)=4, the perpendicular distance.
				float a = (float)Math.Acos((double)((xx - x1) / r1));   
				if (y1 > yy) a = (float)(2 * Math.PI - a);   
				float arc = a - r;   
				if (arc < 0) arc = -arc;  
				if (arc > Math.PI) arc = (float)(2 * Math.PI - arc);   
				// An angle beyond π/2 means the point lies past the nearer end, so the distance to
				// that end is returned; for example, (-3,4) gives 5.
				if (arc > Math.PI / 2) return r1;  
				else return (float)(r1 * Math.Sin(arc)); 
			}
			else  
			{  
				if (y1 == y2)   
				{  
					if (x1 < x2) r = (float)Math.PI;  
					else r = (float)0;  
				}  
				else  
				{  
					r = (float)Math.Acos((double)((x1 - x2) / len));  
					if (y2 > y1) r = (float)(2 * Math.PI - r);  
				}  
				float a =(float)Math.Acos((double)((xx - x2) / r2));  
				if(y2 > yy) a = (float)(2 * Math.PI - a);  
				float arc = a - r;  
				if (arc < 0) arc = -arc;  
				if (arc > Math.PI) arc = (float)(2 * Math.PI - arc);  
				if (arc > Math.PI / 2) return r2;  
				else return (float)(r2 * Math.Sin(arc));  
			}
		}

		/// <summary>
		/// The label font; setting it affects the next Draw and the next serialization.
		/// </summary>
		public Font Font
{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
			}
		}

		/// <summary>
		/// Reads and writes the colour of the label brush, which Draw uses for the name text.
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
		/// Read-only; the flags change only through the property dialog or deserialization.
		/// </summary>
		public StringFormatFlags FormatFlag
		{
			get
			{
				return this.formatFlag;
			}
		}
	}
}
