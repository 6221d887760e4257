/*
 * Models an arrow as four points in canvas units, laid out by direction: a tip, two base corners 3
 * units to each side and 3 back, and a shaft end 10 units back. The bounding rectangle is derived
 * from those points and moves with them, and serialization stores the points and direction.
 * Selection handles are 4-pixel squares on the points, built when handles are drawn. TrySizing
 * records in sizingEdge which handle lies under the pointer, and Inflate then moves only that
 * point. The width, height and rectangle setters are empty, so the shape changes only through its
 * points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using norviNia.EProcess.Framework.Utilities;

namespace norviNia.EProcess.Framework.Entities
{
	/// <summary>设备之间联经的箭头类</summary>
	[Serializable]
	public class CsArrow : CsEntity
	{
		/// <summary>
		/// Direction chosen at construction; only the constructors use it to lay out the points,
		/// and it is serialized with them.
		/// </summary>
		protected  ArrowType arrowType; // 绘制的目标
         
		///<summary> 上顶点 </summary>
		protected PointF upPoint=PointF.Empty;
		///<summary> 下左 </summary>
		protected PointF leftPoint=PointF.Empty;
		///<summary> 下右 </summary>
		protected PointF rightPoint=PointF.Empty;
        ///<summary>延长部分的顶点 </summary>
        protected PointF bottomPoint = PointF.Empty;
      	#region 构造函数
		/// <summary>初始化CsArrow类的新实例。</summary>
		public CsArrow()
		{
		}
		/// <summary>初始化 CsArrow类的新实例。
		/// Initializes a new instance of the CsArrow class. 
		/// </summary>
		///<param name="point">箭头指向点，绘制线坐标迹点的顶点</param>
		///<param name="arrowtype">箭头的方向</param>
        public CsArrow(ref PointF point,ArrowType arrowtype)
		{
            //设定箭头指向的方向
			arrowType=arrowtype;   
			// The tip is the given point itself; ArrowUp at (10,20) gives base corners (7,23) and
			// (13,23) and shaft end (10,30). The point is passed by ref but is not changed.
			upPoint=point;
            //绘制不同方向的计算绘图点
            if (arrowType == ArrowType.ArrowUp)
            {
                //绘制顶点向上的箭头
                leftPoint.X = point.X - 3.0F;
                leftPoint.Y = point.Y + 3.0F;
                rightPoint.X = point.X + 3.0F;
                rightPoint.Y = point.Y + 3.0F;
                bottomPoint.X = point.X;
                bottomPoint.Y = point.Y + 10.0F;
            }
            if (arrowType == ArrowType.ArrowDown)
            {  
                //绘制顶点向下的箭头
                leftPoint.X = point.X - 3.0F;
                leftPoint.Y = point.Y - 3.0F;
                rightPoint.X = point.X + 3.0F;
                rightPoint.Y = point.Y - 3.0F;
                bottomPoint.X = point.X;
                bottomPoint.Y = point.Y - 10.0F;
            }
            // Pointing left, the base corners and shaft end lie to the right of the tip, at x+3
            // and x+10.
            if (arrowType == ArrowType.ArrowLeft)
            {
                //绘制顶点向左的箭头
                leftPoint.X = point.X + 3.0F;
                leftPoint.Y = point.Y - 3.0F;
                rightPoint.X = point.X + 3.0F;
                rightPoint.Y = point.Y + 3.0F;
                bottomPoint.X = point.X + 10.0F;
                bottomPoint.Y = point.Y;
            }
            // Each direction has its own check; a value matching none of them leaves the other
            // three points at PointF.Empty, so the bounds are not calculated.
            if (arrowType == ArrowType.ArrowRight)
            {
                //绘制顶点向右的箭头
                leftPoint.X = point.X - 3.0F;
                leftPoint.Y = point.Y - 3.0F;
                rightPoint.X = point.X - 3.0F;
                rightPoint.Y = point.Y + 3.0F;
                bottomPoint.X = point.X - 10.0F;
                bottomPoint.Y = point.Y;
            }
            //计算出外框矩形
            CaculateBoundRectangle();
		}
        /// <summary>
        /// Same layout as the ref overload, with the point taken by value.
        /// </summary>
        public CsArrow(PointF point, ArrowType arrowtype)
        {
            //设定箭头指向的方向
            arrowType = arrowtype;
            upPoint = point;
            //绘制不同方向的计算绘图点
            if (arrowType == ArrowType.ArrowUp)
            {
                //绘制顶点向上的箭头
                leftPoint.X = point.X - 3.0F;
                leftPoint.Y = point.Y + 3.0F;
                rightPoint.X = point.X + 3.0F;
                rightPoint.Y = point.Y + 3.0F;
                bottomPoint.X = point.X;
                bottomPoint.Y = point.Y + 10.0F;
            }
            if (arrowType == ArrowType.ArrowDown)
            {
                //绘制顶点向下的箭头
                leftPoint.X = point.X - 3.0F;
                leftPoint.Y = point.Y - 3.0F;
                rightPoint.X = point.X + 3.0F;
                rightPoint.Y = point.Y - 3.0F;
                bottomPoint.X = point.X;
                bottomPoint.Y = point.Y - 10.0F;
            }
            if (arrowType == ArrowType.ArrowLeft)
            {
                //绘制顶点向左的箭头
                leftPoint.X = point.X + 3.0F;
                leftPoint.Y = point.Y - 3.0F;
                rightPoint.X = point.X + 3.0F;
                rightPoint.Y = point.Y + 3.0F;
                bottomPoint.X = point.X + 10.0F;
                bottomPoint.Y = point.Y;
            }
            if (arrowType == ArrowType.ArrowRight)
            {
                //绘制顶点向右的箭头
                leftPoint.X = point.X - 3.0F;
                leftPoint.Y = point.Y - 3.0F;
                rightPoint.X = point.X - 3.0F;
                rightPoint.Y = point.Y + 3.0F;
                bottomPoint.X = point.X - 10.0F;
                bottomPoint.Y = point.Y;
            }
            //计算出外框矩形
            CaculateBoundRectangle();
        }
		#endregion

		#region 序列化方法
		/// <summary>
		/// Special constructor for deserializing
		/// </summary>
		///<param name="info"></param>
		///<param name="context"></param>
		protected CsArrow(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			// Keys must match those written by GetObjectData; the base constructor restores the
			// inherited state first.
			upPoint = (PointF)info.GetValue("uppoint", typeof(PointF));
			leftPoint = (PointF)info.GetValue("leftpoint", typeof(PointF));
			rightPoint = (PointF)info.GetValue("rightpoint", typeof(PointF));
			bottomPoint = (PointF)info.GetValue("bottompoint", typeof(PointF));
			arrowType = (ArrowType)info.GetValue("drawarrowtype", typeof(ArrowType));
		}
		///<summary>
		///Populate the <c>SerializationInfo</c> with data needed to serialize the target object.
		///</summary>
		///<param name="info">The <c>SerializationInfo</c> to populate with data.</param>
		///<param name="context">The destination <c>StreamingContext</c> for this serialization.</param>
		///<exception cref="SecurityException"> Caller does not have the required permission.</exception>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// The base writes its state first; these keys are the ones the deserializing
			// constructor reads back.
			base.GetObjectData(info,context);
			info.AddValue("uppoint", upPoint);
			info.AddValue("leftpoint", leftPoint);
			info.AddValue("rightpoint", rightPoint);
			info.AddValue("bottompoint", bottomPoint);
			info.AddValue("drawarrowtype", arrowType);
		}

		#endregion
        #region ICsEntity 成员
        /// <summary>根据提供的图形对象，绘制当前设备的图形.</summary>
        ///<param name="g">要绘制设备图形的图形对象.</param>
        public override void Draw(System.Drawing.Graphics g)
        {					
            
	        // Only Solid and Hatch modes fill the head triangle (tip, left, right) and draw its
	        // base edge; other modes leave an open V.
	        if(FillMode==EntityFillMode.Solid||FillMode==EntityFillMode.Hatch)
	        {
		        PointF[] points=new PointF[3];
		        points[0] = upPoint;
		        points[1] = leftPoint;
		        points[2] = rightPoint;
		        if (FillMode==EntityFillMode.Solid)
		        {					
			        g.FillPolygon(new SolidBrush(BackColor),points);
		        }
		        else
		        {
			        // The hatch pattern is drawn in HatchColor over BackColor.
			        g.FillPolygon(new HatchBrush(HatchStyle,HatchColor,BackColor),points);
		        }
                //绘制箭头底边
                g.DrawLine(pen, rightPoint, leftPoint);
	        }
			
	        //绘制箭头等腰三角形及延长线
	        g.DrawLine(pen, upPoint, leftPoint);
	        // With the line above, these draw the two sides of the head and the shaft from the tip
	        // to bottomPoint in every fill mode.
	        g.DrawLine(pen, upPoint, rightPoint);
	        g.DrawLine(pen, upPoint, bottomPoint);

        }

		/// <summary>
		/// 偏移图元图像，偏移offsetX步长的横向和offsetY步长的纵向.
		/// </summary>
		/// <param name="offsetX">横向偏移步长(负值为向左方向)</param>
		/// <param name="offsetY">纵向偏移步长(负值为向上方向)</param>
		public override void Move(float offsetX, float offsetY)
		{
			
			// Shifting the bounds together with all four points keeps them consistent without
			// recalculating.
			boundRectangle.X += offsetX;
			boundRectangle.Y += offsetY;
			upPoint.X += offsetX;
			upPoint.Y += offsetY;
			leftPoint.X += offsetX;
			leftPoint.Y += offsetY;
			rightPoint.X += offsetX;
			rightPoint.Y += offsetY;
            bottomPoint.X += offsetX;
			bottomPoint.Y += offsetY;
		}

		/// <summary>
		/// 图形移动到指定的坐标处
		/// </summary>
		/// <param name="x">横向坐标</param>
		/// <param name="y">纵向坐标</param>
		public override void MoveTo(float x, float y)
		{
			// The offset is measured from the bounds' top-left corner, so (x,y) becomes the new
			// corner: bounds at (7,20) moved to (0,0) shift every point by (-7,-20).
			float offsetX=x-boundRectangle.X;
			float offsetY=y-boundRectangle.Y;
			upPoint.X += offsetX;
			upPoint.Y += offsetY;
			leftPoint.X += offsetX;
			leftPoint.Y += offsetY;
			rightPoint.X += offsetX;
			rightPoint.Y += offsetY;
			bottomPoint.X += offsetX;
			bottomPoint.Y += offsetY;
			boundRectangle.X=x;
			boundRectangle.Y=y;

		}
		/// <summary>设置包围图形的边界.</summary>
		///<param name="g">要绘制设置包围图形的边界图像的绘图对象.</param>
		protected override void SetSelectionBlockRectangles(Graphics g)
		{
			// Handles are indexed 0 tip, 1 left, 2 right, 3 shaft end, the same numbering
			// TrySizing and Inflate use for sizingEdge.
			selectionRects=new RectangleF[4];
			PageUnitConvert.PageToPixel(boundRectangle,g);
			Point temp=Point.Empty;
			temp.X=PageUnitConvert.PageToPixelX(upPoint.X,g);
			temp.Y=PageUnitConvert.PageToPixelY(upPoint.Y,g);
			// Each point goes to pixels, a 4 x 4 pixel square is centred on it, and the square is
			// converted back to page units with the same PageUnitConvert helpers.
			selectionRects[0]=PageUnitConvert.PixelToPage(new Rectangle(new Point(temp.X-2,temp.Y-2),new Size(4,4)),g);
			temp.X=PageUnitConvert.PageToPixelX(leftPoint.X,g);
			temp.Y=PageUnitConvert.PageToPixelY(leftPoint.Y,g);
			selectionRects[1]=PageUnitConvert.PixelToPage(new Rectangle(new Point(temp.X-2,temp.Y-2),new Size(4,4)),g);
			temp.X=PageUnitConvert.PageToPixelX(rightPoint.X,g);
			temp.Y=PageUnitConvert.PageToPixelY(rightPoint.Y,g);
			selectionRects[2]=PageUnitConvert.PixelToPage(new Rectangle(new Point(temp.X-2,temp.Y-2),new Size(4,4)),g);
			temp.X=PageUnitConvert.PageToPixelX(bottomPoint.X,g);
			temp.Y=PageUnitConvert.PageToPixelY(bottomPoint.Y,g);
			selectionRects[3]=PageUnitConvert.PixelToPage(new Rectangle(new Point(temp.X-2,temp.Y-2),new Size(4,4)),g);
		}

		/// <summary>绘制由此类设定的选中时边界小方块</summary>
		///<param name="g">绘图对象.</param>
		///<param name="isRef">用于指示是否绘制因为的标志，true表示要绘制因为。</param>
		public override void DrawSelectionBlocks(Graphics g, bool isRef)
		{
			// Handles are rebuilt on every call so they match the current points and the Graphics
			// passed in.
			SetSelectionBlockRectangles(g);
			foreach (RectangleF r in selectionRects)
			{
				// isRef selects filled handles; otherwise they are outlined with a pen 1/DpiX
				// wide.
				if (isRef)
				{
					g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.SystemColors.Highlight), r.X, r.Y, r.Width, r.Height);
				}
				else
				{
					g.DrawRectangle(new Pen(System.Drawing.SystemColors.Highlight,1/g.DpiX), r.X,r.Y,r.Width,r.Height);	
				}
			}
		}
		///<summary>测试给定的坐标是否在从包围图形的选择框的边界上</summary>
		/// <param name="point">要测试的坐标</param>
		///<returns>所需要使用的光标对象</returns>
		public override System.Windows.Forms.Cursor TrySizing(PointF point)
		{
			// Before handles have been built, or if fewer than four exist, no handle can be hit.
			if(selectionRects==null||selectionRects.GetLength(0)<4)
			{
				sizingEdge = -1;
				return System.Windows.Forms.Cursors.Default;
			}
			// Handles are tested in index order and the first one containing the point wins, so
			// where two overlap the lower index is chosen.
			if (selectionRects[0].Contains(point))
			{
				sizingEdge=0;
				return System.Windows.Forms.Cursors.SizeAll ;
			}
			if(selectionRects[1].Contains(point))
			{
				sizingEdge=1;
				return System.Windows.Forms.Cursors.SizeAll ;
			}
			if (selectionRects[2].Contains(point))
			{
				sizingEdge=2;
				return System.Windows.Forms.Cursors.SizeAll ;
			}
			if (selectionRects[3].Contains(point))
			{
				sizingEdge=3;
				return System.Windows.Forms.Cursors.SizeAll ;
			}

			// we didn't hit anything
			sizingEdge = -1;
			return System.Windows.Forms.Cursors.Default;
		}
		///<summary>根据给定的偏移量扩展图元的大小</summary>
		/// <param name="x">横向扩展量(负数为缩小方向)</param>
		/// <param name="y">纵向扩展量(负数为缩小方向)</param>
		///<returns>扩展后的边界矩形</returns>
		public override System.Drawing.RectangleF Inflate(float x, float y)
		{
			// The bounds from before the change are kept, both to return and to restore.
			RectangleF rect=boundRectangle;
			// Only the grabbed point moves: with sizingEdge 3 on an ArrowUp, Inflate(0,5) moves
			// the shaft end from y+10 to y+15 and the bounds grow 5 in height.
			switch(sizingEdge)
			{
				case 0 :
					upPoint.Y+=y;
					upPoint.X+=x;
					break;
				case 1 :
					leftPoint.X+=x;
					leftPoint.Y+=y;
					break;
				case 2:
					rightPoint.X+=x;
					rightPoint.Y+=y;
					break;
				case 3 :
					bottomPoint.Y+=y;
					bottomPoint.X+=x;
					break;
				default:break;
			}
			CaculateBoundRectangle();
			// If the new bounds are under 4 units wide or high, the old bounds are put back, while
			// the moved point keeps its new position.
			if(boundRectangle.Width<4||boundRectangle.Height<4)
				boundRectangle=rect;
			// The returned rectangle is the bounds from before this call, not the recalculated
			// ones.
			return rect;
		}
		///<summary>设置图元边界矩形的位置和大小.(不实现功能)</summary>
		///<param name="rect">要设置的矩形.</param>
		protected override void SetBoundRect(System.Drawing.RectangleF rect)
		{
		}

		///<summary>设置图元边界矩形的宽度.(不实现功能)</summary>
		///<param name="width">要设置的宽度.</param>
		protected override  void SetBoundWidth(float width) {}

		///<summary>设置图元边界矩形的高度.(不实现功能)</summary>
		///<param name="height">要设置的高度.</param>
		protected override  void SetBoundHeight(float height) {}
		#endregion
		#region 帮助方法
		/// <summary>根据箭头的各个点计算则外接矩形.</summary>
		private void CaculateBoundRectangle()
		{
			//只有所有点都已设定的情况下才计算矩形
			if(leftPoint==PointF.Empty||rightPoint==PointF.Empty||upPoint==PointF.Empty||bottomPoint==PointF.Empty )
				return;	
			// Reached only when no point equals PointF.Empty, and a point exactly at (0,0) also
			// counts as empty. topright collects the largest X and Y and bottomletf the smallest,
			// both starting from the tip.
			PointF topright=PointF.Empty,bottomletf=PointF.Empty;
			topright=bottomletf=upPoint;
			if(leftPoint.X>topright.X)
				topright.X=leftPoint.X;
			if(leftPoint.Y>topright.Y)
				topright.Y=leftPoint.Y;
			if(leftPoint.X<bottomletf.X)
				bottomletf.X=leftPoint.X;
			if(leftPoint.Y<bottomletf.Y)
				bottomletf.Y=leftPoint.Y;
			if(rightPoint.X>topright.X)
				topright.X=rightPoint.X;
			if(rightPoint.Y>topright.Y)
				topright.Y=rightPoint.Y;
			if(rightPoint.X<bottomletf.X)
				bottomletf.X=rightPoint.X;
			if(rightPoint.Y<bottomletf.Y)
				bottomletf.Y=rightPoint.Y;
			if (bottomPoint.X > topright.X)
				topright.X = bottomPoint.X;
			if (bottomPoint.Y > topright.Y)
				topright.Y = bottomPoint.Y;
			if (bottomPoint.X < bottomletf.X)
				bottomletf.X = bottomPoint.X;
			if (bottomPoint.Y < bottomletf.Y)
				bottomletf.Y = bottomPoint.Y;
			// For ArrowUp at (10,20): minimum (7,20) and maximum (13,30) give bounds X 7, Y 20,
			// width 6, height 10.
			boundRectangle.X=bottomletf.X;
			boundRectangle.Y=bottomletf.Y;
			boundRectangle.Width=topright.X-bottomletf.X;
			boundRectangle.Height=topright.Y-bottomletf.Y;
		}		
		#endregion
	}
}
