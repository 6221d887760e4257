using System;
using System.Drawing;

namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// Provides concert methords about page unit to pixel.在屏幕或窗口显示像素与打印页面单位之间进行转换。
	/// </summary>
	public class PageUnitConvert
	{
		/// <summary>
		/// 将指定的横坐标的打印页面单位或屏幕设计单位点转化为一个窗口点的像素点。
		/// </summary>
		/// <param name="x">横坐标的页面单位点。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的窗口的横坐标的像素点。</returns>
		public static int PageToPixelX(float x,Graphics g)
		{
			if(g.PageUnit==GraphicsUnit.Pixel)
				return Convert.ToInt32(x);
			else
				return Convert.ToInt32( x*GetPageUnitToInchScale(g)*g.DpiX );
		}
		/// <summary>
		/// 将指定的纵坐标的打印页面单位或屏幕设计单位点转化为一个窗口点的像素点。
		/// </summary>
		/// <param name="y">纵坐标的页面单位点。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的窗口的纵坐标的像素点。</returns>
		public static int PageToPixelY(float y,Graphics g)
		{
			if(g.PageUnit==GraphicsUnit.Pixel)
				return Convert.ToInt32(y);
			else
				return Convert.ToInt32( y*GetPageUnitToInchScale(g)*g.DpiY );
		}
		/// <summary>
		/// 将指定的打印页面单位或屏幕设计单位点转化为一个窗口点的像素点。
		/// </summary>
		/// <param name="point">要转换的页面单位点。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的窗口的像素点。</returns>
		public static Point PageToPixel(PointF point,Graphics g)
		{
			Point pt=Point.Empty;
			pt.X=PageToPixelX(point.X,g);
			pt.Y=PageToPixelY(point.Y,g);
			return pt;
		}
		/// <summary>
		/// 将指定的打印页面单位或屏幕设计单位大小转化为一个窗口点的像素大小。
		/// </summary>
		/// <param name="size">要转换的页面单位大小。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的窗口的像素大小。</returns>
		public static Size PageToPixel(SizeF size,Graphics g)
		{
			Size sz=Size.Empty;
			sz.Width=PageToPixelX(size.Width ,g);
			sz.Height=PageToPixelY(size.Height,g);
			return sz;
		}
		/// <summary>
		/// 将指定的打印页面单位或屏幕设计单位矩形转化为一个窗口点的像素矩形。
		/// </summary>
		/// <param name="rect">要转换的页面单位矩形。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的窗口的像素矩形。</returns>
		public static Rectangle PageToPixel(RectangleF rect,Graphics g)
		{
			Rectangle rc=Rectangle.Empty;
			rc.X=PageToPixelX(rect.X ,g);
			rc.Y=PageToPixelY(rect.Y ,g);
			rc.Size=PageToPixel(rect.Size, g );
			return rc;
		}
		/// <summary>
		/// 根据指定的外围设备图像，将横坐标的窗口的某个像素点转化为一个打印页面设计单位点。
		/// </summary>
		/// <param name="x">横坐标的窗口的像素点。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的页面横坐标的页面单位点。</returns>
		public static float PixelToPageX(int x,Graphics g)
		{
			if(g.PageUnit==GraphicsUnit.Pixel)
				return Convert.ToSingle(x);
			else
				return x/g.DpiX/GetPageUnitToInchScale(g);
		}
		/// <summary>
		/// 根据指定的外围设备图像，将纵坐标的窗口的某个像素点转化为一个打印页面设计单位点。
		/// </summary>
		/// <param name="y">纵坐标的窗口的像素点。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的页面纵坐标的页面单位点。</returns>
		public static float PixelToPageY(int y,Graphics g)
		{
			if(g.PageUnit==GraphicsUnit.Pixel)
				return Convert.ToSingle(y);
			else
				return y/g.DpiY/GetPageUnitToInchScale(g);
		}
		/// <summary>
		/// 根据指定的外围设备图像，将窗口的某个像素点转化为一个打印页面设计单位点。
		/// </summary>
		/// <param name="point">要转换的窗口的的像素点。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的页面的页面单位点。</returns>
		public static PointF PixelToPage(Point point,Graphics g)
		{
			PointF pt=PointF.Empty;
			pt.X=PixelToPageX(point.X ,g);
			pt.Y=PixelToPageY(point.Y ,g);
			return pt;
		}
		/// <summary>
		/// 根据指定的外围设备图像，将窗口的某个像素大小转化为一个打印页面设计单位大小。
		/// </summary>
		/// <param name="size">要转换的窗口的的像素大小。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的页面的页面单位大小。</returns>
		public static SizeF PixelToPage(Size size,Graphics g)
		{
			SizeF sz=SizeF.Empty;
			sz.Width=PixelToPageX(size.Width ,g);
			sz.Height=PixelToPageY(size.Height,g);
			return sz;
		}
		/// <summary>
		/// 根据指定的外围设备图像，将窗口的某个像素矩形转化为一个打印页面设计单位矩形。
		/// </summary>
		/// <param name="rect">要转换的窗口的的像素矩形。</param>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得对应的页面的页面单位矩形。</returns>
		public static RectangleF PixelToPage(Rectangle rect,Graphics g)
		{
			RectangleF rc=RectangleF.Empty;
			rc.X=PixelToPageX(rect.X ,g);
			rc.Y=PixelToPageY(rect.Y ,g);
			rc.Size=PixelToPage(rect.Size, g );
			return rc;
		}
		/// <summary>
		/// 根据指定的外围设备图像，获得屏幕像素分辨率（点每英寸）与面单位度量（如英寸、打印机点）之间的缩放比。
		/// </summary>
		/// <param name="g">指定的外围设备图像。</param>
		/// <returns>获得的缩放比，缩放比值1=一英寸。</returns>
		public static float GetPageUnitToInchScale(Graphics g)
		{
			switch(g.PageUnit)
			{
				case GraphicsUnit.Display:
					return 1/75.0f;
				case GraphicsUnit.Document:
					return 1/300.0f;
				case GraphicsUnit.Inch:
					return 1;
				case GraphicsUnit.Millimeter:
					return 0.03937f;
				case GraphicsUnit.Point:
					return 1/72.0f;
				default:
					throw new NotSupportedException("GraphicsUnit not support currently.");
			}
		}
	}
}
