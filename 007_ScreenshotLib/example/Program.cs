// Example caller of ScreenshotLib: captures the primary screen and saves it as PNG to the file named on the command line.
using System;
using System.Drawing.Imaging;
using ScreenshotLib;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.WriteLine("Usage: ScreenshotExample <file.png>");
			return 1;
		}
		var screenshot = new Screenshot();
		screenshot.Take();
		screenshot.Save(args[0], ImageFormat.Png);
		Console.WriteLine("Saved " + args[0]);
		return 0;
	}
}
