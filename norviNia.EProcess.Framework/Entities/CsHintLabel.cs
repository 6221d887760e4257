	/*
	 * Draws a callout annotation: a text block stretched into a rectangle, with a pointed polygon
	 * reaching from that rectangle to a separate hint point. The constructor and CaculateText
	 * derive the text's natural size from its line count and longest line, and they size the first
	 * rectangle from that. TrySizing records which of the nine handles built by
	 * SetSelectionBlockRectangles is under the cursor, so it must run before Inflate, which moves
	 * that edge or the hint point. Inflate then recomputes the horizontal and vertical scale
	 * factors that Draw applies to the text. Move, MoveTo and Inflate keep textPoint on the
	 * rectangle's top-left corner, and state is saved and restored through a matching pair of
	 * serialization members.
	 */
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.IO;
	using System.Text;
	using System.Runtime.Serialization;
	using norviNia.EProcess.Framework.Utilities;
	using norviNia.EProcess.Framework.Forms;

	namespace norviNia.EProcess.Framework.Entities
	{
		/// <summary>
		/// Summary description for CsHintLabel.
		/// </summary>
		[Serializable()]
		public class CsHintLabel:CsEntity
		{
			//文字片断对象
			private int oneRowCount;//文字串中一行的最多字符数
			/// <summary>
			/// Both counts are set only by CaculateText and are not serialized, so after
			/// deserialization they stay zero until Inflate or an accepted property dialog runs it
			/// again.
			/// </summary>
			private int rowCount;//文字串的总行数

			/// <summary>
			/// Default text; SetText replaces it only with a non-blank string.
			/// </summary>
			private string text = "标注";
			private Font font = new Font("Arial",9);
			private SolidBrush brush = new SolidBrush(Color.Black);
			/// <summary>
			/// Alignment is the only StringFormat setting this class changes, and it is the only
			/// one saved and restored.
			/// </summary>
			private StringFormat stringFormat = new StringFormat();
			/// <summary>
			/// Kept equal to the top-left corner of rectHint: the constructor, Move, MoveTo and
			/// every left- or top-edge drag in Inflate update both together, and DrawHintInfo uses
			/// it as that corner.
			/// </summary>
			private PointF textPoint = PointF.Empty;//文本显示位置
			protected PointF hintPoint = PointF.Empty;//提示点位置
			/// <summary>
			/// The rectangle the text is stretched into; its size compared with the text's natural
			/// size gives the two scale factors.
			/// </summary>
			protected RectangleF rectHint = RectangleF.Empty;//文本的包围矩形

			/// <summary>
			/// Ratios of rectHint to the text's natural size, set by Inflate and the property
			/// dialog and applied by Draw; 1 means natural size.
			/// </summary>
			private float scaleHeight = 1;//文字的缩放比例
			private float scaleWidth = 1;//文字的缩放比例

			//构造函数
			public CsHintLabel(PointF pointText): base()
			{
				//初始化
				stringFormat.Alignment = StringAlignment.Center;

				//文字创建时，鼠标位置为文本矩形左上角位置
				textPoint = pointText;
				
				//求出文本的包围矩形的长和高
				CaculateText();
				// textHeight holds the horizontal basis (longest line's byte count times font
				// size), textWidth the vertical extent (line height times 0.26458 times rows), and
				// hintHeight becomes the rectangle's width. Example: a 10-byte line at size 9
				// gives 90, times 0.26458, about 23.81.
				float textHeight = oneRowCount*font.Size;
				float textWidth = font.GetHeight()*0.26458f*rowCount;
				float hintHeight = textHeight*0.26458f;//文字区域的宽度，以毫米为单位

				//求出提示点和文本的包围矩形
				hintPoint.X = textPoint.X + hintHeight/16;
				// The hint point starts 1/16 of the width inside the left edge and half a text
				// height below the bottom, so DrawHintInfo picks its below-left case.
				hintPoint.Y = textPoint.Y + textWidth*3/2;
				rectHint.X = textPoint.X;
				rectHint.Y = textPoint.Y;
				rectHint.Width = hintHeight;
				rectHint.Height = textWidth;

				//求出提示标注的boundRectangle
				boundRectangle.X = textPoint.X;
				// The bounds cover the rectangle plus the pointer: same width, and a height from
				// the top down to the hint point, 1.5 times the text height.
				boundRectangle.Y = textPoint.Y;
				boundRectangle.Width = hintHeight;
				boundRectangle.Height = hintPoint.Y - textPoint.Y;
			}

			#region 序列化处理
			//序列化构造函数
			protected CsHintLabel(SerializationInfo info,StreamingContext context):base(info,context)
			{
				//提示文本相关域
				text = info.GetString("Text");
				// Keys must match those written in GetObjectData; brush and stringFormat come from
				// the field initializers, so only their color and alignment are restored here.
				font = (Font)info.GetValue("Font",typeof(Font));
				brush.Color = (Color)info.GetValue("TextForeColor",typeof(Color));
				stringFormat.Alignment = (StringAlignment)info.GetValue("alignMent",typeof(StringAlignment));

				textPoint = (PointF)info.GetValue("textpos",typeof(PointF));

				hintPoint = (PointF)info.GetValue("hintpos",typeof(PointF));

				scaleWidth = (float)info.GetValue("scalex",typeof(float));
				scaleHeight = (float)info.GetValue("scaley",typeof(float));
				rectHint = (RectangleF)info.GetValue("hintRect",typeof(RectangleF));
			}
			//保存对象
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				// Base data is written first, matching the base(info, context) call in the
				// deserializing constructor.
				base.GetObjectData (info, context);
				//保存 颜色值
				info.AddValue("Text", this.text);
				info.AddValue("Font", this.font);
				info.AddValue("TextForeColor", this.brush.Color);
				info.AddValue("alignMent",this.stringFormat.Alignment);
				info.AddValue("textpos", this.textPoint);
				info.AddValue("hintpos", this.hintPoint);
				info.AddValue("scalex",this.scaleWidth);
				info.AddValue("scaley",this.scaleHeight);
				info.AddValue("hintRect",this.rectHint);
			}
            #endregion

			#region 显示处理
			/// <summary>
			/// The pointer polygon is drawn first with g's incoming unit and transform, so the text
			/// paints over it; the container limits the millimetre unit and scaling to the text,
			/// and EndContainer restores g.
			/// </summary>
			public override void Draw(Graphics g)
			{	
				//画提示标记
				DrawHintInfo(g);

				//画文字，
				GraphicsContainer graphicsContainer = null;	

				graphicsContainer = g.BeginContainer();	
				g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;

				// dx and dy pin rectHint's corner under scaling: with the default prepend order a
				// point p maps to p*scale + d. Example: X = 10 and scaleWidth = 2 give dx = -10,
				// so 10 maps to 20 - 10 = 10.
				float dx = rectHint.X - rectHint.X*scaleWidth;
				float dy = rectHint.Y - rectHint.Y*scaleHeight;

				g.TranslateTransform(dx,dy);
				g.ScaleTransform(scaleWidth,scaleHeight);
				
				RectangleF layoutRect = RectangleF.Empty;
				layoutRect.X = rectHint.X;
				layoutRect.Y = rectHint.Y;
				// Dividing by the scale makes the layout box land on rectHint once scaled: a width
				// of 40 at scaleWidth 2 is laid out as 20 and drawn as 40.
				layoutRect.Width = rectHint.Width/scaleWidth;
				layoutRect.Height = rectHint.Height/scaleHeight;

				g.DrawString(
					this.text, 
					font, 
					brush,
					layoutRect, 
					this.stringFormat);
				g.EndContainer(graphicsContainer);
			}
			/// <summary>
			/// 重画提示标记，一个多边形
			/// </summary>
			/// <param name="g"></param>
			private void DrawHintInfo(Graphics g)
			{
				// The seven points are the hint point, an edge point, the corners in walking
				// order, and a second point on that edge; the outline leaves the rectangle between
				// the two edge points and meets at the hint point, forming the pointer.
				PointF[]  polygon = new PointF[7];
				//根据提示点位置进行绘制
				if (hintPoint.Y > textPoint.Y && 
					hintPoint.Y <= textPoint.Y + rectHint.Height/2 &&
					hintPoint.X <= rectHint.X)
				{
					// Hint left of the rectangle, upper half: the pointer's base lies on the left
					// edge between 1/8 and 1/4 of the height; the lower-half case uses 3/4 to 7/8.
					polygon[0] = this.hintPoint;
					polygon[1] = new PointF(rectHint.X, rectHint.Y+rectHint.Height/8);
					polygon[2] = textPoint;
					polygon[3] = new PointF(rectHint.Right,rectHint.Top);
					polygon[4] = new PointF(rectHint.Right,rectHint.Bottom);
					polygon[5] = new PointF(rectHint.X, rectHint.Bottom);
					polygon[6] = new PointF(rectHint.X, rectHint.Y + rectHint.Height/4);
					
					
				}
				if (hintPoint.Y > textPoint.Y + rectHint.Height/2 &&
					hintPoint.Y <= textPoint.Y + rectHint.Height &&
					hintPoint.X <= rectHint.X )
				{
					polygon[0] = this.hintPoint;
					polygon[1] = new PointF(rectHint.X, rectHint.Y+rectHint.Height*3/4);
					polygon[2] = textPoint;
					polygon[3] = new PointF(rectHint.Right,rectHint.Top);
					polygon[4] = new PointF(rectHint.Right,rectHint.Bottom);
					polygon[5] = new PointF(rectHint.X, rectHint.Bottom);
					polygon[6] = new PointF(rectHint.X, rectHint.Y + rectHint.Height*7/8);
					
				}
				// Below the rectangle the base moves to the bottom edge, at 1/8 to 1/4 of the
				// width for the left half and 3/4 to 7/8 for the right half.
				if (hintPoint.Y >= textPoint.Y+ rectHint.Height &&
					hintPoint.X <= rectHint.X + rectHint.Width/2)
				{
					polygon[0] = this.hintPoint;
					polygon[1] = new PointF(rectHint.X + rectHint.Width/8,rectHint.Y+rectHint.Height);
					polygon[2] = new PointF(rectHint.X,rectHint.Bottom);
					polygon[3] = textPoint;
					polygon[4] = new PointF(rectHint.Right,rectHint.Top);
					polygon[5] = new PointF(rectHint.Right,rectHint.Bottom);
					polygon[6] = new PointF(rectHint.X + rectHint.Width/4,rectHint.Y + rectHint.Height);
					
				}
				if (hintPoint.Y >= textPoint.Y + rectHint.Height &&
					hintPoint.X >= rectHint.X + rectHint.Width/2)
				{
					polygon[0] = this.hintPoint;
					polygon[1] = new PointF(rectHint.X + rectHint.Width*3/4,rectHint.Y+rectHint.Height);
					polygon[2] = new PointF(rectHint.X,rectHint.Bottom);
					polygon[3] = textPoint;
					polygon[4] = new PointF(rectHint.Right,rectHint.Top);
					polygon[5] = new PointF(rectHint.Right,rectHint.Bottom);
					polygon[6] = new PointF(rectHint.X + rectHint.Width*7/8,rectHint.Y + rectHint.Height);
						
				}
				// On the right side the walk starts at the top-right corner and goes round the
				// other way, so the base lies on the right edge.
				if (hintPoint.Y > textPoint.Y &&
					hintPoint.Y <= textPoint.Y + rectHint.Height/2 &&
					hintPoint.X >= rectHint.X + rectHint.Width)
				{
					polygon[0] = this.hintPoint;
					polygon[1] = new PointF(rectHint.X+rectHint.Width,rectHint.Y+rectHint.Height/8);
					polygon[2] = new PointF(rectHint.Right,rectHint.Top);
					polygon[3] = textPoint;
					polygon[4] = new PointF(rectHint.X,rectHint.Bottom);
					polygon[5] = new PointF(rectHint.Right,rectHint.Bottom);
					polygon[6] = new PointF(rectHint.X + rectHint.Width, rectHint.Y+rectHint.Height/4);
				}
				if (hintPoint.Y > textPoint.Y + rectHint.Height/2 &&
					hintPoint.Y <= textPoint.Y + rectHint.Height  &&
					hintPoint.X >= rectHint.X + rectHint.Width)
				{
					polygon[0] = this.hintPoint;
					polygon[1] = new PointF(rectHint.X+rectHint.Width,rectHint.Y+rectHint.Height*3/4);
					polygon[2] = new PointF(rectHint.Right,rectHint.Top);
					polygon[3] = textPoint;
					polygon[4] = new PointF(rectHint.X,rectHint.Bottom);
					polygon[5] = new PointF(rectHint.Right,rectHint.Bottom);
					polygon[6] = new PointF(rectHint.X + rectHint.Width, rectHint.Y+rectHint.Height*7/8);
				}
                // The cases are tested in sequence without else, so where two match (for example a
                // point below at exactly mid-width) the later one wins; a hint point inside the
                // rectangle matches none and every entry stays PointF.Empty.
                if (hintPoint.Y <= textPoint.Y &&
					hintPoint.X <= rectHint.X + rectHint.Width/2)
                {
                    polygon[0] = this.hintPoint;
                    polygon[1] = new PointF(rectHint.X + rectHint.Width/8, rectHint.Y); 
                    polygon[2] = textPoint;
                    polygon[3] = new PointF(rectHint.X, rectHint.Bottom); 
                    polygon[4] = new PointF(rectHint.Right, rectHint.Bottom);
                    polygon[5] = new PointF(rectHint.Right, rectHint.Top);
                    polygon[6] = new PointF(rectHint.X + rectHint.Width/4, rectHint.Y); 
                }
                if (hintPoint.Y <= textPoint.Y &&
					hintPoint.X >= rectHint.X + rectHint.Width/2)
                {
                    polygon[0] = this.hintPoint;
                    polygon[1] = new PointF(rectHint.X + rectHint.Width*3/4, rectHint.Y); 
                    polygon[2] = textPoint;
                    polygon[3] = new PointF(rectHint.X, rectHint.Bottom); 
                    polygon[4] = new PointF(rectHint.Right, rectHint.Bottom);
                    polygon[5] = new PointF(rectHint.Right, rectHint.Top);
                    polygon[6] = new PointF(rectHint.X + rectHint.Width*7/8, rectHint.Y); 
                }

				if (polygon.Length > 2)
				{
					// Fill uses the inherited BackColor, the outline the inherited pen.
					g.FillPolygon(new SolidBrush(this.BackColor),polygon);
					g.DrawPolygon(pen,polygon);
				}
			}
			/// <summary>
			/// 设置标注的boundRectangle
			/// </summary>
			private void SetBoundRectangle()
			{
				// A hint point inside the text rectangle adds no area, so the rectangle alone
				// bounds the label.
				if (rectHint.Contains(this.hintPoint))
				{
					this.boundRectangle = rectHint;
					return;
				}

				//得到五个点
				PointF[] myPoints = new PointF[5];
				myPoints[0] = this.hintPoint;
				myPoints[1] = new PointF(rectHint.X,rectHint.Y);
				myPoints[2] = new PointF(rectHint.X + rectHint.Width,rectHint.Y);
				myPoints[3] = new PointF(rectHint.X + rectHint.Width,rectHint.Y + rectHint.Height);
				myPoints[4] = new PointF(rectHint.X,rectHint.Y + rectHint.Height);
						
				//减去最大的和最小的两个点

				PointF min = this.hintPoint;
				PointF max = this.hintPoint;
				for (int i = 1;i<5;i++)
				{
					if (myPoints[i].X > max.X)
					{
						max.X = myPoints[i].X;
					}
					if (myPoints[i].Y > max.Y)
					{
						max.Y = myPoints[i].Y;
					}
					if (myPoints[i].X < min.X)
					{
						min.X = myPoints[i].X;
					}
					if (myPoints[i].Y < min.Y)
					{
						min.Y = myPoints[i].Y;
					}
				}
				//得到包围矩形
				boundRectangle = new RectangleF(
					min.X, 
					min.Y, 
					max.X - min.X,
					max.Y - min.Y);
			}
			#endregion

			# region 相关底层运算
			//移动
			public override void Move(float offsetX, float offsetY)
			{
				// All four positional members shift by the same offset, so their relative layout,
				// including textPoint on rectHint's corner, is kept.
				textPoint.X += offsetX;
				textPoint.Y += offsetY;
				this.hintPoint.X += offsetX;
				this.hintPoint.Y += offsetY;
				this.rectHint.X += offsetX;
				this.rectHint.Y += offsetY;
				boundRectangle.X += offsetX;
				boundRectangle.Y += offsetY;
			}

			//移动到指定位置
			public override void MoveTo(float x, float y)
			{
				//求出整体偏移量
				float tx = 0;
				float ty = 0;
				float perX = textPoint.X;
				float perY = textPoint.Y;
						
				//得到新的基准位置
				textPoint.X = x;
				textPoint.Y = y;

				//求出偏移量
				tx = textPoint.X - perX;
				ty = textPoint.Y - perY;

				//得到整体对象新的位置
				hintPoint.X = this.hintPoint.X + tx;
				hintPoint.Y = this.hintPoint.Y + ty;
				rectHint.X= rectHint.X + tx;
				rectHint.Y= rectHint.Y + ty;

				//设置新的位置
				boundRectangle.X += tx;
				boundRectangle.Y += ty;
			}

			//设置边界矩形
			protected override void SetBoundRect(RectangleF rect)
			{
			}

			//设置边界举行宽度
			protected override void SetBoundWidth(float width)
			{
			}

			//设置边界矩形高度
			protected override void SetBoundHeight(float height)
			{
			}

			//设置标志框的八个顶点和提示点用于对象的交互
			protected override void SetSelectionBlockRectangles(Graphics g)
			{
				//初始化选择蒙板，总共九个
				selectionRects = new RectangleF[9];
				// Each handle is a 4 by 4 pixel square centred on its point (offset -2), converted
				// back to page units; integer division puts the midpoints on whole pixels. The
				// index order must match the SelectionEdgeValues integers that TrySizing uses.
				Rectangle pixelRect = PageUnitConvert.PageToPixel(rectHint,g);

				//左上
				selectionRects[0] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Left - 2, pixelRect.Top - 2), new Size(4,4)), g);
				//上边
				selectionRects[1] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Left + pixelRect.Width/2 - 2, pixelRect.Top - 2), new Size(4,4)), g);
				//右上
				selectionRects[2] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Right - 2, pixelRect.Top - 2), new Size(4,4)), g);
				//左边
				selectionRects[3] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Left - 2, pixelRect.Top + pixelRect.Height/2 - 2), new Size(4,4)), g);
				//右边
				selectionRects[4] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Right - 2, pixelRect.Top + pixelRect.Height/2 - 2), new Size(4,4)), g);
				//左下
				selectionRects[5] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Left - 2, pixelRect.Bottom - 2), new Size(4,4)), g);
				//下边
				selectionRects[6] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Left + pixelRect.Width/2 - 2, pixelRect.Bottom - 2), new Size(4,4)), g);
				//右下
				selectionRects[7] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(pixelRect.Right - 2, pixelRect.Bottom - 2), new Size(4,4)), g);

				//提示点
				Point hintPixel = Point.Empty;
				// Index 8 surrounds the hint point; TrySizing reports it as Center, and Inflate
				// then moves the hint point alone.
				hintPixel.X = PageUnitConvert.PageToPixelX(hintPoint.X, g);
				hintPixel.Y = PageUnitConvert.PageToPixelY(hintPoint.Y, g);
				selectionRects[8] = PageUnitConvert.PixelToPage(
					new Rectangle(new Point(hintPixel.X - 2, hintPixel.Y - 2), new Size(4,4)), g);
			}

			//重载scale方法
			public override RectangleF Inflate(float x, float y)
			{
				// x and y are drag offsets applied to the handle last recorded in sizingEdge by
				// TrySizing; NoSelect matches no case, so only the recalculation below runs.
				RectangleF oldRectangle = boundRectangle;
				switch (sizingEdge)
				{
					case (int)SelectionEdgeValues.NorthWest:
						#region 左上拖动
						// Left or top drags move the origin and shrink the size by the same amount
						// so the opposite edge stays put, and textPoint follows the origin.
						// Example: X 10, Width 30, x 5 give X 15, Width 25, right edge still 40.
						rectHint.X += x;
						rectHint.Y += y;
						rectHint.Width -= x;
						rectHint.Height -=y;
						textPoint.X += x;
						textPoint.Y += y;
						break;
						#endregion
					case (int)SelectionEdgeValues.North:
						#region 上边拖动
						rectHint.Y += y;
						rectHint.Height -= y;
						textPoint.Y += y;
						break;
						#endregion
					case (int)SelectionEdgeValues.NorthEast:
						#region 右上拖动
						rectHint.Width += x;
						rectHint.Y += y;
						rectHint.Height -= y;
						textPoint.Y += y;
						break;
						#endregion
					case (int)SelectionEdgeValues.West:
						#region 左边拖动
						rectHint.X += x;
						rectHint.Width -= x;
						textPoint.X += x;
						break;
						#endregion
					case (int)SelectionEdgeValues.East:
						#region 右边拖动
						rectHint.Width += x;
						break;
						#endregion
					case (int)SelectionEdgeValues.SouthWest:
						#region 左下拖动
						rectHint.X += x;
						rectHint.Width -= x;
						rectHint.Height += y;
						textPoint.X += x;
						break;
						#endregion
					case (int)SelectionEdgeValues.South:
						#region 下边拖动
						rectHint.Height += y;
						break;
						#endregion
					case (int)SelectionEdgeValues.SouthEast:
						#region 右下放大
						rectHint.Width += x;
						rectHint.Height += y;
						break;
						#endregion
					case (int)SelectionEdgeValues.Center:
						#region 提示点移动
						this.hintPoint.X += x;
						this.hintPoint.Y += y;
						break;
						#endregion
				}

				//求出字符总行数和单行最大字符数
				CaculateText();

				// Same natural-size formula as the constructor; the rectangle divided by it gives
				// the scales. Example: natural width 23.81 and rectHint.Width 47.62 give
				// scaleWidth 2. With zero rows or zero width the float divisions yield Infinity or
				// NaN rather than throwing.
				float oriWidth = oneRowCount*font.Size;
				float oriHeight = font.GetHeight()*0.26458f*rowCount;
				float width = oriWidth*0.26458f;//文字区域的宽，以毫米为单位

				//计算缩放系数
				scaleHeight = rectHint.Height/oriHeight;
				scaleWidth = rectHint.Width/width;
						
				//设置boundrarectangle
				SetBoundRectangle();

				//宽或高过短，增加保护，恢复操作状态
				if (boundRectangle.Width < 2 || boundRectangle.Height < 2)
				{
					// Only boundRectangle is rolled back here; rectHint, textPoint, hintPoint and
					// the scales keep their new values.
					boundRectangle = oldRectangle;
				}
				// Returns the bounds from before the call, whether or not the change was kept.
				return oldRectangle;
			}

			//根据当前光标位置，判断sizing的边缘
			public override Cursor TrySizing(PointF point)
			{
				// Without all nine handles from SetSelectionBlockRectangles there is nothing to
				// hit-test, so sizing is cleared.
				if (this.selectionRects == null || this.selectionRects.GetLength(0) < 9)
				{
					sizingEdge = (int)SelectionEdgeValues.NoSelect;
					return System.Windows.Forms.Cursors.Default;
				}

				// Handles are tested in this order and the first hit wins, which decides the
				// result when a small rectangle makes neighbouring handles overlap; the stored
				// sizingEdge is what Inflate acts on.
				if (this.selectionRects[(int)SelectionEdgeValues.NorthWest].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.NorthWest;
					return System.Windows.Forms.Cursors.SizeNWSE;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.North].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.North;
					return System.Windows.Forms.Cursors.SizeNS;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.NorthEast].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.NorthEast;
					return System.Windows.Forms.Cursors.SizeNESW;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.West].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.West;
					return System.Windows.Forms.Cursors.SizeWE;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.East].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.East;
					return System.Windows.Forms.Cursors.SizeWE;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.SouthWest].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.SouthWest;
					return System.Windows.Forms.Cursors.SizeNESW;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.South].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.South;
					return System.Windows.Forms.Cursors.SizeNS;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.SouthEast].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.SouthEast;
					return System.Windows.Forms.Cursors.SizeNWSE;
				}

				if (this.selectionRects[(int)SelectionEdgeValues.Center].Contains(point))
				{
					sizingEdge = (int)SelectionEdgeValues.Center;
					return System.Windows.Forms.Cursors.SizeAll;
				}

				// A miss clears sizingEdge, so a following Inflate changes no geometry and only
				// recomputes scales and bounds.
				sizingEdge = (int)SelectionEdgeValues.NoSelect;
				return System.Windows.Forms.Cursors.Default;
			}

			//显示属性对话框
			public override DialogResult ShowPropertyDialog()
			{
				// Values are copied back only on OK; any other result leaves the label unchanged.
				DlgEntityProps dlgLabelProp = new DlgEntityProps();
				dlgLabelProp.LabelText = this.text;
				dlgLabelProp.LabelFont = this.font;
				dlgLabelProp.LabelForeColor = brush.Color;
				dlgLabelProp.LabelBackColor = this.BackColor;
				dlgLabelProp.LabelAlignMent = this.stringFormat.Alignment;
				if (dlgLabelProp.ShowDialog() == DialogResult.OK)
				{
					brush.Color = dlgLabelProp.LabelForeColor;
					this.stringFormat.Alignment = dlgLabelProp.LabelAlignMent;
					this.BackColor = dlgLabelProp.LabelBackColor;
					// SetText ignores a blank text, keeping both the old text and the old font
					// even if another font was chosen.
					Graphics g = Graphics.FromHwnd(dlgLabelProp.Handle);
					g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
					SetText(dlgLabelProp.LabelText,dlgLabelProp.LabelFont,g);

					//求出字符总行数和单行最大字符数
					CaculateText();

					// rectHint keeps its size, so new text or font is stretched into the existing
					// rectangle through recomputed scales instead of resizing it.
					float oriWidth = oneRowCount*font.Size;
					float oriHeight = font.GetHeight()*0.26458f*rowCount;
					float width = oriWidth*0.26458f;//文字区域的宽，以毫米为单位

					//计算缩放系数
					scaleHeight = rectHint.Height/oriHeight;
					scaleWidth = rectHint.Width/width;
						
					//设置boundrarectangle
					SetBoundRectangle();
				}
				return dlgLabelProp.DialogResult;
			}
			#endregion
		
			#region 自定义方法
			/// <summary>
			/// 求出文字的字符行数 和 最长的行的字符数
			/// </summary>
			private void CaculateText()
			{
				// StringReader.ReadLine splits on \r, \n or \r\n and drops a trailing break, so
				// "ab\ncde\n" gives rowCount 2 and oneRowCount 3.
				if (this.text.Length!=0)
				{
					int count = 0;
					this.oneRowCount = 0;
					StringReader sr = new StringReader(this.text);
					string s = "";
					while (s != null)//一行行读取
					{
						s = sr.ReadLine();
						if (s != null)
						{
							count++;
							// Width is counted in bytes of Encoding.Default, not characters, so a
							// character that takes two bytes in that encoding counts as two
							// columns.
							int byteCount = Encoding.Default.GetByteCount(s);//每一行有多少字符
							if (byteCount > oneRowCount) 
							{
								oneRowCount = byteCount; //将行中最大的字符数设为文本域的宽度
							}
						}
					}
					rowCount =  count;//得到文本的行数,文本域的高度
					sr.Close();
				}
				else
				{
					this.rowCount = 0;
					this.oneRowCount = 0;
				}

			}
			/// <summary>
			/// 设置文本
			/// </summary>
			/// <param name="s"></param>
			public void SetText(string s,Font f, Graphics g)
			{
				// A blank or whitespace-only string leaves text and font unchanged; a null string
				// throws on Trim.
				if (s.Trim() == "")
				{
					return ;
				}
				this.text = s;
				this.font = f;
			}

			#endregion

			#region 属性
			//文本
			public string Text
			{
				// Read-only; the text changes only through SetText.
				get
				{
					return text;
				}
			}
			//字体
			public Font Font
			{
				get
				{
					return this.font;
				}
			}
			//前景色
			public Color TextForeColor
			{
				get
				{
					return this.brush.Color;
				}
				set
				{
					brush.Color = value;
				}
			}
			//x缩放比例
			public float ScaleX
			{
				get
				{
					return scaleWidth;
				}
				set
				{
					// A value set here lasts only until the next Inflate or accepted property
					// dialog recomputes it from rectHint.
					this.scaleWidth = value;
				}
			}
			//y缩放比例
			public float ScaleY
			{
				get
				{
					return scaleHeight;
				}
				set
				{
					this.scaleHeight = value;
				}
			}
			//对齐方式
			public StringAlignment StringAlignment
			{
				get
				{
					return this.stringFormat.Alignment;
				}
				set
				{
					stringFormat.Alignment = value;
				}
			}
			#endregion
		}
	}
