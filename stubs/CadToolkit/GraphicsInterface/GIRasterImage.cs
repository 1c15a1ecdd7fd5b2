// Stands in for the drawing toolkit's raster image (Teigha.GraphicsInterface.GIRasterImage): pixels in scan lines.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	/// <summary>
	/// An image of PixelWidth x PixelHeight pixels of ColorDepth bits, kept as scan lines padded to
	/// whole 32-bit words, with a palette of 4 bytes a colour for depths up to 8. Only a rendering
	/// device hands one out, and the stand-in renders nothing.
	/// </summary>
	public class GIRasterImage : RXObject
	{
		readonly byte[] pixels;
		readonly byte[] palette;

		internal GIRasterImage(uint width, uint height, uint colorDepth, TransparencyMode transparencyMode) : base(IntPtr.Zero, true)
		{
			PixelWidth = width;
			PixelHeight = height;
			ColorDepth = colorDepth;
			ImgTransparencyMode = transparencyMode;
			pixels = new byte[ScanLineSize * height];
			palette = new byte[PaletteDataSize];
		}

		public uint PixelWidth { get; }
		public uint PixelHeight { get; }
		public uint ColorDepth { get; }
		public uint NumColors => ColorDepth <= 8 ? 1u << (int)ColorDepth : 0;
		public int PaletteDataSize => (int)NumColors * 4;
		public ulong ScanLineSize => CalcBMPScanLineSize(PixelWidth, ColorDepth);
		public ulong ScanLinesAlignment => 4;
		public uint TransparentColor => 0;
		public TransparencyMode ImgTransparencyMode { get; }
		public object imageSource => null;

		public static uint CalcBMPScanLineSize(uint width, uint colorDepth)
		{
			return (width * colorDepth + 31) / 32 * 4;
		}

		public void DefaultResolution(double xPelsPerUnit, double yPelsPerUnit)
		{
		}

		public System.Drawing.Imaging.PixelFormat pixelFormat()
		{
			return ColorDepth == 32 ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : ColorDepth == 24 ? System.Drawing.Imaging.PixelFormat.Format24bppRgb : System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
		}

		public byte[] PaletteData()
		{
			return (byte[])palette.Clone();
		}

		public byte[] ScanLines()
		{
			return (byte[])pixels.Clone();
		}

		public byte[] ScanLines(int firstScanline, int numLines)
		{
			var lines = new byte[ScanLineSize * (ulong)numLines];
			Array.Copy(pixels, (long)ScanLineSize * firstScanline, lines, 0, lines.LongLength);
			return lines;
		}

		public GIRasterImage ChangeTransparencyMode(TransparencyMode mode)
		{
			var image = new GIRasterImage(PixelWidth, PixelHeight, ColorDepth, mode);
			Array.Copy(pixels, image.pixels, pixels.Length);
			Array.Copy(palette, image.palette, palette.Length);
			return image;
		}

		/// <summary>The pixels of the rectangle from (x, y), whole bytes a pixel.</summary>
		public GIRasterImage Crop(uint x, uint y, uint width, uint height)
		{
			var image = new GIRasterImage(width, height, ColorDepth, ImgTransparencyMode);
			uint bytesPerPixel = Math.Max(1, ColorDepth / 8);
			for (uint row = 0; row < height && y + row < PixelHeight; row++)
				Array.Copy(pixels, (long)((y + row) * ScanLineSize + x * bytesPerPixel), image.pixels, (long)(row * image.ScanLineSize), Math.Min(width, PixelWidth - x) * bytesPerPixel);
			Array.Copy(palette, image.palette, palette.Length);
			return image;
		}

		public GIRasterImage Convert(bool ownCopy)
		{
			return ChangeTransparencyMode(ImgTransparencyMode);
		}
	}
}
