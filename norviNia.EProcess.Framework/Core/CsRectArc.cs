using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace norviNia.EProcess.Framework.Core
{
	/// <summary>
	/// Arc drawn by CsCreateRectArc: the quarter ellipse that runs through the bound rectangle
	/// from its bottom-left to its top-right corner.
	/// </summary>
	[Serializable]
	public class CsRectArc : CsEntity
	{
		public CsRectArc(RectangleF rect)
		{
			this.boundRectangle = rect;
		}

		protected CsRectArc(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The arc is the top-left quarter of the ellipse of twice the bound's size; an empty
		/// bound draws nothing.
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (boundRectangle.Width <= 0 || boundRectangle.Height <= 0)
				return;
			g.DrawArc(pen, boundRectangle.X, boundRectangle.Y, boundRectangle.Width * 2, boundRectangle.Height * 2, 180, 90);
		}
	}
}
