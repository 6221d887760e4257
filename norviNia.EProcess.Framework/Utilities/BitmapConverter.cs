using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;


namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// Summary description for BitmapConverter.
	/// </summary>
	public class BitmapConverter
	{
		public BitmapConverter()
		{
		}

		/// <summary>
		/// Converts a byte array to Bitmap
		/// </summary>
		/// <param name="bytes">A byte array</param>
		/// <returns>A bitmap array. Return null if the byte array is null;</returns>
		public static Bitmap BitmapFromBytes(byte[] bytes)
		{
			Bitmap bitmap = null;
			if(bytes!=null)
			{
				// The stream is not disposed. GDI+ needs the stream to stay open for the lifetime
				// of the Bitmap.
				bitmap = new Bitmap(new MemoryStream(bytes));
			}
			return bitmap;
		}

		/// <summary>
		/// Converts a Bitmap to byte array.
		/// </summary>
		/// <param name="bitmap">A Bitmap</param>
		/// <returns>A byte array</returns>
		public static byte[] BytesFromBitmap(Bitmap bitmap)
		{
			try
			{
				TypeConverter TC = TypeDescriptor.GetConverter(bitmap.GetType());
				return (byte[])TC.ConvertTo(bitmap, typeof(byte[]));
			}
			catch
			{
				// Any failure, including a null bitmap, is replaced by an ApplicationException
				// that carries no inner exception.
				throw new ApplicationException();
			}
		}

	}
}
