// Stands in for the CAD application's boundary tracing (IntelliCAD.EditorInput.Editor.TraceBoundary).
using System;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>
		/// The boundary around the point: the smallest closed polyline or circle of the current space that
		/// holds it, as a new polyline in no database; empty when none holds it. The stand-in traces no
		/// boundary out of separate curves, and no islands.
		/// </summary>
		public DBObjectCollection TraceBoundary(Point3d seedPoint, bool detectIslands)
		{
			var boundary = new DBObjectCollection();
			Polyline smallest = CurrentSpace().Select(id => Outline(id.Open(OpenMode.ForRead)))
				.Where(outline => outline != null && Holds(outline, seedPoint)).OrderBy(outline => outline.Area).FirstOrDefault();
			if (smallest != null)
				boundary.Add(smallest);
			return boundary;
		}

		/// <summary>A closed polyline's copy, or a circle as a polyline of two half circles; null for anything else.</summary>
		static Polyline Outline(DBObject obj)
		{
			if (obj is Polyline polyline && polyline.Closed)
				return new Polyline { Closed = true, Vertices = polyline.Vertices };
			if (!(obj is Circle circle) || Math.Abs(circle.Normal.X) > 1e-9 || Math.Abs(circle.Normal.Y) > 1e-9)
				return null;
			var outline = new Polyline { Closed = true };
			outline.AddVertexAt(0, new Point2d(circle.Center.X - circle.Radius, circle.Center.Y), 1, 0, 0);
			outline.AddVertexAt(1, new Point2d(circle.Center.X + circle.Radius, circle.Center.Y), 1, 0, 0);
			return outline;
		}

		/// <summary>Whether the point is inside the outline, by counting crossings of a ray in +X with the outline walked in small steps.</summary>
		static bool Holds(Polyline outline, Point3d point)
		{
			const int steps = 32;
			bool inside = false;
			int count = (int)Math.Round(outline.EndParam) * steps;
			for (int i = 0; i < count; i++)
			{
				Point3d a = outline.GetPointAtParameter((double)i / steps), b = outline.GetPointAtParameter((double)(i + 1) / steps);
				if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < a.X + (point.Y - a.Y) / (b.Y - a.Y) * (b.X - a.X))
					inside = !inside;
			}
			return inside;
		}
	}
}
