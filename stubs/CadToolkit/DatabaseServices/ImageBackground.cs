// Stands in for the toolkit's image background (Teigha.DatabaseServices.ImageBackground): a picture behind a viewport.
using System;

namespace Teigha.DatabaseServices
{
	public class ImageBackground : DBObject
	{
		public ImageBackground() : base(IntPtr.Zero, true)
		{
		}

		public string ImageFileName { get; set; } = "";
	}
}
