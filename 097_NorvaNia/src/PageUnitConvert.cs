using System.Drawing;
using System.Drawing.Drawing2D;

namespace NorvaNia
{
	/// <summary>
	/// Converts sizes in a Graphics' page unit (for example millimetres) to device pixels.
	/// </summary>
	public class PageUnitConvert
	{
		public static Size PageToPixel(SizeF size, Graphics g)
		{
			PointF[] pts = new PointF[] { new PointF(0, 0), new PointF(size.Width, size.Height) };
			g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, pts);
			return new Size((int)System.Math.Ceiling(pts[1].X - pts[0].X), (int)System.Math.Ceiling(pts[1].Y - pts[0].Y));
		}
	}
}
