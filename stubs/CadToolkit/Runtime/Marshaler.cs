// Stands in for the toolkit's marshaler (Teigha.Runtime.Marshaler): bitmaps to and from a native bitmap-info block, and wrappers for native drawing contexts.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Teigha.GraphicsInterface;

namespace Teigha.Runtime
{
	/// <summary>
	/// A bitmap-info block is a 40-byte header (size, width, height, planes 1, 32 bits a pixel, no
	/// compression, size of the bits) followed by the pixels, blue-green-red-alpha, bottom row first. The
	/// caller frees it with Marshal.FreeHGlobal.
	/// </summary>
	public static class Marshaler
	{
		const int HeaderSize = 40;

		public static IntPtr BitmapToBitmapInfo(Bitmap bitmap)
		{
			int width = bitmap.Width, height = bitmap.Height, stride = width * 4;
			IntPtr info = Marshal.AllocHGlobal(HeaderSize + stride * height);
			int[] header = { HeaderSize, width, height, 1 | 32 << 16, 0, stride * height, 0, 0, 0, 0 };
			Marshal.Copy(header, 0, info, header.Length);
			using (Bitmap argb = bitmap.Clone(new Rectangle(0, 0, width, height), PixelFormat.Format32bppArgb))
			{
				BitmapData data = argb.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				var row = new byte[stride];
				for (int y = 0; y < height; y++)
				{
					Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, stride);
					Marshal.Copy(row, 0, info + HeaderSize + (height - 1 - y) * stride, stride);
				}
				argb.UnlockBits(data);
			}
			return info;
		}

		public static Bitmap BitmapInfoToBitmap(IntPtr bitmapInfo)
		{
			int width = Marshal.ReadInt32(bitmapInfo, 4), height = Marshal.ReadInt32(bitmapInfo, 8), bits = Marshal.ReadInt16(bitmapInfo, 14);
			if (bits != 32 || Marshal.ReadInt32(bitmapInfo, 16) != 0)
				throw new Exception(ErrorStatus.InvalidInput);
			int stride = width * 4;
			var bitmap = new Bitmap(width, Math.Abs(height), PixelFormat.Format32bppArgb);
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, Math.Abs(height)), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			var row = new byte[stride];
			for (int y = 0; y < Math.Abs(height); y++)
			{
				Marshal.Copy(bitmapInfo + HeaderSize + (height > 0 ? height - 1 - y : y) * stride, row, 0, stride);
				Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, stride);
			}
			bitmap.UnlockBits(data);
			return bitmap;
		}

		/// <summary>The managed drawing context of a native one; the stand-in keeps no native objects, so there is none to hand back.</summary>
		public static ViewportDraw ViewportDraw(IntPtr unmanagedPointer, bool autoDelete)
		{
			return null;
		}

		public static WorldDraw WorldDraw(IntPtr unmanagedPointer, bool autoDelete)
		{
			return null;
		}
	}
}
