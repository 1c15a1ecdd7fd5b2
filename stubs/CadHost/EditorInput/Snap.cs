// Stands in for the CAD application's object snap (IntelliCAD.EditorInput.Editor.Snap).
using System;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>
		/// The point of the drawing the snap mode finds from the given one. The host knows the mode "near":
		/// the closest point on the curves of the current space (the console has no screen, so every curve is
		/// within the aperture). With no curve there is no snap point.
		/// </summary>
		public Point3d Snap(string snapMode, Point3d input)
		{
			if (!snapMode.Equals("near", StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("Unknown object snap mode \"" + snapMode + "\".");
			Point3d[] points = CurrentSpace().Select(id => id.Open(OpenMode.ForRead)).OfType<Curve>().Select(curve => curve.GetClosestPointTo(input, false)).ToArray();
			if (points.Length == 0)
				throw new Teigha.Runtime.Exception("No snap point found.");
			return points.OrderBy(point => point.DistanceTo(input)).First();
		}
	}
}
