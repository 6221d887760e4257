/*
 * Places a label with one left click: the click point becomes a CsLabel added to the document, and
 * the step returns to 0 at once, so no preview entity is built.
 */
using System.Drawing;

using norviNia.EProcess.Framework.Core;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
	/// <summary>
	/// CsCreateLabel 的摘要说明。
	/// </summary>
	public class CsCreateLabel:CsCommand
	{
		private PointF pointText ;

		public CsCreateLabel (IDocument document):base(document)
		{
			commandStep = 0;//确定起始点状态
			commandType = ECommandType.ctLabel ;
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
				// Starting from step 0, the click moves the step to 1 and case 1 sets it back to
				// 0, so each such click adds exactly one label.
				switch(commandStep)
				{
					case 1:
						pointText = new PointF (x,y);
						document.Add(new CsLabel(pointText));
						commandStep=0;
						entity = null;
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
				case 1:
					break;
				case 2:
					break;
			}
		}
	}
}
