/*
 * Builds a polyline interactively from clicks. The first left click clears alLine and fixes the
 * start point; each later left click appends a CsLine from the previous end point to the click.
 * Mouse moves replace the last element of alLine with a segment to the cursor and publish the list
 * as the preview entity. Any other button, after at least one click, drops the last element,
 * passes alLine to the document as a CsPolyLines and resets commandStep to 0. Holding Shift keeps
 * a segment horizontal or vertical.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
	public class CsCreatePolyLines : CsCommand
	{
		private PointF pointBegin;
		private PointF pointEnd;
		protected ArrayList alLine=new ArrayList();

		public CsCreatePolyLines()
		{
		}

		public CsCreatePolyLines(IDocument document)
			:base(document)
		{
			this.commandStep = 0;
			this.commandType = ECommandType.ctLines;
		}
		public void ReMoveAll()
		{
			if(alLine != null)
			{
				alLine.Clear();
			}
		}
		public override void EntityCancel(Graphics g)
		{
			this.ReMoveAll();
			this.commandStep = 0;
		}
 
		public override void OnMouseDown(float x, float y, MouseButtons button)
		{
			if (button == MouseButtons.Left)
			{
				commandStep++;
				if (commandStep == 1)
				{
                    this.ReMoveAll();
					pointBegin = pointEnd = new PointF(x, y);
				}
				if (commandStep > 1)
				{
					pointBegin = pointEnd;
					if (Control.ModifierKeys == Keys.Shift)
					{
						float Xdist=x - pointBegin.X;
						float Ydist=y - pointBegin.Y;
						
						// Ties go vertical here: from (0,0) a click at (4,4) ends at (0,4),
						// whereas OnMouseMove sends the same tie horizontal, to (4,0).
						if (Math.Abs(Xdist) <= Math.Abs(Ydist))
						{
							pointEnd.X = pointBegin.X ;
							pointEnd.Y = y;
						}
						else
						{
							pointEnd.X = x ;
							pointEnd.Y = pointBegin.Y;
						}					
					}
					else
						pointEnd= new PointF(x, y);

					CsLine line=new CsLine(pointBegin, pointEnd);
					alLine.Add(line);
				}
			}
			else if(commandStep>0)
			{
				//删掉绘制时添加的临时线
				if (alLine.Count > 0)
					alLine.RemoveAt(alLine.Count - 1);

				document.Add(new CsPolyLines(alLine));
				entity = null;
				commandStep = 0;
			}
		}

		public override void OnMouseMove(float x, float y)
		{
			if (commandStep >0)
			{
				PointF pointEnd=PointF.Empty;
				if (Control.ModifierKeys == Keys.Shift)
				{
					float Xdist=x - pointBegin.X;
					float Ydist=y - pointBegin.Y;
						
					if (Math.Abs(Xdist) >= Math.Abs(Ydist))
					{
						pointEnd.X = x;
						pointEnd.Y = pointBegin.Y;
					}
					else
					{
						pointEnd.X = pointBegin.X;
						pointEnd.Y = y;
					}					
				}
				else
					pointEnd= new PointF(x, y);
				this.pointEnd=pointEnd;

				CsLine line=new CsLine(pointBegin, pointEnd);
				if (alLine.Count > 0)
					alLine.RemoveAt(alLine.Count - 1);
				alLine.Add(line);

				entity = new CsPolyLines(alLine);
			}
		}
	
	}
}
