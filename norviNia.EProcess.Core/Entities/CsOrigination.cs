/*
 * Models the start node of a flow diagram as a CsFlowEntity whose entity type is Start and whose
 * name defaults to 开始 in each constructor and in RectCopy. Draw paints a circle with an optional
 * vertical gradient fill and a green triangle pointing right. ShowPropertyDialog edits the ID,
 * name, pattern and two fill colors, and keeps the new values only when the dialog returns OK.
 */
using System;
using norviNia.EProcess.Core.Base;

namespace norviNia.EProcess.Core.Entities
{
	/// <summary>
	/// CsOrigination 的摘要描述。
	/// </summary>
	[Serializable]
	public class CsOrigination : CsFlowEntity
	{
		public CsOrigination()
		{
			CsEtityType = Framework.EntityType.Start;
			ActivityItemInfo.Name="开始";
		}

		public CsOrigination(ref System.Drawing.RectangleF rect):base()
		{
			this.boundRectangle=rect;
			CsEtityType = Framework.EntityType.Start;
			ActivityItemInfo.Name="开始";
		}

		public CsOrigination(System.Drawing.RectangleF rect):base()
		{
			this.boundRectangle=rect;
			CsEtityType = Framework.EntityType.Start;
			ActivityItemInfo.Name="开始";
		}

		/// <summary>
		/// Builds a new start node from this node's bounding rectangle only; the activity ID,
		/// pattern and colors of this instance are not carried over.
		/// </summary>
		public Framework.IEntity RectCopy()
		{
			CsOrigination rectangle = new CsOrigination(this.boundRectangle);
			rectangle.CsEtityType=Framework.EntityType.Start;
			rectangle.ActivityItemInfo.Name="开始";
			return rectangle;
		}

		#region common serialize methods

		/// <summary>
		/// Reads no fields of its own, so all state is restored by the base serialization, and
		/// GetObjectData below likewise only delegates.
		/// </summary>
		protected CsOrigination(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
			base(info, context)
		{
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		#endregion

		public override void Draw(System.Drawing.Graphics g)
		{
			base.Draw(g);
			// Forces the bounds into a square by shrinking the longer side and keeps the change in
			// the stored rectangle, e.g. 40 by 30 becomes 30 by 30.
			if(boundRectangle.Width!=boundRectangle.Height)
			{
				if(boundRectangle.Width>boundRectangle.Height)
					boundRectangle.Width=boundRectangle.Height;
				else
					boundRectangle.Height=boundRectangle.Width;
			}
			if(boundRectangle!=System.Drawing.Rectangle.Empty && boundRectangle.Width!=0 && boundRectangle.Height!=0)
			{
				// The fill is skipped only when both colors are Transparent; otherwise the
				// gradient runs top to bottom from GradientBackColor to BackColor, clipped to the
				// ellipse.
				if(BackColor!=System.Drawing.Color.Transparent ||GradientBackColor!=System.Drawing.Color.Transparent)
				{
					System.Drawing.Drawing2D.LinearGradientBrush brush=new System.Drawing.Drawing2D.LinearGradientBrush(boundRectangle,
						GradientBackColor,BackColor,System.Drawing.Drawing2D.LinearGradientMode.Vertical);

					System.Drawing.Drawing2D.GraphicsPath path=new System.Drawing.Drawing2D.GraphicsPath();
					path.AddEllipse(boundRectangle);
					g.FillPath(brush,path);
					path.Dispose();
					brush.Dispose();
				}
			}	
			g.DrawEllipse(pen,boundRectangle.X,boundRectangle.Y,boundRectangle.Width,boundRectangle.Height);
			// Triangle corners sit at one third and two thirds of the box, e.g. a 30 by 30 box at
			// the origin gives (10,10), (20,15) and (10,20), an arrow pointing right.
			System.Drawing.PointF[] arrowPoints=new System.Drawing.PointF[3];
			arrowPoints[0].X=boundRectangle.X+(float)boundRectangle.Width/3;
			arrowPoints[0].Y=boundRectangle.Y+(float)boundRectangle.Height/3;
			arrowPoints[1].X=boundRectangle.X+(float)2*boundRectangle.Width/3;
			arrowPoints[1].Y=boundRectangle.Y+(float)boundRectangle.Height/2;
			arrowPoints[2].X=boundRectangle.X+(float)boundRectangle.Width/3;
			arrowPoints[2].Y=boundRectangle.Y+(float)2*boundRectangle.Height/3;
			g.FillPolygon(new System.Drawing.SolidBrush(System.Drawing.Color.Green),arrowPoints);
			g.DrawPolygon(pen,arrowPoints);
		}

		public override System.Windows.Forms.DialogResult ShowPropertyDialog()
		{
			Core.Forms.DlgStartEndProp dlg=new norviNia.EProcess.Core.Forms.DlgStartEndProp();
			dlg.ActivityID=ActivityItemInfo.ID;
			// A null or empty name is shown in the dialog as the default 开始.
			if(ActivityItemInfo.Name==null||ActivityItemInfo.Name=="")
				dlg.ActivityName="开始";
			else
				dlg.ActivityName=ActivityItemInfo.Name;
			dlg.ActivityPattern=ActivityItemInfo.ActivityPattern;

			dlg.ActivityBackColor1=BackColor;
			dlg.ActivityBackColor2=GradientBackColor;
			System.Windows.Forms.DialogResult dr=dlg.ShowDialog();
			// Values are written back only on OK; any other result leaves the node unchanged.
			if(dr==System.Windows.Forms.DialogResult.OK)
			{
				ActivityItemInfo.ID=dlg.ActivityID;
				ActivityItemInfo.Name=dlg.ActivityName;
				ActivityItemInfo.ActivityPattern=dlg.ActivityPattern;
				BackColor=dlg.ActivityBackColor1;
				GradientBackColor=dlg.ActivityBackColor2;
			}
			return dr;
		}
	}
}
