/*
 * Draws a connector as an arrow-headed line through a list of points. It uses a deep pink pen when
 * the line is flagged as a back action and the entity's own pen otherwise.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NorvaNia
{
	/// <summary>
	/// ActionLine.
	/// </summary>
	public class ActionLine : Entity
	{
		private ArrayList alFlownLinePt = null;

		//是否是删除流程
		private bool isBackAction = false;

		public ActionLine() : base()
		{
			this.alFlownLinePt = new ArrayList();

			this.pen.Width = 0.26f;
		}

		public override void Draw(Graphics g)
		{
			// The list is untyped, so every item must be a boxed PointF or the cast throws during
			// drawing.
			PointF[] plps = new PointF[this.alFlownLinePt.Count];
			for (int i = 0; i < this.alFlownLinePt.Count; ++i)
			{
				plps[i] = (PointF)this.alFlownLinePt[i];
			}

			AdjustableArrowCap lineCap = null;
			lineCap = new AdjustableArrowCap(this.pen.Width * 12f, this.pen.Width * 12f, true);

			this.pen.CustomEndCap = lineCap;

			if (plps.Length>1)
			{
				if(this.isBackAction)
				{
					Pen backPen = new Pen(Color.DeepPink,0.26f);

					backPen.CustomEndCap = lineCap;

					// Tension 0 makes DrawCurve join the points with straight segments; fewer than
					// two points draw nothing.
					g.DrawCurve(backPen, plps, 0);
				}
				else
				{
					g.DrawCurve(this.pen, plps, 0);
				}
			}

		}

		#region public property
		public ArrayList AlFlownLinePt
		{
			get { return this.alFlownLinePt; }
			set { this.alFlownLinePt = value; }
		}

		//是否是删除流程
		public bool IsBackAction
		{
			get { return this.isBackAction; }
			set { this.isBackAction = value; }
		}
		#endregion
	}
}
