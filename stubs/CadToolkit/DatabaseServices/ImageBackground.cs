// Stands in for the toolkit's image background (Teigha.DatabaseServices.ImageBackground): a picture behind a viewport.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class ImageBackground : Background
	{
		public string ImageFileName { get; set; } = "";
		public Vector2d Offset { get; set; }
		public Scale2d Scale { get; set; } = new Scale2d(1);
		public bool FitToScreen { get; set; }
		public bool MaintainAspectRatio { get; set; }
		public bool UseTiling { get; set; }
	}
}
