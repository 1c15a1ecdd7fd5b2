// Stands in for the CAD application's view of the drawing (IntelliCAD.EditorInput.Editor): zooming.
using System;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>Shows the window between the two corners; a console shows no drawing, so it says which window it shows.</summary>
		public void ZoomWindow(Point3d lowerLeft, Point3d upperRight)
		{
			WriteMessage("\nZoom window {0} to {1}", new Point3d(Math.Min(lowerLeft.X, upperRight.X), Math.Min(lowerLeft.Y, upperRight.Y), 0), new Point3d(Math.Max(lowerLeft.X, upperRight.X), Math.Max(lowerLeft.Y, upperRight.Y), 0));
		}
	}
}
