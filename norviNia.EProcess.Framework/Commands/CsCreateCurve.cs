/*
 * Collects left-click points for a spline in alPoint, while mouse moves keep a trailing cursor
 * point at the end of the list and rebuild entity as a CsCurve preview from the whole list. A
 * right click drops that trailing point. If at least three points are left, it adds a CsCurve to
 * the document, clears the list and restarts at step 0.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using norviNia.EProcess.Framework.Core;
using norviNia.EProcess.Framework.Entities;

namespace norviNia.EProcess.Framework.Commands
{
	/// <summary>
	/// CsCreateCurve 的摘要说明。
	/// </summary>
	public class CsCreateCurve:CsCommand
	{
		protected ArrayList alPoint=new ArrayList();

		public CsCreateCurve():base()
		{
		}

		public CsCreateCurve(IDocument document):base(document)
		{
			commandStep = 0 ;//确定起始点状态
			commandType = ECommandType.ctCurve ;
		}

		/// <summary>
		/// 清除所有点。
		/// </summary>
		public void ReMoveAll()
		{
			if(this.alPoint!=null)
			{
				this.alPoint.Clear();
			}
		}

		public override void EntityCancel(Graphics g)
		{
			ReMoveAll();
			commandStep = 0 ;
		}

		public override void OnMouseDown(float x,float y,System.Windows.Forms.MouseButtons button)
		{
			if(button == System.Windows.Forms.MouseButtons.Left)
			{
				commandStep ++ ;
				PointF point=PointF.Empty;
				point.X=x;
				point.Y=y;
				alPoint.Add(point);
			}
            else
            {
				// Drops the floating cursor point. With fewer than three points left, a message
				// appears and the points and step are kept, so clicking can continue.
				if(alPoint.Count>1)
				{
					alPoint.RemoveAt(alPoint.Count-1);
				}
				if(this.alPoint.Count<3)
				{
					System.Windows.Forms.MessageBox.Show("决定样条曲线的点数不能小于三个点。","流程编辑器提示");
					return;
				}
				document.Add(new CsCurve(alPoint));
				this.ReMoveAll();
				this.entity=null;
				this.commandStep=0;
            }
        }

		public override void OnMouseMove(float x,float y)
		{
			if(this.commandStep>0)
			{
				PointF point=PointF.Empty;
				point.X=x;
				point.Y=y;
				if(alPoint.Count>1)
				{
					alPoint.RemoveAt(alPoint.Count-1);
				}
				alPoint.Add(point);
				this.entity = new CsCurve (alPoint);
			}
		}
	}
}
