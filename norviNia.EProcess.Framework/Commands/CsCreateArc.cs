/*
 * Builds an arc from three left clicks (centre, start point, end point), counting the clicks in
 * commandStep. The third click adds a CsArc to the document and returns to step 0. Between the
 * second and third click, each mouse move rebuilds entity as an in-progress arc ending at the
 * cursor. A right click or EntityCancel drops it and restarts.
 */
using System;
using System.Drawing;

using norviNia.EProcess.Framework.Core;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
	/// <summary>
	/// CsCreateArc 的摘要说明。
	/// </summary>
	public class CsCreateArc:CsCommand
	{
		private PointF pointBegin ;
		private PointF pointEnd ;
		private PointF pointCenter;

		/// <summary>
		/// Set on the second click from the distance between the centre and the start point; the
		/// mouse-move path scales by it.
		/// </summary>
		private float roundRadius;
		private PointF preCutPt=PointF.Empty;

		public CsCreateArc()
		{
		}

		public CsCreateArc(IDocument document) : base(document)
		{
			commandStep = 0;//确定起始点状态
			commandType = ECommandType.ctArc ;
		}

		public override void EntityCancel(Graphics g)
		{
			entity = null ;
			commandStep = 0 ;
		}

		public override void OnMouseDown(float x,float y,System.Windows.Forms.MouseButtons button)
		{
			if(button == System.Windows.Forms.MouseButtons.Left)
			{
				commandStep ++ ;
				switch(commandStep)
				{
					case 1:
						pointCenter = new PointF (x,y);
						break;
					case 2:
						pointBegin = pointEnd = new PointF (x,y);
						roundRadius=Distance(pointCenter,pointBegin);
						break;
					// On the third click the end point fixes the arc, which is added, and the step
					// goes back to 0 for the next arc.
					case 3:
						pointEnd.X=x;
						pointEnd.Y=y;
						document.Add(new CsArc(pointCenter,pointBegin,pointEnd));
						commandStep=0;
						break;
					default:
						break;
				}
			}
            else
            {
				entity = null;
				commandStep = 0;
            }
        }

		public override void OnMouseMove(float x,float y)
		{
			switch (commandStep)
			{
				case 0:
					break;
				case 2:
					{
						PointF pt1=PointF.Empty;
						PointF pt2=PointF.Empty, pt3=PointF.Empty;
						pt2.X=x;
						pt2.Y=y;
						
						float i=GetAngleToXAxis(pointCenter,pt2);
						float cx=roundRadius * (float)Math.Cos(i*Math.PI/180) +pointCenter.X;
						float cy=roundRadius * (float)Math.Sin(i*Math.PI/180) +pointCenter.Y;
						pt3=new PointF(cx,cy);

						// The preview runs from the stored centre and start point to the cursor,
						// and pointEnd follows the cursor as well.
						entity = new CsArc (pointCenter,pointBegin,pt2);
						pointEnd = pt2;
						preCutPt=pt3;

						break;

					}
				default:
					break;
			}

		}

		public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
		}

		public override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
		}	
	}
}
