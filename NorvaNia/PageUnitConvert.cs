using System;
using System.Drawing;

namespace NorvaNia
{
	/// <summary>
	/// Converts sizes in a Graphics' page unit (for example millimetres) to device pixels, by the
	/// device resolution (the same conversion as the process designer's PageUnitConvert).
	/// </summary>
	public class PageUnitConvert
	{
		public static Size PageToPixel(SizeF size, Graphics g)
		{
			if (g.PageUnit == GraphicsUnit.Pixel)
				return new Size(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
			float scale = GetPageUnitToInchScale(g) * g.PageScale;
			return new Size(Convert.ToInt32(size.Width * scale * g.DpiX), Convert.ToInt32(size.Height * scale * g.DpiY));
		}

		private static float GetPageUnitToInchScale(Graphics g)
		{
			switch (g.PageUnit)
			{
				case GraphicsUnit.Display:
					return 1 / 75.0f;
				case GraphicsUnit.Document:
					return 1 / 300.0f;
				case GraphicsUnit.Inch:
					return 1;
				case GraphicsUnit.Millimeter:
					return 0.03937f;
				case GraphicsUnit.Point:
					return 1 / 72.0f;
				default:
					throw new NotSupportedException("GraphicsUnit not support currently.");
			}
		}
	}
}
