/*
 * Builds a line from two left clicks. The first click fixes the start. Mouse moves keep a preview
 * line in entity up to date. The second click adds a CsLine to the document and resets the command
 * for the next line. commandStep counts the clicks taken so far: 0 is idle and 1 means the start
 * is fixed. Holding only Shift snaps the end onto the start's row or column, whichever axis the
 * pointer moved further along, and any other button cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
	public class CsCreateLine : CsCommand
	{
		PointF pointBegin;
		PointF pointEnd;

		public CsCreateLine()
		{
		}

		public CsCreateLine(IDocument document) : base(document)
		{
			commandStep = 0;
			commandType = ECommandType.ctLine;
		}

		public override void EntityCancel(Graphics g)
		{
			commandStep = 0;
		}

		//This is called when the user clicks on the view or uses the keyboard to enter a point.
		public override void OnMouseDown(float x, float y, MouseButtons button)
		{
			if(button == MouseButtons.Left)
			{
				commandStep++;

				switch(commandStep)
				{
					case 1:
						// Both points start at the click, so pointEnd is defined before any move.
						pointBegin = pointEnd = new PointF(x, y);
						break;
					case 2:
						// Equality means Shift alone, so Shift with Ctrl or Alt draws freely. For
						// example, a start of 0,0 and a click at 3,8 give an end of 0,8.
						if(Control.ModifierKeys == Keys.Shift)
						{
							float disX = x - pointBegin.X;
							float disY = y - pointBegin.Y;
							if(Math.Abs(disX) <= Math.Abs(disY))
							{
								pointEnd.X = pointBegin.X;
								pointEnd.Y = y;
							}
							else
							{
								pointEnd.X = x;
								pointEnd.Y = pointBegin.Y;
							}
						}
						else
						{
							pointEnd = new PointF(x, y);
						}
						
						document.Add(new CsLine(pointBegin, pointEnd));
						// Reset to 0 so the next left click starts a new line instead of reaching
						// a step 3 that the switch does not handle.
						commandStep = 0;
						break;
				}
			}
			else
			{
				//Cancel Command
				entity = null;
				commandStep = 0;
			}
		}

		public override void OnMouseMove(float x, float y)
		{
			switch(commandStep)
			{
				case 0:
					break;
				case 1:
					PointF newPointEnd = PointF.Empty;

					if(Control.ModifierKeys == Keys.Shift)
					{
						float disX = x - pointBegin.X;
						float disY = y - pointBegin.Y;
						if(Math.Abs(disX) >= Math.Abs(disY))
						{
							newPointEnd.X = x;
							newPointEnd.Y = pointBegin.Y;
						}
						else
						{
							newPointEnd.X = pointBegin.X;
							newPointEnd.Y = y;
						}
					}
					else
					{
						newPointEnd = new PointF(x, y);
					}

					pointEnd = newPointEnd;

					entity = new CsLine(pointBegin, newPointEnd);

					pointEnd = newPointEnd;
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
