/*
 * Defines the end shape of a flow diagram: a serializable CsFlowEntity subclass typed as
 * EntityType.FlowEnd whose name defaults to "结束". Draw forces the stored bounds into a square
 * before painting, so the shape is always a circle with a red square in its middle third.
 * ShowPropertyDialog copies ID, name, pattern and both colors into DlgStartEndProp and writes the
 * edited values back only when the dialog returns OK.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Core.Forms;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Framework;

namespace norviNia.EProcess.Core.Entities
{
	/// <summary>
	/// 活动实体类。
	/// </summary>
	/// 
	[Serializable()]
	public class CsEnd:CsFlowEntity
	{
		/// <summary>
		/// 无参构造函数
		/// </summary>
		public CsEnd():base()				
		{
			CsEtityType = EntityType.FlowEnd;

            ActivityItemInfo.Name = "结束";                     
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="rect"></param>
		public CsEnd(ref RectangleF rect)
		{
			// The rectangle is only read, so passing it by ref does not change the caller's value.
			boundRectangle=rect;
			CsEtityType = EntityType.FlowEnd;

            ActivityItemInfo.Name = "结束";
        }

        public CsEnd(System.Drawing.RectangleF rect)
        {
            boundRectangle = rect;
            CsEtityType = EntityType.FlowEnd;

            ActivityItemInfo.Name = "结束";
        }

		/// <summary>
		/// Builds a fresh end node from this node's bounding rectangle only; this method does not
		/// carry over the ID, pattern or colors.
		/// </summary>
		public IEntity RectCopy()
		{
			CsEnd instance=new CsEnd(this.boundRectangle);

			instance.CsEtityType=EntityType.FlowEnd;
            instance.ActivityItemInfo.Name = "结束";
            return instance;
		}

		//重载构造函数
        protected CsEnd(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

		//重载GetObjectData
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No fields beyond those of the base class are serialized here.
            base.GetObjectData(info, context);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            //对象手动更正信息
            if (this.boundRectangle.Width != this.boundRectangle.Height)
            {
                // Shrinks the longer side to the shorter so the ellipse is a circle; for example
                // 40x30 becomes 30x30. This rewrites the stored bounds, so resizing into a
                // non-square is undone on the next draw.
                if (this.boundRectangle.Width > this.boundRectangle.Height)
                {
                    this.boundRectangle.Width = this.boundRectangle.Height;
                }
                else
                {
                    this.boundRectangle.Height = this.boundRectangle.Width;
                }
            }

            LinearGradientBrush lgBrush;
            GraphicsPath gp;

            // Skips the fill for an empty or zero-sized rectangle, since a LinearGradientBrush
            // cannot be built from a zero-width or zero-height rectangle; the outline is still
            // drawn.
            if (boundRectangle != RectangleF.Empty && boundRectangle.Width != 0 && boundRectangle.Height != 0)
            {
                if (BackColor != Color.Transparent || GradientBackColor != Color.Transparent)
                {
                    // The gradient runs top to bottom from GradientBackColor to BackColor, and the
                    // fill is clipped to the ellipse path.
                    lgBrush = new LinearGradientBrush(boundRectangle, this.GradientBackColor, BackColor, LinearGradientMode.Vertical);
                    gp = new GraphicsPath();
                    gp.AddEllipse(boundRectangle);
                    g.FillPath(lgBrush, gp);
                    gp.Dispose();
                    lgBrush.Dispose();
                }
            }

            g.DrawEllipse(pen, boundRectangle.X, boundRectangle.Y, boundRectangle.Width, boundRectangle.Height);
            RectangleF rect;

            rect = new RectangleF();
            // Places the inner square in the middle third of the bounds; bounds at (0,0) sized
            // 30x30 give a 10x10 square at (10,10).
            rect.X = boundRectangle.X + boundRectangle.Width / 3;
            rect.Y = boundRectangle.Y + boundRectangle.Height / 3;
            rect.Width = boundRectangle.Width / 3;
            rect.Height = boundRectangle.Height / 3;

            g.FillRectangle(new SolidBrush(Color.Red), rect);
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// 属性对话框。
        /// </summary>
        /// <returns></returns>
        public override DialogResult ShowPropertyDialog()
        {
            DlgStartEndProp propertyPag = new DlgStartEndProp();
            propertyPag.ActivityID = this.ActivityItemInfo.ID;
            // An empty or null name is shown as the default "结束", so confirming the dialog stores
            // that default.
            if (this.ActivityItemInfo.Name == null || this.ActivityItemInfo.Name == "") {
                propertyPag.ActivityName = "结束";
            }
            else{
            	propertyPag.ActivityName = this.ActivityItemInfo.Name;
            }
            propertyPag.ActivityPattern = this.ActivityItemInfo.ActivityPattern;
            propertyPag.ActivityBackColor1 = this.BackColor;
            propertyPag.ActivityBackColor2 = this.GradientBackColor;

            DialogResult result;
            result = propertyPag.ShowDialog();
            // Only OK writes the dialog values back; Cancel leaves the entity unchanged and the
            // result is returned to the caller.
            if (result == DialogResult.OK)
            {
                this.ActivityItemInfo.ID = propertyPag.ActivityID;
                this.ActivityItemInfo.Name = propertyPag.ActivityName;
                this.ActivityItemInfo.ActivityPattern = propertyPag.ActivityPattern;
                this.BackColor = propertyPag.ActivityBackColor1;
                this.GradientBackColor = propertyPag.ActivityBackColor2;
            }
            return result;
        }
    }
}
