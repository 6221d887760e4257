using System;
using System.Drawing;

namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// ColorConverter has the functions of converting colours to strings and vice versa.
	/// </summary>
	public class ColorConverter
	{
		public ColorConverter()
		{
		}

		/// <summary>
		/// Convert ARGB string to color.
		/// </summary>
		/// <param name="argb">Including A,R,G,B value.</param>
		/// <param name="separator">Separator</param>
		public static Color ColorFromString(string argb,char separator)
		{
			string[] strRgb=argb.Split(separator);
			Color color=Color.White;
			
			try
			{
				color=Color.FromArgb(Int32.Parse(strRgb[0]), Int32.Parse(strRgb[1]),
					Int32.Parse(strRgb[2]),Int32.Parse(strRgb[3]));
			}
			catch
			{
				throw new ApplicationException();
			}
			return color;
		}
		
		/// <summary>
		/// Convert Color to ARGB string.
		/// </summary>
		public static string StringFromColor(Color color,char separator)
		{
			string strRGB;

			strRGB=color.A.ToString()+separator+color.R.ToString()+separator+color.G.ToString()+separator+color.B.ToString();

			return strRGB;
		}

		

	}
}
