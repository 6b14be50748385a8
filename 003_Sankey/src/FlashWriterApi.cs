/*
 * Declares P/Invoke entry points into the native FlashWriter.dll for building a Flash movie.
 * CreateMovieObject returns an IntPtr handle that every other call takes as its first argument.
 * Shapes, text and images are added to that handle, frames are appended with AddNewFrame, the
 * result is written with SaveMovie, and DisposeMovie releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace Sankey
{
	public class FlashWriterApi
	{
		[DllImport("FlashWriter.dll")]
		public static extern IntPtr AddPipe(IntPtr movie,
			float[] side1,float[] side2,int segments,
			uint borderColor,float borderWidth,  
			uint color1,uint color2);

		[DllImport("FlashWriter.dll")]
        public static extern IntPtr AddPolygon(IntPtr movie, 
            float[] poly, int nSize,
            uint borderColor, float borderWidth,  
            uint color1, uint color2,
            float color1X, float color1Y, float color2X, float color2Y);

		/// <summary>
		/// String parameters use default ANSI marshaling, since no CharSet is set.
		/// </summary>
		[DllImport("FlashWriter.dll")]
		public static extern IntPtr AddText(IntPtr movie,
			float xmin,float ymin,float xmax,float ymax,
			string text,int align,string fontName,float fontHeight,uint fontColor);

		[DllImport("FlashWriter.dll")]
		public static extern IntPtr AddImage(IntPtr movie,
			float xmin,float ymin,float xmax,float ymax,
			int bitmapX,int bitmapY,
			byte[] jpeg,int jpegSize);

		/// <summary>
		/// This overload takes a pointer to unmanaged JPEG data, paired with jpegSize, instead of a
		/// managed byte array.
		/// </summary>
		[DllImport("FlashWriter.dll")]
		public static extern IntPtr AddImage(IntPtr movie,
			float xmin,float ymin,float xmax,float ymax,
			int bitmapX,int bitmapY,
			IntPtr jpeg,int jpegSize);

        [DllImport("FlashWriter.dll")]
        public static extern IntPtr AddTransparentImage(IntPtr movie,
            float xmin, float ymin, float xmax, float ymax,
            int bitmapX, int bitmapY,
            byte[] jpeg, int jpegSize, byte[] alpha, int alphaSize);

		[DllImport("FlashWriter.dll")]
		public static extern IntPtr CreateMovieObject(int sizeX,int sizeY,int framesPerSecond);

		/// <summary>
		/// By default the bool result is marshaled as a 4-byte Win32 BOOL.
		/// </summary>
		[DllImport("FlashWriter.dll")]
		public static extern bool SaveMovie(IntPtr movie,string fileName);

		[DllImport("FlashWriter.dll")]
		public static extern void DisposeMovie(IntPtr movie);

		[DllImport("FlashWriter.dll")]
		public static extern void AddNewFrame(IntPtr movie);

		[DllImport("FlashWriter.dll")]
		public static extern void ClearAllShapes(IntPtr movie);

		[DllImport("FlashWriter.dll")]
		public static extern void ClearShape(IntPtr movie,IntPtr shape);
	}
}
