/*
 * Creates a CsRectArc from two left clicks at opposite corners of its bounding rectangle. The
 * first click stores firstpt. While the step is 1, each mouse move orders firstpt and the cursor
 * into leftTop and rightBottom and rebuilds entity as a preview. The second click does the same
 * ordering, adds the shape to the document and returns to step 0. A right click or EntityCancel
 * clears entity and resets the step.
 */
using System;
using System.Drawing;

using norviNia.EProcess.Framework.Core;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
	/// <summary>
	/// CsCreateRectArc 的摘要说明。
	/// </summary>
	public class CsCreateRectArc:CsCommand
	{
		protected  PointF leftTop;
		protected  PointF rightBottom;
		/// <summary>
		/// Anchor corner from the first click; leftTop and rightBottom are rebuilt from it and the
		/// latest point.
		/// </summary>
		protected  PointF firstpt;

		public CsCreateRectArc()
		{
		}

		public CsCreateRectArc(IDocument document):base(document)
		{
			commandStep = 0 ;//确定起始点状态
			commandType = ECommandType.ctRectArc;
		}

		public override void EntityCancel(Graphics g)
		{
			commandStep = 0 ;
			entity = null ;
		}

		public override void OnMouseDown(float x,float y,System.Windows.Forms.MouseButtons button)
		{
			if(button == System.Windows.Forms.MouseButtons.Left)
			{
				commandStep ++ ;
				switch(commandStep)
				{
					case 1:
						firstpt.X = rightBottom.X = leftTop.X = x;
						firstpt.Y = rightBottom.Y = leftTop.Y = y;

						break;
					case 2:

						// Orders the two corners whatever the drag direction: a first click at
						// (10,20) and a second at (4,30) give leftTop (4,20) and rightBottom
						// (10,30), a 6 by 10 rectangle. If x or y equals the anchor's value, none
						// of the four tests match, and the corners from the last mouse move, or
						// from the first click, are used.
						if(x>firstpt.X && y>firstpt.Y)
						{
							leftTop.X = firstpt.X;
							leftTop.Y = firstpt.Y;
							rightBottom.X = x;
							rightBottom.Y = y;
						}
						if(x>firstpt.X && y<firstpt.Y)
						{
							leftTop.X = firstpt.X;
							leftTop.Y = y;
							rightBottom.X = x;
							rightBottom.Y = firstpt.Y;
						}
						if(x<firstpt.X && y>firstpt.Y)
						{
							leftTop.X = x;
							leftTop.Y = firstpt.Y;
							rightBottom.X = firstpt.X;
							rightBottom.Y = y;
						}
						if(x<firstpt.X && y<firstpt.Y)
						{
							leftTop.X = x;
							leftTop.Y = y;
							rightBottom.X = firstpt.X;
							rightBottom.Y = firstpt.Y;
						}

						RectangleF rectF=RectangleF.Empty;
						rectF=new RectangleF(leftTop.X,leftTop.Y,
							Math.Abs(rightBottom.X-leftTop.X),
							Math.Abs(rightBottom.Y-leftTop.Y) 
							);
						document.Add(new CsRectArc(rectF));

						commandStep=0;
						break;
					default:
						break;
				}
			}
            else
            {
				entity = null ;
				commandStep = 0 ;
            }
        }

		public override void OnMouseMove(float x,float y)
		{
			switch(commandStep)
			{
				case 0:
					break;
				case 1:

					if(x>firstpt.X && y>firstpt.Y)
					{
						leftTop.X = firstpt.X;
						leftTop.Y = firstpt.Y;
						rightBottom.X = x;
						rightBottom.Y = y;
					}
					if(x>firstpt.X && y<firstpt.Y)
					{
						leftTop.X = firstpt.X;
						leftTop.Y = y;
						rightBottom.X = x;
						rightBottom.Y = firstpt.Y;
					}
					if(x<firstpt.X && y>firstpt.Y)
					{
						leftTop.X = x;
						leftTop.Y = firstpt.Y;
						rightBottom.X = firstpt.X;
						rightBottom.Y = y;
					}
					if(x<firstpt.X && y<firstpt.Y)
					{
						leftTop.X = x;
						leftTop.Y = y;
						rightBottom.X = firstpt.X;
						rightBottom.Y = firstpt.Y;
					}

					RectangleF rectF=new RectangleF();
					rectF=new RectangleF(leftTop.X,leftTop.Y,
						Math.Abs(rightBottom.X-leftTop.X),Math.Abs(rightBottom.Y-leftTop.Y) 
						);
					entity = new CsRectArc (rectF);

					break;
				default:
					break;
			}

		}
	}
}
