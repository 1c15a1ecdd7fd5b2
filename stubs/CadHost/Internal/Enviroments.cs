// Stands in for the CAD application's environment helpers (IntelliCAD.Internal.Enviroments): thumbnails of
// entities. Nothing is rendered: a thumbnail is blank, in its background colour.
using System.Drawing;
using Teigha.DatabaseServices;

namespace IntelliCAD.Internal
{
	public static class Enviroments
	{
		public static Bitmap GetEntitiesThumbnailImage(ObjectIdCollection ids, Database database, int width, int height, object view, Teigha.Colors.Color foreground, Teigha.Colors.Color background)
		{
			return Blank(width, height, background);
		}

		internal static Bitmap Blank(int width, int height, Teigha.Colors.Color background)
		{
			var image = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(image))
				graphics.Clear(System.Drawing.Color.FromArgb(background.Red, background.Green, background.Blue));
			return image;
		}
	}
}
